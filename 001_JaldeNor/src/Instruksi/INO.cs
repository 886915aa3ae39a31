namespace JaldeNor
{
    /// <summary>
    /// Normally-open contact on a physical input (S.1..8): the pin is read into its switch bit,
    /// and the power goes on while the bit is 1.
    /// </summary>
    public class INO : KomponenBit
    {
        public INO(Tangga xDT) : base(xDT, "I─┤ ├─") { }

        /// <summary>
        /// The generator reads the pins of inputs 1..8 only and writes them to the first switch byte.
        /// </summary>
        protected override bool Kontak { get { return true; } }

        public override TitikKesalahan CekKesalahan()
        {
            return Periksa_bit('A', "S") ?? (Nomor_Komponen > 8 ? Salah('A', "di luar batas (1..8)") : null);
        }

        protected override string Jenis_operand(char h) { return string.Empty; }

        public override bool Simulate(ref bool signal) { return signal && BacaBit('A'); }
    }
}
