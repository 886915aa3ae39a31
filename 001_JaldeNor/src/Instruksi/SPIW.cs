namespace JaldeNor
{
    /// <summary>
    /// SPI write (mode 0, MSB first), Mega only: B bytes from C on, with output A as chip select.
    /// </summary>
    public class SPIW : KomponenLuar
    {
        public SPIW(Tangga xDT) : base(xDT, "ABCDEF", "CS", "Jumlah", "Sumber", "-", "-", "-") { Tak_dipakai("DEF"); }

        public override TitikKesalahan CekKesalahan() { return Hanya_Mega() ?? Pin('A') ?? Angka('B', 1, 255) ?? Periksa('C', "I"); }

        protected override string Jenis_operand(char h) { return h == 'C' ? "I" : string.Empty; }
    }
}
