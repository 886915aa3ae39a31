namespace JaldeNor
{
    public class MF1 : Komponen
    {
        public MF1(Tangga xDT) : base(xDT, "ABCDEF", "A", "B", "C", "D", "E", "F") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
