namespace JaldeNor
{
    /// <summary>
    /// Passes the power on the days whose bits are set in B (bit 0 for day 1 ... bit 6 for day 7),
    /// against the clock's day D.4 (filter_hari).
    /// </summary>
    public class DMATCH : Komponen
    {
        public DMATCH(Tangga xDT) : base(xDT, "B", "Hari") { }

        protected override string Jenis_operand(char h) { return "I"; }

        public override TitikKesalahan CekKesalahan() { return Periksa('B', "I#"); }

        public override bool Simulate(ref bool signal)
        {
            int hari = code.baca_SRAM_byte(PetaMemori.DateTime + 7);
            return signal && hari >= 1 && hari <= 8 && ((byte)Baca('B') >> (hari - 1) & 1) == 1;
        }
    }
}
