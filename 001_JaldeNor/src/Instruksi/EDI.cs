namespace JaldeNor
{
    /// <summary>
    /// Reads an I/O module (a board with the Upload Module firmware at TWI slave address A, board
    /// B): its inputs into the bytes from D on (1 byte, or 2 from a Mega), its two analog values
    /// into the words C and C+1. A bad reply clears the power.
    /// </summary>
    public class EDI : KomponenLuar
    {
        public EDI(Tangga xDT) : base(xDT, "ABCD", "Modul", "Board", "Analog", "Masukan") { }

        public override TitikKesalahan CekKesalahan() { return Modul() ?? Periksa('C', "AI") ?? Awal_byte('D', "SB"); }

        protected override string Jenis_operand(char h) { return h == 'C' ? "AI" : h == 'D' ? "SB" : string.Empty; }
    }
}
