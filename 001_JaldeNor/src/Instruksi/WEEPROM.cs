namespace JaldeNor
{
    /// <summary>
    /// Writes C words from B on into the internal EEPROM from word A on (Simpan_ke_EEPROM
    /// gets 2A and 2(A + C), 8-bit, in Variable_1a and Variable_2a).
    /// </summary>
    public class WEEPROM : KomponenLuar
    {
        public WEEPROM(Tangga xDT) : base(xDT, "ABC", "Alamat", "Sumber", "Jumlah") { }

        public override TitikKesalahan CekKesalahan() { return Angka('A', 0, 127, "I") ?? Periksa('B', "I") ?? Angka('C', 0, 127, "I"); }

        protected override string Jenis_operand(char h) { return "I"; }
    }
}
