namespace JaldeNor
{
    public class MF6 : Komponen
    {
        public MF6(Tangga xDT) : base(xDT, "ABCDE", "A", "B", "C", "D", "E") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
