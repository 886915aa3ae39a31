namespace JaldeNor
{
    /// <summary>
    /// Sets up the E MAX7219 of a chain with chip select A, SPI at D MHz: on, no display test, 8
    /// digits, intensity C (0..15) and G "Segment" (Code-B digits, for SEGMENT7219) or "Dot" (raw
    /// rows, for the DOT blocks). Mega only.
    /// </summary>
    public class SETMAX7219 : KomponenLuar
    {
        public SETMAX7219(Tangga xDT) : base(xDT, "ABCDEFG", "CS", "-", "Intensitas", "MHz", "Modul", "-", "Mode") { Tak_dipakai("BF"); }

        public override TitikKesalahan CekKesalahan()
        {
            return Hanya_Mega() ?? Pin('A') ?? Angka('C', 0, 15, "IL") ?? Clock('D') ?? Angka('E', 1, 8) ?? Pilihan('G', "Segment", "Dot");
        }

        protected override string Jenis_operand(char h) { return h == 'A' ? "RB" : h == 'C' ? "IL" : string.Empty; }
    }
}
