namespace JaldeNor
{
    /// <summary>
    /// Ke = Tabel[Indeks]: the word at Tabel + 2 × Indeks, the index being the signed low byte of
    /// Indeks and the address held inside the integer area.
    /// </summary>
    public class PCOPY : KomponenData
    {
        public PCOPY(Tangga xDT) : base(xDT, "ABC", new[] { "I", "TCPIAD#", "I" }, "Tabel", "Indeks", "Ke") { }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            sbyte i = (sbyte)(konstan[1] ? konstanta[1] : code.baca_SRAM_byte(alamat[1] + 1));
            int a = System.Math.Max(PetaMemori.Integer, System.Math.Min(PetaMemori.Integer + 198, alamat[0] + 2 * i));
            code.Tulis_SRAM_Short(alamat[2], code.baca_SRAM_short(a));
            return signal;
        }
    }
}
