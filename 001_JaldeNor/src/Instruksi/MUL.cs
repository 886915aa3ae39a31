namespace JaldeNor
{
    /// <summary>
    /// perkalian32s2 multiplies only the low words (ac1,ac2 × ac3,ac4), signed, to 32 bits.
    /// </summary>
    public class MUL : Aritmatika
    {
        public MUL(Tangga xDT) : base(xDT) { }

        protected override int Hitung(int a, int b) { return (short)a * (short)b; }
    }
}
