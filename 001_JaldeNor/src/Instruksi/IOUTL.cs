namespace JaldeNor
{
    /// <summary>
    /// Latch on a physical output (R.n): set while the power is on, and its pin driven at once.
    /// </summary>
    public class IOUTL : KomponenBit
    {
        public IOUTL(Tangga xDT) : base(xDT, "I─(L)─") { }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "R"); }

        protected override string Jenis_operand(char h) { return string.Empty; }

        public override bool Simulate(ref bool signal)
        {
            if (signal) TulisBit('A', true);
            return signal;
        }
    }
}
