namespace JaldeNor
{
    public class PCOPY : Komponen
    {
        public PCOPY(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
