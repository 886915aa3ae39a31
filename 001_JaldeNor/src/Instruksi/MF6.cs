namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 6 (write single register): register B of slave A takes C, at baud
    /// D; E is the reply timeout (Nano) or the exception code (Mega).
    /// </summary>
    public class MF6 : KomponenLuar
    {
        public MF6(Tangga xDT) : base(xDT, "ABCDE", "Slave", "Alamat", "Nilai", "Baud", "Waktu/Galat") { }

        public override TitikKesalahan CekKesalahan() { return Modbus('D', 'E') ?? Angka('C', -32768, 65535, "I"); }

        protected override string Jenis_operand(char h) { return h == 'C' || h == 'E' ? "I" : string.Empty; }
    }
}
