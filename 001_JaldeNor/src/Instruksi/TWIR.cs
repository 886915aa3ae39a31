namespace JaldeNor
{
    /// <summary>
    /// I2C read: B bytes from device A (7-bit address) into the bytes from C on, at D kHz.
    /// </summary>
    public class TWIR : KomponenLuar
    {
        public TWIR(Tangga xDT) : base(xDT, "ABCD", "Alamat", "Jumlah", "Tujuan", "kHz") { }

        public override TitikKesalahan CekKesalahan() { return Angka('A', 0, 127) ?? Angka('B', 1, 255) ?? Periksa('C', "I") ?? Pilihan('D', "100", "400"); }

        protected override string Jenis_operand(char h) { return h == 'C' ? "I" : string.Empty; }
    }
}
