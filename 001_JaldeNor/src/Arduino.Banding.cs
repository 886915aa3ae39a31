namespace JaldeNor
{
    public partial class Arduino
    {
        #region Perbandingan
        public static string EQU(Ikomponen k, string nama_komponen) { return Banding(k, nama_komponen, false, "breq"); }
        public static string NEQ(Ikomponen k, string nama_komponen) { return Banding(k, nama_komponen, false, "brne"); }
        public static string GEQ(Ikomponen k, string nama_komponen) { return Banding(k, nama_komponen, false, "brge"); }
        public static string LES(Ikomponen k, string nama_komponen) { return Banding(k, nama_komponen, false, "brlt"); }
        // GRT and LEQ compare B with A: A > B is B − A < 0, A ≤ B is B − A ≥ 0.
        public static string GRT(Ikomponen k, string nama_komponen) { return Banding(k, nama_komponen, true, "brlt"); }
        public static string LEQ(Ikomponen k, string nama_komponen) { return Banding(k, nama_komponen, true, "brge"); }

        /// <summary>
        /// Keeps the power while B ≤ A ≤ C; A stays in ax1..ax4 while B and then C are loaded into
        /// ac1..ac4.
        /// </summary>
        public static string LIM(Ikomponen k, string nama_komponen)
        {
            Perbandingan p = k as Perbandingan;
            string Kode = code.CrLF + AVR_CODE.Cek_Signal(nama_komponen);
            Kode += Muat32(p.Source_A, p.Is_Source_A_Konstant, p.Konstanta_A, p.Alamat_pada_SRAM_A, "ax");
            Kode += Muat32(p.Source_B, p.Is_Source_B_Konstant, p.Konstanta_B, p.Alamat_pada_SRAM_B, "ac");
            Kode += Bandingkan("ax", "ac");
            Kode += code.CrLF + "brlt " + nama_komponen + "_salah";
            Kode += Muat32(p.Source_C, p.Is_Source_C_Konstant, p.Konstanta_C, p.Alamat_pada_SRAM_C, "ac");
            Kode += Bandingkan("ac", "ax");
            Kode += code.CrLF + "brge " + nama_komponen;
            Kode += code.CrLF + nama_komponen + "_salah:";
            Kode += code.CrLF + "ldi line_energy, 0";
            return Kode + code.CrLF + nama_komponen + ":";
        }

        /// <summary>
        /// Loads A into ax1..ax4 and B into ac1..ac4, compares them (B with A when tukar) and keeps
        /// the power only when the branch lompat is taken; otherwise line_energy goes to 0.
        /// </summary>
        static string Banding(Ikomponen k, string nama_komponen, bool tukar, string lompat)
        {
            Perbandingan p = k as Perbandingan;
            string Kode = code.CrLF + AVR_CODE.Cek_Signal(nama_komponen);
            Kode += Muat32(p.Source_A, p.Is_Source_A_Konstant, p.Konstanta_A, p.Alamat_pada_SRAM_A, "ax");
            Kode += Muat32(p.Source_B, p.Is_Source_B_Konstant, p.Konstanta_B, p.Alamat_pada_SRAM_B, "ac");
            Kode += tukar ? Bandingkan("ac", "ax") : Bandingkan("ax", "ac");
            Kode += code.CrLF + lompat + " " + nama_komponen;
            Kode += code.CrLF + "ldi line_energy, 0";
            return Kode + code.CrLF + nama_komponen + ":";
        }

        /// <summary>
        /// An operand as a signed 32-bit number into r1..r4, least significant byte in r1: a
        /// constant, a long (most significant byte first in SRAM), or a word sign-extended (0xFF85
        /// becomes 0xFFFFFF85).
        /// </summary>
        static string Muat32(string sumber, bool konstan, int konstanta, int alamat, string r)
        {
            string Kode = string.Empty;
            if (konstan)
            {
                Kode += code.CrLF + "ldi " + r + "1,LOW(" + konstanta + ")";
                Kode += code.CrLF + "ldi " + r + "2,BYTE2(" + konstanta + ")";
                Kode += code.CrLF + "ldi " + r + "3,BYTE3(" + konstanta + ")";
                Kode += code.CrLF + "ldi " + r + "4,BYTE4(" + konstanta + ")";
            }
            else if (sumber[0] == 'L')
            {
                for (int n = 1; n <= 4; n++) Kode += AVR_CODE.Baca_SRAM_menuju_Register(alamat + 4 - n, r + n);
            }
            else
            {
                Kode += AVR_CODE.Baca_SRAM_menuju_Register(alamat, r + "2");
                Kode += AVR_CODE.Baca_SRAM_menuju_Register(alamat + 1, r + "1");
                Kode += code.CrLF + "ldi " + r + "3,0";
                Kode += code.CrLF + "sbrc " + r + "2,7";
                Kode += code.CrLF + "ldi " + r + "3,0xff";
                Kode += code.CrLF + "mov " + r + "4," + r + "3";
            }
            return Kode;
        }

        /// <summary>
        /// x − y over four bytes, low byte first, so the flags are those of the signed 32-bit
        /// difference.
        /// </summary>
        static string Bandingkan(string x, string y)
        {
            string Kode = code.CrLF + "cp " + x + "1," + y + "1";
            for (int n = 2; n <= 4; n++) Kode += code.CrLF + "cpc " + x + n + "," + y + n;
            return Kode;
        }
        #endregion
    }
}
