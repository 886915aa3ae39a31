namespace JaldeNor
{
    /// <summary>
    /// The power goes on while exactly one of the bits A and B is 1.
    /// </summary>
    public class XORBIT : Komponen
    {
        public XORBIT(Tangga xDT) : base(xDT, "AB", "Bit 1", "Bit 2") { }

        protected override bool Kontak { get { return true; } }

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP") ?? Periksa_bit('B', "SRBTCP"); }

        protected override string Jenis_operand(char h) { return "SRBTCP"; }

        public override bool Simulate(ref bool signal) { return signal && BacaBit('A') != BacaBit('B'); }
    }
}
