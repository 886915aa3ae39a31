namespace JaldeNor
{
    /// <summary>
    /// Sends the 32-bit value D to a "Pulse V1" module at I2C address B; on the PC it passes the
    /// power on.
    /// </summary>
    public class WPWM : Komponen
    {
        public WPWM(Tangga xDT) : base(xDT, "ABD", "Modul", "Alamat", "Nilai") { }

        public new int Konstanta_D { get { return (int)konstanta[3]; } }

        protected override string Jenis_operand(char h) { return h == 'D' ? "L" : string.Empty; }

        public override TitikKesalahan CekKesalahan()
        {
            return Source_A != "Pulse V1" ? Salah('A', "harus Pulse V1") : Periksa('B', "#") ?? Periksa('D', "L#");
        }
    }
}
