namespace JaldeNor
{
    /// <summary>
    /// Hasil = −Masuk on 16-bit words (the two's complement, so −32768 stays −32768).
    /// </summary>
    public class NEG : KomponenData
    {
        public NEG(Tangga xDT) : base(xDT, "AB", new[] { "TCPIAD#", "I" }, "Masuk", "Hasil") { }

        public override bool Simulate(ref bool signal)
        {
            if (signal) Tulis('B', (short)-(short)Baca('A'));
            return signal;
        }
    }
}
