namespace JaldeNor
{
    /// <summary>
    /// Lower limiter: Keluar = the larger of Masuk and Batas (signed 16-bit).
    /// </summary>
    public class STL : KomponenData
    {
        public STL(Tangga xDT) : base(xDT, "ABC", new[] { "I#", "I#", "I" }, "Masuk", "Batas", "Keluar") { }

        public override bool Simulate(ref bool signal)
        {
            if (signal) Tulis('C', System.Math.Max((short)Baca('A'), (short)Baca('B')));
            return signal;
        }
    }
}
