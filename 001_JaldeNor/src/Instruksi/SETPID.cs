namespace JaldeNor
{
    public class SETPID : Komponen
    {
        public SETPID(Tangga xDT) : base(xDT, "ABCDEFHIJ", "A", "B", "C", "D", "E", "F", "H", "I", "J") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
