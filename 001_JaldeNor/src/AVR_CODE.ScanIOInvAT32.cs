/*
 * Builds the text of an assembly routine that reads sixteen port pins into two bytes of SRAM.
 * Inputs 1-8 go into bits 0-7 of the byte at PetaMemori.Switch, and inputs 9-16 into bits 0-7 of
 * the next byte. A nonzero Project.InputFilterN makes input N a debounce block. The block keeps
 * three things: the level sampled on the last scan in S1_8_bit_status or S9_16_bit_status, an
 * accepted flag in the matching count_status byte, and a per-input AntiBouncingN counter that
 * grows by Selisih_10ms. A zero filter copies the pin bit straight in. Each byte is loaded into
 * ac1, patched slot by slot and stored before the next one starts.
 */
using System.Collections.Generic;

namespace JaldeNor
{
    public static partial class AVR_CODE
    {
        /// <summary>
        /// Emits a fixed sequence: inputs 1 to 8, then a store, then inputs 9 to 16, then a store.
        /// Only the choice between filtered and unfiltered code changes per input. Every label name
        /// is a constant, so the returned text can appear only once in an assembled program without
        /// repeating labels. The result does not depend on any state held between calls; it reads
        /// only the Project filter values and PetaMemori.Switch.
        /// </summary>
        public static string ScanIO_PLC_MEGA_V3_INV()
        { 
            // Starts empty and is changed only by code.adds at the end, which receives it by
            // reference.
            string code_inv = string.Empty;

            // Holds one assembly line per entry, in the exact order the microcontroller will run
            // them.
            List<string> lString = new List<string>();
            // This entry is an assembler comment after the semicolon, so it labels the listing
            // without producing an instruction.
            lString.Add("; inverted input");
            // Loads the stored byte first. Any slot not rewritten this scan keeps its old value,
            // which is the case for a filtered input whose new level is not yet accepted. The
            // address is spliced in as the text of PetaMemori.Switch.
            lString.Add("lds ac1," + (PetaMemori.Switch).ToString());
            // Input 1 reads PINF bit 7 into slot bit 0, mask 1. A filter of 0 takes the else
            // branch and copies the pin on every scan.
            if (Project.InputFilter1 != 0)
            {
                // Reads the whole port once. ax3 keeps the raw sample because ax1 is rebuilt below
                // as a one-bit image of this input's slot.
                lString.Add("in ax1,pinf;");
                lString.Add("mov ax3,ax1;");
                // ax2 holds the level each of inputs 1-8 had at its previous scan, one bit per
                // slot. The bit is written back below, so the byte is shared by all eight blocks.
                lString.Add("lds ax2, S1_8_bit_status;");

                // Exactly one of the two ldi lines takes effect. sbrs skips the clearing load when
                // bit 7 is set, and sbrc skips the setting load when it is clear. A high pin gives
                // ax1 = 0b00000001 and a low pin gives 0.
                lString.Add("sbrs ax3,7;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,7;");
                lString.Add("ldi  ax1,0b00000001");

                // After the XOR, slot bit 0 of ax1 is 1 only when the pin differs from the level
                // saved last scan. The other bits of ax1 hold leftover status bits and are not
                // tested in this block.
                lString.Add("eor ax1,ax2;");
                // Writes the current level into slot bit 0 before storing, so the next scan
                // compares against this sample. This must happen after the XOR, which needs the
                // old level.
                lString.Add("sbrs ax3,7;");
                lString.Add("cbr ax2,1;");
                lString.Add("sbrc ax3,7;");
                lString.Add("sbr ax2,1;");
                lString.Add("sts S1_8_bit_status,ax2;");
                // low to High = rising
                // Masih tidak berubah-Clear counter
                lString.Add("sbrs ax1,0;");
                // sbrs skips this jump when the changed bit is set. A change therefore falls
                // through: the accepted flag (count status bit 0) is cleared and AntiBouncing1 is
                // overwritten with reg_zero to restart the count.
                lString.Add("rjmp S1_tidak_ada_perbedaan");
                // Read-modify-write of the shared count byte, so the flags of inputs 2-8 are left
                // as they were.
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("cbr ax2, 1;");
                lString.Add("sts S1_8_count_status,ax2");
                lString.Add("sts AntiBouncing1,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S1_tidak_ada_perbedaan:");
                // Both the change path and the no-change path meet here. If the accepted flag is
                // set, the jump skips counting and leaves slot bit 0 of ac1 untouched until the
                // next change clears the flag.
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbrc ax2,0;");
                lString.Add("rjmp S1_cekdif_selesai");

                // The counter grows by Selisih_10ms on every scan after a change, including the
                // scan that saw it, because the change path falls through into this code. The add
                // is 8-bit, so the stored sum wraps past 255.
                lString.Add("lds ax2, AntiBouncing1;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing1,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter1).ToString());
                lString.Add("brlo S1_cekdif_selesai");
                // Setting the flag marks the level as accepted and stops further counting for this
                // input until another change.
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbr ax2, 1;");
                lString.Add("sts S1_8_count_status,ax2");
                // update input
                lString.Add("sbis pinf,7;");
                // The pin is tested again directly with sbis/sbic, because ax3 now holds
                // Selisih_10ms instead of the port sample. A low pin clears slot bit 0 of ac1 and
                // a high pin sets it.
                lString.Add("cbr ac1,1;");
                lString.Add("sbic pinf,7;");
                lString.Add("sbr ac1,1;");
                //====batas input 1
                lString.Add("S1_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pinf,7;");
                // Without a filter, slot bit 0 follows PINF bit 7 on every scan, and no status,
                // flag or counter bytes are touched.
                lString.Add("cbr ac1,1;");
                lString.Add("sbic pinf,7;");
                lString.Add("sbr ac1,1;");
            }

            // Input 2 reads PINF bit 6 into slot bit 1, mask 2, using AntiBouncing2 and the S2_
            // labels. The steps match input 1; only the pin bit, mask, counter and label names
            // differ.
            if (Project.InputFilter2 != 0)
            {
                lString.Add("in ax1,pinf;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S1_8_bit_status;");
                
                // A high pin gives ax1 = 0b00000010, placing the sample in slot bit 1 so the XOR
                // lines up with bit 1 of the saved status.
                lString.Add("sbrs ax3,6;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,6;");
                lString.Add("ldi  ax1,0b00000010");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,6;");
                lString.Add("cbr ax2,2;");
                lString.Add("sbrc ax3,6;");
                lString.Add("sbr ax2,2;");
                lString.Add("sts S1_8_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,1;");
                // Each input owns its label pair. Renumbering an input means renaming both labels
                // and every jump to them together.
                lString.Add("rjmp S2_tidak_ada_perbedaan");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("cbr ax2, 2;");
                lString.Add("sts S1_8_count_status,ax2");
                // Only AntiBouncing2 is reset; the counters of the other inputs run independently.
                lString.Add("sts AntiBouncing2,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S2_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbrc ax2,1;");
                lString.Add("rjmp S2_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing2;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing2,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter2).ToString());
                lString.Add("brlo S2_cekdif_selesai");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbr ax2, 2;");
                lString.Add("sts S1_8_count_status,ax2");
                // update input
                lString.Add("sbis pinf,6;");
                // Only slot bit 1 of ac1 changes here. The other bits keep what the initial load
                // or earlier blocks put there.
                lString.Add("cbr ac1,2;");
                lString.Add("sbic pinf,6;");
                lString.Add("sbr ac1,2;");
                //====batas input 2
                lString.Add("S2_cekdif_selesai:");
            }
            else
            {
                //update input
                lString.Add("sbis pinf,6;");
                // Unfiltered path for input 2: slot bit 1 copies PINF bit 6 on every scan.
                lString.Add("cbr ac1,2;");
                lString.Add("sbic pinf,6;");
                lString.Add("sbr ac1,2;");
            }

            // Input 3 reads PINF bit 5 into slot bit 2, mask 4, with AntiBouncing3 and the S3_
            // labels.
            if (Project.InputFilter3 != 0)
            {
                lString.Add("in ax1,pinf;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S1_8_bit_status;");

                lString.Add("sbrs ax3,5;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,5;");
                // A high pin gives 0b00000100, matching mask 4 used by cbr/sbr on the status, the
                // count byte and ac1.
                lString.Add("ldi  ax1,0b00000100");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,5;");
                lString.Add("cbr ax2,4;");
                lString.Add("sbrc ax3,5;");
                lString.Add("sbr ax2,4;");
                lString.Add("sts S1_8_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,2;");
                lString.Add("rjmp S3_tidak_ada_perbedaan");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("cbr ax2, 4;");
                lString.Add("sts S1_8_count_status,ax2");
                lString.Add("sts AntiBouncing3,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S3_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbrc ax2,2;");
                // A set flag (bit 2) means input 3's current level was already accepted, so
                // counting is skipped.
                lString.Add("rjmp S3_cekdif_selesai");
                
                lString.Add("lds ax2, AntiBouncing3;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing3,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter3).ToString());
                lString.Add("brlo S3_cekdif_selesai");
                
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbr ax2, 4;");
                lString.Add("sts S1_8_count_status,ax2");
                // update input
                lString.Add("sbis pinf,5;");
                lString.Add("cbr ac1,4;");
                lString.Add("sbic pinf,5;");
                // Reached only on the scan where the counter first reaches InputFilter3 after a
                // change.
                lString.Add("sbr ac1,4;");
                //====batas input 3
                lString.Add("S3_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pinf,5;");
                lString.Add("cbr ac1,4;");
                lString.Add("sbic pinf,5;");
                lString.Add("sbr ac1,4;");
            }

            // Input 4 reads PINF bit 4 into slot bit 3, mask 8, with AntiBouncing4 and the S4_
            // labels.
            if (Project.InputFilter4 != 0)
            {
                lString.Add("in ax1,pinf;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S1_8_bit_status;");

                lString.Add("sbrs ax3,4;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,4;");
                lString.Add("ldi  ax1,0b00001000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,4;");
                lString.Add("cbr ax2,8;");
                lString.Add("sbrc ax3,4;");
                lString.Add("sbr ax2,8;");
                lString.Add("sts S1_8_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,3;");
                lString.Add("rjmp S4_tidak_ada_perbedaan");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("cbr ax2, 8;");
                lString.Add("sts S1_8_count_status,ax2");
                // Restarts input 4's count whenever its pin differs from the previous sample, so a
                // pin that keeps toggling never gets accepted.
                lString.Add("sts AntiBouncing4,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S4_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbrc ax2,3;");
                lString.Add("rjmp S4_cekdif_selesai");
                
                lString.Add("lds ax2, AntiBouncing4;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing4,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter4).ToString());
                // Unsigned compare: a counter below InputFilter4 leaves slot bit 3 of ac1 at its
                // old value for this scan.
                lString.Add("brlo S4_cekdif_selesai");
                
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbr ax2, 8;");
                lString.Add("sts S1_8_count_status,ax2");
                // update input
                lString.Add("sbis pinf,4;");
                lString.Add("cbr ac1,8;");
                lString.Add("sbic pinf,4;");
                lString.Add("sbr ac1,8;");
                //====batas input 4
                lString.Add("S4_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pinf,4;");
                lString.Add("cbr ac1,8;");
                lString.Add("sbic pinf,4;");
                lString.Add("sbr ac1,8;");
            }
            
            // Input 5 reads PIND bit 5 into slot bit 4, mask 16. It uses a different port from
            // inputs 1-4 but still shares S1_8_bit_status and S1_8_count_status.
            if (Project.InputFilter5 != 0)
            {
                // Each filtered block reads its port again, because ax1 and ax3 are reused and
                // nothing carries over from the previous block.
                lString.Add("in ax1,pind;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S1_8_bit_status;");

                lString.Add("sbrs ax3,5;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,5;");
                lString.Add("ldi  ax1,0b00010000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,5;");
                lString.Add("cbr ax2,16;");
                lString.Add("sbrc ax3,5;");
                lString.Add("sbr ax2,16;");
                // Saving the status here, before the change test, means the next scan sees this
                // sample even if the level is not accepted now.
                lString.Add("sts S1_8_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,4;");
                lString.Add("rjmp S5_tidak_ada_perbedaan");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("cbr ax2, 16;");
                lString.Add("sts S1_8_count_status,ax2");
                lString.Add("sts AntiBouncing5,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S5_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbrc ax2,4;");
                lString.Add("rjmp S5_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing5;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing5,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter5).ToString());
                lString.Add("brlo S5_cekdif_selesai");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbr ax2, 16;");
                lString.Add("sts S1_8_count_status,ax2");
                // update input
                lString.Add("sbis pind,5;");
                lString.Add("cbr ac1,16;");
                lString.Add("sbic pind,5;");
                lString.Add("sbr ac1,16;");
                //====batas input 5
                lString.Add("S5_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pind,5;");
                lString.Add("cbr ac1,16;");
                lString.Add("sbic pind,5;");
                lString.Add("sbr ac1,16;");
            }

            // Input 6 reads PINE bit 4 into slot bit 5, mask 32, with AntiBouncing6 and the S6_
            // labels.
            if (Project.InputFilter6 != 0)
            {
                lString.Add("in ax1,pine;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S1_8_bit_status;");

                lString.Add("sbrs ax3,4;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,4;");
                lString.Add("ldi  ax1,0b00100000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,4;");
                // sbrs skips this clear when PINE bit 4 is high, so bit 5 of the saved status
                // always ends up equal to the pin.
                lString.Add("cbr ax2,32;");
                lString.Add("sbrc ax3,4;");
                lString.Add("sbr ax2,32;");
                lString.Add("sts S1_8_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,5;");
                lString.Add("rjmp S6_tidak_ada_perbedaan");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("cbr ax2, 32;");
                lString.Add("sts S1_8_count_status,ax2");
                lString.Add("sts AntiBouncing6,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S6_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbrc ax2,5;");
                lString.Add("rjmp S6_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing6;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing6,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter6).ToString());
                // Falls through to accept input 6 once AntiBouncing6 is at or above InputFilter6.
                lString.Add("brlo S6_cekdif_selesai");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbr ax2, 32;");
                lString.Add("sts S1_8_count_status,ax2");
                // update input
                lString.Add("sbis pine,4;");
                lString.Add("cbr ac1,32;");
                lString.Add("sbic pine,4;");
                lString.Add("sbr ac1,32;");
                //====batas input 6
                lString.Add("S6_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pine,4;");
                lString.Add("cbr ac1,32;");
                lString.Add("sbic pine,4;");
                lString.Add("sbr ac1,32;");
            }

            // Input 7 reads PINF bit 3 into slot bit 6, mask 64, with AntiBouncing7 and the S7_
            // labels.
            if (Project.InputFilter7 != 0)
            {
                lString.Add("in ax1,pinf;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S1_8_bit_status;");

                lString.Add("sbrs ax3,3;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,3;");
                lString.Add("ldi  ax1,0b01000000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,3;");
                lString.Add("cbr ax2,64;");
                lString.Add("sbrc ax3,3;");
                lString.Add("sbr ax2,64;");
                lString.Add("sts S1_8_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,6;");
                lString.Add("rjmp S7_tidak_ada_perbedaan");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("cbr ax2, 64;");
                lString.Add("sts S1_8_count_status,ax2");
                // Restarts input 7's debounce interval; the sum below starts from the value stored
                // here.
                lString.Add("sts AntiBouncing7,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S7_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbrc ax2,6;");
                lString.Add("rjmp S7_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing7;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing7,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter7).ToString());
                lString.Add("brlo S7_cekdif_selesai");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbr ax2, 64;");
                lString.Add("sts S1_8_count_status,ax2");
                // update input
                lString.Add("sbis pinf,3;");
                lString.Add("cbr ac1,64;");
                lString.Add("sbic pinf,3;");
                lString.Add("sbr ac1,64;");
                //====batas input 7
                lString.Add("S7_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pinf,3;");
                lString.Add("cbr ac1,64;");
                lString.Add("sbic pinf,3;");
                lString.Add("sbr ac1,64;");
            }

            // Input 8 reads PINF bit 2 into slot bit 7, mask 128, with AntiBouncing8 and the S8_
            // labels. Bit 7 is the last slot of the first byte.
            if (Project.InputFilter8 != 0)
            {
                lString.Add("in ax1,pinf;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S1_8_bit_status;");
                
                lString.Add("sbrs ax3,2;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,2;");
                lString.Add("ldi  ax1,0b10000000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,2;");
                lString.Add("cbr ax2,128;");
                lString.Add("sbrc ax3,2;");
                lString.Add("sbr ax2,128;");
                // After this store, S1_8_bit_status holds this scan's sample for every filtered
                // input among 1-8. Bits of unfiltered inputs are never written here.
                lString.Add("sts S1_8_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,7;");
                lString.Add("rjmp S8_tidak_ada_perbedaan");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("cbr ax2, 128;");
                lString.Add("sts S1_8_count_status,ax2");
                lString.Add("sts AntiBouncing8,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S8_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbrc ax2,7;");
                lString.Add("rjmp S8_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing8;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing8,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter8).ToString());
                // Example: filter 3 with Selisih_10ms 1 gives 1, 2, 3, so slot bit 7 takes the new
                // level on the third scan after the change.
                lString.Add("brlo S8_cekdif_selesai");
                lString.Add("lds ax2, S1_8_count_status;");
                lString.Add("sbr ax2, 128;");
                lString.Add("sts S1_8_count_status,ax2");
                // update input
                lString.Add("sbis pinf,2;");
                lString.Add("cbr ac1,128;");
                lString.Add("sbic pinf,2;");
                lString.Add("sbr ac1,128;");
                //====batas input 8
                lString.Add("S8_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pinf,2;");
                lString.Add("cbr ac1,128;");
                lString.Add("sbic pinf,2;");
                lString.Add("sbr ac1,128;");
            }
            // Stores the finished first byte from ac1 through the text returned by
            // Tulis_SRAM_memakai_Register. This must come before the next line reloads ac1, or the
            // results for inputs 1-8 would be lost.
            lString.Add(Tulis_SRAM_memakai_Register((PetaMemori.Switch), "ac1"));


            // Starts the second byte at PetaMemori.Switch + 1. Inputs 9-16 use S9_16_bit_status
            // and S9_16_count_status, with slot bits numbered 0-7 again.
            lString.Add("lds ac1," + (PetaMemori.Switch + 1).ToString());
            // Input 9 reads PINA bit 7 into slot bit 0, mask 1, with AntiBouncing9 and the S9_
            // labels.
            if (Project.InputFilter9 != 0)
            {
                lString.Add("in ax1,pina;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S9_16_bit_status;");
                
                lString.Add("sbrs ax3,7;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,7;");
                lString.Add("ldi  ax1,0b00000001");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,7;");
                lString.Add("cbr ax2,1;");
                lString.Add("sbrc ax3,7;");
                lString.Add("sbr ax2,1;");
                lString.Add("sts S9_16_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,0;");
                lString.Add("rjmp S9_tidak_ada_perbedaan");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("cbr ax2, 1;");
                lString.Add("sts S9_16_count_status,ax2");
                // Restarts only input 9's counter; the shared second-byte flags are updated bit by
                // bit with cbr/sbr.
                lString.Add("sts AntiBouncing9,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S9_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbrc ax2,0;");
                lString.Add("rjmp S9_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing9;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing9,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter9).ToString());
                lString.Add("brlo S9_cekdif_selesai");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbr ax2, 1;");
                lString.Add("sts S9_16_count_status,ax2");
                // update input
                lString.Add("sbis pina,7;");
                lString.Add("cbr ac1,1;");
                lString.Add("sbic pina,7;");
                lString.Add("sbr ac1,1;");
                //====batas input 9
                lString.Add("S9_cekdif_selesai:");
            }
            else
            {
                //update input
                lString.Add("sbis pina,7;");
                lString.Add("cbr ac1,1;");
                lString.Add("sbic pina,7;");
                lString.Add("sbr ac1,1;");
            }

            // Input 10 reads PINB bit 7 into slot bit 1, mask 2, with AntiBouncing10 and the S10_
            // labels.
            if (Project.InputFilter10 != 0)
            {
                lString.Add("in ax1,pinb;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S9_16_bit_status;");
                
                lString.Add("sbrs ax3,7;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,7;");
                lString.Add("ldi  ax1,0b00000010");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,7;");
                lString.Add("cbr ax2,2;");
                lString.Add("sbrc ax3,7;");
                lString.Add("sbr ax2,2;");
                lString.Add("sts S9_16_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,1;");
                lString.Add("rjmp S10_tidak_ada_perbedaan");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("cbr ax2, 2;");
                lString.Add("sts S9_16_count_status,ax2");
                lString.Add("sts AntiBouncing10,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S10_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbrc ax2,1;");
                lString.Add("rjmp S10_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing10;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing10,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter10).ToString());
                // Below InputFilter10 the jump skips acceptance, and slot bit 1 of ac1 keeps the
                // value loaded from PetaMemori.Switch + 1.
                lString.Add("brlo S10_cekdif_selesai");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbr ax2, 2;");
                lString.Add("sts S9_16_count_status,ax2");
                // update input
                lString.Add("sbis pinb,7;");
                lString.Add("cbr ac1,2;");
                lString.Add("sbic pinb,7;");
                lString.Add("sbr ac1,2;");
                //====batas input 10
                lString.Add("S10_cekdif_selesai:");
            }
            else
            {
                //update input
                lString.Add("sbis pinb,7;");
                lString.Add("cbr ac1,2;");
                lString.Add("sbic pinb,7;");
                lString.Add("sbr ac1,2;");
            }

            // Input 11 reads PINE bit 5 into slot bit 2, mask 4, with AntiBouncing11 and the S11_
            // labels.
            if (Project.InputFilter11 != 0)
            {
                lString.Add("in ax1,pine;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S9_16_bit_status;");
                
                lString.Add("sbrs ax3,5;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,5;");
                lString.Add("ldi  ax1,0b00000100");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,5;");
                lString.Add("cbr ax2,4;");
                lString.Add("sbrc ax3,5;");
                lString.Add("sbr ax2,4;");
                lString.Add("sts S9_16_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,2;");
                lString.Add("rjmp S11_tidak_ada_perbedaan");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("cbr ax2, 4;");
                lString.Add("sts S9_16_count_status,ax2");
                // A change of PINE bit 5 since the last scan restarts input 11's interval from
                // reg_zero.
                lString.Add("sts AntiBouncing11,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S11_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbrc ax2,2;");
                lString.Add("rjmp S11_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing11;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing11,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter11).ToString());
                lString.Add("brlo S11_cekdif_selesai");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbr ax2, 4;");
                lString.Add("sts S9_16_count_status,ax2");
                // update input
                lString.Add("sbis pine,5;");
                lString.Add("cbr ac1,4;");
                lString.Add("sbic pine,5;");
                lString.Add("sbr ac1,4;");
                //====batas input 11
                lString.Add("S11_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pine,5;");
                lString.Add("cbr ac1,4;");
                lString.Add("sbic pine,5;");
                lString.Add("sbr ac1,4;");
            }

            // Input 12 reads PING bit 0 into slot bit 3, mask 8. Unlike the other blocks, the port
            // is loaded with lds and its bit is later tested in a register rather than with
            // sbis/sbic.
            if (Project.InputFilter12 != 0)
            {
                // Loads the port with lds, so the sample is held in registers for every later test
                // of this input.
                lString.Add("lds ax1,ping;");
                lString.Add("mov ax3,ax1;");
                // ax4 is an extra copy because ax3 is overwritten with Selisih_10ms before the
                // accepted level is written into ac1.
                lString.Add("mov ax4,ax1;");
                lString.Add("lds ax2, S9_16_bit_status;");
                
                lString.Add("sbrs ax3,0;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,0;");
                lString.Add("ldi  ax1,0b00001000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,0;");
                lString.Add("cbr ax2,8;");
                lString.Add("sbrc ax3,0;");
                lString.Add("sbr ax2,8;");
                lString.Add("sts S9_16_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,3;");
                lString.Add("rjmp S12_tidak_ada_perbedaan");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("cbr ax2, 8;");
                lString.Add("sts S9_16_count_status,ax2");
                lString.Add("sts AntiBouncing12,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S12_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbrc ax2,3;");
                lString.Add("rjmp S12_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing12;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing12,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter12).ToString());
                lString.Add("brlo S12_cekdif_selesai");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbr ax2, 8;");
                lString.Add("sts S9_16_count_status,ax2");
                // update input
                lString.Add("sbrs ax4,0;");
                // Writes the level from the sample taken at the start of this block. The accepted
                // bit is therefore exactly the level that was compared, whereas the other blocks
                // read the pin again.
                lString.Add("cbr ac1,8;");
                lString.Add("sbrc ax4,0;");
                lString.Add("sbr ac1,8;");
                //====batas input 12
                lString.Add("S12_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("lds ax1,ping;");
                lString.Add("sbrs ax1,0;");
                lString.Add("cbr ac1,8;");
                lString.Add("sbrc ax1,0;");
                lString.Add("sbr ac1,8;");
            }

            // Input 13 reads PINE bit 7 into slot bit 4, mask 16, with AntiBouncing13 and the S13_
            // labels.
            if (Project.InputFilter13 != 0)
            {
                lString.Add("in ax1,pine;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S9_16_bit_status;");
                
                lString.Add("sbrs ax3,7;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,7;");
                lString.Add("ldi  ax1,0b00010000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,7;");
                lString.Add("cbr ax2,16;");
                lString.Add("sbrc ax3,7;");
                lString.Add("sbr ax2,16;");
                lString.Add("sts S9_16_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,4;");
                lString.Add("rjmp S13_tidak_ada_perbedaan");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("cbr ax2, 16;");
                lString.Add("sts S9_16_count_status,ax2");
                lString.Add("sts AntiBouncing13,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S13_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbrc ax2,4;");
                lString.Add("rjmp S13_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing13;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing13,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter13).ToString());
                // Accepts input 13's new level when the 8-bit counter is no longer below
                // InputFilter13.
                lString.Add("brlo S13_cekdif_selesai");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbr ax2, 16;");
                lString.Add("sts S9_16_count_status,ax2");
                // update input
                lString.Add("sbis pine,7;");
                lString.Add("cbr ac1,16;");
                lString.Add("sbic pine,7;");
                lString.Add("sbr ac1,16;");
                //====batas input 13
                lString.Add("S13_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pine,7;");
                lString.Add("cbr ac1,16;");
                lString.Add("sbic pine,7;");
                lString.Add("sbr ac1,16;");
            }

            // Input 14 reads PINB bit 4 into slot bit 5, mask 32, with AntiBouncing14 and the S14_
            // labels.
            if (Project.InputFilter14 != 0)
            {
                lString.Add("in ax1,pinb;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S9_16_bit_status;");
                
                lString.Add("sbrs ax3,4;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,4;");
                lString.Add("ldi  ax1,0b00100000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,4;");
                lString.Add("cbr ax2,32;");
                lString.Add("sbrc ax3,4;");
                lString.Add("sbr ax2,32;");
                lString.Add("sts S9_16_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,5;");
                lString.Add("rjmp S14_tidak_ada_perbedaan");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("cbr ax2, 32;");
                lString.Add("sts S9_16_count_status,ax2");
                lString.Add("sts AntiBouncing14,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S14_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbrc ax2,5;");
                lString.Add("rjmp S14_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing14;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing14,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter14).ToString());
                // brlo keeps input 14 unaccepted while its counter is under InputFilter14. The
                // counter keeps growing on later scans as long as the pin stays steady.
                lString.Add("brlo S14_cekdif_selesai");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbr ax2, 32;");
                lString.Add("sts S9_16_count_status,ax2");
                // update input
                lString.Add("sbis pinb,4;");
                lString.Add("cbr ac1,32;");
                lString.Add("sbic pinb,4;");
                lString.Add("sbr ac1,32;");
                //====batas input 14
                lString.Add("S14_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pinb,4;");
                lString.Add("cbr ac1,32;");
                lString.Add("sbic pinb,4;");
                lString.Add("sbr ac1,32;");
            }

            // Input 15 reads PINA bit 6 into slot bit 6, mask 64, with AntiBouncing15 and the S15_
            // labels.
            if (Project.InputFilter15 != 0)
            {
                lString.Add("in ax1,pina;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S9_16_bit_status;");
                
                lString.Add("sbrs ax3,6;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,6;");
                lString.Add("ldi  ax1,0b01000000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,6;");
                lString.Add("cbr ax2,64;");
                lString.Add("sbrc ax3,6;");
                lString.Add("sbr ax2,64;");
                lString.Add("sts S9_16_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,6;");
                lString.Add("rjmp S15_tidak_ada_perbedaan");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("cbr ax2, 64;");
                lString.Add("sts S9_16_count_status,ax2");
                lString.Add("sts AntiBouncing15,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S15_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbrc ax2,6;");
                lString.Add("rjmp S15_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing15;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing15,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter15).ToString());
                // Example: filter 10 with Selisih_10ms 4 gives 4, 8, 12, so the new level is
                // accepted on the third scan.
                lString.Add("brlo S15_cekdif_selesai");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbr ax2, 64;");
                lString.Add("sts S9_16_count_status,ax2");
                // update input
                lString.Add("sbis pina,6;");
                lString.Add("cbr ac1,64;");
                lString.Add("sbic pina,6;");
                lString.Add("sbr ac1,64;");
                //====batas input 15
                lString.Add("S15_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pina,6;");
                lString.Add("cbr ac1,64;");
                lString.Add("sbic pina,6;");
                lString.Add("sbr ac1,64;");
            }

            // Input 16 reads PINB bit 6 into slot bit 7, mask 128, with AntiBouncing16 and the
            // S16_ labels. Bit 7 is the last slot of the second byte.
            if (Project.InputFilter16 != 0)
            {
                lString.Add("in ax1,pinb;");
                lString.Add("mov ax3,ax1;");
                lString.Add("lds ax2, S9_16_bit_status;");
                
                lString.Add("sbrs ax3,6;");
                lString.Add("ldi  ax1,0b00000000");
                lString.Add("sbrc ax3,6;");
                lString.Add("ldi  ax1,0b10000000");

                lString.Add("eor ax1,ax2;");
                lString.Add("sbrs ax3,6;");
                lString.Add("cbr ax2,128;");
                lString.Add("sbrc ax3,6;");
                lString.Add("sbr ax2,128;");
                lString.Add("sts S9_16_bit_status,ax2;");
                // low to High = rising
                lString.Add("sbrs ax1,7;");
                lString.Add("rjmp S16_tidak_ada_perbedaan");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("cbr ax2, 128;");
                lString.Add("sts S9_16_count_status,ax2");
                // Any change on PINB bit 6 clears bit 7 of S9_16_count_status and restarts
                // AntiBouncing16.
                lString.Add("sts AntiBouncing16,reg_zero");
                // tidak ada perubahan status - cek anti bouncing
                lString.Add("S16_tidak_ada_perbedaan:");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbrc ax2,7;");
                lString.Add("rjmp S16_cekdif_selesai");

                lString.Add("lds ax2, AntiBouncing16;");
                lString.Add("lds ax3, Selisih_10ms");
                lString.Add("add ax2,ax3");
                lString.Add("sts AntiBouncing16,ax2");
                // karena anti bouncing telah selesai berarti ada perubahan status
                lString.Add("cpi ax2," + (Project.InputFilter16).ToString());
                lString.Add("brlo S16_cekdif_selesai");
                lString.Add("lds ax2, S9_16_count_status;");
                lString.Add("sbr ax2, 128;");
                lString.Add("sts S9_16_count_status,ax2");
                // update input
                lString.Add("sbis pinb,6;");
                lString.Add("cbr ac1,128;");
                lString.Add("sbic pinb,6;");
                lString.Add("sbr ac1,128;");

                //====batas input 16
                lString.Add("S16_cekdif_selesai:");
            }
            else
            {
                // update input
                lString.Add("sbis pinb,6;");
                lString.Add("cbr ac1,128;");
                lString.Add("sbic pinb,6;");
                lString.Add("sbr ac1,128;");
            }
            // Stores the finished second byte from ac1 to PetaMemori.Switch + 1, after all sixteen
            // blocks have run.
            lString.Add(Tulis_SRAM_memakai_Register((PetaMemori.Switch + 1),"ac1"));

            // Passes the collected lines to code.adds, which fills code_inv by reference; this is
            // the only step that changes code_inv.
            code.adds(ref code_inv, lString);

            // Returns whatever code_inv holds after code.adds has run.
            return code_inv;
        }
    }
}
