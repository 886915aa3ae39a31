namespace JaldeNor
{
    /// <summary>
    /// MQTT set-up: the tree holds nothing to build its code from, so it is not supported yet.
    /// </summary>
    public class SETMQTT : KomponenLuar
    {
        public SETMQTT(Tangga xDT) : base(xDT, "ABCDEFGH", "A", "B", "C", "D", "E", "F", "G", "H") { }

        public override TitikKesalahan CekKesalahan() { return Kesalahan("belum didukung"); }

        protected override string Jenis_operand(char h) { return h == 'A' ? "SRBTCPILAD" : string.Empty; }
    }
}
