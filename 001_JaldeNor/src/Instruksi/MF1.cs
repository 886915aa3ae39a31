namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 1 (read coils): C coils of slave A from address B into the bits
    /// from D on (up to B.128), at baud E; F is the reply timeout (Nano) or the exception code (Mega).
    /// </summary>
    public class MF1 : KomponenLuar
    {
        public MF1(Tangga xDT) : base(xDT, "ABCDEF", "Slave", "Alamat", "Jumlah", "Tujuan", "Baud", "Waktu/Galat") { }

        public override TitikKesalahan CekKesalahan()
        {
            return Modbus('E', 'F') ?? Angka('C', 1, 2000) ?? Periksa_bit('D', "B") ?? (nomor[3] > 128 ? Salah('D', "di luar batas (1..128)") : null);
        }

        protected override string Jenis_operand(char h) { return h == 'D' ? "B" : h == 'F' ? "I" : string.Empty; }
    }
}
