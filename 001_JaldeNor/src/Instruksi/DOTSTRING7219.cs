using System.Linq;

namespace JaldeNor
{
    /// <summary>
    /// Shows the text C (up to 8 ASCII characters, the last on the first module) on E 8x8 MAX7219
    /// dot modules with chip select A, SPI at D MHz. Mega only.
    /// </summary>
    public class DOTSTRING7219 : KomponenLuar
    {
        public DOTSTRING7219(Tangga xDT) : base(xDT, "ABCDEF", "CS", "-", "Teks", "MHz", "Modul", "-") { Tak_dipakai("BF"); }

        public override TitikKesalahan CekKesalahan()
        {
            string s = Source_C;
            TitikKesalahan e = string.IsNullOrEmpty(s) || s == "?" || s.Length > 8 || s.Any(c => c < ' ' || c > '~') ? Salah('C', "harus 1..8 huruf ASCII") : null;
            return Hanya_Mega() ?? Pin('A') ?? e ?? Clock('D') ?? Angka('E', 1, 8);
        }

        protected override string Jenis_operand(char h) { return h == 'A' ? "RB" : string.Empty; }
    }
}
