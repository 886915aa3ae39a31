namespace JaldeNor
{
    /// <summary>
    /// Normally-closed contact on a physical input (S.1..8): the power goes on while the bit is 0.
    /// </summary>
    public class INC : KomponenBit
    {
        public INC(Tangga xDT) : base(xDT, "I─┤/├─") { }

        protected override bool Kontak { get { return true; } }

        public override TitikKesalahan CekKesalahan()
        {
            return Periksa_bit('A', "S") ?? (Nomor_Komponen > 8 ? Salah('A', "di luar batas (1..8)") : null);
        }

        protected override string Jenis_operand(char h) { return string.Empty; }

        public override bool Simulate(ref bool signal) { return signal && !BacaBit('A'); }
    }
}
