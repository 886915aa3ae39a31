/*
 * Builds pieces of AVR assembler source as C# strings: two SRAM reservation layouts, an equate
 * block, register aliases, two interrupt vector tables with their reset entry, and start-up code
 * for the stack, TWI, USART, two timers, a RAM clear and some initial values. Every method is
 * static, takes no arguments and returns one string bracketed by a matching pair of assembler
 * comment markers, which emit no bytes. The text of one piece names symbols defined by another;
 * for example, the start-up code loads ax1 and reg_zero from the register aliases and stores into
 * labels from the data layout. Only Setting_awal reads outside state: it chooses instructions by
 * Project.Hardware_Used.MCU and Project.Baudrate and embeds an address taken from
 * PetaMemori.Counter.
 */
using System;
using System.Collections.Generic;

namespace JaldeNor
{
    /// <summary>
    /// Holds no state besides the line-break constant. Each method builds its text in a local
    /// string with +=, so calls don't affect one another and can be repeated.
    /// </summary>
    public static class STARTUP_AVR
    {
        /// <summary>
        /// Every line ending in the emitted assembly comes from this constant. It is bound at
        /// compile time to code.CrLF, so changing that constant changes all line breaks in the
        /// output after a rebuild.
        /// </summary>
        private const string CrLF = code.CrLF;

