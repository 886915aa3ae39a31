using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace JaldeNor.Tests
{
    public class OnlineTests
    {
        [Theory]
        [InlineData("m328Pdef.inc")]
        [InlineData("m128def.inc")]
        public void Modbus_papan_dirakit_avra(string inc)
        {
            string asm = code.BacaResource(inc, "AVR") + STARTUP_AVR.Definisi_Register() + STARTUP_AVR.BOOKING_SRAM() + Rutin_AVR.MODBUS()
                + "\r\nUpdate_CRC: ret\r\nRutin_Seting_Date_Time: ret\r\nDiagramData: .db 2, 0, 0x12, 0x34\r\n";
            string file = Path.GetTempFileName();
            File.WriteAllText(file, asm);
            Process p = Process.Start(new ProcessStartInfo("avra", "-fI -o " + file + ".hex " + file) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string keluaran = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            Assert.True(p.ExitCode == 0, keluaran);
        }
    }
}
