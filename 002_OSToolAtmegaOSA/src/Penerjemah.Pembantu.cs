/*
 * Holds the translator's shared static state and the text parsers the checkers build on. These
 * cover label, directive and mnemonic recognition, name validation, register and number parsing
 * through the .DEF and .EQU dictionaries, and bit-field helpers for opcodes. The dictionaries are
 * static fields, so every checker and directive sees the same names.
 */
using System;
using System.Collections.Generic;

namespace OSTool.Atmega.OSA
{
    public partial class Penerjemah
    {
        #region variabel_global
        public static int PC;
        public static Dictionary<string, int> KamusEQU = new Dictionary<string, int>();
        public static Dictionary<string, int> KamusDEF = new Dictionary<string, int>();
        public static List<string> ValidInstruction = new List<string>();
        /// <summary>
        /// This is a stack, so Rakit reverses it to print the errors in the order they were pushed.
        /// </summary>
        public static Stack<string> Daftar_Error = new Stack<string>();
        public static Stack<string> Daftar_Warning = new Stack<string>();
        #endregion variabel_global

        /// <summary>
        /// "NAMA:" menjadi "NAMA"; kata lain menjadi string.Empty.
        /// </summary>
        public static string Cari_Label(string kata_pertama)
        {
            // "LOOP:" gives "LOOP". "loop:" gives string.Empty because only upper-case letters are
            // allowed, and a bare ":" fails because the name is empty.
            if (kata_pertama.EndsWith(":") && Nama_Valid(kata_pertama.Substring(0, kata_pertama.Length - 1)))
            {
                return kata_pertama.Substring(0, kata_pertama.Length - 1);
            }
            return string.Empty;
        }

        public static DIRECTIVE cari_DIRECTIVE(string kata)
        {
            // Only exact upper-case text matches; ".org" gives LAIN.
            switch (kata)
            {
                case ".DEF": return DIRECTIVE.DEF;
                case ".EQU": return DIRECTIVE.EQU;
                case ".ORG": return DIRECTIVE.ORG;
                default: return DIRECTIVE.LAIN;
            }
        }

        public static INSTRUKSI cari_INSTRUKSI(string kata)
        {
            if (Enum.IsDefined(typeof(INSTRUKSI), kata))
            {
                return (INSTRUKSI)Enum.Parse(typeof(INSTRUKSI), kata);
            }
            return INSTRUKSI.LAIN;
        }

        /// <summary>
        /// Nama label, .DEF dan .EQU: huruf atau '_' lalu huruf, angka atau '_'.
        /// </summary>
        public static bool Nama_Valid(string nama)
        {
            // After the digit test on the first character, every character must be A-Z, 0-9 or
            // '_'. So "_X1" passes, while "1X" and "Lp" fail.
            if (nama == string.Empty || char.IsDigit(nama[0]))
            {
                return false;
            }
            foreach (char c in nama)
            {
                if (!(c >= 'A' && c <= 'Z') && !(c >= '0' && c <= '9') && c != '_')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// R0..R31 atau nama dari .DEF.
        /// </summary>
        public static bool Ambil_Register(string teks, out int reg)
        {
            // A .DEF name takes priority over R notation. Because Nama_Valid accepts "R5", a .DEF
            // named "R5" changes what "R5" means everywhere.
            if (KamusDEF.TryGetValue(teks, out reg))
            {
                return true;
            }
            // TryGetValue set reg to 0 on a miss; -1 marks the early failures.
            reg = -1;
            // Two or three characters allow only R0 through R99. "R05" parses to 5, "R32" parses
            // but fails the final test, and "R031" is too long.
            if (teks.Length < 2 || teks.Length > 3 || teks[0] != 'R')
            {
                return false;
            }
            foreach (char c in teks.Substring(1))
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            reg = int.Parse(teks.Substring(1));
            return reg <= 31;
        }

        /// <summary>
        /// Desimal, 0X.., $.., 0B.. atau nama dari .EQU.
        /// </summary>
        public static bool Ambil_Angka(string teks, out int nilai)
        {
            if (KamusEQU.TryGetValue(teks, out nilai))
            {
                return true;
            }
            int basis = 10;
            string digit = teks;
            // The prefix chooses the base: "0X1F" and "$1F" both give 31, "0B101" gives 5, and
            // anything else is decimal. The digit table is upper case, so "0x1f" fails.
            if (teks.StartsWith("0X") || teks.StartsWith("$"))
            {
                basis = 16;
                digit = teks.Substring(teks[0] == '$' ? 1 : 2);
            }
            else if (teks.StartsWith("0B"))
            {
                basis = 2;
                digit = teks.Substring(2);
            }
            long hasil = 0;
            foreach (char c in digit)
            {
                int n = "0123456789ABCDEF".IndexOf(c);
                // The total is kept in a long and checked after every digit, so a value above
                // int.MaxValue fails at once. A '-' is not in the table, so negative numbers are
                // rejected.
                hasil = hasil * basis + n;
                if (n < 0 || n >= basis || hasil > int.MaxValue)
                {
                    return false;
                }
            }
            nilai = (int)hasil;
            // A bare prefix such as "0X" or "$", or empty text, leaves no digits and returns false
            // with nilai at 0.
            return digit != string.Empty;
        }

        // Medan Rd di bit 4..8.
        public static int destRindex(int reg, int min, int max)
        {
            // Out-of-range registers are clamped, not rejected. destRindex(17, 16, 31) gives 17 <<
            // 4 = 0x110, and 40 becomes 31.
            return constValue(reg, min, max) << 4;
        }

        // Medan Rr: bit 4 ke bit 9, bit 0..3 tetap.
        public static int srcRindex(int reg, int min, int max)
        {
            int r = constValue(reg, min, max);
            // For R26 = 0b11010: (0x10) << 5 = 0x200 and 0x0A stays, giving 0x20A.
            return ((r & 0x10) << 5) | (r & 0x0F);
        }

        public static int constValue(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        // Komplemen dua, dipotong menjadi sejumlah bit.
        public static int fitTwoC(int value, int bits)
        {
            // Keeps the low bits, so a negative offset wraps into the field: fitTwoC(-2, 7) =
            // 0x7E.
            return value & ((1 << bits) - 1);
        }
    }
}
