namespace JaldeNor
{
    /// <summary>
    /// Unlatch on a physical output (R.n): cleared while the power is on, and its pin driven at once.
    /// </summary>
    public class IOUTU : KomponenBit
    {
        public IOUTU(Tangga xDT) : base(xDT, "I─(U)─") { }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "R"); }

        protected override string Jenis_operand(char h) { return string.Empty; }

        public override bool Simulate(ref bool signal)
        {
            if (signal) TulisBit('A', false);
            return signal;
        }
    }
}
