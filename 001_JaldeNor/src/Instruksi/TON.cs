namespace JaldeNor
{
    public class TON : Komponen, ITimer
    {
        public TON(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public int NoTimer { get { return nomor[0]; } }
        public int timebase;

        public int No_Timer { get { return NoTimer; } }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
