namespace JaldeNor
{
    public class MQTTGRAB : Komponen
    {
        public MQTTGRAB(Tangga xDT) : base(xDT, "ABCDE", "A", "B", "C", "D", "E") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
