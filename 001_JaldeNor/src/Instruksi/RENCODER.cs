namespace JaldeNor
{
    /// <summary>
    /// Rotary encoder input: the tree holds no routine to read one, so it is not supported yet.
    /// </summary>
    public class RENCODER : Komponen
    {
        public RENCODER(Tangga xDT) : base(xDT, "ABCD", "A", "B", "C", "D") { }

        protected override string Jenis_operand(char h) { return h < 'C' ? string.Empty : "SRBTCPILAD"; }

        public override TitikKesalahan CekKesalahan() { return code.ada_kesalahan(code.kode_kesalahan(0, this), "belum didukung", this); }
    }
}
