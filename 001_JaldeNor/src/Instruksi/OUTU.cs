namespace JaldeNor
{
    /// <summary>
    /// Unlatch: the bit is cleared while the power is on and kept otherwise.
    /// </summary>
    public class OUTU : KomponenBit
    {
        public OUTU(Tangga xDT) : base(xDT, "─(U)─") { }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP"); }

        public override bool Simulate(ref bool signal)
        {
            if (signal) TulisBit('A', false);
            return signal;
        }
    }
}
