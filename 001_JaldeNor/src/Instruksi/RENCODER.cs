namespace JaldeNor
{
    public class RENCODER : Komponen
    {
        public RENCODER(Tangga xDT) : base(xDT, "ABCD", "A", "B", "C", "D") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
