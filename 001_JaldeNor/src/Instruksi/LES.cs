namespace JaldeNor
{
    /// <summary>
    /// The power goes on while A < B.
    /// </summary>
    public class LES : Perbandingan
    {
        public LES(Tangga xDT) : base(xDT) { }

        protected override bool Cocok(int a, int b, int c) { return a < b; }
    }
}
