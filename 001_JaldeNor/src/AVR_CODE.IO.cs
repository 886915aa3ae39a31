/*
 * Generates AVR assembly text for board I/O. Each method returns a string that is either built
 * from lines joined with code.CrLF or collected in a list and handed to code.adds. The Setup_*
 * methods produce start-up writes to the data-direction and port registers for one board layout.
 * The matching SaveIO* method copies the Relay byte or bytes, read from SRAM at PetaMemori.Relay,
 * onto exactly those output pins. Other generators pass a slot-derived value in ac1 to extended
 * I/O routines, program the watchdog, set the stack pointer, or emit a serial receive handler;
 * methods that emit labels can appear only once in a program.
 */
using OTSMVVM;
using System.Collections.Generic;
using System.Linq;

namespace JaldeNor
{
    public static partial class AVR_CODE
    {
        /// <summary>
        /// Loads 13 + 2*slot into ac1 before calling the Baca_extended_input routine; slot 0 gives
        /// 13 and slot 3 gives 19. ldi takes an 8-bit immediate, so slot can go up to 121 before
        /// the value leaves a byte.
        /// </summary>
        public static string Baca_extended_input(int slot)
        {
            string kode = string.Empty;
            kode += code.CrLF + "ldi  ac1," + (13 + 2 * slot).ToString();
            kode += code.CrLF + "call Baca_extended_input";
            return kode;
        }
        /// <summary>
        /// (slot*2)+12+1 equals 13 + 2*slot, so for every slot this loads the same value as
        /// Baca_extended_input (slot 1 gives 15) and differs only in the routine called.
        /// </summary>
        public static string Baca_extended_input_PLC(int slot)
        {
            string kode = string.Empty;
            kode += code.CrLF + "ldi  ac1," + ((slot * 2) + 12 + 1).ToString();
            kode += code.CrLF + "call Baca_extended_input_PLC";
            return kode;
        }

