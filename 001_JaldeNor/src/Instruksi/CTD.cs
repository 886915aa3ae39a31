namespace JaldeNor
{
    public class CTD : Komponen
    {
        public CTD(Tangga xDT) : base(xDT, "ABC", "A", "B", "C") { }

        public int NoCounter { get { return nomor[0]; } }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
