/*
 * Generates AVR assembly source text as strings: Modbus receive and timer interrupt handlers, an
 * external-interrupt handler built from ladder rungs, and a routine that streams SRAM over the
 * UART. Each method returns a new string for the caller to join into the program.
 * Project.Hardware_Used.MCU picks the register names and instructions, with 128 using TCCR0 and
 * the in/out forms for timer 0 and the UART. The receive handler and the 2 ms timer handler share
 * MB_35_timeout_Status and timer 0: a byte that arrives after the timer has cleared the status
 * starts a new 8-byte frame.
 */
using System.Windows;
using System.Windows.Controls;

namespace JaldeNor 
{
    public static partial class Rutin_AVR
    {
        #region Interupsi
        public static string Interupsi()
        {
            string hasil = string.Empty;
            hasil += code.CrLF + " ; == Interupsi ===";
            hasil += @"


IRQ_Timer_2ms_modbus:
	sts MB_35_timeout_Status, reg_zero;
";
            // When MCU is 128, timer 0 is stopped through TCCR0, otherwise through TCCR0B; writing
            // zero halts its clock, so the timeout interrupt fires once per gap.
            if (Project.Hardware_Used.MCU == 128)
            {
                hasil += code.CrLF + "out TCCR0, reg_zero";
            }else
            {
                hasil += code.CrLF + "out TCCR0B, reg_zero; TCCR0B " + @"45;";
            }
                
            hasil += @"
reti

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

";
            // A busy status of 0 or 1 accepts the byte; 2 or 3 drops it until the finished query
            // has been taken.
            hasil += @"
IRQ_Rx_complete:
	 push ax1;
	 push ax2;
	 in ax1, SREG
	 push ax1

									; Sibuk nggak ?
	lds ax1, MB_busy_Status			; 0 = tidak ada query, 1 = query sedang proses di buat, 2 = ada query tapi blm diambil, 3 = query dalam proses diambil
	cpi ax1, 0 
	breq Proses_Query_Sukses;
	cpi ax1, 1 
	breq Proses_Query_Sukses;

	jmp MB_Query_selesai

Proses_Query_Sukses:
	lds ax1, MB_35_timeout_Status	; 0 = timeout, 255 = tidak
	tst ax1
	brne Proses_Query



	sts MB_Query_Pointer, reg_zero	; reset counter
	ldi ax1,0xff
	sts MB_35_timeout_Status, ax1;
	ldi ax1, 1;
	sts MB_busy_Status,ax1; 
	
";
            // This code is reached only when the timeout status is zero, meaning the previous gap
            // expired. The pointer resets, the status becomes 255, and timer 0 restarts with a
            // prescale of 256, so this byte becomes field 0 of a new frame.
            if (Project.Hardware_Used.MCU == 128)
            {
                hasil += code.CrLF + "ldi ax1, (1<<cs01)|(1<<cs02)|(1<<WGM01); 256 prescale";
                hasil += code.CrLF + "out TCCR0, ax1;";
            }else
            {
                hasil += code.CrLF + "ldi ax1, (1<<cs02); 256 prescale";
                hasil += code.CrLF + "out TCCR0B, ax1; TCCR0B " + @"45;";
            }


            hasil += @"
; Tulis Data
Proses_Query:		
	lds ax1, MB_Query_Pointer; 		
	cpi ax1, 8					; cek apakah sudah lengkap 8 data
	brge MB_Query_selesai;
";
            // UDR0 is read with in when MCU is 128 and with lds otherwise.
            if (Project.Hardware_Used.MCU == 128)
                hasil += code.CrLF + "in ax2, UDR0; ax2 di isi hasil pembacaan";
            else
                hasil += code.CrLF + "lds ax2, UDR0; ax2 di isi hasil pembacaan";

            // The pointer value 0 to 7 selects the field the byte is stored in (address, function,
            // data, count, CRC). TCNT0 is cleared after each byte so the timeout counts from the
            // latest byte. When the eighth byte brings the pointer to 8, busy becomes 2 and the
            // pointer resets.
            hasil += @"
	cpi ax1,0
	breq link0

	cpi ax1,1
	breq link1

	cpi ax1,2
	breq link2

	cpi ax1,3
	breq link3

	cpi ax1,4
	breq link4

	cpi ax1,5
	breq link5

	cpi ax1,6
	breq link6

	cpi ax1,7
	breq link7

	link0: sts MB_Query_Alamat, ax2
		 
	rjmp habis_link
	link1: sts MB_Query_Fungsi, ax2
		 
	rjmp habis_link
	link2: sts MB_Query_DataH, ax2
	rjmp habis_link
	link3: sts MB_Query_DataL, ax2
	rjmp habis_link
	link4: sts MB_Query_NDataH, ax2
	rjmp habis_link
	link5: sts MB_Query_NDataL, ax2
	rjmp habis_link
	link6: sts MB_Query_CRCH, ax2
	rjmp habis_link
	link7: sts MB_Query_CRCL, ax2

	habis_link:
		
	inc ax1							; Tambah pointer
	sts MB_Query_Pointer, ax1 	 
		
	out TCNT0, reg_zero; TCNT0	

	cpi ax1, 8						; cek apakah sudah lengkap 8 data
	brlo MB_Query_selesai;
		 
	MB_Query_lengkap:
	ldi ax1, 2;
	sts MB_busy_Status,ax1; 
	sts MB_Query_Pointer, reg_zero 

	MB_Query_selesai:	 
		 
	pop ax1
	out SREG, ax1
	pop ax2
	pop ax1
reti
";
            hasil += code.CrLF + "INT_TIDAK_TERPAKAI: reti";
            hasil += code.CrLF + " ; == Interupsi ===";

            return hasil;
        }

