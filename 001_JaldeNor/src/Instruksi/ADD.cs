/*
 * Adds A and B for Aritmatika, which stores the sum in Hasil.
 */
namespace JaldeNor
{
    public class ADD : Aritmatika
    {
        public ADD(Tangga xDT) : base(xDT) { }

        protected override int Hitung(int a, int b) { return a + b; }
    }
}
