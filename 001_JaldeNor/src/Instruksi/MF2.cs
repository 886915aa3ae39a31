namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 2 (read discrete inputs).
    /// </summary>
    public class MF2 : KomponenModbusBaca
    {
        public MF2(Tangga xDT) : base(xDT, 2000, "B") { }
    }
}
