namespace JaldeNor
{
    public class OSF : Komponen, IOneState
    {
        public OSF(Tangga xDT) : base(xDT, "") { }

        public int Alamat_pinstate_pada_SRAM { get; set; }
        public byte bit_posisi_pinstate { get; set; }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
