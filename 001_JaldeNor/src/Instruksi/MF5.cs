namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 5 (write single coil): coil B of slave A follows bit C, at baud D;
    /// E is the reply timeout (Nano) or the exception code (Mega).
    /// </summary>
    public class MF5 : KomponenLuar
    {
        public MF5(Tangga xDT) : base(xDT, "ABCDE", "Slave", "Alamat", "Bit", "Baud", "Waktu/Galat") { }

        public override TitikKesalahan CekKesalahan() { return Modbus('D', 'E') ?? Periksa_bit('C', "SRB"); }

        protected override string Jenis_operand(char h) { return h == 'C' ? "SRB" : h == 'E' ? "I" : string.Empty; }
    }
}
