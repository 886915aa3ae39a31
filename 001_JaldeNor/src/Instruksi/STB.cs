namespace JaldeNor
{
    /// <summary>
    /// Band limiter: Keluar = Bawah when Masuk &lt; Bawah, Atas when Masuk &gt; Atas, otherwise
    /// Masuk (signed 16-bit).
    /// </summary>
    public class STB : KomponenData
    {
        public STB(Tangga xDT) : base(xDT, "ABCD", new[] { "I#", "I#", "I#", "I" }, "Masuk", "Bawah", "Atas", "Keluar") { }

        public override bool Simulate(ref bool signal)
        {
            short a = (short)Baca('A'), b = (short)Baca('B'), c = (short)Baca('C');
            if (signal) Tulis('D', a < b ? b : a > c ? c : a);
            return signal;
        }
    }
}
