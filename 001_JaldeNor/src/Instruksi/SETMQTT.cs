namespace JaldeNor
{
    public class SETMQTT : Komponen
    {
        public SETMQTT(Tangga xDT) : base(xDT, "ABCDEFGH", "A", "B", "C", "D", "E", "F", "G", "H") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
