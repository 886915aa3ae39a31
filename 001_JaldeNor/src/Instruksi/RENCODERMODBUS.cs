namespace JaldeNor
{
    /// <summary>
    /// A rotary encoder read over Modbus: the tree holds nothing to build its code from, so it is
    /// not supported yet.
    /// </summary>
    public class RENCODERMODBUS : KomponenLuar
    {
        public RENCODERMODBUS(Tangga xDT) : base(xDT, "ABCD", "A", "B", "C", "D") { }

        public override TitikKesalahan CekKesalahan() { return Kesalahan("belum didukung"); }

        protected override string Jenis_operand(char h) { return h == 'C' ? "SRBTCPILAD" : string.Empty; }
    }
}
