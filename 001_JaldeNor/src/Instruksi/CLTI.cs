namespace JaldeNor
{
    /// <summary>
    /// Copies the 32-bit value of A (a long or a constant) into the four bytes at B: a long, or two
    /// integers (the high word first).
    /// </summary>
    public class CLTI : Komponen
    {
        public CLTI(Tangga xDT) : base(xDT, "AB", "Sumber", "Tujuan") { }

        public new int Konstanta_A { get { return (int)konstanta[0]; } }

        protected override string Jenis_operand(char h) { return h == 'A' ? "L" : "IL"; }

        public override TitikKesalahan CekKesalahan() { return Periksa('A', "L#") ?? Periksa('B', "IL"); }

        public override bool Simulate(ref bool signal)
        {
            if (signal)
            {
                int v = (int)Baca('A');
                code.Tulis_SRAM_Short(alamat[1], (short)(v >> 16));
                code.Tulis_SRAM_Short(alamat[1] + 2, (short)v);
            }
            return signal;
        }
    }
}
