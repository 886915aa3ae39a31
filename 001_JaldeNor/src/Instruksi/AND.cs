/*
 * Combines A and B bit by bit with a bitwise AND for Logika.
 */
namespace JaldeNor
{
    public class AND : Logika
    {
        public AND(Tangga xDT) : base(xDT) { }

        protected override int Hitung(int a, int b) { return a & b; }
    }
}
