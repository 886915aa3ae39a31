/*
 * Tests the built-in AVR assembler, Penerjemah, against avra. Both assemble each program, and
 * every line's program counter, hex code and byte count, plus the whole word list, must match
 * avra's flash image. Error cases must be refused by avra too and give exactly the listed
 * messages. Rakit runs the assembler's passes in order on shared static state, and Avra turns
 * avra's Intel HEX output into one hex string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OSTool.Atmega.OSA;
using Xunit;

namespace JaldeNor.Tests
{
    // Penerjemah keeps its state in static fields, so these tests run one after another.
    public class PenerjemahTests
    {
        /// <summary>
        /// Lines are rejoined with Environment.NewLine after a trailing carriage return is dropped,
        /// so verbatim test text splits the same way on any platform.
        /// </summary>
        static string Sumber(string teks) => string.Join(Environment.NewLine, teks.Split('\n').Select(b => b.TrimEnd('\r')));

        static bool Rakit(string sumber)
        {
            Penerjemah.Inisialisasi(sumber);
            Penerjemah.Tandai_label(ref Penerjemah.RawDataPerbaris);
            // The || chain stops at the first pass that reports failure, so later passes never run
            // on rejected input; true means an error was found.
            return Penerjemah.Ada_Kesalahan_Tahap_Satu(ref Penerjemah.RawDataPerbaris)
                || Penerjemah.Ada_Kesalahan_Tahap_Dua(ref Penerjemah.RawDataPerbaris)
                || Penerjemah.TandaiInstruksi(ref Penerjemah.RawDataPerbaris)
                || Penerjemah.Jalankan(ref Penerjemah.RawDataPerbaris);
        }

        // The flash image avra makes of the source, as hex text in byte order, or null when avra refuses it.
        static string Avra(string sumber)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // avra gets a .DEVICE line for ATmega128 and Unix line ends; the source given to
                // Penerjemah has no device line.
                File.WriteAllText(Path.Combine(dir, "uji.asm"), ".DEVICE ATmega128\n" + sumber.Replace(Environment.NewLine, "\n") + "\n");
                var info = new ProcessStartInfo("avra", "-fI -o uji.hex uji.asm")
                { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var p = Process.Start(info))
                {
                    p.StandardOutput.ReadToEnd();
                    p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0) return null;
                }
                var gambar = new SortedDictionary<int, string>();
                // Only data records (type 00) are read; each gives its byte count in characters
                // 1–2 and its address in 3–6, and its bytes are stored by address.
                foreach (string rekaman in File.ReadAllLines(Path.Combine(dir, "uji.hex")).Where(r => r.Substring(7, 2) == "00"))
                {
                    int alamat = Convert.ToInt32(rekaman.Substring(3, 4), 16);
                    int jumlah = Convert.ToInt32(rekaman.Substring(1, 2), 16);
                    for (int i = 0; i < jumlah; i++) gambar[alamat + i] = rekaman.Substring(9 + 2 * i, 2);
                }
                // The image must have no gaps, highest address equal to count minus one, so the
                // joined values are the bytes from address 0 in order.
                Assert.Equal(gambar.Count - 1, gambar.Keys.Last());
                return string.Concat(gambar.Values);
            }
            finally { Directory.Delete(dir, true); }
        }

        // Every line's code at its address and the word list must match avra's image.
        static void SamaDenganAvra(string teks)
        {
            string sumber = Sumber(teks);
            string avra = Avra(sumber);
            Assert.NotNull(avra);
            bool gagal = Rakit(sumber);
            Assert.Empty(Penerjemah.Daftar_Error);
            Assert.False(gagal);
            var baris = Penerjemah.RawDataPerbaris.Where(b => b.HexCode != null).ToList();
            // Each line is compared as one string of text, counter, hex and size, so a mismatch
            // names the line. ProgramCounter counts 16-bit words of four hex digits, hence
            // ProgramCounter * 4 as the offset into avra's image.
            Assert.Equal(
                baris.Select(b => b.Text + " @" + b.ProgramCounter + " " + Potong(avra, b.ProgramCounter * 4, b.HexCode.Length) + " " + b.HexCode.Length / 2),
                baris.Select(b => b.Text + " @" + b.ProgramCounter + " " + b.HexCode + " " + b.JumlahByteHexCode));
            Assert.Equal(Enumerable.Range(0, avra.Length / 4).Select(i => avra.Substring(i * 4, 4)), Penerjemah.ValidInstruction);
        }

        /// <summary>
        /// Returns a marker instead of throwing when a line's code would run past the end of avra's
        /// image.
        /// </summary>
        static string Potong(string s, int awal, int panjang) => awal + panjang <= s.Length ? s.Substring(awal, panjang) : "(di luar)";

        [Fact]
        public void Aritmetika()
        {
            SamaDenganAvra(@"add r1,r2
adc r31,r16
adiw r25:r24,63
adiw r26,1
sub r0,r31
subi r17,200
sbc r3,r20
sbci r30,1
sbiw r31:r30,17
inc r5
dec r18
neg r9
mul r1,r30
muls r16,r31
mulsu r23,r16
fmul r17,r18
fmuls r19,r20
fmulsu r21,r22
cp r1,r17
cpc r20,r2
cpi r31,0x80
cpse r7,r8");
        }

        [Fact]
        public void Logika()
        {
            SamaDenganAvra(@"and r1,r18
andi r20,0x0f
or r17,r3
ori r16,$f0
eor r31,r30
com r4
tst r22
clr r19
ser r25
cbr r18,0b1010
sbr r29,0x81
lsl r6
lsr r27
rol r2
ror r26
asr r15
swap r24");
        }

        [Fact]
        public void Lompat_dan_cabang()
        {
            // Labels used both before and after their definition, and akhir alone on its line
            // sharing reti's address, test backward and forward references.
            SamaDenganAvra(@"awal: nop
call sub1
brcc awal
brcs akhir
breq awal
brne akhir
brge awal
brlt akhir
brhc awal
brhs akhir
brid awal
brie akhir
brlo awal
brsh akhir
brmi awal
brpl akhir
brtc awal
brts akhir
brvc awal
brvs akhir
brbs 1,awal
brbc 7,akhir
jmp akhir
lds r16,0x0100
sts 0x0200,r16
sub1: rcall awal
ijmp
icall
ret
akhir:
reti
rjmp awal");
        }

        [Fact]
        public void Operasi_bit()
        {
            SamaDenganAvra(@"sbi 0x1b,7
cbi 31,0
sbic 5,3
sbis 0x10,6
sbrc r1,0
sbrs r31,7
bst r16,2
bld r0,5
bset 6
bclr 7
sec
clc
seh
clh
sei
cli
sen
cln
ses
cls
set
clt
sev
clv
clz
nop
sleep
wdr
break");
        }

        [Fact]
        public void Muat_dan_simpan()
        {
            SamaDenganAvra(@"ld r0,x
ld r1,x+
ld r2,-x
ld r3,y
ld r4,y+
ld r5,-y
ld r6,z
ld r7,z+
ld r8,-z
ldd r9,y+1
ldd r10,z+63
st x,r11
st x+,r12
st -x,r13
st y,r14
st y+,r15
st -y,r16
st z,r17
st z+,r18
st -z,r19
std y+62,r20
std z+9,r21
lds r22,0xffff
sts 0x0060,r23
lpm r24,z
lpm r25,z+
in r26,0x3f
out 0x3e,r27
push r28
pop r29
mov r30,r1
movw r1:r0,r31:r30
movw r16,r18");
        }

        [Fact]
        public void DEF_dan_EQU()
        {
            // Names from .def and .equ must resolve wherever a register, address or bit number is
            // expected, including the pair zh:zl in adiw.
            SamaDenganAvra(@".def ac1 = r16
.def zl = r30
.def zh = r31
.equ awal_sram = 0x0100
.equ bit_ku = 5
.equ port = $3f
ldi ac1,bit_ku
lds ac1,awal_sram
sbrs ac1,bit_ku
out port,ac1
adiw zh:zl,bit_ku
ld ac1,z");
        }

        // Each case takes its own path to an error, which avra reports as well.
        [Theory]
        [InlineData("nop\nfoo r1,r2", "2: Kode tidak dikenali --> Baris Nomor:2 FOO R1,R2")]
        [InlineData("add r1,q2", "1: ADD  Register tidak dikenali: Q2")]
        [InlineData("ldi r5,1\nandi r4,255", "1: LDI  Register diluar batas (R16 s/d R31)\n2: ANDI  Register diluar batas (R16 s/d R31)")]
        [InlineData("nop\nadiw r24,64", "2: ADIW  Data diluar batas (0 s/d 63)")]
        [InlineData("movw r1,r2", "1: MOVW  Pasangan register salah: R1")]
        [InlineData("ld r1,y+1", "1: LD  Harus X, Y atau Z (dengan + atau -): Y+1")]
        [InlineData("rjmp tidak_ada", "1: RJMP  Label tidak ditemukan: TIDAK_ADA")]
        [InlineData(".def ac1 = 5", "1: Register tidak dikenali: 5")]
        [InlineData(".equ x = r16", "1: Data tidak dikenali: R16")]
        [InlineData(".org awal", "1: Data tidak dikenali: AWAL")]
        public void Kesalahan(string teks, string pesan)
        {
            string sumber = Sumber(teks);
            Assert.Null(Avra(sumber));
            Assert.True(Rakit(sumber));
            // Daftar_Error comes out in line order only after Reverse; each message is prefixed by
            // its source line number.
            Assert.Equal(pesan.Split('\n'), Penerjemah.Daftar_Error.Reverse());
        }

        // RJMP and RCALL reach 2047 words forward, a conditional branch 63.
        [Fact]
        public void Lompatan_terlalu_jauh()
        {
            string nop(int n) => string.Concat(Enumerable.Repeat(Environment.NewLine + "nop", n));
            string sumber = "rjmp jauh1" + Environment.NewLine + "rcall jauh2" + nop(2047) + Environment.NewLine + "jauh1: nop"
                + Environment.NewLine + "jauh2: brne dekat" + nop(64) + Environment.NewLine + "dekat: nop";
            Assert.Null(Avra(sumber));
            Assert.True(Rakit(sumber));
            Assert.Equal(new[] { "1: RJMP  Data diluar batas (-2K s/d +2K)", "2: RCALL  Data diluar batas (-2K s/d +2K)",
                "2051: BRNE  Data diluar batas (-64 s/d +63)" }, Penerjemah.Daftar_Error.Reverse());
        }
    }
}
