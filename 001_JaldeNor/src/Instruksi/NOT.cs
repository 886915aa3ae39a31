namespace JaldeNor
{
    public class NOT : Komponen
    {
        public NOT(Tangga xDT) : base(xDT, "AB", "A", "B") { }

        public new ushort Konstanta_A { get { return (ushort)konstanta[0]; } }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
