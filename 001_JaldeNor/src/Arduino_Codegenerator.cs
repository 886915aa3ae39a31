/*
 * Generates AVR assembly text for six kinds of component: a bit-field shift right driven by the
 * rising edge of line_energy, three TWI transfers that fill the data_module bytes and call a
 * shared routine, and SPI write and read transfers that drive the SPI registers inline. Each
 * method casts the Ikomponen to its own type, appends lines joined by code.CrLF and returns the
 * string. Every label is built from nama_komponen, so each component needs a distinct name that is
 * valid as an assembler label. BSR also changes shared state, because it advances
 * Project.Nomor_pin_state and allocates SRAM for its edge bit.
 */
using System;

namespace JaldeNor
{
    public partial class Arduino
    {
         /// <summary>
         /// Emits code that shifts a field of Konstanta_B bits one place right, starting at bit
         /// Bit_posisiA of the byte at Alamat_pada_SRAM_A and running up through higher addresses.
         /// Bit C enters at the top of the field and the bit leaving the bottom is written to bit
         /// D. The pinstate byte stays in ac1 for the whole shift and is written back at the end,
         /// so the shift steps use only ac2 to ac4.
         /// </summary>
         public static string BSR(Ikomponen ax, string nama_komponen)
        {
            string data = "";
            data += code.CrLF;

            BSR bsr = ax as BSR;
            IOneState oneState = bsr;
            // Each BSR takes the next pinstate number, and the SRAM allocation runs before
            // Alamat_pinstate_pada_SRAM and bit_posisi_pinstate are read below.
            Project.Nomor_pin_state++;
            code.Pemberian_Alamat_SRAM(Project.Nomor_pin_state, ref oneState);
            data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pinstate_pada_SRAM, "ac1");

            // With line_energy bit 0 clear, the pinstate bit is cleared and the shift is skipped.
            // With it set, the old byte is copied to ac2 and the bit is set, and a bit that was
            // already set jumps to _bit_true. The shift therefore runs once per 0-to-1 transition.
            data += code.CrLF + "sbrc line_energy,0";
            data += code.CrLF + "rjmp " + nama_komponen + "_set";
            data += code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(bsr.bit_posisi_pinstate).ToString();
            data += code.CrLF + "rjmp " + nama_komponen + "_selesai";
            data += code.CrLF + nama_komponen + "_set:";
            data += code.CrLF + "mov ac2,ac1";

            data += code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(bsr.bit_posisi_pinstate).ToString();
            data += code.CrLF + "sbrc ac2," + bsr.bit_posisi_pinstate.ToString();
            data += code.CrLF + "rjmp " + nama_komponen + "_bit_true";

            // iterasi is the number of bytes the field touches, rounded up. For Bit_posisiA 3 and
            // Konstanta_B 10 there are 13 bits, so 13/8 is 1 remainder 5, giving iterasi 2 and
            // sisa 5: byte A holds bits 3 to 7 and byte A+1 holds bits 0 to 4.
            int iterasi = (bsr.Konstanta_B + bsr.Bit_posisiA) / 8;
            byte sisa = (byte)((bsr.Konstanta_B + bsr.Bit_posisiA) % 8);

            if (sisa != 0)
            {
                iterasi++;
            }

            // header8_1 masks the field bits from Bit_posisiA upward in the lowest byte, and
            // header1_8 masks the bits below them, which are kept. For Bit_posisiA 3 these are 248
            // and 7. A Bit_posisiA outside 0 to 7 leaves both at 0.
            byte header1_8 = 0;
            byte header8_1 = 0;
            byte footer1_8 = 0;
            byte footer8_1 = 0;
            byte linkage_ctr = 0;

