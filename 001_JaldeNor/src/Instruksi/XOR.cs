namespace JaldeNor
{
    public class XOR : Komponen
    {
        public XOR(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public new ushort Konstanta_A { get { return (ushort)konstanta[0]; } }
        public new ushort Konstanta_B { get { return (ushort)konstanta[1]; } }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
