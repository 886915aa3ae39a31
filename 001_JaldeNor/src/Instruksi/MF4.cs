namespace JaldeNor
{
    public class MF4 : Komponen
    {
        public MF4(Tangga xDT) : base(xDT, "ABCDEF", "A", "B", "C", "D", "E", "F") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
