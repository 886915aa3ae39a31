namespace JaldeNor
{
    /// <summary>
    /// Sets bit A (0..15 of an integer, 0..31 of a long) of register B while the power is on.
    /// </summary>
    public class SET : Komponen
    {
        public SET(Tangga xDT) : base(xDT, "AB", "Bit ke", "Data") { }

        public override TitikKesalahan CekKesalahan()
        {
            TitikKesalahan e = Periksa('A', "#") ?? Periksa('B', "IL");
            if (e != null) return e;
            int batas = Source_B[0] == 'L' ? 31 : 15;
            return konstanta[0] < 0 || konstanta[0] > batas ? Salah('A', "di luar batas (0.." + batas + ")") : null;
        }

        protected override string Jenis_operand(char h) { return h == 'B' ? "IL" : string.Empty; }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            long v = Baca('B') | 1L << (int)konstanta[0];
            Tulis('B', Source_B[0] == 'L' ? v : (short)v);
            return signal;
        }
    }
}
