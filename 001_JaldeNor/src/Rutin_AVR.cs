/*
 * Generates AVR assembly source as C# strings. Each method returns a block of labelled routines,
 * starting with code.CrLF and a marker comment, to be joined into a larger listing. The routines
 * exchange values through named SRAM variables (frequencies, duty values, clock fields, ADC
 * totals). They call helper routines such as TWISTART, Pembagian32 and perkalian32s2, which the
 * listing must also define. The DS3231 read routine calls GABUNG_DS_DATA from the rutin_waktu
 * block, so the two blocks have to be emitted together. Two methods also add stores into the
 * PetaMemori.DateTime and PetaMemori.Analog regions.
 */
using System;
using System.Linq;

namespace JaldeNor
{
    public static partial class Rutin_AVR
    {

        /// <summary>
        /// Returns two routines that set up timer 1 (channel 1) and timer 3 (channel 2) from freqN
        /// and PWMN, with change detection. If freqN equals last_freqN and PWMN equals last_PWMN,
        /// the routine returns without touching the timer. If only the duty changed, it skips the
        /// prescaler and ICR step and reuses the current ICR value. Otherwise it rebuilds
        /// TCCRnA/TCCRnB and ICR. Both update paths then recompute OCRnA, clear TCNTn and copy
        /// freqN and PWMN into the last_ variables, so an unchanged value does nothing on the next
        /// call.
        /// </summary>
        public static string rutin_PWM_Freq128()
        {
            // The frequency chooses a clock-select pattern and a 32-bit dividend, and ICR is set
            // to the two low bytes of dividend/frequency. The comparisons check the frequency's
            // low byte against a constant and its high byte against zero, or against 0x03 for the
            // 1000 (0x03E8) limit. For frequency 5 the first branch applies: ICR = 7812/5 = 1562.
            // With PWM 500 the duty step gives OCR = 1562*500/1000 = 781, so PWM counts
            // thousandths of the period. For frequency 50 the chain ends in the below-1000 branch:
            // ICR = 1000000/50 = 20000. Channel 2 repeats these steps on the timer 3 registers
            // using lds/sts.
            return code.CrLF + "; == rutin_waktu ==="
+ @"
rutin_set_pwm_freq_chan1:
;jmp pwm_tanpa_test

;ldi ax1, HIGH(2500)
;sts ICR1H, ax1
;ldi ax1,LOW(2500)
;sts ICR1L, ax1

;ldi ax1,HIGH(1250)
;sts OCR1AH, ax1
;ldi ax1,LOW(1250)
;sts OCR1AL, ax1

;sts TCNT1H, reg_zero
;sts TCNT1L, reg_zero

;ret

;pwm_tanpa_test:

lds ax1,freq1L
lds ax2,freq1H
lds ax3,last_freq1L
lds ax4,last_freq1H
cp ax1,ax3
cpc ax2,ax4
brne exe_perubahan_chan1
lds ax1,PWM1L
lds ax2,PWM1H
lds ax3,last_PWM1L
lds ax4,last_PWM1H
cp ax1,ax3
cpc ax2,ax4
breq PWM1_sama
in ac1,ICR1L
in ac2,ICR1H
jmp PWM1_baypass_freq_tetap
PWM1_sama:
ret

;CS12 CS11 CS10
;0 0 1 clkI/O/1 (no prescaling)
;0 1 0 clkI/O/8 (from prescaler)
;0 1 1 clkI/O/64 (from prescaler)
;1 0 0 clkI/O/256 (from prescaler)
;1 0 1 clkI/O/1024 (from prescaler)

exe_perubahan_chan1:
ldi ac1,(1 << COM1A1)|(1 << COM1A0); PWM and Frequency Phase Correct 10 bit
out TCCR1A, ac1

cpi	ax1,8			;Compare low byte
cpc	ax2,reg_zero	;Compare high byte
brsh pwm1_samaorlebih8
ldi ax1,(1 << WGM13)| (1 << CS12)| (0 << CS11)| (1 << CS10);
out tccr1b, ax1
	ldi ac1,LOW(7812)
	ldi ac2,BYTE2(7812)
	ldi ac3,BYTE3(7812)
	ldi ac4,BYTE4(7812)
rjmp pwm1_hitung_ICR

pwm1_samaorlebih8:
cpi	ax1,32			;Compare low byte
cpc	ax2,reg_zero	;Compare high byte
brsh pwm1_samaorlebih32
ldi ax1,(1 << WGM13)| (1 << CS12)| (0 << CS11)| (0 << CS10);
out tccr1b, ax1
	ldi ac1,LOW(31250)
	ldi ac2,BYTE2(31250)
	ldi ac3,BYTE3(31250)
	ldi ac4,BYTE4(31250)
rjmp pwm1_hitung_ICR

pwm1_samaorlebih32:
cpi	ax1,32			;Compare low byte
cpc	ax2,reg_zero	;Compare high byte
brsh pwm1_samaorlebih100
ldi ax1,(1 << WGM13)| (0 << CS12)| (1 << CS11)| (1 << CS10);
out tccr1b, ax1
	ldi ac1,LOW(125000)
	ldi ac2,BYTE2(125000)
	ldi ac3,BYTE3(125000)
	ldi ac4,BYTE4(125000)
rjmp pwm1_hitung_ICR

pwm1_samaorlebih100:
cpi	ax1,0xe8			;Compare low byte
ldi ac1,0x03
cpc	ax2,ac1				;Compare high byte
brsh pwm1_samaorlebih1000
ldi ax1,(1 << WGM13)| (0 << CS12)| (1 << CS11)| (0 << CS10);
out tccr1b, ax1
	ldi ac1,LOW(1000000)
	ldi ac2,BYTE2(1000000)
	ldi ac3,BYTE3(1000000)
	ldi ac4,BYTE4(1000000)
rjmp pwm1_hitung_ICR

pwm1_samaorlebih1000:
ldi ax1,(1 << WGM13)| (0 << CS12)| (0 << CS11)| (1 << CS10);
out tccr1b, ax1
	ldi ac1,LOW(8000000)
	ldi ac2,BYTE2(8000000)
	ldi ac3,BYTE3(8000000)
	ldi ac4,BYTE4(8000000)

pwm1_hitung_ICR:
;========== Pembagian32:
;========== C = A/B
;========== A = ac1,ac2,ac3,ac4
;========== B = ax1,ax2,ax3,ax4
;========== C = ac1,ac2,ac3,ac4

lds ax1,freq1L
lds ax2,freq1H
clr ax3
clr ax4
call Pembagian32 ;

out ICR1H, ac2
out ICR1L, ac1

PWM1_baypass_freq_tetap:
lds ac3,PWM1L
lds ac4,PWM1H

;========== perkalian32s2:
;========== AxB = C
;========== A = ac1,ac2 
;========== B = ac3,ac4 
;========== C = ax1,ax2,ax3.ax4
call perkalian32s2
mov ac1,ax1
mov ac2,ax2
mov ac3,ax3
mov ac4,ax4

ldi ax1,LOW(1000)
ldi ax2,HIGH(1000)
clr ax3
clr ax4

call Pembagian32 ;

out OCR1AH, ac2
out OCR1AL, ac1

out TCNT1H, reg_zero
out TCNT1L, reg_zero

lds ax1,freq1L
lds ax2,freq1H
sts last_freq1L, ax1
sts last_freq1H, ax2

lds ax1,PWM1L
lds ax2,PWM1H
sts last_PWM1L, ax1
sts last_PWM1H, ax2
ret


; ===== channel 2 ======
rutin_set_pwm_freq_chan2:

lds ax1,freq2L
lds ax2,freq2H
lds ax3,last_freq2L
lds ax4,last_freq2H
cp ax1,ax3
cpc ax2,ax4
brne exe_perubahan_chan2
lds ax1,PWM2L
lds ax2,PWM2H
lds ax3,last_PWM2L
lds ax4,last_PWM2H
cp ax1,ax3
cpc ax2,ax4
breq PWM2_sama
lds ac1,ICR3L
lds ac2,ICR3H
jmp PWM2_baypass_freq_tetap
PWM2_sama:
ret


exe_perubahan_chan2:
ldi ac1,(1 << COM3A1)|(1 << COM3A0); PWM and Frequency Phase Correct 10 bit
sts TCCR3A, ac1

cpi	ax1,8			;Compare low byte
cpc	ax2,reg_zero	;Compare high byte
brsh pwm2_samaorlebih8
ldi ax1,(1 << WGM33)| (1 << CS32)| (0 << CS31)| (1 << CS30);
sts tccr3b, ax1
	ldi ac1,LOW(7812)
	ldi ac2,BYTE2(7812)
	ldi ac3,BYTE3(7812)
	ldi ac4,BYTE4(7812)
rjmp pwm2_hitung_ICR

pwm2_samaorlebih8:
cpi	ax1,32			;Compare low byte
cpc	ax2,reg_zero	;Compare high byte
brsh pwm2_samaorlebih32
ldi ax1,(1 << WGM33)| (1 << CS32)| (0 << CS31)| (0 << CS30);
sts tccr3b, ax1
	ldi ac1,LOW(31250)
	ldi ac2,BYTE2(31250)
	ldi ac3,BYTE3(31250)
	ldi ac4,BYTE4(31250)
rjmp pwm2_hitung_ICR

pwm2_samaorlebih32:
cpi	ax1,32			;Compare low byte
cpc	ax2,reg_zero	;Compare high byte
brsh pwm2_samaorlebih100
ldi ax1,(1 << WGM33)| (0 << CS32)| (1 << CS31)| (1 << CS30);
sts tccr3b, ax1
	ldi ac1,LOW(125000)
	ldi ac2,BYTE2(125000)
	ldi ac3,BYTE3(125000)
	ldi ac4,BYTE4(125000)
rjmp pwm2_hitung_ICR

pwm2_samaorlebih100:
cpi	ax1,0xe8			;Compare low byte
ldi ac1,0x03
cpc	ax2,ac1				;Compare high byte
brsh pwm2_samaorlebih1000
ldi ax1,(1 << WGM33)| (0 << CS32)| (1 << CS31)| (0 << CS30);
sts tccr3b, ax1
	ldi ac1,LOW(1000000)
	ldi ac2,BYTE2(1000000)
	ldi ac3,BYTE3(1000000)
	ldi ac4,BYTE4(1000000)
rjmp pwm2_hitung_ICR

pwm2_samaorlebih1000:
ldi ax1,(1 << WGM33)| (0 << CS32)| (0 << CS31)| (1 << CS30);
sts tccr3b, ax1
	ldi ac1,LOW(8000000)
	ldi ac2,BYTE2(8000000)
	ldi ac3,BYTE3(8000000)
	ldi ac4,BYTE4(8000000)

pwm2_hitung_ICR:
;========== Pembagian32:
;========== C = A/B
;========== A = ac1,ac2,ac3,ac4
;========== B = ax1,ax2,ax3,ax4
;========== C = ac1,ac2,ac3,ac4

lds ax1,freq2L
lds ax2,freq2H
clr ax3
clr ax4
call Pembagian32 ;

sts ICR3H, ac2
sts ICR3L, ac1

PWM2_baypass_freq_tetap:
lds ac3,PWM2L
lds ac4,PWM2H

;========== perkalian32s2:
;========== AxB = C
;========== A = ac1,ac2 
;========== B = ac3,ac4 
;========== C = ax1,ax2,ax3.ax4
call perkalian32s2
mov ac1,ax1
mov ac2,ax2
mov ac3,ax3
mov ac4,ax4

ldi ax1,LOW(1000)
ldi ax2,HIGH(1000)
clr ax3
clr ax4

call Pembagian32 ;

sts OCR3AH, ac2
sts OCR3AL, ac1

sts TCNT3H, reg_zero
sts TCNT3L, reg_zero

lds ax1,freq2L
lds ax2,freq2H
sts last_freq2L, ax1
sts last_freq2H, ax2

lds ax1,PWM2L
lds ax2,PWM2H
sts last_PWM2L, ax1
sts last_PWM2H, ax2
ret
			";
        }

