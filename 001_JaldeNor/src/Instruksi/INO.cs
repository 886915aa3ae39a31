namespace JaldeNor
{
    public class INO : KomponenBit
    {
        public INO(Tangga xDT) : base(xDT, "?") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
