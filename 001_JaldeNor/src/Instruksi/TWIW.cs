namespace JaldeNor
{
    /// <summary>
    /// I2C write to device A (7-bit address) at D kHz: B bytes from C on, or a constant C as 1 or
    /// 2 bytes, low byte first.
    /// </summary>
    public class TWIW : KomponenLuar
    {
        public TWIW(Tangga xDT) : base(xDT, "ABCD", "Alamat", "Jumlah", "Data", "kHz") { }

        public override TitikKesalahan CekKesalahan()
        {
            return Angka('A', 0, 127) ?? Angka('C', 0, 65535, "I") ?? Angka('B', 1, konstan[2] ? 2 : 255) ?? Pilihan('D', "100", "400");
        }

        protected override string Jenis_operand(char h) { return h == 'C' ? "I" : string.Empty; }
    }
}
