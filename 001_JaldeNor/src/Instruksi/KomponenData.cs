namespace JaldeNor
{
    /// <summary>
    /// An instruction on data: each operand's kinds are given once ("SRBTCPILAD" letters, '#' a
    /// constant), for the check and for the data picker. A timer, counter or PWM operand must be
    /// one of its words (PRE, ACC, ON, OFF).
    /// </summary>
    public abstract class KomponenData : Komponen
    {
        readonly string[] jenis;

        protected KomponenData(Tangga xDT, string xhuruf, string[] xjenis, params string[] xlabel) : base(xDT, xhuruf, xlabel)
        {
            jenis = xjenis;
        }

        protected override string Jenis_operand(char h) { return jenis[huruf.IndexOf(h)].Replace("#", ""); }

        public override TitikKesalahan CekKesalahan()
        {
            for (int n = 0; n < huruf.Length; n++)
            {
                char h = huruf[n];
                int i = Indeks(h);
                TitikKesalahan e = Periksa(h, jenis[n]);
                if (e == null && !konstan[i] && "TCP".IndexOf(sumber[i][0]) >= 0 && !Is_kata(h)) e = Salah(h, "bukan kata");
                if (e != null) return e;
            }
            return null;
        }
    }
}
