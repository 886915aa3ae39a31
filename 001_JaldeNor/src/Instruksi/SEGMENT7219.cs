namespace JaldeNor
{
    public class SEGMENT7219 : Komponen
    {
        public SEGMENT7219(Tangga xDT) : base(xDT, "ABCDEF", "A", "B", "C", "D", "E", "F") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
