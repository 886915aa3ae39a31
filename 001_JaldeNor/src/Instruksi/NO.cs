namespace JaldeNor
{
    /// <summary>
    /// Normally-open contact: the power goes on while the bit is 1.
    /// </summary>
    public class NO : KomponenBit
    {
        public NO(Tangga xDT) : base(xDT, "─┤ ├─") { }

        protected override bool Kontak { get { return true; } }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP"); }

        public override bool Simulate(ref bool signal) { return signal && BacaBit('A'); }
    }
}
