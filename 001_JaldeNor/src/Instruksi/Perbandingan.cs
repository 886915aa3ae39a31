namespace JaldeNor
{
    /// <summary>
    /// A comparison: the power goes on while A and B (and C for LIM) agree with Cocok. Words,
    /// longs and constants compare as signed 32-bit numbers, as Arduino.Banding loads them.
    /// </summary>
    public abstract class Perbandingan : KomponenData
    {
        const string kata = "TCPILA#";

        protected Perbandingan(Tangga xDT) : base(xDT, "AB", new[] { kata, kata }, "A", "B") { }

        protected Perbandingan(Tangga xDT, string xhuruf, params string[] xlabel) : base(xDT, xhuruf, new[] { kata, kata, kata }, xlabel) { }

        public new int Konstanta_A { get { return (int)konstanta[0]; } }
        public new int Konstanta_B { get { return (int)konstanta[1]; } }
        public new int Konstanta_C { get { return (int)konstanta[2]; } }

        protected abstract bool Cocok(int a, int b, int c);

        public override bool Simulate(ref bool signal)
        {
            return signal && Cocok((int)Baca('A'), (int)Baca('B'), huruf.Length > 2 ? (int)Baca('C') : 0);
        }

        /// <summary>
        /// The live view shows the power after the comparison.
        /// </summary>
        public override bool update(ref bool signal)
        {
            bool keluar = CekKesalahan() == null && Simulate(ref signal);
            return base.update(ref keluar);
        }
    }
}
