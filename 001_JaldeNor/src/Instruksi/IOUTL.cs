namespace JaldeNor
{
    public class IOUTL : KomponenBit
    {
        public IOUTL(Tangga xDT) : base(xDT, "?") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
