/*
 * These static members of the partial Arduino class turn ladder-style components into AVR assembly
 * source text. Each method casts the Ikomponen it receives to one concrete component type, builds
 * lines joined with code.CrLF, and returns the string without emitting it itself. Rung state
 * passes through the line_energy register: bit 0 is tested as the incoming condition, and the
 * result is written back as 0 or 0xff. Edge detectors keep the previous input in one bit of an
 * SRAM byte whose slot comes from bumping Project.Nomor_pin_state. Timers, counters and SPWM
 * blocks write presets into fixed-size SRAM blocks and call runtime routines, RST clears parts of
 * those blocks, and TMATCH and DMATCH compare against bytes at PetaMemori.DateTime.
 */
using System;

namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Emits an edge detector that sets line_energy to 0xff for one pass whenever bit 0 of
        /// line_energy differs from the stored previous state, whether it rose or fell, and to 0
        /// otherwise. nama_komponen becomes the prefix of every label, so it must be unique across
        /// the generated program or the assembler sees duplicate labels.
        /// </summary>
        public static string OS(Ikomponen ax, string nama_komponen)
        {
            // Output starts with a line break so the block never joins the end of the text before
            // it.
            string temp = code.CrLF;

            // ax must really be an OS; otherwise the as-cast yields null and the first member
            // access on os throws.
            OS os=ax as OS;

            IOneState it_IO = os;

            //--------- one state ---------------------
            Project.Nomor_pin_state++;
            // Each generated edge detector uses the next value of the shared
            // Project.Nomor_pin_state counter, so generating the same component twice consumes two
            // slots. The SRAM address and bit position read below are only used after this call.
            code.Pemberian_Alamat_SRAM(Project.Nomor_pin_state, ref it_IO);

            // ac1 holds the whole pin-state byte, because other detectors can own the other bits
            // of the same byte.
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(os.Alamat_pinstate_pada_SRAM, "ac1");

            // ac2 keeps the unmodified byte so the old bit can still be tested after ac1 has been
            // changed.
            temp = temp + code.CrLF + "mov ac2,ac1";
            // sbrc skips the jump when bit 0 is clear, so a true input goes to the _set branch and
            // a false input falls through.
            temp = temp + code.CrLF + "sbrc line_energy,0";
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_set";

            // False input: clear this detector's bit so the stored state becomes false.
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(os.bit_posisi_pinstate).ToString();

            // sbrs skips the jump when the old bit was set. Old bit clear means no change, so go
            // to _bit_true. Old bit set means a change from 1 to 0, so fall through.
            temp = temp + code.CrLF + "sbrs ac2," + os.bit_posisi_pinstate.ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_bit_true";

            // Reached only when the stored state was 1 and the input is now 0, so the output is
            // true for this pass.
            temp = temp + code.CrLF + "ldi line_energy, 0xff";
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";


            // True input: set the bit, then compare with the old copy in ac2.
            temp = temp + code.CrLF + nama_komponen + "_set:";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(os.bit_posisi_pinstate).ToString();
           
            // sbrc skips the jump when the old bit was clear, which is the 0 to 1 change that
            // falls through to 0xff. An old bit of 1 means no change.
            temp = temp + code.CrLF + "sbrc ac2," + os.bit_posisi_pinstate.ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_bit_true";

            temp = temp + code.CrLF + "ldi line_energy, 0xff";
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";


            // The no-change case from either branch drops the rung to 0.
            temp = temp + code.CrLF + nama_komponen + "_bit_true:";
            temp = temp + code.CrLF + "ldi line_energy, 0";


            temp = temp + code.CrLF + nama_komponen + "_selesai:";

            // Every path reaches the write-back at _selesai, so the stored bit always matches this
            // pass's input and is ready for the next comparison.
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(os.Alamat_pinstate_pada_SRAM, "ac1");


            return temp;

        }
        /// <summary>
        /// Rising-edge variant: line_energy becomes 0xff only on the pass where bit 0 goes from 0
        /// to 1. It is 0 while the input stays high and whenever the input is low.
        /// </summary>
        public static string OSR(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            OSR os = ax as OSR;
            IOneState it_IO = os;

            //--------- one state ---------------------
            Project.Nomor_pin_state++;
            // Takes a fresh pin-state slot exactly as OS does, so every OSR instance has its own
            // memory bit.
            code.Pemberian_Alamat_SRAM(Project.Nomor_pin_state, ref it_IO);

            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(os.Alamat_pinstate_pada_SRAM, "ac1");

            // A true input jumps to _set. A false input falls through to the reset path.
            temp = temp + code.CrLF + "sbrc line_energy,0";
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_set";

            // False input: output 0 and clear the stored bit. The old value is never needed here
            // because a low input can never be a rising edge.
            temp = temp + code.CrLF + "ldi line_energy, 0";
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(os.bit_posisi_pinstate).ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";

            temp = temp + code.CrLF + nama_komponen + "_set:";
            // The copy is taken only on the true path, which is the only path that tests the old
            // bit.
            temp = temp + code.CrLF + "mov ac2,ac1";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(os.bit_posisi_pinstate).ToString();

            // Old bit already 1 means the input was high last pass too, so go to _bit_true and
            // output 0.
            temp = temp + code.CrLF + "sbrc ac2," + os.bit_posisi_pinstate.ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_bit_true";

            // Old bit 0 with the input now 1 is the rising edge, so output 0xff for this pass.
            temp = temp + code.CrLF + "ldi line_energy, 0xff";
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";

            temp = temp + code.CrLF + nama_komponen + "_bit_true:";
            temp = temp + code.CrLF + "ldi line_energy, 0";
            temp = temp + code.CrLF + nama_komponen + "_selesai:";

            // Both the reset path and the set path land here, so the updated byte is always stored
            // back.
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(os.Alamat_pinstate_pada_SRAM, "ac1");


            return temp;

        }
        /// <summary>
        /// Falling-edge variant: line_energy becomes 0xff only on the pass where bit 0 goes from 1
        /// to 0. It is 0 while the input is high or stays low.
        /// </summary>
        public static string OSF(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            OSF os = ax as OSF;
            IOneState it_IO = os;

            //--------- one state ---------------------
            Project.Nomor_pin_state++;
            // Each OSF gets its own pin-state bit from the shared counter, like OS and OSR.
            code.Pemberian_Alamat_SRAM(Project.Nomor_pin_state, ref it_IO);

            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(os.Alamat_pinstate_pada_SRAM, "ac1");

            // sbrs skips the jump when bit 0 is set, so only a low input goes to _reset.
            temp = temp + code.CrLF + "sbrs line_energy,0";
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_reset";

            // High input: output 0 and record the state as 1 so the next low input can be seen as
            // a fall.
            temp = temp + code.CrLF + "ldi line_energy, 0";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(os.bit_posisi_pinstate).ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";

            temp = temp + code.CrLF + nama_komponen + "_reset:";
            // The old byte is saved before the bit is cleared, because the edge test needs the
            // previous value.
            temp = temp + code.CrLF + "mov ac2,ac1";
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(os.bit_posisi_pinstate).ToString();

            // Old bit 0 means the input was already low, so there is no edge and the code jumps to
            // _bit_clear for output 0.
            temp = temp + code.CrLF + "sbrs ac2," + os.bit_posisi_pinstate.ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_bit_clear";

            // Old bit 1 with the input now low is the falling edge, so output 0xff.
            temp = temp + code.CrLF + "ldi line_energy, 0xff";
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";

            temp = temp + code.CrLF + nama_komponen + "_bit_clear:";
            temp = temp + code.CrLF + "ldi line_energy, 0";
            temp = temp + code.CrLF + nama_komponen + "_selesai:";

            // Writes the byte back for all three outcomes. Skipping this write would freeze the
            // stored state and repeat the edge every pass.
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(os.Alamat_pinstate_pada_SRAM, "ac1");


            return temp;

        }
        /// <summary>
        /// Prepares one on-delay timer for the TON_Tick routine: it passes the timer block address,
        /// a timebase flag and the preset, then calls the routine.
        /// </summary>
        public static string TON(Ikomponen ax, string nama_komponen)
        {
          
            TON ton = ax as TON;

            
            // Timers are 1-based and each owns 6 bytes. For example, NoTimer 3 gives
            // PetaMemori.Timer + 12, and NoTimer 1 starts at the base address.
            int Addr_L = PetaMemori.Timer + ((ton.NoTimer - 1) * 6);
            
            string temp = code.CrLF + "; == TON T. " + ton.NoTimer+ " start";

            // The 16-bit block address is split into ValTCH and ValTCL right before the call, so
            // the tick routine receives the address of this timer block.
            temp += code.CrLF + "ldi ac1, HIGH(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCH,ac1";
            temp += code.CrLF + "ldi ac1, LOW(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCL,ac1";
            // A timebase of exactly 10 stores the value from reg_zero in BitTC. Every other
            // timebase value stores 0xff.
            if (ton.timebase == 10)
            {
                temp = temp + code.CrLF + "sts BitTC, reg_zero";
            }
            else
            {
                temp = temp + code.CrLF + "ldi ac1, 0xff";
                temp = temp + code.CrLF + "sts BitTC, ac1";
            }
            if (ton.Is_Source_C_Konstant)
            {

                int valb = 0;
                // A constant preset is used only if it is greater than zero. Zero or a negative
                // constant leaves valb at 0.
                if (ton.Konstanta_C > 0 )
                {
                    valb = ton.Konstanta_C;
                }
                else if(ton.Konstanta_C > short.MaxValue)
                {
                    valb = short.MaxValue;
                }
                // The preset is stored with the high byte at offset 2 and the low byte at offset
                // 3. For example, 1500 (0x05DC) puts 0x05 at +2 and 0xDC at +3, and LOW and HIGH
                // are evaluated by the assembler.
                temp = temp + code.CrLF + "ldi ac1, LOW(" + valb+ ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);

                temp = temp + code.CrLF + "ldi ac1, HIGH(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac1);
            }
            else
            {
                // A variable preset is read in the same layout: the low byte from address+1 into
                // ac1 and the high byte from the base address into ac2.
                temp += AVR_CODE.Baca_SRAM_menuju_Register(ton.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                temp += AVR_CODE.Baca_SRAM_menuju_Register(ton.Alamat_pada_SRAM_C, AVR_Reg.ac2);
                
                
                // When bit 7 of the high byte is set, the 16-bit value is negative and both bytes
                // are zeroed. ac1 is cleared first because the second test still needs ac2's sign
                // bit, so swapping the order would lose the check.
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac1,0";
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac2,0";

                

                // The clamped variable preset goes into the same offsets as the constant preset
                // (+3 low, +2 high).
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac2);

                

            }
            
            // The timing itself happens in TON_Tick. This method only leaves the parameters in
            // place beforehand.
            temp = temp + code.CrLF + "call TON_Tick";


            return temp;

        }
        /// <summary>
        /// Same setup as TON, using the same 6-byte timer block layout, but control ends in
        /// ROTON_Tick.
        /// </summary>
        public static string ROTON(Ikomponen ax, string nama_komponen)
        {
            ROTON ton = ax as ROTON;


            // Shares the PetaMemori.Timer area with TON, RTO and TOF, so two timer components with
            // the same NoTimer use the same 6 bytes.
            int Addr_L = PetaMemori.Timer + ((ton.NoTimer - 1) * 6);

            string temp = code.CrLF + "; == ROTON T. " + ton.NoTimer + " start";

            temp += code.CrLF + "ldi ac1, HIGH(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCH,ac1";
            temp += code.CrLF + "ldi ac1, LOW(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCL,ac1";
            if (ton.timebase == 10)
            {
                temp = temp + code.CrLF + "sts BitTC, reg_zero";
            }
            else
            {
                temp = temp + code.CrLF + "ldi ac1, 0xff";
                temp = temp + code.CrLF + "sts BitTC, ac1";
            }
            // Constant presets of zero or less become 0, as in TON.
            if (ton.Is_Source_C_Konstant)
            {

                int valb = 0;
                if (ton.Konstanta_C > 0)
                {
                    valb = ton.Konstanta_C;
                }
                else if (ton.Konstanta_C > short.MaxValue)
                {
                    valb = short.MaxValue;
                }
                temp = temp + code.CrLF + "ldi ac1, LOW(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);

                temp = temp + code.CrLF + "ldi ac1, HIGH(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac1);
            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(ton.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                temp += AVR_CODE.Baca_SRAM_menuju_Register(ton.Alamat_pada_SRAM_C, AVR_Reg.ac2);
                           
                // A negative variable preset is forced to 0 before it is stored.
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac1,0";
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac2,0";

                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac2);
            }
            // ValTCH, ValTCL, BitTC and the preset bytes must all be written before this call,
            // which is why it comes last.
            temp = temp + code.CrLF + "call ROTON_Tick";
          
            return temp;

        }
        /// <summary>
        /// Retentive-timer version of the same setup; only the runtime routine it calls, RTO_Tick,
        /// is different.
        /// </summary>
        public static string RTO(Ikomponen ax, string nama_komponen)
        {
            
            RTO ton = ax as RTO;


            // Example: NoTimer 1 gives offset 0, so the block is PetaMemori.Timer through
            // PetaMemori.Timer + 5.
            int Addr_L = PetaMemori.Timer + ((ton.NoTimer - 1) * 6);

            string temp = code.CrLF + "; == TON T. " + ton.NoTimer + " start";

            temp += code.CrLF + "ldi ac1, HIGH(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCH,ac1";
            temp += code.CrLF + "ldi ac1, LOW(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCL,ac1";
            // A timebase of 10 stores the value from reg_zero in BitTC. Any other timebase stores
            // 0xff.
            if (ton.timebase == 10)
            {
                temp = temp + code.CrLF + "sts BitTC, reg_zero";
            }
            else
            {
                temp = temp + code.CrLF + "ldi ac1, 0xff";
                temp = temp + code.CrLF + "sts BitTC, ac1";
            }
            if (ton.Is_Source_C_Konstant)
            {

                int valb = 0;
                if (ton.Konstanta_C > 0)
                {
                    valb = ton.Konstanta_C;
                }
                else if (ton.Konstanta_C > short.MaxValue)
                {
                    valb = short.MaxValue;
                }
                temp = temp + code.CrLF + "ldi ac1, LOW(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);

                temp = temp + code.CrLF + "ldi ac1, HIGH(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac1);
            }
            else
            {
                // The variable preset keeps the layout used throughout: the high byte at the
                // source address and the low byte one above it.
                temp += AVR_CODE.Baca_SRAM_menuju_Register(ton.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                temp += AVR_CODE.Baca_SRAM_menuju_Register(ton.Alamat_pada_SRAM_C, AVR_Reg.ac2);


                // A sign bit in ac2 zeroes both preset bytes, so the timer never gets a negative
                // preset.
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac1,0";
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac2,0";

                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac2);
                
            }
            // RTO_Tick runs with the block address, BitTC and preset set up above.
            temp = temp + code.CrLF + "call RTO_Tick";

            return temp;

        }
        /// <summary>
        /// Off-delay timer setup that follows the TON pattern and ends by calling TOF_Tick.
        /// </summary>
        public static string TOF(Ikomponen ax, string nama_komponen)
        {

            TOF ton = ax as TOF;


            // Uses the same 6-byte stride as the other timers. NoTimer 4 gives PetaMemori.Timer +
            // 18.
            int Addr_L = PetaMemori.Timer + ((ton.NoTimer - 1) * 6);

            string temp = code.CrLF + "; == TON T. " + ton.NoTimer + " start";

            temp += code.CrLF + "ldi ac1, HIGH(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCH,ac1";
            temp += code.CrLF + "ldi ac1, LOW(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCL,ac1";
            if (ton.timebase == 10)
            {
                temp = temp + code.CrLF + "sts BitTC, reg_zero";
            }
            else
            {
                temp = temp + code.CrLF + "ldi ac1, 0xff";
                temp = temp + code.CrLF + "sts BitTC, ac1";
            }
            // Only a positive constant is copied. Anything else is written as preset 0.
            if (ton.Is_Source_C_Konstant)
            {

                int valb = 0;
                if (ton.Konstanta_C > 0)
                {
                    valb = ton.Konstanta_C;
                }
                else if (ton.Konstanta_C > short.MaxValue)
                {
                    valb = short.MaxValue;
                }
                temp = temp + code.CrLF + "ldi ac1, LOW(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);

                temp = temp + code.CrLF + "ldi ac1, HIGH(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac1);
            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(ton.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                temp += AVR_CODE.Baca_SRAM_menuju_Register(ton.Alamat_pada_SRAM_C, AVR_Reg.ac2);


                // Clamps a negative 16-bit source to 0, clearing the low byte before the high byte
                // so the sign test still sees the original value.
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac1,0";
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac2,0";

                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac2);



            }
            // The call is the only part that differs from the TON output apart from the comment
            // text.
            temp = temp + code.CrLF + "call TOF_Tick";

            return temp;

        }

        /// <summary>
        /// Emits a count-up step. The 6-byte counter block address is passed in the Y register pair
        /// instead of ValTCH/ValTCL, the preset is stored at +2/+3, and Count_Up is called.
        /// </summary>
        public static string CTU(Ikomponen ax, string nama_komponen)
        {
            CTU c = ax as CTU;
            // Counters are 1-based with 6 bytes each from PetaMemori.Counter. For example,
            // NoCounter 2 gives Counter + 6.
            int Addr_L = PetaMemori.Counter + ((c.NoCounter - 1) * 6);

            string temp = code.CrLF + "; == C. " + c.NoCounter + " start";

            // YH:YL is loaded before the preset writes, so the preset writes must leave Y
            // untouched for Count_Up to see this address.
            temp += code.CrLF + "LDI YH, HIGH(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "LDI YL, LOW(" + AVR_CODE.ToHexRAM(Addr_L) + ")";

            if (c.Is_Source_C_Konstant)
            {

                int valb = 0;
                // Unlike the timer methods, the constant preset is copied without any lower limit.
                valb = c.Konstanta_C;
              
                temp = temp + code.CrLF + "ldi ac1, LOW(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);

                temp = temp + code.CrLF + "ldi ac1, HIGH(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac1);
            }
            else
            {
                // A variable preset is copied byte for byte, with no sign test, so negative values
                // reach the counter unchanged.
                temp += AVR_CODE.Baca_SRAM_menuju_Register(c.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                temp += AVR_CODE.Baca_SRAM_menuju_Register(c.Alamat_pada_SRAM_C, AVR_Reg.ac2);

                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac2);
            }
            // Count_Up runs last, with Y and the preset already set up.
            temp = temp + code.CrLF + "call Count_Up";
            return temp;
        }
        /// <summary>
        /// Count-down version of CTU. It uses the same counter block layout and Y pointer and calls
        /// Count_Down.
        /// </summary>
        public static string CTD(Ikomponen ax, string nama_komponen)
        {
            CTD c = ax as CTD;


            // NoCounter is 1-based. For example, NoCounter 5 gives PetaMemori.Counter + 24.
            int Addr_L = PetaMemori.Counter + ((c.NoCounter - 1) * 6);
            string temp = code.CrLF + "; == C. " + c.NoCounter + " start";

            // The Y pair carries the block address into Count_Down.
            temp += code.CrLF + "LDI YH, HIGH(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "LDI YL, LOW(" + AVR_CODE.ToHexRAM(Addr_L) + ")";

            if (c.Is_Source_C_Konstant)
            {

                int valb = 0;
                
                // The constant preset is used as is. Zero and negative values are not clamped.
                valb = c.Konstanta_C;

                temp = temp + code.CrLF + "ldi ac1, LOW(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);

                temp = temp + code.CrLF + "ldi ac1, HIGH(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac1);
            }
            else
            {
                // The source is copied into the preset slots without a sign test, so the ordering
                // rule used in the timers does not apply here.
                temp += AVR_CODE.Baca_SRAM_menuju_Register(c.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                temp += AVR_CODE.Baca_SRAM_menuju_Register(c.Alamat_pada_SRAM_C, AVR_Reg.ac2);

                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac2);
            }
            // Count_Down is called only after the preset bytes have been written.
            temp = temp + code.CrLF + "call Count_Down";
            return temp;
        }
        /// <summary>
        /// Builds code that clears the running bytes of one timer, counter or SPWM block when the
        /// rung condition holds. The block is named in Source_A as a type letter, a dot and a
        /// 1-based number.
        /// </summary>
        public static string RST(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;

            RST c = ax as RST;


            // Example: "T.3" splits into "T" and "3". A string with no dot makes var[1] throw, and
            // a number that is not a byte makes byte.Parse throw.
            string[] var = c.Source_A.Split('.');
            string tipe = var[0];
            // The 1-based number becomes a 0-based index, so "T.3" gives nilai 2 and the address
            // PetaMemori.Timer + 12.
            int nilai = byte.Parse(var[1]) - 1;
            int Addr_L = 0;

            // Both branches begin with a line break. The false branch stays empty apart from that,
            // so the generated code does nothing when the condition fails.
            string result_true = code.CrLF;
            string result_false = code.CrLF;

            // The letter match is case-sensitive. A letter other than T, C or P leaves result_true
            // as a bare line break, so no clearing code is generated.
            if (tipe == "T")
            {
                // Timer blocks clear offsets 0, 4 and 5. The preset bytes at +2 and +3 are kept,
                // so the timer can restart with the same setting.
                Addr_L = PetaMemori.Timer + ((nilai) * 6);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L,AVR_Reg.reg_zero);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L+4, AVR_Reg.reg_zero);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L+5, AVR_Reg.reg_zero);
            }
            
            else if (tipe == "C")
            {
                // Counters use the same 6-byte layout as timers, so the same offsets are cleared
                // and the preset is kept.
                Addr_L = PetaMemori.Counter + ((nilai) * 6);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L, AVR_Reg.reg_zero);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 4, AVR_Reg.reg_zero);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 5, AVR_Reg.reg_zero);
            }
            else if (tipe == "P")
            {
                // SPWM blocks are 8 bytes long. Offsets 0, 6 and 7 are cleared, which leaves both
                // preset pairs (+2/+3 and +4/+5) in place.
                Addr_L = PetaMemori.SPWM + ((nilai) * 8);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L, AVR_Reg.reg_zero);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 6, AVR_Reg.reg_zero);
                result_true = result_true + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 7, AVR_Reg.reg_zero);
            }
            // The clearing code is passed to AVR_CODE.Jika as its true branch together with
            // line_energy and 0. nama_komponen and "Reset" are passed along with them.
            temp += AVR_CODE.Jika(AVR_Reg.line_energy, 0, result_true, result_false, nama_komponen, "Reset");

            return temp;
        }
        /// <summary>
        /// Prepares one SPWM channel for spwm_Tick. It writes two 16-bit values, C at +2/+3 and D
        /// at +4/+5, into an 8-byte block.
        /// </summary>
        public static string SPWM(Ikomponen ax, string nama_komponen)
        {



            SPWM pwm = ax as SPWM;


            // Channels are 1-based with an 8-byte stride. For example, NoSPWM 2 gives
            // PetaMemori.SPWM + 8.
            int Addr_L = PetaMemori.SPWM + ((pwm.NoSPWM - 1) * 8);

            // The block address goes into ValTCH and ValTCL, the same hand-off slots the timers
            // use.
            string temp = code.CrLF + "; == T. " + pwm.NoSPWM + " start";

            temp += code.CrLF + "ldi ac1, HIGH(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCH,ac1";
            temp += code.CrLF + "ldi ac1, LOW(" + AVR_CODE.ToHexRAM(Addr_L) + ")";
            temp += code.CrLF + "sts ValTCL,ac1";
            // BitTC follows the timer rule: the value from reg_zero for timebase 10, and 0xff for
            // any other timebase.
            if (pwm.timebase == 10)
            {
                temp = temp + code.CrLF + "sts BitTC, reg_zero";
            }
            else
            {
                temp = temp + code.CrLF + "ldi ac1, 0xff";
                temp = temp + code.CrLF + "sts BitTC, ac1";
            }
            if (pwm.Is_Source_C_Konstant)
            {
                int valb = 0;
                // A constant C is kept only when it is positive. Otherwise 0 is written.
                if (pwm.Konstanta_C > 0)
                {
                    valb = pwm.Konstanta_C;
                }
                else if (pwm.Konstanta_C > short.MaxValue)
                {
                    valb = short.MaxValue;
                }
                temp = temp + code.CrLF + "ldi ac1, LOW(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);

                temp = temp + code.CrLF + "ldi ac1, HIGH(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac1);
            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(pwm.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                temp += AVR_CODE.Baca_SRAM_menuju_Register(pwm.Alamat_pada_SRAM_C, AVR_Reg.ac2);


                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac1,0";
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac2,0";

                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 3, AVR_Reg.ac1);
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 2, AVR_Reg.ac2);



            }

            // D is handled like C, with the same clamp to 0 for non-positive constants and
            // negative variables, but in the next byte pair.
            if (pwm.Is_Source_D_Konstant)
            {

                int valb = 0;
                if (pwm.Konstanta_D > 0)
                {
                    valb = pwm.Konstanta_D;
                }
                else if (pwm.Konstanta_D > short.MaxValue)
                {
                    valb = short.MaxValue;
                }
                // D goes high byte at +4 and low byte at +5. For example, 300 (0x012C) writes 0x01
                // at +4 and 0x2C at +5.
                temp = temp + code.CrLF + "ldi ac1, LOW(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 5, AVR_Reg.ac1);

                temp = temp + code.CrLF + "ldi ac1, HIGH(" + valb + ")";
                temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 4, AVR_Reg.ac1);
            }
            else
            {
                // The variable D is read low byte from address+1 and high byte from the address,
                // then sign-checked before it is stored.
                temp += AVR_CODE.Baca_SRAM_menuju_Register(pwm.Alamat_pada_SRAM_D + 1, AVR_Reg.ac1);
                temp += AVR_CODE.Baca_SRAM_menuju_Register(pwm.Alamat_pada_SRAM_D, AVR_Reg.ac2);


                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac1,0";
                temp = temp + code.CrLF + "sbrc ac2,7";
                temp = temp + code.CrLF + "ldi ac2,0";

                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 5, AVR_Reg.ac1);
                temp += AVR_CODE.Tulis_SRAM_memakai_Register(Addr_L + 4, AVR_Reg.ac2);



            }

            // spwm_Tick is called once both value pairs and the hand-off slots are in place.
            temp = temp + code.CrLF + "call spwm_Tick";
            return temp;

        }

        
        /// <summary>
        /// Emits a comparison of three values (A, B, C) with three bytes of the date-time area.
        /// line_energy is cleared when any of them differs and otherwise left as it was.
        /// </summary>
        public static string TMATCH(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            TMATCH t = ax as TMATCH;
            // Whatever AVR_CODE.Cek_Signal generates for this label comes before any of the loads.
            temp = temp + AVR_CODE.Cek_Signal(nama_komponen);

            // Each source is staged into a pair of Variable_N slots. A constant is loaded into
            // ax1/ax2 by LDI_Short, while an SRAM source puts the byte at address+1 into the a
            // slot and the byte at address into the b slot.
            if (t.Is_Source_A_Konstant)
            {
                temp = temp + AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, t.Konstanta_A);

                temp = temp + code.CrLF + "sts Variable_1a, ax1";
                temp = temp + code.CrLF + "sts Variable_1b, ax2";

            }
            else
            {
                // ax1 is reused for both bytes, which is safe because each byte is stored before
                // the next read.
                temp = temp + AVR_CODE.Baca_SRAM_menuju_Register((t.Alamat_pada_SRAM_A + 1), AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_1a, ax1";
                temp = temp + AVR_CODE.Baca_SRAM_menuju_Register((t.Alamat_pada_SRAM_A), AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_1b, ax1";
            }
            if (t.Is_Source_B_Konstant)
            {
                temp = temp + AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, t.Konstanta_B);
                temp = temp + code.CrLF + "sts Variable_2a, ax1";
                temp = temp + code.CrLF + "sts Variable_2b, ax2";
            }
            else
            {
                temp = temp + AVR_CODE.Baca_SRAM_menuju_Register((t.Alamat_pada_SRAM_B + 1), AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_2a, ax1";
                temp = temp + AVR_CODE.Baca_SRAM_menuju_Register((t.Alamat_pada_SRAM_B), AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_2b, ax1";
            }
            if (t.Is_Source_C_Konstant)
            {
                temp = temp + AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, t.Konstanta_C);
                temp = temp + code.CrLF + "sts Variable_3a, ax1";
                temp = temp + code.CrLF + "sts Variable_3b, ax2";
            }
            else
            {
                temp = temp + AVR_CODE.Baca_SRAM_menuju_Register((t.Alamat_pada_SRAM_C + 1), AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_3a, ax1";
                temp = temp + AVR_CODE.Baca_SRAM_menuju_Register((t.Alamat_pada_SRAM_C), AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_3b, ax1";
            }

            // Only the a byte of each value takes part in the comparisons below.
            temp = temp + code.CrLF + "lds ax1, Variable_1a";
            temp = temp + code.CrLF + "lds ax2, Variable_1b";
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.DateTime + 1, AVR_Reg.ax3);
            // Variable_1a is compared with the byte at DateTime+1, and any difference jumps
            // straight to clearing the rung.
            temp = temp + code.CrLF + "cp  ax1,ax3;";
            temp = temp + code.CrLF + "brne " + nama_komponen + "_tidak_sama";

            // The second value is checked against DateTime+3 and the third against DateTime+5. The
            // checks run in order, so the first mismatch ends them.
            temp = temp + code.CrLF + "lds ax1, Variable_2a";
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.DateTime + 3, AVR_Reg.ax3);
            temp = temp + code.CrLF + "cp  ax1,ax3;";
            temp = temp + code.CrLF + "brne " + nama_komponen + "_tidak_sama";

            temp = temp + code.CrLF + "lds ax1, Variable_3a";
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.DateTime + 5, AVR_Reg.ax3);
            temp = temp + code.CrLF + "cp  ax1,ax3;";
            temp = temp + code.CrLF + "brne " + nama_komponen + "_tidak_sama";

            // All three matched: jump past the clearing step so line_energy keeps its incoming
            // value.
            temp = temp + code.CrLF + "rjmp " + nama_komponen;

            // Any mismatch lands here and forces the rung off.
            temp = temp + code.CrLF + nama_komponen + "_tidak_sama:";
            temp = temp + code.CrLF + "ldi line_energy, 0";

            // nama_komponen itself is used as the closing label, so it must not clash with any
            // other label in the program.
            temp = temp + code.CrLF + nama_komponen + ":";
                   
            return temp;
        }
        /// <summary>
        /// Emits a check that takes the a byte of value B and the byte at DateTime+7, runs
        /// filter_hari, and clears line_energy unless ax2 is zero afterwards.
        /// </summary>
        public static string DMATCH(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            DMATCH t = ax as DMATCH;
            temp = temp + AVR_CODE.Cek_Signal(nama_komponen);
            
            // Only source B is used. A constant goes through LDI_Short, and an SRAM source puts
            // address+1 into Variable_2a and the address into Variable_2b.
            if (t.Is_Source_B_Konstant)
            {
                temp = temp + AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, t.Konstanta_B);
                temp = temp + code.CrLF + "sts Variable_2a, ax1";
                temp = temp + code.CrLF + "sts Variable_2b, ax2";
            }
            else
            {
                temp = temp + AVR_CODE.Baca_SRAM_menuju_Register((t.Alamat_pada_SRAM_B + 1), AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_2a, ax1";
                temp = temp + AVR_CODE.Baca_SRAM_menuju_Register((t.Alamat_pada_SRAM_B), AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_2b, ax1";
            }
            

            // The two inputs to filter_hari are set up here: ax1 from Variable_2a and ax2 from
            // DateTime+7.
            temp = temp + code.CrLF + "lds ax1, Variable_2a";
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.DateTime + 7, AVR_Reg.ax2);

            // The decision below depends on the ax2 value that filter_hari leaves behind.
            temp = temp + code.CrLF + "call filter_hari";
            // If ax2 is zero, the code branches to the end label and line_energy is left
            // unchanged.
            temp = temp + code.CrLF + "cpi  ax2,0;";
            temp = temp + code.CrLF + "breq " + nama_komponen;
            // Any non-zero ax2 falls through and turns the rung off.
            temp = temp + code.CrLF + "ldi line_energy, 0";
            temp = temp + code.CrLF + nama_komponen + ":";

            return temp;
        }
    }
}
