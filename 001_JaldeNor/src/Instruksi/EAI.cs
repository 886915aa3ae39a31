namespace JaldeNor
{
    public class EAI : Komponen
    {
        public EAI(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: Modbus master, I2C, SPI, memories, clocks, displays and extended I/O");
        }
    }
}
