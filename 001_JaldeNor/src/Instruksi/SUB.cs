/*
 * Subtraction instruction: Hitung gives a minus b for Aritmatika.
 */
namespace JaldeNor
{
    public class SUB : Aritmatika
    {
        public SUB(Tangga xDT) : base(xDT) { }

        protected override int Hitung(int a, int b) { return a - b; }
    }
}
