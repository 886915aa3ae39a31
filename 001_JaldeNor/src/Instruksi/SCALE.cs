namespace JaldeNor
{
    public class SCALE : Komponen
    {
        public SCALE(Tangga xDT) : base(xDT, "ABCDEFG", "A", "B", "C", "D", "E", "F", "G") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
