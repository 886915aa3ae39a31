namespace JaldeNor
{
    /// <summary>
    /// Once the power is on, the board reads the DS3231 clock into D.1..D.7 (active_ds3231); in
    /// simulation the panel writes its clock there.
    /// </summary>
    public class RDS3231 : Komponen
    {
        public RDS3231(Tangga xDT) : base(xDT, "") { }

        public override TitikKesalahan CekKesalahan() { return null; }
    }
}
