namespace JaldeNor
{
    public class WDS3231 : Komponen
    {
        public WDS3231(Tangga xDT) : base(xDT, "ABCDEFG", "A", "B", "C", "D", "E", "F", "G") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
