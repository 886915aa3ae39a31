namespace JaldeNor
{
    public class WPWM : Komponen
    {
        public WPWM(Tangga xDT) : base(xDT, "ABCD", "A", "B", "C", "D") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
