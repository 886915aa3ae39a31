namespace JaldeNor
{
    /// <summary>
    /// Coil on a physical output (R.n): the bit follows the power and drives its pin at once.
    /// </summary>
    public class IOUT : KomponenBit
    {
        public IOUT(Tangga xDT) : base(xDT, "I─( )─") { }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "R"); }

        protected override string Jenis_operand(char h) { return string.Empty; }

        public override bool Simulate(ref bool signal)
        {
            TulisBit('A', signal);
            return signal;
        }
    }
}
