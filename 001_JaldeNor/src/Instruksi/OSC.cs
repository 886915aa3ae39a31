namespace JaldeNor
{
    public class OSC : Komponen
    {
        public OSC(Tangga xDT) : base(xDT, "AB", "A", "B") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
