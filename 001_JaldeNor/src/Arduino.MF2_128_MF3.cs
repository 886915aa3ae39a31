/*
 * Generates AVR assembly text for two Modbus RTU master reads: MF2_128 issues function 2 (read
 * discrete inputs) over USART1, and MF3 issues function 3 (read holding registers) over USART0.
 * Each method builds the 8-byte request and its CRC in C#, then emits code that stores the
 * request, sends it from the buffer at 0x0700 and polls the reply into that same buffer under tick
 * timeouts. The emitted code then checks the reply's CRC through Update_CRC and copies the data to
 * the component's SRAM destination. Every label is prefixed with nama_komponen. Each block ends
 * with an _error label that clears line_energy, followed by a label named after the component,
 * which the success path jumps to.
 */
using System;


namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Returns the assembly for one read of Konstanta_C bits from slave Konstanta_A, starting
        /// at address Konstanta_B. ax must be an MF2: for any other type the as-cast yields null,
        /// and the first member access throws.
        /// </summary>
        public static string MF2_128(Ikomponen ax, string nama_komponen)
        {
            string output = code.CrLF;
            MF2 data = ax as MF2;
            byte[] tes = new byte[6];
            byte[] request_frame = new byte[10];

            output += AVR_CODE.Cek_Signal(nama_komponen);


            // Konstanta_E 0 to 5 picks the UBRR1L value 103, 68, 51, 25, 16 or 8. These are the
            // values MF3 maps from the baud rates 9600 through 115200. Any other E emits nothing,
            // and UBRR1H is never written.
            if (data.Konstanta_E == 0) { output += code.CrLF + "ldi ac1, 0x67"; output += code.CrLF + "sts UBRR1L, ac1"; }
            else if (data.Konstanta_E == 1) { output += code.CrLF + "ldi ac1, 0x44"; output += code.CrLF + "sts UBRR1L, ac1"; }
            else if (data.Konstanta_E == 2) { output += code.CrLF + "ldi ac1, 0x33"; output += code.CrLF + "sts UBRR1L, ac1"; }
            else if (data.Konstanta_E == 3) { output += code.CrLF + "ldi ac1, 0x19"; output += code.CrLF + "sts UBRR1L, ac1"; }
            else if (data.Konstanta_E == 4) { output += code.CrLF + "ldi ac1, 0x10"; output += code.CrLF + "sts UBRR1L, ac1"; }
            else if (data.Konstanta_E == 5) { output += code.CrLF + "ldi ac1, 0x08"; output += code.CrLF + "sts UBRR1L, ac1"; }

            // Converts the bit count to whole bytes, rounding up: 10 bits gives 10 / 8 = 1, plus 1
            // for the remainder, so 2 bytes.
            short panjang_bit = data.Konstanta_C;
            int panjang_byte = panjang_bit / 8;
            if (panjang_bit % 8 != 0) panjang_byte = panjang_byte + 1;
            // Expected reply length is address, function, byte count, the data bytes and two CRC
            // bytes, so 2 data bytes give 7.
            byte index = (byte)(panjang_byte + 5);

            // The first six frame bytes go into a separate array, so the CRC covers exactly them.
            // request_frame has room for 10 bytes, but only indexes 0 to 7 are filled and emitted.
            tes[0] = (byte)data.Konstanta_A;
            tes[1] = 2;
            tes[2] = (byte)(data.Konstanta_B >> 8);
            tes[3] = (byte)(data.Konstanta_B & 0xff);
            tes[4] = (byte)(data.Konstanta_C >> 8);
            tes[5] = (byte)(data.Konstanta_C & 0xff);
            ushort Crc = SIM.ComputeCrc(tes);

            request_frame[0] = (byte)data.Konstanta_A;
            request_frame[1] = 2;
            request_frame[2] = (byte)(data.Konstanta_B >> 8);
            request_frame[3] = (byte)(data.Konstanta_B & 0xff);
            request_frame[4] = (byte)(data.Konstanta_C >> 8);
            request_frame[5] = (byte)(data.Konstanta_C & 0xff);
            // The CRC is placed low byte first, the order Modbus RTU transmits it.
            request_frame[6] = (byte)(Crc & 0xff);
            request_frame[7] = (byte)(Crc >> 8);

            // Each frame byte becomes an immediate load and a store to data_module1 through
            // data_module8. The send loop below reads its 8 bytes starting at address 0x0700, so
            // it sends this frame only if those labels lie there.
            output = output + code.CrLF + "ldi ax1, " + request_frame[0].ToString();
            output = output + code.CrLF + "sts data_module1, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[1].ToString();
            output = output + code.CrLF + "sts data_module2, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[2].ToString();
            output = output + code.CrLF + "sts data_module3, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[3].ToString();
            output = output + code.CrLF + "sts data_module4, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[4].ToString();
            output = output + code.CrLF + "sts data_module5, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[5].ToString();
            output = output + code.CrLF + "sts data_module6, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[6].ToString();
            output = output + code.CrLF + "sts data_module7, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[7].ToString();
            output = output + code.CrLF + "sts data_module8, ax1";



            // Port D bit 4 is set before sending and is cleared only after the send and the delay,
            // just before receiving starts.
            output += code.CrLF + "sbi portd,4";
            // Y = 0x0700 (YH 7, YL 0), and ax2 counts down the 8 bytes. Each byte is written to
            // UDR1 once UDRE1 shows the data register empty.
            output += code.CrLF + "ldi YH, 7";
            output += code.CrLF + "ldi YL, 0";
            output += code.CrLF + "ldi ax2, 8";
            output += code.CrLF + nama_komponen + "Kirim_Modbus_Request:";
            output += code.CrLF + "ld ax1, Y+";
            output += code.CrLF + nama_komponen + "Modbus_send_char:";
            output += code.CrLF + "lds ac3, UCSR1A";
            output += code.CrLF + "sbrs ac3, UDRE1";
            output += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_char";
            output += code.CrLF + "sts UDR1, ax1";
            output += code.CrLF + "dec ax2";
            output += code.CrLF + "tst ax2";
            output += code.CrLF + "brne " + nama_komponen + "Kirim_Modbus_Request";

            // Waits once more for UDRE1 after the last byte has been handed to UDR1.
            output += code.CrLF + nama_komponen + "Modbus_send_ready:";
            output += code.CrLF + "lds ac3, UCSR1A";
            output += code.CrLF + "sbrs ac3, UDRE1";
            output += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_ready";


            // Busy-wait before releasing port D bit 4; the outer count in ax1 falls from 14 for E
            // 0 to 2 for E 5. The inner ax2 loop runs 255 times on the first pass and 256 on later
            // passes, because dec wraps 0 to 255. So E 0 gives 255 + 13 × 256 = 3583 inner steps,
            // with wdr resetting the watchdog along the way.
            if (data.Konstanta_E == 0) { output += code.CrLF + "ldi ax1, 14"; output += code.CrLF + "ldi ax2, 255;"; }
            else if (data.Konstanta_E == 1) { output += code.CrLF + "ldi ax1, 10"; output += code.CrLF + "ldi ax2, 255;"; }
            else if (data.Konstanta_E == 2) { output += code.CrLF + "ldi ax1, 7"; output += code.CrLF + "ldi ax2, 255;"; }
            else if (data.Konstanta_E == 3) { output += code.CrLF + "ldi ax1, 4"; output += code.CrLF + "ldi ax2, 255;"; }
            else if (data.Konstanta_E == 4) { output += code.CrLF + "ldi ax1, 3"; output += code.CrLF + "ldi ax2, 255;"; }
            else if (data.Konstanta_E == 5) { output += code.CrLF + "ldi ax1, 2"; output += code.CrLF + "ldi ax2, 255;"; }


            output += code.CrLF + nama_komponen + "_y: dec ax2";
            output += code.CrLF + "wdr";
            output += code.CrLF + " brne " + nama_komponen + "_y";
            output += code.CrLF + "wdr";
            output += code.CrLF + " dec ax1";
            output += code.CrLF + " brne " + nama_komponen + "_y";
            output += code.CrLF + "cbi portd,4";
            output += code.CrLF + "ldi YH, 7";
            output += code.CrLF + "ldi YL, 0";
            // The reply is read into 0x0700, overwriting the request. ax2 holds the number of
            // bytes still expected. ac4 holds the count the CRC covers, which is index minus the
            // two CRC bytes: 7 and 5 for two data bytes.
            output += code.CrLF + "ldi ax2, " + index.ToString();
            output += code.CrLF + "ldi ac4, " + (index - 2).ToString();
            // Each timeout takes the 8-bit difference between current_1ms and the snapshot in ac1,
            // which stays correct across one counter wrap. The first two bytes may each wait up to
            // 249 ticks, and the snapshot is retaken before each of them.
            output += code.CrLF + "lds ac1, current_1ms";
            output += code.CrLF + nama_komponen + "terima_char_respon_awal:";
            output += code.CrLF + "wdr";
            output += code.CrLF + "lds ac2, current_1ms";
            output += code.CrLF + "sub ac2,ac1";
            output += code.CrLF + "cpi ac2,250";
            output += code.CrLF + "brlo " + nama_komponen + "_lanjut_awal";
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut_awal:";
            output += code.CrLF + "lds ac3, UCSR1A";
            output += code.CrLF + "sbrs ac3, RXC1";
            output += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal";
            output += code.CrLF + "lds ax1, UDR1";
            output += code.CrLF + "st Y+, ax1";
            output += code.CrLF + "dec ax2";

            output += code.CrLF + "lds ac1, current_1ms";
            output += code.CrLF + nama_komponen + "terima_char_respon_awal2:";
            output += code.CrLF + "wdr";
            output += code.CrLF + "lds ac2, current_1ms";
            output += code.CrLF + "sub ac2,ac1";
            output += code.CrLF + "cpi ac2,250";
            output += code.CrLF + "brlo " + nama_komponen + "_lanjut_awal2";
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut_awal2:";
            output += code.CrLF + "lds ac3, UCSR1A";
            output += code.CrLF + "sbrs ac3, RXC1";
            output += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal2";
            output += code.CrLF + "lds ax1, UDR1";
            output += code.CrLF + "st Y+, ax1";
            // A function byte other than 2 is handled as a 5-byte exception reply (address,
            // function, code, two CRC bytes). ax2 becomes 4, so the dec leaves 3 bytes to receive,
            // and ac4 becomes 3 for the CRC.
            output += code.CrLF + "cpi ax1, 2";
            output += code.CrLF + "breq " + nama_komponen + "_normal_awal2";
            output += code.CrLF + "ldi ax2,4";
            output += code.CrLF + "ldi ac4, 3";
            output += code.CrLF + nama_komponen + "_normal_awal2:";
            output += code.CrLF + "dec ax2";

            // The snapshot is retaken for every remaining byte, so each byte must arrive within 19
            // ticks of the previous one. The loop ends when ax2 reaches zero.
            output += code.CrLF + nama_komponen + "terima_byte_respon:";
            output += code.CrLF + "lds ac1, current_1ms";
            output += code.CrLF + nama_komponen + "terima_char_respon:";
            output += code.CrLF + "wdr";
            output += code.CrLF + "lds ac2, current_1ms";
            output += code.CrLF + "sub ac2,ac1";
            output += code.CrLF + "cpi ac2,20";
            output += code.CrLF + "brlo " + nama_komponen + "_lanjut";
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut:";
            output += code.CrLF + "lds ac3, UCSR1A";
            output += code.CrLF + "sbrs ac3, RXC1";
            output += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
            output += code.CrLF + "lds ax1, UDR1";
            output += code.CrLF + "st Y+, ax1";
            output += code.CrLF + "dec ax2";
            output += code.CrLF + "tst ax2";
            output += code.CrLF + "brne " + nama_komponen + "terima_byte_respon";

            // Update_CRC receives its byte count from ac4 via CRC_Jumlah_Data, and start address
            // 0x0700 via CRC_ALAMAT_DATA_H and CRC_ALAMAT_DATA_L.
            output += code.CrLF + "sts CRC_Jumlah_Data, ac4";
            output += code.CrLF + "ldi ax1, 7";
            output += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            output += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
            output += code.CrLF + "call Update_CRC";

            // Y points at 0x0700 plus CRC_Jumlah_Data, the first byte after the covered data. That
            // byte must equal CRC_Hasil_Hi and the next must equal CRC_Hasil_Lo; otherwise the
            // error path runs.
            output += code.CrLF + "lds ax1, CRC_Hasil_Hi";
            output += code.CrLF + "ldi YH, 7";
            output += code.CrLF + "lds YL, CRC_Jumlah_Data";
            output += code.CrLF + "ld ax2, Y+";
            output += code.CrLF + "cp ax1, ax2";
            output += code.CrLF + "breq " + nama_komponen + "_lanjut2";
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut2:";
            output += code.CrLF + "lds ax1, CRC_Hasil_Lo";
            output += code.CrLF + "ld ax2, Y+";
            output += code.CrLF + "cp ax1, ax2";
            output += code.CrLF + "breq " + nama_komponen + "_lanjut3";
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut3:";

            // Address 1793 (0x0701) holds the reply's function byte; 0x82 is function 2 with the
            // exception bit set.
            output += code.CrLF + "lds ax1, 1793";
            output += code.CrLF + "cpi ax1, 0x82";
            output += code.CrLF + "brne " + nama_komponen + "_lanjut_no_E";
            // When F is an SRAM location rather than a constant, the exception code at 1794 is
            // stored as a 16-bit value: zero at Alamat_pada_SRAM_F and the code at the next
            // address. Either way the exception path ends in _error.
            if (!data.Is_Source_F_Konstant)
            {
                output += code.CrLF + "lds ax1, 1794";
                output += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(data.Alamat_pada_SRAM_F, AVR_Reg.reg_zero);
                output += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(data.Alamat_pada_SRAM_F + 1, AVR_Reg.ax1);
            }
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut_no_E:";



            // pemutar is the bit offset inside the destination byte: the text after the first dot
            // in Source_D, minus 1, modulo 8, so a suffix of 11 gives 2. A Source_D without a dot
            // throws IndexOutOfRangeException, and a non-numeric suffix makes byte.Parse throw.
            byte pemutar = (byte)((byte.Parse(data.Source_D.Split(new char[] { '.' })[1]) - 1) % 8);
            // Data byte i of the reply sits at 1795 + i (from 0x0703, after address, function and
            // byte count). It is merged into two consecutive destination bytes at bit offset
            // pemutar.
            for (int i = 0; i < panjang_byte; i++)
            {
                output += code.CrLF + "lds ax1, " + (1795 + i).ToString();
                output += code.CrLF + "mov ax2,ax1";
                // Writes happen only below PetaMemori.Binary + 16. A destination byte at or past
                // that bound is skipped, and so is the spill into the next byte.
                if (data.Alamat_pada_SRAM_D + i < PetaMemori.Binary + 16)
                {
                    output += code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(data.Alamat_pada_SRAM_D + i, AVR_Reg.ax3);
                    // ax3 keeps the destination's low pemutar bits, and the received byte is
                    // shifted left by pemutar. With pemutar 3, received 0b10110101 and old low
                    // bits abc, the stored byte is 0b10101abc; the received byte's top three bits
                    // are shifted out here.
                    if (pemutar == 0)
                    { output += code.CrLF + "andi ax3,0"; }
                    else if (pemutar == 1)
                    { output += code.CrLF + "andi ax3,0b00000001"; }
                    else if (pemutar == 2)
                    { output += code.CrLF + "andi ax3,0b00000011"; }
                    else if (pemutar == 3)
                    { output += code.CrLF + "andi ax3,0b00000111"; }
                    else if (pemutar == 4)
                    { output += code.CrLF + "andi ax3,0b00001111"; }
                    else if (pemutar == 5)
                    { output += code.CrLF + "andi ax3,0b00011111"; }
                    else if (pemutar == 6)
                    { output += code.CrLF + "andi ax3,0b00111111"; }
                    else if (pemutar == 7)
                    { output += code.CrLF + "andi ax3,0b01111111"; }
                    for (int j = 0; j < pemutar; j++)
                    {
                        output += code.CrLF + "lsl ax2";
                    }
                    output += code.CrLF + "or ax2,ax3";
                    output += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(data.Alamat_pada_SRAM_D + i, AVR_Reg.ax2);
                }

                // The next destination byte keeps its top 8 - pemutar bits. The received byte,
                // shifted right by 8 - pemutar, fills the low bits, so for pemutar 3 the spilled
                // 101 lands in bits 0 to 2. The next pass keeps exactly these low bits, so they
                // survive.
                if (data.Alamat_pada_SRAM_D + i + 1 < PetaMemori.Binary + 16)
                {
                    output += code.CrLF + "mov ax2,ax1";
                    output += code.CrLF + AVR_CODE.Baca_SRAM_menuju_Register(data.Alamat_pada_SRAM_D + i + 1, AVR_Reg.ax3);

                    // With pemutar 0 this mask keeps every bit, and eight right shifts make ax2
                    // zero, so the next byte is written back unchanged.
                    if (pemutar == 0) { output += code.CrLF + "andi ax3,0xff"; }
                    else if (pemutar == 1) { output += code.CrLF + "andi ax3,0b11111110"; }
                    else if (pemutar == 2) { output += code.CrLF + "andi ax3,0b11111100"; }
                    else if (pemutar == 3) { output += code.CrLF + "andi ax3,0b11111000"; }
                    else if (pemutar == 4) { output += code.CrLF + "andi ax3,0b11110000"; }
                    else if (pemutar == 5) { output += code.CrLF + "andi ax3,0b11100000"; }
                    else if (pemutar == 6) { output += code.CrLF + "andi ax3,0b11000000"; }
                    else if (pemutar == 7) { output += code.CrLF + "andi ax3,0b10000000"; }



                    for (int j = 0; j < 8 - pemutar; j++)
                    {
                        output += code.CrLF + "lsr ax2";
                    }
                    output += code.CrLF + "or ax2,ax3";
                    output += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(data.Alamat_pada_SRAM_D + i + 1, AVR_Reg.ax2);
                }
            }

            // The success path jumps over _error. line_energy is therefore cleared only after a
            // timeout, a CRC mismatch or an exception reply.
            output += code.CrLF + "rjmp " + nama_komponen;
            output += code.CrLF + nama_komponen + "_error:";
            output += code.CrLF + "ldi line_energy, 0";
            output += code.CrLF + nama_komponen + ":";
            return output;
        }

        /// <summary>
        /// Returns the assembly for one read of Konstanta_C registers from slave Konstanta_A at
        /// start address Konstanta_B. Unlike MF2_128 it drives no port D pin and adds no delay
        /// before receiving. It also has no exception-reply branch and uses one Konstanta_F tick
        /// timeout for the whole reply.
        /// </summary>
        public static string MF3(Ikomponen ax, string nama_komponen)
        {
            string output = code.CrLF;
            MF3 data = ax as MF3;
            byte[] tes = new byte[6];
            byte[] request_frame = new byte[10];

            output += AVR_CODE.Cek_Signal(nama_komponen);

            // Writing UCSR0B with only RXEN0 and TXEN0 clears RXCIE0 while the emitted code polls
            // RXC0. Both exits set RXCIE0 again.
            output += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)";

            output += code.CrLF + "sts UCSR0B, ax1";

            // Same E-to-divisor mapping as MF2_128, written to UBRR0L.
            if (data.Konstanta_E == 0) { output += code.CrLF + "ldi ac1, 0x67"; output += code.CrLF + "sts UBRR0L, ac1"; }
            else if (data.Konstanta_E == 1) { output += code.CrLF + "ldi ac1, 0x44"; output += code.CrLF + "sts UBRR0L, ac1"; }
            else if (data.Konstanta_E == 2) { output += code.CrLF + "ldi ac1, 0x33"; output += code.CrLF + "sts UBRR0L, ac1"; }
            else if (data.Konstanta_E == 3) { output += code.CrLF + "ldi ac1, 0x19"; output += code.CrLF + "sts UBRR0L, ac1"; }
            else if (data.Konstanta_E == 4) { output += code.CrLF + "ldi ac1, 0x10"; output += code.CrLF + "sts UBRR0L, ac1"; }
            else if (data.Konstanta_E == 5) { output += code.CrLF + "ldi ac1, 0x08"; output += code.CrLF + "sts UBRR0L, ac1"; }

            // The register count is truncated to a byte, and index is two bytes per register plus
            // five, so four registers give 13. index fits a byte only up to 125 registers; 126
            // wraps to 1.
            byte panjang_word = (byte)(data.Konstanta_C);
            byte index = (byte)(panjang_word * 2 + 5);


            // The request and its CRC are built exactly as in MF2_128, except that the function
            // code is 3.
            tes[0] = (byte)data.Konstanta_A;
            tes[1] = 3;
            tes[2] = (byte)(data.Konstanta_B >> 8);
            tes[3] = (byte)(data.Konstanta_B & 0xff);
            tes[4] = (byte)(data.Konstanta_C >> 8);
            tes[5] = (byte)(data.Konstanta_C & 0xff);
            ushort Crc = SIM.ComputeCrc(tes);

            request_frame[0] = (byte)data.Konstanta_A;
            request_frame[1] = 3;
            request_frame[2] = (byte)(data.Konstanta_B >> 8);
            request_frame[3] = (byte)(data.Konstanta_B & 0xff);
            request_frame[4] = (byte)(data.Konstanta_C >> 8);
            request_frame[5] = (byte)(data.Konstanta_C & 0xff);
            request_frame[6] = (byte)(Crc & 0xff);
            request_frame[7] = (byte)(Crc >> 8);

            output = output + code.CrLF + "ldi ax1, " + request_frame[0].ToString();
            output = output + code.CrLF + "sts data_module1, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[1].ToString();
            output = output + code.CrLF + "sts data_module2, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[2].ToString();
            output = output + code.CrLF + "sts data_module3, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[3].ToString();
            output = output + code.CrLF + "sts data_module4, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[4].ToString();
            output = output + code.CrLF + "sts data_module5, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[5].ToString();
            output = output + code.CrLF + "sts data_module6, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[6].ToString();
            output = output + code.CrLF + "sts data_module7, ax1";
            output = output + code.CrLF + "ldi ax1, " + request_frame[7].ToString();
            output = output + code.CrLF + "sts data_module8, ax1";



            // Sends the 8 bytes stored from 0x0700 through UDR0, waiting for UDRE0 before each
            // one.
            output += code.CrLF + "ldi YH, 7";
            output += code.CrLF + "ldi YL, 0";
            output += code.CrLF + "ldi ax2, 8";
            output += code.CrLF + nama_komponen + "Kirim_Modbus_Request:";
            output += code.CrLF + "ld ax1, Y+";
            output += code.CrLF + nama_komponen + "Modbus_send_char:";
            output += code.CrLF + "lds ac3, UCSR0A";
            output += code.CrLF + "sbrs ac3, UDRE0";
            output += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_char";
            output += code.CrLF + "sts UDR0, ax1";
            output += code.CrLF + "dec ax2";
            output += code.CrLF + "tst ax2";
            output += code.CrLF + "brne " + nama_komponen + "Kirim_Modbus_Request";

            // Receives exactly index bytes into 0x0700. ac1 is sampled once before the loop, so
            // Konstanta_F bounds the whole reply rather than each byte. A reply shorter than index
            // bytes ends at the timeout, on the error path.
            output += code.CrLF + "ldi YH, 7";
            output += code.CrLF + "ldi YL, 0";
            output += code.CrLF + "ldi ax2, " + index.ToString();
            output += code.CrLF + "lds ac1, current_1ms";
            output += code.CrLF + nama_komponen + "terima_byte_respon:";
            output += code.CrLF + nama_komponen + "terima_char_respon:";
            output += code.CrLF + "lds ac2, current_1ms";
            output += code.CrLF + "sub ac2,ac1";
            // Konstanta_F is emitted as the cpi immediate, so the assembler needs it in the range
            // 0 to 255.
            output += code.CrLF + "cpi ac2," + data.Konstanta_F.ToString();
            output += code.CrLF + "brlo " + nama_komponen + "_lanjut";
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut:";
            output += code.CrLF + "lds ac3, UCSR0A";
            output += code.CrLF + "sbrs ac3, RXC0";
            output += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
            output += code.CrLF + "lds ax1, UDR0";
            output += code.CrLF + "st Y+, ax1";
            output += code.CrLF + "dec ax2";
            output += code.CrLF + "tst ax2";
            output += code.CrLF + "brne " + nama_komponen + "terima_byte_respon";

            // After a full reply, UBRR0L is reloaded from Project.Baudrate and RXCIE0 is enabled
            // again. Only the six listed rates emit an ldi.
            if (Project.Baudrate == 9600) { output += code.CrLF + "ldi ac1, 103"; }
            else if (Project.Baudrate == 14400) { output += code.CrLF + "ldi ac1, 68"; }
            else if (Project.Baudrate == 19200) { output += code.CrLF + "ldi ac1, 51"; }
            else if (Project.Baudrate == 38400) { output += code.CrLF + "ldi ac1, 25"; }
            else if (Project.Baudrate == 57600) { output += code.CrLF + "ldi ac1, 16"; }
            else if (Project.Baudrate == 115200) { output += code.CrLF + "ldi ac1, 8"; }
            output += code.CrLF + "sts UBRR0L, ac1";
            output += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
            output += code.CrLF + "sts UCSR0B, ax1";


            // The CRC covers index - 2 bytes from 0x0700, and the received CRC bytes follow at
            // 1795 + 2 × count and 1796 + 2 × count. For four registers these are 1803 and 1804.
            output += code.CrLF + "ldi ax1, " + (index - 2).ToString();
            output += code.CrLF + "sts CRC_Jumlah_Data, ax1";
            output += code.CrLF + "ldi ax1, 7";
            output += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            output += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
            output += code.CrLF + "call Update_CRC";

            output += code.CrLF + "lds ax1, CRC_Hasil_Hi";
            output += code.CrLF + "lds ax2, " + (1795 + ((panjang_word) * 2)).ToString();
            output += code.CrLF + "cp ax1, ax2";
            output += code.CrLF + "breq " + nama_komponen + "_lanjut2";
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut2:";
            output += code.CrLF + "lds ax1, CRC_Hasil_Lo";
            output += code.CrLF + "lds ax2, " + (1796 + ((panjang_word) * 2)).ToString();
            output += code.CrLF + "cp ax1, ax2";
            output += code.CrLF + "breq " + nama_komponen + "_lanjut3";
            output += code.CrLF + "rjmp " + nama_komponen + "_error";
            output += code.CrLF + nama_komponen + "_lanjut3:";

            // Register i's two bytes, at 1795 + 2i and 1796 + 2i in received order, go to
            // Alamat_pada_SRAM_D + 2i and the byte after. Unlike MF2_128, these writes have no
            // upper bound check.
            for (int i = 0; i < panjang_word; i++)
            {
                output += code.CrLF + "lds ax1, " + (1795 + i * 2).ToString(); ;
                output += code.CrLF + "lds ax2, " + (1796 + i * 2).ToString(); ;
                output += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(data.Alamat_pada_SRAM_D + 2 * i, AVR_Reg.ax1);
                output += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(data.Alamat_pada_SRAM_D + 2 * i + 1, AVR_Reg.ax2);
            }

            // The error path clears line_energy and repeats the UART restore, so both exits leave
            // USART0 on the project rate with RXCIE0 set.
            output += code.CrLF + "rjmp " + nama_komponen;
            output += code.CrLF + nama_komponen + "_error:";
            output += code.CrLF + "ldi line_energy, 0";
            if (Project.Baudrate == 9600) { output += code.CrLF + "ldi ac1, 103"; }
            else if (Project.Baudrate == 14400) { output += code.CrLF + "ldi ac1, 68"; }
            else if (Project.Baudrate == 19200) { output += code.CrLF + "ldi ac1, 51"; }
            else if (Project.Baudrate == 38400) { output += code.CrLF + "ldi ac1, 25"; }
            else if (Project.Baudrate == 57600) { output += code.CrLF + "ldi ac1, 16"; }
            else if (Project.Baudrate == 115200) { output += code.CrLF + "ldi ac1, 8"; }
            output += code.CrLF + "sts UBRR0L, ac1";
            output += code.CrLF + "ldi ax1,(1<<RXEN0)|(1<<TXEN0)|(1<< RXCIE0)";
            output += code.CrLF + "sts UCSR0B, ax1";

            output += code.CrLF + nama_komponen + ":";
            return output;
        }
    }
}
