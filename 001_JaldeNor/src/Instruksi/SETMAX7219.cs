namespace JaldeNor
{
    public class SETMAX7219 : Komponen
    {
        public SETMAX7219(Tangga xDT) : base(xDT, "ABCDEFG", "A", "B", "C", "D", "E", "F", "G") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
