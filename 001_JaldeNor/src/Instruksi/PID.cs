namespace JaldeNor
{
    public class PID : Komponen
    {
        public PID(Tangga xDT) : base(xDT, "A", "A") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
