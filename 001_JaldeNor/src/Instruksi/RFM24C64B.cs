namespace JaldeNor
{
    /// <summary>
    /// Reads C words of the I2C memory A (7-bit address) from word B on into the words from D on;
    /// a bus error clears the power.
    /// </summary>
    public class RFM24C64B : KomponenLuar
    {
        public RFM24C64B(Tangga xDT) : base(xDT, "ABCD", "Perangkat", "Alamat", "Jumlah", "Tujuan") { }

        public override TitikKesalahan CekKesalahan() { return Angka('A', 0, 127) ?? Angka('B', 0, 127) ?? Angka('C', 1, 127) ?? Periksa('D', "I"); }

        protected override string Jenis_operand(char h) { return h == 'D' ? "I" : string.Empty; }
    }
}
