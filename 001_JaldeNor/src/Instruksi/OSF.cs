namespace JaldeNor
{
    /// <summary>
    /// Falling-edge one-shot: the power goes on for the one scan in which it went off.
    /// </summary>
    public class OSF : Komponen, IOneState
    {
        public OSF(Tangga xDT) : base(xDT, "") { }

        public int Alamat_pinstate_pada_SRAM { get; set; }
        public byte bit_posisi_pinstate { get; set; }

        bool lama;

        public override TitikKesalahan CekKesalahan() { return null; }

        public override bool Simulate(ref bool signal)
        {
            bool hasil = !signal && lama;
            lama = signal;
            return hasil;
        }
    }
}