        /// <summary>
        /// filter_hari takes a day-bit mask in ax1 and a day number in ax2. It tests bit (ax2-1) of
        /// the mask: day 1 checks bit 0 directly, and any other day shifts ax1 right ax2-1 times
        /// and then checks bit 0. The result replaces ax2: 0 means the day is set, 0xFF means it is
        /// not. Example: mask 0b00000100 with day 3 gives two shifts, bit 0 is 1, so ax2 becomes 0.
        /// ax1 is destroyed. Rutin_Seting_Date_Time addresses the clock with 0xD0 and sends
        /// register index 0 before the seven data bytes.
        /// </summary>
        public static string rutin_waktu()
        {
            // GABUNG_DS_DATA turns packed BCD in ac1 into binary, using ac2, ax1 and r0. Example:
            // 0x59 becomes 5*10+9 = 59. BYTE2BCD subtracts 10 until less than 10 is left, for
            // inputs 0 to 99; 45 gives 0x45. Rutin_Seting_Date_Time writes the S_
            // bytes as they are, starting at clock register 0, so they must already be in BCD.
            // They go in the chip's register order: seconds, minutes, hours, day of week, date,
            // month, year.
            return code.CrLF + "; == rutin_waktu ==="
+ @"
GABUNG_DS_DATA:
	mov ac2, ac1
	andi ac2, 0x0f
	swap ac1
	andi ac1, 0x0f
	ldi ax1, 10
	mul ac1, ax1
	mov ac1, r0
	add ac1,ac2
ret

BYTE2BCD:
; sumber = ac1
; hasil
; hasil akhir = ac1
; register tambahan = ac2

ldi ac2,0
BYTE2BCD_ulang:
cpi ac1,10
brlo sudah_kurang_dari_10
inc ac2
subi ac1,10
rjmp BYTE2BCD_ulang
sudah_kurang_dari_10:

andi ac1,0b00001111
andi ac2,0b00001111
lsl ac2
lsl ac2
lsl ac2
lsl ac2
or ac1,ac2

ret

Rutin_Seting_Date_Time:
	call TWISTART
		ldi ac1,0xD0
	call TWIPUT_MT_SALVEADD
		ldi ac1,0x00;
	call TWIPUT_MT_DATA_ACK
		lds ac1,S_detik
	call TWIPUT_MT_DATA_ACK
		lds ac1,S_menit
	call TWIPUT_MT_DATA_ACK
		lds ac1,S_jam
	call TWIPUT_MT_DATA_ACK
		lds ac1,S_minggu
	call TWIPUT_MT_DATA_ACK
		lds ac1,S_tanggal
	call TWIPUT_MT_DATA_ACK
		lds ac1,S_bulan
	call TWIPUT_MT_DATA_ACK
		lds ac1,S_tahun
	call TWIPUT_MT_DATA_ACK
	call TWISTOP
RET   

filter_hari:
; ax1 = DOW (0-256)
; ax2 = hari (0-7)
; ax2 = hasil (lolos,0,tdk_lolos,255)


cpi ax2,1
brne dow_bukan_pertama
sbrs ax1,0
rjmp dow_tdk_lolos
rjmp dow_lolos

dow_bukan_pertama:
dec ax2
dow_loop:
lsr ax1
dec ax2
brne dow_loop

sbrs ax1,0
rjmp dow_tdk_lolos

dow_lolos:
ldi ax2, 0
ret
dow_tdk_lolos:
ldi ax2, 0xff;
ret	

" + code.CrLF + " ; == rutin_waktu ===";

        }                

