namespace JaldeNor
{
    public class RTO : Komponen, ITimer
    {
        public RTO(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public int NoTimer { get { return nomor[0]; } }
        public int timebase;

        public int No_Timer { get { return NoTimer; } }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
