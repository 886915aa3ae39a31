namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 4 (read input registers).
    /// </summary>
    public class MF4 : KomponenModbusBaca
    {
        public MF4(Tangga xDT) : base(xDT, 125, "IA") { }
    }
}
