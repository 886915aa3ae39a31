namespace JaldeNor
{
    /// <summary>
    /// Reads C words of the internal EEPROM from word B on into the words from A on
    /// (Baca_dari_EEPROM gets 2B and 2(B + C), 8-bit, in Variable_1a and Variable_2a).
    /// </summary>
    public class REEPROM : KomponenLuar
    {
        public REEPROM(Tangga xDT) : base(xDT, "ABC", "Tujuan", "Alamat", "Jumlah") { }

        public override TitikKesalahan CekKesalahan() { return Periksa('A', "I") ?? Angka('B', 0, 127, "I") ?? Angka('C', 0, 127, "I"); }

        protected override string Jenis_operand(char h) { return "I"; }
    }
}
