namespace JaldeNor
{
    /// <summary>
    /// Shows the number C (a constant or a word or long) on E 8x8 MAX7219 dot modules, one digit
    /// each, with chip select A, SPI at D MHz. Mega only.
    /// </summary>
    public class DOTNUM7219 : KomponenLuar
    {
        public DOTNUM7219(Tangga xDT) : base(xDT, "ABCDEF", "CS", "-", "Nilai", "MHz", "Modul", "-") { Tak_dipakai("BF"); }

        public new int Konstanta_C { get { return (int)konstanta[2]; } }

        public override TitikKesalahan CekKesalahan() { return Hanya_Mega() ?? Pin('A') ?? Angka('C', -99999999, 99999999, "IL") ?? Clock('D') ?? Angka('E', 1, 8); }

        protected override string Jenis_operand(char h) { return h == 'A' ? "RB" : h == 'C' ? "IL" : string.Empty; }
    }
}
