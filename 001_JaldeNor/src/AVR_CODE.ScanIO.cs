/*
 * Generates AVR assembly text that samples eight digital inputs into bits 0 to 7 of a byte kept in
 * SRAM at PetaMemori.Switch. The inputs are pins 5 down to 2 of port B and pins 0 to 3 of port C.
 * The generated code loads that byte into ac1, updates one bit per input, and writes it back, so a
 * bit keeps its value across passes until updated. An input whose Project.InputFilterN is zero has
 * its pin copied straight into its bit. A nonzero value emits a debounce block using the last raw
 * sample in S1_8_bit_status, a settled flag in S1_8_count_status and a byte counter AntiBouncingN,
 * updating the bit only once the counter, raised by Selisih_10ms each pass, reaches the filter
 * value.
 */
using System.Collections.Generic;

namespace JaldeNor
{
    public static partial class AVR_CODE
    {
        /// <summary>
        /// Builds the whole routine as text; each input block reloads the scratch registers ax1 to
        /// ax3 it uses, so no block depends on values left by the one before it.
        /// </summary>
        public static string ScanIO()
        {
            // Starting from the stored byte rather than from zero lets a filtered input that has
            // not yet settled keep the bit value it had on the previous pass.
            string kode = Baca_SRAM_menuju_Register(PetaMemori.Switch, "ac1");
            // Collects instructions and labels in emission order; the S1_ to S8_ label prefixes
            // differ per input so the eight blocks can sit in one routine without clashing.
            List<string> SWITCH2 = new List<string>();
            // Input 1 maps pin 5 of port B to bit 0 (mask 1) of ac1 and of both shared status
            // bytes.
            if (Project.InputFilter1 != 0)
            {
                // ax3 keeps an unshifted copy of the sample because ax1 is shifted below to line
                // the pin up with this input's status bit.
                SWITCH2.Add("in ax1,pinb;");
                SWITCH2.Add("mov ax3,ax1;");
                SWITCH2.Add("lds ax2, S1_8_bit_status;");
                // Five right shifts move pin bit 5 down to bit 0, the bit this input owns in
                // S1_8_bit_status.
                SWITCH2.Add("lsr ax1;");
                SWITCH2.Add("lsr ax1;");
                SWITCH2.Add("lsr ax1;");
                SWITCH2.Add("lsr ax1;");
                SWITCH2.Add("lsr ax1;");
                // After the XOR, bit 0 of ax1 is 1 exactly when the pin differs from the sample
                // stored on the previous pass; the other bits of ax1 are not looked at.
                SWITCH2.Add("eor ax1,ax2;");
                // These two skip pairs copy pin bit 5 from ax3 into bit 0 of ax2: sbrs skips the
                // clear when the pin is high and sbrc skips the set when it is low, so exactly one
                // of cbr or sbr runs.
                SWITCH2.Add("sbrs ax3,5;");
                SWITCH2.Add("cbr ax2,1;");
                SWITCH2.Add("sbrc ax3,5;");
                SWITCH2.Add("sbr ax2,1;");
                // The new raw sample is stored on every pass, before the change test acts, so the
                // next pass compares against this one.
                SWITCH2.Add("sts S1_8_bit_status,ax2;");
                // With no change the flag clear and counter reset below are skipped and counting
                // carries on.
                SWITCH2.Add("sbrs ax1,0;");
                SWITCH2.Add("rjmp S1_tidak_ada_perbedaan");
                // A change clears settled flag bit 0 and zeroes AntiBouncing1, restarting the wait
                // from the pass that saw the change.
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("cbr ax2, 1;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sts AntiBouncing1,reg_zero");
                SWITCH2.Add("S1_tidak_ada_perbedaan:");
                // Once the settled flag is set the counter stops and the output bit is left alone
                // until the pin changes again.
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbrc ax2,0;");
                SWITCH2.Add("rjmp S1_cekdif_selesai");
                // The counter grows by Selisih_10ms on each unsettled pass; for example with a
                // filter of 5 and Selisih_10ms of 2 it reads 2, 4, 6 and settles on the third
                // pass, counting the one that saw the change.
                SWITCH2.Add("lds ax2, AntiBouncing1;");
                SWITCH2.Add("lds ax3, Selisih_10ms");
                SWITCH2.Add("add ax2,ax3");
                SWITCH2.Add("sts AntiBouncing1,ax2");
                // cpi takes the filter value as an immediate, so it has to fit the 0 to 255 range
                // of a byte register; brlo is an unsigned less-than, leaving the output bit
                // untouched while the counter is below the filter.
                SWITCH2.Add("cpi ax2," + Project.InputFilter1);
                SWITCH2.Add("brlo S1_cekdif_selesai");
                // Reaching the threshold sets the settled flag, so the copy into ac1 happens once
                // per stable period rather than on every pass.
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbr ax2, 1;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                // The pin is read again from the I/O register here rather than taken from ax3, so
                // the bit gets the level at this instant.
                SWITCH2.Add("sbic pinb,5;");
                SWITCH2.Add("sbr ac1,1;");
                SWITCH2.Add("sbis pinb,5;");
                SWITCH2.Add("cbr ac1,1;");
                SWITCH2.Add("S1_cekdif_selesai:");
            }
            else
            {
                // With a zero filter the pin level is copied into bit 0 on every pass, using the
                // same skip-pair idiom directly on the I/O register.
                SWITCH2.Add("sbic pinb,5;");
                SWITCH2.Add("sbr ac1,1;");
                SWITCH2.Add("sbis pinb,5;");
                SWITCH2.Add("cbr ac1,1;");
            }
            // Input 2 maps port B pin 4 to bit 1 (mask 2); three right shifts line the pin up with
            // bit 1, and the rest mirrors input 1.
            if (Project.InputFilter2 != 0)
            {
                SWITCH2.Add("in ax1,pinb;");
                SWITCH2.Add("mov ax3,ax1;");
                SWITCH2.Add("lds ax2, S1_8_bit_status;");
                SWITCH2.Add("lsr ax1;");
                SWITCH2.Add("lsr ax1;");
                SWITCH2.Add("lsr ax1;");
                SWITCH2.Add("eor ax1,ax2;");
                SWITCH2.Add("sbrs ax3,4;");
                SWITCH2.Add("cbr ax2,2;");
                SWITCH2.Add("sbrc ax3,4;");
                SWITCH2.Add("sbr ax2,2;");
                SWITCH2.Add("sts S1_8_bit_status,ax2;");
                SWITCH2.Add("sbrs ax1,1;");
                SWITCH2.Add("rjmp S2_tidak_ada_perbedaan");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("cbr ax2, 2;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sts AntiBouncing2,reg_zero");
                SWITCH2.Add("S2_tidak_ada_perbedaan:");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbrc ax2,1;");
                SWITCH2.Add("rjmp S2_cekdif_selesai");
                SWITCH2.Add("lds ax2, AntiBouncing2;");
                SWITCH2.Add("lds ax3, Selisih_10ms");
                SWITCH2.Add("add ax2,ax3");
                SWITCH2.Add("sts AntiBouncing2,ax2");
                SWITCH2.Add("cpi ax2," + Project.InputFilter2);
                SWITCH2.Add("brlo S2_cekdif_selesai");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbr ax2, 2;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sbic pinb,4;");
                SWITCH2.Add("sbr ac1,2;");
                SWITCH2.Add("sbis pinb,4;");
                SWITCH2.Add("cbr ac1,2;");
                SWITCH2.Add("S2_cekdif_selesai:");
            }
            else
            {
                SWITCH2.Add("sbic pinb,4;");
                SWITCH2.Add("sbr ac1,2;");
                SWITCH2.Add("sbis pinb,4;");
                SWITCH2.Add("cbr ac1,2;");
            }
            // Input 3 maps port B pin 3 to bit 2 (mask 4), so one right shift is enough.
            if (Project.InputFilter3 != 0)
            {
                SWITCH2.Add("in ax1,pinb;");
                SWITCH2.Add("mov ax3,ax1;");
                SWITCH2.Add("lds ax2, S1_8_bit_status;");
                SWITCH2.Add("lsr ax1;");
                SWITCH2.Add("eor ax1,ax2;");
                SWITCH2.Add("sbrs ax3,3;");
                SWITCH2.Add("cbr ax2,4;");
                SWITCH2.Add("sbrc ax3,3;");
                SWITCH2.Add("sbr ax2,4;");
                SWITCH2.Add("sts S1_8_bit_status,ax2;");
                SWITCH2.Add("sbrs ax1,2;");
                SWITCH2.Add("rjmp S3_tidak_ada_perbedaan");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("cbr ax2, 4;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sts AntiBouncing3,reg_zero");
                SWITCH2.Add("S3_tidak_ada_perbedaan:");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbrc ax2,2;");
                SWITCH2.Add("rjmp S3_cekdif_selesai");
                SWITCH2.Add("lds ax2, AntiBouncing3;");
                SWITCH2.Add("lds ax3, Selisih_10ms");
                SWITCH2.Add("add ax2,ax3");
                SWITCH2.Add("sts AntiBouncing3,ax2");
                SWITCH2.Add("cpi ax2," + Project.InputFilter3);
                SWITCH2.Add("brlo S3_cekdif_selesai");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbr ax2, 4;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sbic pinb,3;");
                SWITCH2.Add("sbr ac1,4;");
                SWITCH2.Add("sbis pinb,3;");
                SWITCH2.Add("cbr ac1,4;");
                SWITCH2.Add("S3_cekdif_selesai:");
            }
            else
            {
                SWITCH2.Add("sbic pinb,3;");
                SWITCH2.Add("sbr ac1,4;");
                SWITCH2.Add("sbis pinb,3;");
                SWITCH2.Add("cbr ac1,4;");
            }
            // Input 4 maps port B pin 2 to bit 3 (mask 8); here the pin lies below its bit, so a
            // single left shift is used instead of right shifts.
            if (Project.InputFilter4 != 0)
            {
                SWITCH2.Add("in ax1,pinb;");
                SWITCH2.Add("mov ax3,ax1;");
                SWITCH2.Add("lds ax2, S1_8_bit_status;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("eor ax1,ax2;");
                SWITCH2.Add("sbrs ax3,2;");
                SWITCH2.Add("cbr ax2,8;");
                SWITCH2.Add("sbrc ax3,2;");
                SWITCH2.Add("sbr ax2,8;");
                SWITCH2.Add("sts S1_8_bit_status,ax2;");
                SWITCH2.Add("sbrs ax1,3;");
                SWITCH2.Add("rjmp S4_tidak_ada_perbedaan");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("cbr ax2, 8;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sts AntiBouncing4,reg_zero");
                SWITCH2.Add("S4_tidak_ada_perbedaan:");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbrc ax2,3;");
                SWITCH2.Add("rjmp S4_cekdif_selesai");
                SWITCH2.Add("lds ax2, AntiBouncing4;");
                SWITCH2.Add("lds ax3, Selisih_10ms");
                SWITCH2.Add("add ax2,ax3");
                SWITCH2.Add("sts AntiBouncing4,ax2");
                SWITCH2.Add("cpi ax2," + Project.InputFilter4);
                SWITCH2.Add("brlo S4_cekdif_selesai");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbr ax2, 8;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sbic pinb,2");
                SWITCH2.Add("sbr ac1,8");
                SWITCH2.Add("sbis pinb,2");
                SWITCH2.Add("cbr ac1,8");
                SWITCH2.Add("S4_cekdif_selesai:");
            }
            else
            {
                SWITCH2.Add("sbic pinb,2");
                SWITCH2.Add("sbr ac1,8");
                SWITCH2.Add("sbis pinb,2");
                SWITCH2.Add("cbr ac1,8");
            }
            // Input 5 maps port C pin 0 to bit 4 (mask 16); for inputs 5 to 8 pin n always lands
            // on bit n+4, so all four blocks use the same four left shifts.
            if (Project.InputFilter5 != 0)
            {
                SWITCH2.Add("in ax1,pinc;");
                SWITCH2.Add("mov ax3,ax1;");
                SWITCH2.Add("lds ax2, S1_8_bit_status;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("eor ax1,ax2;");
                SWITCH2.Add("sbrs ax3,0;");
                SWITCH2.Add("cbr ax2,16;");
                SWITCH2.Add("sbrc ax3,0;");
                SWITCH2.Add("sbr ax2,16;");
                SWITCH2.Add("sts S1_8_bit_status,ax2;");
                SWITCH2.Add("sbrs ax1,4;");
                SWITCH2.Add("rjmp S5_tidak_ada_perbedaan");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("cbr ax2, 16;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sts AntiBouncing5,reg_zero");
                SWITCH2.Add("S5_tidak_ada_perbedaan:");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbrc ax2,4;");
                SWITCH2.Add("rjmp S5_cekdif_selesai");
                SWITCH2.Add("lds ax2, AntiBouncing5;");
                SWITCH2.Add("lds ax3, Selisih_10ms");
                SWITCH2.Add("add ax2,ax3");
                SWITCH2.Add("sts AntiBouncing5,ax2");
                SWITCH2.Add("cpi ax2," + Project.InputFilter5);
                SWITCH2.Add("brlo S5_cekdif_selesai");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbr ax2, 16;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sbic pinc,0;");
                SWITCH2.Add("sbr ac1,16;");
                SWITCH2.Add("sbis pinc,0;");
                SWITCH2.Add("cbr ac1,16;");
                SWITCH2.Add("S5_cekdif_selesai:");
            }
            else
            {
                SWITCH2.Add("sbic pinc,0;");
                SWITCH2.Add("sbr ac1,16;");
                SWITCH2.Add("sbis pinc,0;");
                SWITCH2.Add("cbr ac1,16;");
            }
            // Input 6 maps port C pin 1 to bit 5 (mask 32).
            if (Project.InputFilter6 != 0)
            {
                SWITCH2.Add("in ax1,pinc;");
                SWITCH2.Add("mov ax3,ax1;");
                SWITCH2.Add("lds ax2, S1_8_bit_status;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("eor ax1,ax2;");
                SWITCH2.Add("sbrs ax3,1;");
                SWITCH2.Add("cbr ax2,32;");
                SWITCH2.Add("sbrc ax3,1;");
                SWITCH2.Add("sbr ax2,32;");
                SWITCH2.Add("sts S1_8_bit_status,ax2;");
                SWITCH2.Add("sbrs ax1,5;");
                SWITCH2.Add("rjmp S6_tidak_ada_perbedaan");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("cbr ax2, 32;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sts AntiBouncing6,reg_zero");
                SWITCH2.Add("S6_tidak_ada_perbedaan:");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbrc ax2,5;");
                SWITCH2.Add("rjmp S6_cekdif_selesai");
                SWITCH2.Add("lds ax2, AntiBouncing6;");
                SWITCH2.Add("lds ax3, Selisih_10ms");
                SWITCH2.Add("add ax2,ax3");
                SWITCH2.Add("sts AntiBouncing6,ax2");
                SWITCH2.Add("cpi ax2," + Project.InputFilter6);
                SWITCH2.Add("brlo S6_cekdif_selesai");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbr ax2, 32;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sbic pinc,1;");
                SWITCH2.Add("sbr ac1,32;");
                SWITCH2.Add("sbis pinc,1;");
                SWITCH2.Add("cbr ac1,32;");
                SWITCH2.Add("S6_cekdif_selesai:");
            }
            else
            {
                SWITCH2.Add("sbic pinc,1;");
                SWITCH2.Add("sbr ac1,32;");
                SWITCH2.Add("sbis pinc,1;");
                SWITCH2.Add("cbr ac1,32;");
            }
            // Input 7 maps port C pin 2 to bit 6 (mask 64).
            if (Project.InputFilter7 != 0)
            {
                SWITCH2.Add("in ax1,pinc;");
                SWITCH2.Add("mov ax3,ax1;");
                SWITCH2.Add("lds ax2, S1_8_bit_status;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("eor ax1,ax2;");
                SWITCH2.Add("sbrs ax3,2;");
                SWITCH2.Add("cbr ax2,64;");
                SWITCH2.Add("sbrc ax3,2;");
                SWITCH2.Add("sbr ax2,64;");
                SWITCH2.Add("sts S1_8_bit_status,ax2;");
                SWITCH2.Add("sbrs ax1,6;");
                SWITCH2.Add("rjmp S7_tidak_ada_perbedaan");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("cbr ax2, 64;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sts AntiBouncing7,reg_zero");
                SWITCH2.Add("S7_tidak_ada_perbedaan:");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbrc ax2,6;");
                SWITCH2.Add("rjmp S7_cekdif_selesai");
                SWITCH2.Add("lds ax2, AntiBouncing7;");
                SWITCH2.Add("lds ax3, Selisih_10ms");
                SWITCH2.Add("add ax2,ax3");
                SWITCH2.Add("sts AntiBouncing7,ax2");
                SWITCH2.Add("cpi ax2," + Project.InputFilter7);
                SWITCH2.Add("brlo S7_cekdif_selesai");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbr ax2, 64;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sbic pinc,2;");
                SWITCH2.Add("sbr ac1,64;");
                SWITCH2.Add("sbis pinc,2;");
                SWITCH2.Add("cbr ac1,64;");
                SWITCH2.Add("S7_cekdif_selesai:");
            }
            else
            {
                SWITCH2.Add("sbic pinc,2;");
                SWITCH2.Add("sbr ac1,64;");
                SWITCH2.Add("sbis pinc,2;");
                SWITCH2.Add("cbr ac1,64;");
            }
            // Input 8 maps port C pin 3 to bit 7 (mask 128), the last bit of ac1 and of the shared
            // status bytes.
            if (Project.InputFilter8 != 0)
            {
                SWITCH2.Add("in ax1,pinc;");
                SWITCH2.Add("mov ax3,ax1;");
                SWITCH2.Add("lds ax2, S1_8_bit_status;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("lsl ax1;");
                SWITCH2.Add("eor ax1,ax2;");
                SWITCH2.Add("sbrs ax3,3;");
                SWITCH2.Add("cbr ax2,128;");
                SWITCH2.Add("sbrc ax3,3;");
                SWITCH2.Add("sbr ax2,128;");
                SWITCH2.Add("sts S1_8_bit_status,ax2;");
                SWITCH2.Add("sbrs ax1,7;");
                SWITCH2.Add("rjmp S8_tidak_ada_perbedaan");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("cbr ax2, 128;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sts AntiBouncing8,reg_zero");
                SWITCH2.Add("S8_tidak_ada_perbedaan:");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbrc ax2,7;");
                SWITCH2.Add("rjmp S8_cekdif_selesai");
                SWITCH2.Add("lds ax2, AntiBouncing8;");
                SWITCH2.Add("lds ax3, Selisih_10ms");
                SWITCH2.Add("add ax2,ax3");
                SWITCH2.Add("sts AntiBouncing8,ax2");
                SWITCH2.Add("cpi ax2," + Project.InputFilter8);
                SWITCH2.Add("brlo S8_cekdif_selesai");
                SWITCH2.Add("lds ax2, S1_8_count_status;");
                SWITCH2.Add("sbr ax2, 128;");
                SWITCH2.Add("sts S1_8_count_status,ax2");
                SWITCH2.Add("sbic pinc,3;");
                SWITCH2.Add("sbr ac1,128;");
                SWITCH2.Add("sbis pinc,3;");
                SWITCH2.Add("cbr ac1,128;");
                SWITCH2.Add("S8_cekdif_selesai:");
            }
            else
            {
                SWITCH2.Add("sbic pinc,3;");
                SWITCH2.Add("sbr ac1,128;");
                SWITCH2.Add("sbis pinc,3;");
                SWITCH2.Add("cbr ac1,128;");
            }
            // Storing ac1 back is the last emitted step, so any bit not updated on this pass is
            // written back with its old value.
            SWITCH2.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch, "ac1"));
            // kode, which already holds the load code, is passed by reference with the collected
            // lines, keeping load, updates and store in that order in the returned text.
            code.adds(ref kode, SWITCH2);
            return kode;
        }
    }
}
