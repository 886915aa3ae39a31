using System.Globalization;
using System.Linq;

namespace JaldeNor
{
    /// <summary>
    /// Shows the symbol C (8 hex row bytes joined by '.', the first the top row) on the first 8x8
    /// MAX7219 dot module with chip select A, SPI at D MHz (the generator only asks E >= 1). Mega
    /// only.
    /// </summary>
    public class DOTSYM7219 : KomponenLuar
    {
        public DOTSYM7219(Tangga xDT) : base(xDT, "ABCDE", "CS", "-", "Simbol", "MHz", "Modul") { Tak_dipakai("B"); }

        public override TitikKesalahan CekKesalahan()
        {
            string[] baris = (Source_C ?? string.Empty).Split('.');
            bool benar = baris.Length >= 8 && baris.Take(8).All(b => byte.TryParse(b, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out _));
            return Hanya_Mega() ?? Pin('A') ?? (benar ? null : Salah('C', "harus 8 bait heksa (3C.42.81.81.81.81.42.3C)")) ?? Clock('D') ?? Angka('E', 1, 8);
        }
    }
}
