namespace JaldeNor
{
    public class NO : KomponenBit
    {
        public NO(Tangga xDT) : base(xDT, "?") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("The ladder works: editing, undo, text form, code, checks and simulation");
        }
    }
}
