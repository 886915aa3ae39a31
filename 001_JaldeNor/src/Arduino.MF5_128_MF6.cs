/*
 * Generates AVR assembly text for two Modbus RTU master blocks. Each block is returned as one
 * string that starts with the block's Cek_Signal code and ends with a label named after the
 * component. MF5_128 builds a function 5 (write single coil) frame on UART1, with an RS-485
 * direction pin on port D bit 4; it then checks the reply's CRC and can store an exception code.
 * MF6 builds a function 6 (write single register) frame on UART0 and only waits for eight reply
 * bytes. Both place the outgoing frame in the data_module slots and send the 8 bytes at SRAM
 * 0x0700. Both then receive the reply into that same 0x0700 buffer, overwriting the request; a
 * failure clears line_energy, while success jumps past that clear.
 */
using System;
using OTSMVVM;

namespace JaldeNor
{
    // AVR-code component   UART on
    public partial class Arduino
    {
        //0. berdasarkan 1.0.0.2 tetapi speedmode di atur manual
        public static string MF5_128(Ikomponen ax, string nama_komponen)
        {
            string calc = code.CrLF;
            // ax must be an MF5: for any other Ikomponen the as cast yields null, and the first
            // member access below throws during generation.
            MF5 komponen = ax as MF5;

            calc += AVR_CODE.Cek_Signal(nama_komponen);
            // Konstanta_D picks the UART1 baud divisor written to UBRR1L. Only indices 0 to 5 emit
            // a value; any other index leaves UBRR1L untouched by this block.
            if (komponen.Konstanta_D == 0)
            {
                calc += code.CrLF + @"ldi ac1, 0x67";//speed =9600
                calc += code.CrLF + @"sts UBRR1L, ac1";
            }
            else if (komponen.Konstanta_D == 1)
            {
                calc += code.CrLF + @"ldi ac1, 0x44";//speed 14400
                calc += code.CrLF + @"sts UBRR1L, ac1";
            }
            else if (komponen.Konstanta_D == 2)
            {
                calc += code.CrLF + @"ldi ac1, 0x33";//speed 19200
                calc += code.CrLF + @"sts UBRR1L, ac1";
            }
            else if (komponen.Konstanta_D == 3)
            {
                calc += code.CrLF + @"ldi ac1, 0x19";//speed 38400
                calc += code.CrLF + @"sts UBRR1L, ac1";
            }
            else if (komponen.Konstanta_D == 4)
            {
                calc += code.CrLF + @"ldi ac1, 0x10";//speed 57600
                calc += code.CrLF + @"sts UBRR1L, ac1";
            }
            else if (komponen.Konstanta_D == 5)
            {
                calc += code.CrLF + @"ldi ac1, 0x08";//speed 115200
                calc += code.CrLF + @"sts UBRR1L, ac1";
            }

            // The request starts with the slave address, which is A truncated to a byte (300
            // becomes 44). Next comes function code 5, then B as a two-byte address, high byte
            // first.
            calc += code.CrLF + @"ldi ax1, " + ((byte)komponen.Konstanta_A).ToString();
            calc += code.CrLF + @"sts data_module1, ax1";
            calc += code.CrLF + @"ldi ax1, 5";
            calc += code.CrLF + @"sts data_module2, ax1";
            calc += code.CrLF + @"ldi ax1, " + ((byte)(komponen.Konstanta_B >> 8)).ToString();
            calc += code.CrLF + @"sts data_module3, ax1";
            calc += code.CrLF + @"ldi ax1, " + ((byte)(komponen.Konstanta_B & 255)).ToString();
            calc += code.CrLF + @"sts data_module4, ax1";

            // bitC is the bit number within the SRAM byte holding C, taken from the text after the
            // first dot of Source_C. For example, a suffix of 10 gives (10-1)%8 = 1 and a suffix
            // of 8 gives 7. A Source_C with no dot throws here at generation time.
            byte bitC = (byte)((int.Parse(komponen.Source_C.Split('.')[1]) - 1) % 8);
            calc += AVR_CODE.Baca_SRAM_menuju_Register(komponen.Alamat_pada_SRAM_C, AVR_Reg.ax1);
            // The sbrs/sbrc pair loads ax2 with 0 when the bit is clear and 0xFF when it is set.
            // With data_module6 always zero, the value field sent is therefore 0xFF00 or 0x0000.
            calc += code.CrLF + @"sbrs ax1 ," + bitC.ToString();
            calc += code.CrLF + @"ldi ax2,0 ";
            calc += code.CrLF + @"sbrc ax1 ," + bitC.ToString();
            calc += code.CrLF + @"ldi ax2,0xff ";
            calc += code.CrLF + @"sts data_module5, ax2";//force request /ON/OFF
            calc += code.CrLF + @"sts data_module6, reg_zero";

            // The CRC is taken over the first six bytes starting at 0x0700, the same buffer the
            // send loop below transmits. Its Hi result goes to data_module7 and its Lo result to
            // data_module8, so they are sent in that order.
            calc += code.CrLF + @"ldi ax1,6";
            calc += code.CrLF + @"sts CRC_Jumlah_Data, ax1";
            calc += code.CrLF + @"ldi ax1, 7";
            calc += code.CrLF + @"sts CRC_ALAMAT_DATA_H, ax1";
            calc += code.CrLF + @"sts CRC_ALAMAT_DATA_L, reg_zero";
            calc += code.CrLF + @"call Update_CRC";
            calc += code.CrLF + @"lds ax1, CRC_Hasil_Hi";
            calc += code.CrLF + @"sts data_module7, ax1";
            calc += code.CrLF + @"lds ax1, CRC_Hasil_Lo";
            calc += code.CrLF + @"sts data_module8, ax1";
            // Port D bit 4 is driven high before sending and pulled low only after the timed hold
            // below, so the RS-485 line stays in transmit mode for the whole frame.
            calc += code.CrLF + @"sbi portd,4";//modbus 485 jalur diaktifkan
            // Y walks the 8-byte frame from 0x0700 while ax2 counts down from 8. Each byte waits
            // for UDRE1 before it is written to UDR1.
            calc += code.CrLF + @"ldi YH, 7";
            calc += code.CrLF + @"ldi YL, 0";
            calc += code.CrLF + @"ldi ax2, 8";

            calc += code.CrLF + nama_komponen + "Kirim_Modbus_Request:";
            calc += code.CrLF + @"ld ax1, Y+";
            calc += code.CrLF + nama_komponen+"Modbus_send_char:";
            calc += code.CrLF + @"lds ac3, UCSR1A";
            calc += code.CrLF + @"sbrs ac3, UDRE1";
            calc += code.CrLF + @"rjmp " + nama_komponen + "Modbus_send_char";
            calc += code.CrLF + @"sts UDR1, ax1";
            calc += code.CrLF + @"dec ax2";
            calc += code.CrLF + @"tst ax2";
            calc += code.CrLF + @"brne " + nama_komponen + "Kirim_Modbus_Request";
            // This extra UDRE1 poll only shows that the transmit buffer is empty; the last byte
            // can still be shifting out, so the timed hold follows before the driver is released.
            calc += code.CrLF + nama_komponen+"Modbus_send_ready:";
            calc += code.CrLF + @"lds ac3, UCSR1A";
            calc += code.CrLF + @"sbrs ac3, UDRE1";
            calc += code.CrLF + @"rjmp " + nama_komponen + "Modbus_send_ready";

            // A lower speed index gets a longer hold before the driver is switched off. For
            // example, index 0 runs 14 outer passes. The index is the baud rate's, D, as in
            // MF1_128..MF4_128; E holds the exception code.
            if (komponen.Konstanta_D == 0)
            {// 1ms
                calc += code.CrLF + @"ldi ax1, 14";
                calc += code.CrLF + @"ldi ax2, 255;";
            }
            else if (komponen.Konstanta_D == 1)
            {
                calc += code.CrLF + @"ldi ax1, 10";
                calc += code.CrLF + @"ldi ax2, 255;";
            }
            else if (komponen.Konstanta_D == 2)
            {
                calc += code.CrLF + @"ldi ax1, 7";
                calc += code.CrLF + @"ldi ax2, 255;";
            }
            else if (komponen.Konstanta_D == 3)
            {
                calc += code.CrLF + @"ldi ax1, 4";
                calc += code.CrLF + @"ldi ax2, 255;";
            }
            else if (komponen.Konstanta_D == 4)
            {
                calc += code.CrLF + @"ldi ax1, 3";
                calc += code.CrLF + @"ldi ax2, 255;";
            }
            else if (komponen.Konstanta_D == 5)
            {
                calc += code.CrLF + @"ldi ax1, 2";
                calc += code.CrLF + @"ldi ax2, 255;";
            }

            // wdr runs at both loop levels, so the watchdog is served throughout the hold. The
            // first inner pass counts 255 decrements and later passes count 256 because ax2 wraps
            // from 0. For index 0 that gives 255 + 13*256 = 3583 inner steps.
            calc += code.CrLF + nama_komponen + "_y: dec ax2";
            calc += code.CrLF + @"wdr";
            calc += code.CrLF + @" brne " + nama_komponen + "_y";
            calc += code.CrLF + @"wdr";
            calc += code.CrLF + @" dec ax1";
            calc += code.CrLF + @" brne " + nama_komponen + "_y";

            calc += code.CrLF + @"cbi portd,4";// modbus 485 jalur menerima

            // The reply overwrites the request at 0x0700. ax2 counts the 8 bytes of a normal
            // reply, and ac4 holds how many leading bytes the reply CRC covers.
            calc += code.CrLF + @"ldi YH, 7";
            calc += code.CrLF + @"ldi YL, 0";
            calc += code.CrLF + @"ldi ax2, 8 ";
            //overtime 1 bit 9600 bps = 104 uS,

            //1char 9600 bps = 1042uS.
            calc += code.CrLF + @"ldi ac4, 6" //6=standar 7=tambahan crc
                       + code.CrLF + @"lds ac1, current_1ms";


            // Elapsed time is an 8-bit difference from the snapshot in ac1, so a wrap of
            // current_1ms does no harm: a start of 240 and a current value of 10 give 26. A
            // difference of 250 or more jumps to _error. ac1 is retaken before each byte, so the
            // limit applies per byte, not to the whole reply.
            calc += code.CrLF + nama_komponen + "terima_char_respon_awal:";
            calc += code.CrLF + @"wdr";
            calc += code.CrLF + @"lds ac2, current_1ms";
            calc += code.CrLF + @"sub ac2,ac1";
            calc += code.CrLF + @"cpi ac2,250";
            calc += code.CrLF + @"brlo " + nama_komponen + "_lanjut_awal";//normal
            calc += code.CrLF + @"rjmp " + nama_komponen + "_error";//ever tme out

            calc += code.CrLF + nama_komponen + "_lanjut_awal:";
            calc += code.CrLF + @"lds ac3, UCSR1A";
            calc += code.CrLF + @"sbrs ac3, RXC1";
            calc += code.CrLF + @"rjmp " + nama_komponen + "terima_char_respon_awal";
            calc += code.CrLF + @"lds ax1, UDR1";
            calc += code.CrLF + @"st Y+, ax1";

            // cek address dari meter dan count byte
            calc += code.CrLF + @"dec ax2";

            calc += code.CrLF + @"lds ac1, current_1ms";

            calc += code.CrLF + nama_komponen + "terima_char_respon_awal2:";
            calc += code.CrLF + @"wdr";
            calc += code.CrLF + @"lds ac2, current_1ms";
            calc += code.CrLF + @"sub ac2,ac1";
            calc += code.CrLF + @"cpi ac2,250";
            calc += code.CrLF + @"brlo " + nama_komponen + "_lanjut_awal2";//normal
            calc += code.CrLF + @"rjmp " + nama_komponen + "_error";//ever tme out

            calc += code.CrLF + nama_komponen + "_lanjut_awal2:";
            calc += code.CrLF + @"lds ac3, UCSR1A";
            calc += code.CrLF + @"sbrs ac3, RXC1";
            calc += code.CrLF + @"rjmp " + nama_komponen + "terima_char_respon_awal2";
            calc += code.CrLF + @"lds ax1, UDR1";
            calc += code.CrLF + @"st Y+, ax1";
            // The second byte is the function code. Any value other than 5 is handled as a short
            // exception frame: ax2 becomes 4, so after the decrement only 3 more bytes are read (5
            // in all), and the CRC covers 3 bytes. A reply with 5 keeps ax2 at 7, which leaves 6
            // more bytes, 8 in all.
            calc += code.CrLF + @"cpi ax1, 5";
            calc += code.CrLF + @"breq " + nama_komponen + "_normal_awal2";
            calc += code.CrLF + @"ldi ax2,4";
            calc += code.CrLF + @"ldi ac4, 3";

            calc += code.CrLF + nama_komponen + "_normal_awal2:";
            // cek address dari meter dan count byte
            calc += code.CrLF + @"dec ax2";

            // Each remaining byte restarts the 250 ms window before its wait. The loop ends when
            // ax2 reaches zero.
            calc += code.CrLF + nama_komponen + "terima_byte_respon:";
            calc += code.CrLF + @"lds ac1, current_1ms";

            calc += code.CrLF + nama_komponen + "terima_char_respon:";
            calc += code.CrLF + @"wdr";
            calc += code.CrLF + @"lds ac2, current_1ms";
            calc += code.CrLF + @"sub ac2,ac1";
            calc += code.CrLF + @"cpi ac2,250";
            calc += code.CrLF + @"brlo " + nama_komponen + "_lanjut";//normal
            calc += code.CrLF + @"rjmp " + nama_komponen + "_error";//ever tme out

            calc += code.CrLF + nama_komponen + "_lanjut:";
            calc += code.CrLF + @"lds ac3, UCSR1A";
            calc += code.CrLF + @"sbrs ac3, RXC1";
            calc += code.CrLF + @"rjmp " + nama_komponen + "terima_char_respon";
            calc += code.CrLF + @"lds ax1, UDR1";
            calc += code.CrLF + @"st Y+, ax1";

            // cek address dari meter dan count byte
            calc += code.CrLF + @"dec ax2";

            calc += code.CrLF + @"tst ax2";
            calc += code.CrLF + @"brne " + nama_komponen + "terima_byte_respon";

            //cek CRC
            calc += code.CrLF + @"sts CRC_Jumlah_Data, ac4";
            calc += code.CrLF + @"ldi ax1, 7";
            calc += code.CrLF + @"sts CRC_ALAMAT_DATA_H, ax1";
            calc += code.CrLF + @"sts CRC_ALAMAT_DATA_L, reg_zero";
            //call crc function
            calc += code.CrLF + @"call Update_CRC";
            //compare
            calc += code.CrLF + @"lds ax1, CRC_Hasil_Hi";

            // While CRC_Jumlah_Data still holds that length, loading it into YL points Y just past
            // the covered bytes, at the received CRC: 0x0706 for a normal reply and 0x0703 for an
            // exception frame.
            calc += code.CrLF + @"ldi YH, 7";
            calc += code.CrLF + @"lds YL, CRC_Jumlah_Data";

            calc += code.CrLF + @"ld ax2, Y+";

            // Hi is compared with the first received CRC byte and Lo with the second, the same
            // order used when sending. Either mismatch ends in _error.
            calc += code.CrLF + @"cp ax1, ax2";
            calc += code.CrLF + @"breq " + nama_komponen + "_lanjut2";
            calc += code.CrLF + @"rjmp " + nama_komponen + "_error";

            calc += code.CrLF + nama_komponen + "_lanjut2:";
            calc += code.CrLF + @"lds ax1, CRC_Hasil_Lo";
            calc += code.CrLF + @"ld ax2, Y+";
            calc += code.CrLF + @"cp ax1, ax2";
            calc += code.CrLF + @"breq " + nama_komponen + "_lanjut3";
            calc += code.CrLF + @"rjmp " + nama_komponen + "_error";

            calc += code.CrLF + nama_komponen + "_lanjut3:";
            // 0x0701 holds the received function code, and 0x85 is function 5 with the exception
            // bit 0x80 set.
            calc += code.CrLF + @"lds ax1, 0x0701";
            calc += code.CrLF + @"cpi ax1, 0x85";
            calc += code.CrLF + @"brne " + nama_komponen + "_lanjut_no_E";
            //save nilai E
            if (!komponen.Is_Source_E_Konstant)// bukan variable bisa dalam  bentuk konstant
            {
                calc += code.CrLF + @"lds ax1, 0x0702";
                calc += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(komponen.Alamat_pada_SRAM_E, AVR_Reg.reg_zero);
                calc += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(komponen.Alamat_pada_SRAM_E + 1, AVR_Reg.ax1);
            }

            calc += code.CrLF + @"rjmp " + nama_komponen + "_error";

            // A reply with a valid CRC and a function byte other than 0x85 jumps to the end label
            // and skips the line_energy clear. Every timeout, CRC mismatch and exception reply
            // falls through into _error.
            calc += code.CrLF + nama_komponen + "_lanjut_no_E:";
            calc += code.CrLF + @"rjmp " + nama_komponen;
            calc += code.CrLF + nama_komponen + "_error:";
            calc += code.CrLF + @"ldi line_energy, 0"; //moore style
            calc += code.CrLF + nama_komponen + ":";
            return calc;

        } // MF5_128

