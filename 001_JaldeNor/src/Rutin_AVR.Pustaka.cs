using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace JaldeNor
{
    public static partial class Rutin_AVR
    {
        /// <summary>
        /// MAX7219 over the hardware SPI, which the instruction has set up in SPCR: one byte from
        /// ac1, or the register in data_module1 and its value in data_module2.
        /// </summary>
        public static string SPI()
        {
            return code.CrLF + "; == SPI ===" + @"
Tulis_SPI_1Byte_ac1:
	out SPDR,ac1
Tulis_SPI_tunggu:
	sbis SPSR,SPIF
	rjmp Tulis_SPI_tunggu
	ret

Tulis_SPI_2Byte:
	lds ac1,data_module1
	rcall Tulis_SPI_1Byte_ac1
	lds ac1,data_module2
	rjmp Tulis_SPI_1Byte_ac1

Delay_SPI:						; +-50 us
	push ac1
	clr ac1
Delay_SPI_ulang:
	dec ac1
	brne Delay_SPI_ulang
	pop ac1
	ret
" + code.CrLF + "; == SPI ===";
        }

        /// <summary>
        /// The ATmega328P has Timer1 only: channel 1 of rutin_PWM_Freq128, with its registers in
        /// extended I/O (lds/sts instead of in/out).
        /// </summary>
        public static string rutin_PWM_Freq()
        {
            string chan1 = rutin_PWM_Freq128();
            chan1 = chan1.Substring(0, chan1.IndexOf("; ===== channel 2"));
            return Regex.Replace(Regex.Replace(chan1, @"\bout\s+(\w+),", "sts $1,", RegexOptions.IgnoreCase), @"\bin\s+(\w+),", "lds $1,");
        }

        /// <summary>
        /// TWI master. The byte to send and the byte read are in ac1; other registers are kept.
        /// TWISTART clears status_twi; a step whose TWSR status is not the expected one, or whose
        /// TWINT does not come within 65536 polls (no pull-ups, bus held low), sets it non-zero,
        /// and every later step up to the next TWISTART is skipped. The _NW names (every wait is
        /// bounded here) and the I2C* names of AVR_Modul are the same routines; I2CPUT sends an
        /// address or a data byte.
        /// </summary>
        public static string TWI()
        {
            return code.CrLF + "; == TWI ===" + @"
TWISTART:
TWISTART_NW:
I2CSTART:
	sts status_twi,reg_zero
	push ax1
	ldi ax1,START
	ldi ac1,(1<<TWINT)|(1<<TWSTA)|(1<<TWEN)
	rjmp TWI_jalan

TWIPUT_MT_SALVEADD:
TWIPUT_MT_SALVEADD_NW:
I2CPUT:							; alamat (W atau R) atau data
	push ax1
	ldi ax1,MT_SLA_ACK
	rjmp TWI_kirim

TWIPUT_MR_SALVEADD:
TWIPUT_MR_SALVEADD_NW:
	push ax1
	ldi ax1,MR_SLA_ACK
	rjmp TWI_kirim

TWIPUT_MT_DATA_NACK:				; slave boleh NACK atau ACK
	push ax1
	ldi ax1,MT_DATA_NOACK
	rjmp TWI_kirim

TWIPUT_MT_DATA_ACK:
	push ax1
	ldi ax1,MT_DATA_ACK
TWI_kirim:
	sts TWDR,ac1
	ldi ac1,(1<<TWINT)|(1<<TWEN)
	rjmp TWI_jalan

TWIGETACK_MR:
TWIGETACK_MR_NW:
I2CGETACK:
	push ax1
	ldi ax1,MR_DATA_ACK
	ldi ac1,(1<<TWINT)|(1<<TWEA)|(1<<TWEN)
	rjmp TWI_jalan

TWIGETNACK_MR:
TWIGETNACK_MR_NW:
I2CGETNACK:
	push ax1
	ldi ax1,MR_DATA_NOACK
	ldi ac1,(1<<TWINT)|(1<<TWEN)

TWI_jalan:						; ac1 = TWCR, ax1 = status yang diharapkan (RESTART, MT_DATA_ACK
								; dan MR_SLA_ACK hanya muncul di tempat yang benar)
	push XL
	push XH
	lds XL,status_twi
	tst XL
	brne TWI_selesai			; langkah sebelumnya gagal
	sts TWCR,ac1
	clr XH
TWI_tunggu:
	sbiw XL,1
	breq TWI_gagal
	lds ac1,TWCR
	sbrs ac1,TWINT
	rjmp TWI_tunggu
	lds ac1,TWSR
	andi ac1,0xF8
	cp ac1,ax1
	breq TWI_selesai
	cpi ac1,RESTART
	breq TWI_selesai
	cpi ac1,MT_DATA_ACK
	breq TWI_selesai
	cpi ac1,MR_SLA_ACK
	breq TWI_selesai
TWI_gagal:
	sts status_twi,ax1
TWI_selesai:
	pop XH
	pop XL
	pop ax1
	lds ac1,TWDR
	ret

TWISTOP:
TWISTOP_NW:
I2CSTOP:
	push ax1
	ldi ac1,(1<<TWINT)|(1<<TWEN)|(1<<TWSTO)
	sts TWCR,ac1
	clr ax1
TWISTOP_tunggu:					; sampai STOP terkirim (paling lama 256 putaran)
	dec ax1
	breq TWISTOP_selesai
	lds ac1,TWCR
	sbrc ac1,TWSTO
	rjmp TWISTOP_tunggu
TWISTOP_selesai:
	pop ax1
	ret
" + code.CrLF + "; == TWI ===";
        }

        /// <summary>
        /// Rutin_SCALE: Variable_1..6 (a = low, b = high byte) hold Masuk, Masuk min, Masuk maks,
        /// Keluar min, Keluar maks and Batasi. ac2:ac1 = Keluar min + (Masuk − Masuk min) ×
        /// (Keluar maks − Keluar min) / (Masuk maks − Masuk min), rounded toward zero (Keluar min
        /// when the input range is empty); held between Keluar min and Keluar maks when Batasi is
        /// not 0.
        /// </summary>
        public static string SCALE()
        {
            return code.CrLF + "; == SCALE ===" + @"
Rutin_SCALE:
	lds ac1,Variable_1a
	lds ac2,Variable_1b
	lds ax1,Variable_2a
	lds ax2,Variable_2b
	sub ac1,ax1
	sbc ac2,ax2
	lds ac3,Variable_5a
	lds ac4,Variable_5b
	lds ax1,Variable_4a
	lds ax2,Variable_4b
	sub ac3,ax1
	sbc ac4,ax2
	call perkalian32s2
	movw ac1,ax1
	movw ac3,ax3
	lds ax1,Variable_3a
	lds ax2,Variable_3b
	lds ax3,Variable_2a
	lds ax4,Variable_2b
	sub ax1,ax3
	sbc ax2,ax4
	mov ax3,ax2
	lsl ax3
	sbc ax3,ax3
	mov ax4,ax3
	call Pembagian32			; pembagi 0 -> 0
	lds ax1,Variable_4a
	lds ax2,Variable_4b
	mov ax3,ax2
	lsl ax3
	sbc ax3,ax3
	mov ax4,ax3
	add ax1,ac1
	adc ax2,ac2
	adc ax3,ac3
	adc ax4,ac4
	lds ac1,Variable_6a
	lds ac2,Variable_6b
	or ac1,ac2
	breq SCALE_selesai
	call Pembatasan_signed16bit_ax
	lds ac1,Variable_4a
	lds ac2,Variable_4b
	lds ac3,Variable_5a
	lds ac4,Variable_5b
	cp ac3,ac1
	cpc ac4,ac2
	brge SCALE_urut
	movw r0,ac1
	movw ac1,ac3
	movw ac3,r0
SCALE_urut:						; ac2:ac1 = batas bawah, ac4:ac3 = batas atas
	cp ax1,ac1
	cpc ax2,ac2
	brge SCALE_cek_atas
	movw ax1,ac1
SCALE_cek_atas:
	cp ac3,ax1
	cpc ac4,ax2
	brge SCALE_selesai
	movw ax1,ac3
SCALE_selesai:
	movw ac1,ax1
	ret
" + code.CrLF + "; == SCALE ===";
        }

        /// <summary>
        /// Signed 32-bit arithmetic, low byte in the first register. Pembagian32: ac = ac / ax,
        /// rounded toward zero, 0 for a zero divisor (ax kept). perkalian32s2: ax = (ac2:ac1) ×
        /// (ac4:ac3). Pembatasan_signed16bit_ax: ax2:ax1 = ax held to −32768..32767.
        /// Cacah_bilangan32: the decimal digits of data_module1..4 (low byte first), ones first,
        /// in data_module5..14, data_module15 = 10 when negative (else 0), data_module16 = the
        /// number of significant digits (at least 1).
        /// </summary>
        public static string Aritmatika()
        {
            return code.CrLF + "; == Aritmatika ===" + @"
Pembagian32:
	push r2
	push r3
	push r4
	push r5
	push r7
	push XL
	push ax1
	push ax2
	push ax3
	push ax4
	mov r7,ac4					; tanda hasil
	eor r7,ax4
	sbrs ac4,7
	rjmp bagi_a_positif
	com ac4
	com ac3
	com ac2
	neg ac1
	sbci ac2,0xFF
	sbci ac3,0xFF
	sbci ac4,0xFF
bagi_a_positif:
	sbrs ax4,7
	rjmp bagi_b_positif
	com ax4
	com ax3
	com ax2
	neg ax1
	sbci ax2,0xFF
	sbci ax3,0xFF
	sbci ax4,0xFF
bagi_b_positif:
	clr r2
	clr r3
	movw r4,r2
	mov XL,ax1
	or XL,ax2
	or XL,ax3
	or XL,ax4
	brne bagi_mulai
	clr ac1						; pembagi 0
	clr ac2
	movw ac3,ac1
	rjmp bagi_selesai
bagi_mulai:
	ldi XL,32
bagi_ulang:
	lsl ac1
	rol ac2
	rol ac3
	rol ac4
	rol r2
	rol r3
	rol r4
	rol r5
	cp r2,ax1
	cpc r3,ax2
	cpc r4,ax3
	cpc r5,ax4
	brlo bagi_lewat
	sub r2,ax1
	sbc r3,ax2
	sbc r4,ax3
	sbc r5,ax4
	inc ac1
bagi_lewat:
	dec XL
	brne bagi_ulang
	sbrs r7,7
	rjmp bagi_selesai
	com ac4
	com ac3
	com ac2
	neg ac1
	sbci ac2,0xFF
	sbci ac3,0xFF
	sbci ac4,0xFF
bagi_selesai:
	pop ax4
	pop ax3
	pop ax2
	pop ax1
	pop XL
	pop r7
	pop r5
	pop r4
	pop r3
	pop r2
	ret

perkalian32s2:
	muls ac2,ac4
	movw ax3,r0
	mul ac1,ac3
	movw ax1,r0
	mulsu ac2,ac3
	sbc ax4,reg_zero
	add ax2,r0
	adc ax3,r1
	adc ax4,reg_zero
	mulsu ac4,ac1
	sbc ax4,reg_zero
	add ax2,r0
	adc ax3,r1
	adc ax4,reg_zero
	ret

Pembatasan_signed16bit_ax:
	push ac1
	mov ac1,ax2
	lsl ac1
	sbc ac1,ac1					; tanda ax2
	cp ax3,ac1
	cpc ax4,ac1
	breq batas16_selesai
	ldi ax1,0xFF
	ldi ax2,0x7F
	sbrc ax4,7
	ldi ax1,0x00
	sbrc ax4,7
	ldi ax2,0x80
batas16_selesai:
	pop ac1
	ret

Cacah_bilangan32:
	push ac1
	push ac2
	push ac3
	push ac4
	push ax1
	push ax2
	push ax3
	push YL
	push YH
	lds ac1,data_module1
	lds ac2,data_module2
	lds ac3,data_module3
	lds ac4,data_module4
	ldi ax1,0
	sbrs ac4,7
	rjmp cacah_positif
	com ac4
	com ac3
	com ac2
	neg ac1
	sbci ac2,0xFF
	sbci ac3,0xFF
	sbci ac4,0xFF
	ldi ax1,10
cacah_positif:
	sts data_module15,ax1
	ldi YL,LOW(data_module5)
	ldi YH,HIGH(data_module5)
	ldi ax3,1
cacah_digit:					; ac4..ac1 /= 10, sisa = digit
	ldi ax2,32
	clr ax1
cacah_bagi:
	lsl ac1
	rol ac2
	rol ac3
	rol ac4
	rol ax1
	cpi ax1,10
	brlo cacah_geser
	subi ax1,10
	inc ac1
cacah_geser:
	dec ax2
	brne cacah_bagi
	st Y+,ax1
	tst ax1
	breq cacah_nol
	mov ax3,YL
	subi ax3,LOW(data_module5)
cacah_nol:
	cpi YL,LOW(data_module15)
	brne cacah_digit
	sts data_module16,ax3
	pop YH
	pop YL
	pop ax3
	pop ax2
	pop ax1
	pop ac4
	pop ac3
	pop ac2
	pop ac1
	ret
" + code.CrLF + "; == Aritmatika ===";
        }

        /// <summary>
        /// hitung_PID on the 30-byte work area at 0x0246 (PID_data_*, words high byte first). Each
        /// scan adds Selisih_10ms × 10 ms to current_time; once it reaches Interval (then 0): error
        /// = SP − PV, the error sum held to ±integral limit, CV = Kp·error + Ki·sum + Kd·(error −
        /// last error) held between min and max.
        /// </summary>
        public static string PID()
        {
            return code.CrLF + "; == PID ===" + @"
hitung_PID:
	lds ac1,Selisih_10ms
	ldi ac2,10
	mul ac1,ac2
	lds ac1,PID_data_current_timeL
	lds ac2,PID_data_current_timeH
	add ac1,r0
	adc ac2,r1
	lds ac3,PID_data_intervalL
	lds ac4,PID_data_intervalH
	cp ac1,ac3
	cpc ac2,ac4
	brsh PID_hitung
	sts PID_data_current_timeL,ac1
	sts PID_data_current_timeH,ac2
	ret
PID_hitung:
	sts PID_data_current_timeL,reg_zero
	sts PID_data_current_timeH,reg_zero
	lds ac1,PID_data_setpointL
	lds ac2,PID_data_setpointH
	lds ac3,PID_data_InputL
	lds ac4,PID_data_InputH
	sub ac1,ac3
	sbc ac2,ac4
	sts PID_data_ErrorL,ac1
	sts PID_data_ErrorH,ac2
	lds ac3,PID_data_LastErrorL
	lds ac4,PID_data_LastErrorH
	sts PID_data_LastErrorL,ac1
	sts PID_data_LastErrorH,ac2
	sub ac1,ac3
	sbc ac2,ac4
	sts PID_data_ErrorDifL,ac1
	sts PID_data_ErrorDifH,ac2
	lds ax1,PID_data_ErrorSumL
	lds ax2,PID_data_ErrorSumH
	mov ax3,ax2
	lsl ax3
	sbc ax3,ax3
	mov ax4,ax3
	lds ac1,PID_data_ErrorL
	lds ac2,PID_data_ErrorH
	mov ac3,ac2
	lsl ac3
	sbc ac3,ac3
	add ax1,ac1
	adc ax2,ac2
	adc ax3,ac3
	adc ax4,ac3
	call Pembatasan_signed16bit_ax
	lds ac1,PID_data_IntegralMaxL
	lds ac2,PID_data_IntegralMaxH
	cp ac1,ax1
	cpc ac2,ax2
	brge PID_batas1
	movw ax1,ac1
PID_batas1:
	com ac2
	neg ac1
	sbci ac2,0xFF
	cp ax1,ac1
	cpc ax2,ac2
	brge PID_batas2
	movw ax1,ac1
PID_batas2:
	sts PID_data_ErrorSumL,ax1
	sts PID_data_ErrorSumH,ax2
	push r2
	push r3
	push r4
	push r5
	movw ac1,ax1
	lds ac3,PID_data_kiL
	lds ac4,PID_data_kiH
	call perkalian32s2
	movw r2,ax1
	movw r4,ax3
	lds ac1,PID_data_ErrorL
	lds ac2,PID_data_ErrorH
	lds ac3,PID_data_kpL
	lds ac4,PID_data_kpH
	call perkalian32s2
	add r2,ax1
	adc r3,ax2
	adc r4,ax3
	adc r5,ax4
	lds ac1,PID_data_ErrorDifL
	lds ac2,PID_data_ErrorDifH
	lds ac3,PID_data_kdL
	lds ac4,PID_data_kdH
	call perkalian32s2
	add ax1,r2
	adc ax2,r3
	adc ax3,r4
	adc ax4,r5
	pop r5
	pop r4
	pop r3
	pop r2
	call Pembatasan_signed16bit_ax
	lds ac1,PID_data_PID_OutMaxL
	lds ac2,PID_data_PID_OutMaxH
	cp ac1,ax1
	cpc ac2,ax2
	brge PID_batas3
	movw ax1,ac1
PID_batas3:
	lds ac1,PID_data_PID_OutMinL
	lds ac2,PID_data_PID_OutMinH
	cp ax1,ac1
	cpc ax2,ac2
	brge PID_batas4
	movw ax1,ac1
PID_batas4:
	sts PID_data_OutputL,ax1
	sts PID_data_OutputH,ax2
	ret
" + code.CrLF + "; == PID ===";
        }


        /// <summary>
        /// Baca_dari_EEPROM / Simpan_ke_EEPROM copy the EEPROM bytes from Variable_1a up to (not
        /// including) Variable_2a to / from SRAM at Y. A byte that already holds the value is not
        /// written again. EECR bit numbers are the same on both chips (EEPE/EEWE 1, EEMPE/EEMWE 2).
        /// </summary>
        public static string EEPROM()
        {
            return code.CrLF + "; == EEPROM ===" + @"
Baca_dari_EEPROM:
	lds ac1,Variable_1a
	lds ac2,Variable_2a
EEPROM_baca_ulang:
	cp ac1,ac2
	breq EEPROM_selesai
	rcall EEPROM_alamat
	in ac3,EEDR
	st Y+,ac3
	inc ac1
	rjmp EEPROM_baca_ulang

Simpan_ke_EEPROM:
	lds ac1,Variable_1a
	lds ac2,Variable_2a
EEPROM_tulis_ulang:
	cp ac1,ac2
	breq EEPROM_selesai
	rcall EEPROM_alamat
	in ac3,EEDR
	ld ax1,Y+
	cp ac3,ax1
	breq EEPROM_tulis_lewat
	out EEDR,ax1
	in ac3,SREG
	cli
	sbi EECR,2					; EEMPE
	sbi EECR,1					; EEPE
	out SREG,ac3
EEPROM_tulis_lewat:
	inc ac1
	rjmp EEPROM_tulis_ulang
EEPROM_selesai:
	ret

EEPROM_alamat:					; tunggu tulis sebelumnya, lalu baca alamat ac1 ke EEDR
	wdr
	sbic EECR,1
	rjmp EEPROM_alamat
	out EEARH,reg_zero
	out EEARL,ac1
	sbi EECR,EERE
	ret
" + code.CrLF + "; == EEPROM ===";
        }

        /// <summary>
        /// Wait1ms (WAIT) and Wait10ms, shared with the module firmware.
        /// </summary>
        public static string Lain()
        {
            return code_modul.Tunggu();
        }

        /// <summary>
        /// Update_CRC and its tables, shared with the module firmware.
        /// </summary>
        public static string CRC()
        {
            return code_modul.Update_CRC();
        }

        /// <summary>
        /// DBASCII: an 8-byte glyph (rows top to bottom, bit 7 = left column) for each ASCII
        /// character 0x20..0x7E; DBnegatif ('-') and DBAngka ('0'..'9') point into it.
        /// </summary>
        public static string DOTMATRIX88()
        {
            string hasil = code.CrLF + "; == DOTMATRIX88 ===" + code.CrLF + "DBASCII:";
            for (int c = 0; c < 95; c++)
            {
                if (c == '-' - 32) hasil += code.CrLF + "DBnegatif:";
                if (c == '0' - 32) hasil += code.CrLF + "DBAngka:";
                hasil += code.CrLF + ".db " + string.Join(",", Enumerable.Range(0, 8).Select(b =>
                    "0x" + (b < 7 ? Angka32.IndexOf(Huruf5x7[c * 7 + b]) << 1 : 0).ToString("X2")));
            }
            return hasil + code.CrLF + "; == DOTMATRIX88 ===";
        }

        // 5x7 glyphs of ASCII 0x20..0x7E, 7 rows each as a base-32 digit of Angka32 (bit 4 = left
        // column).
        const string Angka32 = "0123456789ABCDEFGHIJKLMNOPQRSTUV";
        const string Huruf5x7 = "00000004444404AAA0000AAVAVAA4FKE5U4OP248J3CIK8LID44800002488842842224804LEL40044V4400000C48000V00000000CC01248G0EHJLPHE4C4444EEH1248VV2421HE26AIV22VGU11HE68GUHHEV124888EHHEHHEEHHF12C0CC0CC00CC0C48248G84200V0V008421248EH12404EH1DLLEEHHVHHHUHHUHHUEHGGGHESIHHHISVGGUGGVVGGUGGGEHGNHHFHHHVHHHE44444E72222ICHIKOKIHGGGGGGVHRLLHHHHHPLJHHEHHHHHEUHHUGGGEHHHLIDUHHUKIHFGGE11UV444444HHHHHHEHHHHHA4HHHLLLAHHA4AHHHHHA444V1248GVE88888E0G84210E22222E4AH0000000000V842000000E1FHFGGMPHHU00EGGHE11DJHHF00EHVGE698S8880FHHF1EGGMPHHH40C444E20622ICGGIKOKIC44444E00QLLHH00MPHHH00EHHHE00UHUGG00DJF1100MPGGG00EGE1U88S889600HHHJD00HHHA400HHLLA00HA4AH00HHF1E00V248V244844244444448442448008L200";
    }
}