        /// <summary>
        /// Returns the .dseg reservation block for the non-128 target. The assembler gives labels
        /// addresses in order from each .org, so inserting, removing or resizing a .byte line
        /// shifts every later label up to the next .org. Addresses written in the inline comments,
        /// such as MB_busy_Status at 0x0200, stay right only while the bytes before them are
        /// unchanged. Lines that start with ';' inside the text, such as CaptureXL_Prev here,
        /// reserve nothing. The block ends with .cseg so that whatever text follows assembles into
        /// program memory again.
        /// </summary>
        public static string BOOKING_SRAM()
        {
            string result = string.Empty;
            // Opening marker. The same marker is appended again just before return, and both lines
            // are assembler comments.
            result += CrLF + " ; == BOOKING_SRAM ===";
            // Page 1 holds 8 Modbus query bytes, 5 CRC work bytes and 9 result bytes at 0x0100 to
            // 0x0115. The .org 0x01BF then places 16 groups of four Var_umum bytes, 64 bytes from
            // 0x01BF to 0x01FE, ending just before page 2 at 0x0200. Counting the live .byte
            // lines, page 2 uses 112 bytes (0x0200 to 0x026F) before the .org 0x0278. From 0x0278
            // on, HSC2D lands at 0x02F8, below .org 0x0300. The module area reserves 40 bytes at
            // 0x0700 to 0x0727.
            result +=

 CrLF + CrLF + " ;  ========================= Booking SRAM ===================" + CrLF + CrLF +

 " .dseg" + CrLF +
 " .org 0x0100" + CrLF +
 " ; halaman 1" + CrLF
 + "	" + CrLF +
 "	MB_Query_Alamat:	.byte	1" + CrLF +
 "	MB_Query_Fungsi:	.byte	1" + CrLF +
 "	MB_Query_DataH:		.byte	1" + CrLF +
 "	MB_Query_DataL:		.byte	1" + CrLF +
 "	MB_Query_NDataH:	.byte	1" + CrLF +
 "	MB_Query_NDataL:	.byte	1" + CrLF +
 "	MB_Query_CRCH:		.byte	1" + CrLF +
 "	MB_Query_CRCL:		.byte	1" + CrLF +
 "	" + CrLF +
 "	;8" + CrLF +
 "	CRC_ALAMAT_DATA_L:	.byte	1" + CrLF +
 "	CRC_ALAMAT_DATA_H:	.byte	1" + CrLF +
 "	CRC_Jumlah_Data:	.byte	1" + CrLF +
 "	CRC_Hasil_Hi:		.byte	1" + CrLF +
 "	CRC_Hasil_Lo:		.byte	1" + CrLF +
 "	" + CrLF +
 "	;13" + CrLF +
 "	MB_Result_nData:	.byte	1" + CrLF +
 "	MB_Result_Alamat:	.byte	1" + CrLF +
 "	MB_Result_Fungsi:	.byte	1" + CrLF +
 "	MB_Result_3:		.byte	1" + CrLF +
 "	MB_Result_4:		.byte	1" + CrLF +
 "	MB_Result_5:		.byte	1" + CrLF +
 "	MB_Result_6:		.byte	1" + CrLF +
 "	MB_Result_7:		.byte	1" + CrLF +
 "	MB_Result_8:		.byte	1" + CrLF +
 "	" + CrLF +
 " .org 0x01BF" + CrLF +
 "Var_umum_1a:		.byte	1 ;" + CrLF +
 "Var_umum_1b:		.byte	1 ;" + CrLF +
 "Var_umum_1c:		.byte	1 ;" + CrLF +
 "Var_umum_1d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_2a:		.byte	1 ;" + CrLF +
 "Var_umum_2b:		.byte	1 ;" + CrLF +
 "Var_umum_2c:		.byte	1 ;" + CrLF +
 "Var_umum_2d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_3a:		.byte	1 ;" + CrLF +
 "Var_umum_3b:		.byte	1 ;" + CrLF +
 "Var_umum_3c:		.byte	1 ;" + CrLF +
 "Var_umum_3d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_4a:		.byte	1 ;" + CrLF +
 "Var_umum_4b:		.byte	1 ;" + CrLF +
 "Var_umum_4c:		.byte	1 ;" + CrLF +
 "Var_umum_4d:		.byte	1 ;" + CrLF + CrLF +

 "; ===============================" + CrLF + CrLF +

 "Var_umum_5a:		.byte	1 ;" + CrLF +
 "Var_umum_5b:		.byte	1 ;" + CrLF +
 "Var_umum_5c:		.byte	1 ;" + CrLF +
 "Var_umum_5d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_6a:		.byte	1 ;" + CrLF +
 "Var_umum_6b:		.byte	1 ;" + CrLF +
 "Var_umum_6c:		.byte	1 ;" + CrLF +
 "Var_umum_6d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_7a:		.byte	1 ;" + CrLF +
 "Var_umum_7b:		.byte	1 ;" + CrLF +
 "Var_umum_7c:		.byte	1 ;" + CrLF +
 "Var_umum_7d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_8a:		.byte	1 ;" + CrLF +
 "Var_umum_8b:		.byte	1 ;" + CrLF +
 "Var_umum_8c:		.byte	1 ;" + CrLF +
 "Var_umum_8d:		.byte	1 ;" + CrLF + CrLF +

 "; ===============================" + CrLF +

 "Var_umum_9a:		.byte	1 ;" + CrLF +
 "Var_umum_9b:		.byte	1 ;" + CrLF +
 "Var_umum_9c:		.byte	1 ;" + CrLF +
 "Var_umum_9d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_10a:		.byte	1 ;" + CrLF +
 "Var_umum_10b:		.byte	1 ;" + CrLF +
 "Var_umum_10c:		.byte	1 ;" + CrLF +
 "Var_umum_10d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_11a:		.byte	1 ;" + CrLF +
 "Var_umum_11b:		.byte	1 ;" + CrLF +
 "Var_umum_11c:		.byte	1 ;" + CrLF +
 "Var_umum_11d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_12a:		.byte	1 ;" + CrLF +
 "Var_umum_12b:		.byte	1 ;" + CrLF +
 "Var_umum_12c:		.byte	1 ;" + CrLF +
 "Var_umum_12d:		.byte	1 ;" + CrLF + CrLF +

 "; ===============================" + CrLF +

 "Var_umum_13a:		.byte	1 ;" + CrLF +
 "Var_umum_13b:		.byte	1 ;" + CrLF +
 "Var_umum_13c:		.byte	1 ;" + CrLF +
 "Var_umum_13d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_14a:		.byte	1 ;" + CrLF +
 "Var_umum_14b:		.byte	1 ;" + CrLF +
 "Var_umum_14c:		.byte	1 ;" + CrLF +
 "Var_umum_14d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_15a:		.byte	1 ;" + CrLF +
 "Var_umum_15b:		.byte	1 ;" + CrLF +
 "Var_umum_15c:		.byte	1 ;" + CrLF +
 "Var_umum_15d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_16a:		.byte	1 ;" + CrLF +
 "Var_umum_16b:		.byte	1 ;" + CrLF +
 "Var_umum_16c:		.byte	1 ;" + CrLF +
 "Var_umum_16d:		.byte	1 ;" + CrLF + CrLF +

 "; ===============================" + CrLF +
 CrLF +
 " ; halaman 2" + CrLF +
 "  .org 0x0200" + CrLF+
 "" + CrLF +
 "	MB_busy_Status:			.byte	1	; valid  0x0200" + CrLF +
 "	MB_35_timeout_Status:	.byte	1	; valid  0x0201" + CrLF +
 "	MB_Query_Pointer:		.byte	1	; valid  0x0202" + CrLF + CrLF +

 "" + CrLF +
 "	PinState:			.byte	8		; valid  0x0203" + CrLF +
 "	Xstate:				.byte	2		; valid  0x020B" + CrLF +
 "	CabangState:		.byte	8		; valid  0x020D  [21]" + CrLF +
 "" + CrLF +
 "	current_1ms:		.byte	1" + CrLF +
 "	pointer_timer_1s:	.byte	1" + CrLF +
 "	current_10ms:		.byte	1" + CrLF +
 ";	CaptureXL_Prev:		.byte	1" + CrLF +
 ";	CaptureXH_Prev:		.byte	1" + CrLF +
 "	current_1ms_last:	.byte	1" + CrLF +
 "	bank_timer_1ms:		.byte	1" + CrLF +
 "" + CrLF +
 "	bank_timer_10ms:		.byte	1" + CrLF +
 "	CaptureXH:			.byte	1" + CrLF +
 "	timer_data_XH:		.byte	1" + CrLF +
 "	Selisih_10ms:		.byte	1" + CrLF +
 "	Selisih_1s:			.byte	1" + CrLF +
 "	Alamat_awal_baca_sramL:	.byte	1" + CrLF +
 "	Alamat_awal_baca_sramH:	.byte	1" + CrLF +
 "	Index_online:		.byte	1 ; [21+13 = 34]" + CrLF + CrLF +

 "	" + CrLF +
 "" + CrLF +
 "	ADC_Pointer:			.byte	1" + CrLF +
 "	ADC6_TotalH:			.byte	1" + CrLF +
 "	ADC6_TotalL:			.byte	1" + CrLF +
 "	ADC7_TotalH:			.byte	1" + CrLF +
 "	ADC7_TotalL:			.byte	1	" + CrLF + CrLF +

 "	ADC6_NilaiH:			.byte	1" + CrLF +
 "	ADC6_NilaiL:			.byte	1" + CrLF +
 "	ADC7_NilaiH:			.byte	1" + CrLF +
 "	ADC7_NilaiL:			.byte	1	;  [21+13+9 = 43]" + CrLF + CrLF +

 "" + CrLF +
 "" + CrLF +
 "	detik:			.byte	1" + CrLF +
 "	menit:			.byte	1" + CrLF +
 "	jam:			.byte	1" + CrLF +
 "	minggu:			.byte	1" + CrLF +
 "	tanggal:		.byte	1" + CrLF +
 "	bulan:			.byte	1" + CrLF +
 "	tahun:			.byte	1" + CrLF +
 "	S_detik:		.byte	1" + CrLF +
 "	S_menit:		.byte	1" + CrLF +
 "	S_jam:			.byte	1" + CrLF +
 "	S_minggu:		.byte	1" + CrLF +
 "	S_tanggal:		.byte	1" + CrLF +
 "	S_bulan:		.byte	1" + CrLF +
 "	S_tahun:		.byte	1" + CrLF + CrLF +

 "	I2c_wait:		.byte	1 ;[43+15 = 58]" + CrLF + CrLF +

 "	PID_data_var1a:		.byte	1 ;" + CrLF +
 "	PID_data_var1b:		.byte	1 ;" + CrLF +
 "	PID_data_var1c:		.byte	1 ;" + CrLF +
 "	PID_data_var1d:		.byte	1 ;" + CrLF +
 "	PID_data_var2a:		.byte	1 ;" + CrLF +
 "	PID_data_var2b:		.byte	1 ;" + CrLF +
 "	PID_data_var2c:		.byte	1 ;" + CrLF +
 "	PID_data_var2d:		.byte	1 ;" + CrLF +
 "	PID_data_var3a:		.byte	1 ;" + CrLF +
 "	PID_data_var3b:		.byte	1 ;" + CrLF +
 "	PID_data_var3c:		.byte	1 ;" + CrLF +
 "	PID_data_var3d:		.byte	1 ;[58+12 = 70]" + CrLF + CrLF +




 "    ; 1 PV" + CrLF +
 "    ; 2 SP -- B  23" + CrLF +
 "    ; 3 KP  -- C  45" + CrLF +
 "    ; 4 KI  -- D  67" + CrLF +
 "    ; 5 KD  -- E   89" + CrLF +
 "    ; 6 Interval  -- J 1011" + CrLF +
 "    ; 7 Integral Limit  -- F 1213" + CrLF +
 "    ; xxx 8 Integral Out  -- G       " + CrLF +
 "    ; 8 Total Out LIM -- H 1415" + CrLF +
 "    ; 9 Total Out LIM -- I 1617" + CrLF +
 "	; 10 CV" + CrLF +
 "    ; 11 Error Sum  " + CrLF +
 "    ; 12 Last Error  " + CrLF +
 "    ; 13 cadangan" + CrLF +
 "    ; 14 cadangan" + CrLF +
 "	; 15 cadangan" + CrLF +
 "           " + CrLF + CrLF +

 "" + CrLF +
 "	; 0x0200 + 0x46 (70)  = 0x0246" + CrLF + CrLF +

 "	PID_data_InputH:		.byte	1 ;" + CrLF +
 "	PID_data_InputL:		.byte	1 ;" + CrLF +
 "	PID_data_setpointH:		.byte	1 ;" + CrLF +
 "	PID_data_setpointL:		.byte	1 ;4" + CrLF + CrLF + CrLF + CrLF + CrLF +

 "	PID_data_kpH:		.byte	1 ;" + CrLF +
 "	PID_data_kpL:		.byte	1 ;" + CrLF +
 "	PID_data_kiH:		.byte	1 ;" + CrLF +
 "	PID_data_kiL:		.byte	1 ;" + CrLF +
 "	PID_data_kdH:		.byte	1 ;" + CrLF +
 "	PID_data_kdL:		.byte	1 ;6" + CrLF +
 "	PID_data_intervalH:		.byte	1 ; " + CrLF +
 "	PID_data_intervalL:		.byte	1 ;2" + CrLF +
 "	PID_data_IntegralMaxH:		.byte	1 ;" + CrLF +
 "	PID_data_IntegralMaxL:		.byte	1 ;2" + CrLF + CrLF +

 "	PID_data_PID_OutMaxH:		.byte	1 ; (84) 0x54" + CrLF +
 "	PID_data_PID_OutMaxL:		.byte	1 ;" + CrLF +
 "	PID_data_PID_OutMinH:		.byte	1 ;" + CrLF +
 "	PID_data_PID_OutMinL:		.byte	1 ;4" + CrLF + CrLF + CrLF + CrLF +

 "	PID_data_OutputH:		.byte	1 ;(88) 0x58" + CrLF +
 "	PID_data_OutputL:		.byte	1 ;" + CrLF +
 "	PID_data_ErrorSumH:		.byte	1 ; " + CrLF +
 "	PID_data_ErrorSumL:		.byte	1 ;" + CrLF +
 "	PID_data_LastErrorH:	.byte	1 ;" + CrLF +
 "	PID_data_LastErrorL:	.byte	1 ;" + CrLF +
 "	PID_data_current_timeH:	.byte	1 ;" + CrLF +
 "	PID_data_current_timeL:	.byte	1 ;8" + CrLF + CrLF +

 "	PID_data_ErrorH:		.byte	1 ;" + CrLF +
 "	PID_data_ErrorL:		.byte	1 ;" + CrLF +
 "	PID_data_ErrorDifH:		.byte	1 ;" + CrLF +
 "	PID_data_ErrorDifL:		.byte	1 ; 4" + CrLF + CrLF +

 "	PID_data_CadanganH:		.byte	1 ;" + CrLF +
 "	PID_data_CadanganL:		.byte	1 ;" + CrLF +
 "	PID_data_Cadangan2H:	.byte	1 ;" + CrLF +
 "	PID_data_Cadangan2L:	.byte	1 ;" + CrLF +
 "	PID_data_Cadangan3H:	.byte	1 ;" + CrLF +
 "	PID_data_Cadangan3L:	.byte	1 ;6" + CrLF + CrLF +

 " ; ========= [70+36 = 106]" + CrLF + CrLF + CrLF +
 "; 0x0200 + 0x6A (106)  = 0x026A" + CrLF + CrLF +
 "active_analog:		.byte	1 ; " + CrLF +
 "active_ds3231:		.byte	1 ; " + CrLF +
 ";    Tangga_interrupt_1:		.byte	1 ; " + CrLF +
 ";    HSC_backup_H:			.byte	1 ; " + CrLF +
 ";    HSC_backup_L:			.byte	1 ; " + CrLF +
 ";    Frequency_TickH:		.byte	1 ; " + CrLF +
 ";	Frequency_TickL:		.byte	1 ; [106 + 5 = 111]" + CrLF +
 "	; ============== 111" + CrLF +
 "	S1_8_bit_status:		.byte	1 ; " + CrLF +
 "    S9_16_bit_status:		.byte	1 ; 		" + CrLF +
 "	S1_8_count_status:		.byte	1 ; " + CrLF +
 "    S9_16_count_status:		.byte	1 ; 	" + CrLF +

 "	; ============== 115 0x73" + CrLF + CrLF +

 "	.org 0x0278; 120 offset" + CrLF + CrLF +

 "	ADC_Data:			.byte	32" + CrLF + CrLF +

 "	alamat_twi:			.byte	1" + CrLF +
 "	data_twi:			.byte	1" + CrLF +
 "	status_twi:			.byte	1" + CrLF +
 "	pointer_fram:		.byte	1 ; [120 + 36 = 156]" + CrLF + CrLF + CrLF +

 "" + CrLF +
 "	twi_storage:		.byte 20 ; [156 + 20 = 176]" + CrLF + CrLF +

 "	offset_dari_alamat_awal:		.byte	1	;" + CrLF +
 "	x8_minus_offset:				.byte	1	;" + CrLF +
 "	Mask_sisa_jumlah:				.byte	1	;" + CrLF + CrLF +

 "	Simpanan_AlamatH:		.byte	1	;" + CrLF +
 "	Simpanan_AlamatL:		.byte	1	;" + CrLF + CrLF +

 "	Alamat_Slave_Modbus:	.byte	1	;" + CrLF + CrLF +

 "	Variable_1a:		.byte	1	;" + CrLF +
 "	Variable_1b:		.byte	1	;" + CrLF +
 "	Variable_2a:		.byte	1	;" + CrLF +
 "	Variable_2b:		.byte	1	;" + CrLF +
 "	Variable_3a:		.byte	1	;" + CrLF +
 "	Variable_3b:		.byte	1	;" + CrLF +
 "	Variable_4a:		.byte	1	;" + CrLF +
 "	Variable_4b:		.byte	1	;" + CrLF + CrLF +

 "	Variable_5a:		.byte	1	;" + CrLF +
 "	Variable_5b:		.byte	1	;" + CrLF +
 "	Variable_6a:		.byte	1	;" + CrLF +
 "	Variable_6b:		.byte	1	;" + CrLF +
 "	Variable_7a:		.byte	1	;" + CrLF +
 "	Variable_7b:		.byte	1	;" + CrLF +
 "	Variable_8a:		.byte	1	;" + CrLF +
 "	Variable_8b:		.byte	1	;" + CrLF +
 "	Variable_9a:		.byte	1	;" + CrLF +
 "	Variable_9b:		.byte	1	;" + CrLF +
 "	Variable_10a:		.byte	1	;" + CrLF +
 "	Variable_10b:		.byte	1	;  [176 + 26 = 202]" + CrLF + CrLF +

 ";	.org 0x02D2; 210 offset" + CrLF +
 "	" + CrLF +
 "FRAM_Status:		.byte	1	; 1" + CrLF +
 "Backup_S1_8:		.byte	1	; 2" + CrLF +
 "Backup_S9_16:		.byte	1	; 3" + CrLF +
 "AntiBouncing1:		.byte	1	; 4" + CrLF +
 "AntiBouncing2:		.byte	1	; 5" + CrLF +
 "AntiBouncing3:		.byte	1	;" + CrLF +
 "AntiBouncing4:		.byte	1	;" + CrLF +
 "AntiBouncing5:		.byte	1	;" + CrLF +
 "AntiBouncing6:		.byte	1	;" + CrLF +
 "AntiBouncing7:		.byte	1	;" + CrLF +
 "AntiBouncing8:		.byte	1	;" + CrLF +
 "AntiBouncing9:		.byte	1	;" + CrLF +
 "AntiBouncing10:		.byte	1	;" + CrLF +
 "AntiBouncing11:		.byte	1	;" + CrLF +
 "AntiBouncing12:		.byte	1	;" + CrLF +
 "AntiBouncing13:		.byte	1	;" + CrLF +
 "AntiBouncing14:		.byte	1	;" + CrLF +
 "AntiBouncing15:		.byte	1	;" + CrLF +
 "AntiBouncing16:		.byte	1	; 17" + CrLF + CrLF +

 "ValTCH:				.byte	1	;" + CrLF +
 "ValTCL:				.byte	1	; " + CrLF +
 "BitTC:				.byte	1	; 20" + CrLF + CrLF + CrLF +

 "last_freq1H:	.byte	1	; " + CrLF +
 "last_freq1L:	.byte	1	; " + CrLF +
 "last_PWM1H:		.byte	1	; " + CrLF +
 "last_PWM1L:		.byte	1	; " + CrLF +
 "last_freq2H:	.byte	1	; " + CrLF +
 "last_freq2L:	.byte	1	; " + CrLF +
 "last_PWM2H:		.byte	1	; " + CrLF +
 "last_PWM2L:		.byte	1	; 28" + CrLF + CrLF +

 "Channel_PWM_aktif:		.byte	1	; " + CrLF +
 "freq1H:		.byte	1	; " + CrLF +
 "freq1L:		.byte	1	; " + CrLF +
 "PWM1H:		.byte	1	; " + CrLF +
 "PWM1L:		.byte	1	; " + CrLF +
 "freq2H:		.byte	1	; " + CrLF +
 "freq2L:		.byte	1	; " + CrLF +
 "PWM2H:		.byte	1	; " + CrLF +
 "PWM2L:		.byte	1	; 37 , acc=247" + CrLF + CrLF +

 "HSC1A:		.byte	1	; " + CrLF +
 "HSC1B:		.byte	1	; " + CrLF +
 "HSC1C:		.byte	1	; " + CrLF +
 "HSC1D:		.byte	1	; " + CrLF +
 "HSC2A:		.byte	1	; " + CrLF +
 "HSC2B:		.byte	1	; " + CrLF +
 "HSC2C:		.byte	1	; " + CrLF +
 "HSC2D:		.byte	1	; acc, 255" + CrLF + CrLF +

 " .org 0x0300" + CrLF +

 "	 ; halaman 3" + CrLF + CrLF +
 "" + CrLF +
 ".org 0x0700" + CrLF +
 "	 ; halaman untuk module" + CrLF +
 "	 data_module1:			.byte	1" + CrLF +
 "	 data_module2:			.byte	1" + CrLF +
 "	 data_module3:			.byte	1" + CrLF +
 "	 data_module4:			.byte	1" + CrLF +
 "	 data_module5:			.byte	1" + CrLF +
 "	 data_module6:			.byte	1" + CrLF +
 "	 data_module7:			.byte	1" + CrLF +
 "	 data_module8:			.byte	1" + CrLF +
 "	 data_module9:			.byte	1" + CrLF +
 "	 data_module10:			.byte	1" + CrLF +
 "	 data_module11:			.byte	1" + CrLF +
 "	 data_module12:			.byte	1" + CrLF +
 "	 data_module13:			.byte	1" + CrLF +
 "	 data_module14:			.byte	1" + CrLF +
 "	 data_module15:			.byte	1" + CrLF +
 "	 data_module16:			.byte	1" + CrLF +
 "	 data_module17:			.byte	1" + CrLF +
 "	 data_module18:			.byte	1" + CrLF +
 "	 data_module19:			.byte	1" + CrLF +
 "	 data_module20:			.byte	1" + CrLF +
 "	 data_module21:			.byte	1" + CrLF +
 "	 data_module22:			.byte	1" + CrLF +
 "	 data_module23:			.byte	1" + CrLF +
 "	 data_module24:			.byte	1" + CrLF +
 "	 data_module25:			.byte	1" + CrLF +
 "	 data_module26:			.byte	1" + CrLF +
 "	 data_module27:			.byte	1" + CrLF +
 "	 data_module28:			.byte	1" + CrLF +
 "	 data_module29:			.byte	1" + CrLF +
 "	 data_module30:			.byte	1" + CrLF +
 "	 data_module31:			.byte	1" + CrLF +
 "	 data_module32:			.byte	1" + CrLF +
 "	 data_module33:			.byte	1" + CrLF +
 "	 data_module34:			.byte	1" + CrLF +
 "	 data_module35:			.byte	1" + CrLF +
 "	 data_module36:			.byte	1" + CrLF +
 "	 data_module37:			.byte	1" + CrLF +
 "	 data_module38:			.byte	1" + CrLF +
 "	 data_module39:			.byte	1" + CrLF +
 "	 data_module40:			.byte	1" + CrLF +
 " .cseg" + CrLF + CrLF + CrLF

 ;

            // Closing marker, identical to the opening one.
            result += CrLF + " ; == BOOKING_SRAM ===";
            return result;
        }
        /// <summary>
        /// Returns the data layout for the MCU 128 target. Page 1 and its Var_umum block match
        /// BOOKING_SRAM byte for byte. Page 2 differs in these ways: PinState reserves 64 bytes
        /// instead of 8, and CaptureXL_Prev and CaptureXH_Prev are live. pointer_timer_10ms
        /// replaces current_1ms_last and both bank_timer bytes, and active_ds3231 is absent. There
        /// is no .org 0x0300. The module area at 0x0700 holds 21 bytes, and an empty .org 0x0800
        /// comes before .cseg. Because of the larger PinState, each page-2 label from Xstate
        /// through active_analog sits 56 bytes later than in BOOKING_SRAM.
        /// </summary>
        public static string BOOKING_SRAM128()
        {
            string result = string.Empty;
            // The marker text matches the one in BOOKING_SRAM, so the two layouts can't be told
            // apart by their markers in the output.
            result += CrLF + " ; == BOOKING_SRAM ===";
            // Page 1, and the three Modbus status bytes at 0x0200 to 0x0202, keep the same
            // addresses as in BOOKING_SRAM. Code that uses only those labels therefore assembles
            // to the same addresses whichever layout is emitted.
            result +=

 CrLF + CrLF + " ;  ========================= Booking SRAM 128 ===================" + CrLF + CrLF +

 " .dseg" + CrLF +
 " .org 0x0100" + CrLF +
 " ; halaman 1" + CrLF + CrLF +

 "	MB_Query_Alamat:	.byte	1" + CrLF +
 "	MB_Query_Fungsi:	.byte	1" + CrLF +
 "	MB_Query_DataH:		.byte	1" + CrLF +
 "	MB_Query_DataL:		.byte	1" + CrLF +
 "	MB_Query_NDataH:	.byte	1" + CrLF +
 "	MB_Query_NDataL:	.byte	1" + CrLF +
 "	MB_Query_CRCH:		.byte	1" + CrLF +
 "	MB_Query_CRCL:		.byte	1" + CrLF +
 "	" + CrLF +
 "	;8" + CrLF +
 "	CRC_ALAMAT_DATA_L:	.byte	1" + CrLF +
 "	CRC_ALAMAT_DATA_H:	.byte	1" + CrLF +
 "	CRC_Jumlah_Data:	.byte	1" + CrLF +
 "	CRC_Hasil_Hi:		.byte	1" + CrLF +
 "	CRC_Hasil_Lo:		.byte	1" + CrLF +
 "	" + CrLF +
 "	;13" + CrLF +
 "	MB_Result_nData:	.byte	1" + CrLF +
 "	MB_Result_Alamat:	.byte	1" + CrLF +
 "	MB_Result_Fungsi:	.byte	1" + CrLF +
 "	MB_Result_3:		.byte	1" + CrLF +
 "	MB_Result_4:		.byte	1" + CrLF +
 "	MB_Result_5:		.byte	1" + CrLF +
 "	MB_Result_6:		.byte	1" + CrLF +
 "	MB_Result_7:		.byte	1" + CrLF +
 "	MB_Result_8:		.byte	1" + CrLF +
 "	" + CrLF +
 " .org 0x01BF" + CrLF +
 "Var_umum_1a:		.byte	1 ;" + CrLF +
 "Var_umum_1b:		.byte	1 ;" + CrLF +
 "Var_umum_1c:		.byte	1 ;" + CrLF +
 "Var_umum_1d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_2a:		.byte	1 ;" + CrLF +
 "Var_umum_2b:		.byte	1 ;" + CrLF +
 "Var_umum_2c:		.byte	1 ;" + CrLF +
 "Var_umum_2d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_3a:		.byte	1 ;" + CrLF +
 "Var_umum_3b:		.byte	1 ;" + CrLF +
 "Var_umum_3c:		.byte	1 ;" + CrLF +
 "Var_umum_3d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_4a:		.byte	1 ;" + CrLF +
 "Var_umum_4b:		.byte	1 ;" + CrLF +
 "Var_umum_4c:		.byte	1 ;" + CrLF +
 "Var_umum_4d:		.byte	1 ;" + CrLF + CrLF +

 "; ===============================" + CrLF + CrLF +

 "Var_umum_5a:		.byte	1 ;" + CrLF +
 "Var_umum_5b:		.byte	1 ;" + CrLF +
 "Var_umum_5c:		.byte	1 ;" + CrLF +
 "Var_umum_5d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_6a:		.byte	1 ;" + CrLF +
 "Var_umum_6b:		.byte	1 ;" + CrLF +
 "Var_umum_6c:		.byte	1 ;" + CrLF +
 "Var_umum_6d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_7a:		.byte	1 ;" + CrLF +
 "Var_umum_7b:		.byte	1 ;" + CrLF +
 "Var_umum_7c:		.byte	1 ;" + CrLF +
 "Var_umum_7d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_8a:		.byte	1 ;" + CrLF +
 "Var_umum_8b:		.byte	1 ;" + CrLF +
 "Var_umum_8c:		.byte	1 ;" + CrLF +
 "Var_umum_8d:		.byte	1 ;" + CrLF + CrLF +

 "; ===============================" + CrLF +

 "Var_umum_9a:		.byte	1 ;" + CrLF +
 "Var_umum_9b:		.byte	1 ;" + CrLF +
 "Var_umum_9c:		.byte	1 ;" + CrLF +
 "Var_umum_9d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_10a:		.byte	1 ;" + CrLF +
 "Var_umum_10b:		.byte	1 ;" + CrLF +
 "Var_umum_10c:		.byte	1 ;" + CrLF +
 "Var_umum_10d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_11a:		.byte	1 ;" + CrLF +
 "Var_umum_11b:		.byte	1 ;" + CrLF +
 "Var_umum_11c:		.byte	1 ;" + CrLF +
 "Var_umum_11d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_12a:		.byte	1 ;" + CrLF +
 "Var_umum_12b:		.byte	1 ;" + CrLF +
 "Var_umum_12c:		.byte	1 ;" + CrLF +
 "Var_umum_12d:		.byte	1 ;" + CrLF + CrLF +

 "; ===============================" + CrLF +

 "Var_umum_13a:		.byte	1 ;" + CrLF +
 "Var_umum_13b:		.byte	1 ;" + CrLF +
 "Var_umum_13c:		.byte	1 ;" + CrLF +
 "Var_umum_13d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_14a:		.byte	1 ;" + CrLF +
 "Var_umum_14b:		.byte	1 ;" + CrLF +
 "Var_umum_14c:		.byte	1 ;" + CrLF +
 "Var_umum_14d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_15a:		.byte	1 ;" + CrLF +
 "Var_umum_15b:		.byte	1 ;" + CrLF +
 "Var_umum_15c:		.byte	1 ;" + CrLF +
 "Var_umum_15d:		.byte	1 ;" + CrLF + CrLF +

 "Var_umum_16a:		.byte	1 ;" + CrLF +
 "Var_umum_16b:		.byte	1 ;" + CrLF +
 "Var_umum_16c:		.byte	1 ;" + CrLF +
 "Var_umum_16d:		.byte	1 ;" + CrLF + CrLF +

 "; ===============================" + CrLF +
 CrLF +
 " ; halaman 2" + CrLF +
 "  .org 0x0200" + CrLF +
 "" + CrLF +
 "	MB_busy_Status:			.byte	1	; valid  0x0200" + CrLF +
 "	MB_35_timeout_Status:	.byte	1	; valid  0x0201" + CrLF +
 "	MB_Query_Pointer:		.byte	1	; valid  0x0202" + CrLF + CrLF +

 "" + CrLF +
 "	PinState:				.byte	64		; 67" + CrLF +
 "	Xstate:					.byte	2		; 69" + CrLF +
 "	CabangState:			.byte	8		; 75" + CrLF + CrLF +

 "	current_1ms:			.byte	1" + CrLF +
 "	pointer_timer_1s:		.byte	1" + CrLF +
 "	current_10ms:			.byte	1" + CrLF +
 "	CaptureXL_Prev:			.byte	1" + CrLF +
 "	CaptureXH_Prev:			.byte	1" + CrLF +
 "	pointer_timer_10ms:		.byte	1" + CrLF +
 "	CaptureXH:				.byte	1" + CrLF +
 "	timer_data_XH:			.byte	1" + CrLF +
 "	Selisih_10ms:			.byte	1" + CrLF +
 "	Selisih_1s:				.byte	1		;85" + CrLF +
 "	Alamat_awal_baca_sramL:	.byte	1" + CrLF +
 "	Alamat_awal_baca_sramH:	.byte	1" + CrLF +
 "	Index_online:			.byte	1		;88" + CrLF + CrLF +

 "	" + CrLF +
 "" + CrLF +
 "	ADC_Pointer:			.byte	1" + CrLF +
 "	ADC6_TotalH:			.byte	1" + CrLF +
 "	ADC6_TotalL:			.byte	1" + CrLF +
 "	ADC7_TotalH:			.byte	1" + CrLF +
 "	ADC7_TotalL:			.byte	1		;93	" + CrLF + CrLF +

 "	ADC6_NilaiH:			.byte	1" + CrLF +
 "	ADC6_NilaiL:			.byte	1" + CrLF +
 "	ADC7_NilaiH:			.byte	1" + CrLF +
 "	ADC7_NilaiL:			.byte	1		;97" + CrLF + CrLF +

 "" + CrLF +
 "" + CrLF +
 "	detik:			.byte	1" + CrLF +
 "	menit:			.byte	1" + CrLF +
 "	jam:			.byte	1" + CrLF +
 "	minggu:			.byte	1" + CrLF +
 "	tanggal:		.byte	1" + CrLF +
 "	bulan:			.byte	1" + CrLF +
 "	tahun:			.byte	1" + CrLF +
 "	S_detik:		.byte	1" + CrLF +
 "	S_menit:		.byte	1" + CrLF +
 "	S_jam:			.byte	1" + CrLF +
 "	S_minggu:		.byte	1" + CrLF +
 "	S_tanggal:		.byte	1" + CrLF +
 "	S_bulan:		.byte	1" + CrLF +
 "	S_tahun:		.byte	1" + CrLF + CrLF +

 "	I2c_wait:		.byte	1 ;[43+15 = 58]" + CrLF + CrLF +

 "	PID_data_var1a:		.byte	1 ;" + CrLF +
 "	PID_data_var1b:		.byte	1 ;" + CrLF +
 "	PID_data_var1c:		.byte	1 ;" + CrLF +
 "	PID_data_var1d:		.byte	1 ;" + CrLF +
 "	PID_data_var2a:		.byte	1 ;" + CrLF +
 "	PID_data_var2b:		.byte	1 ;" + CrLF +
 "	PID_data_var2c:		.byte	1 ;" + CrLF +
 "	PID_data_var2d:		.byte	1 ;" + CrLF +
 "	PID_data_var3a:		.byte	1 ;" + CrLF +
 "	PID_data_var3b:		.byte	1 ;" + CrLF +
 "	PID_data_var3c:		.byte	1 ;" + CrLF +
 "	PID_data_var3d:		.byte	1 ;[58+12 = 70]" + CrLF + CrLF +




 "    ; 1 PV" + CrLF +
 "    ; 2 SP -- B  23" + CrLF +
 "    ; 3 KP  -- C  45" + CrLF +
 "    ; 4 KI  -- D  67" + CrLF +
 "    ; 5 KD  -- E   89" + CrLF +
 "    ; 6 Interval  -- J 1011" + CrLF +
 "    ; 7 Integral Limit  -- F 1213" + CrLF +
 "    ; xxx 8 Integral Out  -- G       " + CrLF +
 "    ; 8 Total Out LIM -- H 1415" + CrLF +
 "    ; 9 Total Out LIM -- I 1617" + CrLF +
 "	; 10 CV" + CrLF +
 "    ; 11 Error Sum  " + CrLF +
 "    ; 12 Last Error  " + CrLF +
 "    ; 13 cadangan" + CrLF +
 "    ; 14 cadangan" + CrLF +
 "	; 15 cadangan" + CrLF +
 "           " + CrLF + CrLF +

 "" + CrLF +
 "	; 0x0200 + 0x46 (70)  = 0x0246" + CrLF + CrLF +

 "	PID_data_InputH:		.byte	1 ;" + CrLF +
 "	PID_data_InputL:		.byte	1 ;" + CrLF +
 "	PID_data_setpointH:		.byte	1 ;" + CrLF +
 "	PID_data_setpointL:		.byte	1 ;4" + CrLF + CrLF + CrLF + CrLF + CrLF +

 "	PID_data_kpH:		.byte	1 ;" + CrLF +
 "	PID_data_kpL:		.byte	1 ;" + CrLF +
 "	PID_data_kiH:		.byte	1 ;" + CrLF +
 "	PID_data_kiL:		.byte	1 ;" + CrLF +
 "	PID_data_kdH:		.byte	1 ;" + CrLF +
 "	PID_data_kdL:		.byte	1 ;6" + CrLF +
 "	PID_data_intervalH:		.byte	1 ; " + CrLF +
 "	PID_data_intervalL:		.byte	1 ;2" + CrLF +
 "	PID_data_IntegralMaxH:		.byte	1 ;" + CrLF +
 "	PID_data_IntegralMaxL:		.byte	1 ;2" + CrLF + CrLF +

 "	PID_data_PID_OutMaxH:		.byte	1 ; (84) 0x54" + CrLF +
 "	PID_data_PID_OutMaxL:		.byte	1 ;" + CrLF +
 "	PID_data_PID_OutMinH:		.byte	1 ;" + CrLF +
 "	PID_data_PID_OutMinL:		.byte	1 ;4" + CrLF + CrLF + CrLF + CrLF +

 "	PID_data_OutputH:		.byte	1 ;(88) 0x58" + CrLF +
 "	PID_data_OutputL:		.byte	1 ;" + CrLF +
 "	PID_data_ErrorSumH:		.byte	1 ; " + CrLF +
 "	PID_data_ErrorSumL:		.byte	1 ;" + CrLF +
 "	PID_data_LastErrorH:	.byte	1 ;" + CrLF +
 "	PID_data_LastErrorL:	.byte	1 ;" + CrLF +
 "	PID_data_current_timeH:	.byte	1 ;" + CrLF +
 "	PID_data_current_timeL:	.byte	1 ;8" + CrLF + CrLF +

 "	PID_data_ErrorH:		.byte	1 ;" + CrLF +
 "	PID_data_ErrorL:		.byte	1 ;" + CrLF +
 "	PID_data_ErrorDifH:		.byte	1 ;" + CrLF +
 "	PID_data_ErrorDifL:		.byte	1 ; 4" + CrLF + CrLF +

 "	PID_data_CadanganH:		.byte	1 ;" + CrLF +
 "	PID_data_CadanganL:		.byte	1 ;" + CrLF +
 "	PID_data_Cadangan2H:	.byte	1 ;" + CrLF +
 "	PID_data_Cadangan2L:	.byte	1 ;" + CrLF +
 "	PID_data_Cadangan3H:	.byte	1 ;" + CrLF +
 "	PID_data_Cadangan3L:	.byte	1 ;6" + CrLF + CrLF +

 " ; ========= [70+36 = 106]" + CrLF + CrLF + CrLF +
 "; 0x0200 + 0x6A (106)  = 0x026A" + CrLF + CrLF +
 "active_analog:		.byte	1 ; " + CrLF + CrLF +

 "    ;Tangga_interrupt_1:		.byte	1 ; " + CrLF +
 "    ;HSC_backup_H:			.byte	1 ; " + CrLF +
 "    ;HSC_backup_L:			.byte	1 ; " + CrLF +
 "    ;Frequency_TickH:		.byte	1 ; " + CrLF +
 "	;Frequency_TickL:		.byte	1 ; [106 + 5 = 111]" + CrLF +
 "	; ============== 111" + CrLF +
 "	S1_8_bit_status:		.byte	1 ; " + CrLF +
 "    S9_16_bit_status:		.byte	1 ; 		" + CrLF +
 "	S1_8_count_status:		.byte	1 ; " + CrLF +
 "    S9_16_count_status:		.byte	1 ; 	" + CrLF +

 "	; ============== 115 0x73" + CrLF + CrLF +

 "	.org 0x0278; 120 offset" + CrLF + CrLF +

 "	ADC_Data:			.byte	32" + CrLF + CrLF +

 "	alamat_twi:			.byte	1" + CrLF +
 "	data_twi:			.byte	1" + CrLF +
 "	status_twi:			.byte	1" + CrLF +
 "	pointer_fram:		.byte	1 ; [120 + 36 = 156]" + CrLF + CrLF + CrLF +

 "" + CrLF +
 "	twi_storage:		.byte 20 ; [156 + 20 = 176]" + CrLF + CrLF +

 "	offset_dari_alamat_awal:		.byte	1	;" + CrLF +
 "	x8_minus_offset:				.byte	1	;" + CrLF +
 "	Mask_sisa_jumlah:				.byte	1	;" + CrLF + CrLF +

 "	Simpanan_AlamatH:		.byte	1	;" + CrLF +
 "	Simpanan_AlamatL:		.byte	1	;" + CrLF + CrLF +

 "	Alamat_Slave_Modbus:	.byte	1	;" + CrLF + CrLF +

 "	Variable_1a:		.byte	1	;" + CrLF +
 "	Variable_1b:		.byte	1	;" + CrLF +
 "	Variable_2a:		.byte	1	;" + CrLF +
 "	Variable_2b:		.byte	1	;" + CrLF +
 "	Variable_3a:		.byte	1	;" + CrLF +
 "	Variable_3b:		.byte	1	;" + CrLF +
 "	Variable_4a:		.byte	1	;" + CrLF +
 "	Variable_4b:		.byte	1	;" + CrLF + CrLF +

 "	Variable_5a:		.byte	1	;" + CrLF +
 "	Variable_5b:		.byte	1	;" + CrLF +
 "	Variable_6a:		.byte	1	;" + CrLF +
 "	Variable_6b:		.byte	1	;" + CrLF +
 "	Variable_7a:		.byte	1	;" + CrLF +
 "	Variable_7b:		.byte	1	;" + CrLF +
 "	Variable_8a:		.byte	1	;" + CrLF +
 "	Variable_8b:		.byte	1	;" + CrLF +
 "	Variable_9a:		.byte	1	;" + CrLF +
 "	Variable_9b:		.byte	1	;" + CrLF +
 "	Variable_10a:		.byte	1	;" + CrLF +
 "	Variable_10b:		.byte	1	;  [176 + 26 = 202]" + CrLF + CrLF +

 ";	.org 0x02D2; 210 offset" + CrLF +
 "	" + CrLF +
 "FRAM_Status:		.byte	1	; 1" + CrLF +
 "Backup_S1_8:		.byte	1	; 2" + CrLF +
 "Backup_S9_16:		.byte	1	; 3" + CrLF +
 "AntiBouncing1:		.byte	1	; 4" + CrLF +
 "AntiBouncing2:		.byte	1	; 5" + CrLF +
 "AntiBouncing3:		.byte	1	;" + CrLF +
 "AntiBouncing4:		.byte	1	;" + CrLF +
 "AntiBouncing5:		.byte	1	;" + CrLF +
 "AntiBouncing6:		.byte	1	;" + CrLF +
 "AntiBouncing7:		.byte	1	;" + CrLF +
 "AntiBouncing8:		.byte	1	;" + CrLF +
 "AntiBouncing9:		.byte	1	;" + CrLF +
 "AntiBouncing10:		.byte	1	;" + CrLF +
 "AntiBouncing11:		.byte	1	;" + CrLF +
 "AntiBouncing12:		.byte	1	;" + CrLF +
 "AntiBouncing13:		.byte	1	;" + CrLF +
 "AntiBouncing14:		.byte	1	;" + CrLF +
 "AntiBouncing15:		.byte	1	;" + CrLF +
 "AntiBouncing16:		.byte	1	; 17" + CrLF + CrLF +

 "ValTCH:				.byte	1	;" + CrLF +
 "ValTCL:				.byte	1	; " + CrLF +
 "BitTC:				.byte	1	; 20" + CrLF + CrLF + CrLF +

 "last_freq1H:	.byte	1	; " + CrLF +
 "last_freq1L:	.byte	1	; " + CrLF +
 "last_PWM1H:		.byte	1	; " + CrLF +
 "last_PWM1L:		.byte	1	; " + CrLF +
 "last_freq2H:	.byte	1	; " + CrLF +
 "last_freq2L:	.byte	1	; " + CrLF +
 "last_PWM2H:		.byte	1	; " + CrLF +
 "last_PWM2L:		.byte	1	; 28" + CrLF + CrLF +

 "Channel_PWM_aktif:		.byte	1	; " + CrLF +
 "freq1H:		.byte	1	; " + CrLF +
 "freq1L:		.byte	1	; " + CrLF +
 "PWM1H:		.byte	1	; " + CrLF +
 "PWM1L:		.byte	1	; " + CrLF +
 "freq2H:		.byte	1	; " + CrLF +
 "freq2L:		.byte	1	; " + CrLF +
 "PWM2H:		.byte	1	; " + CrLF +
 "PWM2L:		.byte	1	; 37 , acc=247" + CrLF + CrLF +

 "HSC1A:		.byte	1	; " + CrLF +
 "HSC1B:		.byte	1	; " + CrLF +
 "HSC1C:		.byte	1	; " + CrLF +
 "HSC1D:		.byte	1	; " + CrLF +
 "HSC2A:		.byte	1	; " + CrLF +
 "HSC2B:		.byte	1	; " + CrLF +
 "HSC2C:		.byte	1	; " + CrLF +
 "HSC2D:		.byte	1	; acc, 255" + CrLF + CrLF +

 "" + CrLF +
 ".org 0x0700" + CrLF +
 "	 ; halaman untuk module" + CrLF +
 "	 data_module1:			.byte	1" + CrLF +
 "	 data_module2:			.byte	1" + CrLF +
 "	 data_module3:			.byte	1" + CrLF +
 "	 data_module4:			.byte	1" + CrLF +
 "	 data_module5:			.byte	1" + CrLF +
 "	 data_module6:			.byte	1" + CrLF +
 "	 data_module7:			.byte	1" + CrLF +
 "	 data_module8:			.byte	1" + CrLF +
 "	 data_module9:			.byte	1" + CrLF +
 "	 data_module10:			.byte	1" + CrLF +
 "	 data_module11:			.byte	1" + CrLF +
 "	 data_module12:			.byte	1" + CrLF +
 "	 data_module13:			.byte	1" + CrLF +
 "	 data_module14:			.byte	1" + CrLF +
 "	 data_module15:			.byte	1" + CrLF +
 "	 data_module16:			.byte	1" + CrLF +
 "	 data_module17:			.byte	1" + CrLF +
 "	 data_module18:			.byte	1" + CrLF +
 "	 data_module19:			.byte	1" + CrLF +
 "	 data_module20:			.byte	1" + CrLF +
 "	 data_module21:			.byte	1" + CrLF + CrLF +

 " .org 0x0800" + CrLF +
 "	 ; halaman 8" + CrLF + CrLF +

 "" + CrLF +
 "" + CrLF +
 " .cseg" + CrLF + CrLF + CrLF

 ;
            result += CrLF + " ; == BOOKING_SRAM ===";
            return result;
        }

