namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 3 (read holding registers): C registers of slave A from address B
    /// into the words from D on, at baud E; F is the reply timeout (Nano) or the exception code (Mega).
    /// </summary>
    public class MF3 : KomponenLuar
    {
        public MF3(Tangga xDT) : base(xDT, "ABCDEF", "Slave", "Alamat", "Jumlah", "Tujuan", "Baud", "Waktu/Galat") { }

        public override TitikKesalahan CekKesalahan() { return Modbus('E', 'F') ?? Angka('C', 1, 125) ?? Periksa('D', "I"); }

        protected override string Jenis_operand(char h) { return h == 'D' || h == 'F' ? "I" : string.Empty; }
    }
}
