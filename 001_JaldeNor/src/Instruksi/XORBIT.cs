namespace JaldeNor
{
    public class XORBIT : Komponen
    {
        public XORBIT(Tangga xDT) : base(xDT, "AB", "A", "B") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
