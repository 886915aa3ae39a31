/*
 * Assembles the file named by the first argument. It marks labels, then runs the check and
 * translate stages in order; the || stops at the first stage that returns true. On failure it
 * prints the errors, oldest first, and exits with 1. Otherwise it prints address, code and text
 * for each line with code, then ValidInstruction, and exits with 0.
 */
using System;
using System.IO;
using System.Linq;
using OSTool.Atmega.OSA;

namespace Rakit
{
    // Merakit satu berkas .asm: mencetak alamat, kode dan teks tiap baris, atau daftar kesalahan.
    class Program
    {
        static int Main(string[] args)
        {
            // Turning "\r\n" into "\n" first stops Windows line endings from being doubled when
            // "\n" is expanded to Environment.NewLine.
            Penerjemah.Inisialisasi(File.ReadAllText(args[0]).Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
            Penerjemah.Tandai_label(ref Penerjemah.RawDataPerbaris);
            bool gagal = Penerjemah.Ada_Kesalahan_Tahap_Satu(ref Penerjemah.RawDataPerbaris)
                || Penerjemah.Ada_Kesalahan_Tahap_Dua(ref Penerjemah.RawDataPerbaris)
                || Penerjemah.TandaiInstruksi(ref Penerjemah.RawDataPerbaris)
                || Penerjemah.Jalankan(ref Penerjemah.RawDataPerbaris);
            if (gagal)
            {
                foreach (string kesalahan in Penerjemah.Daftar_Error.Reverse())
                {
                    Console.WriteLine(kesalahan);
                }
                return 1;
            }
            foreach (AsmBaris baris in Penerjemah.RawDataPerbaris.Where(b => b.HexCode != null))
            {
                Console.WriteLine("{0:X4}  {1,-8}  {2}", baris.ProgramCounter, baris.HexCode, baris.Text);
            }
            Console.WriteLine(string.Join(" ", Penerjemah.ValidInstruction));
            return 0;
        }
    }
}
