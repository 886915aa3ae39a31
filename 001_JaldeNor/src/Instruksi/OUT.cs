namespace JaldeNor
{
    public class OUT : KomponenBit
    {
        public OUT(Tangga xDT) : base(xDT, "?") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("The ladder works: editing, undo, text form, code, checks and simulation");
        }
    }
}
