using System.Reflection;
using Xunit;

namespace JaldeNor.Tests
{
    public class KomunikasiTests
    {
        [Fact]
        public void Modul_IO_Mega_dibaca_dari_framenya()
        {
            // A Mega module at address 8 answers S1-8, S9-16, analog 1 and 2 low byte first, then the
            // CRC of those 6 bytes; the frame lands at data_module9.
            string kode = (string)typeof(Arduino).GetMethod("Baca_modul", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { 8, 1, 0x360, 0x310, "EDI_1" });
            string s = string.Join("|", kode.Split(new[] { code.CrLF }, System.StringSplitOptions.RemoveEmptyEntries));
            Assert.Contains("ldi ac1,17|sts data_module1,ac1|ldi ac1,8|sts data_module2,ac1", s);
            Assert.Contains("ldi ax1,6|sts CRC_Jumlah_Data,ax1", s);
            Assert.Contains("lds ax2,data_module15|cp ax1,ax2|brne EDI_1_error", s);
            Assert.Contains("lds ax2,data_module16|cp ax1,ax2", s);
            Assert.Contains("lds ax1,data_module10|sts $0311, ax1", s);
            Assert.Contains("lds ax1,data_module12|sts $0360, ax1|lds ax1,data_module11|sts $0361, ax1", s);
        }
    }
}
