using System;
using System.Linq;

namespace JaldeNor
{
    /// <summary>
    /// Sets the DS3231 clock from A..G (second, minute, hour, day, date, month, year 0..99) while
    /// the power is on; in simulation it sets the simulated clock.
    /// </summary>
    public class WDS3231 : Komponen
    {
        public WDS3231(Tangga xDT) : base(xDT, "ABCDEFG", "Detik", "Menit", "Jam", "Hari", "Tanggal", "Bulan", "Tahun") { }

        protected override string Jenis_operand(char h) { return "ID"; }

        public override TitikKesalahan CekKesalahan()
        {
            TitikKesalahan e = null;
            foreach (char h in huruf) e = e ?? Periksa(h, "ID#");
            return e;
        }

        public override bool Simulate(ref bool signal)
        {
            if (signal)
            {
                int[] v = huruf.Select(h => (int)(byte)Baca(h)).ToArray();
                SIM.waktu_simulasi = new DateTime(2000 + v[6] % 100, 1, 1).AddMonths(v[5] - 1).AddDays(v[4] - 1).AddHours(v[2]).AddMinutes(v[1]).AddSeconds(v[0]);
            }
            return signal;
        }
    }
}
