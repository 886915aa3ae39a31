namespace JaldeNor
{
    /// <summary>
    /// Retriggered timer: each rising edge of the power loads ACC with PRE, which then counts
    /// down to 0 whatever the power (TT); DN when it is done (ROTON_Tick).
    /// </summary>
    public class ROTON : KomponenBlok
    {
        public ROTON(Tangga xDT) : base(xDT, 'T', "C", "ABC", "Timer", "Basis ms", "Preset") { }

        public int NoTimer { get { return nomor[0]; } }

        protected override int Tick(int s, bool on)
        {
            if (!Tepi(ref s, on) && on) ACC = PRE;
            return Turun(s, 2, 4);
        }
    }
}
