namespace JaldeNor
{
    public class NC : KomponenBit
    {
        public NC(Tangga xDT) : base(xDT, "?") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("The ladder works: editing, undo, text form, code, checks and simulation");
        }
    }
}
