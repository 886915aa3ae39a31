namespace JaldeNor
{
    /// <summary>
    /// Resets a timer, counter or PWM block (T.n, C.n, P.n) while the power is on: its status
    /// and its count go to 0, its presets stay.
    /// </summary>
    public class RST : Komponen
    {
        public RST(Tangga xDT) : base(xDT, "A", "Blok") { }

        public override TitikKesalahan CekKesalahan() { return Periksa('A', "TCP"); }

        protected override string Jenis_operand(char h) { return "TCP"; }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            char t = Source_A[0];
            int lebar = t == 'P' ? 8 : 6;
            int a = (t == 'T' ? PetaMemori.Timer : t == 'C' ? PetaMemori.Counter : PetaMemori.SPWM) + (Nomor_Komponen - 1) * lebar;
            code.Tulis_SRAM_Byte(a, 0);
            code.Tulis_SRAM_Short(a + lebar - 2, 0);
            return signal;
        }
    }
}
