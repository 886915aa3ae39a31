namespace JaldeNor
{
    public class RST : Komponen
    {
        public RST(Tangga xDT) : base(xDT, "A", "A") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
