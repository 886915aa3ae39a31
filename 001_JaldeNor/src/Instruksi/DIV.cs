namespace JaldeNor
{
    /// <summary>
    /// Pembagian32: the signed quotient, rounded toward zero; a division by zero gives 0.
    /// </summary>
    public class DIV : Aritmatika
    {
        public DIV(Tangga xDT) : base(xDT) { }

        protected override int Hitung(int a, int b) { return b == 0 ? 0 : (int)((long)a / b); }
    }
}
