namespace JaldeNor
{
    /// <summary>
    /// On-delay timer: while the power stays on, ACC counts up to PRE and then DN (TON_Tick).
    /// </summary>
    public class TON : KomponenBlok, ITimer
    {
        public TON(Tangga xDT) : base(xDT, 'T', "C", "ABC", "Timer", "Basis ms", "Preset") { }

        public int NoTimer { get { return nomor[0]; } }

        public int No_Timer { get { return NoTimer; } }

        protected override int Tick(int s, bool on)
        {
            if (Tepi(ref s, on) && on) return Naik(s);
            ACC = 0;
            return s & ~6;
        }
    }
}
