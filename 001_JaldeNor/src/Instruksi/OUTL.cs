namespace JaldeNor
{
    /// <summary>
    /// Latch: the bit is set while the power is on and kept otherwise.
    /// </summary>
    public class OUTL : KomponenBit
    {
        public OUTL(Tangga xDT) : base(xDT, "─(L)─") { }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP"); }

        public override bool Simulate(ref bool signal)
        {
            if (signal) TulisBit('A', true);
            return signal;
        }
    }
}
