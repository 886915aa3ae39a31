namespace JaldeNor
{
    /// <summary>
    /// Writes the bytes from C on (1 byte, or 2 to a Mega) to the outputs of an I/O module (TWI
    /// slave address A, board B).
    /// </summary>
    public class EDO : KomponenLuar
    {
        public EDO(Tangga xDT) : base(xDT, "ABC", "Modul", "Board", "Keluaran") { }

        public override TitikKesalahan CekKesalahan() { return Modul() ?? Awal_byte('C', "RB"); }

        protected override string Jenis_operand(char h) { return h == 'C' ? "RB" : string.Empty; }
    }
}
