namespace JaldeNor
{
    public class TWIW : Komponen
    {
        public TWIW(Tangga xDT) : base(xDT, "ABCD", "A", "B", "C", "D") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
