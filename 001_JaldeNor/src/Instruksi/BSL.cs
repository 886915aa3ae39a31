namespace JaldeNor
{
    public class BSL : Komponen, IOneState
    {
        public BSL(Tangga xDT) : base(xDT, "ABCD", "A", "B", "C", "D") { }

        public int Alamat_pinstate_pada_SRAM { get; set; }
        public byte bit_posisi_pinstate { get; set; }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: move, arithmetic, logic, comparison, scaling and PID");
        }
    }
}
