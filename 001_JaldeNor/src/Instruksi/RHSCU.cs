namespace JaldeNor
{
    /// <summary>
    /// High-speed up counter: Timer1 counts the pulses on its T1 pin; while the power is on,
    /// counter block A takes that count as ACC, with DN while ACC >= B (HSCount_Up). On the PC
    /// there are no pulses: ACC keeps what WHSCU or RST left.
    /// </summary>
    public class RHSCU : KomponenBlok
    {
        public RHSCU(Tangga xDT) : base(xDT, 'C', "B", "AB", "Counter", "Preset") { }

        protected override int Tick(int s, bool on) { return !on ? s & ~1 : ACC >= PRE ? s | 5 : (s | 1) & ~4; }
    }
}
