namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 3 (read holding registers).
    /// </summary>
    public class MF3 : KomponenModbusBaca
    {
        public MF3(Tangga xDT) : base(xDT, 125, "I") { }
    }
}