        /// <summary>
        /// Returns the assembler equates. Awal_SRAM is 0x0100, the address where both data layouts
        /// open with .org 0x0100. The live TWI values are the standard AVR TWI status codes as read
        /// from TWSR with the prescaler bits masked off. The arbitration-lost status is 0x38 in
        /// both master transmitter and master receiver mode, which is why MT_SLA_DATA_LOST and
        /// MR_SLA_NOACK_LOST share a value.
        /// </summary>
        public static string Global_EQU()
        {
            string result = string.Empty;
            result += CrLF + " ; == Global_EQU ===";
            // The assembler acts only on the .equ and .EQU lines. The Modbus query offsets, the
            // online address range and the EEPROM constant all sit behind ';', so they define
            // nothing, and any code that names them needs its own definition.
            result +=

CrLF + CrLF + "  ;  ========================= Global_EQU ===================" + CrLF + CrLF + CrLF +

           "; TIMER - Indikator untuk Timer (TON dan TOF)" + CrLF +
           ".equ	T_EN	= 0	; Timer Eneable" + CrLF +
           ".equ	T_TT	= 1	; Timer Timing" + CrLF +
           ".equ	T_DN	= 2	; Timer Done" + CrLF + CrLF + CrLF + CrLF +
           ".EQU	Awal_SRAM = 0x0100" + CrLF + CrLF +

           ";.EQU	mb_query_Slave_Address = 0" + CrLF +
           ";.EQU	mb_query_Function = 1" + CrLF +
           ";.EQU	mb_query_Starting_Address_Hi = 2" + CrLF +
           ";.EQU	mb_query_Starting_Address_Lo = 3" + CrLF +
           ";.EQU	mb_query_No_of_Points_Hi = 4" + CrLF +
           ";.EQU	mb_query_No_of_Points_Lo = 5" + CrLF +
           ";.EQU	mb_query_CRC_hi = 6" + CrLF +
           ";.EQU	mb_query_CRC_lo = 7" + CrLF + CrLF +

           ".EQU	START = 0x08" + CrLF +
           ".EQU	RESTART = 0x10" + CrLF +
           ".EQU	MT_SLA_ACK = 0x18" + CrLF +
           ".EQU	MT_SLA_NOACK = 0x20" + CrLF +
           ".EQU	MT_DATA_ACK = 0x28" + CrLF +
           ".EQU	MT_DATA_NOACK = 0x30" + CrLF +
           ".EQU	MT_SLA_DATA_LOST = 0x38" + CrLF +
           ".EQU	MR_SLA_NOACK_LOST = 0x38" + CrLF +
           ".EQU	MR_SLA_ACK = 0x40" + CrLF +
           ".EQU	MR_SLA_NOACK = 0x48" + CrLF +
           ".EQU	MR_DATA_ACK = 0x50" + CrLF +
           ".EQU	MR_DATA_NOACK = 0x58" + CrLF + CrLF +

           ";.EQU	ALAMAT_AWAL_ONLINE = 0x0300" + CrLF +
           ";.EQU	ALAMAT_TERAKHIR_ONLINE = 0x04ff" + CrLF + CrLF + CrLF +

           "; .equ Jumlah_EEPROM = 0x3412		;Immediate to compare with" + CrLF + CrLF + CrLF
           ;

            result += CrLF + " ; == Global_EQU ===";
            return result;
        }
        /// <summary>
        /// Returns .DEF aliases for r16 to r25. All ten fall in r16 to r31, the only registers that
        /// ldi and cpi accept. The start-up text relies on that with lines such as ldi ax1 and cpi
        /// ax2,25, and moving an alias below r16 would make them fail to assemble. reg_zero is only
        /// a name here: it becomes zero because Vector and Vector128 emit clr reg_zero at reset.
        /// </summary>
        public static string Definisi_Register()
        {
            string result = string.Empty;
            result += CrLF + " ; == Definisi_Register ===";
            result +=

 CrLF + CrLF + CrLF +

 " ;  ========================= Definisi_Register ===================" + CrLF + CrLF +

 " .DEF	ac1 = r16" + CrLF +
 " .DEF	ac2 = r17" + CrLF +
 " .DEF	ac3 = r18" + CrLF +
 " .DEF	ac4 = r19" + CrLF +
 " .DEF	reg_zero = r20" + CrLF +
 " .DEF	line_energy = r21" + CrLF +
 " .DEF	ax1 = r22" + CrLF +
 " .DEF	ax2 = r23" + CrLF +
 " .DEF	ax3 = r24" + CrLF +
 " .DEF	ax4 = r25" + CrLF + CrLF;

            result += CrLF + " ; == Definisi_Register ===";
            return result;
        }
        /// <summary>
        /// Returns the vector table for the non-128 target, then the reset entry. Each JMP is a
        /// two-word instruction, so consecutive entries advance by 2 words, matching the 0x0002 to
        /// 0x0032 addresses in the comments: 26 slots including reset. Three slots route to real
        /// handlers: Timer2 compare A to IRQ_Timer_1ms, Timer0 compare A to IRQ_Timer_2ms_modbus,
        /// and USART receive complete to IRQ_Rx_complete. Every other slot goes to
        /// INT_TIDAK_TERPAKAI. These handler labels have to be defined in the rest of the assembled
        /// source.
        /// </summary>
        public static string Vector()
        {
            string result = string.Empty;
            result += CrLF + " ; == Vector ===";
            // Each slot's address is set only by its position, because the address text follows
            // ';'. Inserting or deleting a JMP line therefore shifts every later vector onto the
            // wrong interrupt. The .org 0x0060 puts reset: above the last slot and leaves 0x0034
            // to 0x005F empty. After the label, clr reg_zero makes r20 zero and cli masks
            // interrupts. Setting_awal writes reg_zero as a zero byte, so its text must come after
            // this block.
            result +=

 CrLF + CrLF +
 ";  ========================= Vector ===================" + CrLF + CrLF +

 ";.org 0x0000;" + CrLF +
 ".org 0x0000" + CrLF +
 "	jmp Reset;" + CrLF +
 "		JMP INT_TIDAK_TERPAKAI	; 0x0002 External Interrupt Request 0" + CrLF + CrLF +

 "" + CrLF +
 "			JMP INT_TIDAK_TERPAKAI	; 0x0004 External Interrupt Request 1;" + CrLF + CrLF +

 "			JMP INT_TIDAK_TERPAKAI	; 0x0006 Pin Change Interrupt Request 0" + CrLF +

 "		JMP INT_TIDAK_TERPAKAI	; 0x0008 Pin Change Interrupt Request 0" + CrLF +
 "		JMP INT_TIDAK_TERPAKAI	; 0x000A Pin Change Interrupt Request 1" + CrLF +
 "		JMP INT_TIDAK_TERPAKAI	; 0x000C Watchdog Time-out Interrupt" + CrLF +
 "	jmp	IRQ_Timer_1ms	; 0x000E Timer2 Compare A Handler" + CrLF +
 "		JMP INT_TIDAK_TERPAKAI	; 0x0010 Timer/Counter2 Compare Match B" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x0012 Timer/Counter2 Overflow" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x0014 Timer/Counter1 Capture Event" + CrLF + CrLF +

 "" + CrLF + CrLF +
 "		JMP INT_TIDAK_TERPAKAI	; 0x0016 Timer/Counter1 Compare Match A" + CrLF +
 "		JMP INT_TIDAK_TERPAKAI	; 0x0018 Timer/Counter1 Compare Match B" + CrLF +
 "		JMP INT_TIDAK_TERPAKAI	; 0x001A Timer/Counter1 Overflow" + CrLF +
 "	jmp IRQ_Timer_2ms_modbus	; 0x001C TimerCounter0 Compare Match A" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x001E TimerCounter0 Compare Match B" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x0020 Timer/Couner0 Overflow" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x0022 SPI Serial Transfer Complete" + CrLF +
 "	jmp	IRQ_Rx_complete	; 0x0024 USART Rx Complete" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x0026 USART, Data Register Empty" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x0028 USART Tx Complet" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x002A ADC Conversion Complete" + CrLF +
 "		JMP INT_TIDAK_TERPAKAI	; 0x002C EEPROM Ready" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x002E Analog Comparator" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x0030 Two-wire Serial Interface" + CrLF +
 " 		JMP INT_TIDAK_TERPAKAI	; 0x0032 Store Program Memory Read" + CrLF +
 CrLF + CrLF +

 "   ;  ========================= Mulai Dari sini ===================" + CrLF +
 "   .org 0x0060" + CrLF +
 "reset:" + CrLF + CrLF +
 "clr reg_zero" + CrLF +
 "cli" + CrLF + CrLF + CrLF
;

            result += CrLF + " ; == Vector ===";
            return result;
        }

