namespace JaldeNor
{
    /// <summary>
    /// Shows C (a constant of up to 7 digits, so its sign has a place, or a word or long) on the
    /// 8-digit 7-segment MAX7219 with chip select A, SPI at D MHz. Mega only.
    /// </summary>
    public class SEGMENT7219 : KomponenLuar
    {
        public SEGMENT7219(Tangga xDT) : base(xDT, "ABCDEF", "CS", "-", "Nilai", "MHz", "-", "-") { Tak_dipakai("BEF"); }

        public new int Konstanta_C { get { return (int)konstanta[2]; } }

        public override TitikKesalahan CekKesalahan() { return Hanya_Mega() ?? Pin('A') ?? Angka('C', -9999999, 9999999, "IL") ?? Clock('D'); }

        protected override string Jenis_operand(char h) { return h == 'A' ? "RB" : h == 'C' ? "I" : string.Empty; }
    }
}
