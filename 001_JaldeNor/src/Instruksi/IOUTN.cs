namespace JaldeNor
{
    /// <summary>
    /// Inverted coil on a physical output (R.n): the bit is the opposite of the power.
    /// </summary>
    public class IOUTN : KomponenBit
    {
        public IOUTN(Tangga xDT) : base(xDT, "I─(/)─") { }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "R"); }

        protected override string Jenis_operand(char h) { return string.Empty; }

        public override bool Simulate(ref bool signal)
        {
            TulisBit('A', !signal);
            return signal;
        }
    }
}
