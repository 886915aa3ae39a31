namespace JaldeNor
{
    public class IOUTN : KomponenBit
    {
        public IOUTN(Tangga xDT) : base(xDT, "?") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
