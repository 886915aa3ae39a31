/*
 * Generates AVR assembly source as C# strings for parts of a PLC program. Most methods return
 * fragments that read hardware (an included resource plus seven SRAM variables, two averaged ADC
 * channels, or an I2C module) and copy results into SRAM slots given by PetaMemori, using
 * AVR_CODE.Tulis_SRAM_memakai_Register for each store. modul_obvovia_PLC instead returns a whole
 * standalone firmware that acts as an I2C slave, samples inputs and two ADC channels, replies with
 * a CRC-protected frame and applies an incoming output byte whose CRC matches. The fragments
 * depend on the host program defining the register names (ax1, ac1, reg_zero and the like) and the
 * SRAM labels they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MahApps.Metro;
using System.Windows;

namespace JaldeNor
{     
    public static  class AVR_Modul
    {
        

        /// <summary>
        /// Emits the resource text, then for each of seven SRAM variables an lds into ax1 and two
        /// stores: reg_zero at DateTime+2k and ax1 at DateTime+2k+1. Each value therefore takes two
        /// bytes with the zero first, the same high-then-low order the analog slots use below. For
        /// example, the third variable, jam, lands at DateTime+4 (zero) and DateTime+5.
        /// </summary>
        public static string Aktifkan_ds3231()
        {
            List  <string> list1 = new List<string>();

            string result = string.Empty;
            list1.Add( code.BacaResource("DS3231.inc","AVR"));
            // ax1 is reloaded before each pair of stores, so it is the only scratch register this
            // fragment changes; reg_zero supplies the zero byte.
            list1.Add("lds ax1, detik");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime, AVR_Reg.reg_zero));
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 1, AVR_Reg.ax1));
            list1.Add("lds ax1, menit");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 2, AVR_Reg.reg_zero));
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 3, AVR_Reg.ax1));
             list1.Add("lds ax1, jam");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 4, AVR_Reg.reg_zero));
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 5, AVR_Reg.ax1));
             list1.Add("lds ax1, minggu");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 6, AVR_Reg.reg_zero));
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime+7, AVR_Reg.ax1));
             list1.Add("lds ax1, tanggal");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 8, AVR_Reg.reg_zero));
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 9, AVR_Reg.ax1));
             list1.Add("lds ax1, bulan");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 10, AVR_Reg.reg_zero));
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime + 11, AVR_Reg.ax1));
             list1.Add("lds ax1, tahun");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime+12, AVR_Reg.reg_zero));
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.DateTime+13, AVR_Reg.ax1));

            // Every entry, including the last, is followed by CrLF, so the fragment ends with a
            // line break and can be concatenated directly; the other list-based methods join their
            // lines the same way.
            foreach (string x in list1)
            {
                result += x + code.CrLF;
            }
            return result;
        }

        /// <summary>
        /// Emits code that converts two ADC channels once per run. It keeps an eight-sample moving
        /// sum per channel in a ring buffer on SRAM page 2, divides each sum by 8 into the
        /// ADC6_Nilai/ADC7_Nilai bytes and copies both results into the Analog slots. The labels
        /// wait6, wait7, selesaipointer and selesai_ADC are fixed, so the fragment can appear only
        /// once in an assembled program.
        /// </summary>
        public static string Aktifkan_ADC_internal()
        {
           List  <string> list1 = new List<string>();

            string result = string.Empty;

            // When MCU is 128, the ADC registers are accessed with in/out; otherwise with lds/sts.
            // in/out address only the 64 standard I/O registers, so where the ADC registers lie
            // beyond them the data-space form is required. The two branches also differ in the
            // ADMUX channel bits.
            if (Project.Hardware_Used.MCU == 128)
            { 
            // ADCSRA is first written with ADEN clear, then ADMUX selects reference and channel,
            // then ADEN and ADSC start a conversion; the wait loop spins until the hardware clears
            // ADSC. The ring slot is Y = 0x0200 + 120 + 2*ADC_Pointer, e.g. pointer 3 gives yl
            // 126, so Y = 0x027E. The old sample goes to ac1:ac2, then ADCL is read before ADCH,
            // the order the ADC needs so that both bytes come from the same conversion.
            result += @"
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
";
            }
            else
            {
                result += @"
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
";
            }
            // Overwrites the oldest sample with the new one and updates the running total as total
            // + new - old, with add/adc and sub/sbc carrying across the two bytes. Once eight
            // samples have been stored, the total is the sum of the last eight. At 10 bits each
            // the largest possible total is 8 * 1023 = 8184, which fits in 16 bits.
            result += @"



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

";
            // The second channel repeats the same steps with the ring base at 136. Its eight
            // 2-byte slots (136..151) follow ADC6's (120..135) without overlap.
            if (Project.Hardware_Used.MCU == 128)
            {
                result += @"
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
";
            }
            else
            {
                result += @"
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
";
            }
            // ADC_Pointer advances once per run for both channels and wraps from 8 to 0 (cpi 8,
            // brlo), staying in 0..7. Each total is then divided by 8 by shifting the 16-bit pair
            // right three times: LSR on the high byte and ROR pulling the carry into the low byte,
            // so 8184 becomes 1023. Here the averages are recomputed on every run, not only when
            // the pointer wraps.
            result += @"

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

";

        
            // Publishes the averages high byte first: ADC6 to Analog and Analog+1, ADC7 to
            // Analog+2 and Analog+3. These lines follow the verbatim block, which already ends
            // with a line break.
            list1.Add("lds ax1, ADC7_NilaiH");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 2, AVR_Reg.ax1));
            list1.Add("lds ax1, ADC7_NilaiL");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog+3, AVR_Reg.ax1));
             list1.Add("lds ax1,ADC6_NilaiH ");
            list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog, AVR_Reg.ax1));
             list1.Add("lds ax1, ADC6_NilaiL");
           list1.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 1, AVR_Reg.ax1));

         

            foreach (string x in list1)
            {
                result += x + code.CrLF;
            }
            return result;

        }

        /// <summary>
        /// Single-block variant that uses in/out register access throughout, matching the MCU 128
        /// path above, plus a run-time switch. When the SRAM byte active_analog is 0, the
        /// conversions are skipped and control lands at selesai_ADC. The copies to Analog sit after
        /// that label, so they still run and republish the previous averages.
        /// </summary>
        public static string Aktifkan_ADC_internal128()
       {
                   
// The test is written as brne to adc_aktif over a jmp because a conditional branch reaches only
// about 64 words, far short of the skipped block. Unlike the list-based methods, each appended
// line is preceded by code.CrLF, so the text starts with code.CrLF and has no line break after the
// final sts.
string result = string.Empty + code.CrLF + @"

lds ax1, active_analog;
cpi ax1,0
brne adc_aktif
jmp selesai_ADC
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
      + code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Analog + 1, AVR_Reg.ax1);
            return result;
        }

        /// <summary>
        /// Emits an I2C write transaction between I2CSTART and I2CSTOP. The address byte is
        /// alamat*2, which leaves bit 0 (the I2C read/write bit) at 0 for a write; e.g. alamat 32
        /// gives ldi ac1,64. The routines are referenced by name only and must exist in the program
        /// this fragment joins.
        /// </summary>
        public static string Aktifkan_Module_IO_output(int alamat)
        {
            List<string> list1 = new List<string>();

            string result = string.Empty;
            list1.Add("call I2CSTART");
            list1.Add("ldi ac1," + (alamat*2).ToString());
            list1.Add("call I2CPUT"); // alamat
            list1.Add("call I2CPUT");
            list1.Add("call I2CPUT");
            list1.Add("call I2CSTOP");

            foreach (string x in list1)
            {
                result += x + code.CrLF;
            }
            return result;
       
        }

        /// <summary>
        /// Emits an I2C read. The address byte is alamat*2+1, setting the read bit; e.g. alamat 32
        /// gives 65. After addressing, the ACK read runs and ac1 is copied to ac2 before the NACK
        /// read reuses ac1; the NACK marks the last byte the master wants, then I2CSTOP ends the
        /// transaction.
        /// </summary>
        public static string Aktifkan_Module_IO_input(int alamat)
        {
            List<string> list1 = new List<string>();

            string result = string.Empty;
            list1.Add("call I2CSTART");
            list1.Add("ldi ac1," + (alamat * 2 + 1).ToString());
            list1.Add("call I2CPUT"); // alamat
            list1.Add("call I2CGETACK");
            list1.Add("mov ac2,ac1");
            list1.Add("call I2CGETNACK");
            list1.Add("call I2CSTOP");

            foreach (string x in list1)
            {
                result += x + code.CrLF;
            }
            return result;

        }

        /// <summary>
        /// Returns a complete firmware source rather than a fragment: data layout, register names,
        /// vector table, reset code, main loop, and the TWI interrupt and CRC routines. Pin setup,
        /// input scan and output drive are chosen by comparing xhardware with the Project hardware
        /// objects; the rest is the same for every board. Data moves from master to device through
        /// i2c_buffer_in and back through i2c_buffer_out: main fills and drains them, and i2c_intr
        /// moves their bytes over the bus.
        /// </summary>
        public static string modul_obvovia_PLC(Hardware xhardware)
        {
            // result accumulates the firmware in program order: header and reset, board pin setup,
            // main loop with ADC, input scan, data exchange, output drive, then the routines and
            // CRC tables.
            string result = string.Empty;
            // SRAM layout: the CRC parameters, two 18-byte I2C buffers with their counts and saved
            // X pointers, and at 0x0264 the 32-byte ADC ring (16 bytes per channel) with totals
            // and averages. The 21 data_module bytes start at 0x0700, the address Update_CRC is
            // later pointed at. r16..r25 receive the names the fragments use; reg_zero (r20) is
            // cleared first at reset and serves as a constant zero. Each vector is a jmp; besides
            // reset, only the TWI slot at 0x0030 goes to a real handler, the rest to a bare reti.
            result += @"   


;.equ	SLAVE_ADRS 		= 0x25

.EQU	Awal_SRAM = 0x0100

; TWI Slave Receiver staus codes

.equ	TWI_SRX_ADR_ACK				= 0x60  // Own SLA+W has been received ACK has been returned
.equ	TWI_SRX_ADR_ACK_M_ARB_LOST	= 0x68  // Own SLA+W has been received; ACK has been returned
.equ	TWI_SRX_GEN_ACK				= 0x70  // General call address has been received; ACK has been returned
.equ	TWI_SRX_GEN_ACK_M_ARB_LOST	= 0x78  // General call address has been received; ACK has been returned
.equ	TWI_SRX_ADR_DATA_ACK		= 0x80  // Previously addressed with own SLA+W; data has been received; ACK has been returned
.equ	TWI_SRX_ADR_DATA_NACK		= 0x88  // Previously addressed with own SLA+W; data has been received; NOT ACK has been returned
.equ	TWI_SRX_GEN_DATA_ACK		= 0x90  // Previously addressed with general call; data has been received; ACK has been returned
.equ	TWI_SRX_GEN_DATA_NACK		= 0x98  // Previously addressed with general call; data has been received; NOT ACK has been returned
.equ	TWI_SRX_STOP_RESTART		= 0xA0  // A STOP condition or repeated START condition has been received while still addressed as Slave

; TWI Slave Transmitter staus codes
.equ	TWI_STX_ADR_ACK				= 0xA8  // Own SLA+R has been received; ACK has been returned
.equ	TWI_STX_ADR_ACK_M_ARB_LOST	= 0xB0  // Own SLA+R has been received; ACK has been returned
.equ	TWI_STX_DATA_ACK			= 0xB8  // Data byte in TWDR has been transmitted; ACK has been received
.equ	TWI_STX_DATA_NACK			= 0xC0  // Data byte in TWDR has been transmitted; NOT ACK has been received
.equ	TWI_STX_DATA_ACK_LAST_BYTE	= 0xC8  // Last byte in TWDR has been transmitted (TWEA = 0); ACK has been received

; TWI Miscellaneous status codes
.equ	TWI_NO_STATE				= 0xF8  // No relevant state information available; TWINT = 0
.equ	TWI_BUS_ERROR				= 0x00  // Bus error due to an illegal START or STOP condition

// I2C Error values
.equ	I2C_ERROR_NONE			= 0x00		// No errors
.equ	I2C_ERROR_OV			= 0x01		// Overflow on input buffer.

// I2C Status values
.equ	I2C_STATUS_IDLE			= 0x00
.equ	I2C_STATUS_RECEIVING	= 0x01
.equ	I2C_STATUS_MSG_RCVD		= 0x02		// Recd message in buffer. Blocks until read out.
.equ	I2C_STATUS_SENDING		= 0x11


.equ	I2C_BUFFER_SIZE			= 18

.DSEG

	CRC_ALAMAT_DATA_L:	.byte	1
	CRC_ALAMAT_DATA_H:	.byte	1
	CRC_Jumlah_Data:	.byte	1
	CRC_Hasil_Hi:		.byte	1
	CRC_Hasil_Lo:		.byte	1
	
// The index is added to the buffer base to locate or add data. Test cnt => size.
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

	.org 0x0264; 100 offset
	ADC_Data:			.byte	32	
	ADC_Pointer:			.byte	1
	ADC6_TotalH:			.byte	1
	ADC6_TotalL:			.byte	1
	ADC7_TotalH:			.byte	1
	ADC7_TotalL:			.byte	1	

	ADC6_NilaiH:			.byte	1
	ADC6_NilaiL:			.byte	1
	ADC7_NilaiH:			.byte	1
	ADC7_NilaiL:			.byte	1	;  [21+13+9]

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
 ;  ========================= Definisi_Register ===================

 .DEF	ac1 = r16
 .DEF	ac2 = r17
 .DEF	ac3 = r18
 .DEF	ac4 = r19
 .DEF	reg_zero = r20
 .DEF	line_energy = r21
 .DEF	ax1 = r22
 .DEF	ax2 = r23
 .DEF	ax3 = r24
 .DEF	ax4 = r25

  ;  ========================= Vector ===================

.org 0x0000
	jmp Reset;
		JMP INT_TIDAK_TERPAKAI	; 0x0002 External Interrupt Request 0
		JMP INT_TIDAK_TERPAKAI	; 0x0004 External Interrupt Request 1
		JMP INT_TIDAK_TERPAKAI	; 0x0006 Pin Change Interrupt Request 0
		JMP INT_TIDAK_TERPAKAI	; 0x0008 Pin Change Interrupt Request 0
		JMP INT_TIDAK_TERPAKAI	; 0x000A Pin Change Interrupt Request 1
		JMP INT_TIDAK_TERPAKAI	; 0x000C Watchdog Time-out Interrupt
		jmp	INT_TIDAK_TERPAKAI	; 0x000E Timer2 Compare A Handler
		JMP INT_TIDAK_TERPAKAI	; 0x0010 Timer/Counter2 Compare Match B
 	JMP INT_TIDAK_TERPAKAI; overflowtimer	; 0x0012 Timer/Counter2 Overflow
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
 	JMP i2c_intr	; 0x0030 Two-wire Serial Interface
 		JMP INT_TIDAK_TERPAKAI	; 0x0032 Store Program Memory Read


;.org 0x0012;
;jmp overflowtimer;

;.org 0x0030;
;jmp	i2c_intr	; Two-wire Serial Interface

;  ========================= Mulai Dari sini ===================

.org 0x0060;
reset:

clr reg_zero
cli

;  ========================= Setting awal ===================

; ----- Atur Memory Stack ---------

ldi ax1, LOW(RAMEND)
out SPL, ax1
ldi ax1, HIGH(RAMEND)
out SPH, ax1


call	i2c_init_slave		; init I2C interface as a Slave
call	i2c_slave_init		; enable Slave

sts ADC_Pointer, reg_zero

;ldi ax1,(1 << cs22) | (1 << cs21) | (1 << cs20); prescale 1024 
;sts tccr2b, ax1

;ldi ax1,(1 << TOIE2) ; Interupt overflow mode, 
;sts timsk2, ax1; 


sei

ldi		ac1, 7
sts		i2c_buffer_out_cnt, ac1

;  ========================= MULAI Daur PLC  ===================

";

            // Reached after reset has set the stack to RAMEND, configured TWI as a slave (bit rate
            // 0x0C, prescaler 0, own address SLAVE_ADRS with bit 0 set, then interrupt and ACK
            // enabled), zeroed ADC_Pointer, run sei and set i2c_buffer_out_cnt to 7, the reply
            // length. In each board block, DDR bits set to 1 make pins outputs, and PORT bits on
            // input pins turn on pull-ups. If xhardware matches none of the four boards, no pin
            // setup is emitted.
            if (xhardware == Project.PLC_Nano_V5)
            {
                // PLC_Nano_V5: all of port B plus PD1, PD6 and PD7 are outputs. PC0..PC3 and
                // PD2..PD5 are inputs, with pull-ups on PD2..PD5 only. These are the pins used by
                // the input scan and output drive emitted further down.
                result += @"


ldi ac1,0b11111111;
out DDRB,ac1;
ldi ac1,0b11110000;
out DDRC,ac1;
out PORTC,ac1;
ldi ac1,0b11000010;
out DDRD,ac1;
ldi ac1,0b00111100;
out PORTD,ac1;


				";
  
            }
            else if (xhardware == Project.PLC_Mega_V1)
            {
                // PLC_Mega_V1 sets directions for ports A to F. DDRF and PORTF are written with
                // sts rather than out, the form used for registers outside the range out can
                // address.
                result += @"


ldi ac1,0b00111111;
out  DDRA,ac1;
ldi  ac1,0b00101111;
out DDRB,ac1;
ldi  ac1,0b11111111;
out DDRC,ac1;
ldi  ac1,0b00011000;
out DDRD,ac1;
ldi  ac1,0b00001110;
out DDRE,ac1;
sts DDRF,reg_zero;
ldi  ac1,0b11011111;
out PORTB,ac1;
ldi  ac1,0b11111111;
out PORTD,ac1;
out PORTE,ac1;
ldi  ac1,0b11111100;
sts PORTF,ac1;

				";
  
            }
            else if (xhardware == Project.PLC_Mega_V2)
            {
                // PLC_Mega_V2 differs from V1 in the B and D directions and in the start levels of
                // ports A to F; PORTC is cleared from reg_zero.
                result += @"


ldi ac1,0b00111111;
out  DDRA,ac1;
ldi  ac1,0b00100111;
out DDRB,ac1;
ldi  ac1,0b11111111;
out DDRC,ac1;
ldi  ac1,0b10011001;
out DDRD,ac1;
ldi  ac1,0b00001110;
out DDRE,ac1;
sts DDRF,reg_zero;

ldi  ac1,0b11000000;
out PORTA,ac1;
ldi  ac1,0b11010001;
out PORTB,ac1;
ldi  ac1,0b11111111;
out PORTC,reg_zero;
ldi  ac1,0b01100000;
out PORTD,ac1;
ldi  ac1,0b11110000;
out PORTE,ac1;
ldi  ac1,0b11111100;
sts PORTF,ac1;
				";
  
            }
            else if (xhardware == Project.PLC_Mega_V3)
            {
                // PLC_Mega_V3 adds port G, written through sts like port F, and uses 0b11011011
                // for the port D direction.
                result += @"


ldi ac1,0b00111111
out  DDRA,ac1
ldi  ac1,0b00100111
out DDRB,ac1
ldi  ac1,0b11111111
out DDRC,ac1
ldi  ac1,0b11011011
out DDRD,ac1
ldi  ac1,0b00001110
out DDRE,ac1
sts DDRF,reg_zero
ldi  ac1,0b11111110
sts DDRG,ac1

ldi  ac1,0b11000000
out PORTA,ac1
ldi  ac1,0b11011001
out PORTB,ac1
out PORTC,reg_zero
ldi  ac1,0b00100000
out PORTD,ac1

ldi  ac1,0b11110000
out PORTE,ac1
ldi  ac1,0b11111100
sts PORTF,ac1
ldi  ac1,0b11111101
sts PORTG,ac1
				";
  
            }

            // Clears the ADC totals, then zeroes SRAM with Z from 0x0100 and Y counting down from
            // 0x05FF. That is 1535 bytes up to 0x06FE, leaving data_module at 0x0700 untouched.
            // The watchdog is then enabled; the only wdr is in i2c_intr, so TWI traffic must keep
            // arriving to prevent a reset. main samples two channels like the lds/sts path of
            // Aktifkan_ADC_internal, but with ring bases 100 and 116, i.e. Y = 0x0264 + 2*pointer
            // and 0x0274 + 2*pointer inside ADC_Data. brlo skips the divide-by-8 until the pointer
            // wraps, so the averages change once per eight passes.
            result += @"

sts ADC6_TotalL, reg_zero
sts ADC6_TotalH, reg_zero
sts ADC7_TotalL, reg_zero
sts ADC7_TotalH, reg_zero

ldi zl, 0x00
ldi zh, 0x01
ldi yl, 0xFF
ldi yh, 0x05
loop_clear_ram:
st z+,  reg_zero
sbiw yl, 1
brne loop_clear_ram



ldi ax1, (1 << WDE) | (0 << WDIE) | (1 << WDP2) | (1 << WDP1)| (1 << WDP0)
sts WDTCSR, ax1

main:

	; ========================== ADC 6  ===========================

	ldi ax1, (0 << ADEN) |(0 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	sts   ADMUX,ax1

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
		ldi ax2, 100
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



	; ========================== ADC 7  ===========================
		ldi ax1, (0 << ADEN) |(0 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	sts   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSION

	ldi ax1, (1 << REFS0) | (1 << MUX2)  | (1 << MUX1)  | (1 << MUX0); ADC7
	sts   ADMUX,ax1

	ldi ax1, (1 << ADEN) |(1 << ADSC)  | (1 << ADPS2)| (1 << ADPS1)| (1 << ADPS0)
	sts   ADCSRA,ax1       ;START ANALOG TO DIGITAL CONVERSION


	wait7:  
		lds     ax1,ADCSRA
		sbrc    ax1,ADSC
	rjmp    wait7
		lds ax1, ADC_Pointer
		lsl ax1; kali 2
		ldi ax2, 116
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
;		; =================== PENAMBAHAN =========================

		lds ax3, ADC_Pointer
		inc ax3
		sts ADC_Pointer, ax3
	
		cpi ax3,8
		brlo selesai_ADC

		sts ADC_Pointer, reg_zero

		lds ac1,ADC6_TotalL
		lds ac2,ADC6_TotalH

		;ldi ac1,0xA0
		;ldi ac2,0x0F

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
		
		;ldi ac1,0x40
		;ldi ac2,0x1F

        LSR ac2          ;Divide by 2
        ROR ac1          ;Shift Carry Flag to R0
        LSR ac2          ;Divide by 4 (2x2)
        ROR ac1          ;Shift Carry Flag into R0
        LSR ac2          ;Divide by 8 (2x2x2)
        ROR ac1          ;Shift Carry Flag into R0

		sts ADC7_NilaiL, ac1
		sts ADC7_NilaiH, ac2



selesai_ADC:


	; ========================== SACAN MASUKAN  ===========================

";

            // Only PLC_Nano_V5 gets an input scan, which builds the input byte in ac1 before it is
            // stored as data_module1.
            if (xhardware == Project.PLC_Nano_V5)
            {
                // Each input uses the sbis/sbr, sbic/cbr pattern of the register read variant in
                // AVR_CODE, so a bit is 1 when its pin reads low. Bits 0..3 come from PC0..PC3 and
                // bits 4..7 from PD2..PD5. For example, PD3 low with every other input high gives
                // ac1 = 32.
                result += @"

				sbis pinc,0; 
				sbr ac1,1; 
				sbic pinc,0;
				cbr ac1,1; 

				sbis pinc,1;
				sbr ac1,2; 
				sbic pinc,1;
				cbr ac1,2;  

				sbis pinc,2;
				sbr ac1,4; 
				sbic pinc,2;
				cbr ac1,4; 

				sbis pinc,3
				sbr ac1,8
				sbic pinc,3
				cbr ac1,8

				sbis pind,2;
				sbr ac1,16;
				sbic pind,2;
				cbr ac1,16;

				sbis pind,3;
				sbr ac1,32;
				sbic pind,3;
				cbr ac1,32; 

				sbis pind,4;
				sbr ac1,64;
				sbic pind,4;
				cbr ac1,64;

				sbis pind,5;
				sbr ac1,128;
				sbic pind,5;
				cbr ac1,128; 

				";
  
            }
            // Builds the 7-byte reply at 0x0700: inputs, ADC6 high and low, ADC7 high and low,
            // then the high and low bytes of the CRC over those five bytes (count 5, address
            // 0x0700). The reply is copied to i2c_buffer_out, and a zero i2c_buffer_out_cnt is set
            // back to 7. The first three bytes of i2c_buffer_in then overwrite data_module1..3 as
            // an output byte plus its CRC. Unless the one-byte CRC at 0x0700 equals bytes two and
            // three, control skips to selesai_baca_module_PLC and the outputs keep their state.
            result += @"

	sts data_module1, ac1
	
	lds ax1,ADC6_NilaiL
	lds ax2,ADC6_NilaiH
		sts data_module2, ax2
		sts data_module3, ax1

	lds ax1,ADC7_NilaiL
	lds ax2,ADC7_NilaiH
		sts data_module4, ax2
		sts data_module5, ax1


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
	
	lds		ac1, data_module1	
	;ldi ac1, 8
	st		X+, ac1
	
	lds		ac1, data_module2		
	st		X+, ac1	
	lds		ac1, data_module3			
	st		X+, ac1
	
	lds		ac1, data_module4			
	st		X+, ac1
	lds		ac1, data_module5			
	st		X+, ac1
	
	lds		ac1, data_module6			
	st		X+, ac1
	
	lds		ac1, data_module7			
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
	;lds ac1, i2c_buffer_in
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
			brne selesai_baca_module_PLC

			lds ax1, CRC_Hasil_Lo
			lds ax2, data_module3
			cp ax1,ax2
			brne selesai_baca_module_PLC
lds ac1, data_module1


";

            // Only PLC_Nano_V5 drives pins from the accepted output byte in ac1.
            if (xhardware == Project.PLC_Nano_V5)
            {
                // sbrc and sbrs each guard one instruction, so every pin copies its bit, with 1
                // driving the pin high. Bits 7..5 go to PB2, PB1, PB0; bits 4 and 3 to PD7 and
                // PD6; bits 2..0 to PB3, PB4, PB5. For example, ac1 = 0x80 sets PB2 and clears the
                // other seven pins.
                result += @"
    
				sbrc ac1,7; 
				sbi portb,2;
				sbrs ac1,7;
				cbi portb,2;

				sbrc ac1,6;
				sbi portb,1;
				sbrs ac1,6;
				cbi portb,1;

				sbrc ac1,5;
				sbi portb,0;
				sbrs ac1,5;
				cbi portb,0;

				sbrc ac1,4;
				sbi portd,7;
				sbrs ac1,4;
				cbi portd,7;

				sbrc ac1,3;
				sbi portd,6;
				sbrs ac1,3;
				cbi portd,6;

				sbrc ac1,2;
				sbi portb,3;
				sbrs ac1,2;
				cbi portb,3;

				sbrc ac1,1;
				sbi portb,4;
				sbrs ac1,1;
				cbi portb,4;

				sbrc ac1,0;
				sbi portb,5;
				sbrs ac1,0;
				cbi portb,5;

				";
  
            }
            // i2c_init_slave sets bit rate, prescaler and own address with only TWEN on;
            // i2c_slave_init marks i2c_status idle and adds TWIE and TWEA. i2c_intr saves R0,
            // SREG, ac1 and ac2, runs wdr, masks TWSR with 0xF8 and dispatches; far labels are
            // reached through the ii_skip..e rjmp stubs because breq spans only about 64 words.
            // SLA+W resets the input pointer and count. Each data byte is stored while the count
            // is below 18; otherwise i2c_error is set and the byte is dropped. SLA+R loads the
            // first output byte, and each ACK sends the next while i2c_xmit_cnt is below
            // i2c_buffer_out_cnt. Every path ends by writing TWCR with TWINT set.
            result += @"

			selesai_baca_module_PLC:


jmp main


overflowtimer:
push ac1
		
	;sts		TWCR, reg_zero
	;ldi		ax3,  (1<<TWEN)|(0<<TWIE)|(0<<TWINT)|(0<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	;ldi	ax3,  (1<<TWEN)|(0<<TWIE)|(0<<TWINT)|(0<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	;sts		TWCR, ax3

pop ac1
reti

; ==== TWI

;LDI	ax1,0x48		;  100 kHz
;LDI		ax1,0x0C	;  400 kHz
i2c_init_slave:
	ldi		ac1, 0x0C
	sts		TWBR, ac1
;
	ldi		ac1, 0			
	sts		TWSR, ac1
;
	ldi		ac1, (SLAVE_ADRS<<1) | 0x01
	sts		TWAR, ac1					; 
	clr		ac1
	sts		TWAMR,ac1					; 
;
	ldi		ac1, (1<<TWEN)|(0<<TWIE)|(0<<TWINT)|(0<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	sts		TWCR, ac1
;
	ret

/*
 * Initialize the TWI for SLAVE I2C interface.
 * input reg:	none
 * output reg:	none
 */
