/*
 * Generates AVR assembly source as C# strings for two subroutine groups. Analog328 builds a
 * routine that samples ADC channels 6 and 7 and keeps an 8-sample moving average of each.
 * komunikasi builds TWI master routines that read, write, or write then read. These routines take
 * their address, byte count, buffer pointer and speed from the data_module variables. Both
 * routines depend on labels and helpers that the surrounding assembly must define, such as
 * TWISTART, the ADC ring buffers and the data_module and ADC6_/ADC7_ variables.
 */
namespace JaldeNor
{
    public static partial class Rutin_AVR
    {
        /// <summary>
        /// Returns the Rutin_Analog328 subroutine, followed by code that copies the averaged
        /// results into the PetaMemori.Analog area.
        /// </summary>
        public static string Analog328()
        {
            // The routine returns at once when active_analog is 0. For each channel it stops the
            // ADC, selects the channel in ADMUX, starts a conversion and polls ADSC until it
            // clears. Samples live in SRAM at 0x0200 plus a low byte of 120 (ADC6) or 136 (ADC7)
            // plus 2*ADC_Pointer. For example, pointer 3 gives Y=0x027E for ADC6. The running
            // total adds the new sample and subtracts the one it overwrites, so it always holds
            // the sum of eight slots. Three right shifts divide it by 8: eight readings of 512
            // total 4096, giving 512. ADC_Pointer wraps from 8 to 0. High bytes go to offsets +0
            // and +2, low bytes to +1 and +3.
            return string.Empty + code.CrLF +
 @" ; == Analog ==="
 + @"
Rutin_Analog328:
lds ax1, active_analog;
cpi ax1,0
brne adc_aktif
ret
adc_aktif:
	
	ldi ax1, (0 << ADEN) |(0 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	sts   ADCSRA,ax1

	ldi ax1, (1 << REFS0) | (1 << MUX2)  | (1 << MUX1); ADC6
	sts   ADMUX,ax1

	ldi ax1, (1 << ADEN) |(1 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	sts   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSION

	wait6:  
		lds     ax1,ADCSRA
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

		lds  ac3,ADCL
		lds  ac4,ADCH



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
	sts   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSION

	ldi ax1, (1 << REFS0) | (1 << MUX2)  | (1 << MUX1)  | (1 << MUX0); ADC7
	sts   ADMUX,ax1

	ldi ax1, (1 << ADEN) |(1 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	sts   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSIONs   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSION

wait7:  
		lds     ax1,ADCSRA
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

		lds  ac3,ADCL
		lds  ac4,ADCH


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
" + code.CrLF + @"lds ax1, ADC7_NilaiH" + code.CrLF +
                AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 2, AVR_Reg.ax1) + code.CrLF + @"lds ax1, ADC7_NilaiL" + code.CrLF +
                AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 3, AVR_Reg.ax1) + code.CrLF + @"lds ax1,ADC6_NilaiH " + code.CrLF +
                AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog, AVR_Reg.ax1) + code.CrLF + @"lds ax1, ADC6_NilaiL" + code.CrLF +
                AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 1, AVR_Reg.ax1) + code.CrLF + "ret";
        }

