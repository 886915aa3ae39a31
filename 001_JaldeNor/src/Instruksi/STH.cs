namespace JaldeNor
{
    /// <summary>
    /// Upper limiter: Keluar = the smaller of Masuk and Batas (signed 16-bit).
    /// </summary>
    public class STH : KomponenData
    {
        public STH(Tangga xDT) : base(xDT, "ABC", new[] { "I#", "I#", "I" }, "Masuk", "Batas", "Keluar") { }

        public override bool Simulate(ref bool signal)
        {
            if (signal) Tulis('C', System.Math.Min((short)Baca('A'), (short)Baca('B')));
            return signal;
        }
    }
}
