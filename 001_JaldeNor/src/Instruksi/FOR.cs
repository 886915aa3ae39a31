namespace JaldeNor
{
    /// <summary>
    /// Toggle on the rising edge: the bit flips on the scan in which the power came on.
    /// </summary>
    public class FOR : KomponenBit, IOneState
    {
        public FOR(Tangga xDT) : base(xDT, "─(↑)─") { }

        public int Alamat_pinstate_pada_SRAM { get; set; }
        public byte bit_posisi_pinstate { get; set; }

        bool lama;

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP"); }

        public override bool Simulate(ref bool signal)
        {
            if (signal && !lama) TulisBit('A', !BacaBit('A'));
            lama = signal;
            return signal;
        }
    }
}
