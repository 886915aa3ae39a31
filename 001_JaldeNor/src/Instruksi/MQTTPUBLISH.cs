namespace JaldeNor
{
    /// <summary>
    /// MQTT publish: the tree holds nothing to build its code from, so it is not supported yet.
    /// </summary>
    public class MQTTPUBLISH : KomponenLuar
    {
        public MQTTPUBLISH(Tangga xDT) : base(xDT, "ABCDE", "A", "B", "C", "D", "E") { }

        public override TitikKesalahan CekKesalahan() { return Kesalahan("belum didukung"); }

        protected override string Jenis_operand(char h) { return h == 'A' || h == 'C' ? "SRBTCPILAD" : string.Empty; }
    }
}
