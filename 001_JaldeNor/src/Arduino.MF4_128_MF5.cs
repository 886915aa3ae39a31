/*
 * Generates AVR assembly text for two Modbus RTU master blocks. MF4_128 sends a function 4 request
 * on USART1 with portd bit 4 set, polls in the reply, checks its CRC with Update_CRC and copies
 * register words or an exception code into SRAM. MF5 sends a function 5 request on USART0 carrying
 * one SRAM bit, reads the reply, then restores USART0 to Project.Baudrate. Both use the buffer at
 * SRAM 0x0700, prefix labels with nama_komponen, and on any timeout jump to an _error label that
 * clears line_energy.
 */
using OTSMVVM;
using System;

#pragma warning disable 162
#pragma warning disable 169

namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Uses Konstanta_A as slave address, Konstanta_B as first register, Konstanta_C as
        /// register count and Konstanta_E as baud mode.
        /// </summary>
        public static string MF4_128(Ikomponen ax, string nama_komponen)
        {
            var b = @"
";

            MF4 mf4 = ax as MF4;

            byte[] ub = new byte[6];
            byte[] ub2 = new byte[10];


            b += AVR_CODE.Cek_Signal(nama_komponen);

            // Only UBRR1L is written, with the same divisors MF5 uses for Project.Baudrate; an
            // unmatched mode leaves it unchanged.
            if (mf4.Konstanta_E == (int)MF4_rMode.rMode_9600)
            {

                b += @"
ldi ac1, 0x67
sts UBRR1L, ac1";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_14400)
            {

                b += @"
ldi ac1, 0x44
sts UBRR1L, ac1";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_19200)
            {

                b += @"
ldi ac1, 0x33
sts UBRR1L, ac1";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_38400)
            {

                b += @"
ldi ac1, 0x19
sts UBRR1L, ac1";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_57600)
            {

                b += @"
ldi ac1, 0x10
sts UBRR1L, ac1";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_115200)
            {

                b += @"
ldi ac1, 0x08
sts UBRR1L, ac1";
            }


            // A normal reply is address, function, byte count, two bytes per register and two CRC
            // bytes, so three registers give 3*2+5 = 11 bytes.
            byte Jumlah_Register = (byte)(mf4.Konstanta_C);
            byte Jumlah_byte_expected = (byte)((Jumlah_Register * 2) + 5);

            ub[0] = (byte)(mf4.Konstanta_A);
            ub[1] = 4;
            ub[2] = (byte)((mf4.Konstanta_B & 0xff00) >> 8);
            ub[3] = (byte)((mf4.Konstanta_B & 0x00ff));
            ub[4] = (byte)((mf4.Konstanta_C & 0xff00) >> 8);
            ub[5] = (byte)((mf4.Konstanta_C & 0x00ff));

            // Every request byte is constant, so the CRC is computed here and appended low byte
            // first in ub2.
            ushort crc = SIM.ComputeCrc(ub);

            ub2[0] = (byte)(mf4.Konstanta_A);
            ub2[1] = 4;
            ub2[2] = (byte)((mf4.Konstanta_B & 0xff00) >> 8);
            ub2[3] = (byte)((mf4.Konstanta_B & 0x00ff));
            ub2[4] = (byte)((mf4.Konstanta_C & 0xff00) >> 8);
            ub2[5] = (byte)((mf4.Konstanta_C & 0x00ff));
            ub2[6] = (byte)(crc & 0x00ff);
            ub2[7] = (byte)(crc >> 8);

            // The eight bytes are loaded into data_module1..8, then sent from 0x0700, waiting on
            // UDRE1 before each write to UDR1.
            b += @"
ldi ax1, " + ub2[0]; b += @"
sts data_module1, ax1
ldi ax1, " + ub2[1]; b += @"
sts data_module2, ax1
ldi ax1, " + ub2[2]; b += @"
sts data_module3, ax1
ldi ax1, " + ub2[3]; b += @"
sts data_module4, ax1
ldi ax1, " + ub2[4]; b += @"
sts data_module5, ax1
ldi ax1, " + ub2[5]; b += @"
sts data_module6, ax1
ldi ax1, " + ub2[6]; b += @"
sts data_module7, ax1
ldi ax1, " + ub2[7]; b += @"
sts data_module8, ax1
sbi portd,4
ldi YH, 7
ldi YL, 0
ldi ax2, 8
" + nama_komponen + "Kirim_Modbus_Request:" +
@"
ld ax1, Y+
" + nama_komponen + "Modbus_send_char:" +
@"
lds ac3, UCSR1A
sbrs ac3, UDRE1
rjmp " + nama_komponen + "Modbus_send_char" +

@"
sts UDR1, ax1
dec ax2
tst ax2
brne " + nama_komponen + "Kirim_Modbus_Request" +

@"
" + nama_komponen + @"Modbus_send_ready:
lds ac3, UCSR1A
sbrs ac3, UDRE1
rjmp " + nama_komponen + "Modbus_send_ready";

            // UDRE1 only shows the data register is free, so a counted delay runs before portd bit
            // 4 is cleared; its outer count falls from 14 at 9600 to 2 at 115200.
            if (mf4.Konstanta_E == (int)MF4_rMode.rMode_9600)
            {
                b += @"
ldi ax1, 14
ldi ax2, 255" + ";";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_14400)
            {
                b += @"
ldi ax1, 10
ldi ax2, 255" + ";";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_19200)
            {
                b += @"
ldi ax1, 7
ldi ax2, 255" + ";";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_38400)
            {
                b += @"
ldi ax1, 4
ldi ax2, 255" + ";";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_57600)
            {
                b += @"
ldi ax1, 3
ldi ax2, 255" + ";";
            }
            else if (mf4.Konstanta_E == (int)MF4_rMode.rMode_115200)
            {
                b += @"
ldi ax1, 2
ldi ax2, 255" + ";";
            }

            // Reception expects Jumlah_byte_expected bytes, ac4 being the count under the CRC, and
            // 250 ticks of current_1ms without RXC1 between bytes jumps to _error; the 8-bit
            // difference survives counter wrap. If the second byte is not 4, ax2 becomes 4 and ac4
            // 3, so a five-byte exception reply is read. The CRC of the first ac4 bytes is then
            // compared with the two bytes at 0x0700+ac4.
            b += @"
" + nama_komponen + "_y: dec ax2" +

@"
wdr
 brne " + nama_komponen + "_y" +

@"
wdr
 dec ax1" +

@"
 brne " + nama_komponen + "_y" +

@"
cbi portd,4
ldi YH, 7
ldi YL, 0
ldi ax2, " + Jumlah_byte_expected; b += @"
ldi ac4, " + (Jumlah_byte_expected - 2); b += @"
lds ac1, current_1ms
" + nama_komponen + "terima_char_respon_awal:" +
@"
wdr
lds ac2, current_1ms" +

@"
sub ac2,ac1" +

@"
cpi ac2,250" +

@"
brlo " + nama_komponen + "_lanjut_awal" +

@"
rjmp " + nama_komponen + "_error" +

@"
" + nama_komponen + "_lanjut_awal:" +
@"
lds ac3, UCSR1A
sbrs ac3, RXC1
rjmp " + nama_komponen + "terima_char_respon_awal"

+ @"
lds ax1, UDR1
st Y+, ax1
dec ax2
lds ac1, current_1ms
" + nama_komponen + "terima_char_respon_awal2:" +
@"
wdr
lds ac2, current_1ms" +

@"
sub ac2,ac1" +

@"
cpi ac2,250" +

@"
brlo " + nama_komponen + "_lanjut_awal2" +

@"
rjmp " + nama_komponen + "_error" +

@"
" + nama_komponen + "_lanjut_awal2:" +
@"
lds ac3, UCSR1A
sbrs ac3, RXC1
rjmp " + nama_komponen + "terima_char_respon_awal2" +

@"
lds ax1, UDR1
st Y+, ax1
cpi ax1, 4
breq " + nama_komponen + "_normal_awal2" +

 @"
ldi ax2,4
ldi ac4, 3
" + nama_komponen + "_normal_awal2:"

 + @"
dec ax2
" + nama_komponen + "terima_byte_respon:"

 + @"
lds ac1, current_1ms
" + nama_komponen + "terima_char_respon:" +
@"
wdr
lds ac2, current_1ms" +

@"
sub ac2,ac1" +

@"
cpi ac2,250" +

@"
brlo " + nama_komponen + "_lanjut" +

@"
rjmp " + nama_komponen + "_error" +

@"
" + nama_komponen + "_lanjut:" +
@"
lds ac3, UCSR1A
sbrs ac3, RXC1
rjmp " + nama_komponen + "terima_char_respon"

+ @"
lds ax1, UDR1
st Y+, ax1
dec ax2
tst ax2
brne " + nama_komponen + "terima_byte_respon"


+ @"
sts CRC_Jumlah_Data, ac4
ldi ax1, 7
sts CRC_ALAMAT_DATA_H, ax1
sts CRC_ALAMAT_DATA_L, reg_zero
call Update_CRC
lds ax1, CRC_Hasil_Hi
ldi YH, 7
lds YL, CRC_Jumlah_Data
ld ax2, Y+
cp ax1, ax2
breq " + nama_komponen + "_lanjut2" +

@"
rjmp " + nama_komponen + "_error" +

@"
" + nama_komponen + "_lanjut2:" +
@"
lds ax1, CRC_Hasil_Lo
ld ax2, Y+
cp ax1, ax2
breq " + nama_komponen + "_lanjut3" +

@"
rjmp " + nama_komponen + "_error" +

@"
" + nama_komponen + @"_lanjut3:
lds ax1, 1793
cpi ax1, 0x84
brne " + nama_komponen + "_lanjut_no_E";
            // After a CRC match, 0x84 at 0x0701 marks an exception; if F is a variable, the code
            // at 0x0702 is stored as a word at Alamat_pada_SRAM_F, and the block still exits
            // through _error.
            if (!mf4.Is_Source_F_Konstant)
            {
                b +=

@"
lds ax1, 1794
"

+
AVR_CODE.Tulis_SRAM_memakai_Register(mf4.Alamat_pada_SRAM_F, AVR_Reg.reg_zero)


+ @"
" +

AVR_CODE.Tulis_SRAM_memakai_Register(mf4.Alamat_pada_SRAM_F + 1, AVR_Reg.ax1);

            }






            b +=

@"
rjmp " + nama_komponen + "_error" +

@"
" + nama_komponen + "_lanjut_no_E:";

            // Register i arrives at 0x0703 + 2i, after address, function and count, and is copied
            // high byte first to Alamat_pada_SRAM_D + 2i.
            for (int i = 0; i < Jumlah_Register; i++)
            {

                b += @"
lds ax1, " + (0x0703 + (i * 2));
                b += @"
lds ax2, " + (0x0704 + (i * 2));
                b += @"
" + AVR_CODE.Tulis_SRAM_memakai_Register(
mf4.Alamat_pada_SRAM_D + (2 * i),
AVR_Reg.ax1);
                b += @"
" + AVR_CODE.Tulis_SRAM_memakai_Register(
mf4.Alamat_pada_SRAM_D + (2 * i) + 1,
AVR_Reg.ax2);
            }


            // Success skips the line_energy clear; both paths share a final delay of 20 outer
            // passes.
            b += @"
rjmp " + nama_komponen + "" +
@"
" + nama_komponen + "_error:" +

@"
ldi line_energy, 0" +
@"
" + nama_komponen + @":
ldi ax1, 20
ldi ax2, 255" + ";" +
@"
" + nama_komponen + "_y3: dec ax2" +

@"
wdr
 brne " + nama_komponen + "_y3" +

@"
wdr
 dec ax1" +

@"
 brne " + nama_komponen + "_y3";

            return b;
        }

        /// <summary>
        /// Uses Konstanta_A as slave address, Konstanta_B as output address, Konstanta_D as baud
        /// mode and Konstanta_E as reply timeout in 1 ms ticks.
        /// </summary>
        public static string MF5(Ikomponen ax, string nama_komponen)
        {
            var b = code.CrLF;

            MF5 mf5 = ax as MF5;


            b += AVR_CODE.Cek_Signal(nama_komponen);



            // RXCIE0 stays off here so the polling loop, not the receive interrupt, reads UDR0.
            b += @"
ldi ax1,(1<<RXEN0)|(1<<TXEN0)
sts UCSR0B, ax1";



            if (mf5.Konstanta_D == (int)MF5_rMode.rMode_9600)
            {
                b += @"
ldi ac1, 0x67
sts UBRR0L, ac1";
            }
            else if (mf5.Konstanta_D == (int)MF5_rMode.rMode_14400)
            {
                b += @"
ldi ac1, 0x44
sts UBRR0L, ac1";
            }
            else if (mf5.Konstanta_D == (int)MF5_rMode.rMode_19200)
            {
                b += @"
ldi ac1, 0x33
sts UBRR0L, ac1";
            }
            else if (mf5.Konstanta_D == (int)MF5_rMode.rMode_38400)
            {
                b += @"
ldi ac1, 0x19
sts UBRR0L, ac1";
            }
            else if (mf5.Konstanta_D == (int)MF5_rMode.rMode_57600)
            {
                b += @"
ldi ac1, 0x10
sts UBRR0L, ac1";
            }
            else if (mf5.Konstanta_D == (int)MF5_rMode.rMode_115200)
            {
                b += @"
ldi ac1, 0x08
sts UBRR0L, ac1";
            }

            b += @"
ldi ax1, " + ((byte)(mf5.Konstanta_A)); b += @"
sts data_module1, ax1
ldi ax1, 5
sts data_module2, ax1
ldi ax1, " + ((byte)((mf5.Konstanta_B & 0xff00) >> 8)); b += @"
sts data_module3, ax1
ldi ax1, " + ((byte)((mf5.Konstanta_B & 0x00ff))); b += @"
sts data_module4, ax1";

            // Source_C needs a dot and a number; that number minus one, modulo 8, is the bit
            // tested, so a suffix of 10 selects bit 1.
            byte jumlah_geser_bit = (byte)(((int.Parse(mf5.Source_C.Split(new char[] { '.' })[1]) - 1) % 8));

            b += AVR_CODE.Baca_SRAM_menuju_Register(mf5.Alamat_pada_SRAM_C, AVR_Reg.ax1);

            // sbrs and sbrc each skip their load when the bit disagrees, so the value field
            // becomes 0xFF00 for a set bit and 0x0000 for a clear one.
            b += @"
sbrs ax1 ," + jumlah_geser_bit + "";
            b += @"
ldi ax2,0 ";
            b += @"
sbrc ax1 ," + jumlah_geser_bit + "";
            b += @"
ldi ax2,0xff ";

            b += @"
sts data_module5, ax2
sts data_module6, reg_zero";

            // The value is only known at run time, so Update_CRC computes the CRC of the six bytes
            // on the device.
            b += @"
ldi ax1,6
sts CRC_Jumlah_Data, ax1
ldi ax1, 7
sts CRC_ALAMAT_DATA_H, ax1
sts CRC_ALAMAT_DATA_L, reg_zero
call Update_CRC
lds ax1, CRC_Hasil_Hi
sts data_module7, ax1
lds ax1, CRC_Hasil_Lo
sts data_module8, ax1";

            // The reply overwrites the request buffer; ac1 is read once, so Konstanta_E bounds all
            // eight bytes rather than each byte.
            b += @"
ldi YH, 7
ldi YL, 0
ldi ax2, 8
" + nama_komponen + "Kirim_Modbus_Request:" +
@"
ld ax1, Y+
" + nama_komponen + "Modbus_send_char:" +
@"
lds ac3, UCSR0A
sbrs ac3, UDRE0
rjmp " + nama_komponen + "Modbus_send_char" +

@"
sts UDR0, ax1
dec ax2
tst ax2
brne " + nama_komponen + "Kirim_Modbus_Request" +

@"
ldi YH, 7
ldi YL, 0
ldi ax2, 8
lds ac1, current_1ms
" + nama_komponen + @"terima_byte_respon:
" + nama_komponen + "terima_char_respon:" +

@"
lds ac2, current_1ms" +

@"
sub ac2,ac1" +

@"
cpi ac2," + (mf5.Konstanta_E).ToString() + "" +

@"
brsh " + nama_komponen + "_error" +

@"
lds ac3, UCSR0A
sbrs ac3, RXC0
rjmp " + nama_komponen + "terima_char_respon"

+ @"
lds ax1, UDR0
st Y+, ax1
dec ax2
tst ax2
brne " + nama_komponen + "terima_byte_respon";
            if (Project.Baudrate == 9600)
            {
                b += @"
ldi ac1, 103";
            }
            else if (Project.Baudrate == 14400)
            {
                b += @"
ldi ac1, 68";
            }
            else if (Project.Baudrate == 19200)
            {
                b += @"
ldi ac1, 51";
            }
            else if (Project.Baudrate == 38400)
            {
                b += @"
ldi ac1, 25";
            }
            else if (Project.Baudrate == 57600)
            {
                b += @"
ldi ac1, 16";
            }
            else if (Project.Baudrate == 115200)
            {
                b += @"
ldi ac1, 8";
            }
            b += @"
sts UBRR0L, ac1";




            b += @"
ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)
sts UCSR0B, ax1";


            // Both the success path and the error path restore UBRR0L from Project.Baudrate and
            // re-enable RXCIE0.
            b += @"
rjmp " + nama_komponen +
@"
" + nama_komponen + "_error:" +

@"
ldi line_energy, 0" +
@"
" + nama_komponen + ":";

            if (Project.Baudrate == 9600)
            {
                b += @"
ldi ac1, 103";
            }
            else if (Project.Baudrate == 14400)
            {
                b += @"
ldi ac1, 68";
            }
            else if (Project.Baudrate == 19200)
            {
                b += @"
ldi ac1, 51";
            }
            else if (Project.Baudrate == 38400)
            {
                b += @"
ldi ac1, 25";
            }
            else if (Project.Baudrate == 57600)
            {
                b += @"
ldi ac1, 16";
            }
            else if (Project.Baudrate == 115200)
            {
                b += @"
ldi ac1, 8";
            }
            b += @"
sts UBRR0L, ac1";

            b += @"
ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)
sts UCSR0B, ax1";
            return b;
        }
    }
}
