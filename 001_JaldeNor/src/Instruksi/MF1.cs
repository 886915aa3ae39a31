namespace JaldeNor
{
    /// <summary>
    /// Modbus master, function 1 (read coils).
    /// </summary>
    public class MF1 : KomponenModbusBaca
    {
        public MF1(Tangga xDT) : base(xDT, 2000, "B") { }
    }
}
