namespace JaldeNor
{
    /// <summary>
    /// The power goes on while Bawah ≤ Nilai ≤ Atas.
    /// </summary>
    public class LIM : Perbandingan
    {
        public LIM(Tangga xDT) : base(xDT, "ABC", "Nilai", "Bawah", "Atas") { }

        protected override bool Cocok(int a, int b, int c) { return b <= a && a <= c; }
    }
}
