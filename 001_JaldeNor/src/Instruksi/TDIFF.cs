/*
 * Subtracts the first hour:minute:second from the second as seconds within one day, then splits
 * the result into hours, minutes and seconds; with the power off nothing is written.
 */
using System.Linq;

namespace JaldeNor
{
    /// <summary>
    /// The time from A:B:C to D:E:F (hour, minute, second; past midnight it wraps) into G:H:I.
    /// </summary>
    public class TDIFF : Komponen
    {
        public TDIFF(Tangga xDT) : base(xDT, "ABCDEFGHI", "Jam 1", "Menit 1", "Detik 1", "Jam 2", "Menit 2", "Detik 2", "Jam", "Menit", "Detik") { }

        protected override string Jenis_operand(char h) { return h < 'G' ? "ID" : "I"; }

        public override TitikKesalahan CekKesalahan()
        {
            TitikKesalahan e = null;
            foreach (char h in huruf) e = e ?? Periksa(h, h < 'G' ? "ID#" : "I");
            return e;
        }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            // Only each input's low byte counts, so 300 reads as 44.
            int[] v = huruf.Take(6).Select(h => (int)(byte)Baca(h)).ToArray();
            int t = ((v[3] - v[0]) * 3600 + (v[4] - v[1]) * 60 + v[5] - v[2]) % 86400;
            // For example 23:00:00 to 01:00:00 gives -79200, which becomes 7200, that is 2:00:00.
            if (t < 0) t += 86400;
            Tulis('G', t / 3600);
            Tulis('H', t / 60 % 60);
            Tulis('I', t % 60);
            return signal;
        }
    }
}