        /// <summary>
        /// Pushes ax1, ax2, line_energy and SREG, then emits each rung's code with line_energy set
        /// to 1 before it, and pops in reverse order. An empty rung list yields only the save and
        /// restore code.
        /// </summary>
        public static string Interupsi_ext1(Diagram_Tangga xdiagram)
        {
            string hasil = @"

Interupsi_ext1:
push ax1;
push ax2;
push line_energy;
in ax1, SREG
push ax1




";
            foreach (Tangga x in xdiagram.Daftar_Tangga)
            {
                hasil += code.CrLF + "ldi line_energy, 1";
                hasil += code.CrLF + x.Kode();
            }
            hasil += @"
pop ax1       ; 
out SREG, ax1 ; kembalikan nilai SREG
pop line_energy
pop ax2       ; kembalikan nilai global registers
pop ax1       ; kembalikan nilai global registers
reti
								";
            return hasil;
        }


        #endregion Interupsi
        #region Online
        public static string Online()
        {
            string hasil = string.Empty;
            hasil += code.CrLF + " ; == Online ===";
            // The 16-bit start address in ax2:ax1 is compared with 0x06FF using cpi/cpc; at or
            // above that address the routine returns without sending. Otherwise 64 bytes are sent
            // from Y, with the watchdog reset on each byte, and Y is stored back so the next call
            // continues where this one ended.
            hasil += @"
Kirim_32_byte_Sram:

	lds ax1, Alamat_awal_baca_sramL	
	lds ax2, Alamat_awal_baca_sramH	
		
	ldi ax3, 6			 
	cpi ax1,0xff
	cpc ax2,ax3
	brsh Selesai_kirim_32 
	
	mov YL,ax1
	mov YH,ax2
	
	ldi ax2, 64				; Jumlah Data dibatasi 32 (6.4ms)
	Kirim_online_Data:
wdr
	ld ax1, Y+ 	
	UartSendChar4online:
";

            // Each byte waits for UDRE0 in UCSR0A before it is written to UDR0, using in/out when
            // MCU is 128 and lds/sts otherwise.
            if (Project.Hardware_Used.MCU == 128)
            {
                hasil += @"
in ac3, UCSR0A
sbrs ac3, UDRE0
rjmp UartSendChar4online
out UDR0, ax1
";
            }else
            {
                hasil += @"
lds ac3, UCSR0A
sbrs ac3, UDRE0
rjmp UartSendChar4online
sts UDR0, ax1
";
            }

            hasil += @"
	dec ax2;			// maximum data
	tst ax2;			// test 
	brne Kirim_online_Data	
	sts Alamat_awal_baca_sramL,YL
	sts Alamat_awal_baca_sramH,YH
	Selesai_kirim_32:
ret

";
            hasil += code.CrLF + " ; == Online ===";
            return hasil;
        }
        #endregion
    }
}
