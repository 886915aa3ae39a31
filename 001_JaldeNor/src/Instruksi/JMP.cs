namespace JaldeNor
{
    public class JMP : Komponen
    {
        public JMP(Tangga xDT) : base(xDT, "A", "A") { }

        public override TitikKesalahan CekKesalahan()
        {
            throw new System.NotImplementedException("Instructions: bits, coils, one-shots and flow");
        }
    }
}
