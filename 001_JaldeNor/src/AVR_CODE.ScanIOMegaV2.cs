/*
 * Generates AVR assembly text that samples sixteen input pins and packs their inverted levels into
 * two SRAM bytes, PetaMemori.Switch and the byte after it. Each pin gets one of two code shapes.
 * If its Project.InputFilterN value is zero, the bit is copied directly every pass. Otherwise a
 * debounce routine runs: the previous raw level is kept in a shared status byte, a settled flag in
 * a shared count-status byte, and a per-pin AntiBouncingN accumulator grows by Selisih_10ms until
 * it reaches the filter value. The emitted code loads ac1 from the target byte, runs eight pin
 * blocks, then stores ac1 back before reloading it for the second byte.
 */
using System.Collections.Generic;

namespace JaldeNor
{
    public static partial class AVR_CODE
    {
        /// <summary>
        /// Builds the instruction list in a fixed order: the eight pins of the first byte (bits 0
        /// to 7 at PetaMemori.Switch), that byte's write-back, then the eight pins of the second
        /// byte at PetaMemori.Switch + 1 and its write-back. The choice between filtered and
        /// unfiltered code is made here at generation time from each filter setting, not inside the
        /// emitted code. Changing a filter value therefore means regenerating the assembly. The
        /// returned text is whatever code.adds leaves in s.
        /// </summary>
        public static string ScanIO_PLC_MEGA_V2()
        {
            // Starts empty and is handed by reference to code.adds at the end, so the returned
            // text holds only what that call writes into it.
            string s = string.Empty;
            // One assembly line per entry, in execution order. Order matters because every emitted
            // skip instruction (sbrs, sbrc, sbis, sbic) acts on whichever entry comes right after
            // it.
            List<string> list = new List<string>();
            //D2
            list.Add("lds ac1," + PetaMemori.Switch.ToString()); //di sini register per 8 bit input dibuka

            // A nonzero filter selects the debounce version for this pin. Zero falls through to
            // the else branch, where the bit follows the pin on every pass with no delay.
            if (Project.InputFilter1 != 0)
            {
                // Port F is read once into ax1. ax1 is then shifted into a comparison value, while
                // the copy in ax3 keeps the untouched sample for the single-bit tests that follow.
                list.Add("in ax1,pinf;");
                list.Add("mov ax3,ax1;");
                // Bit 0 of S1_8_bit_status holds this pin's raw level from the previous pass. It
                // is loaded before being updated so the eor below compares the old level against
                // the new one.
                list.Add("lds ax2, S1_8_bit_status;");
                // Seven right shifts move port pin 7 down to bit 0, the position this pin owns in
                // the status byte. The other bits of ax1 become meaningless, and only bit 0 is
                // tested afterwards.
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                // After the eor, ax1 bit 0 is 1 only when the pin differs from its stored level.
                // Example: stored 0 with the pin high gives 1; stored 1 with the pin high gives 0.
                list.Add("eor ax1,ax2;");
                //update

                //jika input on
                list.Add("sbrs ax3,7;");
                // Together with the sbrc pair below, this makes status bit 0 copy the current pin
                // level. With the pin high, the cbr is skipped and the sbr runs. With the pin low,
                // the cbr runs and the sbr is skipped.
                list.Add("cbr ax2,1;");
                //jika input off
                list.Add("sbrc ax3,7;");
                list.Add("sbr ax2,1;");
                // The status is stored now, after the difference is already held in ax1, because
                // ax2 is reloaded with the count-status byte next. Storing any later would lose
                // the new level.
                list.Add("sts S1_8_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,0;");
                //else
                list.Add("rjmp S1_tidak_ada_perbedaan");
                // Reached only when the level changed. Clearing bit 0 of S1_8_count_status marks
                // the pin as unsettled, which lets the accumulation below run again on this and
                // later passes.
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("cbr ax2, 1;");
                list.Add("sts S1_8_count_status,ax2");
                // Restarts the pin's accumulator from reg_zero, so a bounce in the middle of a
                // count starts the wait over. Execution then falls straight into the accumulation
                // step in this same pass.
                list.Add("sts AntiBouncing1,reg_zero");
                //if

                list.Add("S1_tidak_ada_perbedaan:");
                // The changed and unchanged paths meet here. If bit 0 of the count status is set,
                // the pin has already settled: the rest of the block is skipped, and ac1 bit 0
                // keeps the value loaded from SRAM.
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbrc ax2,0;");
                list.Add("rjmp S1_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing1;");
                // Adds Selisih_10ms to AntiBouncing1 on each unsettled pass. Example with filter 5
                // and Selisih_10ms of 2: the pass that sees the change leaves 2, the next leaves
                // 4, and the third leaves 6, which is no longer below 5 and settles the pin.
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing1,ax2");

                // The filter value becomes the immediate operand of cpi, and brlo compares
                // unsigned bytes. Both the accumulator and the filter are therefore handled as
                // 8-bit values from 0 to 255.
                list.Add("cpi ax2," + Project.InputFilter1.ToString());
                list.Add("brlo S1_cekdif_selesai");
                // Marks the pin as settled. From the next pass on, the check above jumps straight
                // to the end label until a level change clears this bit again.
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbr ax2, 1;");
                list.Add("sts S1_8_count_status,ax2");

                // Writes the inverted pin level into ac1 bit 0: pin low sets the bit, pin high
                // clears it. The port is tested again with sbis/sbic here instead of reusing the
                // sample in ax3.
                list.Add("sbis pinf,7;");
                list.Add("sbr ac1,1;"); //jika ac1.bit0 = 1 maka di situ ada input mega
                list.Add("sbic pinf,7;");
                list.Add("cbr ac1,1;");
                // The S1 prefix keeps this label unique, so the sixteen copies of the routine
                // assemble without name clashes.
                list.Add("S1_cekdif_selesai:");
            }
            else
            {
                // Unfiltered path: the same inverted copy as in the settled case, done on every
                // pass without touching the status byte, count-status byte or accumulator.
                list.Add("sbis pinf,7;");
                list.Add("sbr ac1,1;"); //jika ac1.bit0 = 1 maka di situ ada input mega
                list.Add("sbic pinf,7;");
                list.Add("cbr ac1,1;");

            }

            //D3
            if (Project.InputFilter2 != 0)
            {
                // Same routine for port F pin 6, mapped to bit 1. Five right shifts bring pin 6
                // down to bit 1; the status, settled flag and ac1 all use mask 2, and the
                // accumulator is AntiBouncing2.
                list.Add("in ax1,pinf;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S1_8_bit_status;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("eor ax1,ax2;");
                //update

                //jika input on
                list.Add("sbrs ax3,6;");
                list.Add("cbr ax2,2;");
                //jika input off
                list.Add("sbrc ax3,6;");
                list.Add("sbr ax2,2;");
                // Writes back the whole shared status byte; only mask 2 changed, so the other
                // pins' stored levels stay as they were.
                list.Add("sts S1_8_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,1;");
                //else
                list.Add("rjmp S2_tidak_ada_perbedaan");
                // A read-modify-write on the shared count-status byte: load, clear mask 2, store.
                // The settled flags of the other seven pins in this byte are left unchanged.
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("cbr ax2, 2;");
                list.Add("sts S1_8_count_status,ax2");

                list.Add("sts AntiBouncing2,reg_zero");
                //if

                list.Add("S2_tidak_ada_perbedaan:");
                list.Add("lds ax2, S1_8_count_status;");
                // Each block tests only its own bit of the shared count-status byte, here bit 1.
                list.Add("sbrc ax2,1;");
                list.Add("rjmp S2_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing2;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing2,ax2");
                // Example with filter 3 and Selisih_10ms of 1: the passes after a change give 1, 2
                // and 3. The third pass settles the pin because 3 is not lower than 3.
                list.Add("cpi ax2," + Project.InputFilter2.ToString());
                list.Add("brlo S2_cekdif_selesai");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbr ax2, 2;");
                list.Add("sts S1_8_count_status,ax2");
                // ac1 bit 1 receives the inverse of port F pin 6.
                list.Add("sbis pinf,6;");
                list.Add("sbr ac1,2;"); //jika ac1.bit1 = 1 maka di situ ada input mega
                list.Add("sbic pinf,6;");
                list.Add("cbr ac1,2;");

                list.Add("S2_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port F pin 6 into ac1 bit 1 on every pass.
                list.Add("sbis pinf,6;");
                list.Add("sbr ac1,2;"); //jika ac1.bit1 = 1 maka di situ ada input mega
                list.Add("sbic pinf,6;");
                list.Add("cbr ac1,2;");
            }

            //D4
            if (Project.InputFilter3 != 0)
            {
                // Port F pin 5 maps to bit 2 (mask 4). Three right shifts line pin 5 up with bit 2
                // for the comparison.
                list.Add("in ax1,pinf;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S1_8_bit_status;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,5;");
                list.Add("cbr ax2,4;");
                //jika input off
                list.Add("sbrc ax3,5;");
                list.Add("sbr ax2,4;");
                list.Add("sts S1_8_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,2;");
                //else
                list.Add("rjmp S3_tidak_ada_perbedaan");
                list.Add("lds ax2, S1_8_count_status;");
                // Clears only mask 4 in the loaded count-status byte before storing it back.
                list.Add("cbr ax2, 4;");
                list.Add("sts S1_8_count_status,ax2");

                list.Add("sts AntiBouncing3,reg_zero");
                //if

                list.Add("S3_tidak_ada_perbedaan:");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbrc ax2,2;");
                list.Add("rjmp S3_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing3;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing3,ax2");
                // Reaching exactly the filter value counts as settled, because brlo branches only
                // while the sum is strictly below it.
                list.Add("cpi ax2," + Project.InputFilter3.ToString());
                list.Add("brlo S3_cekdif_selesai");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbr ax2, 4;");
                list.Add("sts S1_8_count_status,ax2");
                // ac1 bit 2 receives the inverse of port F pin 5, the same pin sampled into ax3 at
                // the start of this block.
                list.Add("sbis pinf,5;");
                list.Add("sbr ac1,4;"); //jika ac1.bit2 = 1 maka di situ ada input mega
                list.Add("sbic pinf,5;");
                list.Add("cbr ac1,4;");

                list.Add("S3_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port F pin 5 into ac1 bit 2.
                list.Add("sbis pinf,5;");
                list.Add("sbr ac1,4;"); //jika ac1.bit2 = 1 maka di situ ada input mega
                list.Add("sbic pinf,5;");
                list.Add("cbr ac1,4;");


            }

            //D5
            if (Project.InputFilter4 != 0)
            {
                // Port F pin 4 maps to bit 3 (mask 8). One right shift is enough to move pin 4 to
                // bit 3.
                list.Add("in ax1,pinf;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S1_8_bit_status;");
                list.Add("lsr ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,4;");
                list.Add("cbr ax2,8;");
                //jika input off
                list.Add("sbrc ax3,4;");
                list.Add("sbr ax2,8;");
                list.Add("sts S1_8_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,3;");
                //else
                list.Add("rjmp S4_tidak_ada_perbedaan");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("cbr ax2, 8;");
                list.Add("sts S1_8_count_status,ax2");

                // Restarts AntiBouncing4 after a change; the accumulation below then adds the
                // first Selisih_10ms in this same pass.
                list.Add("sts AntiBouncing4,reg_zero");

                list.Add("S4_tidak_ada_perbedaan:");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbrc ax2,3;");
                list.Add("rjmp S4_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing4;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing4,ax2");

                // Settles the pin once the accumulated AntiBouncing4 is at least InputFilter4.
                list.Add("cpi ax2," + Project.InputFilter4.ToString());
                list.Add("brlo S4_cekdif_selesai");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbr ax2, 8;");
                list.Add("sts S1_8_count_status,ax2");
                // ac1 bit 3 receives the inverse of port F pin 4.
                list.Add("sbis pinf,4;");
                list.Add("sbr ac1,8;"); //jika ac1.bit3 = 1 maka di situ ada input mega
                list.Add("sbic pinf,4;");
                list.Add("cbr ac1,8;");

                list.Add("S4_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port F pin 4 into ac1 bit 3.
                list.Add("sbis pinf,4;");
                list.Add("sbr ac1,8;"); //jika ac1.bit3 = 1 maka di situ ada input mega
                list.Add("sbic pinf,4;");
                list.Add("cbr ac1,8;");

            }

            //D6
            if (Project.InputFilter5 != 0)
            {
                // This pin is on port D, pin 5, and maps to bit 4 (mask 16). A single right shift
                // aligns it. It still shares S1_8_bit_status and S1_8_count_status with the port F
                // pins of this byte.
                list.Add("in ax1,pind;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S1_8_bit_status;");
                list.Add("lsr ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,5;");
                list.Add("cbr ax2,16;");
                //jika input off
                list.Add("sbrc ax3,5;");
                list.Add("sbr ax2,16;");
                list.Add("sts S1_8_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,4;");
                //else
                list.Add("rjmp S5_tidak_ada_perbedaan");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("cbr ax2, 16;");
                list.Add("sts S1_8_count_status,ax2");

                // Resets AntiBouncing5, which only this pin uses, so a change here does not affect
                // the other pins' counts.
                list.Add("sts AntiBouncing5,reg_zero");

                list.Add("S5_tidak_ada_perbedaan:");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbrc ax2,4;");
                list.Add("rjmp S5_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing5;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing5,ax2");

                // With filter 10 and Selisih_10ms of 4, the sums run 4, 8, 12, and the pin settles
                // on the third pass.
                list.Add("cpi ax2," + Project.InputFilter5.ToString());
                list.Add("brlo S5_cekdif_selesai");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbr ax2, 16;");
                list.Add("sts S1_8_count_status,ax2");

                // ac1 bit 4 receives the inverse of port D pin 5.
                list.Add("sbis pind,5;");
                list.Add("sbr ac1,16;"); //jika ac1.bit4 = 1 maka di situ ada input mega
                list.Add("sbic pind,5;");
                list.Add("cbr ac1,16;");

                list.Add("S5_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port D pin 5 into ac1 bit 4.
                list.Add("sbis pind,5;");
                list.Add("sbr ac1,16;"); //jika ac1.bit4 = 1 maka di situ ada input mega
                list.Add("sbic pind,5;");
                list.Add("cbr ac1,16;");

            }

            //D7
            if (Project.InputFilter6 != 0)
            {
                // Port E pin 4 maps to bit 5 (mask 32). Here the pin sits below its target bit, so
                // one left shift is used instead of right shifts.
                list.Add("in ax1,pine;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S1_8_bit_status;");
                list.Add("lsl ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,4;");
                list.Add("cbr ax2,32;");
                //jika input off
                list.Add("sbrc ax3,4;");
                list.Add("sbr ax2,32;");
                list.Add("sts S1_8_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,5;");
                //else
                list.Add("rjmp S6_tidak_ada_perbedaan");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("cbr ax2, 32;");
                list.Add("sts S1_8_count_status,ax2");

                // Restarts AntiBouncing6 after a change on port E pin 4.
                list.Add("sts AntiBouncing6,reg_zero");

                list.Add("S6_tidak_ada_perbedaan:");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbrc ax2,5;");
                list.Add("rjmp S6_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing6;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing6,ax2");

                // Compares the accumulated value against InputFilter6 before the settled flag is
                // set.
                list.Add("cpi ax2," + Project.InputFilter6.ToString());
                list.Add("brlo S6_cekdif_selesai");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbr ax2, 32;");
                list.Add("sts S1_8_count_status,ax2");

                // ac1 bit 5 receives the inverse of port E pin 4.
                list.Add("sbis pine,4;");
                list.Add("sbr ac1,32;"); //jika ac1.bit5 = 1 maka di situ ada input mega
                list.Add("sbic pine,4;");
                list.Add("cbr ac1,32;");

                list.Add("S6_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port E pin 4 into ac1 bit 5.
                list.Add("sbis pine,4;");
                list.Add("sbr ac1,32;"); //jika ac1.bit5 = 1 maka di situ ada input mega
                list.Add("sbic pine,4;");
                list.Add("cbr ac1,32;");

            }

            //D8
            if (Project.InputFilter7 != 0)
            {
                // Port F pin 3 maps to bit 6 (mask 64). Three left shifts move pin 3 up to bit 6.
                list.Add("in ax1,pinf;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S1_8_bit_status;");
                list.Add("lsl ax1;");
                list.Add("lsl ax1;");
                list.Add("lsl ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,3;");
                list.Add("cbr ax2,64;");
                //jika input off
                list.Add("sbrc ax3,3;");
                list.Add("sbr ax2,64;");
                list.Add("sts S1_8_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,6;");
                //else
                list.Add("rjmp S7_tidak_ada_perbedaan");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("cbr ax2, 64;");
                list.Add("sts S1_8_count_status,ax2");

                // Restarts AntiBouncing7 after a change on port F pin 3.
                list.Add("sts AntiBouncing7,reg_zero");

                list.Add("S7_tidak_ada_perbedaan:");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbrc ax2,6;");
                list.Add("rjmp S7_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing7;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing7,ax2");

                // Compares the accumulated value against InputFilter7.
                list.Add("cpi ax2," + Project.InputFilter7.ToString());
                list.Add("brlo S7_cekdif_selesai");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbr ax2, 64;");
                list.Add("sts S1_8_count_status,ax2");

                // ac1 bit 6 receives the inverse of port F pin 3.
                list.Add("sbis pinf,3;");
                list.Add("sbr ac1,64;"); //jika ac1.bit6 = 1 maka di situ ada input mega
                list.Add("sbic pinf,3;");
                list.Add("cbr ac1,64;");

                list.Add("S7_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port F pin 3 into ac1 bit 6.
                list.Add("sbis pinf,3;");
                list.Add("sbr ac1,64;"); //jika ac1.bit6 = 1 maka di situ ada input mega
                list.Add("sbic pinf,3;");
                list.Add("cbr ac1,64;");

            }

            //D9
            if (Project.InputFilter8 != 0)
            {
                // Port F pin 2 maps to bit 7 (mask 128), with five left shifts. Bits shifted out
                // of the top are lost, which does not matter because only bit 7 is tested.
                list.Add("in ax1,pinf;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S1_8_bit_status;");
                list.Add("lsl ax1;");
                list.Add("lsl ax1;");
                list.Add("lsl ax1;");
                list.Add("lsl ax1;");
                list.Add("lsl ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,2;");
                list.Add("cbr ax2,128;");
                //jika input off
                list.Add("sbrc ax3,2;");
                list.Add("sbr ax2,128;");
                list.Add("sts S1_8_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,7;");
                //else
                list.Add("rjmp S8_tidak_ada_perbedaan");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("cbr ax2, 128;");
                list.Add("sts S1_8_count_status,ax2");

                // Restarts AntiBouncing8 after a change on port F pin 2.
                list.Add("sts AntiBouncing8,reg_zero");

                list.Add("S8_tidak_ada_perbedaan:");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbrc ax2,7;");
                list.Add("rjmp S8_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing8;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing8,ax2");

                // Compares the accumulated value against InputFilter8, the last filter of the
                // first byte.
                list.Add("cpi ax2," + Project.InputFilter8.ToString());
                list.Add("brlo S8_cekdif_selesai");
                list.Add("lds ax2, S1_8_count_status;");
                list.Add("sbr ax2, 128;");
                list.Add("sts S1_8_count_status,ax2");

                // ac1 bit 7 receives the inverse of port F pin 2; this is the last bit written
                // before the first byte is stored.
                list.Add("sbis pinf,2;");
                list.Add("sbr ac1,128;"); //jika ac1.bit7 = 1 maka di situ ada input mega
                list.Add("sbic pinf,2;");
                list.Add("cbr ac1,128;");

                list.Add("S8_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port F pin 2 into ac1 bit 7.
                list.Add("sbis pinf,2;");
                list.Add("sbr ac1,128;"); //jika ac1.bit7 = 1 maka di situ ada input mega
                list.Add("sbic pinf,2;");
                list.Add("cbr ac1,128;");

            }

            // Appends the store of ac1 to the same address it was loaded from. This must come
            // before the reload below, which overwrites ac1. Bits of settled pins go back
            // unchanged.
            list.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch, "ac1"));



            // Second group: ac1 is reloaded from the next byte, so bits of pins that are already
            // settled keep their stored values from earlier passes.
            list.Add("lds ac1," + (PetaMemori.Switch + 1).ToString()); //di sini register per 8 bit input dibuka

            //A0
            if (Project.InputFilter9 != 0)
            {
                // Port A pin 7 maps to bit 0 of the second byte. This group has its own
                // S9_16_bit_status and S9_16_count_status bytes, so its masks 1 to 128 do not
                // collide with the first group's.
                list.Add("in ax1,pina;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S9_16_bit_status;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                // ax1 bit 0 becomes 1 only when port A pin 7 differs from the level stored on the
                // previous pass.
                list.Add("eor ax1,ax2;");
                //update

                //jika input on
                list.Add("sbrs ax3,7;");
                list.Add("cbr ax2,1;");
                //jika input off
                list.Add("sbrc ax3,7;");
                list.Add("sbr ax2,1;");
                list.Add("sts S9_16_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,0;");
                //else
                list.Add("rjmp S9_tidak_ada_perbedaan");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("cbr ax2, 1;");
                list.Add("sts S9_16_count_status,ax2");

                // Restarts AntiBouncing9 after a change on port A pin 7.
                list.Add("sts AntiBouncing9,reg_zero");
                //if

                list.Add("S9_tidak_ada_perbedaan:");
                // If bit 0 of S9_16_count_status is set, the pin is settled and the block jumps to
                // its end label.
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbrc ax2,0;");
                list.Add("rjmp S9_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing9;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing9,ax2");

                // Compares the accumulated value against InputFilter9.
                list.Add("cpi ax2," + Project.InputFilter9.ToString());
                list.Add("brlo S9_cekdif_selesai");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbr ax2, 1;");
                list.Add("sts S9_16_count_status,ax2");

                // ac1 bit 0 of the second byte receives the inverse of port A pin 7.
                list.Add("sbis pina,7;");
                list.Add("sbr ac1,1;"); //jika ac1.bit0 = 1 maka di situ ada input mega
                list.Add("sbic pina,7;");
                list.Add("cbr ac1,1;");
                list.Add("S9_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port A pin 7 into ac1 bit 0.
                list.Add("sbis pina,7;");
                list.Add("sbr ac1,1;"); //jika ac1.bit0 = 1 maka di situ ada input mega
                list.Add("sbic pina,7;");
                list.Add("cbr ac1,1;");

            }

            //A1
            if (Project.InputFilter10 != 0)
            {
                // Port B pin 7 maps to bit 1 (mask 2). Six right shifts bring pin 7 down to bit 1.
                list.Add("in ax1,pinb;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S9_16_bit_status;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("eor ax1,ax2;");
                //update

                //jika input on
                list.Add("sbrs ax3,7;");
                list.Add("cbr ax2,2;");
                //jika input off
                list.Add("sbrc ax3,7;");
                list.Add("sbr ax2,2;");
                list.Add("sts S9_16_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,1;");
                //else
                list.Add("rjmp S10_tidak_ada_perbedaan");
                // Clears mask 2 in the second group's count-status byte, leaving the other flags
                // alone.
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("cbr ax2, 2;");
                list.Add("sts S9_16_count_status,ax2");

                list.Add("sts AntiBouncing10,reg_zero");
                //if

                list.Add("S10_tidak_ada_perbedaan:");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbrc ax2,1;");
                list.Add("rjmp S10_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing10;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing10,ax2");

                // With filter 2 and Selisih_10ms of 1, the sums run 1, 2, and the pin settles on
                // the second pass.
                list.Add("cpi ax2," + Project.InputFilter10.ToString());
                list.Add("brlo S10_cekdif_selesai");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbr ax2, 2;");
                list.Add("sts S9_16_count_status,ax2");

                // ac1 bit 1 receives the inverse of port B pin 7.
                list.Add("sbis pinb,7;");
                list.Add("sbr ac1,2;"); //jika ac1.bit1 = 1 maka di situ ada input mega
                list.Add("sbic pinb,7;");
                list.Add("cbr ac1,2;");

                list.Add("S10_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port B pin 7 into ac1 bit 1.
                list.Add("sbis pinb,7;");
                list.Add("sbr ac1,2;"); //jika ac1.bit1 = 1 maka di situ ada input mega
                list.Add("sbic pinb,7;");
                list.Add("cbr ac1,2;");
            }

            //A2
            if (Project.InputFilter11 != 0)
            {
                // Port E pin 5 maps to bit 2 (mask 4), using three right shifts.
                list.Add("in ax1,pine;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S9_16_bit_status;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,5;");
                list.Add("cbr ax2,4;");
                //jika input off
                list.Add("sbrc ax3,5;");
                list.Add("sbr ax2,4;");
                list.Add("sts S9_16_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,2;");
                //else
                list.Add("rjmp S11_tidak_ada_perbedaan");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("cbr ax2, 4;");
                list.Add("sts S9_16_count_status,ax2");

                // Restarts AntiBouncing11 after a change on port E pin 5.
                list.Add("sts AntiBouncing11,reg_zero");
                //if

                list.Add("S11_tidak_ada_perbedaan:");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbrc ax2,2;");
                list.Add("rjmp S11_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing11;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing11,ax2");
                list.Add("cpi ax2," + Project.InputFilter11.ToString());
                list.Add("brlo S11_cekdif_selesai");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbr ax2, 4;");
                list.Add("sts S9_16_count_status,ax2");
                // ac1 bit 2 receives the inverse of port E pin 5.
                list.Add("sbis pine,5;");
                list.Add("sbr ac1,4;"); //jika ac1.bit2 = 1 maka di situ ada input mega
                list.Add("sbic pine,5;");
                list.Add("cbr ac1,4;");

                list.Add("S11_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port E pin 5 into ac1 bit 2.
                list.Add("sbis pine,5;");
                list.Add("sbr ac1,4;"); //jika ac1.bit2 = 1 maka di situ ada input mega
                list.Add("sbic pine,5;");
                list.Add("cbr ac1,4;");
            }

            //A3
            if (Project.InputFilter12 != 0)
            {
                // Port E pin 6 maps to bit 3 (mask 8). Again three right shifts, since pin 6 moved
                // down three places is bit 3.
                list.Add("in ax1,pine;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S9_16_bit_status;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,6;");
                list.Add("cbr ax2,8;");
                //jika input off
                list.Add("sbrc ax3,6;");
                list.Add("sbr ax2,8;");
                list.Add("sts S9_16_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,3;");
                //else
                list.Add("rjmp S12_tidak_ada_perbedaan");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("cbr ax2, 8;");
                list.Add("sts S9_16_count_status,ax2");

                // Restarts AntiBouncing12 after a change on port E pin 6.
                list.Add("sts AntiBouncing12,reg_zero");

                list.Add("S12_tidak_ada_perbedaan:");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbrc ax2,3;");
                list.Add("rjmp S12_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing12;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing12,ax2");

                list.Add("cpi ax2," + Project.InputFilter12.ToString());
                list.Add("brlo S12_cekdif_selesai");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbr ax2, 8;");
                list.Add("sts S9_16_count_status,ax2");
                // ac1 bit 3 receives the inverse of port E pin 6.
                list.Add("sbis pine,6;");
                list.Add("sbr ac1,8;"); //jika ac1.bit3 = 1 maka di situ ada input mega
                list.Add("sbic pine,6;");
                list.Add("cbr ac1,8;");

                list.Add("S12_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port E pin 6 into ac1 bit 3.
                list.Add("sbis pine,6;");
                list.Add("sbr ac1,8;"); //jika ac1.bit3 = 1 maka di situ ada input mega
                list.Add("sbic pine,6;");
                list.Add("cbr ac1,8;");

            }

            //A4
            if (Project.InputFilter13 != 0)
            {
                // Port E pin 7 maps to bit 4 (mask 16), using three right shifts.
                list.Add("in ax1,pine;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S9_16_bit_status;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("lsr ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,7;");
                list.Add("cbr ax2,16;");
                //jika input off
                list.Add("sbrc ax3,7;");
                list.Add("sbr ax2,16;");
                list.Add("sts S9_16_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,4;");
                //else
                list.Add("rjmp S13_tidak_ada_perbedaan");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("cbr ax2, 16;");
                list.Add("sts S9_16_count_status,ax2");

                // Restarts AntiBouncing13 after a change on port E pin 7.
                list.Add("sts AntiBouncing13,reg_zero");

                list.Add("S13_tidak_ada_perbedaan:");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbrc ax2,4;");
                list.Add("rjmp S13_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing13;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing13,ax2");

                list.Add("cpi ax2," + Project.InputFilter13.ToString());
                list.Add("brlo S13_cekdif_selesai");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbr ax2, 16;");
                list.Add("sts S9_16_count_status,ax2");

                // ac1 bit 4 receives the inverse of port E pin 7.
                list.Add("sbis pine,7;");
                list.Add("sbr ac1,16;"); //jika ac1.bit4 = 1 maka di situ ada input mega
                list.Add("sbic pine,7;");
                list.Add("cbr ac1,16;");

                list.Add("S13_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port E pin 7 into ac1 bit 4.
                list.Add("sbis pine,7;");
                list.Add("sbr ac1,16;"); //jika ac1.bit4 = 1 maka di situ ada input mega
                list.Add("sbic pine,7;");
                list.Add("cbr ac1,16;");

            }

            //A5
            if (Project.InputFilter14 != 0)
            {
                // Port B pin 4 maps to bit 5 (mask 32). One left shift moves pin 4 up to bit 5.
                list.Add("in ax1,pinb;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S9_16_bit_status;");
                list.Add("lsl ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,4;");
                list.Add("cbr ax2,32;");
                //jika input off
                list.Add("sbrc ax3,4;");
                list.Add("sbr ax2,32;");
                list.Add("sts S9_16_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,5;");
                //else
                list.Add("rjmp S14_tidak_ada_perbedaan");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("cbr ax2, 32;");
                list.Add("sts S9_16_count_status,ax2");

                // Restarts AntiBouncing14 after a change on port B pin 4.
                list.Add("sts AntiBouncing14,reg_zero");

                list.Add("S14_tidak_ada_perbedaan:");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbrc ax2,5;");
                list.Add("rjmp S14_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing14;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing14,ax2");

                list.Add("cpi ax2," + Project.InputFilter14.ToString());
                list.Add("brlo S14_cekdif_selesai");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbr ax2, 32;");
                list.Add("sts S9_16_count_status,ax2");

                // ac1 bit 5 receives the inverse of port B pin 4.
                list.Add("sbis pinb,4;");
                list.Add("sbr ac1,32;"); //jika ac1.bit5 = 1 maka di situ ada input mega
                list.Add("sbic pinb,4;");
                list.Add("cbr ac1,32;");

                list.Add("S14_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port B pin 4 into ac1 bit 5.
                list.Add("sbis pinb,4;");
                list.Add("sbr ac1,32;"); //jika ac1.bit5 = 1 maka di situ ada input mega
                list.Add("sbic pinb,4;");
                list.Add("cbr ac1,32;");

            }

            //A6
            if (Project.InputFilter15 != 0)
            {
                // Port A pin 6 already sits at bit 6, its target position (mask 64), so no shift
                // comes before the eor.
                list.Add("in ax1,pina;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S9_16_bit_status;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,6;");
                list.Add("cbr ax2,64;");
                //jika input off
                list.Add("sbrc ax3,6;");
                list.Add("sbr ax2,64;");
                list.Add("sts S9_16_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,6;");
                //else
                list.Add("rjmp S15_tidak_ada_perbedaan");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("cbr ax2, 64;");
                list.Add("sts S9_16_count_status,ax2");

                // Restarts AntiBouncing15 after a change on port A pin 6.
                list.Add("sts AntiBouncing15,reg_zero");

                list.Add("S15_tidak_ada_perbedaan:");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbrc ax2,6;");
                list.Add("rjmp S15_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing15;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing15,ax2");

                list.Add("cpi ax2," + Project.InputFilter15.ToString());
                list.Add("brlo S15_cekdif_selesai");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbr ax2, 64;");
                list.Add("sts S9_16_count_status,ax2");

                // ac1 bit 6 receives the inverse of port A pin 6.
                list.Add("sbis pina,6;");
                list.Add("sbr ac1,64;"); //jika ac1.bit6 = 1 maka di situ ada input mega
                list.Add("sbic pina,6;");
                list.Add("cbr ac1,64;");

                list.Add("S15_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port A pin 6 into ac1 bit 6.
                list.Add("sbis pina,6;");
                list.Add("sbr ac1,64;"); //jika ac1.bit6 = 1 maka di situ ada input mega
                list.Add("sbic pina,6;");
                list.Add("cbr ac1,64;");

            }

            //A7
            if (Project.InputFilter16 != 0)
            {
                // Port B pin 6 maps to bit 7 (mask 128). One left shift moves pin 6 up to bit 7.
                list.Add("in ax1,pinb;");
                list.Add("mov ax3,ax1;");
                list.Add("lds ax2, S9_16_bit_status;");
                list.Add("lsl ax1;");
                list.Add("eor ax1,ax2;");

                //update

                //jika input on
                list.Add("sbrs ax3,6;");
                list.Add("cbr ax2,128;");
                //jika input off
                list.Add("sbrc ax3,6;");
                list.Add("sbr ax2,128;");
                list.Add("sts S9_16_bit_status,ax2;");

                //cek apakah ada perubahan
                list.Add("sbrs ax1,7;");
                //else
                list.Add("rjmp S16_tidak_ada_perbedaan");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("cbr ax2, 128;");
                list.Add("sts S9_16_count_status,ax2");

                // Restarts AntiBouncing16 after a change on port B pin 6.
                list.Add("sts AntiBouncing16,reg_zero");

                list.Add("S16_tidak_ada_perbedaan:");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbrc ax2,7;");
                list.Add("rjmp S16_cekdif_selesai");
                list.Add("lds ax2, AntiBouncing16;");
                list.Add("lds ax3, Selisih_10ms");
                list.Add("add ax2,ax3");
                list.Add("sts AntiBouncing16,ax2");

                // Compares the accumulated value against InputFilter16, the last filter of the
                // second byte.
                list.Add("cpi ax2," + Project.InputFilter16.ToString());
                list.Add("brlo S16_cekdif_selesai");
                list.Add("lds ax2, S9_16_count_status;");
                list.Add("sbr ax2, 128;");
                list.Add("sts S9_16_count_status,ax2");

                // ac1 bit 7 receives the inverse of port B pin 6, completing the second byte.
                list.Add("sbis pinb,6;");
                list.Add("sbr ac1,128;"); //jika ac1.bit7 = 1 maka di situ ada input mega
                list.Add("sbic pinb,6;");
                list.Add("cbr ac1,128;");

                list.Add("S16_cekdif_selesai:");
            }
            else
            {
                // Unfiltered copy of port B pin 6 into ac1 bit 7.
                list.Add("sbis pinb,6;");
                list.Add("sbr ac1,128;"); //jika ac1.bit7 = 1 maka di situ ada input mega
                list.Add("sbic pinb,6;");
                list.Add("cbr ac1,128;");

            }










            // Appends the store of the second byte to PetaMemori.Switch + 1, the address ac1 was
            // reloaded from.
            list.Add(Tulis_SRAM_memakai_Register(PetaMemori.Switch + 1, "ac1"));


            // Hands the finished list and s, by reference, to code.adds; the method returns s as
            // that call leaves it.
            code.adds(ref s, list);

            return s;
        }

    }
}