i2c_slave_init:
	ldi		ac1, I2C_STATUS_IDLE
	sts		i2c_status, ac1
;
	ldi		ac1, (1<<TWEN)|(1<<TWIE)|(1<<TWINT)|(1<<TWEA)|(0<<TWSTA)|(0<<TWSTO)|(0<<TWWC)
	sts		TWCR, ac1
	ret






	


; ================ TWI selesai =================








 
/*
 * I2C interrupt service
 * 
 * input reg:
 * output reg:
 * resources: i2c_buff - data buffer
 *
 * Clear TWCR.TWINT by setting it to 1.
 *
 * Receiving Data FROM MASTER
 *	TWI_SRX_ADR_ACK				Own SLA+W has been received; ACK has been returned
 *	TWI_SRX_ADR_ACK_M_ARB_LOST	Own SLA+W has been received; ACK has been returned
 * 	TWI_SRX_GEN_ACK				General call address has been received; ACK has been returned
 *	TWI_SRX_GEN_ACK_M_ARB_LOST	General call address has been received; ACK has been returned
 *	TWI_SRX_ADR_DATA_ACK		Previously addressed with own SLA+W; data received; ACK has been returned
 *	TWI_SRX_ADR_DATA_NACK		Previously addressed with own SLA+W; data received; NACK has been returned as last byte?
 *	TWI_SRX_GEN_DATA_ACK		Previously addressed with general call; data has been received; ACK has been returned
 *	TWI_SRX_GEN_DATA_NACK		Previously addressed with general call; data has been received; NOT ACK has been returned
 *	TWI_SRX_STOP_RESTART		A STOP condition or repeated START condition has been received while still addressed as Slave
 *
 * Sending Data TO MASTER
 *	TWI_STX_ADR_ACK				Own SLA+R has been received; ACK has been returned
 *	TWI_STX_ADR_ACK_M_ARB_LOST	Own SLA+R has been received; ACK has been returned
 *	TWI_STX_DATA_ACK			Data byte in TWDR has been transmitted; ACK has been received
 *	TWI_STX_DATA_NACK			Data byte in TWDR has been transmitted; NACK has been received as last byte.
 *	TWI_STX_DATA_ACK_LAST_BYTE	Last byte in TWDR has been transmitted (TWEA = 0); ACK has been received
 *
 */
 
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

