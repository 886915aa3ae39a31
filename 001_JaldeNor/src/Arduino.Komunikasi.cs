namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Sets up every MAX7219 of the chain as the 7219 blocks drive it (SPI mode 0, MSB first,
        /// chip select framing, Tulis_SPI_1Byte_ac1): each register goes out once per module between
        /// the two control_bit edges. Shutdown 0x0C = 1 (on), display test 0x0F = 0, scan limit 0x0B
        /// = 7 (8 digits), decode mode 0x09 = 0xFF for Code-B digits or 0 for dot rows, intensity
        /// 0x0A = the low nibble of C (of its low byte for a word or long).
        /// </summary>
        public static string SETMAX7219(Ikomponen ax, string nama_komponen)
        {
            SETMAX7219 x = ax as SETMAX7219;
            string[] pin = x.Source_A.Split('.');
            string hasil = code.CrLF + AVR_CODE.Cek_Signal(nama_komponen);
            hasil += code.CrLF + "cbi portb,1;";
            hasil += code.CrLF + "ldi ac1,(1 << SPE)|(0 << DORD)|(1 << MSTR)|(0 << CPOL)|(0 << CPHA)|(" + (x.Konstanta_D >> 1) + " << SPR1)|(" + (x.Konstanta_D & 1) + " << SPR0)";
            hasil += code.CrLF + "out SPCR,ac1";
            if (x.Is_Source_C_Konstant) hasil += code.CrLF + "ldi ac1," + x.Konstanta_C;
            else hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_C + (x.Source_C[0] == 'L' ? 3 : 1), AVR_Reg.ac1);
            hasil += code.CrLF + "andi ac1,0x0F";
            hasil += code.CrLF + "sts data_module1,ac1";
            string[] isi = { "0x0C,1", "0x0F,0", "0x0B,7", "0x09," + (x.Konstanta_G == 0 ? "0xFF" : "0"), "0x0A" };
            foreach (string r in isi)
            {
                string[] p = r.Split(',');
                hasil += control_bit(Project.Hardware_Used, pin[0], byte.Parse(pin[1]), true);
                for (int m = 0; m < x.Konstanta_E; m++)
                {
                    hasil += code.CrLF + "ldi ac1," + p[0];
                    hasil += code.CrLF + "call Tulis_SPI_1Byte_ac1";
                    hasil += code.CrLF + (p.Length > 1 ? "ldi ac1," + p[1] : "lds ac1,data_module1");
                    hasil += code.CrLF + "call Tulis_SPI_1Byte_ac1";
                }
                hasil += control_bit(Project.Hardware_Used, pin[0], byte.Parse(pin[1]), false);
                hasil += code.CrLF + "call Delay_SPI";
            }
            return hasil + code.CrLF + nama_komponen + ":";
        }

        /// <summary>
        /// Reads an I/O module's inputs (into D) and analog values (into C).
        /// </summary>
        public static string EDI(Ikomponen ax, string nama_komponen)
        {
            EDI x = ax as EDI;
            return Baca_modul(x.Konstanta_A, x.Konstanta_B, x.Alamat_pada_SRAM_C, x.Alamat_pada_SRAM_D, nama_komponen);
        }

        /// <summary>
        /// Reads an I/O module's analog values (into C).
        /// </summary>
        public static string EAI(Ikomponen ax, string nama_komponen)
        {
            EAI x = ax as EAI;
            return Baca_modul(x.Konstanta_A, x.Konstanta_B, x.Alamat_pada_SRAM_C, -1, nama_komponen);
        }

        /// <summary>
        /// Sends the bytes from C to an I/O module's outputs as its firmware takes them (code_modul
        /// main_code_nano_V5 / main_code_mega): 1 byte (Nano) or 2 (Mega), then the CRC of those,
        /// CRC_Hasil_Hi first; the module keeps its outputs when the CRC is wrong.
        /// </summary>
        public static string EDO(Ikomponen ax, string nama_komponen)
        {
            EDO x = ax as EDO;
            int n = 1 + x.Konstanta_B;
            string hasil = code.CrLF + AVR_CODE.Cek_Signal(nama_komponen);
            for (int i = 0; i < n; i++)
                hasil += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM_C + i, AVR_Reg.ax1) + code.CrLF + "sts data_module" + (9 + i) + ",ax1";
            hasil += CRC_modul(n);
            hasil += code.CrLF + "lds ax1,CRC_Hasil_Hi" + code.CrLF + "sts data_module" + (9 + n) + ",ax1";
            hasil += code.CrLF + "lds ax1,CRC_Hasil_Lo" + code.CrLF + "sts data_module" + (10 + n) + ",ax1";
            hasil += Param_twi(x.Konstanta_A * 2, n + 2);
            hasil += code.CrLF + "call Tulis_twi";
            return hasil + code.CrLF + nama_komponen + ":";
        }

        /// <summary>
        /// A module answers a read with its inputs (1 byte, or 2 from a Mega), analog 1 and 2 (low
        /// byte first) and the CRC of those, CRC_Hasil_Hi first (code_modul main_code_nano_V5 /
        /// main_code_mega). Baca_twi puts the frame at data_module9; on a good CRC the inputs go to
        /// the bytes from masukan (none when -1) and the analog values to the words from analog,
        /// high byte first; otherwise line_energy is cleared.
        /// </summary>
        static string Baca_modul(int alamat, int mega, int analog, int masukan, string nama_komponen)
        {
            int n = 1 + mega;
            string hasil = code.CrLF + AVR_CODE.Cek_Signal(nama_komponen);
            hasil += Param_twi(alamat * 2 + 1, n + 6);
            hasil += code.CrLF + "call Baca_twi";
            hasil += CRC_modul(n + 4);
            hasil += code.CrLF + "lds ax1,CRC_Hasil_Hi" + code.CrLF + "lds ax2,data_module" + (13 + n) + code.CrLF + "cp ax1,ax2" + code.CrLF + "brne " + nama_komponen + "_error";
            hasil += code.CrLF + "lds ax1,CRC_Hasil_Lo" + code.CrLF + "lds ax2,data_module" + (14 + n) + code.CrLF + "cp ax1,ax2" + code.CrLF + "brne " + nama_komponen + "_error";
            for (int i = 0; masukan >= 0 && i < n; i++)
                hasil += code.CrLF + "lds ax1,data_module" + (9 + i) + AVR_CODE.Tulis_SRAM_memakai_Register(masukan + i, AVR_Reg.ax1);
            for (int i = 0; i < 4; i++)
                hasil += code.CrLF + "lds ax1,data_module" + (9 + n + (i ^ 1)) + AVR_CODE.Tulis_SRAM_memakai_Register(analog + i, AVR_Reg.ax1);
            hasil += code.CrLF + "rjmp " + nama_komponen;
            hasil += code.CrLF + nama_komponen + "_error:";
            hasil += code.CrLF + "ldi line_energy, 0";
            return hasil + code.CrLF + nama_komponen + ":";
        }

        /// <summary>
        /// The parameters Baca_twi and Tulis_twi take (Rutin_AVR.komunikasi): the address byte,
        /// the count, the buffer data_module9, 100 kHz, and 0 for "data in memory".
        /// </summary>
        static string Param_twi(int alamat, int jumlah)
        {
            string[] isi = { alamat.ToString(), jumlah.ToString(), "HIGH(data_module9)", "LOW(data_module9)", "0x48", "0" };
            string hasil = string.Empty;
            for (int i = 0; i < isi.Length; i++) hasil += code.CrLF + "ldi ac1," + isi[i] + code.CrLF + "sts data_module" + (i + 1) + ",ac1";
            return hasil;
        }

        /// <summary>
        /// Update_CRC over the jumlah bytes from data_module9.
        /// </summary>
        static string CRC_modul(int jumlah)
        {
            return code.CrLF + "ldi ax1," + jumlah + code.CrLF + "sts CRC_Jumlah_Data,ax1"
                + code.CrLF + "ldi ax1,HIGH(data_module9)" + code.CrLF + "sts CRC_ALAMAT_DATA_H,ax1"
                + code.CrLF + "ldi ax1,LOW(data_module9)" + code.CrLF + "sts CRC_ALAMAT_DATA_L,ax1"
                + code.CrLF + "call Update_CRC";
        }
    }
}
