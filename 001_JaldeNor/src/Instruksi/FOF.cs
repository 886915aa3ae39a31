namespace JaldeNor
{
    /// <summary>
    /// Toggle on the falling edge: the bit flips on the scan in which the power went off.
    /// </summary>
    public class FOF : KomponenBit, IOneState
    {
        public FOF(Tangga xDT) : base(xDT, "─(↓)─") { }

        public int Alamat_pinstate_pada_SRAM { get; set; }
        public byte bit_posisi_pinstate { get; set; }

        bool lama;

        public override TitikKesalahan CekKesalahan() { return Periksa_bit('A', "SRBTCP"); }

        public override bool Simulate(ref bool signal)
        {
            if (!signal && lama) TulisBit('A', !BacaBit('A'));
            lama = signal;
            return signal;
        }
    }
}
