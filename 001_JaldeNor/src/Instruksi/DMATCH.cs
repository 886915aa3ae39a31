namespace JaldeNor
{
    public class DMATCH : Komponen
    {
        public DMATCH(Tangga xDT) : base(xDT, "A", "A") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
