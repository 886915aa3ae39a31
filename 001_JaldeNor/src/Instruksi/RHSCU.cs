namespace JaldeNor
{
    public class RHSCU : Komponen
    {
        public RHSCU(Tangga xDT) : base(xDT, "AB", "A", "B") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
