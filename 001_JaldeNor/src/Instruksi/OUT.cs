namespace JaldeNor
{
    /// <summary>
    /// Coil: the bit follows the power.
    /// </summary>
    public class OUT : KomponenBit
    {
        public OUT(Tangga xDT) : base(xDT, "─( )─") { }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP"); }

        public override bool Simulate(ref bool signal)
        {
            TulisBit('A', signal);
            return signal;
        }
    }
}
