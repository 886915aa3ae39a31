namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 4 (read input registers): C registers of slave A from address B
    /// into the words from D on, at baud E; F is the reply timeout (Nano) or the exception code (Mega).
    /// </summary>
    public class MF4 : KomponenLuar
    {
        public MF4(Tangga xDT) : base(xDT, "ABCDEF", "Slave", "Alamat", "Jumlah", "Tujuan", "Baud", "Waktu/Galat") { }

        public override TitikKesalahan CekKesalahan() { return Modbus('E', 'F') ?? Angka('C', 1, 125) ?? Periksa('D', "IA"); }

        protected override string Jenis_operand(char h) { return h == 'D' ? "IA" : h == 'F' ? "I" : string.Empty; }
    }
}
