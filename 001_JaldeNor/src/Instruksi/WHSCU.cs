namespace JaldeNor
{
    /// <summary>
    /// Sets the high-speed count (Timer1's, and the ACC of counter block A) to B while the power
    /// is on.
    /// </summary>
    public class WHSCU : KomponenBlok
    {
        public WHSCU(Tangga xDT) : base(xDT, 'C', "B", "AB", "Counter", "Nilai") { }

        public override bool Simulate(ref bool signal)
        {
            if (signal) ACC = (short)Baca('B');
            return signal;
        }
    }
}
