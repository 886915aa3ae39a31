namespace JaldeNor
{
    public class IOUTU : KomponenBit
    {
        public IOUTU(Tangga xDT) : base(xDT, "?") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
