namespace JaldeNor
{
    /// <summary>
    /// Runs the rungs of a sub-diagram (operand A: its title) while the power is on.
    /// </summary>
    public class SUBDIAGRAM : Komponen
    {
        public SUBDIAGRAM(Tangga xDT) : base(xDT, "A", "Sub diagram") { }

        public Diagram_Tangga Sub_Diagram;

        /// <summary>
        /// Links to the sub-diagram of that title, which loads before the diagrams that call it.
        /// </summary>
        public void update_source()
        {
            Sub_Diagram = Diagram_Tangga.Find_Diagram(Source_A);
        }

        protected override string Jenis_operand(char h) { return string.Empty; }

        public override TitikKesalahan CekKesalahan()
        {
            update_source();
            return Sub_Diagram == null ? Salah('A', "tidak ditemukan") : null;
        }

        public override bool Simulate(ref bool signal)
        {
            if (signal && Sub_Diagram != null) Sub_Diagram.Simulate();
            return signal;
        }
    }
}
