namespace JaldeNor
{
    /// <summary>
    /// I2C write then read at F kHz: B bytes (1 or 2, low byte first) of the constant C to device
    /// A (7-bit address), then D bytes from it into the bytes from E on.
    /// </summary>
    public class TWIWR : KomponenLuar
    {
        public TWIWR(Tangga xDT) : base(xDT, "ABCDEF", "Alamat", "Jml tulis", "Perintah", "Jml baca", "Tujuan", "kHz") { }

        public override TitikKesalahan CekKesalahan()
        {
            return Angka('A', 0, 127) ?? Angka('B', 1, 2) ?? Angka('C', 0, 65535) ?? Angka('D', 1, 255) ?? Periksa('E', "I") ?? Pilihan('F', "100", "400");
        }

        protected override string Jenis_operand(char h) { return h == 'E' ? "I" : string.Empty; }
    }
}
