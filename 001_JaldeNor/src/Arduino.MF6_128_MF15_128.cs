using System;


namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Emits the assembly for one Modbus function 6 (write single register) block. Labels are
        /// prefixed with nama_komponen, so each component needs a unique name or the assembler sees
        /// duplicate labels. On success execution ends at the label nama_komponen; on timeout, CRC
        /// mismatch or exception reply it passes through _error, which clears line_energy.
        /// </summary>
        public static string MF6_128(Ikomponen ax, string nama_komponen)
        {
            string hasil = code.CrLF;
            MF6 mf6 = ax as MF6;

            // === Alamat hasil pembacaan energy meter dikirim melalui UART
            byte[] data_kirim = new byte[6];
            byte[] data_kirim2 = new byte[8];
            // === end of Alamat hasil pembacaan energy meter dikirim melalui UART
            hasil += AVR_CODE.Cek_Signal(nama_komponen);

            // === Pengaturan baudrate
            if (mf6.Konstanta_D == 0)
            {
                hasil += code.CrLF + "ldi ac1, 0x67";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf6.Konstanta_D == 1)
            {
                hasil += code.CrLF + "ldi ac1, 0x44";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf6.Konstanta_D == 2)
            {
                hasil += code.CrLF + "ldi ac1, 0x33";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf6.Konstanta_D == 3)
            {
                hasil += code.CrLF + "ldi ac1, 0x19";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf6.Konstanta_D == 4)
            {
                hasil += code.CrLF + "ldi ac1, 0x10";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf6.Konstanta_D == 5)
            {
                hasil += code.CrLF + "ldi ac1, 0x08";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            // === End of Pengaturan baudrate



            //  === Data yang akan dikirim 
            if (mf6.Is_Source_C_Konstant)
            {
                // With a constant value the whole 8-byte frame, CRC included, is fixed and emitted
                // as immediate loads.
                data_kirim[0] = (byte)mf6.Konstanta_A;
                data_kirim[1] = 6;
                data_kirim[2] = (byte)(mf6.Konstanta_B >> 8);
                data_kirim[3] = (byte)(mf6.Konstanta_B & 0xFF);
                data_kirim[4] = (byte)(mf6.Konstanta_C >> 8);
                data_kirim[5] = (byte)(mf6.Konstanta_C & 0xFF);
                // CRC is computed at generation time over the 6 header and value bytes. Modbus RTU
                // sends it low byte first, hence [6] is the low byte and [7] the high byte.
                UInt16 hasilcrc = SIM.ComputeCrc(data_kirim);
                data_kirim2[0] = (byte)mf6.Konstanta_A;
                data_kirim2[1] = 6;
                data_kirim2[2] = (byte)(mf6.Konstanta_B >> 8);
                data_kirim2[3] = (byte)(mf6.Konstanta_B & 0xFF);
                data_kirim2[4] = (byte)(mf6.Konstanta_C >> 8);
                data_kirim2[5] = (byte)(mf6.Konstanta_C & 0xFF);
                data_kirim2[6] = (byte)(hasilcrc & 0xFF);
                data_kirim2[7] = (byte)(hasilcrc >> 8);

                hasil += code.CrLF + "ldi ax1, " + data_kirim2[0].ToString();
                hasil += code.CrLF + "sts data_module1, ax1";

                hasil += code.CrLF + "ldi ax1, " + data_kirim2[1].ToString(); // format data 6
                hasil += code.CrLF + "sts data_module2, ax1";

                hasil += code.CrLF + "ldi ax1, " + data_kirim2[2].ToString();
                hasil += code.CrLF + "sts data_module3, ax1";

                hasil += code.CrLF + "ldi ax1, " + data_kirim2[3].ToString();
                hasil += code.CrLF + "sts data_module4, ax1";

                hasil += code.CrLF + "ldi ax1, " + data_kirim2[4].ToString();;
                hasil += code.CrLF + "sts data_module5, ax1";

                hasil += code.CrLF + "ldi ax1, " + data_kirim2[5].ToString();
                hasil += code.CrLF + "sts data_module6, ax1";

                hasil += code.CrLF + "ldi ax1, " + data_kirim2[6].ToString();
                hasil += code.CrLF + "sts data_module7, ax1";

                hasil += code.CrLF + "ldi ax1, " + data_kirim2[7].ToString();
                hasil += code.CrLF + "sts data_module8, ax1";
            }
            else
            {
                // With a value from SRAM the CRC is only known at run time, so Update_CRC is
                // called on the 6 bytes at 0x0700.
                hasil += code.CrLF + "ldi ax1, " + ((byte)mf6.Konstanta_A).ToString();
                hasil += code.CrLF + "sts data_module1, ax1";

                hasil += code.CrLF + "ldi ax1, 6"; // format data 6
                hasil += code.CrLF + "sts data_module2, ax1";

                hasil += code.CrLF + "ldi ax1, " + ((byte)(mf6.Konstanta_B >> 8)).ToString();
                hasil += code.CrLF + "sts data_module3, ax1";

                hasil += code.CrLF + "ldi ax1, " + ((byte)(mf6.Konstanta_B & 0xFF)).ToString(); // alamat tujuan data
                hasil += code.CrLF + "sts data_module4, ax1";

                // The byte at Alamat_pada_SRAM_C goes out first, as the high byte of the register
                // value, and the next address follows as the low byte.
                hasil += AVR_CODE.Baca_SRAM_menuju_Register(mf6.Alamat_pada_SRAM_C, AVR_Reg.ax1); // baca energy meter low
                hasil += code.CrLF + "sts data_module5, ax1";

                hasil += AVR_CODE.Baca_SRAM_menuju_Register(mf6.Alamat_pada_SRAM_C + 1, AVR_Reg.ax1); // baca energy meter high
                hasil += code.CrLF + "sts data_module6, ax1";

                hasil += code.CrLF + "ldi ax1,6"; // jumlah data crc = 6
                hasil += code.CrLF + "sts CRC_Jumlah_Data, ax1";

                hasil += code.CrLF + "ldi ax1, 7"; // alamat awal data crc = 7
                hasil += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
                // The CRC source address is 0x0700: high byte 7, low byte zero.
                hasil += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
                hasil += code.CrLF + "call Update_CRC";
                // Here CRC_Hasil_Hi is placed in the seventh byte and CRC_Hasil_Lo in the eighth.
                // The receive check compares in the same Hi-then-Lo order.
                hasil += code.CrLF + "lds ax1, CRC_Hasil_Hi";  // baca hasil CRC untuk di kirim
                hasil += code.CrLF + "sts data_module7, ax1";
                hasil += code.CrLF + "lds ax1, CRC_Hasil_Lo";  // baca hasil CRC untuk di kirim
                hasil += code.CrLF + "sts data_module8, ax1";
            }
            // ======================== end of Data yang akan dikirim

            hasil += code.CrLF + "sbi portd,4";

            // Sends 8 bytes from 0x0700 (data_module1..8) while port D bit 4 holds the RS485
            // driver in transmit.
            hasil += code.CrLF + "ldi YH, 7";// Alamat awal data modul adalah 700
            hasil += code.CrLF + "ldi YL, 0";
            hasil += code.CrLF + "ldi ax2, 8"; // panjang data adalah 8
            hasil += code.CrLF + nama_komponen + "Kirim_online_Data2:"; // Label sub
            hasil += code.CrLF + "ld ax1, Y+"; // Isi Y ke Register ax1 dan geser Y+1
            hasil += code.CrLF + nama_komponen + "UartSendChar4online2:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, UDRE1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "UartSendChar4online2";
            hasil += code.CrLF + "sts UDR1, ax1";  // Kirim data melalui UART
            hasil += code.CrLF + "dec ax2"; // Decrement ax2
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "Kirim_online_Data2";


            // Pastikan buffer UART kosong;
            hasil += code.CrLF + nama_komponen + "Modbus_send_ready:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, UDRE1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_ready";

            // The hold follows the baud index D, as in MF1_128..MF4_128; E holds the exception code.
            if (mf6.Konstanta_D == 0)
            {
                hasil += code.CrLF + "ldi ax1, 14";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf6.Konstanta_D == 1)
            {
                hasil += code.CrLF + "ldi ax1, 10";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf6.Konstanta_D == 2)
            {
                hasil += code.CrLF + "ldi ax1, 7";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf6.Konstanta_D == 3)
            {
                hasil += code.CrLF + "ldi ax1, 4";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf6.Konstanta_D == 4)
            {
                hasil += code.CrLF + "ldi ax1, 3";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf6.Konstanta_D == 5)
            {
                hasil += code.CrLF + "ldi ax1, 2";
                hasil += code.CrLF + "ldi ax2, 255;";
            }


            // Busy-wait after the last byte. UDRE1 only means the data register is free while the
            // final byte may still be shifting out, so the line is held in transmit a little
            // longer. ax2 starts at 255 and then wraps to 0, so later inner passes run 256 times.
            // For ax1 = 14 that is 13 * 256 + 255 = 3583 inner iterations. Any Konstanta_D outside
            // 0..5 emits no load, so ax1 and ax2 keep whatever they held.
            hasil += code.CrLF + nama_komponen + "_y: dec ax2";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + " brne " + nama_komponen + "_y";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + " dec ax1";
            hasil += code.CrLF + " brne " + nama_komponen + "_y";

            //  ---  Set RS485 ke mode receive
            hasil += code.CrLF + "cbi portd,4";
            // --- proses respon dari modul penerima terhadap pengiriman datasebelumnya



            // -------- set alamat penerimaan data ---------
            hasil += code.CrLF + "ldi YH, 7";// Alamat awal data modul adalah 700
            hasil += code.CrLF + "ldi YL, 0";
            // ax2 counts the expected reply bytes and ac4 the bytes covered by its CRC. Both are
            // cut down if the function code is not 6.
            hasil += code.CrLF + "ldi ax2, 8 "; // panjang jumlah data
            hasil += code.CrLF + "ldi ac4, 6"; // panjang jumlah data yang akan digunakan di CRC
            // -------- set alamat penerimaan data ---------

            //  --- setup timeout
            hasil += code.CrLF + "lds ac1, current_1ms"; // baca nilai current time
            //  --- end of setup timeout

            // ------- terima hanya 1 byte pertama ny aja
            hasil += code.CrLF + nama_komponen + "terima_char_respon_awal:";
            hasil += code.CrLF + "wdr";

            // cek time out
            hasil += code.CrLF + "lds ac2, current_1ms";
            // The 8-bit subtraction gives elapsed ticks even when current_1ms wraps. A start of
            // 240 and a reading of 10 give 26. The frame fails after 250 ticks without a byte, and
            // each byte restarts the count.
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut_awal";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            // end of  cek time out

            hasil += code.CrLF + nama_komponen + "_lanjut_awal:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1"; // langsung terima nilai slave id
            hasil += code.CrLF + "dec ax2";
            // ------- end of terima hanya 1 byte pertama ny aja

            // ------- terima hanya 1 byte kedua ny aja


            // --- setup timeout
            hasil += code.CrLF + "lds ac1, current_1ms"; // baca nilai current time
            // --- end of setup timeout

            hasil += code.CrLF + nama_komponen + "terima_char_respon_awal2:";
            hasil += code.CrLF + "wdr";


            // cek time out
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut_awal2";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            // end of  cek time out

            hasil += code.CrLF + nama_komponen + "_lanjut_awal2:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal2";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1"; // langsung terima nilai function code
            // cek function code
            hasil += code.CrLF + "cpi ax1, 6"; // apakah ini function code 6 ???
            // A normal reply echoes all 8 bytes and its CRC covers the first 6. Any other function
            // code is taken as a 5-byte exception reply with CRC over 3 bytes. After two bytes ax2
            // becomes 6 (normal) or 3 (exception) still to read, giving 8 or 5 in total.
            hasil += code.CrLF + "breq " + nama_komponen + "_normal_awal2";
            hasil += code.CrLF + "ldi ax2,4";
            hasil += code.CrLF + "ldi ac4, 3"; // perubahan panjang jumlah yang akan digunakan di CRC
            hasil += code.CrLF + nama_komponen + "_normal_awal2:";
            hasil += code.CrLF + "dec ax2"; // bagian dari ketika function code ny sama

            // ------- end of terima hanya 1 byte kedua ny aja



            // ==== terima data byte kedua sebanyak jumlah data =========
            hasil += code.CrLF + nama_komponen + "terima_byte_respon:";



            // --- setup timeout
            hasil += code.CrLF + "lds ac1, current_1ms"; // baca nilai current time
            // --- end of setup timeout

            hasil += code.CrLF + nama_komponen + "terima_char_respon:";
            hasil += code.CrLF + "wdr";

            // cek time out
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            // end of  cek time out

            hasil += code.CrLF + nama_komponen + "_lanjut:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1";
            hasil += code.CrLF + "dec ax2";
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "terima_byte_respon";

            // ==== proses CRC ==============
            hasil += code.CrLF + "sts CRC_Jumlah_Data, ac4"; // ac4 ini jumlah data CRC, bisa berubah
            hasil += code.CrLF + "ldi ax1, 7"; // alamat awal data crc = 7
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
            hasil += code.CrLF + "call Update_CRC";

            // Kalkulasi CRC
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Hi";
            hasil += code.CrLF + "ldi YH, 7";//Alamat awal data modul adalah 700
            // YL is set to the CRC data length, so Y points just past the checked bytes: 0x0706
            // for a normal reply, 0x0703 for an exception. The next two bytes are compared with
            // CRC_Hasil_Hi, then CRC_Hasil_Lo.
            hasil += code.CrLF + "lds YL, CRC_Jumlah_Data";
            hasil += code.CrLF + "ld ax2, Y+";
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut2"; //ngk sama hasil ke error
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut2:";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Lo";
            hasil += code.CrLF + "ld ax2, Y+";
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut3"; //sama ke proses bawah hasil ke error
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            // Kalkulasi CRC



            // ========================
            hasil += code.CrLF + nama_komponen + "_lanjut3:";

            // cek function code
            hasil += code.CrLF + "lds ax1, 1793";
            // 0x86 is function 6 with the high bit set, the Modbus exception form.
            hasil += code.CrLF + "cpi ax1, 0x86"; // apakah ini exception function code 6 ???
            hasil += code.CrLF + "brne " + nama_komponen + "_lanjut_no_E";
            // === Tulis Hasil Terima ke Source E sekalian di sumber 
            // === label sumber dan tujuan di sama kan
            if (!mf6.Is_Source_E_Konstant)
            {
                hasil += code.CrLF + "lds ax1, 1794";
                // The exception code is stored as a 16-bit value: high byte zero, low byte the
                // code. Either way this path ends in _error.
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mf6.Alamat_pada_SRAM_E, AVR_Reg.reg_zero);// Ini tulis ke us
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mf6.Alamat_pada_SRAM_E + 1, AVR_Reg.ax1);// Ini tulis ke ls
            }
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";

            hasil += code.CrLF + nama_komponen + "_lanjut_no_E:";
            // The success path jumps over the _error line so line_energy stays unchanged.
            hasil += code.CrLF + "rjmp " + nama_komponen;
            hasil += code.CrLF + nama_komponen + "_error:";
            hasil += code.CrLF + "ldi line_energy, 0";
            hasil += code.CrLF + nama_komponen + ":";
            return hasil;
        }
        // ###################### end of MF6 #########################################




        // ###################### MF15_128 #########################################

        public static string MF15_128(Ikomponen ax, string nama_komponen)
        {
            // Emits the assembly for one Modbus function 15 (write multiple coils) block. The
            // request is 7 header bytes, jumlah_address data bytes and 2 CRC bytes, and the reply
            // handling matches MF6_128.
            string hasil = code.CrLF;
            MF15 mf15 = ax as MF15;

            hasil += AVR_CODE.Cek_Signal_Panjang(nama_komponen);

            // === Pengaturan baudrate
            if (mf15.Konstanta_E == 0)
            {
                hasil += code.CrLF + "ldi ac1, 0x67";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf15.Konstanta_E == 1)
            {
                hasil += code.CrLF + "ldi ac1, 0x44";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf15.Konstanta_E == 2)
            {
                hasil += code.CrLF + "ldi ac1, 0x33";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf15.Konstanta_E == 3)
            {
                hasil += code.CrLF + "ldi ac1, 0x19";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf15.Konstanta_E == 4)
            {
                hasil += code.CrLF + "ldi ac1, 0x10";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            else if (mf15.Konstanta_E == 5)
            {
                hasil += code.CrLF + "ldi ac1, 0x08";
                hasil += code.CrLF + "sts UBRR1L, ac1";
            }
            // === End of Pengaturan baudrate

            int jumlah_address = mf15.Konstanta_D / 8;
            if (mf15.Konstanta_D % 8 != 0)
            {
                jumlah_address++; // Pembulatan Ke atas Perhitungan Jumlah Data
            }

            //  === Data yang akan dikirim 
            hasil += code.CrLF + "ldi ax1, " + ((byte)mf15.Konstanta_A).ToString();
            hasil += code.CrLF + "sts data_module1, ax1";
            hasil += code.CrLF + "ldi ax1, 15";
            hasil += code.CrLF + "sts data_module2, ax1";
            hasil += code.CrLF + "ldi ax1, " + ((byte)(mf15.Konstanta_B >> 8)).ToString();
            hasil += code.CrLF + "sts data_module3, ax1";
            hasil += code.CrLF + "ldi ax1, " + ((byte)(mf15.Konstanta_B & 0xFF)).ToString();
            hasil += code.CrLF + "sts data_module4, ax1";


            hasil += code.CrLF + "ldi ax1, " + ((byte)(mf15.Konstanta_D >> 8)).ToString();
            hasil += code.CrLF + "sts data_module5, ax1";

            hasil += code.CrLF + "ldi ax1, " + ((byte)(mf15.Konstanta_D & 0xFF)).ToString();
            hasil += code.CrLF + "sts data_module6, ax1";

            // data_module7 holds the byte count, so coil data starts at 0x0707.
            hasil += code.CrLF + "ldi ax1, " + ((byte)(jumlah_address)).ToString();
            hasil += code.CrLF + "sts data_module7, ax1";

            // ======================== end of Data yang akan dikirim

            hasil += code.CrLF + "ldi YH, 7";// Alamat awal data modul adalah 700
            hasil += code.CrLF + "ldi YL, 7";
            hasil += code.CrLF + "ldi ZH, HIGH(" + mf15.Alamat_pada_SRAM_C.ToString() + ")"; // Alamat awal data di sram
            hasil += code.CrLF + "ldi ZL, LOW(" + mf15.Alamat_pada_SRAM_C.ToString() + ")"; ;


            // Salin Data
            int N_par = mf15.Konstanta_D;
            // Coil bits may start mid-byte in SRAM. Each output byte is (src[i] >> Bit_posisiC) |
            // (src[i+1] << (8 - Bit_posisiC)). With Bit_posisiC = 3 that is the top 5 bits of one
            // byte and the low 3 of the next. With Bit_posisiC = 0 the eight left shifts clear the
            // second part.
            int N_sumber = mf15.Bit_posisiC;
            int N_tujuan = 8 - mf15.Bit_posisiC;
            // Unused high bits in the last data byte. Konstanta_D = 10 in 2 bytes leaves 6.
            int tiduk_terbaca_TTB = 8 * jumlah_address - N_par;
            // First pass writes the right-shifted bytes to 0x0707 onward. The second pass must run
            // afterward because it ORs into those same bytes.
            for (int x = 0; x < jumlah_address; x++)
            {
                hasil += code.CrLF + "ld ax1, Z+";

                for (int u = 0; u < N_sumber; u++)
                {
                    hasil += code.CrLF + "lsr ax1";
                }

                hasil += code.CrLF + "st Y+, ax1";
            }




            hasil += code.CrLF + "ldi YH, 7";// Alamat awal data modul adalah 700
            hasil += code.CrLF + "ldi YL, 7";
            hasil += code.CrLF + "ldi ZH, HIGH(" + (mf15.Alamat_pada_SRAM_C + 1).ToString() + ")"; // Alamat berikutnya data di sram
            hasil += code.CrLF + "ldi ZL, LOW(" + (mf15.Alamat_pada_SRAM_C + 1).ToString() + ")"; ;


            // Salin Data




            for (int x = 0; x < jumlah_address; x++)
            {
                hasil += code.CrLF + "ld ax1, Z+";

                for (int u = 0; u < N_tujuan; u++)
                {
                    hasil += code.CrLF + "lsl ax1";
                }

                hasil += code.CrLF + "ld ax2, Y";  // Baca Hasil OFF DI Salin 
                hasil += code.CrLF + "or ax2, ax1"; // Gabung kan
                hasil += code.CrLF + "st Y+, ax2";
            }

            // A multiple of 8 coils fills the last data byte. Otherwise its unused high bits are
            // cleared; it is the byte at 0x0706 + jumlah_address, just before the CRC.
            if (mf15.Konstanta_D % 8 == 0)
            {
                hasil += code.CrLF + ";  ====== kelipatan 8";
            }
            else
            {
                hasil += code.CrLF + "ldi YH, 7"; // Penerimaan data bit penerimaan;
                hasil += code.CrLF + "ldi YL," + (6 + jumlah_address).ToString(); // Penerimaan data bit penerimaan

                hasil += code.CrLF + "ld ax1, Y";

                //NAnd data dengan koefisien dan temapatkan di y bit ke 0
                int byte_kosong = 0;
                // The mask keeps the low 8 - TTB bits. TTB = 6 gives 3 (binary 11), and values
                // outside 1..8 leave the mask 0.
                switch (tiduk_terbaca_TTB)
                {
                    case 1:
                        byte_kosong = 127;
                        break;
                    case 2:
                        byte_kosong = 63;
                        break;
                    case 3:
                        byte_kosong = 31;
                        break;
                    case 4:
                        byte_kosong = 15;
                        break;
                    case 5:
                        byte_kosong = 7;
                        break;
                    case 6:
                        byte_kosong = 3;
                        break;
                    case 7:
                        byte_kosong = 1;
                        break;
                    case 8:
                        byte_kosong = 0;
                        break;

                }

                hasil += code.CrLF + "ldi ax2," + byte_kosong.ToString(); // dari MSB
                hasil += code.CrLF + "and ax1, ax2";
                hasil += code.CrLF + "st Y, ax1";
            }
            // ======================== end of Salin Data

            // ======================== CRC =============================
            hasil += code.CrLF + "ldi ax1," + (7 + jumlah_address).ToString(); // 7 + jumlah address
            hasil += code.CrLF + "sts CRC_Jumlah_Data, ax1";
            hasil += code.CrLF + "ldi ax1, 7"; // alamat awal data crc = 7
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
            hasil += code.CrLF + "call Update_CRC";


            hasil += code.CrLF + "ldi YH, 7"; // Penerimaan data bit penerimaan;
            hasil += code.CrLF + "ldi YL, " + (7 + jumlah_address).ToString(); // Penerimaan data bit penerimaan

            hasil += code.CrLF + "lds ax1, CRC_Hasil_Hi";  // baca hasil CRC untuk di kirim
            hasil += code.CrLF + "st Y+, ax1";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Lo";  // baca hasil CRC untuk di kirim
            hasil += code.CrLF + "st Y+, ax1";

            // ======================== end of CRC ======================


            hasil += code.CrLF + "sbi portd,4";

            hasil += code.CrLF + "ldi YH, 7";// Alamat awal data modul adalah 700
            hasil += code.CrLF + "ldi YL, 0";
            // Frame length is 9 + jumlah_address: 2 data bytes send 11.
            hasil += code.CrLF + "ldi ax2," + (9 + jumlah_address).ToString(); // 9 + jumalah address
            hasil += code.CrLF + nama_komponen + "Kirim_online_Data2:"; // Label sub
            hasil += code.CrLF + "ld ax1, Y+"; // Isi Y ke Register ax1 dan geser Y+1
            hasil += code.CrLF + nama_komponen + "UartSendChar4online2:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, UDRE1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "UartSendChar4online2";
            hasil += code.CrLF + "sts UDR1, ax1";  // Kirim data melalui UART
            hasil += code.CrLF + "dec ax2"; // Decrement ax2
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "Kirim_online_Data2";


            // Pastikan buffer UART kosong;
            hasil += code.CrLF + nama_komponen + "Modbus_send_ready:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, UDRE1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "Modbus_send_ready";

            if (mf15.Konstanta_E == 0)
            {
                hasil += code.CrLF + "ldi ax1, 14";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf15.Konstanta_E == 1)
            {
                hasil += code.CrLF + "ldi ax1, 10";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf15.Konstanta_E == 2)
            {
                hasil += code.CrLF + "ldi ax1, 7";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf15.Konstanta_E == 3)
            {
                hasil += code.CrLF + "ldi ax1, 4";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf15.Konstanta_E == 4)
            {
                hasil += code.CrLF + "ldi ax1, 3";
                hasil += code.CrLF + "ldi ax2, 255;";
            }
            else if (mf15.Konstanta_E == 5)
            {
                hasil += code.CrLF + "ldi ax1, 2";
                hasil += code.CrLF + "ldi ax2, 255;";
            }



            // Tunggu Sampai Kosong
            hasil += code.CrLF + nama_komponen + "_y: dec ax2";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + " brne " + nama_komponen + "_y";
            hasil += code.CrLF + "wdr";
            hasil += code.CrLF + " dec ax1";
            hasil += code.CrLF + " brne " + nama_komponen + "_y";

            //  ---  Set RS485 ke mode receive
            hasil += code.CrLF + "cbi portd,4";
            // --- proses respon dari modul penerima terhadap pengiriman datasebelumnya



            // -------- set alamat penerimaan data ---------
            hasil += code.CrLF + "ldi YH, 7";// Alamat awal data modul adalah 700
            hasil += code.CrLF + "ldi YL, 0";
            // The reply to function 15 is also 8 bytes (address, code, start, quantity, CRC), or 5
            // for an exception.
            hasil += code.CrLF + "ldi ax2, 8 "; // panjang jumlah data
            hasil += code.CrLF + "ldi ac4, 6"; // panjang jumlah data yang akan digunakan di CRC
            //  --- setup timeout
            hasil += code.CrLF + "lds ac1, current_1ms"; // baca nilai current time
            //  --- end of setup timeout
            // -------- set alamat penerimaan data ---------

            // ------- terima hanya 1 byte pertama ny aja
            hasil += code.CrLF + nama_komponen + "terima_char_respon_awal:";
            hasil += code.CrLF + "wdr";

            // cek time out
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut_awal";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            // end of  cek time out

            hasil += code.CrLF + nama_komponen + "_lanjut_awal:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1"; // langsung terima nilai slave id
            hasil += code.CrLF + "dec ax2";
            // ------- end of terima hanya 1 byte pertama ny aja

            // ------- terima hanya 1 byte kedua ny aja

            // --- setup timeout
            hasil += code.CrLF + "lds ac1, current_1ms"; // baca nilai current time
            // --- end of setup timeout

            hasil += code.CrLF + nama_komponen + "terima_char_respon_awal2:";
            hasil += code.CrLF + "wdr";

            // cek time out
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut_awal2";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            // end of  cek time out

            hasil += code.CrLF + nama_komponen + "_lanjut_awal2:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon_awal2";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1"; // langsung terima nilai function code
            // cek function code
            hasil += code.CrLF + "cpi ax1, 15"; // apakah ini function code 15 
            hasil += code.CrLF + "breq " + nama_komponen + "_normal_awal2";
            hasil += code.CrLF + "ldi ax2,4";
            hasil += code.CrLF + "ldi ac4, 3"; // perubahan panjang jumlah yang akan digunakan di CRC
            hasil += code.CrLF + nama_komponen + "_normal_awal2:";
            hasil += code.CrLF + "dec ax2"; // bagian dari ketika function code ny sama


            // ==== terima data byte kedua sebanyak jumlah data =========
            hasil += code.CrLF + nama_komponen + "terima_byte_respon:";


            // --- setup timeout
            hasil += code.CrLF + "lds ac1, current_1ms"; // baca nilai current time
            // --- end of setup timeout

            hasil += code.CrLF + nama_komponen + "terima_char_respon:";
            hasil += code.CrLF + "wdr";

            // cek time out
            hasil += code.CrLF + "lds ac2, current_1ms";
            hasil += code.CrLF + "sub ac2,ac1";
            hasil += code.CrLF + "cpi ac2,250";
            hasil += code.CrLF + "brlo " + nama_komponen + "_lanjut";
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            // end of  cek time out

            hasil += code.CrLF + nama_komponen + "_lanjut:";
            hasil += code.CrLF + "lds ac3, UCSR1A";
            hasil += code.CrLF + "sbrs ac3, RXC1";
            hasil += code.CrLF + "rjmp " + nama_komponen + "terima_char_respon";
            hasil += code.CrLF + "lds ax1, UDR1";
            hasil += code.CrLF + "st Y+, ax1";
            hasil += code.CrLF + "dec ax2";
            hasil += code.CrLF + "tst ax2";
            hasil += code.CrLF + "brne " + nama_komponen + "terima_byte_respon";

            // ==== proses CRC ==============
            hasil += code.CrLF + "sts CRC_Jumlah_Data, ac4"; // ac4 ini jumlah data CRC, bisa berubah
            hasil += code.CrLF + "ldi ax1, 7"; // alamat awal data crc = 7
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_H, ax1";
            hasil += code.CrLF + "sts CRC_ALAMAT_DATA_L, reg_zero";
            hasil += code.CrLF + "call Update_CRC";

            // Kalkulasi CRC
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Hi";
            hasil += code.CrLF + "ldi YH, 7";//Alamat awal data modul adalah 700
            hasil += code.CrLF + "lds YL, CRC_Jumlah_Data";
            hasil += code.CrLF + "ld ax2, Y+";
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut2"; //ngk sama hasil ke error
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            hasil += code.CrLF + nama_komponen + "_lanjut2:";
            hasil += code.CrLF + "lds ax1, CRC_Hasil_Lo";
            hasil += code.CrLF + "ld ax2, Y+";
            hasil += code.CrLF + "cp ax1, ax2";
            hasil += code.CrLF + "breq " + nama_komponen + "_lanjut3"; //sama ke proses bawah hasil ke error
            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";
            // Kalkulasi CRC



            // ========================
            hasil += code.CrLF + nama_komponen + "_lanjut3:";

            // cek function code
            hasil += code.CrLF + "lds ax1, 1793";
            // 0x8F is function 15 with the high bit set.
            hasil += code.CrLF + "cpi ax1, 0x8F"; // apakah ini exception function code 15 ???
            hasil += code.CrLF + "brne " + nama_komponen + "_lanjut_no_E";
            // === Tulis Hasil Terima ke Source F sekalian di sumber 
            // === label sumber dan tujuan di sama kan

            if (!mf15.Is_Source_F_Konstant)
            {
                hasil += code.CrLF + "lds ax1, 1794";
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mf15.Alamat_pada_SRAM_F, AVR_Reg.reg_zero);// Ini tulis ke us
                hasil += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(mf15.Alamat_pada_SRAM_F + 1, AVR_Reg.ax1);// Ini tulis ke ls
            }


            hasil += code.CrLF + "rjmp " + nama_komponen + "_error";

            // ============== Lanjut Disini Klo Function Code Bukan Mf mr ===============
            hasil += code.CrLF + nama_komponen + "_lanjut_no_E:";
            // ============== end of Lanjut Disini Klo Function code Bukan Mf mr ========


            // Akhir
            hasil += code.CrLF + "rjmp " + nama_komponen;


            // Kalau Error
            hasil += code.CrLF + nama_komponen + "_error:";
            hasil += code.CrLF + "ldi line_energy, 0";

            hasil += code.CrLF + nama_komponen + ":";




            return hasil;
        }
        // ###################### end of MF15_128 #####################################
    }
}
