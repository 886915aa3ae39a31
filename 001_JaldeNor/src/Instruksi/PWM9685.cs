namespace JaldeNor
{
    /// <summary>
    /// Sets channel B (0..15) of the PCA9685 at A (7-bit address): on at count C, off at count D.
    /// </summary>
    public class PWM9685 : KomponenLuar
    {
        public PWM9685(Tangga xDT) : base(xDT, "ABCD", "Alamat", "Kanal", "ON", "OFF") { }

        public override TitikKesalahan CekKesalahan() { return Angka('A', 0, 127) ?? Angka('B', 0, 15) ?? Nilai('C', 0, 4096) ?? Nilai('D', 0, 4096); }

        protected override string Jenis_operand(char h) { return h == 'C' || h == 'D' ? "TCPILAD" : string.Empty; }
    }
}
