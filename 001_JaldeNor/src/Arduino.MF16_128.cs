/*
 * Emits AVR assembly for one request and reply over USART1, using the buffer at 0x0700. It sets
 * seven header bytes (slave address Konstanta_A, function 16, start address Konstanta_B, register
 * count Konstanta_D and byte count, the layout of a Modbus write-multiple-registers request),
 * copies the payload from SRAM C after them, appends a CRC from Update_CRC and sends everything
 * with PORTD bit 4 high. After a delay it clears that bit, reads the reply into the same buffer
 * with a timeout per byte and checks its CRC. Timeouts, CRC mismatches and 0x90 replies clear
 * line_energy; a normal reply skips that.
 */
using OSTool;
using System;
using System.Windows;

namespace JaldeNor
{
   public partial class Arduino
    {
        public static string MF16_128(Ikomponen ax, string nama_komponen)
        {
            string code = AVR_NEW.CrLF;
            // ax must be an MF16; otherwise mf16 is null and the first property read throws.
            var mf16 = ax as MF16;

            code += AVR_CODE.Cek_Signal(nama_komponen);

            // Konstanta_E picks the UBRR1L value; only 0 to 5 emit anything, any other value
            // leaves the register as it was, and the delay further down uses the same index.
            if (mf16.Konstanta_E == 0)
            {
                code += AVR_NEW.CrLF + "ldi ac1, 0x67";
                code += AVR_NEW.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf16.Konstanta_E == 1)
            {
                code += AVR_NEW.CrLF + "ldi ac1, 0x44";
                code += AVR_NEW.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf16.Konstanta_E == 2)
            {
                code += AVR_NEW.CrLF + "ldi ac1, 0x33";
                code += AVR_NEW.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf16.Konstanta_E == 3)
            {
                code += AVR_NEW.CrLF + "ldi ac1, 0x19";
                code += AVR_NEW.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf16.Konstanta_E == 4)
            {
                code += AVR_NEW.CrLF + "ldi ac1, 0x10";
                code += AVR_NEW.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf16.Konstanta_E == 5)
            {
                code += AVR_NEW.CrLF + "ldi ac1, 0x08";
                code += AVR_NEW.CrLF + "sts UBRR1L, ac1";
            }

            // Two bytes per register; e.g. Konstanta_D = 3 gives 6 payload bytes, a 13-byte CRC
            // span and 15 bytes sent. The (Byte) casts below keep only the low 8 bits of each
            // value.
            int jumlah_byte_yang_ditransmit = (mf16.Konstanta_D) * 2;

            code += AVR_NEW.CrLF + "ldi ax1, " + (Byte)(mf16.Konstanta_A);
            code += AVR_NEW.CrLF + "sts data_module1, ax1";

            // Function code 16 is sent here and checked again in the second reply byte.
            code += AVR_NEW.CrLF + "ldi ax1, 16";
            code += AVR_NEW.CrLF + "sts data_module2, ax1";

            // The start address and register count are stored high byte first.
            code += AVR_NEW.CrLF + "ldi ax1, " + (Byte)(mf16.Konstanta_B >> 8);
            code += AVR_NEW.CrLF + "sts data_module3, ax1";

            code += AVR_NEW.CrLF + "ldi ax1, " + (Byte)(mf16.Konstanta_B & 0x00ff);
            code += AVR_NEW.CrLF + "sts data_module4, ax1";

            code += AVR_NEW.CrLF + "ldi ax1, " + (Byte)(mf16.Konstanta_D >> 8);
            code += AVR_NEW.CrLF + "sts data_module5, ax1";

            code += AVR_NEW.CrLF + "ldi ax1, " + (Byte)(mf16.Konstanta_D & 0x00ff);
            code += AVR_NEW.CrLF + "sts data_module6, ax1";

            code += AVR_NEW.CrLF + "ldi ax1, " + (Byte)(jumlah_byte_yang_ditransmit);
            code += AVR_NEW.CrLF + "sts data_module7, ax1";

            //LDS DATA REGISTER
            code += AVR_NEW.CrLF + "ldi YH, 7";
            // Y = 0x0707 is the first byte after the seven header bytes that the CRC and send
            // ranges count from 0x0700; Z walks the payload from SRAM C.
            code += AVR_NEW.CrLF + "ldi YL, 7";
            code += AVR_NEW.CrLF + "ldi ZH, HIGH(" + mf16.Alamat_pada_SRAM_C + ")";
            code += AVR_NEW.CrLF + "ldi ZL, LOW(" + mf16.Alamat_pada_SRAM_C + ")";

            // The copy is unrolled while generating, one ld/st pair per byte, so the emitted code
            // grows with Konstanta_D.
            for (int i = 0; i < jumlah_byte_yang_ditransmit; i++)
            {
                code += AVR_NEW.CrLF + "ld ax1, Z+";
                code += AVR_NEW.CrLF + "st Y+, ax1";
            }

            //GENERATE CRC
            code += AVR_NEW.CrLF + "ldi ax1," + (7 + jumlah_byte_yang_ditransmit);
            // The CRC covers header plus payload, starting at 0x0700.
            code += AVR_NEW.CrLF + "sts CRC_Jumlah_Data, ax1";//jumlah byte
            code += AVR_NEW.CrLF + "ldi ax1, 7";
            code += AVR_NEW.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            code += AVR_NEW.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
            code += AVR_NEW.CrLF + "call Update_CRC";

            // The CRC is appended right after the payload, Hi byte then Lo, e.g. at 0x070D and
            // 0x070E for 6 payload bytes.
            code += AVR_NEW.CrLF + "ldi YH, 7";
            code += AVR_NEW.CrLF + "ldi YL, " + (7 + jumlah_byte_yang_ditransmit);

            code += AVR_NEW.CrLF + "lds ax1, CRC_Hasil_Hi";
            code += AVR_NEW.CrLF + "st Y+, ax1";

            code += AVR_NEW.CrLF + "lds ax1, CRC_Hasil_Lo";
            code += AVR_NEW.CrLF + "st Y+, ax1";

            //KIRIM DATA (set TX)
            code += AVR_NEW.CrLF + "sbi portd,4";

            // ax2 counts header, payload and the two CRC bytes; it is an 8-bit register, so the
            // count is taken modulo 256.
            code += AVR_NEW.CrLF + "ldi YH, 7";
            code += AVR_NEW.CrLF + "ldi YL, 0";
            code += AVR_NEW.CrLF + "ldi ax2," + (9 + jumlah_byte_yang_ditransmit);

            code += AVR_NEW.CrLF + nama_komponen + "Kirim_online_Data2:";
            code += AVR_NEW.CrLF + "ld ax1, Y+";
            code += AVR_NEW.CrLF + nama_komponen + "UartSendChar4online2:";
            code += AVR_NEW.CrLF + "lds ac3, UCSR1A";
            // Each byte waits for UDRE1 in UCSR1A before it is written to UDR1.
            code += AVR_NEW.CrLF + "sbrs ac3, UDRE1";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "UartSendChar4online2";
            code += AVR_NEW.CrLF + "sts UDR1, ax1";

            code += AVR_NEW.CrLF + "dec ax2";
            code += AVR_NEW.CrLF + "tst ax2";
            code += AVR_NEW.CrLF + "brne " + nama_komponen + "Kirim_online_Data2";

            code += AVR_NEW.CrLF + "" + nama_komponen + "Modbus_send_ready:";
            // After the last byte the code waits for UDRE1 once more before the delay starts.
            code += AVR_NEW.CrLF + "lds ac3, UCSR1A";
            code += AVR_NEW.CrLF + "sbrs ac3, UDRE1";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "Modbus_send_ready";

            //delay sesuai baud rate (tangani high speed)
            if (mf16.Konstanta_E == 0)
            {
                // ax1 is the outer and ax2 the inner delay count, chosen by the same Konstanta_E
                // index as the UBRR1L value.
                code += AVR_NEW.CrLF + "ldi ax1, 14" ;
                code += AVR_NEW.CrLF + "ldi ax2, 255;";
            }
            else if (mf16.Konstanta_E == 1)
            {
                code += AVR_NEW.CrLF + "ldi ax1, 10";
                code += AVR_NEW.CrLF + "ldi ax2, 255;";
            }
            else if (mf16.Konstanta_E == 2)
            {
                code += AVR_NEW.CrLF + "ldi ax1, 7";
                code += AVR_NEW.CrLF + "ldi ax2, 255;";
            }
            else if (mf16.Konstanta_E == 3)
            {
                code += AVR_NEW.CrLF + "ldi ax1, 4";
                code += AVR_NEW.CrLF + "ldi ax2, 255;";
            }
            else if (mf16.Konstanta_E == 4)
            {
                code += AVR_NEW.CrLF + "ldi ax1, 3";
                code += AVR_NEW.CrLF + "ldi ax2, 255;";
            }
            else if (mf16.Konstanta_E == 5)
            {
                code += AVR_NEW.CrLF + "ldi ax1, 2";
                code += AVR_NEW.CrLF + "ldi ax2, 255;";
            }

            // ax2 starts at 255 only on the first pass; later passes start at 0 and wrap, so there
            // are 255 + (ax1 - 1) * 256 inner steps, e.g. 3583 for ax1 = 14, with wdr resetting
            // the watchdog in each.
            code += AVR_NEW.CrLF + nama_komponen + "_y: dec ax2";
            code += AVR_NEW.CrLF + "wdr";
            code += AVR_NEW.CrLF + " brne " + nama_komponen + "_y";
            code += AVR_NEW.CrLF + "wdr";
            code += AVR_NEW.CrLF + " dec ax1";
            code += AVR_NEW.CrLF + " brne " + nama_komponen + "_y";

            //RECEIVE DATA (set RX)
            code += AVR_NEW.CrLF + "cbi portd,4";

            // The reply overwrites the request from 0x0700; ax2 = 8 bytes are expected for a
            // normal reply and ac4 = 6 of them fall under its CRC.
            code += AVR_NEW.CrLF + "ldi YH, 7";
            code += AVR_NEW.CrLF + "ldi YL, 0";
            code += AVR_NEW.CrLF + "ldi ax2, 8 ";//(device address,function code,starting address 2 byte,no of point 2 byte,CRC 2 byte)
            code += AVR_NEW.CrLF + "ldi ac4, 6";

            // ac1 holds the start tick; the 8-bit subtraction still gives the elapsed ticks after
            // current_1ms wraps, and 250 or more ticks jump to _error.
            code += AVR_NEW.CrLF + "lds ac1, current_1ms";
            code += AVR_NEW.CrLF + "" + nama_komponen + "terima_char_respon_awal:";
            code += AVR_NEW.CrLF + "wdr";
            code += AVR_NEW.CrLF + "lds ac2, current_1ms";
            code += AVR_NEW.CrLF + "sub ac2,ac1";
            code += AVR_NEW.CrLF + "cpi ac2,250";
            code += AVR_NEW.CrLF + "brlo " + nama_komponen + "_lanjut_awal";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "_error";
            code += AVR_NEW.CrLF + "" + nama_komponen + "_lanjut_awal:";
            code += AVR_NEW.CrLF + "lds ac3, UCSR1A";
            code += AVR_NEW.CrLF + "sbrs ac3, RXC1";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal";
            code += AVR_NEW.CrLF + "lds ax1, UDR1";
            code += AVR_NEW.CrLF + "st Y+, ax1";

            code += AVR_NEW.CrLF + "dec ax2";

            // The timer restarts for the second byte, as it does for each later byte.
            code += AVR_NEW.CrLF + "lds ac1, current_1ms";
            code += AVR_NEW.CrLF + "" + nama_komponen + "terima_char_respon_awal2:";
            code += AVR_NEW.CrLF + "wdr";
            code += AVR_NEW.CrLF + "lds ac2, current_1ms";
            code += AVR_NEW.CrLF + "sub ac2,ac1";
            code += AVR_NEW.CrLF + "cpi ac2,250";
            code += AVR_NEW.CrLF + "brlo " + nama_komponen + "_lanjut_awal2";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "_error";
            code += AVR_NEW.CrLF + "" + nama_komponen + "_lanjut_awal2:";
            code += AVR_NEW.CrLF + "lds ac3, UCSR1A";
            code += AVR_NEW.CrLF + "sbrs ac3, RXC1";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal2";
            code += AVR_NEW.CrLF + "lds ax1, UDR1";
            code += AVR_NEW.CrLF + "st Y+, ax1";

            // A second byte of 16 keeps the normal counts; any other value switches to the short
            // form, ax2 = 4 and ac4 = 3, so after the decrements 3 more bytes are read (5 in all)
            // instead of 6 more (8 in all).
            code += AVR_NEW.CrLF + "cpi ax1, 16";
            code += AVR_NEW.CrLF + "breq " + nama_komponen + "_normal_awal2";
            code += AVR_NEW.CrLF + "ldi ax2,4";
            code += AVR_NEW.CrLF + "ldi ac4, 3";
            code += AVR_NEW.CrLF + "" + nama_komponen + "_normal_awal2:";
            code += AVR_NEW.CrLF + "dec ax2";

            // Reads the remaining bytes, restarting the timeout for each.
            code += AVR_NEW.CrLF + "" + nama_komponen + "terima_byte_respon:";

            code += AVR_NEW.CrLF + "lds ac1, current_1ms";
            code += AVR_NEW.CrLF + "" + nama_komponen + "terima_char_respon:";
            code += AVR_NEW.CrLF + "wdr";
            code += AVR_NEW.CrLF + "lds ac2, current_1ms";
            code += AVR_NEW.CrLF + "sub ac2,ac1";
            code += AVR_NEW.CrLF + "cpi ac2,250";
            code += AVR_NEW.CrLF + "brlo " + nama_komponen + "_lanjut";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "_error";
            code += AVR_NEW.CrLF + "" + nama_komponen + "_lanjut:";
            code += AVR_NEW.CrLF + "lds ac3, UCSR1A";
            code += AVR_NEW.CrLF + "sbrs ac3, RXC1";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
            code += AVR_NEW.CrLF + "lds ax1, UDR1";
            code += AVR_NEW.CrLF + "st Y+, ax1";

            code += AVR_NEW.CrLF + "dec ax2";
            code += AVR_NEW.CrLF + "tst ax2";
            code += AVR_NEW.CrLF + "brne " + nama_komponen + "terima_byte_respon";

            //check CRC
            //generate jumlah byte untuk CRC
            code += AVR_NEW.CrLF + "sts CRC_Jumlah_Data, ac4";//jumlah byte
            code += AVR_NEW.CrLF + "ldi ax1, 7";
            code += AVR_NEW.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            code += AVR_NEW.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
            code += AVR_NEW.CrLF + "call Update_CRC";

            //cek apakah hasil hitung CRCnya = sama dengan yg diterima di serial
            code += AVR_NEW.CrLF + "lds ax1, CRC_Hasil_Hi";
            code += AVR_NEW.CrLF + "ldi YH, 7";
            // YL taken from CRC_Jumlah_Data points at 0x0700 + count, where the received CRC
            // starts.
            code += AVR_NEW.CrLF + "lds YL, CRC_Jumlah_Data";
            code += AVR_NEW.CrLF + "ld ax2, Y+";
            code += AVR_NEW.CrLF + "cp ax1, ax2";
            code += AVR_NEW.CrLF + "breq " + nama_komponen + "_lanjut2";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "_error";
            code += AVR_NEW.CrLF + "" + nama_komponen + "_lanjut2:";

            code += AVR_NEW.CrLF + "lds ax1, CRC_Hasil_Lo";
            code += AVR_NEW.CrLF + "ld ax2, Y+";
            code += AVR_NEW.CrLF + "cp ax1, ax2";
            code += AVR_NEW.CrLF + "breq " + nama_komponen + "_lanjut3";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "_error";
            code += AVR_NEW.CrLF + "" + nama_komponen + "_lanjut3:";

            // 1793 and 1794 are 0x0701 and 0x0702, the function code and the byte after it; 0x90
            // is function 16 with the high bit set, the Modbus exception form.
            code += AVR_NEW.CrLF + "lds ax1, 1793";
            code += AVR_NEW.CrLF + "cpi ax1, 0x90";
            code += AVR_NEW.CrLF + "brne " + nama_komponen + "_lanjut_no_E";

            if (!mf16.Is_Source_F_Konstant)
            {
                // F gets a 16-bit value with 0 at F and the received byte at F+1; when F is a
                // constant nothing is stored, but the jump to _error below still happens.
                code += AVR_NEW.CrLF + "lds ax1, 1794";
                code += AVR_NEW.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mf16.Alamat_pada_SRAM_F, AVR_Reg.reg_zero);
                code += AVR_NEW.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mf16.Alamat_pada_SRAM_F + 0x01, AVR_Reg.ax1);
            }
            //kirim ke output F untuk kodingan tadi. F addressnya ditentukan di program GUI

            //jika sukses maka energynya di reset
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "_error";//energy modular dikeluarkan pada Fnya
            // A reply whose function byte is not 0x90 jumps straight to the exit label, so
            // line_energy keeps its value; the 0x90 path above goes through _error.
            code += AVR_NEW.CrLF + "" + nama_komponen + "_lanjut_no_E:";
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen + "";

            //jika error maka energynya di reset
            code += AVR_NEW.CrLF + "" + nama_komponen + "_error:";
            // Reached on timeout, on either CRC byte mismatch and on a 0x90 reply.
            code += AVR_NEW.CrLF + "ldi line_energy, 0";//reset nilai energy modbus

            // Exit label; all labels above carry the nama_komponen prefix, so it must be unique.
            code += AVR_NEW.CrLF + "" + nama_komponen + ":";

            return (code);
        }
    }
}
