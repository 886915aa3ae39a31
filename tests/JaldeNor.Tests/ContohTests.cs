/*
 * Checks that each bundled example project, read from resources by file and folder, has the layout
 * the loader splits it into. That layout has four '~' sections. The '^' header needs a numeric
 * first field and a known board name. The '#' diagrams start with Initial and Main, each with two
 * numeric fields and well-formed rungs. The settings section has 19 dot fields, and the last
 * section opens with '('.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace JaldeNor.Tests
{
    public class ContohTests
    {
        [Theory]
        [InlineData("Dasar 1.plc", "Tutorial")]
        [InlineData("Tutorial OSR.plc", "Tutorial")]
        [InlineData("Dasar.plc", "Instruksi")]
        [InlineData("Bit.plc", "Instruksi")]
        [InlineData("Timer.plc", "Instruksi")]
        [InlineData("Counter.plc", "Instruksi")]
        [InlineData("Perbandingan.plc", "Instruksi")]
        [InlineData("Aritmatika.plc", "Instruksi")]
        [InlineData("OnOFF.plc", "Aplikasi")]
        [InlineData("Traffic Light Sederhana.plc", "Aplikasi")]
        public void Contoh_terbagi_seperti_LoadData_membaginya(string file, string folder)
        {
            string teks = code.BacaExampleResource(file, folder);
            string[] bagian = teks.Split('~');
            Assert.Equal(4, bagian.Length);

            // Substring(1, Length - 2) drops the section's first and last characters before
            // splitting, the same trim used for the diagram and settings sections.
            string[] kepala = bagian[0].Substring(1, bagian[0].Length - 2).Split('^');
            Assert.True(int.TryParse(kepala[0], out _));
            Assert.Contains(kepala[2], new[] { "Nano V5", "Mega V1/Compact", "Mega V2/Compact", "Mega V3", "Mega Slim V1" });

            Assert.Equal('|', bagian[1][0]);
            string[] diagram = bagian[1].Substring(1, bagian[1].Length - 2).Split('#');
            Assert.Equal(new[] { "Initial", "Main" }, diagram.Take(2).Select(d => d.Split('$')[0]));
            foreach (string d in diagram)
            {
                string[] isi = d.Split('$');
                // Fields 1 and 2 of every diagram must parse as numbers, and its rungs start at
                // field 3.
                Assert.True(double.TryParse(isi[1], out _) && double.TryParse(isi[2], out _));
                // Each rung is a run of [JENIS=...] items, brackets nested only inside a branch.
                foreach (string tangga in isi.Skip(3))
                    Assert.Matches(@"^(\[[A-Za-z0-9_]+=(?>[^\[\]]+|\[(?<n>)|\](?<-n>))*(?(n)(?!))\])*$", tangga);
            }
            // Main must hold at least one rung.
            Assert.True(diagram[1].Split('$').Length > 3);

            Assert.Equal(19, bagian[2].Substring(1, bagian[2].Length - 2).Split('.').Length);
            Assert.Equal('(', bagian[3][0]);
        }
    }
}
