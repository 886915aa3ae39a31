namespace JaldeNor
{
    /// <summary>
    /// Normally-closed contact: the power goes on while the bit is 0.
    /// </summary>
    public class NC : KomponenBit
    {
        public NC(Tangga xDT) : base(xDT, "─┤/├─") { }

        protected override bool Kontak { get { return true; } }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP"); }

        public override bool Simulate(ref bool signal) { return signal && !BacaBit('A'); }
    }
}