        // MF6
        public static string MF6(Ikomponen ax, string nama_komponen)
        {
            string a = code.CrLF;
            // ax must be an MF6; otherwise the as cast yields null and the first member access
            // throws during generation.
            MF6 komponen = ax as MF6;
            ///ALGORITMA///
            //1. BUat addres pada SRAM untuk ditransmit
            //2. Terima hasilnya
            byte[] modbusReadHoldingRegister_Komputer_to_Meter = new byte[6];
            byte[] modbusRead = new byte[8];

            a += AVR_CODE.Cek_Signal(nama_komponen);

            // UART0 is enabled for receive and transmit without RXCIE0, so the reply bytes stay
            // available to the polling loop below. The end code sets RXCIE0 again.
            a += code.CrLF + @"ldi ax1,(1<<RXEN0)|(1<<TXEN0)";
            a += code.CrLF + @"sts UCSR0B, ax1";
            // This uses the same D-to-divisor table as MF5_128, written to UBRR0L instead.
            if (komponen.Konstanta_D == 0)
            {
                a += code.CrLF + @"ldi ac1, 0x67";//speed =9600
                a += code.CrLF + @"sts UBRR0L, ac1";
            }
            else if (komponen.Konstanta_D == 1)
            {
                a += code.CrLF + @"ldi ac1, 0x44";//speed 14400
                a += code.CrLF + @"sts UBRR0L, ac1";
            }
            else if (komponen.Konstanta_D == 2)
            {
                a += code.CrLF + @"ldi ac1, 0x33";//speed 19200
                a += code.CrLF + @"sts UBRR0L, ac1";
            }
            else if (komponen.Konstanta_D == 3)
            {
                a += code.CrLF + @"ldi ac1, 0x19";//speed 38400
                a += code.CrLF + @"sts UBRR0L, ac1";
            }
            else if (komponen.Konstanta_D == 4)
            {
                a += code.CrLF + @"ldi ac1, 0x10";//speed 57600
                a += code.CrLF + @"sts UBRR0L, ac1";
            }
            else if (komponen.Konstanta_D == 5)
            {
                a += code.CrLF + @"ldi ac1, 0x08";//speed 115200
                a += code.CrLF + @"sts UBRR0L, ac1";
            }

            // When C is a constant, the whole frame is computed now: A, 6, B high, B low, C high,
            // C low, then the ComputeCrc result. It is emitted as eight immediate stores, so no
            // Update_CRC call is generated.
            if (komponen.Is_Source_C_Konstant)
            {//optimasi working fungty jika konstant maka crc diisi pada saat compile
                modbusReadHoldingRegister_Komputer_to_Meter[0] = (byte)komponen.Konstanta_A;
                modbusReadHoldingRegister_Komputer_to_Meter[1] = 0x06;
                modbusReadHoldingRegister_Komputer_to_Meter[2] = (byte)(komponen.Konstanta_B >> 8);
                modbusReadHoldingRegister_Komputer_to_Meter[3] = (byte)(komponen.Konstanta_B & 0xFF);
                modbusReadHoldingRegister_Komputer_to_Meter[4] = (byte)(komponen.Konstanta_C >> 8);
                modbusReadHoldingRegister_Komputer_to_Meter[5] = (byte)(komponen.Konstanta_C & 0xFF);
                ushort checksumHighLow = SIM.ComputeCrc(modbusReadHoldingRegister_Komputer_to_Meter);

                modbusRead[0] = (byte)komponen.Konstanta_A;
                modbusRead[1] = 0x06;
                modbusRead[2] = (byte)(komponen.Konstanta_B >> 8);
                modbusRead[3] = (byte)(komponen.Konstanta_B & 0xFF);
                modbusRead[4] = (byte)(komponen.Konstanta_C >> 8);
                modbusRead[5] = (byte)(komponen.Konstanta_C & 0xFF);
                // The ComputeCrc result goes out low byte first and high byte second.
                modbusRead[6] = (byte)(checksumHighLow & 0xFF);
                modbusRead[7] = (byte)(checksumHighLow >> 8);

                a += code.CrLF + @"ldi ax1, " + modbusRead[0].ToString();
                a += code.CrLF + @"sts data_module1, ax1";
                a += code.CrLF + @"ldi ax1, " + modbusRead[1].ToString();
                a += code.CrLF + @"sts data_module2, ax1";
                a += code.CrLF + @"ldi ax1, " + modbusRead[2].ToString();
                a += code.CrLF + @"sts data_module3, ax1";
                a += code.CrLF + @"ldi ax1, " + modbusRead[3].ToString();
                a += code.CrLF + @"sts data_module4, ax1";
                a += code.CrLF + @"ldi ax1, " + modbusRead[4].ToString();
                a += code.CrLF + @"sts data_module5, ax1";
                a += code.CrLF + @"ldi ax1, " + modbusRead[5].ToString();
                a += code.CrLF + @"sts data_module6, ax1";
                a += code.CrLF + @"ldi ax1, " + modbusRead[6].ToString();
                a += code.CrLF + @"sts data_module7, ax1";
                a += code.CrLF + @"ldi ax1, " + modbusRead[7].ToString();
                a += code.CrLF + @"sts data_module8, ax1";

            }
            else
            {
                // Otherwise C's two bytes are read at run time from its SRAM address and the next
                // address. The frame therefore matches the constant path only if SRAM holds C high
                // byte first. The CRC is then computed on the device over the six bytes at 0x0700.
                a += code.CrLF + @"ldi ax1, " + ((byte)komponen.Konstanta_A).ToString();
                a += code.CrLF + @"sts data_module1, ax1";
                a += code.CrLF + @"ldi ax1, 6";
                a += code.CrLF + @"sts data_module2, ax1";
                a += code.CrLF + @"ldi ax1, " + ((byte)(komponen.Konstanta_B >> 8)).ToString();
                a += code.CrLF + @"sts data_module3, ax1";
                a += code.CrLF + @"ldi ax1, " + ((byte)(komponen.Konstanta_B & 255)).ToString();
                a += code.CrLF + @"sts data_module4, ax1";
                a += AVR_CODE.Baca_SRAM_menuju_Register(komponen.Alamat_pada_SRAM_C, AVR_Reg.ax1);
                a += code.CrLF + @"sts data_module5, ax1";
                a += AVR_CODE.Baca_SRAM_menuju_Register(komponen.Alamat_pada_SRAM_C+1, AVR_Reg.ax1);
                a += code.CrLF + @"sts data_module6, ax1";

                a += code.CrLF + @"ldi ax1,6";
                a += code.CrLF + @"sts CRC_Jumlah_Data, ax1";
                a += code.CrLF + @"ldi ax1, 7";
                a += code.CrLF + @"sts CRC_ALAMAT_DATA_H, ax1";
                a += code.CrLF + @"sts CRC_ALAMAT_DATA_L, reg_zero";
                a += code.CrLF + @"call Update_CRC";
                a += code.CrLF + @"lds ax1, CRC_Hasil_Hi";
                a += code.CrLF + @"sts data_module7, ax1";
                a += code.CrLF + @"lds ax1, CRC_Hasil_Lo";
                a += code.CrLF + @"sts data_module8, ax1";
            }
            // The send loop transmits the 8 bytes from 0x0700 through UDR0, each waiting on UDRE0.
            // No direction pin is switched in this block.
            a += code.CrLF + @"ldi YH, 7";
            a += code.CrLF + @"ldi YL, 0";
            a += code.CrLF + @"ldi ax2, 8";

            a += code.CrLF + nama_komponen + "Kirim_online_Data2:";
            a += code.CrLF + @"ld ax1, Y+";

            a += code.CrLF + nama_komponen + "UartSendChar4online2:";
            a += code.CrLF + @"lds ac3, UCSR0A";

            a += code.CrLF + @"sbrs ac3, UDRE0";
            a += code.CrLF + @"rjmp " + nama_komponen + "UartSendChar4online2";
            a += code.CrLF + @"sts UDR0, ax1";

            a += code.CrLF + @"dec ax2";
            a += code.CrLF + @"tst ax2";
            a += code.CrLF + @"brne " + nama_komponen + "Kirim_online_Data2";

            //Terima 8 byte
            a += code.CrLF + @"ldi YH, 7";
            // The 8-byte reply overwrites the frame at 0x0700.
            a += code.CrLF + @"ldi YL, 0";
            a += code.CrLF + @"ldi ax2, 8";

            // ac1 is sampled only once, so Konstanta_E is a limit in milliseconds on the whole
            // reply, not per byte. With E = 100, brsh (unsigned greater or equal) fails the block
            // once 100 or more ms have passed. E is emitted as a cpi immediate, so it must fit 0
            // to 255.
            a += code.CrLF + @"lds ac1, current_1ms";

            a += code.CrLF + nama_komponen + "terima_online_Data2:";
            a += code.CrLF + nama_komponen + "UartrecieveChar4online2:";
            // cek over time,jika over time maka akan terbebas dari infinite loop
            a += code.CrLF + @"lds ac2, current_1ms";
            a += code.CrLF + @"sub ac2,ac1";
            a += code.CrLF + @"cpi ac2," + komponen.Konstanta_E.ToString();

            a += code.CrLF + @"brsh " + nama_komponen + "_error";

            a += code.CrLF + @"lds ac3, UCSR0A";
            a += code.CrLF + @"sbrs ac3, RXC0";
            a += code.CrLF + @"rjmp " + nama_komponen + "UartrecieveChar4online2";
            a += code.CrLF + @"lds ax1, UDR0";
            a += code.CrLF + @"st Y+, ax1";
            a += code.CrLF + @"dec ax2";
            a += code.CrLF + @"tst ax2";

            // Success needs only 8 bytes received in time; the reply's contents and CRC are not
            // inspected.
            a += code.CrLF + @"brne " + nama_komponen + "terima_online_Data2";
            a += code.CrLF + @"rjmp " + nama_komponen;

            // _error clears line_energy. Both paths then reach the end label, where UART0 is
            // restored.
            a += code.CrLF + nama_komponen + "_error:";
            a += code.CrLF + @"ldi line_energy, 0"; //moore style
            a += code.CrLF + nama_komponen + ":";

            // The end code puts UART0 back to Project.Baudrate, using the D table's divisors in
            // decimal (103 = 0x67 through 8 = 0x08). It then re-enables RXCIE0. Only these six
            // rates load ac1 before the UBRR0L store.
            if (Project.Baudrate == 9600)
            {
                a += code.CrLF + @"ldi ac1, 103";
            }
            else if (Project.Baudrate == 14400)
            {
                a += code.CrLF + @"ldi ac1, 68";
            }
            else if (Project.Baudrate == 19200)
            {
                a += code.CrLF + @"ldi ac1, 51";
            }
            else if (Project.Baudrate == 38400)
            {
                a += code.CrLF + @"ldi ac1, 25";
            }
            else if (Project.Baudrate == 57600)
            {
                a += code.CrLF + @"ldi ac1, 16";
            }
            else if (Project.Baudrate == 115200)
            {
                a += code.CrLF + @"ldi ac1, 8";
            }

            a += code.CrLF + @"sts UBRR0L, ac1";
            a += code.CrLF + @"ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
            a += code.CrLF + @"sts UCSR0B, ax1";
            return a;

        } //MF6 end
    }
}
