/*
 * Exercises the byte frames of the online link to the board: the two clock-setting requests and
 * the completeness test for an SRAM read reply. It also runs avra on the Modbus routine to show it
 * assembles with both chip definitions. Bingkai_papan is the shared check of an 8-byte request.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace JaldeNor.Tests
{
    public class OnlineTests
    {
        // The board reads 8 bytes: slave, function, four data bytes, then the CRC low byte first.
        static void Bingkai_papan(byte[] f, byte slave, byte fungsi)
        {
            Assert.Equal(8, f.Length);
            Assert.Equal(new[] { slave, fungsi }, f.Take(2));
            // The CRC covers the first six bytes and goes out low byte first, the cast giving the
            // low 8 bits and the shift the high.
            ushort crc = SIM.ComputeCrc(f.Take(6).ToArray());
            Assert.Equal(new[] { (byte)crc, (byte)(crc >> 8) }, f.Skip(6));
        }

        [Fact]
        public void Jam_papan_dua_permintaan_BCD()
        {
            // Sunday 9 March 2025, 14:05:59.
            byte[][] p = SIM.Perintah_RTC(7, new DateTime(2025, 3, 9, 14, 5, 59));
            Bingkai_papan(p[0], 7, 122);
            Bingkai_papan(p[1], 7, 123);
            // The first request carries seconds, minutes and hours in BCD (59 gives 0x59, 14 gives
            // 0x14), then 1 for this Sunday.
            Assert.Equal(new byte[] { 0x59, 0x05, 0x14, 1 }, p[0].Skip(2).Take(4));
            Assert.Equal(new byte[] { 0x09, 0x03, 0x25 }, p[1].Skip(2).Take(3));
        }

        [Fact]
        public void Paket_SRAM_hanya_yang_utuh()
        {
            byte[] utuh = new byte[5 + 16 * 64];
            new byte[] { 7, SIM.Baca_SRAM, 3, 0, 16 }.CopyTo(utuh, 0);
            Assert.True(SIM.Paket_SRAM_utuh(utuh, 7, 3));
            // A wrong slave, a wrong third argument, one byte short, a bare two-byte header and,
            // below, a changed function byte must each be rejected.
            Assert.False(SIM.Paket_SRAM_utuh(utuh, 1, 3));
            Assert.False(SIM.Paket_SRAM_utuh(utuh, 7, 2));
            Assert.False(SIM.Paket_SRAM_utuh(utuh.Take(utuh.Length - 1).ToArray(), 7, 3));
            Assert.False(SIM.Paket_SRAM_utuh(new byte[] { 7, SIM.Baca_SRAM }, 7, 3));
            utuh[1] = 3;
            Assert.False(SIM.Paket_SRAM_utuh(utuh, 7, 3));
        }

        [Theory]
        [InlineData("m328Pdef.inc")]
        [InlineData("m128def.inc")]
        public void Modbus_papan_dirakit_avra(string inc)
        {
            string asm = code.BacaResource(inc, "AVR") + STARTUP_AVR.Definisi_Register() + STARTUP_AVR.BOOKING_SRAM() + Rutin_AVR.MODBUS()
                + "\r\nUpdate_CRC: ret\r\nRutin_Seting_Date_Time: ret\r\nDiagramData: .db 2, 0, 0x12, 0x34\r\n";
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "m.asm"), asm);
            Process p = Process.Start(new ProcessStartInfo("avra", "-fI -o m.hex m.asm") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Both streams are read to the end before waiting, and their text becomes the failure
            // message when avra exits nonzero.
            string keluaran = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            Directory.Delete(dir, true);
            Assert.True(p.ExitCode == 0, keluaran);
        }
    }
}