            if (bsr.Bit_posisiA == 0)
            {
                header1_8 = 0;
                header8_1 = 255;
            }
            else if (bsr.Bit_posisiA == 1)
            {
                header1_8 = 1;
                header8_1 = 254;
                linkage_ctr = 2;
            }
            else if (bsr.Bit_posisiA == 2)
            {
                header1_8 = 3;
                header8_1 = 252;
                linkage_ctr = 4;
            }
            else if (bsr.Bit_posisiA == 3)
            {
                header1_8 = 7;
                header8_1 = 248;
                linkage_ctr = 8;
            }
            else if (bsr.Bit_posisiA == 4)
            {
                header1_8 = 15;
                header8_1 = 240;
                linkage_ctr = 16;
            }
            else if (bsr.Bit_posisiA == 5)
            {
                header1_8 = 31;
                header8_1 = 224;
                linkage_ctr = 32;
            }
            else if (bsr.Bit_posisiA == 6)
            {
                header1_8 = 63;
                header8_1 = 192;
                linkage_ctr = 64;
            }
            else if (bsr.Bit_posisiA == 7)
            {
                header1_8 = 127;
                header8_1 = 128;
                linkage_ctr = 128;
            }

            #region footer
            // footer8_1 masks the field bits in the highest byte (bits 0 to sisa-1, or all of them
            // when sisa is 0), and footer1_8 masks the bits above them, which are kept.
            // linkage_ctr is the top field bit, where C is inserted. For sisa 5 these are 31, 224
            // and 16 (bit 4). Every sisa from 0 to 7 sets linkage_ctr, so this value replaces the
            // one chosen from Bit_posisiA.
            if (sisa == 0)
            {
                footer1_8 = 0;
                footer8_1 = 255;
                linkage_ctr = 128;
            }
            else if (sisa == 1)
            {
                footer1_8 = 254;
                footer8_1 = 1;
                linkage_ctr = 1;
            }
            else if (sisa == 2)
            {
                footer1_8 = 252;
                footer8_1 = 3;
                linkage_ctr = 2;
            }
            else if (sisa == 3)
            {
                footer1_8 = 248;
                footer8_1 = 7;
                linkage_ctr = 4;
            }
            else if (sisa == 4)
            {
                footer1_8 = 240;
                footer8_1 = 15;
                linkage_ctr = 8;
            }
            else if (sisa == 5)
            {
                footer1_8 = 224;
                footer8_1 = 31;
                linkage_ctr = 16;
            }
            else if (sisa == 6)
            {
                footer1_8 = 192;
                footer8_1 = 63;
                linkage_ctr = 32;
            }
            else if (sisa == 7)
            {
                footer1_8 = 128;
                footer8_1 = 127;
                linkage_ctr = 64;
            }
            #endregion


            // Bytes are handled from the highest address down. ac4 carries the bit shifted out of
            // bit 0 of one byte into bit 7 of the next lower byte, so this order is required.
            for (int i = iterasi - 1; i >= 0; i--)
            {
                data += code.CrLF + " ; ----- iterasi ke " + i.ToString() + " ----- ";
                if (i == iterasi - 1) //degit pertama dari kanan di operan
                {
                    // When the field fits in one byte, both ends are masked at once. For
                    // Bit_posisiA 2 and Konstanta_B 3 the mask is 252 & 31 = 28 (bits 2 to 4), C
                    // goes to bit 16, and the kept bits are 3 | 224 = 227. ac4 records bit
                    // Bit_posisiA before the shift, since that is the bit leaving the field.
                    if (iterasi == 1)
                    {
                        data += code.CrLF + " ; ----- iterasi ke " + i.ToString() + " ,0 ----- ";
                        data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_A + i, "ac2");
                        data += code.CrLF + "mov ac4,reg_zero";

                        data += code.CrLF + "sbrc ac2," + bsr.Bit_posisiA.ToString();
                        data += code.CrLF + "ldi ac4,1";

                        data += code.CrLF + "andi ac2," + ((byte)(header8_1 & footer8_1)).ToString();
                        data += code.CrLF + "lsr ac2";

                        data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_C, "ac3");
                        data += code.CrLF + "sbrc ac3," + bsr.Bit_posisiC.ToString();

                        data += code.CrLF + "sbr ac2," + (linkage_ctr).ToString();

                        // The second mask clears the bit that lsr moved below Bit_posisiA, which
                        // was bit 1 in the example above.
                        data += code.CrLF + "andi ac2," + ((byte)(header8_1 & footer8_1)).ToString();
                        data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_A + i, "ac3");
                        data += code.CrLF + "andi ac3," + ((byte)(header1_8 | footer1_8)).ToString();