        /// <summary>
        /// Same ac1 value as Baca_extended_input for a given slot (slot 2 gives 17); only the
        /// called routine differs.
        /// </summary>
        public static string Baca_extended_input40(int slot)
        {
            string kode = string.Empty;
            kode += code.CrLF + "ldi  ac1," + (13 + 2 * slot).ToString();
            kode += code.CrLF + "call Baca_extended_input40";
            return kode;
        }
        /// <summary>
        /// Outputs use base 58: slot 0 loads 58 and slot 1 loads 60, so the immediate stays within
        /// a byte only up to slot 98.
        /// </summary>
        public static string Tulis_extended_output(int slot)
        {
            string kode = string.Empty;
            kode += code.CrLF + "ldi  ac1," + (58 + 2 * slot).ToString();
            kode += code.CrLF + "call Tulis_extended_output";
            return kode;
        }
        /// <summary>
        /// Loads 12 + 2*slot (slot 1 gives 14), one less than the input value for the same slot,
        /// and calls the same Tulis_extended_output routine as Tulis_extended_output, so only the
        /// ac1 value tells the two apart.
        /// </summary>
        public static string Tulis_extended_output_PLC(int slot)
        {
            string kode = string.Empty;
            kode += code.CrLF + "ldi  ac1," + (12 + 2 * slot).ToString();
            kode += code.CrLF + "call Tulis_extended_output";
            return kode;
        }
        /// <summary>
        /// Same ac1 value as Tulis_extended_output for a given slot, but the call goes to
        /// Tulis_extended_output_40.
        /// </summary>
        public static string Tulis_extended_output40(int slot)
        {
            string kode = string.Empty;
            kode += code.CrLF + "ldi  ac1," + (58 + 2 * slot).ToString();
            kode += code.CrLF + "call Tulis_extended_output_40";
            return kode;
        }
        /// <summary>
        /// Starts with a line break, then adds the single DELAY call through code.adds.
        /// </summary>
        public static string Delay()
        {
            string kode = code.CrLF;
            List<string> save = new List<string>();
            save.Add("CALL  \tDELAY");
            code.adds(ref kode, save);
            return kode;
        }
        /// <summary>
        /// Emits one sbi or cbi for a numbered output of the PLC_Nano_V5 board: nilai true sets the
        /// pin and false clears it. Output n is the pin that SaveIO_nano_v5 drives from bit n-1 of
        /// the Relay byte, so output 1 is PB5 (bit 0) and output 8 is PB2 (bit 7). For other
        /// hardware, or a nomor outside 1 to 8, nothing is added and code.adds gets an empty list.
        /// </summary>
        public static string SetIO(Hardware xhardware, int nomor, bool nilai)
        {
            string kode = string.Empty;
            List<string> codes = new List<string>();
            if (xhardware == Project.PLC_Nano_V5)
            {
                switch (nomor)
                {
                    case 1:
                        if (nilai)
                            codes.Add("sbi portb,5;");
                        else
                            codes.Add("cbi portb,5;");
                        break;
                    case 2:
                        if (nilai)
                            codes.Add("sbi portb,4;");
                        else
                            codes.Add("cbi portb,4;");
                        break;
                    case 3:
                        if (nilai)
                            codes.Add("sbi portb,3;");
                        else
                            codes.Add("cbi portb,3;");
                        break;
                    case 4:
                        if (nilai)
                            codes.Add("sbi portd,6;");
                        else
                            codes.Add("cbi portd,6;");
                        break;
                    case 5:
                        if (nilai)
                            codes.Add("sbi portd,7;");
                        else
                            codes.Add("cbi portd,7;");
                        break;
                    case 6:
                        if (nilai)
                            codes.Add("sbi portb,0;");
                        else
                            codes.Add("cbi portb,0;");
                        break;
                    case 7:
                        if (nilai)
                            codes.Add("sbi portb,1;");
                        else
                            codes.Add("cbi portb,1;");
                        break;
                    case 8:
                        if (nilai)
                            codes.Add("sbi portb,2;");
                        else
                            codes.Add("cbi portb,2;");
                        break;
                }
            }
            code.adds(ref kode, codes);
            return kode;
        }
        /// <summary>
        /// Reads the Relay byte into ac1, then sends bits 7 to 2 to PD2 through PD7 and bits 1 and
        /// 0 to PB0 and PB1. These are exactly the pins that Setup_IO makes outputs.
        /// </summary>
        public static string SaveIO()
        {
            string kode = Baca_SRAM_menuju_Register(PetaMemori.Relay, "ac1") ;
            List<string> save = new List<string>();
            // In each group of four, sbrc skips the sbi when the bit is clear and sbrs skips the
            // cbi when it is set. Exactly one of them runs, so the pin follows the bit without
            // branch labels, and the sequence can be emitted any number of times.
            save.Add("sbrc ac1,7;");
            save.Add("sbi portd,2;");
            save.Add("sbrs ac1,7;");
            save.Add("cbi portd,2;");

            save.Add("sbrc ac1,6;");
            save.Add("sbi portd,3;");
            save.Add("sbrs ac1,6;");
            save.Add("cbi portd,3;");

            save.Add("sbrc ac1,5;");
            save.Add("sbi portd,4;");
            save.Add("sbrs ac1,5;");
            save.Add("cbi portd,4;");

            save.Add("sbrc ac1,4;");
            save.Add("sbi portd,5;");
            save.Add("sbrs ac1,4;");
            save.Add("cbi portd,5;");

            save.Add("sbrc ac1,3;");
            save.Add("sbi portd,6;");
            save.Add("sbrs ac1,3;");
            save.Add("cbi portd,6;");

            save.Add("sbrc ac1,2;");
            save.Add("sbi portd,7;");
            save.Add("sbrs ac1,2;");
            save.Add("cbi portd,7;");

            save.Add("sbrc ac1,1;");
            save.Add("sbi portb,0;");
            save.Add("sbrs ac1,1;");
            save.Add("cbi portb,0;");

            save.Add("sbrc ac1,0;");
            save.Add("sbi portb,1;");
            save.Add("sbrs ac1,0;");
            save.Add("cbi portb,1;");

            code.adds(ref kode, save);
            return kode;
        }
        /// <summary>
        /// Same bit-to-pin pattern as SaveIO, for the layout that Setup_IO2 prepares: bit 7 goes to
        /// PC3, bits 6 and 5 to PB1 and PB0, and bits 4 to 0 to PD7 through PD3.
        /// </summary>
        public static string SaveIO2()
        {
            string kode = Baca_SRAM_menuju_Register(PetaMemori.Relay, "ac1") ;
            List<string> save = new List<string>();
            save.Add("sbrc ac1,7;");
            save.Add("sbi portc,3;");
            save.Add("sbrs ac1,7;");
            save.Add("cbi portc,3;");

            save.Add("sbrc ac1,6;");
            save.Add("sbi portb,1;");
            save.Add("sbrs ac1,6;");
            save.Add("cbi portb,1;");

            save.Add("sbrc ac1,5;");
            save.Add("sbi portb,0;");
            save.Add("sbrs ac1,5;");
            save.Add("cbi portb,0;");

            save.Add("sbrc ac1,4;");
            save.Add("sbi portd,7;");
            save.Add("sbrs ac1,4;");
            save.Add("cbi portd,7;");

            save.Add("sbrc ac1,3;");
            save.Add("sbi portd,6;");
            save.Add("sbrs ac1,3;");
            save.Add("cbi portd,6;");

            save.Add("sbrc ac1,2;");
            save.Add("sbi portd,5;");
            save.Add("sbrs ac1,2;");
            save.Add("cbi portd,5;");

            save.Add("sbrc ac1,1;");
            save.Add("sbi portd,4;");
            save.Add("sbrs ac1,1;");
            save.Add("cbi portd,4;");

            save.Add("sbrc ac1,0;");
            save.Add("sbi portd,3;");
            save.Add("sbrs ac1,0;");
            save.Add("cbi portd,3;");

            code.adds(ref kode, save);
            return kode;
        }
        /// <summary>
        /// PLC_Nano_V5 layout, consistent with the numbering in SetIO: bits 7 to 5 go to PB2, PB1
        /// and PB0, bits 4 and 3 to PD7 and PD6, and bits 2 to 0 to PB3, PB4 and PB5.
        /// Setup_PLC_Nano_v5 makes all of these pins outputs.
        /// </summary>
        public static string SaveIO_nano_v5()
        {
            string kode = Baca_SRAM_menuju_Register(PetaMemori.Relay,"ac1");
            List<string> save = new List<string>();
            save.Add("sbrc ac1,7;");
            save.Add("sbi portb,2;");
            save.Add("sbrs ac1,7;");
            save.Add("cbi portb,2;");

            save.Add("sbrc ac1,6;");
            save.Add("sbi portb,1;");
            save.Add("sbrs ac1,6;");
            save.Add("cbi portb,1;");

            save.Add("sbrc ac1,5;");
            save.Add("sbi portb,0;");
            save.Add("sbrs ac1,5;");
            save.Add("cbi portb,0;");

            save.Add("sbrc ac1,4;");
            save.Add("sbi portd,7;");
            save.Add("sbrs ac1,4;");
            save.Add("cbi portd,7;");

            save.Add("sbrc ac1,3;");
            save.Add("sbi portd,6;");
            save.Add("sbrs ac1,3;");
            save.Add("cbi portd,6;");

            save.Add("sbrc ac1,2;");
            save.Add("sbi portb,3;");
            save.Add("sbrs ac1,2;");
            save.Add("cbi portb,3;");

            save.Add("sbrc ac1,1;");
            save.Add("sbi portb,4;");
            save.Add("sbrs ac1,1;");
            save.Add("cbi portb,4;");

            save.Add("sbrc ac1,0;");
            save.Add("sbi portb,5;");
            save.Add("sbrs ac1,0;");
            save.Add("cbi portb,5;");

            code.adds(ref kode, save);
            return kode;
        }
        /// <summary>
        /// Writes two Relay bytes. The first is copied bit by bit: bits 0 to 5 go to PA0 through
        /// PA5, bit 6 to PB5 and bit 7 to PE3. The byte at Relay + 1 then goes to PORTC with one
        /// out, driving all eight port C pins, which Setup_PLC_Mega_v1 makes outputs.
        /// </summary>
        public static string SaveIO_mega_v1()
        {
            string kode = string.Empty;
            List<string> save = new List<string>();
            save.Add(Baca_SRAM_menuju_Register(PetaMemori.Relay,"ac1"));
            save.Add("sbrc ac1,0;");
            save.Add("sbi porta,0;");
            save.Add("sbrs ac1,0;");
            save.Add("cbi porta,0;");

            save.Add("sbrc ac1,1;");
            save.Add("sbi porta,1;");
            save.Add("sbrs ac1,1;");
            save.Add("cbi porta,1;");

            save.Add("sbrc ac1,2;");
            save.Add("sbi porta,2;");
            save.Add("sbrs ac1,2;");
            save.Add("cbi porta,2;");

            save.Add("sbrc ac1,3;");
            save.Add("sbi porta,3;");
            save.Add("sbrs ac1,3;");
            save.Add("cbi porta,3;");

            save.Add("sbrc ac1,4;");
            save.Add("sbi porta,4;");
            save.Add("sbrs ac1,4;");
            save.Add("cbi porta,4;");

            save.Add("sbrc ac1,5;");
            save.Add("sbi porta,5;");
            save.Add("sbrs ac1,5;");
            save.Add("cbi porta,5;");

            save.Add("sbrc ac1,6;");
            save.Add("sbi portb,5;");
            save.Add("sbrs ac1,6;");
            save.Add("cbi portb,5;");

            save.Add("sbrc ac1,7;");
            save.Add("sbi porte,3;");
            save.Add("sbrs ac1,7;");
            save.Add("cbi porte,3;");

            // Reloading ac1 discards the first byte, which is no longer needed once all eight of
            // its bits have been applied.
            save.Add(Baca_SRAM_menuju_Register(PetaMemori.Relay + 1,"ac1"));
            save.Add("OUT PORTC,ac1;");

            code.adds(ref kode, save);
            return kode;
        }
        /// <summary>
        /// Emits the same instruction sequence as SaveIO_mega_v1 and pairs with the
        /// Setup_PLC_Mega_v2 layout.
        /// </summary>
        public static string SaveIO_mega_v2()
        {
            string kode = string.Empty;
            List<string> save = new List<string>();
            save.Add(Baca_SRAM_menuju_Register(PetaMemori.Relay, "ac1")); // simpan di ac1
            save.Add("sbrc ac1,0;");
            save.Add("sbi porta,0;");
            save.Add("sbrs ac1,0;");
            save.Add("cbi porta,0;");

            save.Add("sbrc ac1,1;");
            save.Add("sbi porta,1;");
            save.Add("sbrs ac1,1;");
            save.Add("cbi porta,1;");

            save.Add("sbrc ac1,2;");
            save.Add("sbi porta,2;");
            save.Add("sbrs ac1,2;");
            save.Add("cbi porta,2;");

            save.Add("sbrc ac1,3;");
            save.Add("sbi porta,3;");
            save.Add("sbrs ac1,3;");
            save.Add("cbi porta,3;");

            save.Add("sbrc ac1,4;");
            save.Add("sbi porta,4;");
            save.Add("sbrs ac1,4;");
            save.Add("cbi porta,4;");

            save.Add("sbrc ac1,5;");
            save.Add("sbi porta,5;");
            save.Add("sbrs ac1,5;");
            save.Add("cbi porta,5;");

            save.Add("sbrc ac1,6;");
            save.Add("sbi portb,5;");
            save.Add("sbrs ac1,6;");
            save.Add("cbi portb,5;");

            save.Add("sbrc ac1,7;");
            save.Add("sbi porte,3;");
            save.Add("sbrs ac1,7;");
            save.Add("cbi porte,3;");

            save.Add(Baca_SRAM_menuju_Register(PetaMemori.Relay + 1, "ac1")); // simpan di ac1
            save.Add("OUT PORTC,ac1;");
            code.adds(ref kode, save);
            return kode;
        }

