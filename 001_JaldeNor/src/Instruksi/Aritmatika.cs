namespace JaldeNor
{
    /// <summary>
    /// Hasil = A op B in signed 32-bit: a word is sign-extended, a constant is 32-bit, and a word
    /// result is held to −32768..32767 as Pembatasan_signed16bit_ax does.
    /// </summary>
    public abstract class Aritmatika : KomponenData
    {
        protected Aritmatika(Tangga xDT) : base(xDT, "ABC", new[] { "TCPILAD#", "TCPILAD#", "IL" }, "A", "B", "Hasil") { }

        public new int Konstanta_A { get { return (int)konstanta[0]; } }
        public new int Konstanta_B { get { return (int)konstanta[1]; } }

        /// <summary>
        /// The result.
        /// </summary>
        protected abstract int Hitung(int a, int b);

        public override bool Simulate(ref bool signal)
        {
            if (signal) Tulis('C', Hitung((int)Baca('A'), (int)Baca('B')));
            return signal;
        }
    }
}