                        data += code.CrLF + "or ac2,ac3";
                        data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pada_SRAM_A + i, "ac2");

                        data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_D, "ac2");

                        // Bit D of the byte at Alamat_pada_SRAM_D is set when ac4 is 1 and cleared
                        // otherwise. The _satu and _selesai_tulis labels are used only on this
                        // single-byte path.
                        data += code.CrLF + "cpi ac4,1";
                        data += code.CrLF + "breq " + nama_komponen + "_satu";
                        data += code.CrLF + "cbr ac2," + AVR_CODE.bit_mask_ref_true(bsr.Bit_posisiD);
                        data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pada_SRAM_D, "ac2");
                        data += code.CrLF + "rjmp " + nama_komponen + "_selesai_tulis";

                        data += code.CrLF + nama_komponen + "_satu:";
                        data += code.CrLF + "sbr ac2," + AVR_CODE.bit_mask_ref_true(bsr.Bit_posisiD);
                        data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pada_SRAM_D, "ac2");

                        data += code.CrLF + nama_komponen + "_selesai_tulis:";
                    }
                    else
                    {
                        // For the top byte of a longer field, the field bits are shifted and C is
                        // inserted at linkage_ctr. The original bit 0 goes into ac4 as the carry
                        // for the next byte, and the bits above the field are restored from a
                        // fresh read.
                        data += code.CrLF + " ; ----- iterasi ke " + i.ToString() + " ,1 ----- ";

                        data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_A + i, "ac2");
                        data += code.CrLF + "andi ac2," + footer8_1.ToString();
                        data += code.CrLF + "lsr ac2";

                        data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_C, "ac3");
                        data += code.CrLF + "sbrc ac3," + bsr.Bit_posisiC.ToString();

                        data += code.CrLF + "sbr ac2," + linkage_ctr.ToString();

                        data += code.CrLF + "mov ac4,reg_zero";

                        data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_A + i, "ac3");
                        data += code.CrLF + "sbrc ac3,0";
                        data += code.CrLF + "ldi ac4,1";
                        data += code.CrLF + "andi ac3," + footer1_8.ToString();

                        data += code.CrLF + "or ac2,ac3";
                        data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pada_SRAM_A + i, "ac2");
                    }
                }
                else if (i == 0)//degit terakhir dari kanan operan
                {
                    // For the lowest byte, the carry in ac4 is consumed into bit 7 before ac4 is
                    // reset. The re-mask with header8_1 drops the bit that fell below Bit_posisiA,
                    // and the original bit at Bit_posisiA becomes the value written to D.
                    data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_A + i, "ac2");
                    data += code.CrLF + "andi ac2," + header8_1.ToString();

                    data += code.CrLF + "lsr ac2";
                    data += code.CrLF + "sbrc ac4,0";
                    data += code.CrLF + "sbr ac2,128";
                    data += code.CrLF + "andi ac2," + header8_1.ToString();

                    data += code.CrLF + "ldi ac4,0";
                    data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_A + i, "ac3");
                    data += code.CrLF + "sbrc ac3," + bsr.Bit_posisiA.ToString();
                    data += code.CrLF + "ldi ac4,1";
                    data += code.CrLF + "andi ac3," + header1_8.ToString();

                    data += code.CrLF + "or ac2,ac3";
                    data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pada_SRAM_A + i, "ac2");

                    data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_D, "ac2");

                    data += code.CrLF + "cpi ac4,1";
                    data += code.CrLF + "breq " + nama_komponen + "_satu_akhir";
                    data += code.CrLF + "cbr ac2," + AVR_CODE.bit_mask_ref_true(bsr.Bit_posisiD);
                    data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pada_SRAM_D, "ac2");
                    data += code.CrLF + "rjmp " + nama_komponen + "_selesai_tulis_akhir";

                    data += code.CrLF + nama_komponen + "_satu_akhir:";
                    data += code.CrLF + "sbr ac2," + AVR_CODE.bit_mask_ref_true(bsr.Bit_posisiD);
                    data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pada_SRAM_D, "ac2");

                    data += code.CrLF + nama_komponen + "_selesai_tulis_akhir:";
                }
                else //selain ujung dan pangkal operan
                {
                    // Middle bytes lie wholly inside the field, so they shift with carry in and
                    // carry out and need no masks.
                    data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_A + i, "ac2");

                    data += code.CrLF + "lsr ac2";
                    data += code.CrLF + "sbrc ac4,0";
                    data += code.CrLF + "sbr ac2,128";

                    data += code.CrLF + "ldi ac4,0";
                    data += AVR_CODE.Baca_SRAM_menuju_Register(bsr.Alamat_pada_SRAM_A + i, "ac3");
                    data += code.CrLF + "sbrc ac3,0";
                    data += code.CrLF + "ldi ac4,1";

                    data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pada_SRAM_A + i, "ac2");
                }
            }
            // _bit_true and _selesai share one address, so the shift path, the already-high path
            // and the line-low path all end by storing ac1 to the pinstate byte.
            data += code.CrLF + "rjmp " + nama_komponen + "_selesai";
            data += code.CrLF + nama_komponen + "_bit_true:";
            data += code.CrLF + nama_komponen + "_selesai:";
            data += AVR_CODE.Tulis_SRAM_memakai_Register(bsr.Alamat_pinstate_pada_SRAM, "ac1");
            return data;
        }
         /// <summary>
         /// Emits a TWI read: it loads the slave address, Source_B, a speed constant and the
         /// address of operand C into data_module1 to data_module5, then calls Baca_twi_NW.
         /// </summary>
         public static string TWIR(Ikomponen ax, string nama_komponen)
        {
            string data = "";
            data += code.CrLF;

            TWIR iomod = ax as TWIR;
            data += AVR_CODE.Cek_Signal(nama_komponen);

            // The address becomes (Source_A << 1) + 1, which sets the read bit of a 7-bit address.
            // For example, 0x50 gives 0xA1.
            data += code.CrLF + "ldi ac1, " + iomod.Source_A;
            data += code.CrLF + "LSL ac1";
            data += code.CrLF + "inc ac1";
            data += code.CrLF + "sts data_module1, ac1";


            data += code.CrLF + "ldi ac1, " + iomod.Source_B;
            data += code.CrLF + "sts data_module2, ac1";

            // Source_D "400" stores 0x0C in data_module5 and "100" stores 0x48. Any other text
            // leaves ac1 still holding Source_B, which is then stored in data_module5.
            if (iomod.Source_D == "400")
            {
                data += code.CrLF + "ldi ac1,0x0C";
            }
            else if (iomod.Source_D == "100")
            {
                data += code.CrLF + "ldi ac1,0x48";
            }
            data += code.CrLF + "sts data_module5, ac1";

            // data_module3 receives the high byte of C's SRAM address and data_module4 the low
            // byte.
            data += code.CrLF + "ldi ac1, HIGH(" + iomod.Alamat_pada_SRAM_C.ToString() + ")";
            data += code.CrLF + "sts data_module3, ac1";

            data += code.CrLF + "ldi ac1, LOW(" + iomod.Alamat_pada_SRAM_C.ToString() + ")";
            data += code.CrLF + "sts data_module4, ac1";

            data += code.CrLF + "call Baca_twi_NW";
            // The method ends with a label named nama_komponen, the same name that Cek_Signal was
            // given at the start.
            data += code.CrLF + nama_komponen + ":";

            return data;
        }
         /// <summary>
         /// Emits a TWI write. The slave address is shifted left with bit 0 left clear, and the
         /// data comes either from a constant or from C's SRAM address, as data_module6 records.
         /// </summary>
         public static string TWIW(Ikomponen ax, string nama_komponen)
        {
            string data = "";
            data += code.CrLF;

            TWIW iomod = ax as TWIW;
            data += AVR_CODE.Cek_Signal(nama_komponen);

            // Here the address is only shifted, so 0x50 gives 0xA0 with the read/write bit clear.
            data += code.CrLF + "ldi ac1, " + iomod.Source_A;
            data += code.CrLF + "LSL ac1";
            data += code.CrLF + "sts data_module1, ac1";


            data += code.CrLF + "ldi ac1, " + iomod.Source_B;
            data += code.CrLF + "sts data_module2, ac1";

            // The speed text maps to data_module5 as in TWIR. Any other value stores Source_B,
            // which is still in ac1.
            if (iomod.Source_D == "400")
            {
                data += code.CrLF + "ldi ac1,0x0C";
            }
            else if (iomod.Source_D == "100")
            {
                data += code.CrLF + "ldi ac1,0x48";
            }
            data += code.CrLF + "sts data_module5, ac1";

            // data_module6 tells the write routine whether data_module3/4 hold a constant value
            // (0xff) or the SRAM address of the data (zero). Tulis_twi sends a constant's
            // data_module3 (its low byte) and, for 2 bytes, data_module4 (its high byte).
            if (iomod.Is_Source_C_Konstant == true)
            {
                data += code.CrLF + "ldi ac1,0xff";
                data += code.CrLF + "sts data_module6, ac1";

                data += code.CrLF + "ldi ac1, LOW(" + iomod.Konstanta_C.ToString() + ")";
                data += code.CrLF + "sts data_module3, ac1";

                data += code.CrLF + "ldi ac1, HIGH(" + iomod.Konstanta_C.ToString() + ")";
                data += code.CrLF + "sts data_module4, ac1";
            }
            else
            {
                data += code.CrLF + "sts data_module6, reg_zero";

                data += code.CrLF + "ldi ac1, HIGH(" + iomod.Alamat_pada_SRAM_C.ToString() + ")";
                data += code.CrLF + "sts data_module3, ac1";

                data += code.CrLF + "ldi ac1, LOW(" + iomod.Alamat_pada_SRAM_C.ToString() + ")";
                data += code.CrLF + "sts data_module4, ac1";
            }
            data += code.CrLF + "call Tulis_twi";
            data += code.CrLF + nama_komponen + ":";

            return data;
        }
        /// <summary>
        /// Emits a combined TWI transfer through TulisBaca_twi. data_module1 gets the shifted slave
        /// address, 2 gets Source_B, 3 and 4 the high and low bytes of Source_C, 5 gets Source_D, 6
        /// and 7 the high and low bytes of E's SRAM address, and 8 gets the speed constant.
        /// </summary>
        public static string TWIWR(Ikomponen ax, string nama_komponen)
        {
            string data = "";
            data += code.CrLF;

            TWIWR iomod = ax as TWIWR;
            data += AVR_CODE.Cek_Signal(nama_komponen);


            data += code.CrLF + "ldi ac1, " + iomod.Source_A;
            data += code.CrLF + "LSL ac1";
            data += code.CrLF + "sts data_module1, ac1";
            data += code.CrLF + "ldi ac1, " + iomod.Source_B;
            data += code.CrLF + "sts data_module2, ac1";



            // Source_C is placed into HIGH() and LOW() as text, so the assembler must be able to
            // evaluate it as a constant expression.
            data += code.CrLF + "ldi ac1, HIGH(" + iomod.Source_C + ")";
            data += code.CrLF + "sts data_module3, ac1";

            data += code.CrLF + "ldi ac1, LOW(" + iomod.Source_C + ")";
            data += code.CrLF + "sts data_module4, ac1";



            data += code.CrLF + "ldi ac1, " + iomod.Source_D;
            data += code.CrLF + "sts data_module5, ac1";

            data += code.CrLF + "ldi ac1, HIGH(" + iomod.Alamat_pada_SRAM_E.ToString() + ")";
            data += code.CrLF + "sts data_module6, ac1";

            data += code.CrLF + "ldi ac1, LOW(" + iomod.Alamat_pada_SRAM_E.ToString() + ")";
            data += code.CrLF + "sts data_module7, ac1";

            // An unrecognised Source_F leaves ac1 holding the low byte of E's address, which is
            // then stored in data_module8.
            if (iomod.Source_F == "400")
            {
                data += code.CrLF + "ldi ac1,0x0C";
            }
            else if (iomod.Source_F == "100")
            {
                data += code.CrLF + "ldi ac1,0x48";
            }
            data += code.CrLF + "sts data_module8, ac1";

            data += code.CrLF + "call TulisBaca_twi";
            data += code.CrLF + nama_komponen + ":";

            return data;
        }
        /// <summary>
        /// Emits an inline SPI master write of Source_B bytes, taken from C's SRAM address. The pin
        /// named in Source_A is driven to true for the whole transfer and then back to false.
        /// </summary>
        public static string SPIW(Ikomponen ax, string nama_komponen)
        {
            string data = "";
            data += code.CrLF;

            SPIW iomod = ax as SPIW;
            data += AVR_CODE.Cek_Signal(nama_komponen);

            // Source_A has the form "port.index", so "B.2" gives port "B" and index 2. Text with
            // no dot throws IndexOutOfRangeException, and an index that is not a byte number makes
            // byte.Parse throw.
            string[] pin = (iomod.Source_A).Split('.');
            string pin_port = pin[0];
            byte pin_index = byte.Parse(pin[1]);

            string DORD = "|(0 << DORD)";
            string CpolandCpha = "|(1 << CPOL)|(1 << CPHA)";
            string clk = "|(1 << SPR1)|(0 << SPR0)";
            bool state = true;


            CpolandCpha = "|(0 << CPOL)|(0 << CPHA)";

            data += code.CrLF + "cbi portb,1;";

            DORD = "|(0 << DORD)";


            // SPCR enables SPI as master, with MSB first (DORD 0), mode 0 (CPOL 0, CPHA 0), and
            // SPR1 set with SPR0 clear, which divides the clock by 64 while SPI2X is clear.
            data += code.CrLF + "ldi ac1,(1 << SPE)" + (DORD + "|(1 << MSTR)" + CpolandCpha + clk);
            data += code.CrLF + "out SPCR,ac1";

            data += control_bit(Project.Hardware_Used, pin_port, pin_index, state);


            data += code.CrLF + "ldi ac1, " + iomod.Source_B;
            data += code.CrLF + "sts data_module1, ac1";


            int address = iomod.Alamat_pada_SRAM_C;

            data += code.CrLF + "ldi YH, HIGH(" + address.ToString() + ")";
            data += code.CrLF + "ldi YL, LOW(" + address.ToString() + ")";

            // The count is tested before each byte, so a Source_B of 0 sends nothing, and ldi
            // limits it to 0 to 255. Y steps through the buffer, and each byte waits for SPIF in
            // SPSR before the next one.
            data += code.CrLF + "ldi ac2," + iomod.Source_B;
            data += code.CrLF + "loop_write_spi" + nama_komponen + ":";
            data += code.CrLF + "tst ac2;";
            data += code.CrLF + "breq write_spi_selesai_tulis" + nama_komponen;
            data += code.CrLF + "ld ac1, y+";
            data += code.CrLF + "out SPDR,ac1";
            data += code.CrLF + "Wait_Transmit" + nama_komponen + ":";
            data += code.CrLF + "sbis SPSR, SPIF";
            data += code.CrLF + "rjmp Wait_Transmit" + nama_komponen;
            data += code.CrLF + "dec ac2";
            data += code.CrLF + "rjmp loop_write_spi" + nama_komponen;
            data += code.CrLF + "write_spi_selesai_tulis" + nama_komponen + ":";


            // After the pin is released, a 10-pass dec/brne loop gives a short delay before the
            // end label.
            data += control_bit(Project.Hardware_Used, pin_port, pin_index, !state);

            data += code.CrLF + "ldi ac1, 10";
            data += code.CrLF + "loop" + nama_komponen + ":";
            data += code.CrLF + "dec ac1";
            data += code.CrLF + "brne loop" + nama_komponen;

            data += code.CrLF + nama_komponen + ":";
            return data;
        }
        /// <summary>
        /// Emits an inline SPI master read with the select pin fixed at B.2. Before the read, B.3
        /// is pulsed high and then low, each with a short delay. Source_B bytes are then read into
        /// C's SRAM address.
        /// </summary>
        public static string SPIR(Ikomponen ax, string nama_komponen)
        {
            string data = "";
            data += code.CrLF;

            SPIR iomod = ax as SPIR;
            data += AVR_CODE.Cek_Signal(nama_komponen);

            string pin_port = "B";
            byte pin_index = 2;

            string DORD = "|(1 << DORD)";
            string CpolandCpha = "|(1 << CPOL)|(1 << CPHA)";
            string clk = "|(1 << SPR1)|(0 << SPR0)";
            bool state = true;


            CpolandCpha = "|(0 << CPOL)|(0 << CPHA)";

            data += code.CrLF + "cbi portb,1;";

            DORD = "|(0 << DORD)";

            // This writes the same SPCR setting as SPIW: master, MSB first, mode 0, clock divided
            // by 64.
            data += code.CrLF + "ldi ac1,(1 << SPE)" + (DORD + "|(1 << MSTR)" + CpolandCpha + clk);
            data += code.CrLF + "out SPCR,ac1";

            data += control_bit(Project.Hardware_Used, "B", 3, true);


            //==== delay
            data += code.CrLF + "ldi ac1, 10";
            data += code.CrLF + "loop2" + nama_komponen + ":";
            data += code.CrLF + "dec ac1";
            data += code.CrLF + "brne loop2" + nama_komponen;

            data += control_bit(Project.Hardware_Used, "B", 3, false);

            //==== delay
            data += code.CrLF + "ldi ac1, 10";
            data += code.CrLF + "loop3" + nama_komponen + ":";
            data += code.CrLF + "dec ac1";
            data += code.CrLF + "brne loop3" + nama_komponen;

            int address = iomod.Alamat_pada_SRAM_C;
            data += code.CrLF + "ldi YH, HIGH(" + address.ToString() + ")";
            data += code.CrLF + "ldi YL, LOW(" + address.ToString() + ")";

            // Y must point at the buffer before the loop starts. B.2 is held true from here until
            // every byte has been read.
            data += control_bit(Project.Hardware_Used, pin_port, pin_index, state);


            data += code.CrLF + "ldi ac2, " + iomod.Source_B;
            data += code.CrLF + "loop_read_spi" + nama_komponen + ":";
            data += code.CrLF + "tst ac2;";
            data += code.CrLF + "breq read_spi_selesai_baca" + nama_komponen;
            // Writing reg_zero to SPDR clocks out a zero byte, and the byte received during that
            // exchange is read from SPDR once SPIF is set, then stored through y+.
            data += code.CrLF + "out SPDR, reg_zero";
            data += code.CrLF + "Wait_Receive" + nama_komponen + ":";
            data += code.CrLF + "sbis SPSR, SPIF";
            data += code.CrLF + "rjmp Wait_Receive" + nama_komponen;
            data += code.CrLF + "in ac1,SPDR";
            data += code.CrLF + "st y+,ac1";
            data += code.CrLF + "dec ac2";
            data += code.CrLF + "rjmp loop_read_spi" + nama_komponen;
            data += code.CrLF + "read_spi_selesai_baca" + nama_komponen + ":";

            data += control_bit(Project.Hardware_Used, pin_port, pin_index, !state);

            //==== delay
            data += code.CrLF + "ldi ac1, 10";
            // The labels loop, loop2 and loop3 all carry the nama_komponen suffix, so components
            // with different names never share a label.
            data += code.CrLF + "loop" + nama_komponen + ":";
            data += code.CrLF + "dec ac1";
            data += code.CrLF + "brne loop" + nama_komponen;



            data += code.CrLF + nama_komponen + ":";

            return data;
        }
    }
}
