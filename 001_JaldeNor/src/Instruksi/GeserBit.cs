namespace JaldeNor
{
    /// <summary>
    /// A bit shift register of Panjang bits from the bit Awal upward, shifted once on each rising
    /// edge of the power: BSL moves every bit up, takes Masuk into the lowest and puts the highest
    /// out into Keluar; BSR the other way round. The power passes on.
    /// </summary>
    public abstract class GeserBit : KomponenData, IOneState
    {
        readonly bool kiri;
        bool lalu;

        protected GeserBit(Tangga xDT, bool xkiri) : base(xDT, "ABCD", new[] { "B", "#", "BS", "BR" }, "Awal", "Panjang", "Masuk", "Keluar")
        {
            kiri = xkiri;
        }

        public int Alamat_pinstate_pada_SRAM { get; set; }
        public byte bit_posisi_pinstate { get; set; }

        /// <summary>
        /// The chain must lie inside the B area.
        /// </summary>
        public override TitikKesalahan CekKesalahan()
        {
            return base.CekKesalahan() ?? (Konstanta_B < 1 || nomor[0] - 1 + Konstanta_B > 256 ? Salah('B', "di luar batas") : null);
        }

        int Alamat_rantai(int n) { return alamat[0] + (bit[0] + n) / 8; }

        bool Bit_rantai(int n) { return (code.baca_SRAM_byte(Alamat_rantai(n)) >> (bit[0] + n) % 8 & 1) == 1; }

        void Tulis_rantai(int n, bool nilai)
        {
            int a = Alamat_rantai(n), m = 1 << (bit[0] + n) % 8;
            code.Tulis_SRAM_Byte(a, (byte)(nilai ? code.baca_SRAM_byte(a) | m : code.baca_SRAM_byte(a) & ~m));
        }

        public override bool Simulate(ref bool signal)
        {
            if (signal && !lalu)
            {
                int p = Konstanta_B - 1, d = kiri ? 1 : -1;
                bool masuk = BacaBit('C'), keluar = Bit_rantai(kiri ? p : 0);
                for (int n = kiri ? p : 0; n != (kiri ? 0 : p); n -= d) Tulis_rantai(n, Bit_rantai(n - d));
                Tulis_rantai(kiri ? 0 : p, masuk);
                TulisBit('D', keluar);
            }
            lalu = signal;
            return signal;
        }
    }
}