        /// <summary>
        /// Identical to SaveIO_mega_v2 except for bit 6, which drives PG1 instead of PB5;
        /// Setup_PLC_Mega_v3 makes PG1 an output that starts low.
        /// </summary>
        public static string SaveIO_mega_v3()
        {
            string kode = string.Empty;
            List<string> save = new List<string>();
            save.Add(Baca_SRAM_menuju_Register(PetaMemori.Relay, "ac1")); // simpan di ac1
            save.Add("sbrc ac1,0;");
            save.Add("sbi porta,0;");
            save.Add("sbrs ac1,0;");
            save.Add("cbi porta,0;");

            save.Add("sbrc ac1,1;");
            save.Add("sbi porta,1;");
            save.Add("sbrs ac1,1;");
            save.Add("cbi porta,1;");

            save.Add("sbrc ac1,2;");
            save.Add("sbi porta,2;");
            save.Add("sbrs ac1,2;");
            save.Add("cbi porta,2;");

            save.Add("sbrc ac1,3;");
            save.Add("sbi porta,3;");
            save.Add("sbrs ac1,3;");
            save.Add("cbi porta,3;");

            save.Add("sbrc ac1,4;");
            save.Add("sbi porta,4;");
            save.Add("sbrs ac1,4;");
            save.Add("cbi porta,4;");

            save.Add("sbrc ac1,5;");
            save.Add("sbi porta,5;");
            save.Add("sbrs ac1,5;");
            save.Add("cbi porta,5;");

            // PORTG is reached with lds and sts here, as in the Setup_PLC_Mega methods, so sbi and
            // cbi are not used for it. PORTG is read into ax1, mask 2 (bit 1) is set or cleared
            // with sbr or cbr, and the byte is stored back. This keeps the other PORTG bits but
            // overwrites ax1.
            save.Add("lds ax1,portg");
            save.Add("sbrc ac1,6;");
            save.Add("sbr ax1,2;");
            save.Add("sbrs ac1,6;");
            save.Add("cbr ax1,2;");
            save.Add("sts portg,ax1");

            save.Add("sbrc ac1,7;");
            save.Add("sbi porte,3;");
            save.Add("sbrs ac1,7;");
            save.Add("cbi porte,3;");

            save.Add(Baca_SRAM_menuju_Register(PetaMemori.Relay + 1, "ac1")); // simpan di ac1
            save.Add("OUT PORTC,ac1;");
            code.adds(ref kode, save);
            return kode;
        }
        /// <summary>
        /// DDRB 0b00000011 makes PB0 and PB1 outputs, and DDRD 0b11111100 makes PD2 through PD7
        /// outputs, matching SaveIO. Writing reg_zero to both PORT registers relies on reg_zero
        /// holding zero: all outputs start low and inputs PD0 and PD1 get no pull-up.
        /// </summary>
        public static string Setup_IO()
        {
            return string.Empty + 
                code.CrLF + " ldi ac1,0b00000011" +
                code.CrLF + "out DDRB,ac1" +
                code.CrLF + "out PORTB,reg_zero" +
                code.CrLF + "ldi ac1,0b11111100" + 
                code.CrLF + "out\tDDRD,ac1" +
                code.CrLF + "out PORTD,reg_zero";
        }
        /// <summary>
        /// Like Setup_IO, but port D outputs narrow to PD3 through PD7 and DDRC 0b00001000 adds
        /// PC3, the pins SaveIO2 writes; PORTC is left unwritten.
        /// </summary>
        public static string Setup_IO2()
        {
            return string.Empty + 
                code.CrLF + " ldi ac1,0b00000011" +
                code.CrLF + "out\tDDRB,ac1" +
                code.CrLF + "out PORTB,reg_zero" +

                code.CrLF + "ldi ac1,0b11111000" +
                code.CrLF + "out\tDDRD,ac1" +
                code.CrLF + "out PORTD,reg_zero" +

                code.CrLF + "ldi ac1,0b00001000" +
                code.CrLF + "out\tDDRC,ac1";
        }
        /// <summary>
        /// All of port B becomes output, along with PC4 through PC7 and PD0, PD1, PD6 and PD7.
        /// PORTC 0b00001111 and PORTD 0b00111100 put ones only on the input pins PC0 to PC3 and PD2
        /// to PD5, which on AVR enables their pull-ups, while the written outputs start low; PORTB
        /// is not written here.
        /// </summary>
        public static string Setup_PLC_Nano_v5()
        {
            return string.Empty +
                code.CrLF + "ldi ac1,0b11111111" +
                code.CrLF + "out DDRB,ac1" +

                code.CrLF + "ldi ac1,0b11110000" +
                code.CrLF + "out DDRC,ac1" +

                code.CrLF + "ldi ac1,0b00001111" +
                code.CrLF + "out PORTC,ac1" +

                code.CrLF + "ldi ac1,0b11000011" +
                code.CrLF + "out DDRD,ac1" +

                code.CrLF + "ldi ac1,0b00111100" +
                code.CrLF + "out PORTD,ac1";
        }
        /// <summary>
        /// Outputs are PA0 to PA5, PB1, PB2, PB5, all of port C, PD3, PD4 and PE1 to PE3, while
        /// ports F and G are inputs. Each PORT value has ones only on input pins, so inputs get
        /// pull-ups and every output starts low. DDRF, DDRG, PORTF and PORTG are written with sts
        /// instead of out.
        /// </summary>
        public static string Setup_PLC_Mega_v1()
        {
            return string.Empty +
                code.CrLF + "ldi  ac1,0b00111111" +
                code.CrLF + "out  DDRA,ac1" +

                code.CrLF + "ldi  ac1,0b00100110" +
                code.CrLF + "out DDRB,ac1" +

                code.CrLF + "ldi  ac1,0b11111111" +
                code.CrLF + "out DDRC,ac1" +

                code.CrLF + "ldi  ac1,0b00011000" +
                code.CrLF + "out DDRD,ac1" +

                code.CrLF + "ldi  ac1,0b00001110" +
                code.CrLF + "out DDRE,ac1" +

                code.CrLF + "sts DDRF,reg_zero" +
                code.CrLF + "sts DDRG,reg_zero" +

                code.CrLF + "ldi  ac1,0b11000000" +
                code.CrLF + "out PORTA,ac1" +
                code.CrLF + "ldi  ac1,0b11011001" +
                code.CrLF + "out PORTB,ac1" +
                code.CrLF + "out PORTC,reg_zero" +

                code.CrLF + "ldi  ac1,0b01100000" +
                code.CrLF + "out PORTD,ac1" +

                code.CrLF + "ldi  ac1,0b11110001" +
                code.CrLF + "out PORTE,ac1" +

                code.CrLF + "ldi  ac1,0b11111100" +
                code.CrLF + "sts PORTF,ac1" +

                code.CrLF + "sts PORTG,reg_zero";
        }
        /// <summary>
        /// Differs from Mega_v1 as follows: PB0, PD0 and PD7 are also outputs, and all of port G is
        /// output. PORTB bit 0 and PORTG 0xff make PB0 and every port G pin start high. PORTE bit 0
        /// is cleared, so PE0 has no pull-up.
        /// </summary>
        public static string Setup_PLC_Mega_v2()
        {
            return string.Empty +
                code.CrLF + "ldi  ac1,0b00111111" +
                code.CrLF + "out  DDRA,ac1" +

                code.CrLF + "ldi  ac1,0b00100111" +
                code.CrLF + "out DDRB,ac1" +

                code.CrLF + "ldi  ac1,0b11111111" +
                code.CrLF + "out DDRC,ac1" +

                code.CrLF + "ldi  ac1,0b10011001" +
                code.CrLF + "out DDRD,ac1" +

                code.CrLF + "ldi  ac1,0b00001110" +
                code.CrLF + "out DDRE,ac1" +

                code.CrLF + "sts DDRF,reg_zero" +
                code.CrLF + "ldi  ac1,0xff" +
                code.CrLF + "sts DDRG,ac1" +


                code.CrLF + "ldi  ac1,0b11000000" +
                code.CrLF + "out PORTA,ac1" +
                code.CrLF + "ldi  ac1,0b11010001" +
                code.CrLF + "out PORTB,ac1" +
                code.CrLF + "out PORTC,reg_zero" +

                code.CrLF + "ldi  ac1,0b01100000" +
                code.CrLF + "out PORTD,ac1" +

                code.CrLF + "ldi  ac1,0b11110000" +
                code.CrLF + "out PORTE,ac1" +

                code.CrLF + "ldi  ac1,0b11111100" +
                code.CrLF + "sts PORTF,ac1" +

                code.CrLF + "ldi  ac1,0xff" +
                code.CrLF + "sts PORTG,ac1";
        }
        /// <summary>
        /// Port G pins 1 to 7 are outputs and PG0 is an input with pull-up. PORTG 0b11111101 starts
        /// PG1 low, the pin SaveIO_mega_v3 drives from bit 6, and starts PG2 to PG7 high. PD0, PD1,
        /// PD3, PD4, PD6 and PD7 are outputs, leaving only PD5 pulled up among port D's inputs.
        /// </summary>
        public static string Setup_PLC_Mega_v3()
        {
            return string.Empty +
                code.CrLF + "ldi  ac1,0b00111111" +
                code.CrLF + "out  DDRA,ac1" +

                code.CrLF + "ldi  ac1,0b00100111" +
                code.CrLF + "out DDRB,ac1" +

                code.CrLF + "ldi  ac1,0b11111111" +
                code.CrLF + "out DDRC,ac1" +

                code.CrLF + "ldi  ac1,0b11011011" +
                code.CrLF + "out DDRD,ac1" +

                code.CrLF + "ldi  ac1,0b00001110" +
                code.CrLF + "out DDRE,ac1" +

                code.CrLF + "sts DDRF,reg_zero" +
                code.CrLF + "ldi  ac1,0b11111110" +
                code.CrLF + "sts DDRG,ac1" +

                code.CrLF + "ldi  ac1,0b11000000" +
                code.CrLF + "out PORTA,ac1" +
                code.CrLF + "ldi  ac1,0b11011001" +
                code.CrLF + "out PORTB,ac1" +
                code.CrLF + "out PORTC,reg_zero" +

                code.CrLF + "ldi  ac1,0b00100000" +
                code.CrLF + "out PORTD,ac1" +

                code.CrLF + "ldi  ac1,0b11110000" +
                code.CrLF + "out PORTE,ac1" +

                code.CrLF + "ldi  ac1,0b11111100" +
                code.CrLF + "sts PORTF,ac1" +

                code.CrLF + "ldi  ac1,0b11111101" +
                code.CrLF + "sts PORTG,ac1";
        }
        /// <summary>
        /// The first write sets WDCE together with WDE, opening the brief window in which the
        /// watchdog bits may change. The next write sets prescaler WDP2|WDP0 with WDE clear, and
        /// the last sets the same prescaler with WDE, leaving the watchdog running.
        /// </summary>
        public static string WDT_Mega_Seting()
        {
            return string.Empty +
                code.CrLF +
                "ldi ac1,(1<<WDP2)|(1<<WDP0)|(1<<WDE)|(1<<WDCE); 0.45 detik" +
                code.CrLF +
                "out WDTCR, ac1; set WDTOE and WDE" +
                code.CrLF +
                "nop;" +
                code.CrLF +
                "nop;" +
                code.CrLF +
                "ldi ac1,(1<<WDP2)|(1<<WDP0); 0.45 detik" +
                code.CrLF +
                "out WDTCR, ac1; set WDTOE and WDE" +
                code.CrLF +
                code.CrLF +
                "ldi ac1,(1<<WDP2)|(1<<WDP0)|(1<<WDE); 0.45 detik" +
                code.CrLF +
                "out WDTCR, ac1; set WDTOE and WDE" +
                code.CrLF +
                code.CrLF;
        }
        /// <summary>
        /// cli comes first so no interrupt can break the four-cycle timed windows. Two timed
        /// sequences follow on WDTCSR, which is accessed with lds and sts: the first switches the
        /// watchdog off, and the second enables it with prescaler WDP2|WDP0.
        /// </summary>
        public static string WDT_Nano_Seting()
        {
            return string.Empty +
                "\r\n" +
                "cli\r\n" +
                "; Reset WDT\r\n" +
                "wdr\r\n" +
                "; Clear WDRF in MCUSR\r\n" +
                "in ac1, MCUSR\r\n" +
                "andi ac1, (0xff & (0<<WDRF))\r\n" +
                "out MCUSR, r16\r\n" +
                "; Write logical one to WDCE and WDE\r\n" +
                "; Keep old prescaler setting to prevent unintentional time-out\r\n" +
                "lds ac1, WDTCSR\r\n" +
                "ori ac1, (1<<WDCE) | (1<<WDE)\r\n" +
                "sts WDTCSR, r16\r\n" +
                "; Turn off WDT\r\n" +
                "ldi ac1, (0<<WDE)\r\n" +
                "sts WDTCSR, ac1\r\n" +
                "\r\n" +
                "; Start timed sequence\r\n" +
                "lds ac1, WDTCSR\r\n" +
                "ori ac1, (1<<WDCE) | (1<<WDE)\r\n" +
                "sts WDTCSR, ac1\r\n" +
                "; -- Got four cycles to set the new values from here -\r\n" +
                "; Set new prescaler(time-out) value = 64K cycles (~0.5 s)\r\n" +
                "ldi ac1, (1<<WDE) | (1<<WDP2) | (1<<WDP0)\r\n" +
                "sts WDTCSR, ac1\r\n" +
                "; -- Finished setting new values, used 2 cycles -\r\n" +
                "; Turn on global interrupt\r\n" +
                "\r\n" +
                "\r\n" +
                "\r\n" +
                "\r\n" +
                "\r\n" +
                "\r\n" +
                "\r\n";
        }
        /// <summary>
        /// ldi only accepts r16 to r31, so Register must name one of those; the byte is written as
        /// a decimal number.
        /// </summary>
        public static string LDI(string Register, byte konstanta)
        {
            return code.CrLF + "ldi " + Register + "," + konstanta.ToString();
        }
        /// <summary>
        /// sbr and cbr take a mask, not a bit number, so konstanta passes through bit_mask_ref_true
        /// before it is written. Like ldi, these instructions work only on r16 to r31.
        /// </summary>
        public static string SET_BIT(string Register, byte konstanta)
        {
            return code.CrLF + "sbr " + Register + "," + bit_mask_ref_true(konstanta).ToString();
        }
        public static string CLEAR_BIT(string Register, byte konstanta)
        {
            return code.CrLF + "cbr " + Register + "," + bit_mask_ref_true(konstanta).ToString();
        }
        /// <summary>
        /// Loads RAMEND into SPH:SPL through ac2, so the stack starts at the top of SRAM. This must
        /// run before any emitted call, push or interrupt, since they all use the stack. The
        /// Stack_Init label limits this code to one appearance per program.
        /// </summary>
        public static string Init_Stack()
        {
            string kode = string.Empty;
            List<string> save = new List<string>();
            save.Add("Stack_Init:");
            save.Add("ldi ac2, LOW(RAMEND)");
            save.Add("out SPL, ac2");
            save.Add("ldi ac2, HIGH(RAMEND)");
            save.Add("out SPH, ac2");
            code.adds(ref kode, save);
            return kode;
        }
        public static string IRQ_Rx_complete()
        {
            // The handler label is the start of kode, so every list line follows it. Z, ax1 to ax4
            // and SREG are saved and restored in reverse order before reti. SREG travels through
            // ax1 after ax1 itself is pushed and returns before ax1 is popped, so the interrupted
            // code sees every register unchanged.
            string kode = "IRQ_Rx_complete:";
            List<string> save = new List<string>();

            save.Add(" push ZL;");
            save.Add(" push ZH;");
            save.Add(" push ax1;");
            save.Add(" push ax2;");
            save.Add(" push ax3;");
            save.Add(" push ax4; ");
            save.Add(" in ax1, SREG");
            save.Add(" push ax1");

            // A nonzero timeout35 byte starts a new frame: the pointer and the completion flag are
            // cleared, so this byte is stored at index 0.
            save.Add(" lds ax1, Awal_SRAM + offset_mb_query_timeout35");
            save.Add("  tst ax1");
            save.Add("  breq bukan_data_baru");
            save.Add(" sts Awal_SRAM + offset_mb_query_pointer, reg_zero");
            save.Add("  sts Awal_SRAM +offset_mb_query_tanda_kelengkapan, reg_zero");
            save.Add(" bukan_data_baru: ");

            // Reading UDR0 clears the receive interrupt condition, so the byte is read even when
            // the buffer is already full and it will be discarded.
            save.Add("  lds ax1, UDR0");
            save.Add(" lds ax2, Awal_SRAM + offset_mb_query_pointer");
            save.Add(" cpi ax2, mb_query_max");
            save.Add("  brge query_berlebih");

            // The byte is stored at 0x100 + offset_mb_query_data + pointer. ZH is fixed at 1 and
            // the pointer is added to ZL without carry, so offset_mb_query_data + mb_query_max
            // must stay within 256 for the buffer to remain on that page.
            save.Add(" ldi ZH,1");
            save.Add(" ldi ZL, offset_mb_query_data");
            save.Add(" add ZL,ax2;");
            save.Add(" st Z, ax1;");
            save.Add(" inc ax2");
            save.Add(" sts Awal_SRAM +offset_mb_query_pointer, ax2");

            // After the increment, a pointer below mb_query_max leaves the flag as it was, and a
            // pointer equal to it sets the flag to 1 (complete). With mb_query_max 8, the eighth
            // byte moves the pointer from 7 to 8 and sets 1. A ninth byte before any timeout finds
            // the pointer at 8, is not stored, and sets the flag to 2.
            save.Add(" cpi ax2, mb_query_max");
            save.Add(" brlo selesai");
            save.Add(" cpi ax2, mb_query_max");
            save.Add(" brne query_berlebih");

            save.Add(" ldi ax1,1");
            save.Add(" sts Awal_SRAM +offset_mb_query_tanda_kelengkapan, ax1");
            save.Add("  rjmp selesai");

            save.Add("  query_berlebih:");
            save.Add(" ldi ax1,2");
            save.Add("  sts Awal_SRAM +offset_mb_query_tanda_kelengkapan, ax1");
            save.Add(" selesai:");

            // Every byte clears timeout35 and restarts timer 2 from zero with its compare-match A
            // interrupt enabled. While timeout35 stays zero, later bytes are appended to the same
            // frame.
            save.Add("        sts Awal_SRAM +offset_mb_query_timeout35, reg_zero");
            save.Add("  ldi ax1,(0 << wgm22) | (1 << cs22) | (0 << cs21) | (1 << cs20)    ");
            save.Add("  sts tccr2b, ax1");
            save.Add("  ldi ax1,(0 << ocie2b) | (1 << ocie2a) | (0 << toie2)          ");
            save.Add("    sts timsk2,ax1");
            save.Add("  sts TCNT2, reg_zero");


            save.Add("  pop ax1");
            save.Add("  out SREG, ax1");
            save.Add(" pop ax4");
            save.Add(" pop ax3");
            save.Add(" pop ax2");
            save.Add("  pop ax1");
            save.Add("  pop ZH");
            save.Add("  pop ZL");
            save.Add(" reti");
            code.adds(ref kode, save);
            return kode;
        }
        /// <summary>
        /// sbi and cbi reach only the lower I/O registers, so port must name one of them; pos is a
        /// bit number from 0 to 7, not a mask.
        /// </summary>
        public static string control_IO_bit(string port, byte pos, bool nilai)
        {
            if (nilai)
                return code.CrLF + "sbi " + port + ", " + pos.ToString();
            else
                return code.CrLF + "cbi " + port + ", " + pos.ToString();
        }
    }
}
