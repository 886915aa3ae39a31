namespace JaldeNor
{
    public class IOUT : KomponenBit
    {
        public IOUT(Tangga xDT) : base(xDT, "?") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
