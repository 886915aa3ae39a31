namespace JaldeNor
{
    /// <summary>
    /// SPI read (mode 0, chip select B.2), Mega only: B bytes into the bytes from C on.
    /// </summary>
    public class SPIR : KomponenLuar
    {
        public SPIR(Tangga xDT) : base(xDT, "ABC", "-", "Jumlah", "Tujuan") { Tak_dipakai("A"); }

        public override TitikKesalahan CekKesalahan() { return Hanya_Mega() ?? Angka('B', 1, 255) ?? Periksa('C', "I"); }
    }
}
