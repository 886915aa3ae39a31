namespace JaldeNor
{
    public class ROTON : Komponen
    {
        public ROTON(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public int NoTimer { get { return nomor[0]; } }
        public int timebase;

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
