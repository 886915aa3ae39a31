/*
 * Builds one operand checker per instruction format from small parser functions. Register, Angka
 * and Pasangan return range-checked parsers; Penunjuk and Geser return partial opcodes for pointer
 * forms; Alamat_Label turns a label into its program counter. Satu_Operand and Dua_Operand split
 * the text on commas, run the parsers in order and stop at the first error. The result holds the
 * message (string.Empty on success) and two values; with one operand, both values are the same.
 */
using System;
using System.Collections.Generic;

namespace OSTool.Atmega.OSA
{
    /// <summary>
    /// Pemeriksa operand untuk Jalankan. Item1 berisi pesan kesalahan (string.Empty bila benar),
    /// Item2 dan Item3 nilai operand menurut urutan yang dibaca pemanggilnya.
    /// </summary>
    public partial class Penerjemah
    {
        /// <summary>
        /// Only empty text passes. Any text, including a single space, gives the error.
        /// </summary>
        public static (string, int, int) Cek_Kosong(string data) => (data == string.Empty ? string.Empty : "Tidak perlu operand", 0, 0);
        public static (string, int, int) Cek_Rd_Rr(string data) => Dua_Operand(data, Register(0, 31), Register(0, 31));
        public static (string, int, int) Cek_Rd031_Rr031(string data) => Dua_Operand(data, Register(0, 31), Register(0, 31));
        public static (string, int, int) Cek_Rd1631_Rr1631(string data) => Dua_Operand(data, Register(16, 31), Register(16, 31));
        public static (string, int, int) Cek_Rd1623_Rr1623(string data) => Dua_Operand(data, Register(16, 23), Register(16, 23));
        public static (string, int, int) Cek_Rd(string data) => Satu_Operand(data, Register(0, 31));
        public static (string, int, int) Cek_Rd031(string data) => Satu_Operand(data, Register(0, 31));
        public static (string, int, int) Cek_Rd1631(string data) => Satu_Operand(data, Register(16, 31));
        public static (string, int, int) Cek_Rd1631_K0255(string data) => Dua_Operand(data, Register(16, 31), Angka(0, 255));
        /// <summary>
        /// The pair's low register must be even and between 24 and 30. For example "R25:R24,5"
        /// gives (string.Empty, 24, 5), while "R23:R22,1" fails the range check.
        /// </summary>
        public static (string, int, int) Cek_Rd_Rd_K(string data) => Dua_Operand(data, Pasangan(24, 30), Angka(0, 63));
        public static (string, int, int) Cek_Rd_Rd_Rs_Rs(string data) => Dua_Operand(data, Pasangan(0, 30), Pasangan(0, 30));
        /// <summary>
        /// The only upper bound checked is int.MaxValue; fitting the value into an opcode field is
        /// left to the caller.
        /// </summary>
        public static (string, int, int) Cek_K(string data) => Satu_Operand(data, Angka(0, int.MaxValue));
        public static (string, int, int) Cek_b07(string data) => Satu_Operand(data, Angka(0, 7));
        public static (string, int, int) Cek_Rd031_b07(string data) => Dua_Operand(data, Register(0, 31), Angka(0, 7));
        public static (string, int, int) Cek_K031_b07(string data) => Dua_Operand(data, Angka(0, 31), Angka(0, 7));
        /// <summary>
        /// The operand must be a label that some line carries; a plain number is not accepted here.
        /// </summary>
        public static (string, int, int) Cek_Label(string data) => Satu_Operand(data, Alamat_Label);
        public static (string, int, int) Cek_b07_Label(string data) => Dua_Operand(data, Angka(0, 7), Alamat_Label);
        public static (string, int, int) Cek_Rd031_K063(string data) => Dua_Operand(data, Register(0, 31), Angka(0, 63));
        public static (string, int, int) Cek_K063_Rd031(string data) => Dua_Operand(data, Angka(0, 63), Register(0, 31));
        public static (string, int, int) Cek_Rd031_K065535(string data) => Dua_Operand(data, Register(0, 31), Angka(0, 65535));
        public static (string, int, int) Cek_Rd031_XYZ(string data) => Dua_Operand(data, Register(0, 31), Penunjuk);
        public static (string, int, int) Cek_Rd031_YZ_Q(string data) => Dua_Operand(data, Register(0, 31), Geser);
        /// <summary>
        /// Item2 is 0 for "Z" and 1 for "Z+". "-Z" and every other pointer form is rejected.
        /// </summary>
        public static (string, int, int) Cek_Rd031_Z(string data) => Dua_Operand(data, Register(0, 31), t => t == "Z" ? (string.Empty, 0) : t == "Z+" ? (string.Empty, 1) : ("Harus Z atau Z+: " + t, 0));
        // STS, ST dan STD membaca register di Item2, alamat atau penunjuk di Item3.
        public static (string, int, int) Cek_K065535_Rd031(string data) => Tukar(Dua_Operand(data, Angka(0, 65535), Register(0, 31)));
        public static (string, int, int) Cek_XYZ_Rd031(string data) => Tukar(Dua_Operand(data, Penunjuk, Register(0, 31)));
        public static (string, int, int) Cek_YZ_Q_Rd031(string data) => Tukar(Dua_Operand(data, Geser, Register(0, 31)));

        static (string, int, int) Satu_Operand(string data, Func<string, (string, int)> cek)
        {
            // A comma anywhere, even a trailing one, counts as more than one operand.
            if (data == string.Empty || data.Contains(","))
            {
                return ("Jumlah operand harus 1", 0, 0);
            }
            var a = cek(data);
            // The single value goes into both Item2 and Item3, so a caller may read either.
            return (a.Item1, a.Item2, a.Item2);
        }

