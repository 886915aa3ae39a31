namespace JaldeNor
{
    /// <summary>
    /// Down counter: each rising edge of the power takes 1 from ACC; DN while ACC >= PRE
    /// (Count_Down). B is not used.
    /// </summary>
    public class CTD : KomponenBlok
    {
        public CTD(Tangga xDT) : base(xDT, 'C', "C", "ABC", "Counter", "", "Preset") { }

        public int NoCounter { get { return nomor[0]; } }

        protected override int Tick(int s, bool on) { return Hitung(s, on, 2, -1); }
    }
}
