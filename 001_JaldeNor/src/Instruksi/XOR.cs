/*
 * Logic instruction: Hitung gives the bitwise exclusive or of a and b.
 */
namespace JaldeNor
{
    public class XOR : Logika
    {
        public XOR(Tangga xDT) : base(xDT) { }

        protected override int Hitung(int a, int b) { return a ^ b; }
    }
}
