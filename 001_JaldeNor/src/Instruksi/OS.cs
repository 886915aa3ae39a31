namespace JaldeNor
{
    /// <summary>
    /// One-shot on both edges: the power goes on for the one scan in which it changed.
    /// </summary>
    public class OS : Komponen, IOneState
    {
        public OS(Tangga xDT) : base(xDT, "") { }

        public int Alamat_pinstate_pada_SRAM { get; set; }
        public byte bit_posisi_pinstate { get; set; }

        /// <summary>
        /// The power of the previous scan, in simulation (on the board, its PinState bit).
        /// </summary>
        bool lama;

        public override TitikKesalahan CekKesalahan() { return null; }

        public override bool Simulate(ref bool signal)
        {
            bool hasil = signal != lama;
            lama = signal;
            return hasil;
        }
    }
}