        static (string, int, int) Dua_Operand(string data, Func<string, (string, int)> cek1, Func<string, (string, int)> cek2)
        {
            // Parts are not trimmed, so "R1, R2" passes " R2" to the second parser, and
            // Ambil_Register rejects it because it does not start with 'R'.
            string[] op = data.Split(',');
            if (op.Length != 2)
            {
                return ("Jumlah operand harus 2", 0, 0);
            }
            var a = cek1(op[0]);
            if (a.Item1 != string.Empty)
            {
                // Once the first operand fails, the second is never checked, so only the first
                // error is reported.
                return (a.Item1, 0, 0);
            }
            var b = cek2(op[1]);
            return (b.Item1, a.Item2, b.Item2);
        }

        /// <summary>
        /// For example "0X1000,R5" checked as address then register gives (string.Empty, 4096, 5);
        /// after the swap it is (string.Empty, 5, 4096).
        /// </summary>
        static (string, int, int) Tukar((string, int, int) ada) => (ada.Item1, ada.Item3, ada.Item2);

        /// <summary>
        /// Returns a closure so each format fixes its own range. A .DEF name is resolved to its
        /// number before the range test, so R10 against Register(16, 31) gives "Register diluar
        /// batas (R16 s/d R31)".
        /// </summary>
        static Func<string, (string, int)> Register(int min, int max) => teks =>
        {
            if (!Ambil_Register(teks, out int reg))
            {
                return ("Register tidak dikenali: " + teks, 0);
            }
            if (reg < min || reg > max)
            {
                return ("Register diluar batas (R" + min + " s/d R" + max + ")", 0);
            }
            return (string.Empty, reg);
        };

        /// <summary>
        /// The range test runs on the parsed value, so "0X100" against Angka(0, 255) fails because
        /// 256 &gt; 255.
        /// </summary>
        static Func<string, (string, int)> Angka(int min, int max) => teks =>
        {
            if (!Ambil_Angka(teks, out int nilai))
            {
                return ("Data tidak dikenali: " + teks, 0);
            }
            if (nilai < min || nilai > max)
            {
                return ("Data diluar batas (" + min + " s/d " + max + ")", 0);
            }
            return (string.Empty, nilai);
        };

        // "R25:R24" atau "R24": register bawah yang genap.
        static Func<string, (string, int)> Pasangan(int min, int max) => teks =>
        {
            // Only the last part is range-checked and returned. For "R25:R24" the parts are "R25"
            // and "R24"; 24 is even and 25 is 24 + 1, so the result is 24. "R24" on its own is
            // also accepted.
            string[] bagian = teks.Split(':');
            var bawah = Register(min, max)(bagian[bagian.Length - 1]);
            if (bawah.Item1 != string.Empty)
            {
                return bawah;
            }
            // Rejects an odd low register ("R24:R25"), more than one ':', and a high part that is
            // not exactly one above the low register ("R27:R24").
            if (bawah.Item2 % 2 != 0 || bagian.Length > 2
                || (bagian.Length == 2 && !(Ambil_Register(bagian[0], out int atas) && atas == bawah.Item2 + 1)))
            {
                return ("Pasangan register salah: " + teks, 0);
            }
            return bawah;
        };

        static (string, int) Alamat_Label(string teks)
        {
            // Searches in line order and compares case-sensitively, so if two lines carry the same
            // label, the first one wins.
            foreach (AsmBaris baris in RawDataPerbaris)
            {
                if (baris.Label == teks)
                {
                    return (string.Empty, baris.ProgramCounter);
                }
            }
            return ("Label tidak ditemukan: " + teks, 0);
        }

        // Kode LD tanpa Rd; ST menambah 0x0200.
        static readonly Dictionary<string, int> KodePenunjuk = new Dictionary<string, int>
        {
            { "X", 0x900C }, { "X+", 0x900D }, { "-X", 0x900E },
            { "Y", 0x8008 }, { "Y+", 0x9009 }, { "-Y", 0x900A },
            { "Z", 0x8000 }, { "Z+", 0x9001 }, { "-Z", 0x9002 }
        };

        /// <summary>
        /// The lookup is exact: "x", "X +" or "Y+1" are not keys here. Displacement forms go
        /// through Geser instead.
        /// </summary>
        static (string, int) Penunjuk(string teks)
        {
            if (!KodePenunjuk.TryGetValue(teks, out int kode))
            {
                return ("Harus X, Y atau Z (dengan + atau -): " + teks, 0);
            }
            return (string.Empty, kode);
        }

        // "Y+q" / "Z+q": kode LDD tanpa Rd; STD menambah 0x0200.
        static (string, int) Geser(string teks)
        {
            // At least one character must follow "Y+" or "Z+", so "Y+" alone fails, and so does
            // "X+1".
            if (teks.Length < 3 || (teks[0] != 'Y' && teks[0] != 'Z') || teks[1] != '+')
            {
                return ("Harus Y+q atau Z+q: " + teks, 0);
            }
            var q = Angka(0, 63)(teks.Substring(2));
            if (q.Item1 != string.Empty)
            {
                return q;
            }
            int k = q.Item2;
            // Spreads q over the displacement bits: bit 5 goes to bit 13, bits 3 and 4 go to bits
            // 10 and 11, and bits 0 to 2 stay; Y sets bit 3. For "Y+10": k = 0b001010, (k & 0x18)
            // << 7 = 0x400, k & 7 = 2, so 0x8000 | 0x400 | 2 | 0x08 = 0x840A.
            return (string.Empty, 0x8000 | (k & 0x20) << 8 | (k & 0x18) << 7 | (k & 0x07) | (teks[0] == 'Y' ? 0x08 : 0));
        }
    }
}
