namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 15 (write multiple coils), Mega only: D coils of slave A from
    /// address B take the bits from C on, at baud E; F takes the exception code.
    /// </summary>
    public class MF15 : KomponenLuar
    {
        public MF15(Tangga xDT) : base(xDT, "ABCDEF", "Slave", "Alamat", "Sumber", "Jumlah", "Baud", "Galat") { }

        public override TitikKesalahan CekKesalahan() { return Hanya_Mega() ?? Modbus('E', 'F') ?? Periksa_bit('C', "SRB") ?? Angka('D', 1, 1968); }

        protected override string Jenis_operand(char h) { return h == 'C' ? "SRB" : h == 'F' ? "I" : string.Empty; }
    }
}
