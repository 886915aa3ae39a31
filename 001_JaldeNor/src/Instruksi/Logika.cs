namespace JaldeNor
{
    /// <summary>
    /// A bitwise operation on the raw 16 bits at each operand (high byte first; for a bit operand
    /// its byte and the next, for a long its high word), written raw to the last operand.
    /// </summary>
    public abstract class Logika : KomponenData
    {
        const string semua = "SRBTCPILAD";

        protected Logika(Tangga xDT) : base(xDT, "ABC", new[] { semua + "#", semua + "#", semua }, "A", "B", "Hasil") { }

        protected Logika(Tangga xDT, string xhuruf) : base(xDT, xhuruf, new[] { semua + "#", semua }, "Masuk", "Hasil") { }

        public new ushort Konstanta_A { get { return (ushort)konstanta[0]; } }
        public new ushort Konstanta_B { get { return (ushort)konstanta[1]; } }

        protected abstract int Hitung(int a, int b);

        int Kata(char h) { return konstan[Indeks(h)] ? (ushort)konstanta[Indeks(h)] : code.baca_SRAM_ushort(alamat[Indeks(h)]); }

        public override bool Simulate(ref bool signal)
        {
            char hasil = huruf[huruf.Length - 1];
            if (signal) code.Tulis_SRAM_Short(alamat[Indeks(hasil)], (short)Hitung(Kata('A'), hasil == 'C' ? Kata('B') : 0));
            return signal;
        }
    }
}
