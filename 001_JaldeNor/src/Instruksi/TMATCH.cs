namespace JaldeNor
{
    /// <summary>
    /// Passes the power while the clock's second, minute and hour (D.1, D.2, D.3) equal A, B and C.
    /// </summary>
    public class TMATCH : Komponen
    {
        public TMATCH(Tangga xDT) : base(xDT, "ABC", "Detik", "Menit", "Jam") { }

        protected override string Jenis_operand(char h) { return "I"; }

        public override TitikKesalahan CekKesalahan() { return Periksa('A', "I#") ?? Periksa('B', "I#") ?? Periksa('C', "I#"); }

        public override bool Simulate(ref bool signal)
        {
            // Only the low bytes are compared, as on the board.
            for (int n = 0; n < 3; n++) signal &= (byte)Baca(huruf[n]) == code.baca_SRAM_byte(PetaMemori.DateTime + 1 + n * 2);
            return signal;
        }
    }
}
