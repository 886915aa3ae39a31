namespace JaldeNor
{
    public class SPWM : Komponen
    {
        public SPWM(Tangga xDT) : base(xDT, "ABCD", "A", "B", "C", "D") { }

        public int NoSPWM { get { return nomor[0]; } }
        public int timebase;

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
