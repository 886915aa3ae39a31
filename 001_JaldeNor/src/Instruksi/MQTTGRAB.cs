namespace JaldeNor
{
    /// <summary>
    /// MQTT receive: the tree holds nothing to build its code from, so it is not supported yet.
    /// </summary>
    public class MQTTGRAB : KomponenLuar
    {
        public MQTTGRAB(Tangga xDT) : base(xDT, "ABCDE", "A", "B", "C", "D", "E") { }

        public override TitikKesalahan CekKesalahan() { return Kesalahan("belum didukung"); }

        protected override string Jenis_operand(char h) { return h == 'A' || h == 'C' ? "SRBTCPILAD" : string.Empty; }
    }
}
