namespace JaldeNor
{
    /// <summary>
    /// Byte-order swap: B takes the bytes of A (an integer, a long or a constant) in reverse
    /// order while the power is on.
    /// </summary>
    public class ENDIC : Komponen
    {
        public ENDIC(Tangga xDT) : base(xDT, "AB", "Sumber", "Tujuan") { }

        /// <summary>
        /// The generator loads all four bytes of a constant A.
        /// </summary>
        public new int Konstanta_A { get { return (int)konstanta[0]; } }

        public override TitikKesalahan CekKesalahan() { return Periksa('A', "IL#") ?? Periksa('B', "IL"); }

        protected override string Jenis_operand(char h) { return "IL"; }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            long v = Baca('A');
            if (Source_B[0] == 'L') Tulis('B', (v & 0xff) << 24 | (v >> 8 & 0xff) << 16 | (v >> 16 & 0xff) << 8 | (v >> 24 & 0xff));
            else Tulis('B', (short)((v & 0xff) << 8 | (v >> 8 & 0xff)));
            return signal;
        }
    }
}
