namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 16 (write multiple registers), Mega only: D registers of slave A
    /// from address B take the words from C on, at baud E; F takes the exception code.
    /// </summary>
    public class MF16 : KomponenLuar
    {
        public MF16(Tangga xDT) : base(xDT, "ABCDEF", "Slave", "Alamat", "Sumber", "Jumlah", "Baud", "Galat") { }

        public override TitikKesalahan CekKesalahan() { return Hanya_Mega() ?? Modbus('E', 'F') ?? Periksa('C', "I") ?? Angka('D', 1, 123); }

        protected override string Jenis_operand(char h) { return h == 'C' || h == 'F' ? "I" : string.Empty; }
    }
}
