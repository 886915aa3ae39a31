/*
 * Generates AVR assembly source for an I/O module's firmware, as C# strings with one static method
 * per section; Setting_awal picks one of two Timer2 setups from Project.Hardware_Used.MCU. The
 * sections depend on one another through assembler symbols. BOOKING_SRAM reserves the SRAM
 * variables that the routines, main-loop blocks and pin writers use, and Global_EQU supplies the
 * TWI status codes and buffer size. Each vector method ends at the reset preamble that
 * Setting_awal continues, and rutin_modul128/rutin_modul328 embed the text of Update_CRC and
 * Tunggu. The main_code blocks trade CRC-guarded frames with an I2C master through i2c_buffer_in
 * and i2c_buffer_out, while the TWI interrupt moves those bytes on the bus.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace JaldeNor
{
    /// <summary>
    /// Holds no state: each member is a static method that builds and returns a new string, so
    /// repeated calls give identical text. Emitting the same section twice in one program would
    /// define its labels twice.
    /// </summary>
    public static class code_modul
    {
        /// <summary>
        /// Reserves the firmware's SRAM in fixed pages. The Modbus query and CRC parameters start
        /// at 0x0100 and the Var_umum block at 0x01BF. Control, timing, ADC, clock and PID data
        /// start at 0x0200, the I2C buffers at 0x0600, and the module exchange bytes
        /// data_module1..21 at 0x0700.
        /// </summary>
        public static string BOOKING_SRAM()
        {
            // Other sections use raw addresses here rather than labels. Update_CRC is pointed at
            // 0x0700 (H = 7, L = 0), which is data_module1. Rutin_Analog builds Y as 0x0200 + 120
            // + 2·ADC_Pointer, which lands in ADC_Data at 0x0278, and uses +136 for its second
            // channel. Variables after an .org can be added or resized only while their block
            // stays below the next .org; moving ADC_Data or data_module1 would break that code.
            // Both i2c buffers take I2C_BUFFER_SIZE bytes from Global_EQU.
            return code.CrLF + " ; == BOOKING_SRAM ===" + @"

 ;  ========================= Booking SRAM ===================

 .dseg
 .org 0x0100
 ; halaman 1
	
	MB_Query_Alamat:	.byte	1
	MB_Query_Fungsi:	.byte	1
	MB_Query_DataH:		.byte	1
	MB_Query_DataL:		.byte	1
	MB_Query_NDataH:	.byte	1
	MB_Query_NDataL:	.byte	1
	MB_Query_CRCH:		.byte	1
	MB_Query_CRCL:		.byte	1
	
	;8
	CRC_ALAMAT_DATA_L:	.byte	1
	CRC_ALAMAT_DATA_H:	.byte	1
	CRC_Jumlah_Data:	.byte	1
	CRC_Hasil_Hi:		.byte	1
	CRC_Hasil_Lo:		.byte	1
	
	;13
	MB_Result_nData:	.byte	1
	MB_Result_Alamat:	.byte	1
	MB_Result_Fungsi:	.byte	1
	MB_Result_3:		.byte	1
	MB_Result_4:		.byte	1
	MB_Result_5:		.byte	1
	MB_Result_6:		.byte	1
	MB_Result_7:		.byte	1
	MB_Result_8:		.byte	1
	
 .org 0x01BF
Var_umum_1a:		.byte	1 ;
Var_umum_1b:		.byte	1 ;
Var_umum_1c:		.byte	1 ;
Var_umum_1d:		.byte	1 ;

Var_umum_2a:		.byte	1 ;
Var_umum_2b:		.byte	1 ;
Var_umum_2c:		.byte	1 ;
Var_umum_2d:		.byte	1 ;

Var_umum_3a:		.byte	1 ;
Var_umum_3b:		.byte	1 ;
Var_umum_3c:		.byte	1 ;
Var_umum_3d:		.byte	1 ;

Var_umum_4a:		.byte	1 ;
Var_umum_4b:		.byte	1 ;
Var_umum_4c:		.byte	1 ;
Var_umum_4d:		.byte	1 ;

; ===============================

Var_umum_5a:		.byte	1 ;
Var_umum_5b:		.byte	1 ;
Var_umum_5c:		.byte	1 ;
Var_umum_5d:		.byte	1 ;

Var_umum_6a:		.byte	1 ;
Var_umum_6b:		.byte	1 ;
Var_umum_6c:		.byte	1 ;
Var_umum_6d:		.byte	1 ;

Var_umum_7a:		.byte	1 ;
Var_umum_7b:		.byte	1 ;
Var_umum_7c:		.byte	1 ;
Var_umum_7d:		.byte	1 ;

Var_umum_8a:		.byte	1 ;
Var_umum_8b:		.byte	1 ;
Var_umum_8c:		.byte	1 ;
Var_umum_8d:		.byte	1 ;

; ===============================
Var_umum_9a:		.byte	1 ;
Var_umum_9b:		.byte	1 ;
Var_umum_9c:		.byte	1 ;
Var_umum_9d:		.byte	1 ;

Var_umum_10a:		.byte	1 ;
Var_umum_10b:		.byte	1 ;
Var_umum_10c:		.byte	1 ;
Var_umum_10d:		.byte	1 ;

Var_umum_11a:		.byte	1 ;
Var_umum_11b:		.byte	1 ;
Var_umum_11c:		.byte	1 ;
Var_umum_11d:		.byte	1 ;

Var_umum_12a:		.byte	1 ;
Var_umum_12b:		.byte	1 ;
Var_umum_12c:		.byte	1 ;
Var_umum_12d:		.byte	1 ;

; ===============================
Var_umum_13a:		.byte	1 ;
Var_umum_13b:		.byte	1 ;
Var_umum_13c:		.byte	1 ;
Var_umum_13d:		.byte	1 ;

Var_umum_14a:		.byte	1 ;
Var_umum_14b:		.byte	1 ;
Var_umum_14c:		.byte	1 ;
Var_umum_14d:		.byte	1 ;

Var_umum_15a:		.byte	1 ;
Var_umum_15b:		.byte	1 ;
Var_umum_15c:		.byte	1 ;
Var_umum_15d:		.byte	1 ;

Var_umum_16a:		.byte	1 ;
Var_umum_16b:		.byte	1 ;
Var_umum_16c:		.byte	1 ;
Var_umum_16d:		.byte	1 ;

; ===============================

 ; halaman 2
  .org 0x0200

	MB_busy_Status:			.byte	1	; valid  0x0200
	MB_35_timeout_Status:	.byte	1	; valid  0x0201
	MB_Query_Pointer:		.byte	1	; valid  0x0202


	PinState:			.byte	8		; valid  0x0203
	Xstate:				.byte	2		; valid  0x020B
	CabangState:		.byte	8		; valid  0x020D  [21]

	current_1ms:		.byte	1
	pointer_timer_1s:	.byte	1
	current_10ms:		.byte	1
;	CaptureXL_Prev:		.byte	1
;	CaptureXH_Prev:		.byte	1
	current_1ms_last:	.byte	1
	bank_timer_1ms:		.byte	1

	bank_timer_10ms:		.byte	1
	CaptureXH:			.byte	1
	timer_data_XH:		.byte	1
	Selisih_10ms:		.byte	1
	Selisih_1s:			.byte	1
	Alamat_awal_baca_sramL:	.byte	1
	Alamat_awal_baca_sramH:	.byte	1
	Index_online:		.byte	1 ; [21+13 = 34]

	

	ADC_Pointer:			.byte	1
	ADC6_TotalH:			.byte	1
	ADC6_TotalL:			.byte	1
	ADC7_TotalH:			.byte	1
	ADC7_TotalL:			.byte	1	

	ADC6_NilaiH:			.byte	1
	ADC6_NilaiL:			.byte	1
	ADC7_NilaiH:			.byte	1
	ADC7_NilaiL:			.byte	1	;  [21+13+9 = 43]



	detik:			.byte	1
	menit:			.byte	1
	jam:			.byte	1
	minggu:			.byte	1
	tanggal:		.byte	1
	bulan:			.byte	1
	tahun:			.byte	1
	S_detik:		.byte	1
	S_menit:		.byte	1
	S_jam:			.byte	1
	S_minggu:		.byte	1
	S_tanggal:		.byte	1
	S_bulan:		.byte	1
	S_tahun:		.byte	1

	I2c_wait:		.byte	1 ;[43+15 = 58]

	PID_data_var1a:		.byte	1 ;
	PID_data_var1b:		.byte	1 ;
	PID_data_var1c:		.byte	1 ;
	PID_data_var1d:		.byte	1 ;
	PID_data_var2a:		.byte	1 ;
	PID_data_var2b:		.byte	1 ;
	PID_data_var2c:		.byte	1 ;
	PID_data_var2d:		.byte	1 ;
	PID_data_var3a:		.byte	1 ;
	PID_data_var3b:		.byte	1 ;
	PID_data_var3c:		.byte	1 ;
	PID_data_var3d:		.byte	1 ;[58+12 = 70]

    ; 1 PV
    ; 2 SP -- B  23
    ; 3 KP  -- C  45
    ; 4 KI  -- D  67
    ; 5 KD  -- E   89
    ; 6 Interval  -- J 1011
    ; 7 Integral Limit  -- F 1213
    ; xxx 8 Integral Out  -- G       
    ; 8 Total Out LIM -- H 1415
    ; 9 Total Out LIM -- I 1617
	; 10 CV
    ; 11 Error Sum  
    ; 12 Last Error  
    ; 13 cadangan
    ; 14 cadangan
	; 15 cadangan
           



	; 0x0200 + 0x46 (70)  = 0x0246

	PID_data_InputH:		.byte	1 ;
	PID_data_InputL:		.byte	1 ;
	PID_data_setpointH:		.byte	1 ;
	PID_data_setpointL:		.byte	1 ;4





	PID_data_kpH:		.byte	1 ;
	PID_data_kpL:		.byte	1 ;
	PID_data_kiH:		.byte	1 ;
	PID_data_kiL:		.byte	1 ;
	PID_data_kdH:		.byte	1 ;
	PID_data_kdL:		.byte	1 ;6
	PID_data_intervalH:		.byte	1 ; 
	PID_data_intervalL:		.byte	1 ;2
	PID_data_IntegralMaxH:		.byte	1 ;
	PID_data_IntegralMaxL:		.byte	1 ;2

	PID_data_PID_OutMaxH:		.byte	1 ; (84) 0x54
	PID_data_PID_OutMaxL:		.byte	1 ;
	PID_data_PID_OutMinH:		.byte	1 ;
	PID_data_PID_OutMinL:		.byte	1 ;4



	PID_data_OutputH:		.byte	1 ;(88) 0x58
	PID_data_OutputL:		.byte	1 ;
	PID_data_ErrorSumH:		.byte	1 ; 
	PID_data_ErrorSumL:		.byte	1 ;
	PID_data_LastErrorH:	.byte	1 ;
	PID_data_LastErrorL:	.byte	1 ;
	PID_data_current_timeH:	.byte	1 ;
	PID_data_current_timeL:	.byte	1 ;8

	PID_data_ErrorH:		.byte	1 ;
	PID_data_ErrorL:		.byte	1 ;
	PID_data_ErrorDifH:		.byte	1 ;
	PID_data_ErrorDifL:		.byte	1 ; 4

	PID_data_CadanganH:		.byte	1 ;
	PID_data_CadanganL:		.byte	1 ;
	PID_data_Cadangan2H:	.byte	1 ;
	PID_data_Cadangan2L:	.byte	1 ;
	PID_data_Cadangan3H:	.byte	1 ;
	PID_data_Cadangan3L:	.byte	1 ;6

 ; ========= [70+36 = 106]


; 0x0200 + 0x6A (106)  = 0x026A

active_analog:		.byte	1 ; 
active_ds3231:		.byte	1 ; 
;    Tangga_interrupt_1:		.byte	1 ; 
;    HSC_backup_H:			.byte	1 ; 
;    HSC_backup_L:			.byte	1 ; 
;    Frequency_TickH:		.byte	1 ; 
;	Frequency_TickL:		.byte	1 ; [106 + 5 = 111]
	; ============== 111
	S1_8_bit_status:		.byte	1 ; 
    S9_16_bit_status:		.byte	1 ; 		
	S1_8_count_status:		.byte	1 ; 
    S9_16_count_status:		.byte	1 ; 	
	; ============== 115 0x73

	.org 0x0278; 120 offset

	ADC_Data:			.byte	32

	alamat_twi:			.byte	1
	data_twi:			.byte	1
	status_twi:			.byte	1
	pointer_fram:		.byte	1 ; [120 + 36 = 156]



	twi_storage:		.byte 20 ; [156 + 20 = 176]

	offset_dari_alamat_awal:		.byte	1	;
	x8_minus_offset:				.byte	1	;
	Mask_sisa_jumlah:				.byte	1	;

	Simpanan_AlamatH:		.byte	1	;
	Simpanan_AlamatL:		.byte	1	;

	Alamat_Slave_Modbus:	.byte	1	;

	Variable_1a:		.byte	1	;
	Variable_1b:		.byte	1	;
	Variable_2a:		.byte	1	;
	Variable_2b:		.byte	1	;
	Variable_3a:		.byte	1	;
	Variable_3b:		.byte	1	;
	Variable_4a:		.byte	1	;
	Variable_4b:		.byte	1	;

	Variable_5a:		.byte	1	;
	Variable_5b:		.byte	1	;
	Variable_6a:		.byte	1	;
	Variable_6b:		.byte	1	;
	Variable_7a:		.byte	1	;
	Variable_7b:		.byte	1	;
	Variable_8a:		.byte	1	;
	Variable_8b:		.byte	1	;
	Variable_9a:		.byte	1	;
	Variable_9b:		.byte	1	;
	Variable_10a:		.byte	1	;
	Variable_10b:		.byte	1	;  [176 + 26 = 202]

;	.org 0x02D2; 210 offset
	
FRAM_Status:		.byte	1	; 1
Backup_S1_8:		.byte	1	; 2
Backup_S9_16:		.byte	1	; 3
AntiBouncing1:		.byte	1	; 4
AntiBouncing2:		.byte	1	; 5
AntiBouncing3:		.byte	1	;
AntiBouncing4:		.byte	1	;
AntiBouncing5:		.byte	1	;
AntiBouncing6:		.byte	1	;
AntiBouncing7:		.byte	1	;
AntiBouncing8:		.byte	1	;
AntiBouncing9:		.byte	1	;
AntiBouncing10:		.byte	1	;
AntiBouncing11:		.byte	1	;
AntiBouncing12:		.byte	1	;
AntiBouncing13:		.byte	1	;
AntiBouncing14:		.byte	1	;
AntiBouncing15:		.byte	1	;
AntiBouncing16:		.byte	1	; 17

ValTCH:				.byte	1	;
ValTCL:				.byte	1	; 
BitTC:				.byte	1	; 20


last_freq1H:	.byte	1	; 
last_freq1L:	.byte	1	; 
last_PWM1H:		.byte	1	; 
last_PWM1L:		.byte	1	; 
last_freq2H:	.byte	1	; 
last_freq2L:	.byte	1	; 
last_PWM2H:		.byte	1	; 
last_PWM2L:		.byte	1	; 28

Channel_PWM_aktif:		.byte	1	; 
freq1H:		.byte	1	; 
freq1L:		.byte	1	; 
PWM1H:		.byte	1	; 
PWM1L:		.byte	1	; 
freq2H:		.byte	1	; 
freq2L:		.byte	1	; 
PWM2H:		.byte	1	; 
PWM2L:		.byte	1	; 37 , acc=247

HSC1A:		.byte	1	; 
HSC1B:		.byte	1	; 
HSC1C:		.byte	1	; 
HSC1D:		.byte	1	; 
HSC2A:		.byte	1	; 
HSC2B:		.byte	1	; 
HSC2C:		.byte	1	; 
HSC2D:		.byte	1	; acc, 255

 .org 0x0300
	 ; halaman 3

 .org 0x0600
; The index is added to the buffer base to locate or add data. Test cnt => size.
i2c_buffer_in_cnt:		.BYTE	1
i2c_buffer_in:			.BYTE	I2C_BUFFER_SIZE
in_XL:					.BYTE	1
in_XH:					.BYTE	1


i2c_buffer_out_cnt:		.BYTE	1
i2c_buffer_out:			.BYTE	I2C_BUFFER_SIZE
out_XL:					.BYTE	1
out_XH:					.BYTE	1
i2c_xmit_cnt:			.BYTE	1			; bytes sent so far.

i2c_error:				.BYTE	1			; Error code
i2c_status:				.BYTE	1			; I2C status byte. 

.org 0x0700
	 ; halaman untuk module
	 data_module1:			.byte	1
	 data_module2:			.byte	1
	 data_module3:			.byte	1
	 data_module4:			.byte	1
	 data_module5:			.byte	1
	 data_module6:			.byte	1
	 data_module7:			.byte	1
	 data_module8:			.byte	1
	 data_module9:			.byte	1
	 data_module10:			.byte	1
	 data_module11:			.byte	1
	 data_module12:			.byte	1
	 data_module13:			.byte	1
	 data_module14:			.byte	1
	 data_module15:			.byte	1
	 data_module16:			.byte	1
	 data_module17:			.byte	1
	 data_module18:			.byte	1
	 data_module19:			.byte	1
	 data_module20:			.byte	1
	 data_module21:			.byte	1
 .cseg


" + code.CrLF + " ; == BOOKING_SRAM ===";
        }
                /// <summary>
                /// Defines the constants for the TWI slave handler. The status codes are compared
                /// against TWSR after i2c_intr masks it with 0xF8. The I2C_ERROR_* values go into
                /// i2c_error and the I2C_STATUS_* values into i2c_status.
                /// </summary>
                public static string Global_EQU()
        {
            // I2C_BUFFER_SIZE does two jobs. It sets how many bytes BOOKING_SRAM reserves for each
            // of i2c_buffer_in and i2c_buffer_out, and it is also the limit ii_skip80 checks
            // before storing a received byte. Changing it therefore moves everything after
            // i2c_buffer_in at 0x0600 and changes the receive limit at the same moment.
            // I2C_STATUS_MSG_RCVD is written only when a STOP arrives while i2c_status still reads
            // I2C_STATUS_RECEIVING.
            return code.CrLF + " ; == Global_EQU ===" + @"

  ;  ========================= Global_EQU ===================



; TWI Slave Receiver staus codes

.equ	TWI_SRX_ADR_ACK				= 0x60  ; Own SLA+W has been received ACK has been returned
.equ	TWI_SRX_ADR_ACK_M_ARB_LOST	= 0x68  ; Own SLA+W has been received; ACK has been returned
.equ	TWI_SRX_GEN_ACK				= 0x70  ; General call address has been received; ACK has been returned
.equ	TWI_SRX_GEN_ACK_M_ARB_LOST	= 0x78  ; General call address has been received; ACK has been returned
.equ	TWI_SRX_ADR_DATA_ACK		= 0x80  ; Previously addressed with own SLA+W; data has been received; ACK has been returned
.equ	TWI_SRX_ADR_DATA_NACK		= 0x88  ; Previously addressed with own SLA+W; data has been received; NOT ACK has been returned
.equ	TWI_SRX_GEN_DATA_ACK		= 0x90  ; Previously addressed with general call; data has been received; ACK has been returned
.equ	TWI_SRX_GEN_DATA_NACK		= 0x98  ; Previously addressed with general call; data has been received; NOT ACK has been returned
.equ	TWI_SRX_STOP_RESTART		= 0xA0  ; A STOP condition or repeated START condition has been received while still addressed as Slave

; TWI Slave Transmitter staus codes
.equ	TWI_STX_ADR_ACK				= 0xA8  ; Own SLA+R has been received; ACK has been returned
.equ	TWI_STX_ADR_ACK_M_ARB_LOST	= 0xB0  ; Own SLA+R has been received; ACK has been returned
.equ	TWI_STX_DATA_ACK			= 0xB8  ; Data byte in TWDR has been transmitted; ACK has been received
.equ	TWI_STX_DATA_NACK			= 0xC0  ; Data byte in TWDR has been transmitted; NOT ACK has been received
.equ	TWI_STX_DATA_ACK_LAST_BYTE	= 0xC8  ; Last byte in TWDR has been transmitted (TWEA = 0); ACK has been received

; TWI Miscellaneous status codes
.equ	TWI_NO_STATE				= 0xF8  ; No relevant state information available; TWINT = 0
.equ	TWI_BUS_ERROR				= 0x00  ; Bus error due to an illegal START or STOP condition

; I2C Error values
.equ	I2C_ERROR_NONE			= 0x00		; No errors
.equ	I2C_ERROR_OV			= 0x01		; Overflow on input buffer.

; I2C Status values
.equ	I2C_STATUS_IDLE			= 0x00
.equ	I2C_STATUS_RECEIVING	= 0x01
.equ	I2C_STATUS_MSG_RCVD		= 0x02		; Recd message in buffer. Blocks until read out.
.equ	I2C_STATUS_SENDING		= 0x11


.equ	I2C_BUFFER_SIZE			= 18
" + code.CrLF + " ; == Global_EQU ===";
        }
        /// <summary>
        /// Builds the vector table for the 128 build, with each entry a two-word JMP so vectors sit
        /// two words apart. Only two sources have real handlers: Timer2 compare at 0x0012
        /// (IRQ_Timer_1ms) and the two-wire interface at 0x0042 (i2c_intr). Every other source
        /// jumps to INT_TIDAK_TERPAKAI, a bare reti emitted with the routines.
        /// </summary>
        public static string Vector128()
        {
            // Code resumes at .org 0x0060, past the last vector, at the reset label. The text
            // stops after clr reg_zero and cli, so Setting_awal's text has to follow directly.
            // reg_zero must stay zero from here on: the SRAM clear, the CRC table lookup and the
            // TWI handler all use it as a constant 0.
            return code.CrLF + " ; == Vector ===" + @"

;  ========================= Vector ===================

.org 0x0000
jmp Reset;

;**** Interrupt Vectors ****

JMP INT_TIDAK_TERPAKAI;		= 0x0002	; External Interrupt Request 0
JMP INT_TIDAK_TERPAKAI;		= 0x0004	; External Interrupt Request 1
JMP INT_TIDAK_TERPAKAI;		= 0x0006	; External Interrupt Request 2
JMP INT_TIDAK_TERPAKAI	;	= 0x0008	; External Interrupt Request 3

JMP INT_TIDAK_TERPAKAI	;	= 0x000a	; External Interrupt Request 4
JMP INT_TIDAK_TERPAKAI	;	= 0x000c	; External Interrupt Request 5
JMP INT_TIDAK_TERPAKAI	;	= 0x000e	; External Interrupt Request 6
JMP INT_TIDAK_TERPAKAI	;	= 0x0010	; External Interrupt Request 7
jmp	IRQ_Timer_1ms;			= 0x0012	; Timer/Counter2 Compare Match
JMP INT_TIDAK_TERPAKAI	;	= 0x0014	; Timer/Counter2 Overflow
JMP INT_TIDAK_TERPAKAI	;	= 0x0016	; Timer/Counter1 Capture Event



JMP INT_TIDAK_TERPAKAI	;	= 0x0018	; Timer/Counter1 Compare Match A
JMP INT_TIDAK_TERPAKAI	;	= 0x001a	; Timer/Counter Compare Match B
JMP INT_TIDAK_TERPAKAI	;	= 0x001c	; Timer/Counter1 Overflow
jmp INT_TIDAK_TERPAKAI	;	= 0x001e	; Timer/Counter0 Compare Match
JMP INT_TIDAK_TERPAKAI	;	= 0x0020	; Timer/Counter0 Overflow
JMP INT_TIDAK_TERPAKAI	;	= 0x0022	; SPI Serial Transfer Complete
jmp	INT_TIDAK_TERPAKAI	;	= 0x0024	; USART0, Rx Complete
JMP INT_TIDAK_TERPAKAI	;	= 0x0026	; USART0 Data Register Empty
JMP INT_TIDAK_TERPAKAI	;	= 0x0028	; USART0, Tx Complete
JMP INT_TIDAK_TERPAKAI	;	= 0x002a	; ADC Conversion Complete
JMP INT_TIDAK_TERPAKAI	;	= 0x002c	; EEPROM Ready
JMP INT_TIDAK_TERPAKAI	;	= 0x002e	; Analog Comparator
JMP INT_TIDAK_TERPAKAI	;	= 0x0030	; Timer/Counter1 Compare Match C
JMP INT_TIDAK_TERPAKAI	;	= 0x0032	; Timer/Counter3 Capture Event
JMP INT_TIDAK_TERPAKAI	;	= 0x0034	; Timer/Counter3 Compare Match A



JMP INT_TIDAK_TERPAKAI	;	= 0x0036	; Timer/Counter3 Compare Match B
JMP INT_TIDAK_TERPAKAI	;	= 0x0038	; Timer/Counter3 Compare Match C
JMP INT_TIDAK_TERPAKAI	;	= 0x003a	; Timer/Counter3 Overflow
JMP INT_TIDAK_TERPAKAI	;	= 0x003c	; USART1, Rx Complete
JMP INT_TIDAK_TERPAKAI	;	= 0x003e	; USART1, Data Register Empty
JMP INT_TIDAK_TERPAKAI	;	= 0x0040	; USART1, Tx Complete
JMP i2c_intr			;	= 0x0042	; 2-wire Serial Interface
JMP INT_TIDAK_TERPAKAI	;	= 0x0044	; Store Program Memory Read


   ;  ========================= Mulai Dari sini ===================
   .org 0x0060
reset:

;testasaja:
;rjmp testasaja

clr reg_zero
cli


" + code.CrLF + " ; == Vector ===";
        }
        /// <summary>
        /// Builds the shorter vector table of the 328 build. Here Timer2 Compare A sits at 0x000E
        /// and the two-wire interface at 0x0030, so the same two handler names are reached from
        /// different slots. This block also ends in the reset preamble that Setting_awal continues.
        /// </summary>
        public static string Vector328()
        {
            // The table is written as two concatenated verbatim literals with nothing inserted
            // between them, so the output is one continuous table.
            return code.CrLF + " ; == Vector ===" + @"

;  ========================= Vector ===================

;.org 0x0000;
.org 0x0000
	jmp Reset;
		JMP INT_TIDAK_TERPAKAI	; 0x0002 External Interrupt Request 0

" +
@"
		JMP INT_TIDAK_TERPAKAI	; 0x0004 External Interrupt Request 1;
		JMP INT_TIDAK_TERPAKAI	; 0x0006 Pin Change Interrupt Request 0
		JMP INT_TIDAK_TERPAKAI	; 0x0008 Pin Change Interrupt Request 0
		JMP INT_TIDAK_TERPAKAI	; 0x000A Pin Change Interrupt Request 1
		JMP INT_TIDAK_TERPAKAI	; 0x000C Watchdog Time-out Interrupt
		jmp	IRQ_Timer_1ms	; 0x000E Timer2 Compare A Handler
		JMP INT_TIDAK_TERPAKAI	; 0x0010 Timer/Counter2 Compare Match B
 		JMP INT_TIDAK_TERPAKAI	; 0x0012 Timer/Counter2 Overflow
 		JMP INT_TIDAK_TERPAKAI	; 0x0014 Timer/Counter1 Capture Event
		JMP INT_TIDAK_TERPAKAI	; 0x0016 Timer/Counter1 Compare Match A
		JMP INT_TIDAK_TERPAKAI	; 0x0018 Timer/Counter1 Compare Match B
		JMP INT_TIDAK_TERPAKAI	; 0x001A Timer/Counter1 Overflow
		jmp INT_TIDAK_TERPAKAI	; 0x001C TimerCounter0 Compare Match A
 		JMP INT_TIDAK_TERPAKAI	; 0x001E TimerCounter0 Compare Match B
 		JMP INT_TIDAK_TERPAKAI	; 0x0020 Timer/Couner0 Overflow
 		JMP INT_TIDAK_TERPAKAI	; 0x0022 SPI Serial Transfer Complete
		jmp	INT_TIDAK_TERPAKAI	; 0x0024 USART Rx Complete
 		JMP INT_TIDAK_TERPAKAI	; 0x0026 USART, Data Register Empty
 		JMP INT_TIDAK_TERPAKAI	; 0x0028 USART Tx Complet
 		JMP INT_TIDAK_TERPAKAI	; 0x002A ADC Conversion Complete
		JMP INT_TIDAK_TERPAKAI	; 0x002C EEPROM Ready
 		JMP INT_TIDAK_TERPAKAI	; 0x002E Analog Comparator
 		JMP i2c_intr			; 0x0030 Two-wire Serial Interface
 		JMP INT_TIDAK_TERPAKAI	; 0x0032 Store Program Memory Read


   ;  ========================= Mulai Dari sini ===================
   .org 0x0060
reset:

clr reg_zero
cli

" + code.CrLF + " ; == Vector ===";
        }
        /// <summary>
        /// Builds the start-up code that runs right after the reset preamble. It sets up the stack,
        /// clears SRAM, starts the TWI slave, configures the Timer2 tick and zeroes the ADC
        /// pointer, in that order.
        /// </summary>
        public static string Setting_awal()
        {
            string hasil = string.Empty;
            hasil += code.CrLF + " ; == Setting_awal ===";
            // The stack pointer is loaded before call i2c_init_slave because the call pushes its
            // return address onto that stack. The clear loop stores reg_zero from Z = 0x0100 while
            // sbiw counts Y down from 0x05FF and ends the loop when Y reaches zero. That zeroes
            // 0x05FF bytes, 0x0100 through 0x05FE, so the I2C page at 0x0600 and the data_module
            // bytes at 0x0700 are outside the cleared range.
            hasil += @"

;  ========================= Setting awal ===================

; ----- Atur Memory Stack ---------

ldi ax1, LOW(RAMEND)
out SPL, ax1
ldi ax1, HIGH(RAMEND)
out SPH, ax1


;  ========================= Hapus SRAM ===================

ldi zl, 0x00
ldi zh, 0x01
ldi yl, 0xFF
ldi yh, 0x05
loop_clear_ram:
st z+,  reg_zero
sbiw yl, 1
brne loop_clear_ram


; ----- Atur TWI  ---------
call	i2c_init_slave		; init I2C interface as a Slave

; ----- Atur Baudrate serial ---------

";
// MCU == 128 selects the 128 build's register names; any other value gets the 328 form. Both run
// Timer2 in CTC mode with a 1024 prescaler and compare value 0x9B, so the timer restarts after 156
// counts. At 16 MHz that is 16,000,000 / 1024 / 156 ≈ 100.2 interrupts a second, about 9.98 ms
// each, and each interrupt adds one to current_1ms.
if (Project.Hardware_Used.MCU == 128)
{

    // The 128 build writes OCR2, TCCR2, TIMSK and TCNT2 with out because they lie in I/O space. In
    // TCCR2, WGM21 selects CTC and CS22|CS20 selects the 1024 prescaler. TIMSK is written as a
    // whole byte, so every other timer interrupt enable bit in it ends up cleared.
    hasil += @"

; ----- Atur Timer 2 (8 bit) ---------


ldi ax1,0x9B ; 10 ms 
out OCR2, ax1; OCR0A

ldi ax1,(1<<WGM21)|(1<<cs22) |(1<<cs20); prescale 1024 
out tccr2, ax1

ldi ax1,(0<<OCIE0)|(1<<OCIE2) ; Interupt mode, 
out timsk, ax1; TMISK0

out TCNT2, reg_zero

";
}
else
{
    // The 328 build uses sts because these registers lie in extended I/O space. The value 2 in
    // TCCR2A sets WGM21 for CTC, and the clock bits live in TCCR2B, where CS22|CS21|CS20 selects
    // 1024. The enable bit is OCIE2A, which matches the Timer2 Compare A slot at 0x000E in
    // Vector328.
    hasil += @"

; ----- Atur Timer 2 (8 bit) ---------

ldi ax1,0x9B ; 10 ms 
sts OCR2A, ax1; OCR0A

ldi ax1,2 ; CTC mode
sts tccr2a, ax1

ldi ax1,(1<<cs22)|(1<<cs21)|(1<<cs20) ; prescale 1024 
sts tccr2b, ax1

ldi ax1,(1<<OCIE2A) ; Interupt mode, 
sts timsk2, ax1; 

sts TCNT2, reg_zero




";
}
            // Rutin_Analog uses ADC_Pointer as a slot index and only wraps values of 8 or more
            // back to 0, so the index has to start inside 0..7.
            hasil += @"
sts ADC_Pointer, reg_zero



";
            hasil += code.CrLF + " ; == selesai setting_awal ===";
            return hasil;
        }
        /// <summary>
        /// Emits the watchdog setup for the 128 build through ac1.
        /// </summary>
        public static string WDT_Mega_Seting()
        {
            // The first out writes WDCE together with WDE, which opens the short timed window in
            // which protected watchdog bits may change. The following writes set the prescaler to
            // WDP2|WDP1, first with WDE clear and then with WDE set. WDTCR lies in I/O space here,
            // so out reaches it; ac1 is overwritten.
            return string.Empty + @"
ldi ac1,(1<<WDP2)|(1<<WDP1)|(1<<WDE)|(1<<WDCE); 1.45 detik
out WDTCR, ac1; set WDTOE and WDE
nop;
nop;
ldi ac1,(1<<WDP2)|(1<<WDP1); 1.45 detik
out WDTCR, ac1; set WDTOE and WDE

ldi ac1,(1<<WDP2)|(1<<WDP1)|(1<<WDE); 1.45 detik
out WDTCR, ac1; set WDTOE and WDE

";
        }
        /// <summary>
        /// Emits the 328 build's watchdog sequence on WDTCSR, which lies in extended I/O space and
        /// so is read with lds and written with sts.
        /// </summary>
        public static string WDT_Nano_Seting()
        {
            // cli and wdr come first so that neither an interrupt nor a pending time-out can split
            // the timed writes that follow. One WDCE|WDE window turns the watchdog off. A second
            // window then writes WDE|WDP2|WDP0 with WDCE clear, which re-enables it in reset mode
            // with the prescaler given in the comment.
            return string.Empty + @"
cli
; Reset WDT
wdr
; Clear WDRF in MCUSR
in ac1, MCUSR
andi ac1, (0xff & (0<<WDRF))
out MCUSR, r16
; Write logical one to WDCE and WDE
; Keep old prescaler setting to prevent unintentional time-out
lds ac1, WDTCSR
ori ac1, (1<<WDCE) | (1<<WDE)
sts WDTCSR, r16
; Turn off WDT
ldi ac1, (0<<WDE)
sts WDTCSR, ac1

; Start timed sequence
lds ac1, WDTCSR
ori ac1, (1<<WDCE) | (1<<WDE)
sts WDTCSR, ac1
; -- Got four cycles to set the new values from here -
; Set new prescaler(time-out) value = 64K cycles (~0.5 s)
ldi ac1, (1<<WDE) | (1<<WDP2) | (1<<WDP0)
sts WDTCSR, ac1
; -- Finished setting new values, used 2 cycles -
; Turn on global interrupt







";
        }

        /// <summary>
        /// A main-loop step for the eight-bytes-out, four-bytes-in exchange. It seals
        /// data_module1..6 with a CRC and copies eight bytes into i2c_buffer_out for the TWI
        /// handler to send. It then takes four bytes from i2c_buffer_in and checks their CRC,
        /// jumping to main on a mismatch and falling through at lanjut otherwise. It defines
        /// save_output_pin, Xselesai_baca_module_PLC and lanjut, so only one main_code variant can
        /// appear in a program.
        /// </summary>
        public static string main_code_megaV2()
        {
            // With H = 7 and L = 0, Update_CRC starts at data_module1 and a count of 6 covers
            // data_module1..6. CRC_Hasil_Hi goes to data_module7 and CRC_Hasil_Lo to data_module8,
            // so the master receives the high CRC byte first. i2c_buffer_out_cnt is set to 8 only
            // when it reads zero; ii_skipB8 keeps sending while i2c_xmit_cnt is below that count.
            // The received bytes are already in data_module1..4 before the check, which hashes
            // data_module1..2 and compares the result with data_module3 and data_module4.
            return code.CrLF + "; == main_code_megaV2 ===" + @"

ldi ac1,6
	sts CRC_Jumlah_Data, ac1
	ldi ac1, 7
	sts CRC_ALAMAT_DATA_H, ac1
	sts CRC_ALAMAT_DATA_L, reg_zero

	call Update_CRC

	lds ac1, CRC_Hasil_Hi
	sts data_module7 ,ac1 
					
	lds ac1, CRC_Hasil_Lo
	sts data_module8, ac1

				ldi		XL, LOW(i2c_buffer_out)
				ldi		XH, HIGH(i2c_buffer_out)

				lds		ac1, data_module1 ; S1-S8	
				st		X+, ac1
				
				lds		ac1, data_module2 ; S9-S16		
				st		X+, ac1	
				
				lds		ac1, data_module3 ; A1 Low		
				st		X+, ac1
				
				lds		ac1, data_module4 ; A1 High				
				st		X+, ac1
				
				lds		ac1, data_module5 ; A2 Low				
				st		X+, ac1
				
				lds		ac1, data_module6	; A2 High			
				st		X+, ac1
				
				lds		ac1, data_module7	; CRC		
				st		X+, ac1
				
				lds		ac1, data_module8	; CRC		
				st		X+, ac1

				lds		ac1, i2c_buffer_out_cnt
				tst		ac1							; check if output sent
				brne	save_output_pin

				ldi		ac1, 8
				sts		i2c_buffer_out_cnt, ac1		; reset count



save_output_pin:


				ldi		XL, LOW(i2c_buffer_in)
				ldi		XH, HIGH(i2c_buffer_in)

				ld ac1, X+
				sts data_module1 ,ac1 
								
				ld ac1, X+
				sts data_module2 ,ac1 
				
				ld ac1, X+
				sts data_module3 ,ac1 
				
				ld ac1, X+
				sts data_module4 ,ac1 
				
				
				ldi ac1,2
				sts CRC_Jumlah_Data, ac1
				ldi ac1, 7
				sts CRC_ALAMAT_DATA_H, ac1
				sts CRC_ALAMAT_DATA_L, reg_zero

				call Update_CRC

						lds ax1, CRC_Hasil_Hi
						lds ax2, data_module3
						cp ax1,ax2
						brne Xselesai_baca_module_PLC

						lds ax1, CRC_Hasil_Lo
						lds ax2, data_module4
						cp ax1,ax2
						brne Xselesai_baca_module_PLC

			jmp lanjut
			Xselesai_baca_module_PLC:
			jmp main

			lanjut:	

" + code.CrLF + " ; == main mega V.2 full ===";
        }

        /// <summary>
        /// Returns the same assembly as main_code_megaV2 apart from the opening marker. A change to
        /// the frame layout in one has to be repeated in the other for the two to produce the same
        /// frames.
        /// </summary>
        public static string main_code_mega()
        {
            // The frame sent is data_module1, data_module2, the two analog values low byte first,
            // then CRC high and CRC low. The frame accepted is two data bytes followed by their
            // CRC high and low. The first four bytes of i2c_buffer_in are read without looking at
            // i2c_buffer_in_cnt or i2c_status, so only the CRC comparison decides whether
            // execution continues at lanjut.
            return code.CrLF + "; == main_code_megaV3 standard ===" + @"

ldi ac1,6
	sts CRC_Jumlah_Data, ac1
	ldi ac1, 7
	sts CRC_ALAMAT_DATA_H, ac1
	sts CRC_ALAMAT_DATA_L, reg_zero

	call Update_CRC

	lds ac1, CRC_Hasil_Hi
	sts data_module7 ,ac1 
					
	lds ac1, CRC_Hasil_Lo
	sts data_module8, ac1

				ldi		XL, LOW(i2c_buffer_out)
				ldi		XH, HIGH(i2c_buffer_out)

				lds		ac1, data_module1 ; S1-S8	
				st		X+, ac1
				
				lds		ac1, data_module2 ; S9-S16		
				st		X+, ac1	
				
				lds		ac1, data_module3 ; A1 Low		
				st		X+, ac1
				
				lds		ac1, data_module4 ; A1 High				
				st		X+, ac1
				
				lds		ac1, data_module5 ; A2 Low				
				st		X+, ac1
				
				lds		ac1, data_module6	; A2 High			
				st		X+, ac1
				
				lds		ac1, data_module7	; CRC		
				st		X+, ac1
				
				lds		ac1, data_module8	; CRC		
				st		X+, ac1

				lds		ac1, i2c_buffer_out_cnt
				tst		ac1							; check if output sent
				brne	save_output_pin

				ldi		ac1, 8
				sts		i2c_buffer_out_cnt, ac1		; reset count



save_output_pin:


				ldi		XL, LOW(i2c_buffer_in)
				ldi		XH, HIGH(i2c_buffer_in)

				ld ac1, X+
				sts data_module1 ,ac1 
								
				ld ac1, X+
				sts data_module2 ,ac1 
				
				ld ac1, X+
				sts data_module3 ,ac1 
				
				ld ac1, X+
				sts data_module4 ,ac1 
				
				
				ldi ac1,2
				sts CRC_Jumlah_Data, ac1
				ldi ac1, 7
				sts CRC_ALAMAT_DATA_H, ac1
				sts CRC_ALAMAT_DATA_L, reg_zero

				call Update_CRC

						lds ax1, CRC_Hasil_Hi
						lds ax2, data_module3
						cp ax1,ax2
						brne Xselesai_baca_module_PLC

						lds ax1, CRC_Hasil_Lo
						lds ax2, data_module4
						cp ax1,ax2
						brne Xselesai_baca_module_PLC

			jmp lanjut
			Xselesai_baca_module_PLC:
			jmp main

			lanjut:	

" + code.CrLF + " ; == main mega V.2 full ===";
        }
        /// <summary>
        /// A seven-byte variant with one digital byte. It sends data_module1, two analog values low
        /// byte first in data_module2..5, and the CRC of those five bytes, high byte in
        /// data_module6 and low byte in data_module7; an empty count is reset to 7. Incoming frames
        /// are three bytes: one data byte followed by its CRC, checked against data_module2 (high)
        /// and data_module3 (low).
        /// </summary>
        public static string main_code_megaV2_slim()
        {
            // The incoming check calls Update_CRC with a count of 1, so the CRC covers
            // data_module1 alone. A master must therefore follow its single data byte with the CRC
            // Update_CRC gives for that one byte, high byte first.
            return code.CrLF + "; == main_code_megaV2_slim ===" + @"

	ldi ac1,5
	sts CRC_Jumlah_Data, ac1
	ldi ac1, 7
	sts CRC_ALAMAT_DATA_H, ac1
	sts CRC_ALAMAT_DATA_L, reg_zero

	call Update_CRC

	lds ac1, CRC_Hasil_Hi
	sts data_module6 ,ac1 
					
	lds ac1, CRC_Hasil_Lo
	sts data_module7, ac1

				ldi		XL, LOW(i2c_buffer_out)
				ldi		XH, HIGH(i2c_buffer_out)

				lds		ac1, data_module1 ; S1-S8	
				st		X+, ac1	
				
				lds		ac1, data_module2 ; A1 Low		
				st		X+, ac1
				
				lds		ac1, data_module3 ; A1 High				
				st		X+, ac1
				
				lds		ac1, data_module4 ; A2 Low				
				st		X+, ac1
				
				lds		ac1, data_module5	; A2 High			
				st		X+, ac1
				
				lds		ac1, data_module6	; CRC		
				st		X+, ac1
				
				lds		ac1, data_module7	; CRC		
				st		X+, ac1

				lds		ac1, i2c_buffer_out_cnt
				tst		ac1							; check if output sent
				brne	save_output_pin

				ldi		ac1, 7
				sts		i2c_buffer_out_cnt, ac1		; reset count



save_output_pin:


				ldi		XL, LOW(i2c_buffer_in)
				ldi		XH, HIGH(i2c_buffer_in)

				ld ac1, X+
				sts data_module1 ,ac1 
								
				ld ac1, X+
				sts data_module2 ,ac1 
				
				ld ac1, X+
				sts data_module3 ,ac1 
							
				
				ldi ac1,1
				sts CRC_Jumlah_Data, ac1
				ldi ac1, 7
				sts CRC_ALAMAT_DATA_H, ac1
				sts CRC_ALAMAT_DATA_L, reg_zero

				call Update_CRC

						lds ax1, CRC_Hasil_Hi
						lds ax2, data_module2
						cp ax1,ax2
						brne Xselesai_baca_module_PLC

						lds ax1, CRC_Hasil_Lo
						lds ax2, data_module3
						cp ax1,ax2
						brne Xselesai_baca_module_PLC

			jmp lanjut
			Xselesai_baca_module_PLC:
			jmp main

			lanjut:	

" + code.CrLF + " ; == main mega slim ===";
        }
        /// <summary>
        /// Returns the same seven-bytes-out, three-bytes-in assembly as main_code_megaV2_slim; only
        /// the opening and closing marker comments differ.
        /// </summary>
        public static string main_code_nano_V5()
        {
            // On a CRC mismatch, jmp main skips everything placed after lanjut for that pass. The
            // three received bytes have already been copied into data_module1..3 by then.
            return code.CrLF + "; == main_code_nano_V5 ===" + @"

	ldi ac1,5
	sts CRC_Jumlah_Data, ac1
	ldi ac1, 7
	sts CRC_ALAMAT_DATA_H, ac1
	sts CRC_ALAMAT_DATA_L, reg_zero

	call Update_CRC

	lds ac1, CRC_Hasil_Hi
	sts data_module6 ,ac1 
					
	lds ac1, CRC_Hasil_Lo
	sts data_module7, ac1

				ldi		XL, LOW(i2c_buffer_out)
				ldi		XH, HIGH(i2c_buffer_out)

				lds		ac1, data_module1 ; S1-S8	
				st		X+, ac1	
				
				lds		ac1, data_module2 ; A1 Low		
				st		X+, ac1
				
				lds		ac1, data_module3 ; A1 High				
				st		X+, ac1
				
				lds		ac1, data_module4 ; A2 Low				
				st		X+, ac1
				
				lds		ac1, data_module5	; A2 High			
				st		X+, ac1
				
				lds		ac1, data_module6	; CRC		
				st		X+, ac1
				
				lds		ac1, data_module7	; CRC		
				st		X+, ac1

				lds		ac1, i2c_buffer_out_cnt
				tst		ac1							; check if output sent
				brne	save_output_pin

				ldi		ac1, 7
				sts		i2c_buffer_out_cnt, ac1		; reset count



save_output_pin:


				ldi		XL, LOW(i2c_buffer_in)
				ldi		XH, HIGH(i2c_buffer_in)

				ld ac1, X+
				sts data_module1 ,ac1 
								
				ld ac1, X+
				sts data_module2 ,ac1 
				
				ld ac1, X+
				sts data_module3 ,ac1 
							
				
				ldi ac1,1
				sts CRC_Jumlah_Data, ac1
				ldi ac1, 7
				sts CRC_ALAMAT_DATA_H, ac1
				sts CRC_ALAMAT_DATA_L, reg_zero

				call Update_CRC

						lds ax1, CRC_Hasil_Hi
						lds ax2, data_module2
						cp ax1,ax2
						brne Xselesai_baca_module_PLC

						lds ax1, CRC_Hasil_Lo
						lds ax2, data_module3
						cp ax1,ax2
						brne Xselesai_baca_module_PLC

			jmp lanjut
			Xselesai_baca_module_PLC:
			jmp main

			lanjut:	

" + code.CrLF + " ; == main nano v.5 ===";
        }

        /// <summary>
        /// Builds the run-time routines for the 128 build, where the ADC registers are used with
        /// in/out. i2c_init_slave loads TWBR with 0x0C and a prescaler of 1, giving 16 MHz / (16 +
        /// 2·12) = 400 kHz as its comment says. TWAR holds SLAVE_ADRS shifted left with bit 0
        /// (TWGCE) set, so general calls are acknowledged too. i2c_status is set to idle before
        /// TWIE is turned on, so the first interrupt sees a defined state.
        /// </summary>
        public static string rutin_modul128()
        {
            // Rutin_Analog converts two channels at ADC prescaler 128 and keeps each channel's
            // last eight samples in ADC_Data. Slots for the first channel sit at 0x0200 + 120 +
            // 2·ADC_Pointer (0x0278..0x0286) and for the second at +136 (0x0288..0x0296). Each
            // pass replaces one slot, adjusts the running total by new minus old, and stores
            // total/8 using three LSR/ROR pairs. ADCL is read before ADCH, as the hardware
            // requires. Example: all slots at 500 and a new sample of 540 give 4040, so the value
            // is 505. Eight 10-bit samples sum to at most 8184.
            return code.CrLF + "; == Rutin ===" + @"

i2c_init_slave:
    ;ldi 	ac1,0x48   ;  100 kHz
	ldi		ac1, 0x0C  ;  400 kHz
	sts		TWBR, ac1

	ldi		ac1, 0			; Prescale TWPS1:0 = 00 .. 4^0 = 1
	sts		TWSR, ac1

	ldi		ac1, (SLAVE_ADRS<<1)|0x01
	sts		TWAR, ac1					; set Slave address
;	clr		ac1
;	sts		TWAMR,ac1					; enforce address compare..1's disable bit check.

	ldi		ac1, (1<<TWEN)|(0<<TWIE)|(0<<TWINT)|(0<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	sts		TWCR, ac1

	ldi		ac1, I2C_STATUS_IDLE
	sts		i2c_status, ac1

	ldi		ac1, (1<<TWEN)|(1<<TWIE)|(1<<TWINT)|(1<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	sts		TWCR, ac1
ret

 ; == Analog ===
Rutin_Analog:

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

		ld ax3,Y
		ldd ax4, Y+1

		in  ac3,ADCL
		in  ac4,ADCH

	;	ldi ac3,212
	;	ldi ac4,0


		st Y,ac3 
		std Y+1,ac4

		lds ax1,ADC6_TotalL
		lds ax2,ADC6_TotalH
		add ax1,ac3
		adc ax2,ac4
		sub	ax1,ax3
		sbc ax2,ax4


	;	ldi ax1,8
	;	ldi ax2,8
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

		ld ax3,Y
		ldd ax4, Y+1

		in  ac3,ADCL
		in  ac4,ADCH
		;andi ac4,0B000000011

	;	ldi ac3,2
	;	ldi ac4,0


		st Y,ac3 
		std Y+1,ac4

		lds ax1,ADC7_TotalL
		lds ax2,ADC7_TotalH
		add ax1,ac3
		adc ax2,ac4
		sub	ax1,ax3
		sbc ax2,ax4

	;	ldi ax1,32
	;	ldi ax2,0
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

		lds ax3,ADC6_TotalL
		lds ax4,ADC6_TotalH

		LSR ax4          ;Divide by 2
        ROR ax3          ;Shift Carry Flag to R0
        LSR ax4          ;Divide by 4 (2x2)
        ROR ax3          ;Shift Carry Flag into R0
        LSR ax4          ;Divide by 8 (2x2x2)
        ROR ax3          ;Shift Carry Flag into R0

		sts ADC6_NilaiL, ax3
		sts ADC6_NilaiH, ax4



		
		lds ax3,ADC7_TotalL
		lds ax4,ADC7_TotalH

        LSR ax4          ;Divide by 2
        ROR ax3          ;Shift Carry Flag to R0
        LSR ax4          ;Divide by 4 (2x2)
        ROR ax3          ;Shift Carry Flag into R0
        LSR ax4          ;Divide by 8 (2x2x2)
        ROR ax3          ;Shift Carry Flag into R0

		sts ADC7_NilaiL, ax3
		sts ADC7_NilaiH, ax4
		

selesai_ADC:

;ldi ac3,1
;ldi ac4,2
;		sts data_module4, ac4 ; H
;		sts data_module3, ac3 ; L
;ldi ac3,3
;ldi ac4,4
;		sts data_module6, ac4; H
;		sts data_module5, ac3; L

;lds ax1, ADC7_NilaiH
;sts $040A, ax1
;lds ax1, ADC7_NilaiL
;sts $040B, ax1
;lds ax1,ADC6_NilaiH 
;sts $0408, ax1
;lds ax1, ADC6_NilaiL
;sts $0409, ax1
ret


IRQ_Timer_1ms:
	push ax1      ; simpan global registers ke stack
	in ax1, SREG  ; simpan SREG
	push ax1      ; 


	lds ax1, current_1ms
	inc ax1
	sts current_1ms, ax1
	pop ax1       ; 
	out SREG, ax1 ; kembalikan nilai SREG
	pop ax1       ; kembalikan nilai global registers
reti


ii_skip80e:
	rjmp	ii_skip80
ii_skip88e:
	rjmp	ii_skip88
ii_skip90e:
	rjmp	ii_skip90
ii_skip98e:
	rjmp	ii_skip98
ii_skipA0e:
	rjmp	ii_skipA0
ii_skipA8e:
	rjmp	ii_skipA8
ii_skipB0e:
	rjmp	ii_skipB0
ii_skipB8e:
	rjmp	ii_skipB8
ii_skipC0e:
	rjmp	ii_skipC0
ii_skipC8e:
	rjmp	ii_skipC8
	
i2c_intr:
; Save SREG
	push	R0
	in		R0, SREG
	push	R0
;
	push	ac1
	push	ac2

	

;
	lds		ac1, TWSR				; get status
	andi	ac1, 0xF8				; mask out bits
; Receive data from Master
	cpi		ac1, TWI_SRX_ADR_ACK 				; alamat slaveyg sesuai + W  diterima dan ACK sudah dikirim balik
	breq	ii_skip60
	cpi		ac1, TWI_SRX_ADR_ACK_M_ARB_LOST		; Own SLA+W has been received; ACK has been returned
	breq	ii_skip68
	cpi		ac1, TWI_SRX_GEN_ACK				; General call address has been received; ACK has been returned
	breq	ii_skip70
	cpi		ac1, TWI_SRX_GEN_ACK_M_ARB_LOST
	breq	ii_skip78
	cpi		ac1, TWI_SRX_ADR_DATA_ACK
	breq	ii_skip80e
	cpi		ac1, TWI_SRX_ADR_DATA_NACK
	breq	ii_skip88e
	cpi		ac1, TWI_SRX_GEN_DATA_ACK
	breq	ii_skip90e
	cpi		ac1, TWI_SRX_GEN_DATA_NACK
	breq	ii_skip98e
	cpi		ac1, TWI_SRX_STOP_RESTART
	breq	ii_skipA0e
; Send data to Master
	cpi		ac1, TWI_STX_ADR_ACK
	breq	ii_skipA8e
	cpi		ac1, TWI_STX_ADR_ACK_M_ARB_LOST
	breq	ii_skipB0e
	cpi		ac1, TWI_STX_DATA_ACK
	breq	ii_skipB8e
	cpi		ac1, TWI_STX_DATA_NACK
	breq	ii_skipC0e
	cpi		ac1, TWI_STX_DATA_ACK_LAST_BYTE
	breq	ii_skipC8e
;
	rjmp	ii_reset_intr			; Unknown Status byte.
;
ii_skip60:
; Own SLA+W has been received; ACK has been returned. Expect to receive data.
; alamat slave yg sesuai diterima dan ACK sudah dikirim balik, tinggal nunggu data

	ldi		ac1, LOW(i2c_buffer_in)
	sts		in_XL,ac1
	ldi		ac1, HIGH(i2c_buffer_in)
	sts		in_XH, ac1
	
	; track number of bytes received.
	; reset counter jumlah data yang akan dibaca master
	sts		i2c_buffer_in_cnt, reg_zero	 
	ldi		ac1, I2C_ERROR_NONE  		; tanda error juga di reset
	sts		i2c_error, ac1				; clear errors
	ldi		ac1, I2C_STATUS_RECEIVING   ; status proses diubah menjadi menerima data
	sts		i2c_status, ac1				; set status as RECV
	rjmp	ii_reset_intr
;
ii_skip68:
; Own SLA+W has been received; ACK has been returned. ARB lost.
	rjmp	ii_reset_intr
;
ii_skip70:
; General call address has been received; ACK has been returned
; A General 00 address has been received..IGNORE
ii_skip78:
; not Supported
	rjmp	ii_reset_intr

ii_skip80:
; Previously addressed with own SLA+W; data received; ACK has been returned
	lds		ac2, TWDR			; get data
; check for overflow
	lds		ac1, i2c_buffer_in_cnt
	cpi		ac1, I2C_BUFFER_SIZE
	brlt	ii_skip81
; no..error OV
	ldi		ac1, I2C_ERROR_OV
	sts		i2c_error, ac1
	rjmp	ii_reset_intr				; EXIT
;
ii_skip81:
; Save data to i2c_buffer_in
	push	XL
	push	XH
;
	inc		ac1							; add 1 to count
	sts		i2c_buffer_in_cnt, ac1
;
	lds		XL, in_XL
	lds		XH, in_XH
	st		X+, ac2						; save data to buffer
	sts		in_XL, XL
	sts		in_XH, XH
;
	pop		XH
	pop		XL
; TWI Interface enabled, Enable TWI Interupt and clear the flag to send byte, Send ACK after next reception
	rjmp	ii_reset_intr
;
ii_skip88:
; Previously addressed with own SLA+W; data has been received; NOT ACK has been returned
; Slave no longer addressed.
	rjmp	ii_skip80					; save data
;
ii_skip90:
; General address data has been received; ACK has been returned
ii_skip98:
; not Supported
	rjmp	ii_reset_intr
;
ii_skipA0:
; A STOP condition or repeated START condition has been received while still addressed as Slave
; Enter not addressed mode and listen to address match, Enable TWI-interface and release TWI pins,
	lds		ac1, i2c_status
	cpi		ac1, I2C_STATUS_RECEIVING
	breq	ii_skipA1
	ldi		ac1, I2C_STATUS_IDLE
	sts		i2c_status, ac1
	rjmp	ii_reset_intr
;
ii_skipA1:
	ldi		ac1, I2C_STATUS_MSG_RCVD
	sts		i2c_status, r16
; Turn OFF interface
	ldi		ac1, (1<<TWEN)|(0<<TWIE)|(0<<TWINT)|(0<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	sts		TWCR, ac1
; To restart call i2c_slave_init. Enable interrupt and clear the flag, Wait for new address match.
	rjmp	ii_reset_intr
;
ii_skipA8:
; SLA+R has been received; ACK has been returned. Setup to send data.
	push	XL
	push	XH
;
	ldi		XL, LOW(i2c_buffer_out)
	ldi		XH, HIGH(i2c_buffer_out)
	ld		ac1, X+
	sts		TWDR, ac1							; load output data.
; TWI Interface enabled, enable TWI Interupt, and clear the flag to send byte
	sts		out_XL, XL
	sts		out_XH, XH
;
	ldi		ac1, 1
	sts		i2c_xmit_cnt, R16					; track number of bytes sent.
;
	pop		XH
	pop		XL
;
	rjmp	ii_reset_intr
;
ii_skipB0:
	rjmp	ii_skipA8

ii_skipB8:
;Data byte in TWDR has been transmitted; ACK has been received. No STOP, so send next byte.
; check for data
	lds		ac1, i2c_xmit_cnt
	lds		ac2, i2c_buffer_out_cnt
	cp		ac1, ac2
	brge	ii_skipB9							; data available?..no, sent last byte.
;yes
	inc		ac1
	sts		i2c_xmit_cnt, ac1					; update the number of bytes sent.
;
	push	XL
	push	XH
;
	lds		XL, out_XL
	lds		XH, out_XH
	ld		ac1, X+
	sts		TWDR, ac1							; load output data.
; TWI Interface enabled, enable TWI Interupt, and clear the flag to send byte
	sts		out_XL, XL
	sts		out_XH, XH
;
	pop		XH
	pop		XL
; data sent.
ii_skipB9:
; TWI Interface enabled, enable TWI Interupt, and clear the flag to send byte
	rjmp	ii_reset_intr
;
ii_skipC0:
; Data byte in TWDR has been transmitted; NACK has been received as last byte.
ii_skipC8:
; last data byte sent..NACK -> End of expected data set. No more data expected in this request.
; Enable TWI-interface and release TWI pins, Keep interrupt enabled and clear the flag, Answer next address match
	rjmp	ii_reset_intr
;

ii_reset_intr:
	ldi		ac1, (1<<TWEN)|(1<<TWIE)|(1<<TWINT)|(1<<TWEA)|(0<<TWSTO)
	sts		TWCR,ac1
;
ii_exit:




	

	pop		ac2
	pop		ac1
; Restore SREG
	pop		R0
	out		SREG, R0
	pop		R0
;
	reti



" + Update_CRC() + Tunggu() + @"
 INT_TIDAK_TERPAKAI:	reti


alamat_atas:   .db     3,3,3,3,3,3,3,3,4,4,4,4,4,4,4,4,5,5,5,5,5,5,5,5
alamat_bawah:  .db     0,32,64,96,128,160,192,224,0,32,64,96,128,160,192,224,0,32,64,96,128,160,192,224



" + code.CrLF + " ; == rutin_modul ===";
        }

        /// <summary>
        /// Holds the same routines as rutin_modul128, but ADCSRA, ADMUX, ADCL and ADCH sit in
        /// extended I/O space here and are reached with lds/sts. This version also clears TWAMR so
        /// every address bit is compared, and it keeps the old sample in ac1/ac2 instead of
        /// ax3/ax4. A change to the TWI handler has to be made in both versions (the CRC, its
        /// tables and the wait loops are shared: Update_CRC, Tunggu).
        /// </summary>
        public static string rutin_modul328()
        {
            // i2c_intr dispatches on TWSR masked with 0xF8. Far targets beyond breq's reach of
            // about 64 words go through the ii_skip..e rjmp stubs. SLA+W resets the receive
            // pointer, count and error. Each data byte is stored while i2c_buffer_in_cnt is below
            // I2C_BUFFER_SIZE, so the 19th byte of a write sets I2C_ERROR_OV and is dropped. SLA+R
            // sends the first i2c_buffer_out byte, and ii_skipB8 sends the rest while i2c_xmit_cnt
            // is below i2c_buffer_out_cnt. Exits pass through ii_reset_intr, which sets TWINT to
            // release the bus and TWEA to acknowledge what comes next.
            return code.CrLF + "; == Rutin ===" + @"

i2c_init_slave:
    ;ldi 	ac1,0x48   ;  100 kHz
	ldi		ac1, 0x0C  ;  400 kHz
	sts		TWBR, ac1

	ldi		ac1, 0			; Prescale TWPS1:0 = 00 .. 4^0 = 1
	sts		TWSR, ac1

	ldi		ac1, (SLAVE_ADRS<<1)|0x01
	sts		TWAR, ac1					; set Slave address
	clr		ac1
	sts		TWAMR,ac1					; enforce address compare..1's disable bit check.

	ldi		ac1, (1<<TWEN)|(0<<TWIE)|(0<<TWINT)|(0<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	sts		TWCR, ac1

	ldi		ac1, I2C_STATUS_IDLE
	sts		i2c_status, ac1

	ldi		ac1, (1<<TWEN)|(1<<TWIE)|(1<<TWINT)|(1<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	sts		TWCR, ac1
ret

 ; == Analog ===
Rutin_Analog:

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

		;ldi ax1,32
		;ldi ax2,0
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

;ldi ac3,1
;ldi ac4,2
;		sts data_module4, ac4 ; H
;		sts data_module3, ac3 ; L
;ldi ac3,3
;ldi ac4,4
;		sts data_module6, ac4; H
;		sts data_module5, ac3; L

;lds ax1, ADC7_NilaiH
;sts $040A, ax1
;lds ax1, ADC7_NilaiL
;sts $040B, ax1
;lds ax1,ADC6_NilaiH 
;sts $0408, ax1
;lds ax1, ADC6_NilaiL
;sts $0409, ax1
ret


IRQ_Timer_1ms:
	push ax1      ; simpan global registers ke stack
	in ax1, SREG  ; simpan SREG
	push ax1      ; 


	lds ax1, current_1ms
	inc ax1
	sts current_1ms, ax1
	pop ax1       ; 
	out SREG, ax1 ; kembalikan nilai SREG
	pop ax1       ; kembalikan nilai global registers
reti


ii_skip80e:
	rjmp	ii_skip80
ii_skip88e:
	rjmp	ii_skip88
ii_skip90e:
	rjmp	ii_skip90
ii_skip98e:
	rjmp	ii_skip98
ii_skipA0e:
	rjmp	ii_skipA0
ii_skipA8e:
	rjmp	ii_skipA8
ii_skipB0e:
	rjmp	ii_skipB0
ii_skipB8e:
	rjmp	ii_skipB8
ii_skipC0e:
	rjmp	ii_skipC0
ii_skipC8e:
	rjmp	ii_skipC8
	
i2c_intr:
; Save SREG
	push	R0
	in		R0, SREG
	push	R0
;
	push	ac1
	push	ac2

	

;
	lds		ac1, TWSR				; get status
	andi	ac1, 0xF8				; mask out bits
; Receive data from Master
	cpi		ac1, TWI_SRX_ADR_ACK 				; alamat slaveyg sesuai + W  diterima dan ACK sudah dikirim balik
	breq	ii_skip60
	cpi		ac1, TWI_SRX_ADR_ACK_M_ARB_LOST		; Own SLA+W has been received; ACK has been returned
	breq	ii_skip68
	cpi		ac1, TWI_SRX_GEN_ACK				; General call address has been received; ACK has been returned
	breq	ii_skip70
	cpi		ac1, TWI_SRX_GEN_ACK_M_ARB_LOST
	breq	ii_skip78
	cpi		ac1, TWI_SRX_ADR_DATA_ACK
	breq	ii_skip80e
	cpi		ac1, TWI_SRX_ADR_DATA_NACK
	breq	ii_skip88e
	cpi		ac1, TWI_SRX_GEN_DATA_ACK
	breq	ii_skip90e
	cpi		ac1, TWI_SRX_GEN_DATA_NACK
	breq	ii_skip98e
	cpi		ac1, TWI_SRX_STOP_RESTART
	breq	ii_skipA0e
; Send data to Master
	cpi		ac1, TWI_STX_ADR_ACK
	breq	ii_skipA8e
	cpi		ac1, TWI_STX_ADR_ACK_M_ARB_LOST
	breq	ii_skipB0e
	cpi		ac1, TWI_STX_DATA_ACK
	breq	ii_skipB8e
	cpi		ac1, TWI_STX_DATA_NACK
	breq	ii_skipC0e
	cpi		ac1, TWI_STX_DATA_ACK_LAST_BYTE
	breq	ii_skipC8e
;
	rjmp	ii_reset_intr			; Unknown Status byte.
;
ii_skip60:
; Own SLA+W has been received; ACK has been returned. Expect to receive data.
; alamat slave yg sesuai diterima dan ACK sudah dikirim balik, tinggal nunggu data

	ldi		ac1, LOW(i2c_buffer_in)
	sts		in_XL,ac1
	ldi		ac1, HIGH(i2c_buffer_in)
	sts		in_XH, ac1
	
	; track number of bytes received.
	; reset counter jumlah data yang akan dibaca master
	sts		i2c_buffer_in_cnt, reg_zero	 
	ldi		ac1, I2C_ERROR_NONE  		; tanda error juga di reset
	sts		i2c_error, ac1				; clear errors
	ldi		ac1, I2C_STATUS_RECEIVING   ; status proses diubah menjadi menerima data
	sts		i2c_status, ac1				; set status as RECV
	rjmp	ii_reset_intr
;
ii_skip68:
; Own SLA+W has been received; ACK has been returned. ARB lost.
	rjmp	ii_reset_intr
;
ii_skip70:
; General call address has been received; ACK has been returned
; A General 00 address has been received..IGNORE
ii_skip78:
; not Supported
	rjmp	ii_reset_intr

ii_skip80:
; Previously addressed with own SLA+W; data received; ACK has been returned
	lds		ac2, TWDR			; get data
; check for overflow
	lds		ac1, i2c_buffer_in_cnt
	cpi		ac1, I2C_BUFFER_SIZE
	brlt	ii_skip81
; no..error OV
	ldi		ac1, I2C_ERROR_OV
	sts		i2c_error, ac1
	rjmp	ii_reset_intr				; EXIT
;
ii_skip81:
; Save data to i2c_buffer_in
	push	XL
	push	XH
;
	inc		ac1							; add 1 to count
	sts		i2c_buffer_in_cnt, ac1
;
	lds		XL, in_XL
	lds		XH, in_XH
	st		X+, ac2						; save data to buffer
	sts		in_XL, XL
	sts		in_XH, XH
;
	pop		XH
	pop		XL
; TWI Interface enabled, Enable TWI Interupt and clear the flag to send byte, Send ACK after next reception
	rjmp	ii_reset_intr
;
ii_skip88:
; Previously addressed with own SLA+W; data has been received; NOT ACK has been returned
; Slave no longer addressed.
	rjmp	ii_skip80					; save data
;
ii_skip90:
; General address data has been received; ACK has been returned
ii_skip98:
; not Supported
	rjmp	ii_reset_intr
;
ii_skipA0:
; A STOP condition or repeated START condition has been received while still addressed as Slave
; Enter not addressed mode and listen to address match, Enable TWI-interface and release TWI pins,
	lds		ac1, i2c_status
	cpi		ac1, I2C_STATUS_RECEIVING
	breq	ii_skipA1
	ldi		ac1, I2C_STATUS_IDLE
	sts		i2c_status, ac1
	rjmp	ii_reset_intr
;
ii_skipA1:
	ldi		ac1, I2C_STATUS_MSG_RCVD
	sts		i2c_status, r16
; Turn OFF interface
	ldi		ac1, (1<<TWEN)|(0<<TWIE)|(0<<TWINT)|(0<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	sts		TWCR, ac1
; To restart call i2c_slave_init. Enable interrupt and clear the flag, Wait for new address match.
	rjmp	ii_reset_intr
;
ii_skipA8:
; SLA+R has been received; ACK has been returned. Setup to send data.
	push	XL
	push	XH
;
	ldi		XL, LOW(i2c_buffer_out)
	ldi		XH, HIGH(i2c_buffer_out)
	ld		ac1, X+
	sts		TWDR, ac1							; load output data.
; TWI Interface enabled, enable TWI Interupt, and clear the flag to send byte
	sts		out_XL, XL
	sts		out_XH, XH
;
	ldi		ac1, 1
	sts		i2c_xmit_cnt, R16					; track number of bytes sent.
;
	pop		XH
	pop		XL
;
	rjmp	ii_reset_intr
;
ii_skipB0:
	rjmp	ii_skipA8

ii_skipB8:
;Data byte in TWDR has been transmitted; ACK has been received. No STOP, so send next byte.
; check for data
	lds		ac1, i2c_xmit_cnt
	lds		ac2, i2c_buffer_out_cnt
	cp		ac1, ac2
	brge	ii_skipB9							; data available?..no, sent last byte.
;yes
	inc		ac1
	sts		i2c_xmit_cnt, ac1					; update the number of bytes sent.
;
	push	XL
	push	XH
;
	lds		XL, out_XL
	lds		XH, out_XH
	ld		ac1, X+
	sts		TWDR, ac1							; load output data.
; TWI Interface enabled, enable TWI Interupt, and clear the flag to send byte
	sts		out_XL, XL
	sts		out_XH, XH
;
	pop		XH
	pop		XL
; data sent.
ii_skipB9:
; TWI Interface enabled, enable TWI Interupt, and clear the flag to send byte
	rjmp	ii_reset_intr
;
ii_skipC0:
; Data byte in TWDR has been transmitted; NACK has been received as last byte.
ii_skipC8:
; last data byte sent..NACK -> End of expected data set. No more data expected in this request.
; Enable TWI-interface and release TWI pins, Keep interrupt enabled and clear the flag, Answer next address match
	rjmp	ii_reset_intr
;

ii_reset_intr:
	ldi		ac1, (1<<TWEN)|(1<<TWIE)|(1<<TWINT)|(1<<TWEA)|(0<<TWSTO)
	sts		TWCR,ac1
;
ii_exit:




	

	pop		ac2
	pop		ac1
; Restore SREG
	pop		R0
	out		SREG, R0
	pop		R0
;
	reti



" + Update_CRC() + Tunggu() + @"
 INT_TIDAK_TERPAKAI:	reti


alamat_atas:   .db     3,3,3,3,3,3,3,3,4,4,4,4,4,4,4,4,5,5,5,5,5,5,5,5
alamat_bawah:  .db     0,32,64,96,128,160,192,224,0,32,64,96,128,160,192,224,0,32,64,96,128,160,192,224



" + code.CrLF + " ; == rutin_modul ===";
        }
        /// <summary>
        /// Update_CRC (the Modbus CRC16 of CRC_Jumlah_Data bytes from CRC_ALAMAT_DATA_H:L into
        /// CRC_Hasil_Hi, the byte sent first, and CRC_Hasil_Lo; every register kept) and its
        /// tables, shared by the module firmware and the PLC program (Rutin_AVR.CRC).
        /// </summary>
        public static string Update_CRC()
        {
            // Each step XORs the high CRC byte with the next data byte to form a table index. The
            // new high byte is the low byte XOR crc_high[index], and the new low byte is
            // crc_low[index]. Table labels are word addresses, so they are shifted left once to
            // give the byte address lpm needs, and adc with reg_zero carries the index into ZH.
            // The counter is decremented before it is tested, so a CRC_Jumlah_Data of 0 runs the
            // loop 256 times. Y, Z, the working registers and SREG are all restored, and
            // parameters travel only through SRAM.
            return code.CrLF + @"
;  ========================= Update_CRC ===================
 
 ; y = Alamat awal
 ; ax3 = CRC_Jumlah_Data;
 
 Update_CRC:
 push ac1;
 push ac2;
 push ac3;
 push ac4; index
 push ax1; CRCHi
 push ax2; CRCLo
 push ax3; panjang pesan

 push ZH
 push ZL
 push YH
 push YL
 in ax1, SREG
 push ax1
			 ser ax1; byte CRCHi = 0xFF;
			 ser ax2; byte CRCLo = 0xFF;
			 
			 lds ax3, CRC_Jumlah_Data;
		
			 
			 ; Alamat awal
			 lds YH, CRC_ALAMAT_DATA_H ; 
			 lds YL, CRC_ALAMAT_DATA_L ; 
			 
			 iterasi_hitung_crc:				
					 mov ac1, ax1			
					; mov YL, ax4
					 ld ac2, Y+
					 eor ac1,ac2
					 mov ac4, ac1
					 mov ac1, ax2
					 ldi ZL, low(crc_high << 1)
					 ldi ZH, high(crc_high << 1)
					 add ZL, ac4
					 adc ZH, reg_zero
					 lpm ac2, Z
					 eor ac1, ac2
					 mov ax1, ac1
					 ldi ZL, low(crc_low << 1)
					 ldi ZH, high(crc_low << 1)
					 add ZL, ac4
					 adc ZH, reg_zero
					 lpm ax2, Z
				
					 dec ax3;
					 tst ax3
			 brne iterasi_hitung_crc
			 
			 sts CRC_Hasil_Hi, ax1
			 sts CRC_Hasil_Lo, ax2
 pop ax1
 out SREG, ax1
 pop YL
 pop YH
 pop ZL
 pop ZH

 pop ax3
 pop ax2
 pop ax1
 pop ac4
 pop ac3
 pop ac2
 pop ac1
 ret

;  ========================= Tabel CRC ===================

 crc_high:
.db 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41, 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40
.db 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40, 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41
.db 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40, 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41
.db 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41, 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40
.db 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40, 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41
.db 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41, 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40
.db 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41, 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40
.db 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40, 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41
.db 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40, 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41
.db 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41, 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40
.db 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41, 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40
.db 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40, 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41
.db 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41, 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40
.db 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40, 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41
.db 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40, 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41
.db 0x00, 0xC1, 0x81, 0x40, 0x01, 0xC0, 0x80, 0x41, 0x01, 0xC0, 0x80, 0x41, 0x00, 0xC1, 0x81, 0x40
crc_low:
.db 0x00, 0xC0, 0xC1, 0x01, 0xC3, 0x03, 0x02, 0xC2, 0xC6, 0x06, 0x07, 0xC7, 0x05, 0xC5, 0xC4, 0x04
.db 0xCC, 0x0C, 0x0D, 0xCD, 0x0F, 0xCF, 0xCE, 0x0E, 0x0A, 0xCA, 0xCB, 0x0B, 0xC9, 0x09, 0x08, 0xC8
.db 0xD8, 0x18, 0x19, 0xD9, 0x1B, 0xDB, 0xDA, 0x1A, 0x1E, 0xDE, 0xDF, 0x1F, 0xDD, 0x1D, 0x1C, 0xDC
.db 0x14, 0xD4, 0xD5, 0x15, 0xD7, 0x17, 0x16, 0xD6, 0xD2, 0x12, 0x13, 0xD3, 0x11, 0xD1, 0xD0, 0x10
.db 0xF0, 0x30, 0x31, 0xF1, 0x33, 0xF3, 0xF2, 0x32, 0x36, 0xF6, 0xF7, 0x37, 0xF5, 0x35, 0x34, 0xF4
.db 0x3C, 0xFC, 0xFD, 0x3D, 0xFF, 0x3F, 0x3E, 0xFE, 0xFA, 0x3A, 0x3B, 0xFB, 0x39, 0xF9, 0xF8, 0x38
.db 0x28, 0xE8, 0xE9, 0x29, 0xEB, 0x2B, 0x2A, 0xEA, 0xEE, 0x2E, 0x2F, 0xEF, 0x2D, 0xED, 0xEC, 0x2C
.db 0xE4, 0x24, 0x25, 0xE5, 0x27, 0xE7, 0xE6, 0x26, 0x22, 0xE2, 0xE3, 0x23, 0xE1, 0x21, 0x20, 0xE0
.db 0xA0, 0x60, 0x61, 0xA1, 0x63, 0xA3, 0xA2, 0x62, 0x66, 0xA6, 0xA7, 0x67, 0xA5, 0x65, 0x64, 0xA4
.db 0x6C, 0xAC, 0xAD, 0x6D, 0xAF, 0x6F, 0x6E, 0xAE, 0xAA, 0x6A, 0x6B, 0xAB, 0x69, 0xA9, 0xA8, 0x68
.db 0x78, 0xB8, 0xB9, 0x79, 0xBB, 0x7B, 0x7A, 0xBA, 0xBE, 0x7E, 0x7F, 0xBF, 0x7D, 0xBD, 0xBC, 0x7C
.db 0xB4, 0x74, 0x75, 0xB5, 0x77, 0xB7, 0xB6, 0x76, 0x72, 0xB2, 0xB3, 0x73, 0xB1, 0x71, 0x70, 0xB0
.db 0x50, 0x90, 0x91, 0x51, 0x93, 0x53, 0x52, 0x92, 0x96, 0x56, 0x57, 0x97, 0x55, 0x95, 0x94, 0x54
.db 0x9C, 0x5C, 0x5D, 0x9D, 0x5F, 0x9F, 0x9E, 0x5E, 0x5A, 0x9A, 0x9B, 0x5B, 0x99, 0x59, 0x58, 0x98
.db 0x88, 0x48, 0x49, 0x89, 0x4B, 0x8B, 0x8A, 0x4A, 0x4E, 0x8E, 0x8F, 0x4F, 0x8D, 0x4D, 0x4C, 0x8C
.db 0x44, 0x84, 0x85, 0x45, 0x87, 0x47, 0x46, 0x86, 0x82, 0x42, 0x43, 0x83, 0x41, 0x81, 0x80, 0x40
";
        }

        /// <summary>
        /// Busy waits of about 10 ms and 1 ms at 16 MHz (ac1, ac2 used), shared like Update_CRC.
        /// </summary>
        public static string Tunggu()
        {
            // Both loops count ac2 down inside ac1. On the first pass ac2 runs from its loaded
            // value; after that it starts from zero and runs 256 times per pass. Wait10ms makes
            // 202 + 207·256 = 53,194 inner steps of about 3 cycles, close to 160,000 cycles or 10
            // ms at 16 MHz. Wait1ms makes 199 + 20·256 = 5,319 steps, close to 16,000 cycles. Any
            // interrupt serviced during the loop lengthens the delay, and ac1 and ac2 are
            // overwritten without being saved.
            return code.CrLF + @"
Wait10ms:
	ldi ac1, 208;
	ldi ac2, 202;
	wait_belum_10ms:;
	dec ac2;
	brne wait_belum_10ms;
	dec ac1;
	brne wait_belum_10ms;
ret	

Wait1ms:
	ldi ac1, 21;
	ldi ac2, 199;
	wait_belum_1ms:;
	dec ac2;
	brne wait_belum_1ms;
	dec ac1;
	brne wait_belum_1ms;
ret
";
        }

        /// <summary>
        /// Emits code that turns the free-running current_1ms counter into the number of timer
        /// ticks since the previous call. The count goes into Selisih_10ms, and the current reading
        /// is kept in current_1ms_last for the next call.
        /// </summary>
        public static string Baca_selisish_waktu()
        {
            string hasil = string.Empty;
            List<string> list = new List<string>();


            // current_1ms is read once into ax2. The value saved as the new reference and the
            // value subtracted are then the same, even if the timer interrupt increments the
            // counter in between.
            list.Add("lds ax2, current_1ms");
            list.Add("lds ax1, current_1ms_last");

            // The new reference is stored before the comparison, so each call measures only from
            // the call just before it, including calls that find no change.
            list.Add("sts current_1ms_last,ax2");

            // The 8-bit subtraction wraps around. A counter that moved from 250 to 4 gives 4 − 250
            // = 10 ticks, and 256 or more ticks between calls cannot be told apart from fewer.
            list.Add("cp ax2, ax1");
            list.Add("breq selisih_nol");
            list.Add("sub ax2, ax1");
            list.Add("sts Selisih_10ms,ax2");
            list.Add("rjmp selesai_baca_selisih");
            
            list.Add("selisih_nol:");
            list.Add("sts Selisih_10ms,reg_zero");

            list.Add("selesai_baca_selisih:");

            // code.adds is given hasil by reference along with the instruction lines, and the
            // method returns whatever text code.adds leaves in hasil.
            code.adds(ref hasil, list);
            return hasil;
        }
         
		        /// <summary>
		        /// Emits code that copies the two output bytes to pins. Bits 0–5 of data_module1
		        /// drive PORTA0–5, bit 6 drives PORTB5 and bit 7 drives PORTE3. data_module2 is
		        /// written to PORTC as a whole byte.
		        /// </summary>
		        public static string SaveIO_mega_v2()
        {
            string hasil = string.Empty;
            List<string> list = new List<string>();


   
			// data_module1 and data_module2 hold the first two bytes that the mega main_code
			// blocks copy out of i2c_buffer_in.
			list.Add("lds ac1, data_module1");
            
			
			// Each bit uses a pair of skips: sbrc skips the sbi when the bit is clear, and sbrs
			// skips the cbi when it is set, so exactly one of the two runs. Example: data_module1
			// = 0x41 sets PA0 and PB5 and clears PA1–PA5 and PE3. The trailing ';' only starts an
			// empty assembler comment.
			list.Add("sbrc ac1,0;" );
			list.Add("sbi porta,0;" );
			list.Add("sbrs ac1,0;" );
			list.Add("cbi porta,0;" );
			
			
			list.Add("sbrc ac1,1;" );
			list.Add("sbi porta,1;" );
			
			list.Add("sbrs ac1,1;" );
			list.Add("cbi porta,1;" );
			
			
			list.Add("sbrc ac1,2;" );
			list.Add("sbi porta,2;" );
			
			list.Add("sbrs ac1,2;" );
			list.Add("cbi porta,2;" );
			
			
			list.Add("sbrc ac1,3;" );
			list.Add("sbi porta,3;" );
			
			list.Add("sbrs ac1,3;" );
			list.Add("cbi porta,3;" );
			
			
			list.Add("sbrc ac1,4;" );
			list.Add("sbi porta,4;" );
			
			list.Add("sbrs ac1,4;" );
			list.Add("cbi porta,4;" );
			
			
			list.Add("sbrc ac1,5;" );
			list.Add("sbi porta,5;" );
			
			list.Add("sbrs ac1,5;" );
			list.Add("cbi porta,5;" );
			
			
			// The pins are set or cleared one instruction at a time, across three ports, so the
			// eight outputs of data_module1 do not all change at the same instant. sbi and cbi
			// accept only I/O addresses 0–31, so any pin moved to another port must stay within
			// that range.
			list.Add("sbrc ac1,6;" );
			list.Add("sbi portb,5;" );
			
			list.Add("sbrs ac1,6;" );
			list.Add("cbi portb,5;" );
			
			
			list.Add("sbrc ac1,7;" );
			list.Add("sbi porte,3;" );
			
			list.Add("sbrs ac1,7;" );
			list.Add("cbi porte,3;" );
			
			// Unlike data_module1, this byte reaches PORTC with a single out, so all eight PORTC
			// pins change together.
			list.Add("lds ac1, data_module2");
			list.Add("OUT PORTC,ac1;" );


			
		

           

            // Assembled the same way as in Baca_selisish_waktu: the list of instruction lines goes
            // to code.adds together with hasil.
            code.adds(ref hasil, list);
            return hasil;
        }
    }
}
