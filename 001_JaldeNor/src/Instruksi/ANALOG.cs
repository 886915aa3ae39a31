namespace JaldeNor
{
    /// <summary>
    /// Once the power is on, the board samples its analog inputs into A.1 and A.2 (active_analog);
    /// in simulation the panel sets them.
    /// </summary>
    public class ANALOG : Komponen
    {
        public ANALOG(Tangga xDT) : base(xDT, "") { }

        public override TitikKesalahan CekKesalahan() { return null; }
    }
}
