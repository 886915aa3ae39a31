/*
 * Builds AVR assembly text that samples eight input pins into the eight bits of register ac1 and
 * stores that byte at the PetaMemori.Switch location; ScanIO2 and ScanIO_PLC_NANO_V5 differ only
 * in which pins feed which bit and in polarity. Each input with a nonzero Project.InputFilterN
 * gets a debounce block. The block compares the pin with its last raw sample in S1_8_bit_status.
 * It restarts that input's AntiBouncing counter on any change and adds Selisih_10ms each scan
 * until the counter reaches the filter value; only then does it set the input's bit in
 * S1_8_count_status and copy the pin into ac1. Inputs with a zero filter copy the pin into ac1 on
 * every scan.
 */
using System.Collections.Generic;
using OTSMVVM;

namespace JaldeNor
{
    public static partial class AVR_CODE
     {
         /// <summary>
         /// Emits the scan routine for this pin layout: input 1 is pinb bit 5, inputs 2 to 4 are
         /// pinc bits 0 to 2, inputs 5 to 7 are pinb bits 4, 3 and 2, and input 8 is pind bit 2.
         /// Each ac1 bit is set when its pin reads high. The eight blocks always appear in input
         /// order, each touching only its own bit of ac1 and of the two status bytes.
         /// </summary>
         public static string ScanIO2()
         {
             // str starts with the sequence for PetaMemori.Switch and ac1. Blocks only ever set or
             // clear one bit of ac1, so any input that is still settling leaves its bit as this
             // opening sequence left it.
             string str = Baca_SRAM_menuju_Register(PetaMemori.Switch, "ac1");
             List<string> s = new List<string>();
             // The filter value is tested at generation time, so the emitted code holds either the
             // debounce block or the plain copy for this input, never both.
             if (Project.InputFilter1 != 0)
             {
                 // ax3 keeps the raw port byte for the later bit update, because ax1 is shifted
                 // and XORed in place.
                 s.Add("in ax1,pinb;");
                 s.Add("mov ax3,ax1;");
                 // Bit 0 of S1_8_bit_status holds input 1's raw sample from the previous scan.
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 // Five right shifts move pinb bit 5 down to bit 0, so it lines up with input 1's
                 // bit in S1_8_bit_status for the XOR.
                 s.Add(@"lsr ax1;");
                 s.Add(@"lsr ax1;");
                 s.Add(@"lsr ax1;");
                 s.Add(@"lsr ax1;");
                 s.Add(@"lsr ax1;");
                 // After the XOR, bit 0 of ax1 is 1 only when the pin differs from the stored
                 // sample. Example: stored 0 and pin now high gives 1; stored 1 and pin still high
                 // gives 0. The other bits of ax1 are ignored.
                 s.Add(@"eor ax1,ax2;");
                 // The sbrs/cbr and sbrc/sbr pair copies ax3 bit 5, the current pin, into bit 0 of
                 // ax2. The other seven inputs' stored samples are written back unchanged.
                 s.Add(@"sbrs ax3,5;");
                 s.Add(@"cbr ax2,1;");
                 s.Add(@"sbrc ax3,5;");
                 s.Add(@"sbr ax2,1;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 // sbrs skips the rjmp when bit 0 is set, so only a detected change falls through
                 // into the reset below.
                 s.Add(@"sbrs ax1,0;");
                 s.Add(@"rjmp S1_tidak_ada_perbedaan");
                 // On a change, input 1's settled flag is cleared and AntiBouncing1 is zeroed. Any
                 // edge, including bounce partway through a count, therefore restarts the timing
                 // from zero.
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 1;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing1,reg_zero");
                 s.Add(@"S1_tidak_ada_perbedaan:");
                 // Once bit 0 of S1_8_count_status is set, the input is settled and the whole
                 // counting part is skipped. The counter stays put until the next change instead
                 // of growing and wrapping.
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,0;");
                 s.Add(@"rjmp S1_cekdif_selesai");
                 // The byte at Selisih_10ms is added to the counter on each scan while settling.
                 // This is a plain 8-bit add, so the sum wraps above 255.
                 s.Add(@"lds ax2, AntiBouncing1;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing1,ax2");
                 // The filter value goes into the text as a cpi immediate, and brlo is an unsigned
                 // below-test. Example: with a filter of 5 and Selisih_10ms at 1 on each scan, the
                 // counter reads 1, 2, 3 and 4 and branches away, then at 5 it falls through and
                 // the input settles.
                 s.Add("cpi ax2," + Project.InputFilter1.ToString());
                 s.Add(@"brlo S1_cekdif_selesai");
                 // Setting the settled flag here means the pin is copied into ac1 once per stable
                 // period. From then on it is skipped until a new change clears the flag.
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 1;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // The pin is read again from the port rather than from ax3. Exactly one of sbr or
                 // cbr runs, so bit 0 of ac1 is set when the pin is high and cleared when it is
                 // low.
                 s.Add(@"sbic pinb,5;");
                 s.Add(@"sbr ac1,1;");
                 s.Add(@"sbis pinb,5;");
                 s.Add(@"cbr ac1,1;");
                 // All label names are fixed text, and ScanIO_PLC_NANO_V5 uses the same names.
                 // Putting both methods' output, or one method's output twice, into one assembly
                 // source would define each label twice.
                 s.Add(@"S1_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered path: bit 0 of ac1 follows pinb bit 5 on every scan, with no sample,
                 // flag or counter kept for this input.
                 s.Add(@"sbic pinb,5;");
                 s.Add(@"sbr ac1,1;");
                 s.Add(@"sbis pinb,5;");
                 s.Add(@"cbr ac1,1;");
             }

             // Input 2 reads pinc bit 0. One left shift lines it up with bit 1 of S1_8_bit_status,
             // and mask 2 marks its bit in every status byte and in ac1.
             if (Project.InputFilter2 != 0)
             {
                 s.Add(@"in ax1,pinc;");
                 s.Add(@"mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 // Bit 1 of ax1 now shows a change for input 2. The sample stored in ax2 bit 1
                 // comes from unshifted ax3 bit 0.
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,0;");
                 s.Add(@"cbr ax2,2;");
                 s.Add(@"sbrc ax3,0;");
                 s.Add(@"sbr ax2,2;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 s.Add(@"sbrs ax1,1;");
                 s.Add(@"rjmp S2_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 2;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // AntiBouncing2 belongs to input 2 alone. The inputs share only the two packed
                 // status bytes and Selisih_10ms.
                 s.Add(@"sts AntiBouncing2,reg_zero");
                 s.Add(@"S2_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,1;");
                 s.Add(@"rjmp S2_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing2;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing2,ax2");
                 s.Add("cpi ax2," + Project.InputFilter2.ToString());
                 s.Add(@"brlo S2_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 2;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 1 of ac1 takes pinc bit 0 once input 2 has been steady for the full filter
                 // count.
                 s.Add(@"sbic pinc,0;");
                 s.Add(@"sbr ac1,2;");
                 s.Add(@"sbis pinc,0;");
                 s.Add(@"cbr ac1,2;");
                 s.Add(@"S2_cekdif_selesai:");
             }
             else
             {
                 // With filter 2 at zero, bit 1 of ac1 is a direct copy of pinc bit 0.
                 s.Add(@"sbic pinc,0;");
                 s.Add(@"sbr ac1,2;");
                 s.Add(@"sbis pinc,0;");
                 s.Add(@"cbr ac1,2;");
             }

             // Input 3 reads pinc bit 1. One left shift lines it up with status bit 2, and mask 4
             // is used throughout the block.
             if (Project.InputFilter3 != 0)
             {
                 s.Add(@"in ax1,pinc;");
                 s.Add(@"mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,1;");
                 s.Add(@"cbr ax2,4;");
                 s.Add(@"sbrc ax3,1;");
                 s.Add(@"sbr ax2,4;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 // A set bit 2 of ax1 means input 3 differs from last scan, which sends control
                 // into the reset of AntiBouncing3.
                 s.Add(@"sbrs ax1,2;");
                 s.Add(@"rjmp S3_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 4;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing3,reg_zero");
                 s.Add(@"S3_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,2;");
                 s.Add(@"rjmp S3_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing3;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing3,ax2");
                 // Input 3 settles when AntiBouncing3 is no longer below Project.InputFilter3 by
                 // unsigned compare.
                 s.Add("cpi ax2," + Project.InputFilter3.ToString());
                 s.Add(@"brlo S3_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 4;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sbic pinc,1;");
                 s.Add(@"sbr ac1,4;");
                 s.Add(@"sbis pinc,1;");
                 s.Add(@"cbr ac1,4;");
                 s.Add(@"S3_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 3: bit 2 of ac1 follows pinc bit 1 directly.
                 s.Add(@"sbic pinc,1;");
                 s.Add(@"sbr ac1,4;");
                 s.Add(@"sbis pinc,1;");
                 s.Add(@"cbr ac1,4;");
             }

             // Input 4 reads pinc bit 2. One left shift lines it up with status bit 3, and mask 8
             // is used throughout the block.
             if (Project.InputFilter4 != 0)
             {
                 s.Add(@"in ax1,pinc;");
                 s.Add(@"mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,2;");
                 s.Add(@"cbr ax2,8;");
                 s.Add(@"sbrc ax3,2;");
                 s.Add(@"sbr ax2,8;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 // Bit 3 of the XOR result is the change test for input 4.
                 s.Add(@"sbrs ax1,3;");
                 s.Add(@"rjmp S4_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 8;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing4,reg_zero");
                 s.Add(@"S4_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,3;");
                 s.Add(@"rjmp S4_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing4;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing4,ax2");
                 // Project.InputFilter4 sets how much accumulated Selisih_10ms input 4 needs
                 // before its new level is accepted.
                 s.Add("cpi ax2," + Project.InputFilter4.ToString());
                 s.Add(@"brlo S4_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 8;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sbic pinc,2");
                 s.Add(@"sbr ac1,8");
                 s.Add(@"sbis pinc,2");
                 s.Add(@"cbr ac1,8");
                 s.Add(@"S4_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 4: bit 3 of ac1 follows pinc bit 2 on every scan.
                 s.Add(@"sbic pinc,2");
                 s.Add(@"sbr ac1,8");
                 s.Add(@"sbis pinc,2");
                 s.Add(@"cbr ac1,8");
             }

             // Input 5 reads pinb bit 4, which already sits at status bit 4, so no shift comes
             // before the XOR. Mask 16 is used throughout the block.
             if (Project.InputFilter5 != 0)
             {
                 s.Add(@"in ax1,pinb;");
                 s.Add(@"mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");

                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,4;");
                 s.Add(@"cbr ax2,16;");
                 s.Add(@"sbrc ax3,4;");
                 s.Add(@"sbr ax2,16;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 // Bit 4 of ax1 set means input 5 changed since the last scan.
                 s.Add(@"sbrs ax1,4;");
                 s.Add(@"rjmp S5_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 16;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing5,reg_zero");
                 s.Add(@"S5_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,4;");
                 s.Add(@"rjmp S5_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing5;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing5,ax2");
                 s.Add("cpi ax2," + Project.InputFilter5.ToString());
                 s.Add(@"brlo S5_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 16;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 4 of ac1 takes pinb bit 4 once input 5 has settled.
                 s.Add(@"sbic pinb,4;");
                 s.Add(@"sbr ac1,16;");
                 s.Add(@"sbis pinb,4;");
                 s.Add(@"cbr ac1,16;");
                 s.Add(@"S5_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 5: bit 4 of ac1 follows pinb bit 4 directly.
                 s.Add(@"sbic pinb,4;");
                 s.Add(@"sbr ac1,16;");
                 s.Add(@"sbis pinb,4;");
                 s.Add(@"cbr ac1,16;");
             }

             // Input 6 reads pinb bit 3. Two left shifts move it to status bit 5, and mask 32 is
             // used throughout the block.
             if (Project.InputFilter6 != 0)
             {
                 s.Add(@"in ax1,pinb;");
                 s.Add(@"mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,3;");
                 s.Add(@"cbr ax2,32;");
                 s.Add(@"sbrc ax3,3;");
                 s.Add(@"sbr ax2,32;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 // Bit 5 of the XOR result is input 6's change test.
                 s.Add(@"sbrs ax1,5;");
                 s.Add(@"rjmp S6_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 32;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing6,reg_zero");
                 s.Add(@"S6_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,5;");
                 s.Add(@"rjmp S6_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing6;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing6,ax2");
                 s.Add("cpi ax2," + Project.InputFilter6.ToString());
                 s.Add(@"brlo S6_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 32;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 5 of ac1 takes pinb bit 3 once input 6 has settled.
                 s.Add(@"sbic pinb,3;");
                 s.Add(@"sbr ac1,32;");
                 s.Add(@"sbis pinb,3;");
                 s.Add(@"cbr ac1,32;");
                 s.Add(@"S6_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 6: bit 5 of ac1 follows pinb bit 3 directly.
                 s.Add(@"sbic pinb,3;");
                 s.Add(@"sbr ac1,32;");
                 s.Add(@"sbis pinb,3;");
                 s.Add(@"cbr ac1,32;");
             }

             // Input 7 reads pinb bit 2. Four left shifts move it to status bit 6, and mask 64 is
             // used throughout the block.
             if (Project.InputFilter7 != 0)
             {
                 s.Add(@"in ax1,pinb;");
                 s.Add(@"mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,2;");
                 s.Add(@"cbr ax2,64;");
                 s.Add(@"sbrc ax3,2;");
                 s.Add(@"sbr ax2,64;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 // Bit 6 of the XOR result is input 7's change test.
                 s.Add(@"sbrs ax1,6;");
                 s.Add(@"rjmp S7_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 64;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing7,reg_zero");
                 s.Add(@"S7_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,6;");
                 s.Add(@"rjmp S7_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing7;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing7,ax2");
                 s.Add("cpi ax2," + Project.InputFilter7.ToString());
                 s.Add(@"brlo S7_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 64;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 6 of ac1 takes pinb bit 2 once input 7 has settled.
                 s.Add(@"sbic pinb,2;");
                 s.Add(@"sbr ac1,64;");
                 s.Add(@"sbis pinb,2;");
                 s.Add(@"cbr ac1,64;");
                 s.Add(@"S7_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 7: bit 6 of ac1 follows pinb bit 2 directly.
                 s.Add(@"sbic pinb,2;");
                 s.Add(@"sbr ac1,64;");
                 s.Add(@"sbis pinb,2;");
                 s.Add(@"cbr ac1,64;");
             }

             // Input 8 reads pind bit 2 instead of port b or c. Five left shifts move it to status
             // bit 7, and mask 128 is used throughout the block.
             if (Project.InputFilter8 != 0)
             {
                 s.Add(@"in ax1,pind;");
                 s.Add(@"mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,2;");
                 s.Add(@"cbr ax2,128;");
                 s.Add(@"sbrc ax3,2;");
                 s.Add(@"sbr ax2,128;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 // Bit 7 of the XOR result is input 8's change test.
                 s.Add(@"sbrs ax1,7;");
                 s.Add(@"rjmp S8_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 128;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing8,reg_zero");
                 s.Add(@"S8_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,7;");
                 s.Add(@"rjmp S8_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing8;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing8,ax2");
                 s.Add("cpi ax2," + Project.InputFilter8.ToString());
                 s.Add(@"brlo S8_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 128;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 7 of ac1 takes pind bit 2 once input 8 has settled.
                 s.Add(@"sbic pind,2;");
                 s.Add(@"sbr ac1,128;");
                 s.Add(@"sbis pind,2;");
                 s.Add(@"cbr ac1,128;");
                 s.Add(@"S8_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 8: bit 7 of ac1 follows pind bit 2 directly.
                 s.Add(@"sbic pind,2;");
                 s.Add(@"sbr ac1,128;");
                 s.Add(@"sbis pind,2;");
                 s.Add(@"cbr ac1,128;");
             }

             // The text for writing ac1 to PetaMemori.Switch is added after all eight blocks, so
             // the stored byte holds every input's bit from this scan at once.
             s.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch, "ac1"));

             // The list of lines and str, passed by reference, go to code.adds, and whatever str
             // holds afterwards is the method's result.
             code.adds(ref str, s);
             return str;
         }

         /// <summary>
         /// Emits the same debounce scheme for another layout: inputs 1 to 4 are pinc bits 0 to 3
         /// and inputs 5 to 8 are pind bits 2 to 5. The sense is inverted here, so an ac1 bit is
         /// set when its pin reads low.
         /// </summary>
         public static string ScanIO_PLC_NANO_V5()
         {
             string str = Baca_SRAM_menuju_Register(PetaMemori.Switch, "ac1");
             List<string> s = new List<string>();
             // PetaMemori.Switch is written into the lds as its ToString text, which loads ac1
             // from that location before any input block changes single bits of it.
             s.Add(@"lds ac1," + PetaMemori.Switch.ToString());
             // Input 1 reads pinc bit 0, which already sits at status bit 0, so no shift is
             // needed. Inputs 2 to 4 line up with their status bits in the same way.
             if (Project.InputFilter1 != 0)
             {
                 s.Add("in ax1,pinc;");
                 s.Add("mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 // Bit 0 of ax1 becomes 1 only when pinc bit 0 differs from the sample stored last
                 // scan.
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,0;");
                 s.Add(@"cbr ax2,1;");
                 s.Add(@"sbrc ax3,0;");
                 s.Add(@"sbr ax2,1;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 s.Add(@"sbrs ax1,0;");
                 s.Add(@"rjmp S1_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 1;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // A change zeroes AntiBouncing1 and clears the settled flag, the same as in
                 // ScanIO2, so the two layouts debounce in the same way.
                 s.Add(@"sts AntiBouncing1,reg_zero");
                 s.Add(@"S1_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,0;");
                 s.Add(@"rjmp S1_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing1;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing1,ax2");
                 // Example: with a filter of 3 and Selisih_10ms at 2 per scan, the counter reads 2
                 // and branches away, then reads 4, which is not below 3, so the input settles on
                 // the second steady scan.
                 s.Add("cpi ax2," + Project.InputFilter1.ToString());
                 s.Add(@"brlo S1_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 1;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // The pin tests are the reverse of ScanIO2. sbis sets bit 0 of ac1 when pinc bit
                 // 0 is low, and sbic clears it when the pin is high.
                 s.Add(@"sbis pinc,0;");
                 s.Add(@"sbr ac1,1;");
                 s.Add(@"sbic pinc,0;");
                 s.Add(@"cbr ac1,1;");
                 s.Add(@"S1_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 1 keeps the inverted sense: bit 0 of ac1 is set on each scan
                 // where pinc bit 0 reads low.
                 s.Add(@"sbis pinc,0;");
                 s.Add(@"sbr ac1,1;");
                 s.Add(@"sbic pinc,0;");
                 s.Add(@"cbr ac1,1;");
             }


             // Input 2 reads pinc bit 1 against status bit 1, with no shift and mask 2.
             if (Project.InputFilter2 != 0)
             {
                 s.Add("in ax1,pinc;");
                 s.Add("mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,1;");
                 s.Add(@"cbr ax2,2;");
                 s.Add(@"sbrc ax3,1;");
                 s.Add(@"sbr ax2,2;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 s.Add(@"sbrs ax1,1;");
                 s.Add(@"rjmp S2_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 2;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing2,reg_zero");
                 s.Add(@"S2_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,1;");
                 s.Add(@"rjmp S2_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing2;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing2,ax2");
                 s.Add("cpi ax2," + Project.InputFilter2.ToString());
                 s.Add(@"brlo S2_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 2;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 1 of ac1 is set while pinc bit 1 is low once input 2 has settled.
                 s.Add(@"sbis pinc,1;");
                 s.Add(@"sbr ac1,2;");
                 s.Add(@"sbic pinc,1;");
                 s.Add(@"cbr ac1,2;");
                 s.Add(@"S2_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 2: bit 1 of ac1 is the inverse of pinc bit 1 on every scan.
                 s.Add(@"sbis pinc,1;");
                 s.Add(@"sbr ac1,2;");
                 s.Add(@"sbic pinc,1;");
                 s.Add(@"cbr ac1,2;");
             }
             // Input 3 reads pinc bit 2 against status bit 2, with no shift and mask 4.
             if (Project.InputFilter3 != 0)
             {
                 s.Add("in ax1,pinc;");
                 s.Add("mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,2;");
                 s.Add(@"cbr ax2,4;");
                 s.Add(@"sbrc ax3,2;");
                 s.Add(@"sbr ax2,4;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 s.Add(@"sbrs ax1,2;");
                 s.Add(@"rjmp S3_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 4;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing3,reg_zero");
                 s.Add(@"S3_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,2;");
                 s.Add(@"rjmp S3_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing3;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing3,ax2");
                 s.Add("cpi ax2," + Project.InputFilter3.ToString());
                 s.Add(@"brlo S3_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 4;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 2 of ac1 is set while pinc bit 2 is low once input 3 has settled.
                 s.Add(@"sbis pinc,2;");
                 s.Add(@"sbr ac1,4;");
                 s.Add(@"sbic pinc,2;");
                 s.Add(@"cbr ac1,4;");
                 s.Add(@"S3_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 3: bit 2 of ac1 is the inverse of pinc bit 2.
                 s.Add(@"sbis pinc,2;");
                 s.Add(@"sbr ac1,4;");
                 s.Add(@"sbic pinc,2;");
                 s.Add(@"cbr ac1,4;");
             }
             // Input 4 reads pinc bit 3 against status bit 3, with no shift and mask 8.
             if (Project.InputFilter4 != 0)
             {
                 s.Add("in ax1,pinc;");
                 s.Add("mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,3;");
                 s.Add(@"cbr ax2,8;");
                 s.Add(@"sbrc ax3,3;");
                 s.Add(@"sbr ax2,8;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 s.Add(@"sbrs ax1,3;");
                 s.Add(@"rjmp S4_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 8;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing4,reg_zero");
                 s.Add(@"S4_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,3;");
                 s.Add(@"rjmp S4_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing4;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing4,ax2");
                 s.Add("cpi ax2," + Project.InputFilter4.ToString());
                 s.Add(@"brlo S4_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 8;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 3 of ac1 is set while pinc bit 3 is low once input 4 has settled.
                 s.Add(@"sbis pinc,3");
                 s.Add(@"sbr ac1,8");
                 s.Add(@"sbic pinc,3");
                 s.Add(@"cbr ac1,8");
                 s.Add(@"S4_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 4: bit 3 of ac1 is the inverse of pinc bit 3.
                 s.Add(@"sbis pinc,3");
                 s.Add(@"sbr ac1,8");
                 s.Add(@"sbic pinc,3");
                 s.Add(@"cbr ac1,8");
             }

             // Input 5 moves to port d. pind bit 2 needs two left shifts to reach status bit 4,
             // and mask 16 is used throughout the block.
             if (Project.InputFilter5 != 0)
             {
                 s.Add("in ax1,pind;");
                 s.Add("mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,2;");
                 s.Add(@"cbr ax2,16;");
                 s.Add(@"sbrc ax3,2;");
                 s.Add(@"sbr ax2,16;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 // Bit 4 of the XOR result is input 5's change test. The stored sample comes from
                 // ax3 bit 2.
                 s.Add(@"sbrs ax1,4;");
                 s.Add(@"rjmp S5_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 16;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing5,reg_zero");
                 s.Add(@"S5_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,4;");
                 s.Add(@"rjmp S5_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing5;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing5,ax2");
                 s.Add("cpi ax2," + Project.InputFilter5.ToString());
                 s.Add(@"brlo S5_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 16;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 4 of ac1 is set while pind bit 2 is low once input 5 has settled.
                 s.Add(@"sbis pind,2;");
                 s.Add(@"sbr ac1,16;");
                 s.Add(@"sbic pind,2;");
                 s.Add(@"cbr ac1,16;");
                 s.Add(@"S5_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 5: bit 4 of ac1 is the inverse of pind bit 2.
                 s.Add(@"sbis pind,2;");
                 s.Add(@"sbr ac1,16;");
                 s.Add(@"sbic pind,2;");
                 s.Add(@"cbr ac1,16;");
             }

             // Input 6 reads pind bit 3, which two left shifts move to status bit 5. Mask 32 is
             // used throughout the block.
             if (Project.InputFilter6 != 0)
             {
                 s.Add("in ax1,pind;");
                 s.Add("mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,3;");
                 s.Add(@"cbr ax2,32;");
                 s.Add(@"sbrc ax3,3;");
                 s.Add(@"sbr ax2,32;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 s.Add(@"sbrs ax1,5;");
                 s.Add(@"rjmp S6_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 32;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing6,reg_zero");
                 s.Add(@"S6_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,5;");
                 s.Add(@"rjmp S6_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing6;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing6,ax2");
                 s.Add("cpi ax2," + Project.InputFilter6.ToString());
                 s.Add(@"brlo S6_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 32;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 5 of ac1 is set while pind bit 3 is low once input 6 has settled.
                 s.Add(@"sbis pind,3;");
                 s.Add(@"sbr ac1,32;");
                 s.Add(@"sbic pind,3;");
                 s.Add(@"cbr ac1,32;");
                 s.Add(@"S6_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 6: bit 5 of ac1 is the inverse of pind bit 3.
                 s.Add(@"sbis pind,3;");
                 s.Add(@"sbr ac1,32;");
                 s.Add(@"sbic pind,3;");
                 s.Add(@"cbr ac1,32;");
             }

             // Input 7 reads pind bit 4, which two left shifts move to status bit 6. Mask 64 is
             // used throughout the block.
             if (Project.InputFilter7 != 0)
             {
                 s.Add("in ax1,pind;");
                 s.Add("mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,4;");
                 s.Add(@"cbr ax2,64;");
                 s.Add(@"sbrc ax3,4;");
                 s.Add(@"sbr ax2,64;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 s.Add(@"sbrs ax1,6;");
                 s.Add(@"rjmp S7_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 64;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing7,reg_zero");
                 s.Add(@"S7_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,6;");
                 s.Add(@"rjmp S7_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing7;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing7,ax2");
                 s.Add("cpi ax2," + Project.InputFilter7.ToString());
                 s.Add(@"brlo S7_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 64;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 6 of ac1 is set while pind bit 4 is low once input 7 has settled.
                 s.Add(@"sbis pind,4;");
                 s.Add(@"sbr ac1,64;");
                 s.Add(@"sbic pind,4;");
                 s.Add(@"cbr ac1,64;");
                 s.Add(@"S7_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 7: bit 6 of ac1 is the inverse of pind bit 4.
                 s.Add(@"sbis pind,4;");
                 s.Add(@"sbr ac1,64;");
                 s.Add(@"sbic pind,4;");
                 s.Add(@"cbr ac1,64;");
             }

             // Input 8 reads pind bit 5, which two left shifts move to status bit 7. Mask 128 is
             // used throughout the block.
             if (Project.InputFilter8 != 0)
             {
                 s.Add("in ax1,pind;");
                 s.Add("mov ax3,ax1;");
                 s.Add(@"lds ax2, S1_8_bit_status;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"lsl ax1;");
                 s.Add(@"eor ax1,ax2;");
                 s.Add(@"sbrs ax3,5;");
                 s.Add(@"cbr ax2,128;");
                 s.Add(@"sbrc ax3,5;");
                 s.Add(@"sbr ax2,128;");
                 s.Add(@"sts S1_8_bit_status,ax2;");
                 s.Add(@"sbrs ax1,7;");
                 s.Add(@"rjmp S8_tidak_ada_perbedaan");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"cbr ax2, 128;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 s.Add(@"sts AntiBouncing8,reg_zero");
                 s.Add(@"S8_tidak_ada_perbedaan:");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbrc ax2,7;");
                 s.Add(@"rjmp S8_cekdif_selesai");
                 s.Add(@"lds ax2, AntiBouncing8;");
                 s.Add(@"lds ax3, Selisih_10ms");
                 s.Add(@"add ax2,ax3");
                 s.Add(@"sts AntiBouncing8,ax2");
                 s.Add("cpi ax2," + Project.InputFilter8.ToString());
                 s.Add(@"brlo S8_cekdif_selesai");
                 s.Add(@"lds ax2, S1_8_count_status;");
                 s.Add(@"sbr ax2, 128;");
                 s.Add(@"sts S1_8_count_status,ax2");
                 // Bit 7 of ac1 is set while pind bit 5 is low once input 8 has settled.
                 s.Add(@"sbis pind,5;");
                 s.Add(@"sbr ac1,128;");
                 s.Add(@"sbic pind,5;");
                 s.Add(@"cbr ac1,128;");
                 s.Add(@"S8_cekdif_selesai:");
             }
             else
             {
                 // Unfiltered input 8: bit 7 of ac1 is the inverse of pind bit 5.
                 s.Add(@"sbis pind,5;");
                 s.Add(@"sbr ac1,128;");
                 s.Add(@"sbic pind,5;");
                 s.Add(@"cbr ac1,128;");
             }

             // The write of ac1 back to PetaMemori.Switch comes last, after all eight inputs have
             // updated their bits.
             s.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch, "ac1"));

             // The list and str go to code.adds by reference, as in ScanIO2, and the resulting str
             // is returned.
             code.adds(ref str, s);
             return str;
         }
     }
}