        /// <summary>
        /// Returns the vector table for the MCU 128 target: reset plus 34 interrupt slots from
        /// 0x0002 to 0x0044, each one two-word JMP. The three handlers are the same as in Vector,
        /// but at this table's positions: IRQ_Timer_1ms at 0x0012, IRQ_Timer_2ms_modbus at 0x001e
        /// and IRQ_Rx_complete at 0x0024. The marker text is the same as Vector's.
        /// </summary>
        public static string Vector128()
        {
            string result = string.Empty;
            result += CrLF + " ; == Vector ===";
            // As in Vector, each slot's address is fixed only by line order, since the address
            // text follows ';'. At reset: (placed at .org 0x0FFF), wdr resets the watchdog timer
            // first, then cli masks interrupts. After that, clr reg_zero prepares r20 for the
            // start-up code. The test loop lines are commented out and emit nothing.
            result +=

 CrLF + CrLF +
 ";  ========================= Vector ===================" + CrLF + CrLF +


 ".org 0x0000" + CrLF +
 "jmp Reset;" + CrLF + CrLF +

 ";**** Interrupt Vectors ****" + CrLF + CrLF +

 "JMP INT_TIDAK_TERPAKAI;		= 0x0002	; External Interrupt Request 0" + CrLF +
 "JMP INT_TIDAK_TERPAKAI;		= 0x0004	; External Interrupt Request 1" + CrLF +
 "JMP INT_TIDAK_TERPAKAI;		= 0x0006	; External Interrupt Request 2" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0008	; External Interrupt Request 3" + CrLF + CrLF +

 "JMP INT_TIDAK_TERPAKAI	;	= 0x000a	; External Interrupt Request 4" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x000c	; External Interrupt Request 5" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x000e	; External Interrupt Request 6" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0010	; External Interrupt Request 7" + CrLF +
 "jmp	IRQ_Timer_1ms;			= 0x0012	; Timer/Counter2 Compare Match" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0014	; Timer/Counter2 Overflow" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0016	; Timer/Counter1 Capture Event" + CrLF + CrLF +

 "" + CrLF + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0018	; Timer/Counter1 Compare Match A" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x001a	; Timer/Counter Compare Match B" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x001c	; Timer/Counter1 Overflow" + CrLF +
 "jmp IRQ_Timer_2ms_modbus;	= 0x001e	; Timer/Counter0 Compare Match" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0020	; Timer/Counter0 Overflow" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0022	; SPI Serial Transfer Complete" + CrLF +
 "jmp	IRQ_Rx_complete;		= 0x0024	; USART0, Rx Complete" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0026	; USART0 Data Register Empty" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0028	; USART0, Tx Complete" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x002a	; ADC Conversion Complete" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x002c	; EEPROM Ready" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x002e	; Analog Comparator" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0030	; Timer/Counter1 Compare Match C" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0032	; Timer/Counter3 Capture Event" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0034	; Timer/Counter3 Compare Match A" + CrLF + CrLF +

 "" + CrLF + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0036	; Timer/Counter3 Compare Match B" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0038	; Timer/Counter3 Compare Match C" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x003a	; Timer/Counter3 Overflow" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x003c	; USART1, Rx Complete" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x003e	; USART1, Data Register Empty" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0040	; USART1, Tx Complete" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0042	; 2-wire Serial Interface" + CrLF +
 "JMP INT_TIDAK_TERPAKAI	;	= 0x0044	; Store Program Memory Read" + CrLF + CrLF +
 CrLF +

 "   ;  ========================= Mulai Dari sini ===================" + CrLF +
 "   .org 0x0FFF" + CrLF +
 "reset:" + CrLF +
 "wdr;" + CrLF +
 "cli" + CrLF + CrLF +
 ";testasaja:" + CrLF +
 ";rjmp testasaja" + CrLF + CrLF +
 "clr reg_zero" + CrLF + CrLF + CrLF + CrLF

 ;

            result += CrLF + " ; == Vector ===";
            return result;
        }

