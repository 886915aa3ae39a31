namespace JaldeNor
{
    public class LES : Komponen
    {
        public LES(Tangga xDT) : base(xDT, "AB", "A", "B") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
