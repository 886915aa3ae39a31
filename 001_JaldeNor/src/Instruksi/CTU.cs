namespace JaldeNor
{
    /// <summary>
    /// Up counter: each rising edge of the power adds 1 to ACC; DN while ACC >= PRE, OV past 32767
    /// (Count_Up). B is not used.
    /// </summary>
    public class CTU : KomponenBlok
    {
        public CTU(Tangga xDT) : base(xDT, 'C', "C", "ABC", "Counter", "", "Preset") { }

        public int NoCounter { get { return nomor[0]; } }

        protected override int Tick(int s, bool on) { return Hitung(s, on, 1, 1); }
    }
}
