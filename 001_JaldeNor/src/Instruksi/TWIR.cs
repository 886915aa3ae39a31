namespace JaldeNor
{
    public class TWIR : Komponen
    {
        public TWIR(Tangga xDT) : base(xDT, "ABCD", "A", "B", "C", "D") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