wdr

;
	lds		ac1, TWSR				; get status
	andi	ac1, 0xF8				; mask out bits
; Receive data from Master
	cpi		ac1, TWI_SRX_ADR_ACK
	breq	ii_skip60
	cpi		ac1, TWI_SRX_ADR_ACK_M_ARB_LOST
	breq	ii_skip68
	cpi		ac1, TWI_SRX_GEN_ACK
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

	ldi		ac1, LOW(i2c_buffer_in)
	sts		in_XL,ac1
	ldi		ac1, HIGH(i2c_buffer_in)
	sts		in_XH, ac1
	
	sts		i2c_buffer_in_cnt, reg_zero		; track number of bytes received.
	ldi		ac1, I2C_ERROR_NONE
	sts		i2c_error, ac1				; clear errors
	ldi		ac1, I2C_STATUS_RECEIVING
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

	ldi		ac1, (1<<TWEN)|(1<<TWIE)|(1<<TWINT)|(1<<TWEA)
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


 INT_TIDAK_TERPAKAI:	reti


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
            // Update_CRC, the last routine in the text, saves its registers and SREG, starts with
            // both CRC bytes at 0xFF and walks CRC_Jumlah_Data bytes from the address in
            // CRC_ALAMAT_DATA_H:L. For each byte: index = high XOR data, new high = low XOR
            // crc_high[index], new low = crc_low[index]. Both tables are read from flash with lpm
            // at label*2, because code labels are word addresses. The count is decremented before
            // it is tested, so a count of 0 processes 256 bytes. The results go to CRC_Hasil_Hi
            // and CRC_Hasil_Lo.
            return result;
        }
    }
} 
