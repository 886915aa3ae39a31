namespace JaldeNor
{
    /// <summary>
    /// Holds the scan for A milliseconds (0..255) on the board; the simulation passes the power on.
    /// </summary>
    public class WAIT : Komponen
    {
        public WAIT(Tangga xDT) : base(xDT, "A", "Waktu ms") { }

        public override TitikKesalahan CekKesalahan()
        {
            return Periksa('A', "#") ?? (konstanta[0] < 0 || konstanta[0] > 255 ? Salah('A', "di luar batas (0..255)") : null);
        }

        protected override string Jenis_operand(char h) { return string.Empty; }
    }
}
