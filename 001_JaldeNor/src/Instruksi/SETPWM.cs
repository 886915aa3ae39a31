namespace JaldeNor
{
    public class SETPWM : Komponen
    {
        public SETPWM(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
