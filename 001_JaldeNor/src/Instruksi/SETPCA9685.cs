namespace JaldeNor
{
    /// <summary>
    /// Sets up the PCA9685 PWM driver at A (7-bit address): prescale B, outputs C normal or inverted.
    /// </summary>
    public class SETPCA9685 : KomponenLuar
    {
        public SETPCA9685(Tangga xDT) : base(xDT, "ABC", "Alamat", "Prescale", "Keluaran") { }

        public override TitikKesalahan CekKesalahan() { return Angka('A', 0, 127) ?? Angka('B', 0, 255) ?? Pilihan('C', "Normal", "Terbalik (inverted)"); }
    }
}
