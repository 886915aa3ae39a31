/*
 * Generates AVR assembly text for ladder output, delay and edge-toggle components. Each public
 * static method casts the component to its concrete type and returns a block of assembly lines for
 * the caller to append to the program. The output methods load the component's byte from its SRAM
 * address into ac1. They set or clear the masked bit depending on bit 0 of line_energy, then store
 * the byte back through the AVR_CODE helpers. The I-prefixed variants then copy one bit of ac1 to
 * a port pin, chosen by Project.Hardware_Used and Nomor_Komponen. FOR and FOF take a new pin-state
 * slot from the shared counter Project.Nomor_pin_state, so the order of calls decides which slot
 * each component gets.
 */
using System.Windows;
using System.Windows.Controls;

namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Ingat IOUTL adalah gabungan dari Input + Setting Bit + OUTL
        /// </summary>
        public static string IOUTL(Ikomponen ax, string nama_komponen)
        {
            // Starting with code.CrLF keeps this block apart from the text the caller has already
            // built.
            string temp = code.CrLF;


            // The as cast yields null when ax is not an IOUTL, and the first member access on b
            // then throws NullReferenceException, so callers must pass the matching component
            // type.
            IOUTL b = ax as IOUTL;

            // The byte holding this output's bit is loaded into ac1. Only the bits in the mask
            // from bit_mask_ref_true are changed before the whole byte is stored back, so other
            // bits at the same address keep their values.
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pada_SRAM, "ac1");
            // sbrc skips the next instruction when bit 0 of line_energy is clear, so the sbr runs
            // only when that bit is set. With the bit clear the stored bit keeps its old value,
            // which makes the output latch.
            temp = temp + code.CrLF + "sbrc line_energy , 0";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();
            // The write-back comes before the pin code, and the pin lines below test ac1, so they
            // rely on ac1 still holding the updated byte after this helper's text.
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pada_SRAM, "ac1");


            // untuk Arduino Nano Output harus ada
            if (Project.Hardware_Used == Project.PLC_Nano_V5)
            {
                // Nomor_Komponen picks the physical pin, and each case copies a fixed bit of ac1
                // to it: sbrc/sbi drives the pin high when the bit is set, and sbrs/cbi drives it
                // low when it is clear. The bit tested comes from the case number (component 1
                // tests bit 0, component 8 tests bit 7), not from Bit_posisi. Numbers outside 1 to
                // 8 match no case and emit no pin code.
                switch (b.Nomor_Komponen)
                {
                    // Example: for component 1 with bit 0 of ac1 set, sbi portb,5 runs and cbi is
                    // skipped, so port B pin 5 goes high; with the bit clear only cbi runs and the
                    // pin goes low.
                    case 1:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi portb,5;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi portb,5;";
                        break;
                    case 2:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi portb,4;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi portb,4;";
                        break;
                    case 3:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi portb,3;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi portb,3;";
                        break;
                    case 4:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi portd,6;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi portd,6;";
                        break;
                    case 5:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi portd,7;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi portd,7;";
                        break;
                    case 6:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi portb,0;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi portb,0;";
                        break;
                    case 7:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portb,1;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portb,1;";
                        break;
                    case 8:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi portb,2;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi portb,2;";
                        break;

                }

            }
            //Aduh ini susah, karena harus membedakan PORTA, B, C, D
            if (Project.Hardware_Used == Project.PLC_Mega_V2 || Project.Hardware_Used == Project.PLC_Mega_V1)
            {
                // On the Mega boards, components 1 to 6 use port A pins 0 to 5, component 7 port B
                // pin 5, component 8 port E pin 3, and 9 to 16 port C pins 0 to 7. A hardware
                // value matching neither this nor the Nano check adds no pin code at all.
                switch (b.Nomor_Komponen)
                {
                    case 1:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi porta,0;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi porta,0;";
                        break;
                    case 2:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi porta,1;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi porta,1;";
                        break;
                    case 3:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi porta,2;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi porta,2;";
                        break;
                    case 4:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi porta,3;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi porta,3;";
                        break;
                    case 5:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi porta,4;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi porta,4;";
                        break;
                    case 6:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi porta,5;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi porta,5;";
                        break;
                    // Components 7 and 8 leave port A for port B pin 5 and port E pin 3, while
                    // still testing ac1 bits 6 and 7.
                    case 7:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portb,5;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portb,5;";
                        break;
                    case 8:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi porte,3;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi porte,3;";
                        break;
                    // Component 9 tests bit 0 again, the same bit as component 1, but drives port
                    // C pin 0; components 10 to 16 repeat bits 1 to 7 on port C the same way.
                    case 9:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi portc,0;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi portc,0;";
                        break;
                    case 10:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi portc,1;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi portc,1;";
                        break;
                    case 11:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi portc,2;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi portc,2;";
                        break;
                    case 12:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi portc,3;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi portc,3;";
                        break;
                    case 13:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi portc,4;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi portc,4;";
                        break;
                    case 14:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi portc,5;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi portc,5;";
                        break;
                    case 15:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portc,6;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portc,6;";
                        break;
                    case 16:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi portc,7;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi portc,7;";
                        break;
                }
            }

            return temp;
        }
        /// <summary>
        /// IOUTU --> Input OUTPUT Unlatching...
        /// </summary>
        public static string IOUTU(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;


            // Same cast rule as in IOUTL: a component of another type makes b null, and the next
            // line throws.
            IOUTU b = ax as IOUTU;

            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pada_SRAM, "ac1");
            // When bit 0 of line_energy is set, the cbr clears this output's bit. When it is
            // clear, the bit keeps its value, so an output cleared here stays off until other code
            // sets it again.
            temp = temp + code.CrLF + "sbrc line_energy , 0";
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pada_SRAM, "ac1");



            // untuk Arduino Nano Output harus ada
            if (Project.Hardware_Used == Project.PLC_Nano_V5)
            {
                // This Nano table is identical to the one in IOUTL and IOUTN, so a change to a pin
                // mapping has to be made in all three methods.
                switch (b.Nomor_Komponen)
                {
                    case 1:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi portb,5;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi portb,5;";
                        break;
                    case 2:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi portb,4;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi portb,4;";
                        break;
                    case 3:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi portb,3;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi portb,3;";
                        break;
                    case 4:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi portd,6;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi portd,6;";
                        break;
                    case 5:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi portd,7;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi portd,7;";
                        break;
                    case 6:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi portb,0;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi portb,0;";
                        break;
                    case 7:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portb,1;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portb,1;";
                        break;
                    case 8:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi portb,2;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi portb,2;";
                        break;

                }

            }
            //Aduh ini susah, karena harus membedakan PORTA, B, C, D
            if (Project.Hardware_Used == Project.PLC_Mega_V2 || Project.Hardware_Used == Project.PLC_Mega_V1)
            {
                // Mega table identical to IOUTL's and IOUTN's, with the same fixed bit per
                // component number; keep the copies in step.
                switch (b.Nomor_Komponen)
                {
                    case 1:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi porta,0;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi porta,0;";
                        break;
                    case 2:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi porta,1;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi porta,1;";
                        break;
                    case 3:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi porta,2;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi porta,2;";
                        break;
                    case 4:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi porta,3;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi porta,3;";
                        break;
                    case 5:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi porta,4;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi porta,4;";
                        break;
                    case 6:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi porta,5;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi porta,5;";
                        break;
                    case 7:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portb,5;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portb,5;";
                        break;
                    case 8:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi porte,3;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi porte,3;";
                        break;
                    case 9:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi portc,0;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi portc,0;";
                        break;
                    case 10:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi portc,1;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi portc,1;";
                        break;
                    case 11:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi portc,2;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi portc,2;";
                        break;
                    case 12:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi portc,3;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi portc,3;";
                        break;
                    case 13:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi portc,4;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi portc,4;";
                        break;
                    case 14:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi portc,5;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi portc,5;";
                        break;
                    case 15:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portc,6;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portc,6;";
                        break;
                    case 16:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi portc,7;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi portc,7;";
                        break;
                }
            }




            return temp;
        }

        /// <summary>
        /// Writes the inverse of bit 0 of line_energy into this component's bit and emits no port
        /// pin code, so the result exists only in SRAM.
        /// </summary>
        public static string OUTN(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            // A component that is not an OUTN makes b null, and the following member access
            // throws.
            OUTN b = ax as OUTN;

            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pada_SRAM, "ac1");
            // The two skip tests exclude each other: with line_energy bit 0 clear the sbr runs and
            // the cbr is skipped, and with it set the sbr is skipped and the cbr runs. Example:
            // energy bit 1 leaves the output bit 0, and energy bit 0 leaves it 1.
            temp = temp + code.CrLF + "sbrs line_energy , 0";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();
            temp = temp + code.CrLF + "sbrc line_energy , 0";
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();

            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pada_SRAM, "ac1");

            return temp;
        }
        /// <summary>
        /// Latching set without pin output: the bit is set when bit 0 of line_energy is set and
        /// left unchanged otherwise, so only code that clears it, such as OUTU or IOUTU, turns it
        /// off.
        /// </summary>
        public static string OUTL(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            OUTL b = ax as OUTL;

            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pada_SRAM, "ac1");
            // The sbr runs only when sbrc does not skip it, that is when line_energy bit 0 is set.
            temp = temp + code.CrLF + "sbrc line_energy , 0";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();

            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pada_SRAM, "ac1");

            return temp;
        }
        /// <summary>
        /// Counterpart of OUTL: it clears the bit when bit 0 of line_energy is set, leaves it
        /// unchanged otherwise, and emits no port pin code.
        /// </summary>
        public static string OUTU(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            OUTU b = ax as OUTU;

            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pada_SRAM, "ac1");
            temp = temp + code.CrLF + "sbrc line_energy , 0";
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();

            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pada_SRAM, "ac1");

            return temp;
        }



        /// <summary>
        /// Combines the OUTN inversion of line_energy bit 0 with the same port pin tables as IOUTL
        /// and IOUTU.
        /// </summary>
        public static string IOUTN(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;


            IOUTN b = ax as IOUTN;

            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pada_SRAM, "ac1");
            // As in OUTN, exactly one of sbr or cbr runs, so the bit always ends up as the inverse
            // of line_energy bit 0 rather than latching.
            temp = temp + code.CrLF + "sbrs line_energy , 0";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();
            temp = temp + code.CrLF + "sbrc line_energy , 0";
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pada_SRAM, "ac1");


            // untuk Arduino Nano Output harus ada
            if (Project.Hardware_Used == Project.PLC_Nano_V5)
            {
                // Nano table identical to IOUTL's: the case number fixes both the ac1 bit tested
                // and the pin driven.
                switch (b.Nomor_Komponen)
                {
                    case 1:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi portb,5;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi portb,5;";
                        break;
                    case 2:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi portb,4;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi portb,4;";
                        break;
                    case 3:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi portb,3;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi portb,3;";
                        break;
                    case 4:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi portd,6;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi portd,6;";
                        break;
                    case 5:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi portd,7;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi portd,7;";
                        break;
                    case 6:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi portb,0;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi portb,0;";
                        break;
                    case 7:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portb,1;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portb,1;";
                        break;
                    case 8:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi portb,2;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi portb,2;";
                        break;

                }

            }
            //Aduh ini susah, karena harus membedakan PORTA, B, C, D
            if (Project.Hardware_Used == Project.PLC_Mega_V2 || Project.Hardware_Used == Project.PLC_Mega_V1)
            {
                // Mega table identical to IOUTL's; components 9 to 16 reuse ac1 bits 0 to 7 on
                // port C.
                switch (b.Nomor_Komponen)
                {
                    case 1:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi porta,0;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi porta,0;";
                        break;
                    case 2:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi porta,1;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi porta,1;";
                        break;
                    case 3:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi porta,2;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi porta,2;";
                        break;
                    case 4:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi porta,3;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi porta,3;";
                        break;
                    case 5:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi porta,4;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi porta,4;";
                        break;
                    case 6:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi porta,5;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi porta,5;";
                        break;
                    case 7:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portb,5;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portb,5;";
                        break;
                    case 8:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi porte,3;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi porte,3;";
                        break;
                    case 9:
                        temp = temp + code.CrLF + "sbrc ac1,0;";
                        temp = temp + code.CrLF + "sbi portc,0;";
                        temp = temp + code.CrLF + "sbrs ac1,0;";
                        temp = temp + code.CrLF + "cbi portc,0;";
                        break;
                    case 10:
                        temp = temp + code.CrLF + "sbrc ac1,1;";
                        temp = temp + code.CrLF + "sbi portc,1;";
                        temp = temp + code.CrLF + "sbrs ac1,1;";
                        temp = temp + code.CrLF + "cbi portc,1;";
                        break;
                    case 11:
                        temp = temp + code.CrLF + "sbrc ac1,2;";
                        temp = temp + code.CrLF + "sbi portc,2;";
                        temp = temp + code.CrLF + "sbrs ac1,2;";
                        temp = temp + code.CrLF + "cbi portc,2;";
                        break;
                    case 12:
                        temp = temp + code.CrLF + "sbrc ac1,3;";
                        temp = temp + code.CrLF + "sbi portc,3;";
                        temp = temp + code.CrLF + "sbrs ac1,3;";
                        temp = temp + code.CrLF + "cbi portc,3;";
                        break;
                    case 13:
                        temp = temp + code.CrLF + "sbrc ac1,4;";
                        temp = temp + code.CrLF + "sbi portc,4;";
                        temp = temp + code.CrLF + "sbrs ac1,4;";
                        temp = temp + code.CrLF + "cbi portc,4;";
                        break;
                    case 14:
                        temp = temp + code.CrLF + "sbrc ac1,5;";
                        temp = temp + code.CrLF + "sbi portc,5;";
                        temp = temp + code.CrLF + "sbrs ac1,5;";
                        temp = temp + code.CrLF + "cbi portc,5;";
                        break;
                    case 15:
                        temp = temp + code.CrLF + "sbrc ac1,6;";
                        temp = temp + code.CrLF + "sbi portc,6;";
                        temp = temp + code.CrLF + "sbrs ac1,6;";
                        temp = temp + code.CrLF + "cbi portc,6;";
                        break;
                    case 16:
                        temp = temp + code.CrLF + "sbrc ac1,7;";
                        temp = temp + code.CrLF + "sbi portc,7;";
                        temp = temp + code.CrLF + "sbrs ac1,7;";
                        temp = temp + code.CrLF + "cbi portc,7;";
                        break;
                }
            }




            return temp;
        }
        /// <summary>
        /// Emits a busy-wait loop that calls Wait1ms once per count and resets the watchdog on
        /// every pass. It does not look at line_energy, so the delay runs whenever execution
        /// reaches it.
        /// </summary>
        public static string WAIT(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            // Source_A holds the count as text. int.Parse throws FormatException on non-numeric
            // text and ArgumentNullException on null, and a component that is not a WAIT makes the
            // cast null, which throws before parsing.
            int waktu = int.Parse((ax as WAIT).Source_A);

            // ldi takes an 8-bit constant, so only counts from 0 to 255 fit in ax1; the value is
            // written in decimal.
            temp = temp + code.CrLF + "ldi ax1," + waktu.ToString();
            // The label is wait1 followed by nama_komponen, so two WAIT components with the same
            // name would define the same label twice.
            temp = temp + code.CrLF + "wait1" + nama_komponen + ":";
            // wdr runs once per 1 ms step, so the watchdog is cleared throughout a long wait.
            temp = temp + code.CrLF + "wdr";
            temp = temp + code.CrLF + "call Wait1ms";
            // The counter is decremented before the test, so a count of 5 gives five Wait1ms
            // calls. A count of 0 wraps to 255 on the first dec and gives 256 calls.
            temp = temp + code.CrLF + "dec ax1";
            temp = temp + code.CrLF + "tst ax1";
            // brne jumps back to the label while ax1 is not zero.
            temp = temp + code.CrLF + "brne wait1" + nama_komponen;

            return temp;
        }
        /// <summary>
        /// Emits an edge-triggered toggle: on the scan where bit 0 of line_energy goes from clear
        /// to set, the output bit at Alamat_pada_SRAM is inverted, and on other scans it is left
        /// alone. A separate pin-state bit remembers the previous line_energy value. Example over
        /// three scans with energy 0, 1, 1: the first clears the pin state, the second toggles the
        /// output and sets the pin state, and the third sees the old bit at 1 and does not toggle.
        /// </summary>
        public static string FOR(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;


            FOR b = ax as FOR;
            // A ref argument must be a variable of exactly the parameter's type, so the component
            // is also held in an IOneState variable for the call below.
            IOneState b1 = b;

            // Each call advances the shared counter by one and uses the new value, so every FOR
            // and FOF processed gets a distinct pin-state number, and the numbers depend on the
            // order of calls.
            Project.Nomor_pin_state = Project.Nomor_pin_state + 1;
            // The emitted code below reads Alamat_pinstate_pada_SRAM and bit_posisi_pinstate from
            // b, so this assignment must run before any of it is built.
            code.Pemberian_Alamat_SRAM(Project.Nomor_pin_state, ref b1);

            // ac1 holds the pin-state byte for the whole block and is stored back at the end,
            // whichever path runs.
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pinstate_pada_SRAM, "ac1");
            // When line_energy bit 0 is set, sbrc does not skip and control jumps to the _set
            // path. When it is clear, the rjmp is skipped and execution falls through to clear the
            // pin-state bit.
            temp = temp + code.CrLF + "sbrc line_energy,0";
            // The labels _set, _selesai and _bit_true are nama_komponen plus a suffix, so each FOR
            // needs a name distinct from every other labelled component.
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_set";
            // Energy off: the remembered state becomes 0, so the next scan with energy on counts
            // as a rising edge; the output bit is not touched on this path.
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(b.bit_posisi_pinstate).ToString();

            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";

            temp = temp + code.CrLF + nama_komponen + "_set:";
            // The old byte is copied to ac2 before sbr changes ac1, because the edge test below
            // must see the value from the previous scan.
            temp = temp + code.CrLF + "mov ac2,ac1";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(b.bit_posisi_pinstate).ToString();
            // If the old pin-state bit was already set there is no edge, and the code jumps past
            // the toggle.
            temp = temp + code.CrLF + "sbrc ac2," + b.bit_posisi_pinstate.ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_bit_true";

            // Rising edge: the output byte is loaded into ax1 and copied to ax2, so both toggle
            // tests read the original bit. Testing ax1 after the sbr would see the bit just set
            // and clear it again.
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pada_SRAM, "ax1");
            temp = temp + code.CrLF + "mov ax2,ax1";
            // Exactly one change takes effect. Example: with the bit at 1, sbrs skips the sbr and
            // sbrc does not skip, so the cbr clears it to 0; with the bit at 0, the sbr sets it
            // and the cbr is skipped.
            temp = temp + code.CrLF + "sbrs ax2," + b.Bit_posisi.ToString();
            temp = temp + code.CrLF + "sbr ax1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();
            temp = temp + code.CrLF + "sbrc ax2," + b.Bit_posisi.ToString();
            temp = temp + code.CrLF + "cbr ax1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();

            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pada_SRAM, "ax1");
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";

            // _bit_true has no instructions of its own and falls into _selesai, so a held input
            // only stores the pin-state byte.
            temp = temp + code.CrLF + nama_komponen + "_bit_true:";

            temp = temp + code.CrLF + nama_komponen + "_selesai:";

            // Every path ends here. The toggle lines shown change only ax1 and ax2, so ac1 still
            // holds the new pin state when it is stored.
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pinstate_pada_SRAM, "ac1");
            return temp;
        }

        /// <summary>
        /// Mirror of FOR that toggles on the falling edge: the output bit is inverted on the scan
        /// where bit 0 of line_energy goes from set to clear, and the pin state records the
        /// previous energy value.
        /// </summary>
        public static string FOF(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;


            FOF b = ax as FOF;
            // Held as IOneState only because the ref parameter requires a variable of that exact
            // type.
            IOneState b1 = b;

            // Takes its own pin-state number from the same shared counter as FOR, so FOR and FOF
            // slots never coincide within one run of numbering.
            Project.Nomor_pin_state = Project.Nomor_pin_state + 1;
            code.Pemberian_Alamat_SRAM(Project.Nomor_pin_state, ref b1);

            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pinstate_pada_SRAM, "ac1");
            // With energy set, sbrs skips the jump, the pin-state bit is set, and the block
            // finishes without touching the output. With energy clear, control goes to _reset.
            temp = temp + code.CrLF + "sbrs line_energy,0";
            // The labels built from nama_komponen must be unique across the generated program.
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_reset";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(b.bit_posisi_pinstate).ToString();

            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";

            temp = temp + code.CrLF + nama_komponen + "_reset:";
            // The old pin state is copied to ac2 before cbr clears it in ac1, so the test below
            // sees the previous scan's value.
            temp = temp + code.CrLF + "mov ac2,ac1";
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(b.bit_posisi_pinstate).ToString();
            // An old pin-state bit of 0 means the input was already off, so there is no falling
            // edge and the toggle is skipped.
            temp = temp + code.CrLF + "sbrs ac2," + b.bit_posisi_pinstate.ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_bit_false";

            // Falling edge: the same toggle as in FOR, with the ax2 copy ensuring only one of sbr
            // and cbr takes effect. Example: output bit 0 becomes 1 on this scan and stays 1 until
            // the next falling edge.
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(b.Alamat_pada_SRAM, "ax1");
            temp = temp + code.CrLF + "mov ax2,ax1";
            temp = temp + code.CrLF + "sbrs ax2," + b.Bit_posisi.ToString();
            temp = temp + code.CrLF + "sbr ax1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();
            temp = temp + code.CrLF + "sbrc ax2," + b.Bit_posisi.ToString();
            temp = temp + code.CrLF + "cbr ax1, " + AVR_CODE.bit_mask_ref_true(b.Bit_posisi).ToString();

            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pada_SRAM, "ax1");


            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";

            // _bit_false is empty and falls into _selesai.
            temp = temp + code.CrLF + nama_komponen + "_bit_false:";

            temp = temp + code.CrLF + nama_komponen + "_selesai:";

            // Every path stores the updated pin state, so the next scan compares against this
            // scan's energy value.
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(b.Alamat_pinstate_pada_SRAM, "ac1");


            return temp;
        }
    }
}
