/*
 * Generates AVR assembly text for a Modbus RTU master that reads a block of 16-bit registers and
 * copies them into SRAM. MF3_128 issues function 3 on USART1 and MF4 issues function 4 on USART0.
 * Both build the 8-byte request in C# when the code is generated, with its CRC from
 * SIM.ComputeCrc, and emit code that sends those bytes and receives the reply into a buffer at
 * 0x0700. The emitted code checks the reply with the Update_CRC routine and then writes each
 * register's two bytes to consecutive SRAM addresses starting at Alamat_pada_SRAM_D. On timeout or
 * mismatch it clears line_energy; each method returns one text fragment that starts with a line
 * break.
 */
using System.Windows;
using OTSMVVM;


namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Emits a function-3 poll on USART1. The emitted code raises PORTD bit 4 while sending,
        /// waits a baud-dependent time, and then lowers it before listening. It reads a normal or
        /// an exception reply with a timeout on each byte, and it ends with a fixed pause that runs
        /// whether the poll succeeded or failed.
        /// </summary>
        public static string MF3_128(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            // The `as` cast gives null when ax is not an MF3, so the first member access below
            // then throws NullReferenceException.
            MF3 device = ax as MF3;

            byte[] data_modbus = new byte[6];
            byte[] data_modbus_full = new byte[10];

            // The Cek_Signal fragment comes first. Every later label is prefixed with
            // nama_komponen, so two instances need different names to avoid duplicate labels.
            hasil += AVR_CODE.Cek_Signal(nama_komponen);

            // Konstanta_E selects the baud-rate divisor, and only the low byte UBRR1L is written.
            // For values outside 0–5 no baud code is emitted, and the register keeps its previous
            // setting.
            if (device.Konstanta_E == 0)
            {
                hasil += code.CrLF + "ldi ac1, 0x67"; //9600
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (device.Konstanta_E == 1)
            {
                hasil += code.CrLF + "ldi ac1, 0x44"; //14400
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (device.Konstanta_E == 2)
            {
                hasil += code.CrLF + "ldi ac1, 0x33";//19200
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (device.Konstanta_E == 3)
            {
                hasil += code.CrLF + "ldi ac1, 0x19";//38400
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (device.Konstanta_E == 4)
            {
                hasil += code.CrLF + "ldi ac1, 0x10";//57600
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (device.Konstanta_E == 5)
            {
                hasil += code.CrLF + "ldi ac1, 0x08"; //115200
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }

            byte Jumlah_Register = (byte)device.Konstanta_C;
            // Expected normal reply length is address + function + byte count + 2 bytes per
            // register + 2 CRC bytes. For example, 2 registers give 2*2+5 = 9. The byte cast wraps
            // above 255, so 126 registers give 257, which becomes 1.
            byte jumlah_byte = (byte)(Jumlah_Register * 2 + 5);

            // The request frame is slave address (Konstanta_A), function code, start register
            // (Konstanta_B) high then low, and register count (Konstanta_C) high then low. For
            // example, B = 0x1234 gives 0x12 then 0x34.
            data_modbus[0] = (byte)device.Konstanta_A;
            data_modbus[1] = 3;
            data_modbus[2] = (byte)(device.Konstanta_B >> 8);
            data_modbus[3] = (byte)(device.Konstanta_B & 0x00ff);
            data_modbus[4] = (byte)(device.Konstanta_C >> 8);
            data_modbus[5] = (byte)(device.Konstanta_C & 0x00ff);

            // The CRC covers only the six header bytes and is computed once, at generation time. A
            // change to A, B or C therefore needs the assembly to be regenerated.
            ushort Hasil_C = SIM.ComputeCrc(data_modbus);

            data_modbus_full[0] = (byte)device.Konstanta_A;
            data_modbus_full[1] = 3;
            data_modbus_full[2] = (byte)(device.Konstanta_B >> 8);
            data_modbus_full[3] = (byte)(device.Konstanta_B & 0x00ff);
            data_modbus_full[4] = (byte)(device.Konstanta_C >> 8);
            data_modbus_full[5] = (byte)(device.Konstanta_C & 0x00ff);
            // The CRC is placed low byte first, as Modbus RTU sends it.
            data_modbus_full[6] = (byte)(Hasil_C & 0x00ff);
            data_modbus_full[7] = (byte)(Hasil_C >> 8);


            // The eight frame bytes are emitted as immediate loads and stored into
            // data_module1..8. The send loop below reads its bytes from address 0x0700 through Y.
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[0].ToString();
            hasil += code.CrLF + "sts data_module1, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[1].ToString();
            hasil += code.CrLF + "sts data_module2, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[2].ToString();
            hasil += code.CrLF + "sts data_module3, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[3].ToString();
            hasil += code.CrLF + "sts data_module4, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[4].ToString();
            hasil += code.CrLF + "sts data_module5, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[5].ToString();
            hasil += code.CrLF + "sts data_module6, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[6].ToString();
            hasil += code.CrLF + "sts data_module7, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[7].ToString();
            hasil += code.CrLF + "sts data_module8, ax1";
            // PORTD bit 4 goes high before the first byte and stays high until the delay after the
            // last byte.
            hasil += code.CrLF + "sbi portd,4";
    
            // Y = 0x0700 (YH 7, YL 0) and ax2 counts 8 bytes. Each byte is written to UDR1 only
            // after UDRE1 shows the transmit buffer is free.
            hasil += code.CrLF + "ldi YH, 7";
            hasil += code.CrLF + "ldi YL, 0";
            hasil += code.CrLF + "ldi ax2, 8";
            hasil += code.CrLF + nama_komponen + "Kirim_Modbus_Request:";
            hasil += code.CrLF + "ld ax1, Y+";
            hasil += code.CrLF + nama_komponen + "Modbus_send_char:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, UDRE1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_char";
            hasil += code.CrLF + "sts UDR1, ax1";
            hasil += code.CrLF + "dec ax2";
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "Kirim_Modbus_Request";
            hasil += code.CrLF + nama_komponen + "Modbus_send_ready:";

            // UDRE1 only means the data register can take another byte, so the last byte may still
            // be shifting out. The delay below covers that time before the pin is lowered.
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, UDRE1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_ready";

            // Outer delay count falls as the baud rises, from 14 at 9600 down to 2 at 115200. For
            // values outside 0–5, ax1 and ax2 keep whatever they held.
            if (device.Konstanta_E == 0)
            {
                hasil += code.CrLF + "ldi ax1, 14"; //9600
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (device.Konstanta_E == 1)
            {
                hasil += code.CrLF + "ldi ax1, 10"; //14400
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (device.Konstanta_E == 2)
            {
                hasil += code.CrLF + "ldi ax1, 7"; //19200
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (device.Konstanta_E == 3)
            {
                hasil += code.CrLF + "ldi ax1, 4"; //38400
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (device.Konstanta_E == 4)
            {
                hasil += code.CrLF + "ldi ax1, 3"; //57600
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (device.Konstanta_E == 5)
            {
                hasil += code.CrLF + "ldi ax1, 2"; //115200
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            
             // ax2 starts at 255 only for the first inner pass. After it reaches zero, the next
             // dec wraps it to 255, so every later pass runs 256 times. With ax1 = 14 that makes
             // 255 + 13*256 inner iterations, and wdr keeps the watchdog from firing during the
             // wait.
             hasil += code.CrLF + nama_komponen + "_y: dec ax2";
             hasil += code.CrLF + "wdr";
             hasil += code.CrLF + " brne " + nama_komponen + "_y";
             hasil += code.CrLF + "wdr";
             hasil += code.CrLF + " dec ax1";
             hasil += code.CrLF + " brne " + nama_komponen + "_y";
            

            // The pin goes low here, before the receive loops, so the line can carry the reply.
            hasil += code.CrLF + "cbi portd,4";
            hasil += code.CrLF + "ldi YH, 7";
            hasil += code.CrLF + "ldi YL, 0";
            // ax2 is the number of bytes still expected. ac4 is the number of bytes the CRC
            // covers, which is the whole reply minus its two CRC bytes. The reply is stored from
            // 0x0700, which overwrites the request buffer.
            hasil += code.CrLF + "ldi ax2, " + jumlah_byte.ToString();
            hasil += code.CrLF + "ldi ac4, " + (jumlah_byte - 2).ToString(); 
            // Elapsed time is current_1ms minus the saved value in 8-bit arithmetic, so a counter
            // wrap still gives the right gap. For example, saved 250 and now 5 give 11. A gap of
            // 250 or more jumps to the error path.
            hasil += code.CrLF + "lds ac1, current_1ms";
            hasil += code.CrLF + nama_komponen + "terima_char_respon_awal:";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut_awal";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut_awal:";

            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1";
            hasil += code.CrLF + "dec ax2";

            // The timeout base is reloaded before each byte, so the 250 limit applies to the gap
            // between bytes, not to the whole reply.
            hasil += code.CrLF + "lds ac1, current_1ms";
            hasil += code.CrLF + nama_komponen + "terima_char_respon_awal2:";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut_awal2";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut_awal2:";

            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal2";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1";
            // The second byte is the function code. Anything but 3 is treated as a 5-byte
            // exception reply, so ax2 becomes 4, and after the dec below 3 bytes remain: the
            // exception code and the CRC. ac4 becomes 3, the bytes the CRC covers.
            hasil += code.CrLF + "cpi ax1, 3";
            hasil += code.CrLF + "breq " + nama_komponen + "_normal_awal2";
            hasil += code.CrLF + "ldi ax2,4";
            hasil += code.CrLF + "ldi ac4, 3";
            hasil += code.CrLF + nama_komponen + "_normal_awal2:";
            hasil += code.CrLF + "dec ax2";

            // For a normal reply ax2 here is jumlah_byte minus 2. With 2 registers, 7 more bytes
            // are read, giving 9 in all.
            hasil += code.CrLF + nama_komponen + "terima_byte_respon:";
            hasil += code.CrLF + "lds ac1, current_1ms";
            hasil += code.CrLF + nama_komponen + "terima_char_respon:";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut:";
        
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1";
            hasil += code.CrLF + "dec ax2";
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "terima_byte_respon";

            // Update_CRC is given the byte count in CRC_Jumlah_Data and the buffer start 0x0700.
            // Its result is compared against the two bytes that follow the covered data.
            hasil += code.CrLF + "sts CRC_Jumlah_Data, ac4";
            hasil += code.CrLF + "ldi ax1, 7";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";        
            hasil += code.CrLF + "call Update_CRC";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Hi";
            hasil += code.CrLF + "ldi YH, 7";
            // Setting YL to the covered byte count points Y straight at the first received CRC
            // byte. For example, a 9-byte reply covers 7 bytes, so Y = 0x0707.
            hasil += code.CrLF + "lds YL, CRC_Jumlah_Data";
            // CRC_Hasil_Hi is compared with the first received CRC byte and CRC_Hasil_Lo with the
            // second. Any difference goes to the error path without storing data.
            hasil += code.CrLF + "ld ax2, Y+";
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut2";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut2:";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Lo";
            hasil += code.CrLF + "ld ax2, Y+";
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut3";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut3:";

            // Address 1793 is reply byte 1, the function code. 0x83 is function 3 with the
            // exception bit set.
            hasil += code.CrLF + "lds ax1, 1793";
            hasil += code.CrLF + "cpi ax1, 0x83";
            hasil += code.CrLF + "brne " + nama_komponen + "_lanjut_no_E";


            // When the F source is not a constant, the exception code from reply byte 2 (address
            // 1794) is stored as a 16-bit value with a zero high byte. An exception still ends in
            // the error path.
            if (!device.Is_Source_F_Konstant)
            {
                hasil += code.CrLF + "lds ax1, 1794";
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(device.Alamat_pada_SRAM_F, AVR_Reg.reg_zero);
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(device.Alamat_pada_SRAM_F+1, AVR_Reg.ax1);
            }
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";

            hasil += code.CrLF + nama_komponen + "_lanjut_no_E:";
            // Register data starts at reply byte 3 (address 1795), high byte first. Register i
            // goes to SRAM_D+2i (high) and SRAM_D+2i+1 (low). For example, register 1 copies 1797
            // and 1798 to D+2 and D+3.
            for (int i = 0; i < Jumlah_Register; i++)
            {
                hasil += code.CrLF + "lds ax1, " + (1795 + i * 2).ToString();
                hasil += code.CrLF + "lds ax2, " + (1796 + i * 2).ToString();
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(device.Alamat_pada_SRAM_D + 2 * i, AVR_Reg.ax1);
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(device.Alamat_pada_SRAM_D + 2 * i + 1, AVR_Reg.ax2);
            }
            // Success skips the error step but still reaches the closing pause at the bare
            // nama_komponen label.
            hasil += code.CrLF + "rjmp " + nama_komponen;
            
            // The error label falls through into the closing label, so timeouts, CRC mismatches
            // and exceptions all clear line_energy and then share the pause.
            hasil += code.CrLF + nama_komponen + "_error:";
            hasil += code.CrLF + "ldi line_energy, 0";
            hasil += code.CrLF + nama_komponen + ":";

            // This pause has a fixed outer count of 20 and the same 255-then-256 inner wrap as the
            // earlier delay. It runs after every poll, whatever the baud rate.
            hasil += code.CrLF + "ldi ax1, 20";
            hasil += code.CrLF + "ldi ax2, 255;";
            hasil += code.CrLF + nama_komponen + "_y3: dec ax2";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + " brne " + nama_komponen + "_y3";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + " dec ax1";
            hasil += code.CrLF + " brne " + nama_komponen + "_y3";

            return hasil;
        }

        /// <summary>
        /// Emits a function-4 poll on USART0. The emitted code switches that port to the device's
        /// baud rate with the receive interrupt off, polls for a fixed-length reply under a single
        /// overall timeout, and then restores the project's baud rate with the interrupt back on.
        /// It has no direction-pin handling and no exception-reply branch, so an exception reply is
        /// only ended by the timeout.
        /// </summary>
        public static string MF4(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            // As in MF3_128, a component that is not an MF4 gives null here, and the first member
            // access below throws.
            MF4 device = ax as MF4;
            byte[] data_modbus = new byte[6];
            byte[] data_modbus_full = new byte[10];
            hasil += AVR_CODE.Cek_Signal(nama_komponen);

            // Writing UCSR0B with only RXEN0 and TXEN0 clears RXCIE0, so the polling loop below
            // reads UDR0 itself. Both exits later set the interrupt bit again.
            hasil += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)";
            hasil += code.CrLF + "sts UCSR0B, ax1";

            // Only UBRR0L is written. For Konstanta_E outside 0–5 it keeps its current setting.
            if (device.Konstanta_E == 0)
            {
                hasil += code.CrLF + "ldi ac1, 0x67"; //9600
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (device.Konstanta_E == 1)
            {
                hasil += code.CrLF + "ldi ac1, 0x44"; //14400
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (device.Konstanta_E == 2)
            {
                hasil += code.CrLF + "ldi ac1, 0x33";//19200
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (device.Konstanta_E == 3)
            {
                hasil += code.CrLF + "ldi ac1, 0x19";//38400
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (device.Konstanta_E == 4)
            {
                hasil += code.CrLF + "ldi ac1, 0x10";//57600
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }
            else if (device.Konstanta_E == 5)
            {
                hasil += code.CrLF + "ldi ac1, 0x08"; //115200
                hasil += code.CrLF + "sts UBRR0L, ac1";
            }

            byte Jumlah_Register = (byte)device.Konstanta_C;
            byte jumlah_byte = (byte)(Jumlah_Register * 2 + 5);

            data_modbus[0] = (byte)device.Konstanta_A;
            // The frame is the same as in MF3_128 except for function code 4, so its CRC also
            // differs.
            data_modbus[1] = 4;
            data_modbus[2] = (byte)(device.Konstanta_B >> 8);
            data_modbus[3] = (byte)(device.Konstanta_B & 0x00ff);
            data_modbus[4] = (byte)(device.Konstanta_C >> 8);
            data_modbus[5] = (byte)(device.Konstanta_C & 0x00ff);

            ushort Hasil_C = SIM.ComputeCrc(data_modbus);

            data_modbus_full[0] = (byte)device.Konstanta_A;
            data_modbus_full[1] = 4;
            data_modbus_full[2] = (byte)(device.Konstanta_B >> 8);
            data_modbus_full[3] = (byte)(device.Konstanta_B & 0x00ff);
            data_modbus_full[4] = (byte)(device.Konstanta_C >> 8);
            data_modbus_full[5] = (byte)(device.Konstanta_C & 0x00ff);
            data_modbus_full[6] = (byte)(Hasil_C & 0x00ff);
            data_modbus_full[7] = (byte)(Hasil_C >> 8);


            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[0].ToString();
            hasil += code.CrLF + "sts data_module1, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[1].ToString();
            hasil += code.CrLF + "sts data_module2, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[2].ToString();
            hasil += code.CrLF + "sts data_module3, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[3].ToString();
            hasil += code.CrLF + "sts data_module4, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[4].ToString();
            hasil += code.CrLF + "sts data_module5, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[5].ToString();
            hasil += code.CrLF + "sts data_module6, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[6].ToString();
            hasil += code.CrLF + "sts data_module7, ax1";
            hasil += code.CrLF + "ldi ax1, " + data_modbus_full[7].ToString();
            hasil += code.CrLF + "sts data_module8, ax1";

            // Eight bytes are sent from 0x0700 while UDRE0 is polled. No wait for the last byte to
            // finish follows before listening starts.
            hasil += code.CrLF + "ldi YH, 7";
            hasil += code.CrLF + "ldi YL, 0";
            hasil += code.CrLF + "ldi ax2, 8";
            hasil += code.CrLF + nama_komponen + "Kirim_Modbus_Request:";
            hasil += code.CrLF + "ld ax1, Y+";
            hasil += code.CrLF + nama_komponen + "Modbus_send_char:";
            hasil += code.CrLF + "lds ac3, UCSR0A";
            hasil += code.CrLF + "sbrs ac3, UDRE0";
            hasil += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_char";
            hasil += code.CrLF + "sts UDR0, ax1";
            hasil += code.CrLF + "dec ax2";
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "Kirim_Modbus_Request";
       
            hasil += code.CrLF + "ldi YH, 7";
            hasil += code.CrLF + "ldi YL, 0";
            hasil += code.CrLF + "ldi ax2, " + jumlah_byte.ToString();
            // ac1 is read once, before the loop, and the loop label sits after it. Konstanta_F
            // therefore limits the time for the whole reply, not the gap before each byte.
            hasil += code.CrLF + "lds ac1, current_1ms";
            hasil += code.CrLF + nama_komponen + "terima_byte_respon:";
            hasil += code.CrLF + nama_komponen + "terima_char_respon:";
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            // Konstanta_F is emitted as a cpi immediate, so it must fit 0–255 for the assembler.
            // Elapsed time wraps in 8 bits, as in MF3_128.
            hasil += code.CrLF + "cpi ac2," + device.Konstanta_F.ToString();
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut:";
            hasil += code.CrLF + "lds ac3, UCSR0A";
            hasil += code.CrLF + "sbrs ac3, RXC0";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
            hasil += code.CrLF + "lds ax1, UDR0";
            hasil += code.CrLF + "st Y+, ax1";
            hasil += code.CrLF + "dec ax2";
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "terima_byte_respon";

            // The project's own baud rate is restored as soon as all bytes arrive, before the CRC
            // check. For Baudrate values outside the six listed, ac1 is not reloaded and still
            // holds the last timer reading when it is stored.
            if (Project.Baudrate == 9600)
            {
                hasil += code.CrLF + "ldi ac1, 103"; //9600
            }
            else if (Project.Baudrate == 14400)
            {
                hasil += code.CrLF + "ldi ac1, 68";  //14400
            }
            else if (Project.Baudrate == 19200)
            {
                hasil += code.CrLF + "ldi ac1, 51";   //19200
            }
            else if (Project.Baudrate == 38400)
            {
                hasil += code.CrLF + "ldi ac1, 25";  //38400
            }
            else if (Project.Baudrate == 57600)
            {
                hasil += code.CrLF + "ldi ac1, 16"; //57600
            }
            else if (Project.Baudrate == 115200)
            {
                hasil += code.CrLF + "ldi ac1, 8"; //115200
            }
            hasil += code.CrLF + "sts UBRR0L, ac1";

            // Receive interrupt and the project baud rate are restored before any branch to the
            // error path, so CRC failures leave USART0 in its normal state.
            hasil += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
            hasil += code.CrLF + "sts UCSR0B, ax1";


            // The CRC covers all bytes but the last two, for example 7 of 9 with 2 registers.
            // Because no exception case is handled, the reply is always assumed to be full length.
            hasil += code.CrLF + "ldi ax1, " + (jumlah_byte - 2).ToString();
            hasil += code.CrLF + "sts CRC_Jumlah_Data, ax1";
            hasil += code.CrLF + "ldi ax1, 7";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";       
            hasil += code.CrLF + "call Update_CRC";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Hi";
            // For a full reply the CRC bytes sit at 0x0700 + 2N + 3 = 1795 + 2N and the next
            // address. Hi is compared with the first of these and Lo with the second.
            hasil += code.CrLF + "lds ax2, " + (1795 + 2 * Jumlah_Register).ToString();
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut2";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut2:";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Lo";
            hasil += code.CrLF + "lds ax2, " + (1796 + 2 * Jumlah_Register).ToString();
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut3";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut3:";
       
            // Register copy matches MF3_128, with high byte at SRAM_D+2i and low byte at
            // SRAM_D+2i+1, reading from 1795 onward.
            for (int i = 0; i < Jumlah_Register; i++)
            {
                hasil += code.CrLF + "lds ax1, " + (1795 + i * 2).ToString();
                hasil += code.CrLF + "lds ax2, " + (1796 + i * 2).ToString();
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(device.Alamat_pada_SRAM_D + 2 * i, AVR_Reg.ax1);
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(device.Alamat_pada_SRAM_D + 2 * i + 1, AVR_Reg.ax2);
            }
            hasil += code.CrLF + "rjmp " + nama_komponen;
    
            // Timeouts in the receive loop arrive here before the baud restore above has run, so
            // the restore is repeated on this path.
            hasil += code.CrLF + nama_komponen + "_error:";
            hasil += code.CrLF + "ldi line_energy, 0";

            if (Project.Baudrate == 9600)
            {
                hasil += code.CrLF + "ldi ac1, 103"; //9600
            }
            else if (Project.Baudrate == 14400)
            {
                hasil += code.CrLF + "ldi ac1, 68";  //14400
            }
            else if (Project.Baudrate == 19200)
            {
                hasil += code.CrLF + "ldi ac1, 51";   //19200
            }
            else if (Project.Baudrate == 38400)
            {
                hasil += code.CrLF + "ldi ac1, 25";  //38400
            }
            else if (Project.Baudrate == 57600)
            {
                hasil += code.CrLF + "ldi ac1, 16"; //57600
            }
            else if (Project.Baudrate == 115200)
            {
                hasil += code.CrLF + "ldi ac1, 8"; //115200
            }

            hasil += code.CrLF + "sts UBRR0L, ac1";

            // After either path USART0 again has RX, TX and the receive interrupt enabled. The
            // closing label is where the success branch jumps.
            hasil += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
            hasil += code.CrLF + "sts UCSR0B, ax1";     
            hasil += code.CrLF + nama_komponen + ":";
            return hasil;
        }

    }
}
