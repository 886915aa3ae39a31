namespace JaldeNor
{
    /// <summary>
    /// One-shot on a change of a value: the power goes on for the scan in which A differs from
    /// its copy B (the value of the previous scan); then B takes A.
    /// </summary>
    public class OSC : Komponen
    {
        public OSC(Tangga xDT) : base(xDT, "AB", "Nilai", "Salinan") { }

        public override TitikKesalahan CekKesalahan() { return Periksa('A', "IL") ?? Periksa('B', "IL"); }

        protected override string Jenis_operand(char h) { return "IL"; }

        public override bool Simulate(ref bool signal)
        {
            long a = Baca('A');
            bool beda = a != Baca('B');
            Tulis('B', a);
            return signal && beda;
        }
    }
}
