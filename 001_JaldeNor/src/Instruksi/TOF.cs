namespace JaldeNor
{
    /// <summary>
    /// Off-delay timer: DN is on while the power is on and, after it goes off, while ACC counts
    /// down from PRE to 0 (TOF_Tick).
    /// </summary>
    public class TOF : KomponenBlok, ITimer
    {
        public TOF(Tangga xDT) : base(xDT, 'T', "C", "ABC", "Timer", "Basis ms", "Preset") { }

        public int NoTimer { get { return nomor[0]; } }

        public int No_Timer { get { return NoTimer; } }

        protected override int Tick(int s, bool on)
        {
            if (Tepi(ref s, on) || on)
            {
                ACC = PRE;
                return s & ~2 | 4;
            }
            return Turun(s, 6, 0);
        }
    }
}
