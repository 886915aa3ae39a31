namespace JaldeNor
{
    /// <summary>
    /// Software PWM: while the power is on, ST is on for C and off for D time-base units in turn,
    /// starting on (spwm_Tick); with the power off the block is cleared.
    /// </summary>
    public class SPWM : KomponenBlok
    {
        public SPWM(Tangga xDT) : base(xDT, 'P', "CD", "ABCD", "PWM", "Basis ms", "Nyala", "Mati") { }

        public int NoSPWM { get { return nomor[0]; } }

        protected override int Tick(int s, bool on)
        {
            if (!on)
            {
                ACC = 0;
                return 0;
            }
            // Bit 3 keeps EN from the last scan: a rising edge starts with ST on.
            if ((s & 8) == 0) s |= 2;
            ushort a = (ushort)(ACC + selisih);
            ACC = (short)a;
            if (a >= (ushort)code.baca_SRAM_short(alamat[0] + ((s & 2) != 0 ? 2 : 4)))
            {
                s ^= 2;
                ACC = 0;
            }
            return s | 9;
        }
    }
}
