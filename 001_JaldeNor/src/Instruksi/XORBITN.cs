namespace JaldeNor
{
    /// <summary>
    /// The power goes on while an odd number of the bits from A to B places after it are 1
    /// (within A's byte and the next one).
    /// </summary>
    public class XORBITN : Komponen
    {
        public XORBITN(Tangga xDT) : base(xDT, "AB", "Bit awal", "Jarak") { }

        protected override bool Kontak { get { return true; } }

        public override TitikKesalahan CekKesalahan()
        {
            TitikKesalahan e = Periksa_bit('A', "SRBTCP") ?? Periksa('B', "#");
            if (e != null) return e;
            return konstanta[1] < 0 || bit[0] + konstanta[1] > 15 ? Salah('B', "di luar batas (0.." + (15 - bit[0]) + ")") : null;
        }

        protected override string Jenis_operand(char h) { return h == 'A' ? "SRBTCP" : string.Empty; }

        public override bool Simulate(ref bool signal)
        {
            bool ganjil = false;
            for (int j = bit[0]; j <= bit[0] + konstanta[1]; j++) ganjil ^= (code.baca_SRAM_byte(alamat[0] + j / 8) >> j % 8 & 1) == 1;
            return signal && ganjil;
        }
    }
}
