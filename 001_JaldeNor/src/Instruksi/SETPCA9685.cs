namespace JaldeNor
{
    public class SETPCA9685 : Komponen
    {
        public SETPCA9685(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
