namespace JaldeNor
{
    public class ANALOG : Komponen
    {
        public ANALOG(Tangga xDT) : base(xDT, "") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