        /// <summary>
        /// Returns Rutin_BacaDs3231, which returns at once when active_ds3231 is 0. Otherwise it
        /// writes register index 0 at address 0xD0 and issues a repeated start with 0xD1, which
        /// differs only in the read bit. It then reads seven bytes, acknowledging each byte except
        /// the last (TWIGETNACK_MR), and stops. After that, each of the seven values is written
        /// into the DateTime region as a pair: offset 2k gets reg_zero and offset 2k+1 gets the
        /// value. The fields go in read order from seconds to year, ending at DateTime+13.
        /// </summary>
        public static string BacaDs3231()
        {
            // Hours are decoded inline instead of through GABUNG_DS_DATA. After swap, only the two
            // low bits are kept as the tens digit, so any higher bits of the register do not enter
            // the result; 0x23 gives 2*10+3 = 23. Day of week keeps only its low three bits. Every
            // other field goes through GABUNG_DS_DATA, so the stored values are binary, not BCD.
            return code.CrLF + " ; == DS3231 ==="
            + @"
Rutin_BacaDs3231:
lds ax1, active_ds3231;
cpi ax1,0
brne Ds3231
ret
Ds3231:


call TWISTART

ldi ac1,0xD0
call TWIPUT_MT_SALVEADD

ldi ac1,0
call TWIPUT_MT_DATA_ACK

call TWISTART

ldi ac1,0xD1
call TWIPUT_MR_SALVEADD

call TWIGETACK_MR
call GABUNG_DS_DATA
sts detik,ac1

call TWIGETACK_MR
call GABUNG_DS_DATA
sts menit,ac1

call TWIGETACK_MR
		mov ac2, ac1
		andi ac2, 0x0f
		swap ac1
		andi ac1, 3
		ldi ax1, 10
		mul ac1, ax1
		mov ac1, r0
		add ac1,ac2
		sts jam,ac1

call TWIGETACK_MR
		andi ac1, 0x07
		sts minggu,ac1

call TWIGETACK_MR
		call GABUNG_DS_DATA
		sts tanggal,ac1
call TWIGETACK_MR
		call GABUNG_DS_DATA
		sts bulan,ac1
call TWIGETNACK_MR
		call GABUNG_DS_DATA
		sts tahun,ac1
call TWISTOP
"
            + code.CrLF + "lds ax1, detik"
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime, AVR_Reg.reg_zero)
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 1, AVR_Reg.ax1)
            + code.CrLF + "lds ax1, menit"
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 2, AVR_Reg.reg_zero)
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 3, AVR_Reg.ax1)
            + code.CrLF + "lds ax1, jam"
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 4, AVR_Reg.reg_zero)
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 5, AVR_Reg.ax1)
            + code.CrLF + "lds ax1, minggu"
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 6, AVR_Reg.reg_zero)
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 7, AVR_Reg.ax1)
            + code.CrLF + "lds ax1, tanggal"
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 8, AVR_Reg.reg_zero)
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 9, AVR_Reg.ax1)
            + code.CrLF + "lds ax1, bulan"
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 10, AVR_Reg.reg_zero)
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 11, AVR_Reg.ax1)
            + code.CrLF + "lds ax1, tahun"
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 12, AVR_Reg.reg_zero)
            + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 13, AVR_Reg.ax1)
            + code.CrLF + "ret";
        }

        /// <summary>
        /// Returns Rutin_Analog128, which returns at once when active_analog is 0. For each of two
        /// inputs it turns the ADC off, sets ADMUX, then starts one conversion and busy-waits until
        /// ADSC clears. The first input uses REFS0 alone and the second adds MUX0. Each result goes
        /// into an eight-slot ring buffer of 16-bit words at address 0x0200 + base + 2*ADC_Pointer.
        /// Base 120 (bytes 120 to 135) holds the first input and base 136 holds the second.
        /// ADC_Pointer advances once per call and goes back to 0 at 8.
        /// </summary>
        public static string Analog128()
        {
            // Each total is kept as a running sum of the eight slots: the new sample is added and
            // the old value from the same slot is subtracted. The largest sum, 8*1023 = 8184, fits
            // in 16 bits. Three LSR/ROR pairs divide the total by 8, so eight slots of 512 give
            // 4096 and an average of 512. The averages are written high byte first: ADC6 at
            // Analog+0/+1 and ADC7 at Analog+2/+3.
            return code.CrLF + " ; == Analog ==="
+ @"
Rutin_Analog128:
lds ax1, active_analog;
cpi ax1,0
brne adc_aktif
ret
adc_aktif:
	ldi ax1, (0 << ADEN) |(0 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	out   ADCSRA,ax1

	ldi ax1, (1 << REFS0); ADC6
	out   ADMUX,ax1

	ldi ax1, (1 << ADEN) |(1 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	out   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSION


	wait6:  
		in     ax1,ADCSRA
		sbrc    ax1,ADSC
	rjmp    wait6
		lds ax1, ADC_Pointer
		lsl ax1; kali 2
		ldi ax2, 120
		add ax1, ax2
		mov yl,ax1
		ldi yh, 2

		ld ac1,Y
		ldd ac2, Y+1

		in  ac3,ADCL
		in  ac4,ADCH

		st Y,ac3 
		std Y+1,ac4

		lds ax1,ADC6_TotalL
		lds ax2,ADC6_TotalH
		add ax1,ac3
		adc ax2,ac4
		sub	ax1,ac1
		sbc ax2,ac2

		sts ADC6_TotalL, ax1
		sts ADC6_TotalH, ax2


	ldi ax1, (0 << ADEN) |(0 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	out   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSION

	ldi ax1, (1 << REFS0) | (1 << MUX0); ADC2
	out   ADMUX,ax1

	ldi ax1, (1 << ADEN) |(1 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	out   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSIONs   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSION

wait7:  
		in     ax1,ADCSRA
		sbrc    ax1,ADSC
	rjmp    wait7
		lds ax1, ADC_Pointer
		lsl ax1; kali 2
		ldi ax2, 136
		add ax1, ax2
		mov yl,ax1
		ldi yh, 2

		ld ac1,Y
		ldd ac2, Y+1

		in  ac3,ADCL
		in  ac4,ADCH

		st Y,ac3 
		std Y+1,ac4

		lds ax1,ADC7_TotalL
		lds ax2,ADC7_TotalH
		add ax1,ac3
		adc ax2,ac4
		sub	ax1,ac1
		sbc ax2,ac2

		sts ADC7_TotalL, ax1
		sts ADC7_TotalH, ax2

; =======================================

		lds ax3, ADC_Pointer
		inc ax3
		sts ADC_Pointer, ax3

		cpi ax3,8
		brlo selesaipointer
		sts ADC_Pointer, reg_zero
selesaipointer:

		lds ac1,ADC6_TotalL
		lds ac2,ADC6_TotalH

		LSR ac2          ;Divide by 2
        ROR ac1          ;Shift Carry Flag to R0
        LSR ac2          ;Divide by 4 (2x2)
        ROR ac1          ;Shift Carry Flag into R0
        LSR ac2          ;Divide by 8 (2x2x2)
        ROR ac1          ;Shift Carry Flag into R0

		sts ADC6_NilaiL, ac1
		sts ADC6_NilaiH, ac2
		
		lds ac1,ADC7_TotalL
		lds ac2,ADC7_TotalH

        LSR ac2          ;Divide by 2
        ROR ac1          ;Shift Carry Flag to R0
        LSR ac2          ;Divide by 4 (2x2)
        ROR ac1          ;Shift Carry Flag into R0
        LSR ac2          ;Divide by 8 (2x2x2)
        ROR ac1          ;Shift Carry Flag into R0

		sts ADC7_NilaiL, ac1
		sts ADC7_NilaiH, ac2

selesai_ADC:
"
+ code.CrLF + "lds ax1, ADC7_NilaiH"
+ code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 2, AVR_Reg.ax1)
+ code.CrLF + "lds ax1, ADC7_NilaiL"
+ code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 3, AVR_Reg.ax1)

+ code.CrLF + "lds ax1,ADC6_NilaiH "
+ code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog, AVR_Reg.ax1)
+ code.CrLF + "lds ax1, ADC6_NilaiL"
+ code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 1, AVR_Reg.ax1)


+ code.CrLF + "ret";
        }
    }
}
