namespace JaldeNor
{
    public class TMATCH : Komponen
    {
        public TMATCH(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
