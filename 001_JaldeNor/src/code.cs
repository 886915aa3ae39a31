using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace JaldeNor
{
    /// <summary>
    /// Shared helpers: text of the generated program, resources, the SRAM image (Project.Tabel)
    /// and the operand checks.
    /// </summary>
    public static class code
    {
        public const string CrLF = "\r\n";

        /// <summary>
        /// Base folder for the work files (Obvovia\Sumber.bin, Hasil.hex ...).
        /// </summary>
        public static string alamat_data = Path.GetTempPath();

        public static void adds(ref string target, List<string> baris)
        {
            foreach (string s in baris) target += CrLF + s;
        }

        public static bool TryToDelete(string file)
        {
            try { File.Delete(file); return true; }
            catch { return false; }
        }

        /// <summary>
        /// The high (true) or low (false) byte of a 16-bit word.
        /// </summary>
        public static byte LowHigh_Word(int nilai, bool high)
        {
            return (byte)(high ? (nilai >> 8) & 0xFF : nilai & 0xFF);
        }

        public static string BacaResource(string nama, string folder)
        {
            using (Stream s = typeof(code).Assembly.GetManifestResourceStream("JaldeNor." + folder + "." + nama))
            using (StreamReader r = new StreamReader(s))
                return r.ReadToEnd();
        }

        /// <summary>
        /// An example project (folder Tutorial, Instruksi or Aplikasi), as the text LoadData reads.
        /// </summary>
        public static string BacaExampleResource(string nama, string folder)
        {
            return BacaResource(nama, "Contoh." + folder);
        }

        #region SRAM
        // The image holds one row per SRAM address; column 3 is the byte. Words are stored high
        // byte first, as the firmware stores them.
        public static void Tulis_SRAM_Byte(int alamat, byte nilai)
        {
            Project.Tabel.SRAM_Arduino.Rows[alamat][3] = nilai;
        }

        public static byte baca_SRAM_byte(int alamat)
        {
            return (byte)Project.Tabel.SRAM_Arduino.Rows[alamat][3];
        }

        public static void Tulis_SRAM_Short(int alamat, short nilai)
        {
            Tulis_SRAM_Byte(alamat, (byte)(nilai >> 8));
            Tulis_SRAM_Byte(alamat + 1, (byte)nilai);
        }

        public static short baca_SRAM_short(int alamat)
        {
            return (short)(baca_SRAM_byte(alamat) << 8 | baca_SRAM_byte(alamat + 1));
        }

        public static ushort baca_SRAM_ushort(int alamat)
        {
            return (ushort)baca_SRAM_short(alamat);
        }

        /// <summary>
        /// The board's SRAM from page perintah (3: 0x0300, the Switch area) to 0x06FF, streamed
        /// on function 121 (Rutin_AVR.Modbus.cs): slave, 121, start high, start low, n, then n
        /// blocks of 64 bytes, so byte 5 is the first SRAM byte. Null when the reply is not whole.
        /// </summary>
        public static async Task<byte[]> BacaPaketSRAM(int perintah, Hardware hardware)
        {
            byte slave = Project.modbus_slave_add;
            byte[] b = await SIM.Tanya(SIM.Perintah_modbus_data(slave, SIM.Baca_SRAM, perintah, 0, 0, 0), 5);
            if (b.Length == 5) b = b.Concat(await SIM.Terima(64 * b[4])).ToArray();
            return SIM.Paket_SRAM_utuh(b, slave, perintah) ? b : null;
        }
        #endregion

        /// <summary>
        /// The Modbus CRC-16 of the data, low byte first.
        /// </summary>
        public static void GetCRC(byte[] data, ref byte[] crc2)
        {
            ushort crc = SIM.ComputeCrc(data);
            crc2[0] = (byte)crc;
            crc2[1] = (byte)(crc >> 8);
        }

        /// <summary>
        /// Gives a one-shot its slot in the PinState area: slot n is bit n%8 of byte PinState + n/8.
        /// </summary>
        public static void Pemberian_Alamat_SRAM(int nomor, ref IOneState obj)
        {
            obj.Alamat_pinstate_pada_SRAM = PetaMemori.PinState + nomor / 8;
            obj.bit_posisi_pinstate = (byte)(nomor % 8);
        }

        #region Validasi
        public static bool validasi_integer_symbol(string sumber)
        {
            return validasi_register_I(sumber, "I");
        }

        /// <summary>
        /// True for "P.n" with the given prefix P and n a number from 1.
        /// </summary>
        public static bool validasi_register_I(string sumber, string awalan)
        {
            if (string.IsNullOrEmpty(sumber)) return false;
            string[] s = sumber.Split('.');
            return s.Length == 2 && s[0] == awalan && int.TryParse(s[1], out int n) && n >= 1;
        }

        /// <summary>
        /// The number of a register symbol: "I.5" gives 5.
        /// </summary>
        public static int ambil_pointer_register_2(string sumber)
        {
            return int.Parse(sumber.Split('.')[1]);
        }

        /// <summary>
        /// An error code naming the instruction and its rung, such as "TON-3".
        /// </summary>
        public static string kode_kesalahan(int nomor, object obj)
        {
            Ikomponen k = obj as Ikomponen;
            string tangga = k != null && k.TanggaOrtu != null ? k.TanggaOrtu.No_tangga : "?";
            return (k != null ? k.Jenis : "?") + "-" + tangga + "-" + nomor;
        }

        public static TitikKesalahan ada_kesalahan(string kode, string keterangan, object obj)
        {
            Ikomponen k = obj as Ikomponen;
            string tempat = k != null && k.TanggaOrtu != null ? " (" + k.TanggaOrtu.Diagram_tangga?.Judul + ", tangga " + k.TanggaOrtu.No_tangga + ")" : "";
            return new TitikKesalahan { Kode = kode, Keterangan = (k != null ? k.Jenis + ": " : "") + keterangan + tempat, Object_Kesalahan = obj };
        }
        #endregion
    }
}
