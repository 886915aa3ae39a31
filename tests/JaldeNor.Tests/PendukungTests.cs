/*
 * Covers supporting pieces: Zip round trips through a file and through bytes, the Modbus CRC and
 * request builder, and the recent-file list kept between instances. It also checks the PinState
 * slot given to each one-shot and operand validation. Tests that touch a temp file or the current
 * user's registry remove them at the end.
 */
using System.IO;
using System.Text;
using Xunit;

namespace JaldeNor.Tests
{
    public class PendukungTests
    {
        const string Teks = "<1^Project Baru^Mega V3>~|Initial$794$1123$[NO=S.1;saklar]#Main$794$1123$?~!.False.3.&~(S.1-saklar&";

        [Fact]
        public void Zip_membuka_tepat_yang_disimpan_lewat_file_dan_byte()
        {
            string file = Path.GetTempFileName();
            Zip.CompressStringToFile(file, Teks);
            Assert.Equal(Teks, Zip.DecompressFromFile(file));
            File.Delete(file);

            // The board sends the compressed bytes followed by their CRC and padding.
            byte[] b = Zip.CompressStringToByte(Teks);
            byte[] crc = new byte[2];
            code.GetCRC(b, ref crc);
            // The byte form carries two CRC bytes and one more trailing byte after the compressed
            // data, and decompression must still return the text.
            byte[] papan = new byte[b.Length + 3];
            b.CopyTo(papan, 0);
            crc.CopyTo(papan, b.Length);
            Assert.Equal(Teks, Zip.DecompressFromByte(papan));
        }

        [Fact]
        public void Crc_modbus()
        {
            // 0x4B37 is the standard check value of the Modbus CRC-16 over the ASCII digits
            // 123456789.
            Assert.Equal(0x4B37, SIM.ComputeCrc(Encoding.ASCII.GetBytes("123456789")));
            // A read request as it goes out: slave 1, function 3, register 0, count 1, CRC low first.
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 1, 0x84, 0x0A }, SIM.Perintah_modbus_data(1, 3, 0, 0, 0, 1));
        }

        [Fact]
        public void Daftar_file_terakhir_diingat_antar_jalan()
        {
            var daftar = new RecentFileList();
            // Twelve inserts into a list that keeps ten push out p0 and p1; inserting p5 again
            // moves it to the front without a second copy.
            for (int i = 0; i < 12; i++) daftar.InsertFile("p" + i + ".plc");
            daftar.InsertFile("p5.plc");
            // A new list reads what the last one kept: newest first, each file once, ten at most.
            var baru = new RecentFileList();
            Assert.Equal(new[] { "p5.plc", "p11.plc", "p10.plc" }, baru.GetRange(0, 3));
            Assert.Equal(10, baru.Count);
            Assert.Single(baru, "p5.plc");
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Obvovia\JaldeNor\Recent");
        }

        class Satu : IOneState
        {
            public int Alamat_pinstate_pada_SRAM { get; set; }
            public byte bit_posisi_pinstate { get; set; }
        }

        [Fact]
        public void Slot_oneshot_per_bit_di_PinState()
        {
            IOneState a = new Satu(), b = new Satu();
            code.Pemberian_Alamat_SRAM(0, ref a);
            // Each PinState byte holds eight one-shot bits: slot 11 lands in byte 11 / 8 = 1 at
            // bit 11 % 8 = 3, slot 0 in byte 0 bit 0.
            code.Pemberian_Alamat_SRAM(11, ref b);
            Assert.Equal((PetaMemori.PinState, 0), (a.Alamat_pinstate_pada_SRAM, a.bit_posisi_pinstate));
            Assert.Equal((PetaMemori.PinState + 1, 3), (b.Alamat_pinstate_pada_SRAM, b.bit_posisi_pinstate));
        }

        [Theory]
        [InlineData("I.3", "I", true)]
        [InlineData("I.0", "I", false)]
        [InlineData("L.3", "I", false)]
        [InlineData("I.x", "I", false)]
        [InlineData("I.3.1", "I", false)]
        [InlineData("", "I", false)]
        public void Validasi_operand(string sumber, string awalan, bool benar)
        {
            // All three checks must agree: only I.3 is valid, and for it the pointer read back is
            // the index 3.
            Assert.Equal(benar, code.validasi_register_I(sumber, awalan));
            Assert.Equal(benar, code.validasi_integer_symbol(sumber));
            if (benar) Assert.Equal(3, code.ambil_pointer_register_2(sumber));
        }
    }
}
