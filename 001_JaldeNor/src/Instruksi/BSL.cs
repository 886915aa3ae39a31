/*
 * Shift left: GeserBit moves bits up, Masuk into the lowest bit.
 */
namespace JaldeNor
{
    public class BSL : GeserBit
    {
        public BSL(Tangga xDT) : base(xDT, true) { }
    }
}
