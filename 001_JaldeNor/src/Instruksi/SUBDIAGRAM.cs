namespace JaldeNor
{
    public class SUBDIAGRAM : Komponen
    {
        public SUBDIAGRAM(Tangga xDT) : base(xDT, "A", "A") { }

        public Diagram_Tangga Sub_Diagram;

        public void update_source()
        {
            throw new System.NotImplementedException("The ladder works: editing, undo, text form, code, checks and simulation");
        }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("The ladder works: editing, undo, text form, code, checks and simulation");
        }
    }
}
