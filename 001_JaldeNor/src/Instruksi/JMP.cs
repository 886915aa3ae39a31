namespace JaldeNor
{
    /// <summary>
    /// Jumps to an assembler label (A) while the power is on. The label lies outside the ladder,
    /// so the simulation passes the power on.
    /// </summary>
    public class JMP : Komponen
    {
        public JMP(Tangga xDT) : base(xDT, "A", "Label") { }

        public override TitikKesalahan CekKesalahan()
        {
            return string.IsNullOrEmpty(Source_A) || Source_A == "?" ? Salah('A', "kosong") : null;
        }

        protected override string Jenis_operand(char h) { return string.Empty; }
    }
}