        /// <summary>
        /// Returns start-up code: stack pointer, TWI bit rate, USART, timer 2, timer 0, a RAM
        /// clear, a counter preset, then initial variable values. Project.Hardware_Used.MCU (128 or
        /// any other value) selects the register names and instructions, and Project.Baudrate
        /// selects the timer 0 compare value. PetaMemori.Counter supplies the first counter
        /// address. The text uses reg_zero as zero and emits no sei, so interrupts stay masked by
        /// the reset entry's cli through all of these steps.
        /// </summary>
        public static string Setting_awal()
        {
            string result = string.Empty;
            result += CrLF + " ; == Setting_awal ===";
            // RAMEND is the assembler's top-of-SRAM symbol. Its low byte goes to SPL and its high
            // byte to SPH, so the stack starts at the end of RAM and grows downward. TWBR is
            // loaded with 0x0C. The 0x48 line is behind ';' and emits nothing. The fragment ends
            // with an empty string after CrLF, so the branch text below starts on a fresh line.
            result +=

 CrLF + CrLF + "   ;  ========================= Setting awal ===================" + CrLF + CrLF +

"; ----- Atur Memory Stack ---------" + CrLF + CrLF +

"ldi ax1, LOW(RAMEND)" + CrLF +
"out SPL, ax1" + CrLF +
"ldi ax1, HIGH(RAMEND)" + CrLF +
"out SPH, ax1" + CrLF + CrLF +

"; ----- Atur TWI  ---------" + CrLF +
";LDI	ax1,0x48		;  100 kHz" + CrLF +
"LDI		ax1,0x0C		;  400 kHz" + CrLF +
"STS   	TWBR,ax1		; " + CrLF + CrLF +

"; ----- Atur Baudrate serial ---------" + CrLF + CrLF +

 "";

            // The out instruction reaches only the low I/O space, while sts reaches any data
            // address. The 128 branch uses out for UBRR0L, UCSR0B and the timer 2 registers, and
            // sts for UBRR0H and UCSR1B. The else branch uses sts throughout, for the OCR2A,
            // TCCR2A, TCCR2B and TIMSK2 names of its target. Any MCU value other than 128 takes
            // the else branch. Both branches set UBRR0 to 0x0008 and enable receive, transmit and
            // the receive-complete interrupt that IRQ_Rx_complete serves.
            if (Project.Hardware_Used.MCU == 128)
            {
                // Timer 2 runs in CTC mode (WGM21) with clock select CS21|CS20, labelled prescale
                // 64. The compare value 0xF9 gives 250 counts per period, 250 × 64 = 16000 CPU
                // clocks, labelled 1 ms. No interrupt mask is written in this branch; the MCU 128
                // timer 0 block below writes OCIE0 and OCIE2 together to timsk. USART1 gets its
                // receiver and transmitter enabled, but not its receive interrupt.
                result +=

 CrLF + "sts UBRR0H, reg_zero" + CrLF +
 "ldi ax1, 0x08" + CrLF +
 "out UBRR0L, ax1" + CrLF + CrLF +
 "ldi ax1, (1<<RXEN0)|(1<<TXEN0)|(1<<RXCIE0)" + CrLF +
 "out UCSR0B, ax1" + CrLF + CrLF +
 "ldi ax1,(1<<RXEN1)|(1<<TXEN1);" + CrLF +
 "sts UCSR1B, ax1;" + CrLF + CrLF + CrLF +

"				; ----- Atur Timer 2 (8 bit) ---------" + CrLF + CrLF + CrLF +

"ldi ax1,0xF9 ; 1 ms " + CrLF +
"out OCR2, ax1; OCR0A" + CrLF + CrLF +

                "ldi ax1,(1<<WGM21)|(1<<cs21) |(1<<cs20); prescale 64 " + CrLF +
                "out tccr2, ax1" + CrLF + CrLF +

 "out TCNT2, reg_zero" + CrLF + CrLF;
            } else {
                // Same 0xF9 compare value, but the mode goes through TCCR2A (value 2, CTC) and the
                // clock select through TCCR2B (CS22, labelled prescale 64). OCIE2A in TIMSK2
                // enables the compare A interrupt source that the Vector table routes to
                // IRQ_Timer_1ms. TCNT2 is zeroed last, so the first period starts from 0.
                result +=

 CrLF + CrLF + "sts UBRR0H, reg_zero" + CrLF +
 "ldi ax1, 0x08" + CrLF +
 "sts UBRR0L, ax1" + CrLF + CrLF +
 "ldi ax1, (1<<RXEN0)|(1<<TXEN0)|(1<<RXCIE0)" + CrLF +
 "sts UCSR0B, ax1" + CrLF + CrLF +

"; ----- Atur Timer 2 (8 bit) ---------" + CrLF + CrLF +

"ldi ax1,0xF9 ; 1 ms " + CrLF +
"sts OCR2A, ax1; OCR0A" + CrLF + CrLF +

 "ldi ax1,2 ; CTC mode" + CrLF +
 "sts tccr2a, ax1" + CrLF + CrLF +

 "ldi ax1,(1<<cs22) ; prescale 64 " + CrLF +
 "sts tccr2b, ax1" + CrLF + CrLF +

 "ldi ax1,(1<<OCIE2A) ; Interupt mode, " + CrLF +
 "sts timsk2, ax1; " + CrLF + CrLF +

 "sts TCNT2, reg_zero" + CrLF + CrLF;


            }

            // Lines behind ';' emit nothing. The header ends with an empty string after CrLF, so
            // the baud-dependent ldi appended next starts its own line.
            result +=

 CrLF + CrLF + CrLF + CrLF + CrLF +
 "; ----- Atur Timer 0 (8 bit) ---------" + CrLF +
 ";19200 = 1750 = 0x36" + CrLF +
 ";14400 = 2430 = 0x4B" + CrLF +
 ";9600 = 3600 = 0x6F" + CrLF +
 "";

            // Selects the timer 0 compare value by exact match: 9600 gives 0x6F, 14400 gives 0x4B,
            // and every other rate, 19200 or 115200 alike, falls through to 0x36. For example,
            // Baudrate 14400 emits ldi ax1,0x4B.
            if (Project.Baudrate == 9600)
            {
                // No line ending is appended here. Each MCU branch below begins with CrLF, and
                // that ends this line.
                result += "ldi ax1,0x6F";
            }
            else if (Project.Baudrate == 14400)
            {
                result += "ldi ax1,0x4B";
            }
            else
            {
                result += "ldi ax1,0x36";
            }

            if (Project.Hardware_Used.MCU == 128)
            {
                // For MCU 128, one write to timsk enables both compare interrupts, OCIE0 for timer
                // 0 and OCIE2 for timer 2. This is the only mask write for timer 2 on that target.
                // The 0xff alternative is behind ';' and emits nothing.
                result +=

 CrLF + "ldi ax1,0x6C ; 1750 ms " + CrLF +
 "out OCR0, ax1; OCR0" + CrLF + CrLF + CrLF +

 "ldi ax1, (1<<WGM01)|(1<<cs02)|(1<<cs01)  ; 256 prescale" + CrLF +
 "out TCCR0, reg_zero; ax1; TCCR0B" + CrLF + CrLF + CrLF +

 "ldi ax1,(1<<OCIE0)|(1<<OCIE2) ; Interupt mode, " + CrLF +
 ";ldi ax1, 0xff" + CrLF +
 "out timsk, ax1; TMISK0" + CrLF + CrLF +

 "out TCNT0, reg_zero";


            } else {
                // Writes the baud-dependent ax1 to OCR0A, then sets CTC mode with WGM01 through
                // TCCR0A. timsk0 is written with sts because it lies outside the low I/O space
                // that out can reach. TCNT0 is zeroed last.
                result +=

 CrLF + "out OCR0A, ax1; OCR0A" + CrLF + CrLF +
 "ldi ax1, (1<<wgm01) ; CTC mode" + CrLF +
 "out TCCR0A, ax1;" + CrLF + CrLF +
 "ldi ax1, (1<<cs02) ; 256 prescale" + CrLF +
 "out TCCR0B, reg_zero; " + CrLF + CrLF +
 "ldi ax1,(1<<OCIE1A) ; Interupt mode, " + CrLF +
 "sts timsk0, ax1; " + CrLF + CrLF +

 "out TCNT0, reg_zero";


            }

            // Z starts at 0x0100 and Y at 0x05FF. Each pass stores reg_zero at Z and
            // post-increments Z; sbiw then decrements Y and sets the Z flag when Y reaches zero,
            // which ends brne. That gives 0x05FF = 1535 stores covering 0x0100 to 0x06FE. The loop
            // depends on reg_zero already being 0. It runs before the counter preset and the
            // variable stores, so those values are not wiped.
            result +=

 CrLF + CrLF +

 ";  ========================= Hapus SRAM ===================" + CrLF + CrLF +

 "ldi zl, 0x00" + CrLF +
 "ldi zh, 0x01" + CrLF +
 "ldi yl, 0xFF" + CrLF +
 "ldi yh, 0x05" + CrLF +
 "loop_clear_ram:" + CrLF +
 "st z+,  reg_zero" + CrLF +
 "sbiw yl, 1" + CrLF +
 "brne loop_clear_ram" + CrLF;


            // Points Z at the address of PetaMemori.Counter, as formatted by AVR_CODE.ToHexRAM.
            // HIGH and LOW are assembler functions that split the address into the two bytes ldi
            // takes. The address is fixed into the text when this method runs, so if
            // PetaMemori.Counter changes later, Setting_awal must be called again to pick it up.
            result +=

CrLF + "ldi ZH, HIGH(" + AVR_CODE.ToHexRAM(PetaMemori.Counter) + ")"
              + CrLF + "ldi ZL, LOW(" + AVR_CODE.ToHexRAM(PetaMemori.Counter) + ")";

            // Writes 1 into 25 bytes spaced 6 apart, starting at Z: ax1 holds the value, ax3 the
            // stride and ax2 the count. add zl,ax3 followed by adc zh,reg_zero carries into the
            // high byte, so the walk can cross a 256-byte boundary. For example, from 0x02F0 the
            // stores land at 0x02F0, 0x02F6 and so on, up to 0x02F0 + 24 × 6 = 0x0380. brlo
            // compares unsigned, so the loop ends when ax2 reaches 25. The carry is right only
            // while reg_zero is 0.
            result +=

 CrLF + "ldi ax1,1" + CrLF +
 "ldi ax2,0" + CrLF +
 "ldi ax3,6" + CrLF +
 "seting_counter:" + CrLF +
 "st z, ax1" + CrLF +
 "add zl,ax3" + CrLF +
 "adc zh,reg_zero" + CrLF +
 "inc ax2" + CrLF +
 "cpi ax2,25" + CrLF +
 "brlo seting_counter" + CrLF +
 "";

            // Sets Alamat_awal_baca_sramH:L to 0x05FF (5 and 0xFF) and clears ADC_Pointer. The
            // returned text emits no jump or return at its end, so execution runs straight into
            // whatever assembly is appended after the closing marker.
            result +=

 CrLF + CrLF +

 "					;  ========================= Pemberian Variabel ===================" + CrLF + CrLF +

 "ldi ax1, 5" + CrLF +
 "sts Alamat_awal_baca_sramH, ax1" + CrLF +
 "ldi ax1, 0xff" + CrLF +
 "sts Alamat_awal_baca_sramL, ax1 " + CrLF + CrLF +

 ";  ========================= ADC INIT ===================" + CrLF + CrLF +
 "sts ADC_Pointer, reg_zero" + CrLF + CrLF + CrLF +

 " ;  ========================= MULAI Daur PLC  ===================" + CrLF + CrLF + CrLF

 ;
            result += CrLF + " ; == Setting_awal ===";
            return result;
        }

    }
}
