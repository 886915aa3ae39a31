/*
 * Hasil takes A OR B bit by bit on raw 16-bit words, e.g. 0x0F00 | 0x00F0 = 0x0FF0.
 */
namespace JaldeNor
{
    public class OR : Logika
    {
        public OR(Tangga xDT) : base(xDT) { }

        protected override int Hitung(int a, int b) { return a | b; }
    }
}
