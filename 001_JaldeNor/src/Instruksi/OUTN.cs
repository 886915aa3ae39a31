namespace JaldeNor
{
    /// <summary>
    /// Inverted coil: the bit is the opposite of the power.
    /// </summary>
    public class OUTN : KomponenBit
    {
        public OUTN(Tangga xDT) : base(xDT, "─(/)─") { }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP"); }

        public override bool Simulate(ref bool signal)
        {
            TulisBit('A', !signal);
            return signal;
        }
    }
}
