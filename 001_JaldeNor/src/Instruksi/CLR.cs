/*
 * While the rung has power, writes 0 to the word A; the power passes through unchanged.
 */
namespace JaldeNor
{
    /// <summary>
    /// Sets the word to 0.
    /// </summary>
    public class CLR : KomponenData
    {
        public CLR(Tangga xDT) : base(xDT, "A", new[] { "I" }, "Data") { }

        public override bool Simulate(ref bool signal)
        {
            if (signal) Tulis('A', 0);
            return signal;
        }
    }
}
