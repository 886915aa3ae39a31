namespace JaldeNor
{
    public class XORBITN : Komponen
    {
        public XORBITN(Tangga xDT) : base(xDT, "AB", "A", "B") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
