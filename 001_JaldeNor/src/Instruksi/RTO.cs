namespace JaldeNor
{
    /// <summary>
    /// Retentive timer: ACC counts up to PRE while the power stays on and keeps its value when
    /// the power goes off, and so does DN, until RST (RTO_Tick).
    /// </summary>
    public class RTO : KomponenBlok, ITimer
    {
        public RTO(Tangga xDT) : base(xDT, 'T', "C", "ABC", "Timer", "Basis ms", "Preset") { }

        public int NoTimer { get { return nomor[0]; } }

        public int No_Timer { get { return NoTimer; } }

        protected override int Tick(int s, bool on)
        {
            return Tepi(ref s, on) && on ? Naik(s) : s & ~2;
        }
    }
}
