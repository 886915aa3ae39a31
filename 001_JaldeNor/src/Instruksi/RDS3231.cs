namespace JaldeNor
{
    public class RDS3231 : Komponen
    {
        public RDS3231(Tangga xDT) : base(xDT, "") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
