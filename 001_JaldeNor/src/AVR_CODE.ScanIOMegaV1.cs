/*
 * Generates AVR assembly text that reads sixteen digital inputs from ports F, D, E, A and B and
 * packs them, one bit per input, into two bytes: the bytes at PetaMemori.Switch and
 * PetaMemori.Switch + 1. For each input the matching Project.InputFilterN value decides which code
 * is generated. When it is zero, the pin level is copied straight into the output bit. When it is
 * nonzero, the generated code debounces the pin, using the shared status bytes S1_8_* or S9_16_*,
 * a per-input AntiBouncingN counter and the value in Selisih_10ms. The lines are collected in a
 * list and joined through code.adds.
 */
using System.Collections.Generic;

namespace JaldeNor
{
    public static partial class AVR_CODE
    {

        /// <summary>
        /// Builds the assembly in two groups, for inputs 1–8 and then 9–16. Each group loads the
        /// current output byte into ac1, edits one bit per input in order from bit 0 to bit 7, then
        /// ends with the text that Tulis_SRAM_memakai_Register returns for that address and
        /// register. Every label is a fixed string such as S1_tidak_ada_perbedaan, so one program
        /// assembled as a single unit can hold the returned text only once.
        /// </summary>
        public static string ScanIO_PLC_MEGA_V1() 
        {
            string final_code = string.Empty;
            // Each entry is one assembly line, in execution order. Blocks are appended in
            // sequence, so their relative order is the order the generated code runs in.
            List<string> list_code = new List<string>();
            #region SwitchIn
            // ac1 starts with the byte already stored, not with zero. A debounced input whose
            // count has not yet reached its filter therefore leaves its bit at the last settled
            // value instead of clearing it.
            list_code.Add("lds ac1," + PetaMemori.Switch);

            // The filter value is pasted as the immediate operand of a cpi further down. cpi
            // compares a register with an 8-bit constant, so the generated line only assembles for
            // values that fit in a byte.
            if (Project.InputFilter1 != 0)
            {
                // The whole port is read once. ax3 keeps the raw byte so the pin can still be
                // tested by position after ax1 has been shifted.
                list_code.Add("in ax1,pinf;");
                list_code.Add("mov ax3,ax1;");
                // S1_8_bit_status holds the last raw sample of inputs 1–8, with bit n belonging to
                // input n+1. It is what each new read is compared against.
                list_code.Add("lds ax2, S1_8_bit_status;");
                // Seven right shifts move PINF bit 7 down to bit 0, the bit this input owns in the
                // status bytes. For example, 1000_0000 becomes 0000_0001. The other blocks use
                // different shift counts to land their pin on their own bit.
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                // After the XOR, bit 0 of ax1 is 1 only when the pin differs from the previous
                // sample. Only that bit is tested below, so whatever the other bits hold is
                // ignored.
                list_code.Add("eor ax1,ax2;");
                // This skip pair copies the raw pin level (ax3 bit 7) into status bit 0. If the
                // pin is high, cbr is skipped and sbr runs. If the pin is low, cbr runs and sbr is
                // skipped.
                list_code.Add("sbrs ax3,7;");
                list_code.Add("cbr ax2,1;");
                list_code.Add("sbrc ax3,7;");
                list_code.Add("sbr ax2,1;");
                // The new sample is saved before any branching, so the next pass compares against
                // this one whether or not a change was found now.
                list_code.Add("sts S1_8_bit_status,ax2;");
                // sbrs skips the jump when a change was detected. In that case execution falls
                // into the reset code below; otherwise it jumps past the reset.
                list_code.Add("sbrs ax1,0;");
                list_code.Add("rjmp S1_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("cbr ax2, 1;");
                list_code.Add("sts S1_8_count_status,ax2");
                // Storing reg_zero into AntiBouncing1 restarts this input's count, so the level
                // has to hold unchanged for the full filter count again.
                list_code.Add("sts AntiBouncing1,reg_zero");
                // Both paths meet here. After a reset, execution falls straight into the counting
                // code, so the count gets its first increment on the same pass that saw the
                // change.
                list_code.Add("S1_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S1_8_count_status;");
                // If the settled bit is already set, counting is skipped. The counter therefore
                // grows only while the input is unsettled, and ac1 keeps its bit.
                list_code.Add("sbrc ax2,0;");
                list_code.Add("rjmp S1_cekdif_selesai");

                // Adds the Selisih_10ms value to this input's one-byte count and stores it back.
                // The amount added per pass depends on that shared variable, not on a fixed step.
                list_code.Add("lds ax2, AntiBouncing1;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing1,ax2");
                // brlo is an unsigned "lower" branch, so the input settles once the count is
                // greater than or equal to the filter. Example: a filter of 5 with Selisih_10ms at
                // 2 gives counts 2, 4 and then 6, so it settles on the third pass after the last
                // change.
                list_code.Add("cpi ax2," + Project.InputFilter1);
                list_code.Add("brlo S1_cekdif_selesai");

                // Marks the input as settled, which stops further counting until the next change
                // clears this bit again.
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbr ax2, 1;");
                list_code.Add("sts S1_8_count_status,ax2");

                // The pin is copied into ac1 inverted. A low pin sets bit 0 (sbis skips only when
                // the pin is high), and a high pin clears it. The port is read again here rather
                // than taken from ax3.
                list_code.Add("sbis pinf,7;");
                list_code.Add("sbr ac1,1;");
                list_code.Add("sbic pinf,7;");
                list_code.Add("cbr ac1,1;");
                // Unsettled inputs and inputs that are already settled jump here with ac1 bit 0
                // left untouched.
                list_code.Add("S1_cekdif_selesai:");
            }
            else
            {
                // With no filter, bit 0 follows the pin on every pass, with the same inversion:
                // low sets the bit, high clears it. The status and count bytes are not touched for
                // this input.
                list_code.Add("sbis pinf,7;");
                list_code.Add("sbr ac1,1;");
                list_code.Add("sbic pinf,7;");
                list_code.Add("cbr ac1,1;");
            }
            // Input 2 is PINF bit 6. Five right shifts move it to bit 1, for example 0100_0000
            // becomes 0000_0010. Its status, count and ac1 bit are therefore bit 1, with mask 2.
            if (Project.InputFilter2 != 0)
            {
                list_code.Add("in ax1,pinf;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S1_8_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,6;");
                list_code.Add("cbr ax2,2;");
                list_code.Add("sbrc ax3,6;");
                list_code.Add("sbr ax2,2;");
                list_code.Add("sts S1_8_bit_status,ax2;");
                // Tests only bit 1, this input's position after the XOR with S1_8_bit_status.
                list_code.Add("sbrs ax1,1;");
                list_code.Add("rjmp S2_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("cbr ax2, 2;");
                list_code.Add("sts S1_8_count_status,ax2");
                // Restarts AntiBouncing2, the counter used only by input 2.
                list_code.Add("sts AntiBouncing2,reg_zero");
                list_code.Add("S2_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbrc ax2,1;");
                list_code.Add("rjmp S2_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing2;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing2,ax2");
                // Same threshold rule as input 1, using InputFilter2 as the byte immediate.
                list_code.Add("cpi ax2," + Project.InputFilter2);
                list_code.Add("brlo S2_cekdif_selesai");

                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbr ax2, 2;");
                list_code.Add("sts S1_8_count_status,ax2");

                // Inverted copy of PINF bit 6 into ac1 bit 1, mask 2.
                list_code.Add("sbis pinf,6;");
                list_code.Add("sbr ac1,2;");
                list_code.Add("sbic pinf,6;");
                list_code.Add("cbr ac1,2;");
                list_code.Add("S2_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 2 copies PINF bit 6 into ac1 bit 1 on every pass.
                list_code.Add("sbis pinf,6;");
                list_code.Add("sbr ac1,2;");
                list_code.Add("sbic pinf,6;");
                list_code.Add("cbr ac1,2;");
            }
            // Input 3 is PINF bit 5. Three right shifts move it to bit 2 (0010_0000 becomes
            // 0000_0100), so its mask is 4.
            if (Project.InputFilter3 != 0)
            {
                list_code.Add("in ax1,pinf;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S1_8_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,5;");
                list_code.Add("cbr ax2,4;");
                list_code.Add("sbrc ax3,5;");
                list_code.Add("sbr ax2,4;");
                list_code.Add("sts S1_8_bit_status,ax2;");
                // Bit 2 of ax1 is set only when PINF bit 5 differs from status bit 2.
                list_code.Add("sbrs ax1,2;");
                list_code.Add("rjmp S3_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("cbr ax2, 4;");
                list_code.Add("sts S1_8_count_status,ax2");
                list_code.Add("sts AntiBouncing3,reg_zero");
                list_code.Add("S3_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbrc ax2,2;");
                list_code.Add("rjmp S3_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing3;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing3,ax2");

                // Input 3 settles when AntiBouncing3 reaches InputFilter3.
                list_code.Add("cpi ax2," + Project.InputFilter3);
                list_code.Add("brlo S3_cekdif_selesai");

                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbr ax2, 4;");
                list_code.Add("sts S1_8_count_status,ax2");

                // Inverted copy of PINF bit 5 into ac1 bit 2, done only when input 3 has just
                // settled.
                list_code.Add("sbis pinf,5;");
                list_code.Add("sbr ac1,4;");
                list_code.Add("sbic pinf,5;");
                list_code.Add("cbr ac1,4;");
                list_code.Add("S3_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 3 copies PINF bit 5 into ac1 bit 2 on every pass.
                list_code.Add("sbis pinf,5;");
                list_code.Add("sbr ac1,4;");
                list_code.Add("sbic pinf,5;");
                list_code.Add("cbr ac1,4;");
            }
            // Input 4 is PINF bit 4. One right shift moves it to bit 3 (0001_0000 becomes
            // 0000_1000), so its mask is 8.
            if (Project.InputFilter4 != 0)
            {
                list_code.Add("in ax1,pinf;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S1_8_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,4;");
                list_code.Add("cbr ax2,8;");
                list_code.Add("sbrc ax3,4;");
                list_code.Add("sbr ax2,8;");
                list_code.Add("sts S1_8_bit_status,ax2;");
                // Tests bit 3, the position input 4 reaches after the single shift.
                list_code.Add("sbrs ax1,3;");
                list_code.Add("rjmp S4_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("cbr ax2, 8;");
                list_code.Add("sts S1_8_count_status,ax2");
                list_code.Add("sts AntiBouncing4,reg_zero");
                list_code.Add("S4_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbrc ax2,3;");
                list_code.Add("rjmp S4_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing4;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing4,ax2");

                // Input 4 settles when AntiBouncing4 reaches InputFilter4.
                list_code.Add("cpi ax2," + Project.InputFilter4);
                list_code.Add("brlo S4_cekdif_selesai");

                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbr ax2, 8;");
                list_code.Add("sts S1_8_count_status,ax2");

                // Inverted copy of PINF bit 4 into ac1 bit 3.
                list_code.Add("sbis pinf,4;");
                list_code.Add("sbr ac1,8;");
                list_code.Add("sbic pinf,4;");
                list_code.Add("cbr ac1,8;");
                list_code.Add("S4_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 4 copies PINF bit 4 into ac1 bit 3.
                list_code.Add("sbis pinf,4;");
                list_code.Add("sbr ac1,8;");
                list_code.Add("sbic pinf,4;");
                list_code.Add("cbr ac1,8;");
            }
            // Input 5 reads port D, not F. PIND bit 5 is shifted right once to bit 4 (0010_0000
            // becomes 0001_0000), so its mask is 16. It still shares S1_8_bit_status and
            // S1_8_count_status with inputs 1–4.
            if (Project.InputFilter5 != 0)
            {
                list_code.Add("in ax1,pind;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S1_8_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,5;");
                list_code.Add("cbr ax2,16;");
                list_code.Add("sbrc ax3,5;");
                list_code.Add("sbr ax2,16;");
                list_code.Add("sts S1_8_bit_status,ax2;");
                // Bit 4 of ax1 is set only when PIND bit 5 differs from status bit 4.
                list_code.Add("sbrs ax1,4;");
                list_code.Add("rjmp S5_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("cbr ax2, 16;");
                list_code.Add("sts S1_8_count_status,ax2");
                list_code.Add("sts AntiBouncing5,reg_zero");
                list_code.Add("S5_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbrc ax2,4;");
                list_code.Add("rjmp S5_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing5;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing5,ax2");

                // Input 5 settles when AntiBouncing5 reaches InputFilter5.
                list_code.Add("cpi ax2," + Project.InputFilter5);
                list_code.Add("brlo S5_cekdif_selesai");

                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbr ax2, 16;");
                list_code.Add("sts S1_8_count_status,ax2");

                // Inverted copy of PIND bit 5 into ac1 bit 4.
                list_code.Add("sbis pind,5;");
                list_code.Add("sbr ac1,16;");
                list_code.Add("sbic pind,5;");
                list_code.Add("cbr ac1,16;");
                list_code.Add("S5_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 5 copies PIND bit 5 into ac1 bit 4.
                list_code.Add("sbis pind,5;");
                list_code.Add("sbr ac1,16;");
                list_code.Add("sbic pind,5;");
                list_code.Add("cbr ac1,16;");
            }
            // Input 6 is PINE bit 4. Here the bit has to move up, so a single left shift places it
            // at bit 5 (0001_0000 becomes 0010_0000), mask 32.
            if (Project.InputFilter6 != 0)
            {
                list_code.Add("in ax1,pine;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S1_8_bit_status;");
                list_code.Add("lsl ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,4;");
                list_code.Add("cbr ax2,32;");
                list_code.Add("sbrc ax3,4;");
                list_code.Add("sbr ax2,32;");
                list_code.Add("sts S1_8_bit_status,ax2;");
                // Tests bit 5, where PINE bit 4 sits after the left shift.
                list_code.Add("sbrs ax1,5;");
                list_code.Add("rjmp S6_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("cbr ax2, 32;");
                list_code.Add("sts S1_8_count_status,ax2");
                list_code.Add("sts AntiBouncing6,reg_zero");
                list_code.Add("S6_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbrc ax2,5;");
                list_code.Add("rjmp S6_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing6;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing6,ax2");

                // Input 6 settles when AntiBouncing6 reaches InputFilter6.
                list_code.Add("cpi ax2," + Project.InputFilter6);
                list_code.Add("brlo S6_cekdif_selesai");

                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbr ax2, 32;");
                list_code.Add("sts S1_8_count_status,ax2");

                // Inverted copy of PINE bit 4 into ac1 bit 5.
                list_code.Add("sbis pine,4;");
                list_code.Add("sbr ac1,32;");
                list_code.Add("sbic pine,4;");
                list_code.Add("cbr ac1,32;");
                list_code.Add("S6_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 6 copies PINE bit 4 into ac1 bit 5.
                list_code.Add("sbis pine,4;");
                list_code.Add("sbr ac1,32;");
                list_code.Add("sbic pine,4;");
                list_code.Add("cbr ac1,32;");
            }
            // Input 7 is PIND bit 7. One right shift places it at bit 6 (1000_0000 becomes
            // 0100_0000), mask 64.
            if (Project.InputFilter7 != 0)
            {
                list_code.Add("in ax1,pind;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S1_8_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,7;");
                list_code.Add("cbr ax2,64;");
                list_code.Add("sbrc ax3,7;");
                list_code.Add("sbr ax2,64;");
                list_code.Add("sts S1_8_bit_status,ax2;");
                // Bit 6 of ax1 is set only when PIND bit 7 differs from status bit 6.
                list_code.Add("sbrs ax1,6;");
                list_code.Add("rjmp S7_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("cbr ax2, 64;");
                list_code.Add("sts S1_8_count_status,ax2");
                list_code.Add("sts AntiBouncing7,reg_zero");
                list_code.Add("S7_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbrc ax2,6;");
                list_code.Add("rjmp S7_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing7;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing7,ax2");

                // Input 7 settles when AntiBouncing7 reaches InputFilter7.
                list_code.Add("cpi ax2," + Project.InputFilter7);
                list_code.Add("brlo S7_cekdif_selesai");

                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbr ax2, 64;");
                list_code.Add("sts S1_8_count_status,ax2");

                // Inverted copy of PIND bit 7 into ac1 bit 6.
                list_code.Add("sbis pind,7;");
                list_code.Add("sbr ac1,64;");
                list_code.Add("sbic pind,7;");
                list_code.Add("cbr ac1,64;");
                list_code.Add("S7_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 7 copies PIND bit 7 into ac1 bit 6.
                list_code.Add("sbis pind,7;");
                list_code.Add("sbr ac1,64;");
                list_code.Add("sbic pind,7;");
                list_code.Add("cbr ac1,64;");
            }
            // Input 8 is PIND bit 6. One left shift places it at bit 7 (0100_0000 becomes
            // 1000_0000), mask 128. This fills the last bit of the first group.
            if (Project.InputFilter8 != 0)
            {
                list_code.Add("in ax1,pind;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S1_8_bit_status;");
                list_code.Add("lsl ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,6;");
                list_code.Add("cbr ax2,128;");
                list_code.Add("sbrc ax3,6;");
                list_code.Add("sbr ax2,128;");
                list_code.Add("sts S1_8_bit_status,ax2;");
                // Tests bit 7, where PIND bit 6 sits after the left shift.
                list_code.Add("sbrs ax1,7;");
                list_code.Add("rjmp S8_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("cbr ax2, 128;");
                list_code.Add("sts S1_8_count_status,ax2");
                list_code.Add("sts AntiBouncing8,reg_zero");
                list_code.Add("S8_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbrc ax2,7;");
                list_code.Add("rjmp S8_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing8;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing8,ax2");

                // Input 8 settles when AntiBouncing8 reaches InputFilter8.
                list_code.Add("cpi ax2," + Project.InputFilter8);
                list_code.Add("brlo S8_cekdif_selesai");

                list_code.Add("lds ax2, S1_8_count_status;");
                list_code.Add("sbr ax2, 128;");
                list_code.Add("sts S1_8_count_status,ax2");

                // Inverted copy of PIND bit 6 into ac1 bit 7.
                list_code.Add("sbis pind,6;");
                list_code.Add("sbr ac1,128;");
                list_code.Add("sbic pind,6;");
                list_code.Add("cbr ac1,128;");
                list_code.Add("S8_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 8 copies PIND bit 6 into ac1 bit 7.
                list_code.Add("sbis pind,6;");
                list_code.Add("sbr ac1,128;");
                list_code.Add("sbic pind,6;");
                list_code.Add("cbr ac1,128;");
            }
            // Once all eight bits have been decided, the text returned for PetaMemori.Switch with
            // register ac1 closes the first group. It must come before ac1 is reloaded below,
            // because the second group reuses ac1.
            list_code.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch, "ac1"));
            #endregion
            #region Switch9_16
            // The second group works on the next byte, PetaMemori.Switch + 1. It again starts from
            // the stored value, so unsettled inputs keep their old bits.
            list_code.Add("lds ac1," + (PetaMemori.Switch + 1).ToString());

            // Input 9 is PINA bit 7. Seven right shifts bring it to bit 0, mask 1. From here on,
            // the status and count bits live in the S9_16_* bytes, with bit n belonging to input
            // n+9.
            if (Project.InputFilter9 != 0)
            {
                list_code.Add("in ax1,pina;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S9_16_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,7;");
                list_code.Add("cbr ax2,1;");
                list_code.Add("sbrc ax3,7;");
                list_code.Add("sbr ax2,1;");
                list_code.Add("sts S9_16_bit_status,ax2;");
                // Bit 0 of ax1 is set only when PINA bit 7 differs from S9_16_bit_status bit 0.
                list_code.Add("sbrs ax1,0;");
                list_code.Add("rjmp S9_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("cbr ax2, 1;");
                list_code.Add("sts S9_16_count_status,ax2");
                list_code.Add("sts AntiBouncing9,reg_zero");
                list_code.Add("S9_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbrc ax2,0;");
                list_code.Add("rjmp S9_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing9;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing9,ax2");
                // Input 9 settles when AntiBouncing9 reaches InputFilter9.
                list_code.Add("cpi ax2," + Project.InputFilter9);
                list_code.Add("brlo S9_cekdif_selesai");

                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbr ax2, 1;");
                list_code.Add("sts S9_16_count_status,ax2");

                // Inverted copy of PINA bit 7 into ac1 bit 0 of the second byte.
                list_code.Add("sbis pina,7;");
                list_code.Add("sbr ac1,1;");
                list_code.Add("sbic pina,7;");
                list_code.Add("cbr ac1,1;");
                list_code.Add("S9_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 9 copies PINA bit 7 into ac1 bit 0.
                list_code.Add("sbis pina,7;");
                list_code.Add("sbr ac1,1;");
                list_code.Add("sbic pina,7;");
                list_code.Add("cbr ac1,1;");
            }
            // Input 10 is PINB bit 7. Six right shifts bring it to bit 1 (1000_0000 becomes
            // 0000_0010), mask 2.
            if (Project.InputFilter10 != 0)
            {
                list_code.Add("in ax1,pinb;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S9_16_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,7;");
                list_code.Add("cbr ax2,2;");
                list_code.Add("sbrc ax3,7;");
                list_code.Add("sbr ax2,2;");
                list_code.Add("sts S9_16_bit_status,ax2;");
                // Tests bit 1, where PINB bit 7 sits after six shifts.
                list_code.Add("sbrs ax1,1;");
                list_code.Add("rjmp S10_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("cbr ax2, 2;");
                list_code.Add("sts S9_16_count_status,ax2");
                list_code.Add("sts AntiBouncing10,reg_zero");
                list_code.Add("S10_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbrc ax2,1;");
                list_code.Add("rjmp S10_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing10;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing10,ax2");
                // Input 10 settles when AntiBouncing10 reaches InputFilter10.
                list_code.Add("cpi ax2," + Project.InputFilter10);
                list_code.Add("brlo S10_cekdif_selesai");

                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbr ax2, 2;");
                list_code.Add("sts S9_16_count_status,ax2");

                // Inverted copy of PINB bit 7 into ac1 bit 1.
                list_code.Add("sbis pinb,7;");
                list_code.Add("sbr ac1,2;");
                list_code.Add("sbic pinb,7;");
                list_code.Add("cbr ac1,2;");
                list_code.Add("S10_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 10 copies PINB bit 7 into ac1 bit 1.
                list_code.Add("sbis pinb,7;");
                list_code.Add("sbr ac1,2;");
                list_code.Add("sbic pinb,7;");
                list_code.Add("cbr ac1,2;");
            }
            // Input 11 is PINE bit 5. Three right shifts bring it to bit 2, mask 4.
            if (Project.InputFilter11 != 0)
            {
                list_code.Add("in ax1,pine;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S9_16_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,5;");
                list_code.Add("cbr ax2,4;");
                list_code.Add("sbrc ax3,5;");
                list_code.Add("sbr ax2,4;");
                list_code.Add("sts S9_16_bit_status,ax2;");
                // Bit 2 of ax1 is set only when PINE bit 5 differs from status bit 2.
                list_code.Add("sbrs ax1,2;");
                list_code.Add("rjmp S11_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("cbr ax2, 4;");
                list_code.Add("sts S9_16_count_status,ax2");
                list_code.Add("sts AntiBouncing11,reg_zero");
                list_code.Add("S11_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbrc ax2,2;");
                list_code.Add("rjmp S11_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing11;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing11,ax2");

                // Input 11 settles when AntiBouncing11 reaches InputFilter11.
                list_code.Add("cpi ax2," + Project.InputFilter11);
                list_code.Add("brlo S11_cekdif_selesai");

                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbr ax2, 4;");
                list_code.Add("sts S9_16_count_status,ax2");

                // Inverted copy of PINE bit 5 into ac1 bit 2.
                list_code.Add("sbis pine,5;");
                list_code.Add("sbr ac1,4;");
                list_code.Add("sbic pine,5;");
                list_code.Add("cbr ac1,4;");
                list_code.Add("S11_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 11 copies PINE bit 5 into ac1 bit 2.
                list_code.Add("sbis pine,5;");
                list_code.Add("sbr ac1,4;");
                list_code.Add("sbic pine,5;");
                list_code.Add("cbr ac1,4;");
            }
            // Input 12 is PINE bit 6. Three right shifts bring it to bit 3 (0100_0000 becomes
            // 0000_1000), mask 8.
            if (Project.InputFilter12 != 0)
            {
                list_code.Add("in ax1,pine;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S9_16_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,6;");
                list_code.Add("cbr ax2,8;");
                list_code.Add("sbrc ax3,6;");
                list_code.Add("sbr ax2,8;");
                list_code.Add("sts S9_16_bit_status,ax2;");
                // Tests bit 3, where PINE bit 6 sits after three shifts.
                list_code.Add("sbrs ax1,3;");
                list_code.Add("rjmp S12_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("cbr ax2, 8;");
                list_code.Add("sts S9_16_count_status,ax2");
                list_code.Add("sts AntiBouncing12,reg_zero");
                list_code.Add("S12_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbrc ax2,3;");
                list_code.Add("rjmp S12_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing12;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing12,ax2");

                // Input 12 settles when AntiBouncing12 reaches InputFilter12.
                list_code.Add("cpi ax2," + Project.InputFilter12);
                list_code.Add("brlo S12_cekdif_selesai");

                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbr ax2, 8;");
                list_code.Add("sts S9_16_count_status,ax2");

                // Inverted copy of PINE bit 6 into ac1 bit 3.
                list_code.Add("sbis pine,6;");
                list_code.Add("sbr ac1,8;");
                list_code.Add("sbic pine,6;");
                list_code.Add("cbr ac1,8;");
                list_code.Add("S12_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 12 copies PINE bit 6 into ac1 bit 3.
                list_code.Add("sbis pine,6;");
                list_code.Add("sbr ac1,8;");
                list_code.Add("sbic pine,6;");
                list_code.Add("cbr ac1,8;");
            }
            // Input 13 is PINE bit 7. Three right shifts bring it to bit 4 (1000_0000 becomes
            // 0001_0000), mask 16.
            if (Project.InputFilter13 != 0)
            {
                list_code.Add("in ax1,pine;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S9_16_bit_status;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("lsr ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,7;");
                list_code.Add("cbr ax2,16;");
                list_code.Add("sbrc ax3,7;");
                list_code.Add("sbr ax2,16;");
                list_code.Add("sts S9_16_bit_status,ax2;");
                // Bit 4 of ax1 is set only when PINE bit 7 differs from status bit 4.
                list_code.Add("sbrs ax1,4;");
                list_code.Add("rjmp S13_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("cbr ax2, 16;");
                list_code.Add("sts S9_16_count_status,ax2");
                list_code.Add("sts AntiBouncing13,reg_zero");
                list_code.Add("S13_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbrc ax2,4;");
                list_code.Add("rjmp S13_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing13;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing13,ax2");

                // Input 13 settles when AntiBouncing13 reaches InputFilter13.
                list_code.Add("cpi ax2," + Project.InputFilter13);
                list_code.Add("brlo S13_cekdif_selesai");

                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbr ax2, 16;");
                list_code.Add("sts S9_16_count_status,ax2");

                // Inverted copy of PINE bit 7 into ac1 bit 4.
                list_code.Add("sbis pine,7;");
                list_code.Add("sbr ac1,16;");
                list_code.Add("sbic pine,7;");
                list_code.Add("cbr ac1,16;");
                list_code.Add("S13_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 13 copies PINE bit 7 into ac1 bit 4.
                list_code.Add("sbis pine,7;");
                list_code.Add("sbr ac1,16;");
                list_code.Add("sbic pine,7;");
                list_code.Add("cbr ac1,16;");
            }
            // Input 14 is PINB bit 4. One left shift brings it to bit 5, mask 32.
            if (Project.InputFilter14 != 0)
            {
                list_code.Add("in ax1,pinb;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S9_16_bit_status;");
                list_code.Add("lsl ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,4;");
                list_code.Add("cbr ax2,32;");
                list_code.Add("sbrc ax3,4;");
                list_code.Add("sbr ax2,32;");
                list_code.Add("sts S9_16_bit_status,ax2;");
                // Tests bit 5, where PINB bit 4 sits after the left shift.
                list_code.Add("sbrs ax1,5;");
                list_code.Add("rjmp S14_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("cbr ax2, 32;");
                list_code.Add("sts S9_16_count_status,ax2");
                list_code.Add("sts AntiBouncing14,reg_zero");
                list_code.Add("S14_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbrc ax2,5;");
                list_code.Add("rjmp S14_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing14;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing14,ax2");

                // Input 14 settles when AntiBouncing14 reaches InputFilter14.
                list_code.Add("cpi ax2," + Project.InputFilter14);
                list_code.Add("brlo S14_cekdif_selesai");

                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbr ax2, 32;");
                list_code.Add("sts S9_16_count_status,ax2");

                // Inverted copy of PINB bit 4 into ac1 bit 5.
                list_code.Add("sbis pinb,4;");
                list_code.Add("sbr ac1,32;");
                list_code.Add("sbic pinb,4;");
                list_code.Add("cbr ac1,32;");
                list_code.Add("S14_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 14 copies PINB bit 4 into ac1 bit 5.
                list_code.Add("sbis pinb,4;");
                list_code.Add("sbr ac1,32;");
                list_code.Add("sbic pinb,4;");
                list_code.Add("cbr ac1,32;");
            }
            // Input 15 is PINA bit 6, which already matches its slot at bit 6 (mask 64), so this
            // block has no shift at all.
            if (Project.InputFilter15 != 0)
            {
                list_code.Add("in ax1,pina;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S9_16_bit_status;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,6;");
                list_code.Add("cbr ax2,64;");
                list_code.Add("sbrc ax3,6;");
                list_code.Add("sbr ax2,64;");
                list_code.Add("sts S9_16_bit_status,ax2;");
                // Bit 6 of ax1 is set only when PINA bit 6 differs from status bit 6.
                list_code.Add("sbrs ax1,6;");
                list_code.Add("rjmp S15_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("cbr ax2, 64;");
                list_code.Add("sts S9_16_count_status,ax2");
                list_code.Add("sts AntiBouncing15,reg_zero");
                list_code.Add("S15_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbrc ax2,6;");
                list_code.Add("rjmp S15_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing15;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing15,ax2");

                // Input 15 settles when AntiBouncing15 reaches InputFilter15.
                list_code.Add("cpi ax2," + Project.InputFilter15);
                list_code.Add("brlo S15_cekdif_selesai");

                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbr ax2, 64;");
                list_code.Add("sts S9_16_count_status,ax2");

                // Inverted copy of PINA bit 6 into ac1 bit 6.
                list_code.Add("sbis pina,6;");
                list_code.Add("sbr ac1,64;");
                list_code.Add("sbic pina,6;");
                list_code.Add("cbr ac1,64;");
                list_code.Add("S15_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 15 copies PINA bit 6 into ac1 bit 6.
                list_code.Add("sbis pina,6;");
                list_code.Add("sbr ac1,64;");
                list_code.Add("sbic pina,6;");
                list_code.Add("cbr ac1,64;");
            }
            // Input 16 is PINB bit 6. One left shift brings it to bit 7, mask 128, completing the
            // second byte.
            if (Project.InputFilter16 != 0)
            {
                list_code.Add("in ax1,pinb;");
                list_code.Add("mov ax3,ax1;");
                list_code.Add("lds ax2, S9_16_bit_status;");
                list_code.Add("lsl ax1;");
                list_code.Add("eor ax1,ax2;");
                list_code.Add("sbrs ax3,6;");
                list_code.Add("cbr ax2,128;");
                list_code.Add("sbrc ax3,6;");
                list_code.Add("sbr ax2,128;");
                list_code.Add("sts S9_16_bit_status,ax2;");
                // Tests bit 7, where PINB bit 6 sits after the left shift.
                list_code.Add("sbrs ax1,7;");
                list_code.Add("rjmp S16_tidak_ada_perbedaan");// Pake If dan jump
                //Ngapus Antibouncing
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("cbr ax2, 128;");
                list_code.Add("sts S9_16_count_status,ax2");
                list_code.Add("sts AntiBouncing16,reg_zero");
                list_code.Add("S16_tidak_ada_perbedaan:");
                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbrc ax2,7;");
                list_code.Add("rjmp S16_cekdif_selesai");

                list_code.Add("lds ax2, AntiBouncing16;");
                list_code.Add("lds ax3, Selisih_10ms");
                list_code.Add("add ax2,ax3");
                list_code.Add("sts AntiBouncing16,ax2");

                // Input 16 settles when AntiBouncing16 reaches InputFilter16.
                list_code.Add("cpi ax2," + Project.InputFilter16);
                list_code.Add("brlo S16_cekdif_selesai");

                list_code.Add("lds ax2, S9_16_count_status;");
                list_code.Add("sbr ax2, 128;");
                list_code.Add("sts S9_16_count_status,ax2");

                // Inverted copy of PINB bit 6 into ac1 bit 7.
                list_code.Add("sbis pinb,6;");
                list_code.Add("sbr ac1,128;");
                list_code.Add("sbic pinb,6;");
                list_code.Add("cbr ac1,128;");
                list_code.Add("S16_cekdif_selesai:");
            }
            else
            {
                // Unfiltered input 16 copies PINB bit 6 into ac1 bit 7.
                list_code.Add("sbis pinb,6;");
                list_code.Add("sbr ac1,128;");
                list_code.Add("sbic pinb,6;");
                list_code.Add("cbr ac1,128;");
            }
            // Closes the second group with the text returned for PetaMemori.Switch + 1 and ac1,
            // after all eight bits of that byte have been decided.
            list_code.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch + 1, "ac1"));
            #endregion
            // final_code starts empty and is passed by ref together with the collected lines. The
            // returned string is whatever code.adds leaves in it.
            code.adds(ref final_code, list_code);
            return final_code;
        }

    }

}