        /// <summary>
        /// Returns the Baca_twi, Baca_twi_NW, Tulis_twi and TulisBaca_twi subroutines as one
        /// assembly block, with the meaning of each data_module slot noted above each routine.
        /// </summary>
        public static string komunikasi()
        {
            // Every routine first loads TWBR from its speed slot, then sends START and the slave
            // address. In the read loops the count is decremented before it is tested, so only the
            // final byte is fetched with NACK. A count of 3 reads two bytes with ACK, then one
            // with NACK, storing each through Y+. In Tulis_twi, data_module6 equal to 0xFF sends
            // data_module3, and data_module4 as well when the count is 2. Otherwise it sends count
            // bytes from the Y buffer, and a count of 0 sends none. TulisBaca_twi writes
            // data_module4 before data_module3, then issues a repeated START with address+1 to
            // switch to reading.
            return string.Empty + code.CrLF +
 @" ; == modul ==="
 + @"


; data_module1 = alamat
; data_module2 = jumlah
; data_module3 = tujuan
; data_module4 = tujuan
; data_module5 = speed

Baca_twi:	

; ----- Atur TWI  ---------
;LDI	ax1,0x48	  ;  100 kHz
;LDI	ax1,0x0C	  ;  400 kHz
lds ax1, data_module5 ;  speed
STS   	TWBR,ax1	  ; 

	call TWISTART
	lds ac1, data_module1 ; Alamat
	call TWIPUT_MR_SALVEADD

	lds YH, data_module3;
	lds YL, data_module4;	
	lds ac2, data_module2; Jumlah data
loop_read_twi:
	dec ac2
	tst ac2;
	brne read_twi_nbytes
	call TWIGETNACK_MR
	st y+, ac1
	rjmp read_twi_selesai_baca
read_twi_nbytes:
	call TWIGETACK_MR
	st y+, ac1
		
	rjmp loop_read_twi
read_twi_selesai_baca:


nop
nop
nop
nop
nop
nop
nop
nop
	call TWISTOP
ret


Baca_twi_NW:	

; ----- Atur TWI  ---------
;LDI	ax1,0x48	  ;  100 kHz
;LDI	ax1,0x0C	  ;  400 kHz
lds ax1, data_module5 ;  speed
STS   	TWBR,ax1	  ; 

	call TWISTART_NW
	lds ac1, data_module1 ; Alamat
	call TWIPUT_MR_SALVEADD_NW

	lds YH, data_module3;
	lds YL, data_module4;	
	lds ac2, data_module2; Jumlah data
loop_read_twi_NW:
	dec ac2
	tst ac2;
	brne read_twi_nbytes_NW
	call TWIGETNACK_MR_NW
	st y+, ac1
	rjmp read_twi_selesai_baca_NW
read_twi_nbytes_NW:
	call TWIGETACK_MR_NW
	st y+, ac1
		
	rjmp loop_read_twi_NW
read_twi_selesai_baca_NW:


nop
nop
nop
nop
nop
nop
nop
nop
	call TWISTOP_NW
ret

; data_module1 = alamat
; data_module2 = jumlah
; data_module3 = tujuanH
; data_module4 = tujuanL
; data_module5 = speed
; data_module6 = check_konstanta

Tulis_twi:	

; ----- Atur TWI  ---------
;LDI	ax1,0x48		;  100 kHz
;LDI	ax1,0x0C		;  400 kHz
lds ax1, data_module5 ; speed 
STS   	TWBR,ax1		; 

	call TWISTART
	lds ac1, data_module1 ; Alamat
	call TWIPUT_MT_SALVEADD
;	lds ac1, status_twi
;   cpi ac1,0
;    breq ada_slave_twiw
;	ldi ax1, 31
;	sts status_twi, ax1
;	call I2CSTOP
;ret
;	ada_slave_twiw:

lds ac1, data_module6 ; check konstanta
cpi ac1,0xff
brne Tulis_twi_variabel
lds ac1, data_module3 ; DataL
call TWIPUT_MT_DATA_ACK
lds ac1, data_module2 ; Jumlah data
cpi ac1,2
brne write_twi_selesai_tulis
lds ac1, data_module4 ; DataH
call TWIPUT_MT_DATA_ACK

rjmp write_twi_selesai_tulis

Tulis_twi_variabel:
	lds YH, data_module3;
	lds YL, data_module4;	
	lds ac2, data_module2 ; Jumlah data
loop_write_twi:
	tst ac2;
    breq write_twi_selesai_tulis
	ld ac1,y+
	call TWIPUT_MT_DATA_ACK		
	dec ac2
	rjmp loop_write_twi
write_twi_selesai_tulis:
nop
nop
nop
nop
nop
nop
nop
nop
	call TWISTOP
ret


;//; data_module1 = alamat A
;//; data_module2 = jumlah wr B
;//; data_module3 = cw1 C
;//; data_module4 = cw2 C
;//; data_module5 = jumlah rd D
;//; data_module6 = tujuanH E
;//; data_module7 = tujuanL E
;//; data_module8 = speed 

TulisBaca_twi:	

; ----- Atur TWI  ---------
;LDI	ax1,0x48		;  100 kHz
;LDI	ax1,0x0C		;  400 kHz
lds ax1, data_module8 ; speed
STS   	TWBR,ax1		; 

	call TWISTART
	lds ac1, data_module1 ; Alamat
	call TWIPUT_MT_SALVEADD
	
; revisi terbalik msb
	lds ac1, data_module4 ; cw1
	call TWIPUT_MT_DATA_ACK
	lds ac1, data_module2 ; jumlah wr
	cpi ac1,1
	breq twiwr_cuman_1
	lds ac1, data_module3 ; cw2
	call TWIPUT_MT_DATA_ACK
twiwr_cuman_1:
	call TWISTART
	lds ac1, data_module1 ; Alamat
	inc ac1;
	call TWIPUT_MR_SALVEADD

	lds YH, data_module6;
	lds YL, data_module7;	
	lds ac2, data_module5 ; Jumlah data read
loop_write_read_twi:
	dec ac2
	tst ac2;
	brne write_read_twi_nbytes
	call TWIGETNACK_MR
	st y+, ac1
	rjmp write_read_twi_selesai_baca
write_read_twi_nbytes:
	call TWIGETACK_MR
	st y+, ac1
	rjmp loop_write_read_twi
write_read_twi_selesai_baca:


;	call I2CSTART
;	lds ac1, data_module1 ; Alamat
;	call I2CPUT
;	lds ac1, status_twi
;    cpi ac1,0
;    breq ada_slave_twiwr
;	ldi ax1, 31
;	sts status_twi, ax1
;	call I2CSTOP
;ret
;ada_slave_twiwr:
;; revisi terbalik msb
;	lds ac1, data_module4 ; cw1
;	call I2CPUT
;	lds ac1, data_module2 ; jumlah wr
;	cpi ac1,1
;	breq twiwr_cuman_1
;	lds ac1, data_module3 ; cw2
;	call I2CPUT
;twiwr_cuman_1:
;	call I2CSTART
;	lds ac1, data_module1 ; Alamat
;	inc ac1;
;	call I2CPUT2

;	lds YH, data_module6;
;	lds YL, data_module7;	
;	lds ac2, data_module5 ; Jumlah data read
;loop_write_read_twi:
;	dec ac2
;	tst ac2;
;	brne write_read_twi_nbytes
;	call I2CGETNACK
;	st y+, ac1
;	rjmp write_read_twi_selesai_baca
;write_read_twi_nbytes:
;	call I2CGETACK
;	st y+, ac1
;	rjmp loop_write_read_twi
;write_read_twi_selesai_baca:
nop
nop
nop
nop
nop
nop
nop
nop
	call TWISTOP
ret


" + code.CrLF + @" ; == modul ===";
        }
    }
}
