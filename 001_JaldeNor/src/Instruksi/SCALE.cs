namespace JaldeNor
{
    /// <summary>
    /// Linear scaling as Rutin_SCALE computes it (signed 16-bit words, 32-bit products): Keluar =
    /// Keluar min + (Masuk − Masuk min) × (Keluar maks − Keluar min) / (Masuk maks − Masuk min),
    /// rounded toward zero; Keluar min when the input range is empty; held between Keluar min and
    /// Keluar maks when Batasi is not 0.
    /// </summary>
    public class SCALE : KomponenData
    {
        public SCALE(Tangga xDT) : base(xDT, "ABCDEFG", new[] { "TCPIA#", "#", "#", "#", "#", "#", "TCPI" }, "Masuk", "Masuk min", "Masuk maks", "Keluar min", "Keluar maks", "Batasi", "Keluar") { }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            int a = (short)Baca('A'), b = Konstanta_B, c = Konstanta_C, d = Konstanta_D, e = Konstanta_E;
            long g = c == b ? d : d + (long)(a - b) * (e - d) / (c - b);
            if (Konstanta_F != 0) g = System.Math.Max(System.Math.Min(d, e), System.Math.Min(System.Math.Max(d, e), g));
            Tulis('G', g);
            return signal;
        }
    }
}
