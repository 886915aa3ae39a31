namespace JaldeNor
{
    public class CLR : Komponen
    {
        public CLR(Tangga xDT) : base(xDT, "A", "A") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
