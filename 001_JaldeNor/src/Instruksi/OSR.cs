namespace JaldeNor
{
    /// <summary>
    /// Rising-edge one-shot: the power goes on for the one scan in which it came on.
    /// </summary>
    public class OSR : Komponen, IOneState
    {
        public OSR(Tangga xDT) : base(xDT, "") { }

        public int Alamat_pinstate_pada_SRAM { get; set; }
        public byte bit_posisi_pinstate { get; set; }

        bool lama;

        public override TitikKesalahan CekKesalahan() { return null; }

        public override bool Simulate(ref bool signal)
        {
            bool hasil = signal && !lama;
            lama = signal;
            return hasil;
        }
    }
}
