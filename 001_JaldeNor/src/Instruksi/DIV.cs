namespace JaldeNor
{
    /// <summary>
    /// Pembagian32: the signed quotient, rounded toward zero.
    /// </summary>
    public class DIV : Aritmatika
    {
        public DIV(Tangga xDT) : base(xDT) { }

        protected override int? Hitung(int a, int b) { return b == 0 ? (int?)null : (int)((long)a / b); }
    }
}
