namespace JaldeNor
{
    public class TDIFF : Komponen
    {
        public TDIFF(Tangga xDT) : base(xDT, "ABCDEFGHI", "A", "B", "C", "D", "E", "F", "G", "H", "I") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: timers, counters, PWM, time and high-speed inputs");
        }
    }
}
