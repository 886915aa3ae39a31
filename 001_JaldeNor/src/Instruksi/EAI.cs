namespace JaldeNor
{
    /// <summary>
    /// Reads the two analog values of an I/O module (TWI slave address A, board B) into the words
    /// C and C+1. A bad reply clears the power.
    /// </summary>
    public class EAI : KomponenLuar
    {
        public EAI(Tangga xDT) : base(xDT, "ABC", "Modul", "Board", "Analog") { }

        public override TitikKesalahan CekKesalahan() { return Modul() ?? Periksa('C', "AI"); }

        protected override string Jenis_operand(char h) { return h == 'C' ? "AI" : string.Empty; }
    }
}
