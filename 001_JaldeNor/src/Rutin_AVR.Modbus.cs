// The link between the PC and the board: Modbus RTU on USART0, the PC asks and the board answers.
// Every request is 8 bytes: slave, function, DataH, DataL, NDataH, NDataL, CRC low, CRC high
// (Interupsi collects them into MB_Query_*). A request for another slave address or with a wrong
// CRC gets no answer. Any request stops an SRAM stream that is still running.
//   3    read register DataH:DataL (I.n is register n-1), one register whatever the count:
//        slave, 3, 2, value high, value low, CRC (7 bytes). Baca_Hardware's probe reads register 0.
//   5    write coil DataH:DataL: 127..254 are S.1..128, 255..382 are B.1..128 (the panel's Tag +
//        127); NDataH:NDataL 0xFF00 sets it, 0x0000 clears it. The reply repeats the request.
//   6    write register DataH:DataL with NDataH:NDataL (high byte first). The reply repeats it.
//   120  send the stored project: slave, 120, then the DiagramData block without its length word
//        (the compressed project, its CRC and any padding byte; Baca_hardware_kode drops the first
//        2 and the last 2 bytes).
//   121  stream SRAM from DataH:DataL (3, 0 for the online image): slave, 121, DataH, DataL, n,
//        then n blocks of 64 bytes up to 0x06FF, one block per idle scan (Kirim_32_byte_Sram).
//        From 0x0300 n is 16: 1024 bytes, 0x0300..0x06FF.
//   122  set the clock, first half: DataH, DataL, NDataH, NDataL = second, minute, hour, day of
//        week (BCD, Sunday 1) into S_detik..S_minggu. The reply repeats the request.
//   123  second half: DataH, DataL, NDataH = date, month, year of the century (BCD) into
//        S_tanggal..S_tahun; then Rutin_Seting_Date_Time writes all seven to the DS3231. The reply
//        repeats the request.
namespace JaldeNor
{
    public static partial class Rutin_AVR
    {
        /// <summary>
        /// Cek_modbus_Query, called from the main loop when a whole request has come in. The
        /// assembler picks the chip's form: USART0 in I/O space (ATmega128) or memory-mapped
        /// (ATmega328P), and ELPM where the flash has RAMPZ.
        /// </summary>
        public static string MODBUS()
        {
            return code.CrLF + " ; == MODBUS ===" + @"
Cek_modbus_Query:
	sts MB_busy_Status, reg_zero
	ldi ax1, 0xFF
	sts Alamat_awal_baca_sramL, ax1
	ldi ax1, 6
	sts Alamat_awal_baca_sramH, ax1
	lds ax1, MB_Query_Alamat
	lds ax2, Alamat_Slave_Modbus
	cp ax1, ax2
	brne MB_selesai
	ldi YL, low(MB_Query_Alamat)
	ldi YH, high(MB_Query_Alamat)
	ldi ax3, 6
	rcall MB_CRC
	lds ax3, MB_Query_CRCH
	cp ax1, ax3
	brne MB_selesai
	lds ax3, MB_Query_CRCL
	cp ax2, ax3
	breq MB_benar
MB_selesai:
	ret
MB_benar:
	lds ZL, MB_Query_DataL			; Z = register DataH:DataL, two bytes from I.1
	lds ZH, MB_Query_DataH
	lsl ZL
	rol ZH
	ldi ax1, low(" + PetaMemori.Integer + @")
	ldi ax2, high(" + PetaMemori.Integer + @")
	add ZL, ax1
	adc ZH, ax2
	lds ax1, MB_Query_Fungsi

	cpi ax1, 3
	brne MB_bukan_3
	sts MB_Result_Fungsi, ax1
	lds ax1, MB_Query_Alamat
	sts MB_Result_Alamat, ax1
	ldi ax1, 2
	sts MB_Result_3, ax1
	ld ax1, Z+
	sts MB_Result_4, ax1
	ld ax1, Z
	sts MB_Result_5, ax1
	ldi YL, low(MB_Result_Alamat)
	ldi YH, high(MB_Result_Alamat)
	ldi ax3, 5
	rcall MB_CRC
	sts MB_Result_6, ax1
	sts MB_Result_7, ax2
	ldi ax3, 7
	rjmp MB_kirim
MB_bukan_3:

	cpi ax1, 5
	brne MB_bukan_5
	lds ax1, MB_Query_DataL
	subi ax1, 127					; k = coil - 127, bit k%8 of byte k/8
	mov ax2, ax1
	andi ax2, 7
	lsr ax1
	lsr ax1
	lsr ax1
	ldi ZL, low(" + PetaMemori.Switch + @")
	ldi ZH, high(" + PetaMemori.Switch + @")
	cpi ax1, 16
	brlo MB_coil_alamat
	ldi ZL, low(" + (PetaMemori.Binary - 16) + @")
	ldi ZH, high(" + (PetaMemori.Binary - 16) + @")
MB_coil_alamat:
	add ZL, ax1
	adc ZH, reg_zero
	ldi ax1, 1
MB_coil_geser:
	tst ax2
	breq MB_coil_tulis
	lsl ax1
	dec ax2
	rjmp MB_coil_geser
MB_coil_tulis:
	ld ax2, Z
	or ax2, ax1
	lds ax3, MB_Query_NDataH
	tst ax3
	brne MB_coil_simpan
	com ax1
	and ax2, ax1
MB_coil_simpan:
	st Z, ax2
	rjmp MB_gema
MB_bukan_5:

	cpi ax1, 6
	brne MB_bukan_6
	lds ax1, MB_Query_NDataH
	st Z+, ax1
	lds ax1, MB_Query_NDataL
	st Z, ax1
MB_gema:
	ldi YL, low(MB_Query_Alamat)
	ldi YH, high(MB_Query_Alamat)
	ldi ax3, 8
MB_kirim:							; sends ax3 bytes from Y
	ld ax1, Y+
	rcall MB_kirim_byte
	dec ax3
	brne MB_kirim
	ret
MB_bukan_6:

	cpi ax1, 120
	brne MB_bukan_120
	ldi YL, low(MB_Query_Alamat)
	ldi YH, high(MB_Query_Alamat)
	ldi ax3, 2
	rcall MB_kirim
	ldi ZL, low(DiagramData << 1)
	ldi ZH, high(DiagramData << 1)
.ifdef RAMPZ
	ldi ax1, byte3(DiagramData << 1)
	out RAMPZ, ax1
	elpm ax3, Z+
	elpm ax4, Z+
MB_kirim_proyek:
	wdr
	elpm ax1, Z+
.else
	lpm ax3, Z+
	lpm ax4, Z+
MB_kirim_proyek:
	wdr
	lpm ax1, Z+
.endif
	rcall MB_kirim_byte
	sbiw ax3, 1
	brne MB_kirim_proyek
	ret
MB_bukan_120:

	cpi ax1, 121
	brne MB_bukan_121
	ldi YL, low(MB_Query_Alamat)
	ldi YH, high(MB_Query_Alamat)
	ldi ax3, 4
	rcall MB_kirim
	lds ax3, MB_Query_DataL
	lds ax4, MB_Query_DataH
	ldi ax1, low(0x06FF + 63)		; n = (0x06FF - start + 63) / 64
	ldi ax2, high(0x06FF + 63)
	sub ax1, ax3
	sbc ax2, ax4
	lsl ax1
	rol ax2
	lsl ax1
	rol ax2
	mov ax1, ax2
	rcall MB_kirim_byte
	sts Alamat_awal_baca_sramL, ax3
	sts Alamat_awal_baca_sramH, ax4
	ret
MB_bukan_121:

	ldi ZL, low(S_detik)
	ldi ZH, high(S_detik)
	ldi ax3, 4
	cpi ax1, 122
	breq MB_jam
	ldi ZL, low(S_tanggal)
	ldi ZH, high(S_tanggal)
	ldi ax3, 3
	cpi ax1, 123
	breq MB_jam
	ret
MB_jam:
	ldi YL, low(MB_Query_DataH)
	ldi YH, high(MB_Query_DataH)
MB_jam_salin:
	ld ax2, Y+
	st Z+, ax2
	dec ax3
	brne MB_jam_salin
	cpi ax1, 123
	brne MB_jam_gema
	call Rutin_Seting_Date_Time
MB_jam_gema:
	rjmp MB_gema

MB_CRC:								; the CRC of ax3 bytes from Y: ax1 goes out first, then ax2
	sts CRC_ALAMAT_DATA_L, YL
	sts CRC_ALAMAT_DATA_H, YH
	sts CRC_Jumlah_Data, ax3
	call Update_CRC
	lds ax1, CRC_Hasil_Hi
	lds ax2, CRC_Hasil_Lo
	ret

MB_kirim_byte:						; sends ax1 on USART0
.if UDR0 < 0x40
	in ac3, UCSR0A
	sbrs ac3, UDRE0
	rjmp MB_kirim_byte
	out UDR0, ax1
.else
	lds ac3, UCSR0A
	sbrs ac3, UDRE0
	rjmp MB_kirim_byte
	sts UDR0, ax1
.endif
	ret
" + code.CrLF + " ; == MODBUS ===";
        }
    }
}
