/*
 * Shift right: GeserBit moves bits down, Masuk into the highest bit.
 */
namespace JaldeNor
{
    public class BSR : GeserBit
    {
        public BSR(Tangga xDT) : base(xDT, false) { }
    }
}
