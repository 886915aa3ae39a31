namespace JaldeNor
{
    /// <summary>
    /// One PID step on its block each Interval ms of power (a simulated scan is 10 ms): error =
    /// SP − PV, the error sum held to ±integral limit, CV = Kp·error + Ki·sum + Kd·(error − last
    /// error) held between min and max.
    /// </summary>
    public class PID : BlokPID
    {
        public PID(Tangga xDT) : base(xDT, "A", new[] { "I" }, "Blok") { }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            int waktu = Blok(24) + 10;
            bool langkah = waktu >= Blok(10);
            Blok(24, langkah ? 0 : waktu);
            if (!langkah) return signal;
            int e = Blok(2) - Blok(0);
            int jumlah = System.Math.Max(-Blok(12), System.Math.Min(Blok(12), Blok(20) + e));
            long cv = (long)Blok(4) * e + (long)Blok(6) * jumlah + (long)Blok(8) * (e - Blok(22));
            Blok(18, System.Math.Max(Blok(16), System.Math.Min(Blok(14), cv)));
            Blok(20, jumlah);
            Blok(22, e);
            return signal;
        }

        /// <summary>
        /// The live view shows PV → CV.
        /// </summary>
        public override bool update(ref bool signal)
        {
            bool s = base.update(ref signal);
            if (nilai_online[0] != string.Empty) nilai_online[0] += " → " + Blok(18);
            Ubah("Nilai_online");
            return s;
        }
    }
}
