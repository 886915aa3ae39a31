/*
 * Generates AVR assembly text that scans sixteen digital inputs into two bytes of SRAM, one bit
 * per input, starting at address PetaMemori.Switch. Each byte is loaded into ac1, its eight bits
 * are set from the pins, and it is written back before the next byte is loaded, so the two halves
 * must stay in this order. When an input's Project.InputFilterN is zero, its bit is copied
 * straight from the pin and inverted, so a low pin gives 1. For a nonzero filter, the emitted code
 * keeps the last pin level in S1_8_bit_status or S9_16_bit_status and adds Selisih_10ms to that
 * input's AntiBouncing counter while the level stays the same. The switch bit changes only once
 * the counter reaches the filter value, and S1_8_count_status and S9_16_count_status flag levels
 * that have already been accepted. The lines are gathered in a list and turned into one string by
 * code.adds.
 */
using System.Collections.Generic;

namespace JaldeNor
{
    public static partial class AVR_CODE
    {
        /// <summary>
        /// Returns the whole scan routine as one string. The sixteen Project.InputFilter values are
        /// read at the moment of the call, so the filtering in force then is fixed into the emitted
        /// text. Label names such as S1_cekdif_selesai are constant, so the result can be placed
        /// only once in a single assembly source without clashing labels.
        /// </summary>
        public static string ScanIO_PLC_MEGA_V3()
        {
            // Stays empty until code.adds fills it from generated_code at the end.
            string result = string.Empty;
            List<string> generated_code = new List<string>();
            // Loads the current first switch byte so that bits of filtered inputs whose new level
            // has not yet been accepted keep their previous value. Only the bits changed below
            // differ when the byte is written back.
            generated_code.Add("lds ac1," + PetaMemori.Switch.ToString());

            // A filter of zero chooses the direct copy in the else branch. Any other value emits
            // the debounce sequence and becomes the cpi threshold. Because cpi takes an 8-bit
            // immediate, the value must fit in 0 to 255 for the line to assemble.
            if (Project.InputFilter1 != 0)
            {
                generated_code.Add("in ax1,pinf;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                // ax2 gets the levels of inputs 1 to 8 stored on the previous scan. Bit 0 belongs
                // to input 1.
                generated_code.Add("lds ax2, S1_8_bit_status;");
                // The two skip pairs build in ax1 a byte holding only input 1's current level, in
                // bit 0. sbrs skips the ldi of zero when PF7 is high, and sbrc skips the ldi of 1
                // when it is low.
                generated_code.Add("sbrs ax3,7;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,7;");
                generated_code.Add("ldi  ax1,0b00000001");
                // After eor, bit 0 of ax1 is 1 exactly when the current level differs from the
                // stored one. For example, stored 0 and pin high gives 1 xor 0 = 1. The other bits
                // of ax1 are stored bits of other inputs and are never tested.
                generated_code.Add("eor ax1,ax2;");
                // Overwrites bit 0 of the stored levels with the current level, so the next scan
                // compares against this pass.
                generated_code.Add("sbrs ax3,7;");
                generated_code.Add("cbr ax2,1;");
                generated_code.Add("sbrc ax3,7;");
                generated_code.Add("sbr ax2,1;");
                // The store comes before the change test, so the new level is saved whether or not
                // a change was seen.
                generated_code.Add("sts S1_8_bit_status,ax2;");
                // sbrs skips the jump when bit 0 is set. Only a changed level therefore falls into
                // the reset of the accepted flag and the counter.
                generated_code.Add("sbrs ax1,0;");
                generated_code.Add("rjmp S1_tidak_ada_perbedaan");
                // Clearing bit 0 of S1_8_count_status marks the new level as not yet accepted,
                // which re-enables counting below.
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("cbr ax2, 1;");
                generated_code.Add("sts S1_8_count_status,ax2");
                // Restarts input 1's settle counter by storing reg_zero into AntiBouncing1.
                generated_code.Add("sts AntiBouncing1,reg_zero");
                generated_code.Add("S1_tidak_ada_perbedaan:");
                // Reached on every pass, changed or not. If bit 0 is still set, the level was
                // already accepted and all counting is skipped, so the counter stops growing after
                // acceptance.
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbrc ax2,0;");
                generated_code.Add("rjmp S1_cekdif_selesai");
                // Adds Selisih_10ms to the counter and stores it back. Example: with Selisih_10ms
                // giving 2 on each pass and a filter of 5, the change pass leaves 2 and the next
                // two passes give 4 and 6. The pass that reaches 6 is the first one not lower than
                // 5.
                generated_code.Add("lds ax2, AntiBouncing1;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing1,ax2");
                // brlo is an unsigned lower-than branch. The level is therefore accepted on the
                // first pass where the counter is equal to or above the filter value.
                generated_code.Add("cpi ax2," + Project.InputFilter1.ToString());
                generated_code.Add("brlo S1_cekdif_selesai");
                // Setting the flag latches acceptance, so later passes skip the counter until the
                // level changes again.
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbr ax2, 1;");
                generated_code.Add("sts S1_8_count_status,ax2");
                // Sets or clears bit 0 of ac1 by testing PF7 on the port itself, since ax3 now
                // holds Selisih_10ms. A low pin sets the bit and a high pin clears it, so the
                // switch bit is the inverse of the pin level.
                generated_code.Add("sbis pinf,7;");
                generated_code.Add("sbr ac1,1;");
                generated_code.Add("sbic pinf,7;");
                generated_code.Add("cbr ac1,1;");
                // Both the already-accepted path and the below-threshold path land here, leaving
                // bit 0 of ac1 as loaded from SRAM.
                generated_code.Add("S1_cekdif_selesai:");
            }
            else
            {
                // With no filter, bit 0 follows PF7 on every scan with the same inversion as the
                // filtered path. No status byte or counter is touched.
                generated_code.Add("sbis pinf,7;");
                generated_code.Add("sbr ac1,1;");
                generated_code.Add("sbic pinf,7;");
                generated_code.Add("cbr ac1,1;");
            }

            // Input 2 repeats input 1's sequence on PF6, with mask 2 (bit 1) and its own counter
            // and labels. Each filtered input uses the same bit position in the status bytes as in
            // ac1.
            if (Project.InputFilter2 != 0)
            {
                generated_code.Add("in ax1,pinf;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                // Reloaded because ax2 was reused for the flags and counter in the block above.
                // Input 1's updated bit is already in SRAM from its own store.
                generated_code.Add("lds ax2, S1_8_bit_status;");
                generated_code.Add("sbrs ax3,6;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,6;");
                // 0b00000010 places the level in bit 1, so the eor lines up with input 2's stored
                // bit.
                generated_code.Add("ldi  ax1,0b00000010");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,6;");
                generated_code.Add("cbr ax2,2;");
                generated_code.Add("sbrc ax3,6;");
                generated_code.Add("sbr ax2,2;");
                generated_code.Add("sts S1_8_bit_status,ax2;");
                generated_code.Add("sbrs ax1,1;");
                generated_code.Add("rjmp S2_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("cbr ax2, 2;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sts AntiBouncing2,reg_zero");
                generated_code.Add("S2_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbrc ax2,1;");
                generated_code.Add("rjmp S2_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing2;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing2,ax2");
                // Example: with InputFilter2 = 10, the emitted line is cpi ax2,10.
                generated_code.Add("cpi ax2," + Project.InputFilter2.ToString());
                generated_code.Add("brlo S2_cekdif_selesai");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbr ax2, 2;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sbis pinf,6;");
                generated_code.Add("sbr ac1,2;");
                generated_code.Add("sbic pinf,6;");
                generated_code.Add("cbr ac1,2;");
                generated_code.Add("S2_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 2 sets bit 1 of ac1 when PF6 is low and clears it when PF6 is
                // high.
                generated_code.Add("sbis pinf,6;");
                generated_code.Add("sbr ac1,2;");
                generated_code.Add("sbic pinf,6;");
                generated_code.Add("cbr ac1,2;");
            }

            // Input 3 uses PF5 and mask 4 (bit 2).
            if (Project.InputFilter3 != 0)
            {
                generated_code.Add("in ax1,pinf;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S1_8_bit_status;");
                generated_code.Add("sbrs ax3,5;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,5;");
                generated_code.Add("ldi  ax1,0b00000100");
                generated_code.Add("eor ax1,ax2;");
                // Only bit 2 of ax2 changes here. Bits of the other inputs pass through and are
                // written back unchanged.
                generated_code.Add("sbrs ax3,5;");
                generated_code.Add("cbr ax2,4;");
                generated_code.Add("sbrc ax3,5;");
                generated_code.Add("sbr ax2,4;");
                generated_code.Add("sts S1_8_bit_status,ax2;");
                generated_code.Add("sbrs ax1,2;");
                generated_code.Add("rjmp S3_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("cbr ax2, 4;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sts AntiBouncing3,reg_zero");
                generated_code.Add("S3_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbrc ax2,2;");
                generated_code.Add("rjmp S3_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing3;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing3,ax2");
                // Input 3's threshold comes from Project.InputFilter3. Each input has its own
                // threshold, so inputs sharing one port can settle after different times.
                generated_code.Add("cpi ax2," + Project.InputFilter3.ToString());
                generated_code.Add("brlo S3_cekdif_selesai");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbr ax2, 4;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sbis pinf,5;");
                generated_code.Add("sbr ac1,4;");
                generated_code.Add("sbic pinf,5;");
                generated_code.Add("cbr ac1,4;");
                generated_code.Add("S3_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 3 tests PF5 directly on every pass.
                generated_code.Add("sbis pinf,5;");
                generated_code.Add("sbr ac1,4;");
                generated_code.Add("sbic pinf,5;");
                generated_code.Add("cbr ac1,4;");
            }

            // Input 4 uses PF4 and mask 8 (bit 3).
            if (Project.InputFilter4 != 0)
            {
                generated_code.Add("in ax1,pinf;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S1_8_bit_status;");
                generated_code.Add("sbrs ax3,4;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,4;");
                generated_code.Add("ldi  ax1,0b00001000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,4;");
                generated_code.Add("cbr ax2,8;");
                generated_code.Add("sbrc ax3,4;");
                generated_code.Add("sbr ax2,8;");
                generated_code.Add("sts S1_8_bit_status,ax2;");
                generated_code.Add("sbrs ax1,3;");
                generated_code.Add("rjmp S4_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("cbr ax2, 8;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sts AntiBouncing4,reg_zero");
                generated_code.Add("S4_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbrc ax2,3;");
                generated_code.Add("rjmp S4_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing4;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing4,ax2");
                // A counter below the threshold jumps straight to S4_cekdif_selesai. Both the flag
                // and bit 3 of ac1 stay as they were.
                generated_code.Add("cpi ax2," + Project.InputFilter4.ToString());
                generated_code.Add("brlo S4_cekdif_selesai");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbr ax2, 8;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sbis pinf,4;");
                generated_code.Add("sbr ac1,8;");
                generated_code.Add("sbic pinf,4;");
                generated_code.Add("cbr ac1,8;");
                generated_code.Add("S4_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pinf,4;");
                generated_code.Add("sbr ac1,8;");
                generated_code.Add("sbic pinf,4;");
                generated_code.Add("cbr ac1,8;");
            }

            // Input 5 is the first taken from another port, PD5. Its state still goes to bit 4
            // (mask 16) of the same status and switch bytes as inputs 1 to 4.
            if (Project.InputFilter5 != 0)
            {
                generated_code.Add("in ax1,pind;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S1_8_bit_status;");
                // The pin bit tested (5) and the status bit (4) differ here. The ldi value
                // 0b00010000 is what moves the level into bit 4 for the eor.
                generated_code.Add("sbrs ax3,5;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,5;");
                generated_code.Add("ldi  ax1,0b00010000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,5;");
                generated_code.Add("cbr ax2,16;");
                generated_code.Add("sbrc ax3,5;");
                generated_code.Add("sbr ax2,16;");
                generated_code.Add("sts S1_8_bit_status,ax2;");
                generated_code.Add("sbrs ax1,4;");
                generated_code.Add("rjmp S5_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("cbr ax2, 16;");
                generated_code.Add("sts S1_8_count_status,ax2");
                // A change on PD5 restarts input 5's count even if its bit in ac1 was already
                // accepted. The switch bit keeps its old value until the new level is held long
                // enough.
                generated_code.Add("sts AntiBouncing5,reg_zero");
                generated_code.Add("S5_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbrc ax2,4;");
                generated_code.Add("rjmp S5_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing5;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing5,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter5.ToString());
                generated_code.Add("brlo S5_cekdif_selesai");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbr ax2, 16;");
                generated_code.Add("sts S1_8_count_status,ax2");
                // The final update reads PD5 again, the same pin the filter sampled into ax3.
                generated_code.Add("sbis pind,5;");
                generated_code.Add("sbr ac1,16;");
                generated_code.Add("sbic pind,5;");
                generated_code.Add("cbr ac1,16;");
                generated_code.Add("S5_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pind,5;");
                generated_code.Add("sbr ac1,16;");
                generated_code.Add("sbic pind,5;");
                generated_code.Add("cbr ac1,16;");
            }

            // Input 6 reads PE4 and uses mask 32 (bit 5).
            if (Project.InputFilter6 != 0)
            {
                generated_code.Add("in ax1,pine;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S1_8_bit_status;");
                generated_code.Add("sbrs ax3,4;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,4;");
                generated_code.Add("ldi  ax1,0b00100000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,4;");
                generated_code.Add("cbr ax2,32;");
                generated_code.Add("sbrc ax3,4;");
                generated_code.Add("sbr ax2,32;");
                // The store writes the whole byte. Every block therefore reloads S1_8_bit_status
                // before changing its own bit, as done above.
                generated_code.Add("sts S1_8_bit_status,ax2;");
                generated_code.Add("sbrs ax1,5;");
                generated_code.Add("rjmp S6_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("cbr ax2, 32;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sts AntiBouncing6,reg_zero");
                generated_code.Add("S6_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbrc ax2,5;");
                generated_code.Add("rjmp S6_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing6;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing6,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter6.ToString());
                generated_code.Add("brlo S6_cekdif_selesai");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbr ax2, 32;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sbis pine,4;");
                generated_code.Add("sbr ac1,32;");
                generated_code.Add("sbic pine,4;");
                generated_code.Add("cbr ac1,32;");
                generated_code.Add("S6_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pine,4;");
                generated_code.Add("sbr ac1,32;");
                generated_code.Add("sbic pine,4;");
                generated_code.Add("cbr ac1,32;");
            }

            // Input 7 returns to port F, using PF3 with mask 64 (bit 6).
            if (Project.InputFilter7 != 0)
            {
                generated_code.Add("in ax1,pinf;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S1_8_bit_status;");
                generated_code.Add("sbrs ax3,3;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,3;");
                generated_code.Add("ldi  ax1,0b01000000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,3;");
                generated_code.Add("cbr ax2,64;");
                generated_code.Add("sbrc ax3,3;");
                generated_code.Add("sbr ax2,64;");
                generated_code.Add("sts S1_8_bit_status,ax2;");
                generated_code.Add("sbrs ax1,6;");
                generated_code.Add("rjmp S7_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("cbr ax2, 64;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sts AntiBouncing7,reg_zero");
                generated_code.Add("S7_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbrc ax2,6;");
                generated_code.Add("rjmp S7_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing7;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing7,ax2");
                // Example: InputFilter7 = 3 with Selisih_10ms giving 1. The change pass leaves 1,
                // then 2, and the third pass reaches 3 and accepts the new PF3 level.
                generated_code.Add("cpi ax2," + Project.InputFilter7.ToString());
                generated_code.Add("brlo S7_cekdif_selesai");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbr ax2, 64;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sbis pinf,3;");
                generated_code.Add("sbr ac1,64;");
                generated_code.Add("sbic pinf,3;");
                generated_code.Add("cbr ac1,64;");
                generated_code.Add("S7_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pinf,3;");
                generated_code.Add("sbr ac1,64;");
                generated_code.Add("sbic pinf,3;");
                generated_code.Add("cbr ac1,64;");
            }

            // Input 8 reads PF2 and fills bit 7 (mask 128), the last bit of the first byte.
            if (Project.InputFilter8 != 0)
            {
                generated_code.Add("in ax1,pinf;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S1_8_bit_status;");
                generated_code.Add("sbrs ax3,2;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,2;");
                generated_code.Add("ldi  ax1,0b10000000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,2;");
                generated_code.Add("cbr ax2,128;");
                generated_code.Add("sbrc ax3,2;");
                generated_code.Add("sbr ax2,128;");
                generated_code.Add("sts S1_8_bit_status,ax2;");
                // sbrs on bit 7 skips the jump only when input 8's level changed since the last
                // scan.
                generated_code.Add("sbrs ax1,7;");
                generated_code.Add("rjmp S8_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("cbr ax2, 128;");
                generated_code.Add("sts S1_8_count_status,ax2");
                // Counter 8 restarts only on a change of PF2. The other inputs' counters are
                // independent of it.
                generated_code.Add("sts AntiBouncing8,reg_zero");
                generated_code.Add("S8_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbrc ax2,7;");
                generated_code.Add("rjmp S8_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing8;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing8,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter8.ToString());
                generated_code.Add("brlo S8_cekdif_selesai");
                generated_code.Add("lds ax2, S1_8_count_status;");
                generated_code.Add("sbr ax2, 128;");
                generated_code.Add("sts S1_8_count_status,ax2");
                generated_code.Add("sbis pinf,2;");
                generated_code.Add("sbr ac1,128;");
                generated_code.Add("sbic pinf,2;");
                generated_code.Add("cbr ac1,128;");
                generated_code.Add("S8_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 8 is the last write to ac1 before the first byte is stored.
                generated_code.Add("sbis pinf,2;");
                generated_code.Add("sbr ac1,128;");
                generated_code.Add("sbic pinf,2;");
                generated_code.Add("cbr ac1,128;");
            }

            // Stores the finished first byte to PetaMemori.Switch, using the text returned by
            // Tulis_SRAM_memakai_Register for register ac1. This must come before the next load,
            // because ac1 is reused for the second byte.
            generated_code.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch, "ac1"));
            // Loads the second switch byte at PetaMemori.Switch + 1, so inputs 9 to 16 also keep
            // bits that have not yet been accepted.
            generated_code.Add("lds ac1," + (PetaMemori.Switch + 1).ToString());

            // Inputs 9 to 16 use S9_16_bit_status and S9_16_count_status, again with bits 0 to 7.
            // Input 9 reads PA7 into bit 0.
            if (Project.InputFilter9 != 0)
            {
                generated_code.Add("in ax1,pina;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S9_16_bit_status;");
                generated_code.Add("sbrs ax3,7;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,7;");
                generated_code.Add("ldi  ax1,0b00000001");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,7;");
                generated_code.Add("cbr ax2,1;");
                generated_code.Add("sbrc ax3,7;");
                generated_code.Add("sbr ax2,1;");
                // This byte is separate from S1_8_bit_status, so bit 0 here belongs to input 9,
                // not input 1.
                generated_code.Add("sts S9_16_bit_status,ax2;");
                generated_code.Add("sbrs ax1,0;");
                generated_code.Add("rjmp S9_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("cbr ax2, 1;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sts AntiBouncing9,reg_zero");
                generated_code.Add("S9_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbrc ax2,0;");
                generated_code.Add("rjmp S9_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing9;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing9,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter9.ToString());
                generated_code.Add("brlo S9_cekdif_selesai");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbr ax2, 1;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sbis pina,7;");
                generated_code.Add("sbr ac1,1;");
                generated_code.Add("sbic pina,7;");
                generated_code.Add("cbr ac1,1;");
                generated_code.Add("S9_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pina,7;");
                generated_code.Add("sbr ac1,1;");
                generated_code.Add("sbic pina,7;");
                generated_code.Add("cbr ac1,1;");
            }

            // Input 10 reads PB7, mask 2 (bit 1).
            if (Project.InputFilter10 != 0)
            {
                generated_code.Add("in ax1,pinb;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S9_16_bit_status;");
                generated_code.Add("sbrs ax3,7;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,7;");
                generated_code.Add("ldi  ax1,0b00000010");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,7;");
                generated_code.Add("cbr ax2,2;");
                generated_code.Add("sbrc ax3,7;");
                generated_code.Add("sbr ax2,2;");
                // PB7's level is kept in bit 1 of S9_16_bit_status for the next comparison.
                generated_code.Add("sts S9_16_bit_status,ax2;");
                generated_code.Add("sbrs ax1,1;");
                generated_code.Add("rjmp S10_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("cbr ax2, 2;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sts AntiBouncing10,reg_zero");
                generated_code.Add("S10_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbrc ax2,1;");
                generated_code.Add("rjmp S10_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing10;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing10,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter10.ToString());
                generated_code.Add("brlo S10_cekdif_selesai");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbr ax2, 2;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sbis pinb,7;");
                generated_code.Add("sbr ac1,2;");
                generated_code.Add("sbic pinb,7;");
                generated_code.Add("cbr ac1,2;");
                generated_code.Add("S10_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pinb,7;");
                generated_code.Add("sbr ac1,2;");
                generated_code.Add("sbic pinb,7;");
                generated_code.Add("cbr ac1,2;");
            }

            // Input 11 reads PE5, mask 4 (bit 2).
            if (Project.InputFilter11 != 0)
            {
                generated_code.Add("in ax1,pine;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S9_16_bit_status;");
                generated_code.Add("sbrs ax3,5;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,5;");
                generated_code.Add("ldi  ax1,0b00000100");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,5;");
                generated_code.Add("cbr ax2,4;");
                generated_code.Add("sbrc ax3,5;");
                generated_code.Add("sbr ax2,4;");
                generated_code.Add("sts S9_16_bit_status,ax2;");
                generated_code.Add("sbrs ax1,2;");
                generated_code.Add("rjmp S11_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("cbr ax2, 4;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sts AntiBouncing11,reg_zero");
                generated_code.Add("S11_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbrc ax2,2;");
                generated_code.Add("rjmp S11_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing11;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing11,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter11.ToString());
                generated_code.Add("brlo S11_cekdif_selesai");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbr ax2, 4;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sbis pine,5;");
                generated_code.Add("sbr ac1,4;");
                generated_code.Add("sbic pine,5;");
                generated_code.Add("cbr ac1,4;");
                generated_code.Add("S11_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pine,5;");
                generated_code.Add("sbr ac1,4;");
                generated_code.Add("sbic pine,5;");
                generated_code.Add("cbr ac1,4;");
            }

            // Input 12 reads port G with lds and keeps an extra copy in ax4. The final update
            // tests that register with sbrs and sbrc instead of testing the port with sbis and
            // sbic.
            if (Project.InputFilter12 != 0)
            {
                generated_code.Add("lds ax1,ping;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                // ax4 is needed because ax3 is overwritten by Selisih_10ms during counting. By the
                // time the switch bit is set, ax3 no longer holds the port value.
                generated_code.Add("mov ax4,ax1;"); //copy to ax4
                generated_code.Add("lds ax2, S9_16_bit_status;");
                generated_code.Add("sbrs ax3,0;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,0;");
                generated_code.Add("ldi  ax1,0b00001000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,0;");
                generated_code.Add("cbr ax2,8;");
                generated_code.Add("sbrc ax3,0;");
                generated_code.Add("sbr ax2,8;");
                // Input 12's level goes into bit 3 of the stored levels, taken from bit 0 of the
                // port G value.
                generated_code.Add("sts S9_16_bit_status,ax2;");
                generated_code.Add("sbrs ax1,3;");
                generated_code.Add("rjmp S12_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("cbr ax2, 8;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sts AntiBouncing12,reg_zero");
                generated_code.Add("S12_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbrc ax2,3;");
                generated_code.Add("rjmp S12_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing12;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing12,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter12.ToString());
                generated_code.Add("brlo S12_cekdif_selesai");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbr ax2, 8;");
                generated_code.Add("sts S9_16_count_status,ax2");
                // Uses the port value sampled at the start of this block. A clear bit 0 sets bit 3
                // of ac1 and a set bit clears it, the same inversion as the other inputs.
                generated_code.Add("sbrs ax4,0;");
                generated_code.Add("sbr ac1,8;");
                generated_code.Add("sbrc ax4,0;");
                generated_code.Add("cbr ac1,8;");
                generated_code.Add("S12_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 12 also reads port G into ax1 and tests the register rather
                // than the port.
                generated_code.Add("lds ax1,ping;"); //read current input state
                generated_code.Add("sbrs ax1,0;");
                generated_code.Add("sbr ac1,8;");
                generated_code.Add("sbrc ax1,0;");
                generated_code.Add("cbr ac1,8;");
            }

            // Input 13 reads PE7, mask 16 (bit 4).
            if (Project.InputFilter13 != 0)
            {
                generated_code.Add("in ax1,pine;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S9_16_bit_status;");
                generated_code.Add("sbrs ax3,7;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,7;");
                generated_code.Add("ldi  ax1,0b00010000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,7;");
                generated_code.Add("cbr ax2,16;");
                generated_code.Add("sbrc ax3,7;");
                generated_code.Add("sbr ax2,16;");
                generated_code.Add("sts S9_16_bit_status,ax2;");
                generated_code.Add("sbrs ax1,4;");
                generated_code.Add("rjmp S13_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("cbr ax2, 16;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sts AntiBouncing13,reg_zero");
                generated_code.Add("S13_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbrc ax2,4;");
                generated_code.Add("rjmp S13_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing13;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing13,ax2");
                // Input 13's threshold comes from InputFilter13. A value of zero never reaches
                // this line, because the else branch is emitted instead.
                generated_code.Add("cpi ax2," + Project.InputFilter13.ToString());
                generated_code.Add("brlo S13_cekdif_selesai");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbr ax2, 16;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sbis pine,7;");
                generated_code.Add("sbr ac1,16;");
                generated_code.Add("sbic pine,7;");
                generated_code.Add("cbr ac1,16;");
                generated_code.Add("S13_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pine,7;");
                generated_code.Add("sbr ac1,16;");
                generated_code.Add("sbic pine,7;");
                generated_code.Add("cbr ac1,16;");
            }

            // Input 14 reads PB4, mask 32 (bit 5).
            if (Project.InputFilter14 != 0)
            {
                generated_code.Add("in ax1,pinb;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S9_16_bit_status;");
                generated_code.Add("sbrs ax3,4;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,4;");
                generated_code.Add("ldi  ax1,0b00100000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,4;");
                generated_code.Add("cbr ax2,32;");
                generated_code.Add("sbrc ax3,4;");
                generated_code.Add("sbr ax2,32;");
                generated_code.Add("sts S9_16_bit_status,ax2;");
                generated_code.Add("sbrs ax1,5;");
                generated_code.Add("rjmp S14_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("cbr ax2, 32;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sts AntiBouncing14,reg_zero");
                generated_code.Add("S14_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbrc ax2,5;");
                generated_code.Add("rjmp S14_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing14;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing14,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter14.ToString());
                generated_code.Add("brlo S14_cekdif_selesai");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbr ax2, 32;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sbis pinb,4;");
                generated_code.Add("sbr ac1,32;");
                generated_code.Add("sbic pinb,4;");
                generated_code.Add("cbr ac1,32;");
                generated_code.Add("S14_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pinb,4;");
                generated_code.Add("sbr ac1,32;");
                generated_code.Add("sbic pinb,4;");
                generated_code.Add("cbr ac1,32;");
            }

            // Input 15 reads PA6, mask 64 (bit 6).
            if (Project.InputFilter15 != 0)
            {
                generated_code.Add("in ax1,pina;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S9_16_bit_status;");
                generated_code.Add("sbrs ax3,6;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,6;");
                generated_code.Add("ldi  ax1,0b01000000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,6;");
                generated_code.Add("cbr ax2,64;");
                generated_code.Add("sbrc ax3,6;");
                generated_code.Add("sbr ax2,64;");
                generated_code.Add("sts S9_16_bit_status,ax2;");
                generated_code.Add("sbrs ax1,6;");
                generated_code.Add("rjmp S15_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("cbr ax2, 64;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sts AntiBouncing15,reg_zero");
                generated_code.Add("S15_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbrc ax2,6;");
                generated_code.Add("rjmp S15_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing15;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing15,ax2");
                // The brlo that follows compares unsigned, so a threshold of 200 acts as 200 and
                // not as a negative byte.
                generated_code.Add("cpi ax2," + Project.InputFilter15.ToString());
                generated_code.Add("brlo S15_cekdif_selesai");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbr ax2, 64;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sbis pina,6;");
                generated_code.Add("sbr ac1,64;");
                generated_code.Add("sbic pina,6;");
                generated_code.Add("cbr ac1,64;");
                generated_code.Add("S15_cekdif_selesai:");
            }
            else
            {
                generated_code.Add("sbis pina,6;");
                generated_code.Add("sbr ac1,64;");
                generated_code.Add("sbic pina,6;");
                generated_code.Add("cbr ac1,64;");
            }

            // Input 16 reads PB6, mask 128 (bit 7), the last bit of the second byte.
            if (Project.InputFilter16 != 0)
            {
                generated_code.Add("in ax1,pinb;"); //read current input state
                generated_code.Add("mov ax3,ax1;"); //copy to ax3
                generated_code.Add("lds ax2, S9_16_bit_status;");
                generated_code.Add("sbrs ax3,6;");
                generated_code.Add("ldi  ax1,0b00000000");
                generated_code.Add("sbrc ax3,6;");
                generated_code.Add("ldi  ax1,0b10000000");
                generated_code.Add("eor ax1,ax2;");
                generated_code.Add("sbrs ax3,6;");
                generated_code.Add("cbr ax2,128;");
                generated_code.Add("sbrc ax3,6;");
                generated_code.Add("sbr ax2,128;");
                generated_code.Add("sts S9_16_bit_status,ax2;");
                generated_code.Add("sbrs ax1,7;");
                generated_code.Add("rjmp S16_tidak_ada_perbedaan");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("cbr ax2, 128;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sts AntiBouncing16,reg_zero");
                generated_code.Add("S16_tidak_ada_perbedaan:");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbrc ax2,7;");
                generated_code.Add("rjmp S16_cekdif_selesai");
                generated_code.Add("lds ax2, AntiBouncing16;");
                generated_code.Add("lds ax3, Selisih_10ms");
                generated_code.Add("add ax2,ax3");
                generated_code.Add("sts AntiBouncing16,ax2");
                generated_code.Add("cpi ax2," + Project.InputFilter16.ToString());
                generated_code.Add("brlo S16_cekdif_selesai");
                generated_code.Add("lds ax2, S9_16_count_status;");
                generated_code.Add("sbr ax2, 128;");
                generated_code.Add("sts S9_16_count_status,ax2");
                generated_code.Add("sbis pinb,6;");
                generated_code.Add("sbr ac1,128;");
                generated_code.Add("sbic pinb,6;");
                generated_code.Add("cbr ac1,128;");
                generated_code.Add("S16_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 16 is the last write to ac1 before the second byte is stored.
                generated_code.Add("sbis pinb,6;");
                generated_code.Add("sbr ac1,128;");
                generated_code.Add("sbic pinb,6;");
                generated_code.Add("cbr ac1,128;");
            }

            // Stores the second byte to PetaMemori.Switch + 1, completing both switch bytes for
            // this scan.
            generated_code.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch + 1, "ac1"));
            // code.adds fills result from the list through the ref parameter.
            code.adds(ref result, generated_code);
            return result;
        }
    }
}
