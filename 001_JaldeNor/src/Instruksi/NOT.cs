/*
 * Writes the bitwise complement of Masuk's 16 bits to Hasil, e.g. 0x00FF gives 0xFF00.
 */
namespace JaldeNor
{
    public class NOT : Logika
    {
        public NOT(Tangga xDT) : base(xDT, "AB") { }

        protected override int Hitung(int a, int b) { return ~a; }
    }
}
