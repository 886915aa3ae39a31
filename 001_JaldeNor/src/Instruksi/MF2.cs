namespace JaldeNor
{
    public class MF2 : Komponen
    {
        public MF2(Tangga xDT) : base(xDT, "ABCDEF", "A", "B", "C", "D", "E", "F") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
