/*
 * Builds the PLC instruction support routines as assembly text for the ladder firmware, with no
 * branching on project settings. Each timer routine reads its record address from ValTCH:ValTCL
 * and its status byte from Y, then copies line_energy bit 0 into EN (bit 0). It compares the
 * previous ST (bit 3) with EN to find edges, and stores line_energy into ST for the next scan.
 * Elapsed ticks come from Selisih_10ms or Selisih_1s, chosen by BitTC bit 0, and are added to or
 * subtracted from the 16-bit accumulator at Y+4:Y+5 (high:low). The result is compared with the
 * preset at Y+2:Y+3, and the updated status byte is stored back at Y.
 */
using MahApps.Metro.Controls;
using OTSMVVM;
using System.IO.Ports;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace JaldeNor
{
    /// <summary>
    /// Holds the generator for the assembly text of the timing and counting routines that go into
    /// the firmware. It keeps no state, so calls can repeat and always give the same text.
    /// </summary>
    public static partial class Rutin_AVR
    {
        /// <summary>
        /// Returns one text block with the subroutines spwm_Tick, TON_Tick, ROTON_Tick, RTO_Tick,
        /// TOF_Tick, Count_Up, HSCount_Up and Count_Down, each ending in ret, so they are reached
        /// by a call. The text only assembles alongside definitions for the register names ax1 to
        /// ax4, ac1 to ac4, line_energy and reg_zero and the memory labels ValTCH, ValTCL, BitTC,
        /// Selisih_10ms and Selisih_1s. reg_zero must hold zero, since it is added as the carry
        /// source and stored as the reset value. Before each call the caller sets line_energy bit 0
        /// to the rung state and points ValTCH:ValTCL, or Y for the counters, at the instruction's
        /// record. Lines are joined with code.CrLF, and the block starts with a carriage return,
        /// line feed and banner and ends with the banner and no line break. Text placed after it
        /// needs its own leading line break.
        /// </summary>
        public static string Timer_Counter_SPWM()
        {
            // In TON, with preset 100, an accumulator of 98 and Selisih_10ms of 2, the sum is 100,
            // so brge and no brne store it, set DN (value 4) and clear TT (value 2). ROTON and TOF
            // load the preset on their start edge and count down, and brmi or a zero result ends
            // timing. Count_Up and Count_Down act only when the CU or CD bit was clear, so one
            // count is made per rising edge. Count_Up skips the store when adiw sets V (SREG bit
            // 3) and sets OV (value 8) instead. HSCount_Up copies TCNT1 into the accumulator
            // instead of counting.
            return code.CrLF + " ; == Timer_Counter_SPWM ===" + code.CrLF +

"; Status 0=EN , 1=EN prev, 2=ST, 3 = DN" + code.CrLF +
"spwm_Tick:" + code.CrLF +
"lds YH, ValTCH;" + code.CrLF +
"lds YL, ValTCL;" + code.CrLF +
"lds ac3,BitTC;" + code.CrLF +
"" + code.CrLF +
"	ld ax1, Y				; ambil nilai pada Base adress" + code.CrLF +
"	sbrs line_energy , 0	; " + code.CrLF +
"	cbr ax1, 1				; jika line_energy = 0, Matikan EN" + code.CrLF +
"	sbrc line_energy , 0	; " + code.CrLF +
"	sbr ax1, 1				; jika line_energy = 1, Nyalakan EN" + code.CrLF +
"" + code.CrLF +
"	; cek EN" + code.CrLF +
"    sbrc ax1 , 0			;" + code.CrLF +
"    rjmp SPWM_EN_aktif		; jika EN = 1, go" + code.CrLF +
"" + code.CrLF +
"	; jika EN  = false" + code.CrLF +
"    clr ax1					; clear EN, TT dan DN    " + code.CrLF +
"	std Y+7, reg_zero		; Reset ACCL" + code.CrLF +
"	std Y+6, reg_zero		; Reset ACCH" + code.CrLF +
"    rjmp SPWM_selesai		;" + code.CrLF +
"" + code.CrLF +
"	; jika EN = true" + code.CrLF +
"    SPWM_EN_aktif:" + code.CrLF +
"" + code.CrLF +
"	sbrs ax1,3				; Cek EN_last sebelumnya" + code.CrLF +
"	sbr ax1,2				; jika EN prev = 0, ST = true" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"	sbrs ax1,1				; Cek STATUS" + code.CrLF +
"	rjmp SPWM_ST_OFF		; jila ST = 0, go" + code.CrLF +
"" + code.CrLF +
"	; ST ON" + code.CrLF +
"" + code.CrLF +
"	ldd ac1, Y+3			; ONL" + code.CrLF +
"	ldd ac2, Y+2			; ONH" + code.CrLF +
"	rjmp SPWM_ST_SELESAI_PILIH" + code.CrLF +
"" + code.CrLF +
"	SPWM_ST_OFF:" + code.CrLF +
"	ldd ac1, Y+5			; ONL" + code.CrLF +
"	ldd ac2, Y+4			; ONH" + code.CrLF +
"" + code.CrLF +
"	SPWM_ST_SELESAI_PILIH:" + code.CrLF +
"" + code.CrLF +
"	ldd ax3, Y+7			;ACCL" + code.CrLF +
"	ldd ax4, Y+6			;ACCH" + code.CrLF +
"			" + code.CrLF +
"	sbrs ac3,0				;" + code.CrLF +
"	lds ac4, Selisih_10ms	;ambil selisih Selisih_10ms" + code.CrLF +
"	sbrc ac3,0				;" + code.CrLF +
"	lds ac4, Selisih_1s		;ambil selisih Selisih_10ms" + code.CrLF +
"" + code.CrLF +
"	tst ac4" + code.CrLF +
"	breq SPWM_no_change" + code.CrLF +
"" + code.CrLF +
"	add ax3,ac4				;Add low byte" + code.CrLF +
"	adc ax4,reg_zero		;Add with carry high byte" + code.CrLF +
"			" + code.CrLF +
"	std Y+7, ax3			; update_acc:	" + code.CrLF +
"	std Y+6, ax4			;	" + code.CrLF +
"" + code.CrLF +
"	SPWM_no_change:" + code.CrLF +
"" + code.CrLF +
"	cp  ax3,ac1				; Bandingkan Acc vs Preset" + code.CrLF +
"	cpc ax4,ac2				;" + code.CrLF +
"	brlo SPWM_selesai		;		" + code.CrLF +
""+ code.CrLF +
"	sbrs ax1,1				; CEK ST" + code.CrLF +
"	rjmp ST_OFF_DN			;		" + code.CrLF +
"	cbr ax1,2				; ST_ON_DN, Matikan ST" + code.CrLF +
"	rjmp ST_ON_Selsai" + code.CrLF +
"	ST_OFF_DN:" + code.CrLF +
"	sbr ax1,2				;Nyalakan ST" + code.CrLF +
"	ST_ON_Selsai:" + code.CrLF +
"	std Y+7, reg_zero		;Reset ACCL" + code.CrLF +
"	std Y+6, reg_zero		;Reset ACCH" + code.CrLF +
"				" + code.CrLF +
"	SPWM_selesai:" + code.CrLF +
"" + code.CrLF +
"	sbrs ax1,0				; " + code.CrLF +
"	cbr ax1,8				; jika EN = 0, Enprev = 0" + code.CrLF +
"	sbrc ax1,0				; " + code.CrLF +
"	sbr ax1,8				; jika EN = 0, Enprev = 0" + code.CrLF +
"" + code.CrLF +
"	st Y, ax1				;Simpan last status value " + code.CrLF +
"ret" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"TON_Tick:" + code.CrLF +
"" + code.CrLF +
"lds YH, ValTCH;" + code.CrLF +
"lds YL, ValTCL;" + code.CrLF +
";lds ac3,BitTC;" + code.CrLF +
"" + code.CrLF +
";// EN TT DN ST " + code.CrLF +
"	ld ax1, Y				;ambil nilai pada Base adress" + code.CrLF +
"	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
"	cbr ax1, 0B00000001		;Matikan EN" + code.CrLF +
"	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
"	sbr ax1, 0B00000001		;Nyalakan EN" + code.CrLF +
"" + code.CrLF +
"	; Scan EN" + code.CrLF +
"	mov ax2,ax1				; backup timer status" + code.CrLF +
"	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
"	cbr ax1, 0B00001000		;Matikan ST" + code.CrLF +
"	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
"	sbr ax1, 0B00001000		;Nyalakan ST" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"	sbrs ax2 , 0;" + code.CrLF +
"	rjmp TON_EN_False ; jika EN = false" + code.CrLF +
"	sbrc ax2 , 3; ; jika EN = true, lanjut baca ST" + code.CrLF +
"	rjmp TON_Timing ; jika EN = true dan ST = true" + code.CrLF +
"; =============== ; jika EN = true dan ST = false (rising edge)" + code.CrLF +
"" + code.CrLF +
"TON_EN_False:" + code.CrLF +
";	sbrc ax2 , 3; ; jika EN = false, lanjut baca ST" + code.CrLF +
";	rjmp TON_End ; jika EN = true dan last_ST = true" + code.CrLF +
"cbr ax1, 0B00000010		;Matikan TT" + code.CrLF +
"cbr ax1, 0B00000100		;Matikan DN" + code.CrLF +
"	std Y+4, reg_zero		;Reset ACCL" + code.CrLF +
"	std Y+5, reg_zero		;Reset ACCH" + code.CrLF +
"rjmp TON_End" + code.CrLF +
"" + code.CrLF +
"TON_Timing:" + code.CrLF +
"" + code.CrLF +
"lds ac3,BitTC;" + code.CrLF +
"	sbrs ac3,0						;ac3 adalah pilihan interval" + code.CrLF +
"	lds ac4, Selisih_10ms			;ambil selisih Selisih_10ms" + code.CrLF +
"	sbrc ac3,0;" + code.CrLF +
"	lds ac4, Selisih_1s				;ambil selisih Selisih_10ms" + code.CrLF +
"" + code.CrLF +
"	tst ac4							;test sudah ada perubahan tick apa belum" + code.CrLF +
"	breq TON_End" + code.CrLF +
"" + code.CrLF +
"	ldd ax3, Y+5			;ACCL" + code.CrLF +
"	ldd ax4, Y+4			;ACCH" + code.CrLF +
"" + code.CrLF +
"	add ax3,ac4				;inc" + code.CrLF +
"	adc ax4,reg_zero		;" + code.CrLF +
"" + code.CrLF +
"	ldd ac1, Y+3			;PresetL" + code.CrLF +
"	ldd ac2, Y+2			;PresetH" + code.CrLF +
"" + code.CrLF +
"	cp  ax3,ac1				;Bandingkan Acc vs Preset" + code.CrLF +
"	cpc ax4,ac2				;" + code.CrLF +
"" + code.CrLF +
"	brge TON_Done;" + code.CrLF +
"	std Y+5, ax3			;update_acc:	" + code.CrLF +
"	std Y+4, ax4			;	" + code.CrLF +
"" + code.CrLF +
"	sbr ax1, 0B00000010		;Nyalakan TT" + code.CrLF +
"	cbr ax1, 0B00000100		;Matikan DN" + code.CrLF +
"rjmp TON_End" + code.CrLF +
"" + code.CrLF +
"TON_Done:" + code.CrLF +
"brne TON_DoneNU" + code.CrLF +
"	std Y+5, ax3			;update_acc:	" + code.CrLF +
"	std Y+4, ax4			;" + code.CrLF +
"TON_DoneNU:" + code.CrLF +
"	sbr ax1, 0B00000100		;Nyalakan DN" + code.CrLF +
"	cbr ax1, 0B00000010		;Matikan TT" + code.CrLF +
"" + code.CrLF +
"TON_End:" + code.CrLF +
"st Y, ax1					;Simpan last status value " + code.CrLF +
"ret" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";TON_Tick:" + code.CrLF +
"" + code.CrLF +
";lds YH, ValTCH;" + code.CrLF +
";lds YL, ValTCL;" + code.CrLF +
";lds ac3,BitTC;" + code.CrLF +
"" + code.CrLF +
";	ld ax1, Y				;ambil nilai pada Base adress" + code.CrLF +
";	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
";	cbr ax1, 1				;Matikan EN" + code.CrLF +
";	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
";	sbr ax1, 1				;Nyalakan EN" + code.CrLF +
"" + code.CrLF +
";	; cek EN" + code.CrLF +
";	sbrc ax1 , 0;" + code.CrLF +
";	rjmp Timer_EN_aktif;" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";	; jika EN == false" + code.CrLF +
";	clr ax1					;clear EN, TT dan DN    " + code.CrLF +
";	std Y+4, reg_zero		;Reset ACCL" + code.CrLF +
";	std Y+5, reg_zero		;Reset ACCH" + code.CrLF +
";	rjmp Timer_selesai		;" + code.CrLF +
"							; jika EN == true" + code.CrLF +
";	Timer_EN_aktif:" + code.CrLF +
"							;Baca Acc" + code.CrLF +
";	ldd ax3, Y+5			;ACCL" + code.CrLF +
";	ldd ax4, Y+4			;ACCH" + code.CrLF +
"							;baca preset" + code.CrLF +
";	ldd ac1, Y+3			;PresetL" + code.CrLF +
";	ldd ac2, Y+2			;PresetH" + code.CrLF +
"" + code.CrLF +
";	cp  ax3,ac1				;Bandingkan Acc vs Preset" + code.CrLF +
";	cpc ax4,ac2				;" + code.CrLF +
";	brlo Timer_belum_DN;		" + code.CrLF +
"	" + code.CrLF +
";	Timer_Sudah_DN:" + code.CrLF +
";	ldi ax1,(1<<T_EN)|(1<<T_DN)		;Matikan TT Nyalakan DN" + code.CrLF +
";	std Y+5, ac1					; ACC = PRESET:	" + code.CrLF +
";	std Y+4, ac2					;	" + code.CrLF +
"" + code.CrLF +
";	rjmp Timer_selesai;" + code.CrLF +
"" + code.CrLF +
";	Timer_belum_DN:" + code.CrLF +
";	ldi ax1,(1<<T_EN)|(1<<T_TT)		;Nyalakan TT Matikan DN" + code.CrLF +
"			" + code.CrLF +
";	sbrs ac3,0						;ac3 adalah pilihan interval" + code.CrLF +
";	lds ac4, Selisih_10ms			;ambil selisih Selisih_10ms" + code.CrLF +
";	sbrc ac3,0;" + code.CrLF +
";	lds ac4, Selisih_1s				;ambil selisih Selisih_10ms" + code.CrLF +
"" + code.CrLF +
";	tst ac4							;test sudah ada perubahan tick apa belum" + code.CrLF +
";	breq Timer_selesai" + code.CrLF +
"" + code.CrLF +
";	add ax3,ac4						;Add low byte" + code.CrLF +
";	adc ax4,reg_zero				;Add with carry high byte" + code.CrLF +
"			" + code.CrLF +
";	std Y+5, ax3					;update_acc:	" + code.CrLF +
";	std Y+4, ax4					;	" + code.CrLF +
"" + code.CrLF +
";	cp  ax3,ac1						;Bandingkan Acc vs Preset" + code.CrLF +
";	cpc ax4,ac2						;" + code.CrLF +
";	brlo Timer_selesai				;	" + code.CrLF +
";	ldi ax1,(1<<T_EN)|(1<<T_DN)		; Matikan TT Nyalakan DN" + code.CrLF +
";" + code.CrLF +
";	Timer_selesai:" + code.CrLF +
";	st Y, ax1						;Simpan last status value " + code.CrLF +
";ret" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";ROTON_Tick:" + code.CrLF +
";" + code.CrLF +
";lds YH, ValTCH;" + code.CrLF +
";lds YL, ValTCL;" + code.CrLF +
";lds ac3,BitTC;" + code.CrLF +
"" + code.CrLF +
";// EN TT DN ST " + code.CrLF +
";	ld ax1, Y				;ambil nilai pada Base adress" + code.CrLF +
";	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
";	cbr ax1, 0B00000001		;Matikan EN" + code.CrLF +
";	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
";	sbr ax1, 0B00000001		;Nyalakan EN" + code.CrLF +
"" + code.CrLF +
";	; Scan EN" + code.CrLF +
";	mov ax2,ax1				; backup timer status" + code.CrLF +
";	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
";	cbr ax1, 0B00001000		;Matikan ST" + code.CrLF +
";	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
";	sbr ax1, 0B00001000		;Nyalakan ST" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";	sbrs ax2 , 0;" + code.CrLF +
";	rjmp ROTON_Timing ; jika EN = false" + code.CrLF +
";	sbrc ax2 , 3; ; jika EN = true, lanjut baca ST" + code.CrLF +
";	rjmp ROTON_Timing ; jika EN = true dan ST = true" + code.CrLF +
";; =============== ; jika EN = true dan ST = false (rising edge)" + code.CrLF +
"" + code.CrLF +
";ROTON_restart:" + code.CrLF +
";	std Y+4, reg_zero		;Reset ACCL" + code.CrLF +
";	std Y+5, reg_zero		;Reset ACCH" + code.CrLF +
"" + code.CrLF +
";ROTON_Timing:" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";	sbrs ac3,0						;ac3 adalah pilihan interval" + code.CrLF +
";	lds ac4, Selisih_10ms			;ambil selisih Selisih_10ms" + code.CrLF +
";	sbrc ac3,0;" + code.CrLF +
";	lds ac4, Selisih_1s				;ambil selisih Selisih_10ms" + code.CrLF +
"" + code.CrLF +
";	tst ac4							;test sudah ada perubahan tick apa belum" + code.CrLF +
";	breq ROTON_End" + code.CrLF +
"" + code.CrLF +
";	ldd ax3, Y+5			;ACCL" + code.CrLF +
";	ldd ax4, Y+4			;ACCH" + code.CrLF +
"" + code.CrLF +
";	add ax3,ac4				;inc" + code.CrLF +
";	adc ax4,reg_zero		;" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";	ldd ac1, Y+3			;PresetL" + code.CrLF +
";	ldd ac2, Y+2			;PresetH" + code.CrLF +
"" + code.CrLF +
";	cp  ax3,ac1				;Bandingkan Acc vs Preset" + code.CrLF +
";	cpc ax4,ac2				;" + code.CrLF +
"" + code.CrLF +
";	brsh ROTON_Done;" + code.CrLF +
";	std Y+5, ax3			;update_acc:	" + code.CrLF +
";	std Y+4, ax4			;	" + code.CrLF +
";	sbr ax1, 0B00000010		;Nyalakan TT" + code.CrLF +
";	cbr ax1, 0B00000100		;Matikan DN" + code.CrLF +
"" + code.CrLF +
";rjmp ROTON_End" + code.CrLF +
"" + code.CrLF +
";ROTON_Done:" + code.CrLF +
"" + code.CrLF +
";	brne ROTON_DoneNU;" + code.CrLF +
";	std Y+5, ax3			;update_acc:	" + code.CrLF +
";	std Y+4, ax4			;" + code.CrLF +
";ROTON_DoneNU:" + code.CrLF +
";	sbr ax1, 0B00000100		;Nyalakan DN" + code.CrLF +
";	cbr ax1, 0B00000010		;Matikan TT" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";ROTON_End:" + code.CrLF +
";st Y, ax1					;Simpan last status value " + code.CrLF +
";ret" + code.CrLF +
"" + code.CrLF +
"ROTON_Tick:" + code.CrLF +
"" + code.CrLF +
"lds YH, ValTCH;" + code.CrLF +
"lds YL, ValTCL;" + code.CrLF +
"lds ac3,BitTC;" + code.CrLF +
"" + code.CrLF +
";// EN TT DN ST " + code.CrLF +
"	ld ax1, Y				;ambil nilai pada Base adress" + code.CrLF +
"	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
"	cbr ax1, 0B00000001		;Matikan EN" + code.CrLF +
"	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
"	sbr ax1, 0B00000001		;Nyalakan EN" + code.CrLF +
"" + code.CrLF +
"	; Scan EN" + code.CrLF +
"	mov ax2,ax1				; backup timer status" + code.CrLF +
"	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
"	cbr ax1, 0B00001000		;Matikan ST" + code.CrLF +
"	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
"	sbr ax1, 0B00001000		;Nyalakan ST" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"	sbrs ax2 , 0;" + code.CrLF +
"	rjmp ROTON_Timing ; jika EN = false" + code.CrLF +
"	sbrc ax2 , 3; ; jika EN = true, lanjut baca ST" + code.CrLF +
"	rjmp ROTON_Timing ; jika EN = true dan ST = true" + code.CrLF +
"; =============== ; jika EN = true dan ST = false (rising edge)" + code.CrLF +
"" + code.CrLF +
"ROTON_restart:" + code.CrLF +
"	ldd ac1, Y+3			;PresetL" + code.CrLF +
"	ldd ac2, Y+2			;PresetH" + code.CrLF +
"	std Y+4, ac2		;Reset ACCL" + code.CrLF +
"	std Y+5, ac1		;Reset ACCH" + code.CrLF +
"" + code.CrLF +
"ROTON_Timing:" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"	sbrs ac3,0						;ac3 adalah pilihan interval" + code.CrLF +
"	lds ac4, Selisih_10ms			;ambil selisih Selisih_10ms" + code.CrLF +
"	sbrc ac3,0;" + code.CrLF +
"	lds ac4, Selisih_1s				;ambil selisih Selisih_10ms" + code.CrLF +
"" + code.CrLF +
"	tst ac4							;test sudah ada perubahan tick apa belum" + code.CrLF +
"	breq ROTON_End" + code.CrLF +
"" + code.CrLF +
"	ldd ax3, Y+5			;ACCL" + code.CrLF +
"	ldd ax4, Y+4			;ACCH" + code.CrLF +
"" + code.CrLF +
"	sub ax3,ac4				;inc" + code.CrLF +
"	sbc ax4,reg_zero		;" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";	ldd ac1, Y+3			;PresetL" + code.CrLF +
";	ldd ac2, Y+2			;PresetH" + code.CrLF +
"" + code.CrLF +
";	cp  ax3,reg_zero				;Bandingkan Acc vs Preset" + code.CrLF +
";	cpc ax4,reg_zero				;" + code.CrLF +
"" + code.CrLF +
"	brmi ROTON_Done;" + code.CrLF +
"	std Y+5, ax3			;update_acc:	" + code.CrLF +
"	std Y+4, ax4			;	" + code.CrLF +
"" + code.CrLF +
"	cp  ax3,reg_zero				;Bandingkan Acc vs 0" + code.CrLF +
"	cpc ax4,reg_zero				;" + code.CrLF +
"breq ROTON_Done" + code.CrLF +
"	sbr ax1, 0B00000010		;Nyalakan TT" + code.CrLF +
"	cbr ax1, 0B00000100		;Matikan DN" + code.CrLF +
"" + code.CrLF +
"rjmp ROTON_End" + code.CrLF +
"" + code.CrLF +
"ROTON_Done:" + code.CrLF +
"" + code.CrLF +
"	sbr ax1, 0B00000100		;Nyalakan DN" + code.CrLF +
"	cbr ax1, 0B00000010		;Matikan TT" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"ROTON_End:" + code.CrLF +
"st Y, ax1					;Simpan last status value " + code.CrLF +
"ret" + code.CrLF +
"" + code.CrLF +
";RTO_Tick:" + code.CrLF +
";lds YH, ValTCH;" + code.CrLF +
";lds YL, ValTCL;" + code.CrLF +
";lds ac3,BitTC;" + code.CrLF +
";" + code.CrLF +
";	ld ax1, Y				;ambil nilai pada Base adress" + code.CrLF +
";	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
";	cbr ax1, 1				;Matikan EN" + code.CrLF +
";	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
";	sbr ax1, 1				;Nyalakan EN" + code.CrLF +
";" + code.CrLF +
";	; cek EN" + code.CrLF +
";	sbrc ax1 , 0;" + code.CrLF +
";	rjmp RTO_EN_aktif;" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";	; jika EN == false" + code.CrLF +
";	cbr ax1, 0b00000011					;clear EN, TT dan DN    " + code.CrLF +
";	;std Y+4, reg_zero		;Reset ACCL" + code.CrLF +
";	;std Y+5, reg_zero		;Reset ACCH" + code.CrLF +
";	rjmp RTO_selesai		;" + code.CrLF +
"							; jika EN == true" + code.CrLF +
";	RTO_EN_aktif:" + code.CrLF +
"							;Baca Acc" + code.CrLF +
";	ldd ax3, Y+5			;ACCL" + code.CrLF +
";	ldd ax4, Y+4			;ACCH" + code.CrLF +
"							;baca preset" + code.CrLF +
";	ldd ac1, Y+3			;PresetL" + code.CrLF +
";	ldd ac2, Y+2			;PresetH" + code.CrLF +
"" + code.CrLF +
";	cp  ax3,ac1				;Bandingkan Acc vs Preset" + code.CrLF +
";	cpc ax4,ac2				;" + code.CrLF +
";	brlo RTO_belum_DN;		" + code.CrLF +
"	" + code.CrLF +
";	RTO_Sudah_DN:" + code.CrLF +
";	ldi ax1,(1<<T_EN)|(1<<T_DN)		;Matikan TT Nyalakan DN" + code.CrLF +
";	std Y+5, ac1					; ACC = PRESET:	" + code.CrLF +
";	std Y+4, ac2					;	" + code.CrLF +
"" + code.CrLF +
";	rjmp RTO_selesai;" + code.CrLF +
"" + code.CrLF +
";	RTO_belum_DN:" + code.CrLF +
";	ldi ax1,(1<<T_EN)|(1<<T_TT)		;Nyalakan TT Matikan DN" + code.CrLF +
"			" + code.CrLF +
";	sbrs ac3,0						;ac3 adalah pilihan interval" + code.CrLF +
";	lds ac4, Selisih_10ms			;ambil selisih Selisih_10ms" + code.CrLF +
";	sbrc ac3,0;" + code.CrLF +
";	lds ac4, Selisih_1s				;ambil selisih Selisih_10ms" + code.CrLF +
"" + code.CrLF +
";	tst ac4							;test sudah ada perubahan tick apa belum" + code.CrLF +
";	breq RTO_selesai" + code.CrLF +
"" + code.CrLF +
";	add ax3,ac4						;Add low byte" + code.CrLF +
";	adc ax4,reg_zero				;Add with carry high byte" + code.CrLF +
"			" + code.CrLF +
";	std Y+5, ax3					;update_acc:	" + code.CrLF +
";	std Y+4, ax4					;	" + code.CrLF +
"" + code.CrLF +
";	cp  ax3,ac1						;Bandingkan Acc vs Preset" + code.CrLF +
";	cpc ax4,ac2						;" + code.CrLF +
";	brlo RTO_selesai				;	" + code.CrLF +
";	ldi ax1,(1<<T_EN)|(1<<T_DN)		; Matikan TT Nyalakan DN" + code.CrLF +
"" + code.CrLF +
";	RTO_selesai:" + code.CrLF +
";	st Y, ax1						;Simpan last status value " + code.CrLF +
";ret" + code.CrLF +
"" + code.CrLF +
"RTO_Tick:" + code.CrLF +
"" + code.CrLF +
"lds YH, ValTCH;" + code.CrLF +
"lds YL, ValTCL;" + code.CrLF +
"lds ac3,BitTC;" + code.CrLF +
"" + code.CrLF +
";// EN TT DN ST " + code.CrLF +
"	ld ax1, Y				;ambil nilai pada Base adress" + code.CrLF +
"	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
"	cbr ax1, 0B00000001		;Matikan EN" + code.CrLF +
"	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
"	sbr ax1, 0B00000001		;Nyalakan EN" + code.CrLF +
"" + code.CrLF +
"	; Scan EN" + code.CrLF +
"	mov ax2,ax1				; backup timer status" + code.CrLF +
"	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
"	cbr ax1, 0B00001000		;Matikan ST" + code.CrLF +
"	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
"	sbr ax1, 0B00001000		;Nyalakan ST" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"	sbrs ax2 , 0;" + code.CrLF +
"	rjmp RTO_EN_False ; jika EN = false" + code.CrLF +
"	sbrc ax2 , 3; ; jika EN = true, lanjut baca ST" + code.CrLF +
"	rjmp RTO_Timing ; jika EN = true dan ST = true" + code.CrLF +
"; =============== ; jika EN = true dan ST = false (rising edge)" + code.CrLF +
"" + code.CrLF +
"RTO_EN_False:" + code.CrLF +
";	sbrc ax2 , 3; ; jika EN = false, lanjut baca ST" + code.CrLF +
";	rjmp TON_End ; jika EN = true dan last_ST = true" + code.CrLF +
"cbr ax1, 0B00000010		;Matikan TT" + code.CrLF +
";	cbr ax1, 0B00000100		;DN tetap sampai RST" + code.CrLF +
";	std Y+4, reg_zero		;Reset ACCL" + code.CrLF +
";	std Y+5, reg_zero		;Reset ACCH" + code.CrLF +
"rjmp RTO_End" + code.CrLF +
"" + code.CrLF +
"RTO_Timing:" + code.CrLF +
"" + code.CrLF +
"	sbrs ac3,0						;ac3 adalah pilihan interval" + code.CrLF +
"	lds ac4, Selisih_10ms			;ambil selisih Selisih_10ms" + code.CrLF +
"	sbrc ac3,0;" + code.CrLF +
"	lds ac4, Selisih_1s				;ambil selisih Selisih_10ms" + code.CrLF +
"" + code.CrLF +
"	tst ac4							;test sudah ada perubahan tick apa belum" + code.CrLF +
"	breq RTO_End" + code.CrLF +
"" + code.CrLF +
"	ldd ax3, Y+5			;ACCL" + code.CrLF +
"	ldd ax4, Y+4			;ACCH" + code.CrLF +
"" + code.CrLF +
"	add ax3,ac4				;inc" + code.CrLF +
"	adc ax4,reg_zero		;" + code.CrLF +
"" + code.CrLF +
"	ldd ac1, Y+3			;PresetL" + code.CrLF +
"	ldd ac2, Y+2			;PresetH" + code.CrLF +
"" + code.CrLF +
"	cp  ax3,ac1				;Bandingkan Acc vs Preset" + code.CrLF +
"	cpc ax4,ac2				;" + code.CrLF +
"" + code.CrLF +
"	brge RTO_Done;" + code.CrLF +
"	std Y+5, ax3			;update_acc:	" + code.CrLF +
"	std Y+4, ax4			;	" + code.CrLF +
"" + code.CrLF +
"	sbr ax1, 0B00000010		;Nyalakan TT" + code.CrLF +
"	cbr ax1, 0B00000100		;Matikan DN" + code.CrLF +
"rjmp RTO_End" + code.CrLF +
"" + code.CrLF +
"RTO_Done:" + code.CrLF +
"brne RTO_DoneNU" + code.CrLF +
"	std Y+5, ax3			;update_acc:	" + code.CrLF +
"	std Y+4, ax4			;" + code.CrLF +
"RTO_DoneNU:" + code.CrLF +
"	sbr ax1, 0B00000100		;Nyalakan DN" + code.CrLF +
"	cbr ax1, 0B00000010		;Matikan TT" + code.CrLF +
"" + code.CrLF +
"RTO_End:" + code.CrLF +
"st Y, ax1					;Simpan last status value " + code.CrLF +
"ret" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
";TOF_Tick:" + code.CrLF +
";lds YH, ValTCH;" + code.CrLF +
";lds YL, ValTCL;" + code.CrLF +
";lds ac3,BitTC;" + code.CrLF +
";" + code.CrLF +
";	ld ax1, Y				; ambil nilai pada Base adress" + code.CrLF +
";	sbrs line_energy , 0	; loncat bila set" + code.CrLF +
";	cbr ax1, 1				; Matikan EN" + code.CrLF +
";	sbrc line_energy , 0	; loncat bila reset" + code.CrLF +
";	sbr ax1, 1				; Nyalakan EN" + code.CrLF +
";" + code.CrLF +
";							; cek EN" + code.CrLF +
";	sbrs ax1 , 0;" + code.CrLF +
";	rjmp TOF_EN_reset;" + code.CrLF +
";" + code.CrLF +
";							; jika EN = true" + code.CrLF +
";	ldi ax1,5				; set EN, reset TT dan set DN    " + code.CrLF +
";	std Y+5, reg_zero		; Reset ACCL" + code.CrLF +
";	std Y+4, reg_zero		; Reset ACCH" + code.CrLF +
";	rjmp TOF_selesai;" + code.CrLF +
";" + code.CrLF +
";							; jika EN = false" + code.CrLF +
";	TOF_EN_reset:" + code.CrLF +
";	sbrs ax1,2				; Cek apakah sudah DN" + code.CrLF +
";	rjmp TOF_sudah_DN;" + code.CrLF +
";							; Jika belum  DN" + code.CrLF +
";	ldd ax3, Y+5			; ACCL" + code.CrLF +
";	ldd ax4, Y+4			; ACCH" + code.CrLF +
";			" + code.CrLF +
";	sbrs ac3,0;" + code.CrLF +
";	lds ac4, Selisih_10ms	; ambil selisih Selisih_10ms" + code.CrLF +
";	sbrc ac3,0;" + code.CrLF +
";	lds ac4, Selisih_1s		; ambil selisih Selisih_10ms" + code.CrLF +
";" + code.CrLF +
";	tst ac4" + code.CrLF +
";	breq TOF_selesai" + code.CrLF +
";" + code.CrLF +
";	add ax3,ac4				; Add low byte" + code.CrLF +
";	adc ax4,reg_zero		; Add with carry high byte" + code.CrLF +
";			" + code.CrLF +
";	std Y+5, ax3			; update_acc:	" + code.CrLF +
";	std Y+4, ax4;	" + code.CrLF +
";" + code.CrLF +
";	ldd ac1, Y+3			; PresetL" + code.CrLF +
";	ldd ac2, Y+2			; PresetH" + code.CrLF +
";" + code.CrLF +
";	cp  ax3,ac1				; Bandingkan Acc vs Preset" + code.CrLF +
";	cpc ax4,ac2;" + code.CrLF +
";	brlo TOF_belum_DN;		" + code.CrLF +
";							; Sudah DN" + code.CrLF +
";	TOF_sudah_DN:" + code.CrLF +
";	ldi ax1,0				; Matikan TT Matikan DN matikan EN" + code.CrLF +
";" + code.CrLF +
";	rjmp TOF_selesai;" + code.CrLF +
";	TOF_belum_DN:" + code.CrLF +
";	ldi ax1,6				; Nyalakan TT Nyalakan DN matikan EN" + code.CrLF +
";" + code.CrLF +
";	TOF_selesai:" + code.CrLF +
";	st Y, ax1				; Simpan last status value " + code.CrLF +
";ret" + code.CrLF +
"" + code.CrLF +
"TOF_Tick:" + code.CrLF +
"" + code.CrLF +
"lds YH, ValTCH;" + code.CrLF +
"lds YL, ValTCL;" + code.CrLF +
"lds ac3,BitTC;" + code.CrLF +
"" + code.CrLF +
";// EN TT DN ST " + code.CrLF +
"	ld ax1, Y				;ambil nilai pada Base adress" + code.CrLF +
"	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
"	cbr ax1, 0B00000001		;Matikan EN" + code.CrLF +
"	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
"	sbr ax1, 0B00000001		;Nyalakan EN" + code.CrLF +
"" + code.CrLF +
"	; Scan EN" + code.CrLF +
"	mov ax2,ax1				; backup timer status" + code.CrLF +
"	sbrs line_energy , 0	;loncat bila set" + code.CrLF +
"	cbr ax1, 0B00001000		;Matikan ST" + code.CrLF +
"	sbrc line_energy , 0	;loncat bila reset" + code.CrLF +
"	sbr ax1, 0B00001000		;Nyalakan ST" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"	sbrc ax2 , 0;" + code.CrLF +
"	rjmp TOF_EN_true ; jika EN = true" + code.CrLF +
"	sbrs ax2 , 3; ; jika EN = false, lanjut baca ST" + code.CrLF +
"	rjmp TOF_Timing ; jika EN = false dan ST = false" + code.CrLF +
"; =============== ; jika EN = true dan ST = false (rising edge)" + code.CrLF +
"" + code.CrLF +
"TOF_EN_true:" + code.CrLF +
";	sbrc ax2 , 3; ; jika EN = false, lanjut baca ST" + code.CrLF +
";	rjmp TOF_End ; jika EN = true dan last_ST = true" + code.CrLF +
"cbr ax1, 0B00000010		;Matikan TT" + code.CrLF +
"sbr ax1, 0B00000100		;Nyalakan DN" + code.CrLF +
"	ldd ac1, Y+3			;PresetL" + code.CrLF +
"	ldd ac2, Y+2			;PresetH" + code.CrLF +
"	std Y+4, ac2		;Reset ACCL" + code.CrLF +
"	std Y+5, ac1		;Reset ACCH" + code.CrLF +
"rjmp TOF_End" + code.CrLF +
"" + code.CrLF +
"TOF_Timing:" + code.CrLF +
"" + code.CrLF +
"	sbrs ac3,0						;ac3 adalah pilihan interval" + code.CrLF +
"	lds ac4, Selisih_10ms			;ambil selisih Selisih_10ms" + code.CrLF +
"	sbrc ac3,0;" + code.CrLF +
"	lds ac4, Selisih_1s				;ambil selisih Selisih_10ms" + code.CrLF +
"" + code.CrLF +
"	tst ac4							;test sudah ada perubahan tick apa belum" + code.CrLF +
"	breq TOF_End" + code.CrLF +
"" + code.CrLF +
"	ldd ax3, Y+5			;ACCL" + code.CrLF +
"	ldd ax4, Y+4			;ACCH" + code.CrLF +
"" + code.CrLF +
"	sub ax3,ac4				;inc" + code.CrLF +
"	sbc ax4,reg_zero		;" + code.CrLF +
"" + code.CrLF +
"	ldd ac1, Y+3			;PresetL" + code.CrLF +
"	ldd ac2, Y+2			;PresetH" + code.CrLF +
"" + code.CrLF +
"	cp  ax3,reg_zero				;Bandingkan Acc vs 0" + code.CrLF +
"	cpc ax4,reg_zero				;" + code.CrLF +
"" + code.CrLF +
"	brmi TOF_Done;" + code.CrLF +
"	std Y+5, ax3			;update_acc:	" + code.CrLF +
"	std Y+4, ax4			;	" + code.CrLF +
"	cp  ax3,reg_zero				;Bandingkan Acc vs 0" + code.CrLF +
"	cpc ax4,reg_zero				;" + code.CrLF +
"	breq TOF_Done" + code.CrLF +
"	sbr ax1, 0B00000010		;Nyalakan TT" + code.CrLF +
"	sbr ax1, 0B00000100		;Nyalakan DN" + code.CrLF +
"rjmp TOF_End" + code.CrLF +
"" + code.CrLF +
"TOF_Done:" + code.CrLF +
"" + code.CrLF +
"	cbr ax1, 0B00000100		;Matikan DN" + code.CrLF +
"	cbr ax1, 0B00000010		;Matikan TT" + code.CrLF +
"" + code.CrLF +
"TOF_End:" + code.CrLF +
"st Y, ax1					;Simpan last status value " + code.CrLF +
"ret" + code.CrLF +
"" + code.CrLF +
"; CU CD DN OV UN " + code.CrLF +
"Count_Up:" + code.CrLF +
"	ld ax1, Y					;ambil nilai pada Base adress" + code.CrLF +
"								;Cek line energi" + code.CrLF +
"	sbrc line_energy , 0		;lewati bila clear" + code.CrLF +
"	rjmp Counter_kondisi_set	;set" + code.CrLF +
"								;clear" + code.CrLF +
"	cbr ax1, 1					;reSet CU" + code.CrLF +
"	rjmp Counter_up_Selesai		;Do Nothing" + code.CrLF +
"" + code.CrLF +
"								; Kondisi set" + code.CrLF +
"	Counter_kondisi_set:" + code.CrLF +
"	sbrc ax1, 0					;lewati bila reset" + code.CrLF +
"	rjmp Counter_up_Selesai		; Do Nothing" + code.CrLF +
"								; Counter sebelumnya adalah reset" + code.CrLF +
"	sbr ax1, 1					;Set CU" + code.CrLF +
"	ldd ax3, Y+5				;ACCL" + code.CrLF +
"	ldd ax4, Y+4				;ACCH" + code.CrLF +
"	adiw ax3,1" + code.CrLF +
"	brbs 3, Counter_overflow" + code.CrLF +
"	std Y+5, ax3" + code.CrLF +
"	std Y+4, ax4" + code.CrLF +
"" + code.CrLF +
"	ldd ac1, Y+3				;PresetL" + code.CrLF +
"	ldd ac2, Y+2				;PresetH" + code.CrLF +
"" + code.CrLF +
"	cp  ax3,ac1					;Bandingkan Acc vs Preset" + code.CrLF +
"	cpc ax4,ac2;" + code.CrLF +
"	brge Counter_sudah_DN;		" + code.CrLF +
"	cbr ax1, 4					;Set DN" + code.CrLF +
"	rjmp Counter_selesai_banding;" + code.CrLF +
"" + code.CrLF +
"	Counter_sudah_DN:" + code.CrLF +
"	sbr ax1, 4					;ReSet DN" + code.CrLF +
"	Counter_selesai_banding:" + code.CrLF +
"	rjmp Counter_selesai_tambah" + code.CrLF +
"" + code.CrLF +
"	Counter_overflow:" + code.CrLF +
"	sbr ax1, 8					;Set OV" + code.CrLF +
"	Counter_selesai_tambah:" + code.CrLF +
"" + code.CrLF +
"	Counter_up_Selesai:" + code.CrLF +
"	st Y, ax1					;Simpan last status value " + code.CrLF +
"ret" + code.CrLF +
"" + code.CrLF +
"HSCount_Up:" + code.CrLF +
"	ld ax1, Y					;ambil nilai pada Base adress" + code.CrLF +
"								;Cek line energi" + code.CrLF +
"	sbrc line_energy , 0		;lewati bila clear" + code.CrLF +
"	rjmp HSCounter_kondisi_set	;set" + code.CrLF +
"								;clear" + code.CrLF +
"	cbr ax1, 1					;reSet CU" + code.CrLF +
"	rjmp HSCounter_up_Selesai		;Do Nothing" + code.CrLF +
"" + code.CrLF +
"								; Kondisi set" + code.CrLF +
"	HSCounter_kondisi_set:" + code.CrLF +
"" + code.CrLF +
"	sbr ax1, 1					; Set CU" + code.CrLF +
"" + code.CrLF +
"	lds ax3, TCNT1L+0x20*(TCNT1L<0x40)	; low byte first, it latches the high byte; I/O space +0x20 on the 128" + code.CrLF +
"	lds ax4, TCNT1H+0x20*(TCNT1H<0x40)" + code.CrLF +
"" + code.CrLF +
"	std Y+5, ax3" + code.CrLF +
"	std Y+4, ax4" + code.CrLF +
"" + code.CrLF +
"	ldd ac1, Y+3				;PresetL" + code.CrLF +
"	ldd ac2, Y+2				;PresetH" + code.CrLF +
"" + code.CrLF +
"	cp  ax3,ac1					;Bandingkan Acc vs Preset" + code.CrLF +
"	cpc ax4,ac2;" + code.CrLF +
"	brge HSCounter_sudah_DN;		" + code.CrLF +
"	cbr ax1, 4					;Set DN" + code.CrLF +
"	rjmp HSCounter_selesai_banding;" + code.CrLF +
"" + code.CrLF +
"	HSCounter_sudah_DN:" + code.CrLF +
"	sbr ax1, 4					;ReSet DN" + code.CrLF +
"	HSCounter_selesai_banding:" + code.CrLF +
"	rjmp HSCounter_selesai_tambah" + code.CrLF +
"" + code.CrLF +
"	HSCounter_overflow:" + code.CrLF +
"	sbr ax1, 8					;Set OV" + code.CrLF +
"	HSCounter_selesai_tambah:" + code.CrLF +
"" + code.CrLF +
"	HSCounter_up_Selesai:" + code.CrLF +
"	st Y, ax1					;Simpan last status value " + code.CrLF +
"ret" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
"Count_Down:" + code.CrLF +
"	ld ax1, Y				; ambil nilai pada Base adress" + code.CrLF +
"							; Cek line energi" + code.CrLF +
"	sbrc line_energy , 0	; lewati bila clear" + code.CrLF +
"	rjmp CTD_kondisi_set	; set" + code.CrLF +
"							; clear" + code.CrLF +
"	cbr ax1, 2				; reSet CD" + code.CrLF +
"	rjmp CTD_Selesai		; Do Nothing" + code.CrLF +
"							; Kondisi set" + code.CrLF +
"	CTD_kondisi_set:" + code.CrLF +
"	sbrc ax1, 1				; lewati bila reset" + code.CrLF +
"	rjmp CTD_Selesai		; Do Nothing" + code.CrLF +
"							; Counter selemunya adalah reset" + code.CrLF +
"	sbr ax1, 2				; Set CD" + code.CrLF +
"	ldd ax3, Y+5			; ACCL" + code.CrLF +
"	ldd ax4, Y+4			; ACCH" + code.CrLF +
"	ldi ax2,1				;" + code.CrLF +
"	sub	ax3,ax2				;Subtract low bytes" + code.CrLF +
"	sbc	ax4,reg_zero		;Add high byte with carry" + code.CrLF +
"							; brbs 2, CTD_underflow" + code.CrLF +
"	std Y+5, ax3" + code.CrLF +
"	std Y+4, ax4" + code.CrLF +
"" + code.CrLF +
"	ldd ac1, Y+3			;PresetL" + code.CrLF +
"	ldd ac2, Y+2			;PresetH" + code.CrLF +
"" + code.CrLF +
"	cp  ax3,ac1				;Bandingkan Acc vs Preset" + code.CrLF +
"	cpc ax4,ac2;" + code.CrLF +
"	brge CTD_sudah_DN;		" + code.CrLF +
"	cbr ax1, 4				;Set DN" + code.CrLF +
"	rjmp CTD_selesai_banding;" + code.CrLF +
"" + code.CrLF +
"	CTD_sudah_DN:" + code.CrLF +
"	sbr ax1, 4				;ReSet DN" + code.CrLF +
"	CTD_selesai_banding:" + code.CrLF +
"	rjmp CTD_selesai_tambah" + code.CrLF +
"" + code.CrLF +
"	CTD_underflow:" + code.CrLF +
"	sbr ax1, 16				; Set UN" + code.CrLF +
"	CTD_selesai_tambah:" + code.CrLF +
"	CTD_Selesai:" + code.CrLF +
"	st Y, ax1				; Simpan last status value " + code.CrLF +
"ret" + code.CrLF +
"" + code.CrLF +
"" + code.CrLF +
" ; == Timer_Counter_SPWM ===";
        }
    }
}
