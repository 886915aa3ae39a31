/*
 * Generates AVR assembly text that shows a signed number on a chain of up to eight MAX7219-driven
 * 8x8 LED modules over the hardware SPI port, one digit per module. DOTNUM7219 reads the
 * chip-select pin, SPI clock, value source and module count from the component, emits the SPI
 * setup, and then takes one of two paths. For a constant, the digits, sign and digit count are
 * worked out here, and each row byte is fetched from DBAngka or DBnegatif at a fixed offset. For a
 * word or long variable, it emits code that copies the value from SRAM, calls Cacah_bilangan32,
 * adjusts the results in data_module5 to data_module12 and fetches glyph rows from DBASCII at run
 * time. Either way, each of the eight rows is sent as one address/data pair per module between two
 * control_bit calls, and the text ends with a label named after the component.
 */
using System;
using System.Windows;
using JaldeNor;
using static JaldeNor.code;

namespace JaldeNor
{
    public partial class Arduino
    {
        #region DOTNUM7219
        /// <summary>
        /// Builds and returns the assembly for one component instance. ax must be a DOTNUM7219, and
        /// nama_komponen is the prefix of every label emitted here, so two instances with the same
        /// name would produce duplicate labels. Text is only appended to Arduino_Code, so the order
        /// of the steps below is the order in which the instructions run on the target.
        /// </summary>
        public static string DOTNUM7219(Ikomponen ax, string nama_komponen)
        {
            // Starting with a line break puts the first emitted instruction on a new line even if
            // the caller's text did not end with one.
            string Arduino_Code = code.CrLF;

            // The 'as' cast gives null when ax is another kind of component, and the first member
            // access below would then throw a NullReferenceException.
            DOTNUM7219 scomp = ax as DOTNUM7219;
            // The end label written at the bottom of this method is exactly nama_komponen, so any
            // branch to that name lands just past the whole display routine.
            Arduino_Code += AVR_CODE.Cek_Signal(nama_komponen);
            // Source_A is the chip-select pin written as port and bit joined by a dot; for example
            // "B.2" gives port "B" and ddr 2. A value without a dot throws at portydd[1], and a
            // non-numeric bit throws at byte.Parse.
            string[] portydd = scomp.Source_A.Split('.');
            string port = portydd[0];
            byte ddr = byte.Parse(portydd[1]);

            // Source_D is the SPI clock in MHz as text, and the chain below compares it as an
            // exact string.
            string clock_type = scomp.Source_D;

            // Each string is a fragment that is ORed into the SPCR expression built below; MSBA
            // and Timing_Cycle are reassigned before they are used.
            string MSBA = "|(1 << DORD)";
            string Timing_Cycle = "|(1 << CPOL)|(1 << CPHA)";
            string Baudrate = "|(0 << SPR1)|(1 << SPR0)";

            // Selects the SPR1:SPR0 divider, and SPSR is not written here. 00 divides the CPU
            // clock by 4, 01 by 16, 10 by 64 and 11 by 128, which at 16 MHz gives 4, 1, 0.25 and
            // 0.125 MHz. Matching is by exact text, so "0.25" or "1.0" falls through and keeps the
            // default 01, the same result as "1".
            if (clock_type == "4")
            { Baudrate = "|(0 << SPR1)|(0 << SPR0)"; }
            else if (clock_type == "1")
            { Baudrate = "|(0 << SPR1)|(1 << SPR0)"; }
            else if (clock_type == "0.250")
            { Baudrate = "|(1 << SPR1)|(0 << SPR0)"; }
            else if (clock_type == "0.125")
            { Baudrate = "|(1 << SPR1)|(1 << SPR0)"; }



            // Passed to control_bit before each row's bytes and negated after them, so the two
            // calls per row emit opposite settings of the chip-select pin around the transfer.
            bool AddOrSubtraction = true;
            
            // CPOL=0 and CPHA=0 select SPI mode 0. Together with the MSB-first order set below,
            // this is a frame format the MAX7219 accepts.
            Timing_Cycle = "|(0 << CPOL)|(0 << CPHA)";

            // fungsi interfacing
            Arduino_Code += CrLF + "cbi portb,1;";

            MSBA = "|(0 << DORD)"; //set MSB

            // For clock "1" this emits ldi ac1,(1 << SPE)|(0 << DORD)|(1 << MSTR)|(0 << CPOL)|(0
            // << CPHA)|(0 << SPR1)|(1 << SPR0). That means SPI enabled as master, MSB first, mode
            // 0, divide by 16. The expression is left for the assembler to evaluate.
            Arduino_Code += CrLF + "ldi ac1,(1 << SPE)" + MSBA
                + "|(1 << MSTR)" + Timing_Cycle + Baudrate;

            // This write is emitted every time this component's code runs, so the SPI settings are
            // reapplied before each update of the display.
            Arduino_Code += CrLF + "out SPCR,ac1";


            // Source_E is the module count, which CekKesalahan limits to 1 through 8. Each module
            // shows one character, so this is also the number of digit positions.
            int jumlah_karakter = int.Parse(scomp.Source_E);
            
            // A constant is split into digits here at generation time, so the emitted code only
            // loads fixed table offsets. The else branch instead emits code that does the
            // conversion on the target.
            if (scomp.Is_Source_C_Konstant)
            {
                int digit1;
                int digit2;
                int digit3;
                int digit4;
                int digit5;
                int digit6;
                int digit7;
                int digit8;
                
                // signf records a negative value, and skala counts significant digits with leading
                // zeros dropped (at least 1). bilangan is the working copy that is reduced digit
                // by digit.
                bool signf = false;
                int skala = 8;
                int bilangan;
                bilangan = scomp.Konstanta_C;
                // Math.Abs would overflow on int.MinValue, but CekKesalahan limits C to -99999999
                // through 99999999, so the absolute value has at most eight digits.
                if (bilangan < 0)
                {
                    bilangan = Math.Abs(bilangan); //Konvert ke nilai absolute
                    signf = true;
                }

                // Peels off decimal digits from the ten-millions place down by dividing and
                // subtracting; digit1 ends up as the units. Example: 1234 gives digit8 through
                // digit5 = 0, digit4 = 1, digit3 = 2, digit2 = 3 and digit1 = 4.
                digit8 = bilangan / 10000000;
                bilangan = bilangan - (digit8 * 10000000);
                digit7 = bilangan / 1000000;
                bilangan = bilangan - (digit7 * 1000000);
                digit6 = bilangan / 100000;
                bilangan = bilangan - (digit6 * 100000);
                digit5 = bilangan / 10000;
                bilangan = bilangan - (digit5 * 10000);
                digit4 = bilangan / 1000;
                bilangan = bilangan - (digit4 * 1000);
                digit3 = bilangan / 100;
                bilangan = bilangan - (digit3 * 100);
                digit2 = bilangan / 10;
                bilangan = bilangan - (digit2 * 10);
                digit1 = bilangan;

                // Counts leading zeros from digit8 downward and stops at the first nonzero digit.
                // digit1 is never tested, so skala is at least 1. For 1234 it drops from 8 to 4,
                // and for 0 or any single-digit value it ends at 1.
                if (digit8 == 0)
                {
                    skala--;
                    if (digit7 == 0)
                    {
                        skala--;
                        if (digit6 == 0)
                        {
                            skala--;
                            if (digit5 == 0)
                            {
                                skala--;
                                if (digit4 == 0)
                                {
                                    skala--;
                                    if (digit3 == 0)
                                    {
                                        skala--;
                                        if (digit2 == 0)
                                        {
                                            skala--;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                bilangan = scomp.Konstanta_C;

                // One pass per row of the 8x8 matrix. The MAX7219 digit registers are at addresses
                // 1 through 8, so row ixh goes to register ixh + 1 and uses byte ixh of each
                // 8-byte glyph.
                for (int ixh = 0; ixh < 8; ixh++)
                {

                    // Opens the transfer for this row; every module's address/data pair is sent
                    // before the matching call after the last module.
                    Arduino_Code += control_bit(Project.Hardware_Used, port, ddr, AddOrSubtraction);

                    // Module 1 always shows the units digit, including for zero, and never shows
                    // the minus sign. Because the modules are cascaded, the pair sent first is
                    // shifted furthest along the chain once the later pairs are clocked in.
                    if (jumlah_karakter >= 1)
                    {
                        // The register address goes out first, then the data byte, forming one
                        // 16-bit MAX7219 word.
                        Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                        Arduino_Code += CrLF + "ldi ZL, low(DBAngka << 1) ; N>=1, jumlah_karakter == 1";
                        Arduino_Code += CrLF + "ldi ZH, high(DBAngka << 1)";

                        // Each digit's glyph is 8 consecutive bytes in DBAngka, so digit d starts
                        // at offset d * 8 and the row then adds ixh.
                        int add = digit1 * 8;

                        // adiw accepts an immediate of only 0 to 63, so offsets above 60 are
                        // split. Example: digit 9 gives 72, emitted as adiw 60 then adiw 12, while
                        // digit 7 gives 56 and needs one adiw. After the split at most 12 remains,
                        // and ixh is at most 7, so every emitted immediate is in range.
                        if (add > 60) { Arduino_Code += CrLF + "adiw ZH:ZL,60"; add -= 60; }
                        Arduino_Code += CrLF + "adiw ZH:ZL," + add.ToString();
                        Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                        // lpm reads program memory, which is why Z is built from the byte address
                        // of the table, label << 1.
                        Arduino_Code += CrLF + "lpm ac1,Z";
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                    }

                    // Modules 2 to 8 repeat one pattern for module k, using digitk and a minus
                    // test on skala == k - 1.
                    if (jumlah_karakter >= 2)
                    {
                        Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                        // When the number has fewer than k digits (skala < k), module k lies past
                        // the number. It gets the minus glyph if it is the first position after
                        // the last digit and the value is negative; otherwise it gets 0, a row
                        // with no LEDs lit. Example: -42 on four modules has skala 2, so the
                        // modules show 2, 4, minus and blank; on two modules only 42 appears.
                        if (skala < 2)
                        {
                            if (skala == 1 & signf == true)
                            {
                                // DBnegatif is indexed by ixh alone, so only its first eight
                                // bytes, one per row, are used.
                                Arduino_Code += CrLF + "ldi ZL, low(DBnegatif << 1) ; N>=2, jumlah_karakter == 1";
                                Arduino_Code += CrLF + "ldi ZH, high(DBnegatif << 1)";

                                Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                                Arduino_Code += CrLF + "lpm ac1,Z";
                            }
                            else
                            {
                                Arduino_Code += CrLF + "ldi ac1,0";
                            }
                        }
                        else
                        {
                            Arduino_Code += CrLF + "ldi ZL, low(DBAngka << 1); N>=2, jumlah_karakter == 1";
                            Arduino_Code += CrLF + "ldi ZH, high(DBAngka << 1)";

                            int add = digit2 * 8;

                            if (add > 60) { Arduino_Code += CrLF + "adiw ZH:ZL,60"; add -= 60; }
                            Arduino_Code += CrLF + "adiw ZH:ZL," + add.ToString();
                            Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                            Arduino_Code += CrLF + "lpm ac1,Z";
                        }
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                    }

                    // Same as module 2, with the minus placed when skala is 2 and digit3 as the
                    // glyph.
                    if (jumlah_karakter >= 3)
                    {
                        Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                        if (skala < 3)
                        {
                            if (skala == 2 & signf == true)
                            {
                                Arduino_Code += CrLF + "ldi ZL, low(DBnegatif << 1) ; N>=3, jumlah_karakter == 3";
                                Arduino_Code += CrLF + "ldi ZH, high(DBnegatif << 1)";

                                Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                                Arduino_Code += CrLF + "lpm ac1,Z";
                            }
                            else
                            {
                                Arduino_Code += CrLF + "ldi ac1,0";
                            }
                        }
                        else
                        {
                            Arduino_Code += CrLF + "ldi ZL, low(DBAngka << 1)";
                            Arduino_Code += CrLF + "ldi ZH, high(DBAngka << 1)";

                            int add = digit3 * 8;

                            if (add > 60) { Arduino_Code += CrLF + "adiw ZH:ZL,60"; add -= 60; }
                            Arduino_Code += CrLF + "adiw ZH:ZL," + add.ToString();
                            Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                            Arduino_Code += CrLF + "lpm ac1,Z";
                        }
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                    }

                    if (jumlah_karakter >= 4)
                    {
                        Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                        if (skala < 4)
                        {
                            if (skala == 3 & signf == true)
                            {
                                Arduino_Code += CrLF + "ldi ZL, low(DBnegatif << 1); jumlah_karakter == 3";
                                Arduino_Code += CrLF + "ldi ZH, high(DBnegatif << 1)";

                                Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                                Arduino_Code += CrLF + "lpm ac1,Z";
                            }
                            else
                            {
                                Arduino_Code += CrLF + "ldi ac1,0";
                            }
                        }
                        else
                        {
                            Arduino_Code += CrLF + "ldi ZL, low(DBAngka << 1); jumlah_karakter == 3";
                            Arduino_Code += CrLF + "ldi ZH, high(DBAngka << 1)";

                            int add = digit4 * 8;

                            if (add > 60) { Arduino_Code += CrLF + "adiw ZH:ZL,60"; add -= 60; }
                            Arduino_Code += CrLF + "adiw ZH:ZL," + add.ToString();
                            Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                            Arduino_Code += CrLF + "lpm ac1,Z";
                        }
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                    }

                    if (jumlah_karakter >= 5)
                    {
                        Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                        if (skala < 5)
                        {
                            if (skala == 4 & signf == true)
                            {
                                Arduino_Code += CrLF + "ldi ZL, low(DBnegatif << 1); jumlah_karakter == 4";
                                Arduino_Code += CrLF + "ldi ZH, high(DBnegatif << 1)";

                                Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                                Arduino_Code += CrLF + "lpm ac1,Z";
                            }
                            else
                            {
                                Arduino_Code += CrLF + "ldi ac1,0";
                            }
                        }
                        else
                        {
                            Arduino_Code += CrLF + "ldi ZL, low(DBAngka << 1) ; jumlah_karakter == 4";
                            Arduino_Code += CrLF + "ldi ZH, high(DBAngka << 1)";

                            int add = digit5 * 8;

                            if (add > 60) { Arduino_Code += CrLF + "adiw ZH:ZL,60"; add -= 60; }
                            Arduino_Code += CrLF + "adiw ZH:ZL," + add.ToString();
                            Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                            Arduino_Code += CrLF + "lpm ac1,Z";
                        }
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                    }

                    if (jumlah_karakter >= 6)
                    {
                        Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                        if (skala < 6)
                        {
                            if (skala == 5 & signf == true)
                            {
                                Arduino_Code += CrLF + "ldi ZL, low(DBnegatif << 1) ; jumlah_karakter == 5";
                                Arduino_Code += CrLF + "ldi ZH, high(DBnegatif << 1)";

                                Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                                Arduino_Code += CrLF + "lpm ac1,Z";
                            }
                            else
                            {
                                Arduino_Code += CrLF + "ldi ac1,0";
                            }
                        }
                        else
                        {
                            Arduino_Code += CrLF + "ldi ZL, low(DBAngka << 1) ; jumlah_karakter == 5";
                            Arduino_Code += CrLF + "ldi ZH, high(DBAngka << 1)";

                            int add = digit6 * 8;

                            if (add > 60) { Arduino_Code += CrLF + "adiw ZH:ZL,60"; add -= 60; }
                            Arduino_Code += CrLF + "adiw ZH:ZL," + add.ToString();
                            Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                            Arduino_Code += CrLF + "lpm ac1,Z";
                        }
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                    }

                    if (jumlah_karakter >= 7)
                    {
                        Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                        if (skala < 7)
                        {
                            if (skala == 6 & signf == true)
                            {
                                Arduino_Code += CrLF + "ldi ZL, low(DBnegatif << 1) ; jumlah_karakter == 6";
                                Arduino_Code += CrLF + "ldi ZH, high(DBnegatif << 1)";

                                Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                                Arduino_Code += CrLF + "lpm ac1,Z";
                            }
                            else
                            {
                                Arduino_Code += CrLF + "ldi ac1,0";
                            }
                        }
                        else
                        {
                            Arduino_Code += CrLF + "ldi ZL, low(DBAngka << 1) ; jumlah_karakter == 6";
                            Arduino_Code += CrLF + "ldi ZH, high(DBAngka << 1)";

                            int add = digit7 * 8;

                            if (add > 60) { Arduino_Code += CrLF + "adiw ZH:ZL,60"; add -= 60; }
                            Arduino_Code += CrLF + "adiw ZH:ZL," + add.ToString();
                            Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                            Arduino_Code += CrLF + "lpm ac1,Z";
                        }
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                    }

                    // Module 8 takes digit8, the ten-millions place, which is the highest digit a
                    // value within the checked range can have.
                    if (jumlah_karakter >= 8)
                    {
                        Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                        if (skala < 8)
                        {
                            if (skala == 7 & signf == true)
                            {
                                Arduino_Code += CrLF + "ldi ZL, low(DBnegatif << 1) ; jumlah_karakter == 7";
                                Arduino_Code += CrLF + "ldi ZH, high(DBnegatif << 1)";

                                Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                                Arduino_Code += CrLF + "lpm ac1,Z";
                            }
                            else
                            {
                                Arduino_Code += CrLF + "ldi ac1,0";
                            }
                        }
                        else
                        {
                            Arduino_Code += CrLF + "ldi ZL, low(DBAngka << 1) ; jumlah_karakter == 7";
                            Arduino_Code += CrLF + "ldi ZH, high(DBAngka << 1)";

                            int add = digit8 * 8;

                            if (add > 60) { Arduino_Code += CrLF + "adiw ZH:ZL,60"; add -= 60; }
                            Arduino_Code += CrLF + "adiw ZH:ZL," + add.ToString();
                            Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                            Arduino_Code += CrLF + "lpm ac1,Z";
                        }
                        Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                    }

                    // Closes the row transfer with the opposite setting from the opening call,
                    // after the last module's pair, so all modules take their new row together.
                    Arduino_Code += control_bit(Project.Hardware_Used, port, ddr, !AddOrSubtraction);

                    // Three Delay_SPI calls follow each row before the next row's transfer starts.
                    Arduino_Code += CrLF + "call Delay_SPI";
                    Arduino_Code += CrLF + "call Delay_SPI";
                    Arduino_Code += CrLF + "call Delay_SPI";
                }
            }
            else
            {
            // Runtime path. A leading 'L' in Source_C marks a 4-byte long, and anything else is
            // handled as a 2-byte word. The bytes are staged in data_module1 to data_module4
            // before Cacah_bilangan32 is called.
            if (scomp.Source_C[0]=='L')
            {
                // Bytes are copied from the highest offset down: offset 3 goes to data_module1 and
                // offset 0 goes to data_module4.
                Arduino_Code += AVR_CODE.Baca_SRAM_menuju_Register(scomp.Alamat_pada_SRAM_C + 3, AVR_Reg.ac1);
                Arduino_Code += CrLF + "sts data_module1, ac1";

                Arduino_Code += AVR_CODE.Baca_SRAM_menuju_Register(scomp.Alamat_pada_SRAM_C + 2, AVR_Reg.ac1);
                Arduino_Code += CrLF + "sts data_module2, ac1";

                Arduino_Code += AVR_CODE.Baca_SRAM_menuju_Register(scomp.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                Arduino_Code += CrLF + "sts data_module3, ac1";

                Arduino_Code += AVR_CODE.Baca_SRAM_menuju_Register(scomp.Alamat_pada_SRAM_C, AVR_Reg.ac1);
                Arduino_Code += CrLF + "sts data_module4, ac1";
            }
            else
            {
                // ax1 is the fill byte for data_module3 and data_module4, and it starts at 0.
                Arduino_Code += CrLF + "ldi ax1,0";
                Arduino_Code += AVR_CODE.Baca_SRAM_menuju_Register(scomp.Alamat_pada_SRAM_C + 1, AVR_Reg.ac1);
                Arduino_Code += CrLF + "sts data_module1, ac1";

                Arduino_Code += AVR_CODE.Baca_SRAM_menuju_Register(scomp.Alamat_pada_SRAM_C, AVR_Reg.ac1);
                Arduino_Code += CrLF + "sts data_module2, ac1";

                // sbrc skips the next instruction when bit 7 of ac1 is clear. ac1 still holds the
                // byte just read from offset 0, so ax1 becomes 0xFF only when that bit is set.
                Arduino_Code += CrLF + "sbrc ac1,7";
                Arduino_Code += CrLF + "ldi ax1,0xff";

                // The fill byte, 0 or 0xFF, goes into both remaining slots, so a word is also
                // passed on as four bytes.
                Arduino_Code += CrLF + "sts data_module3, ax1";
                Arduino_Code += CrLF + "sts data_module4, ax1";
            }




            // After this call, the code below reads data_module5 to data_module12 as one value per
            // module, in module order, and also reads data_module15 and data_module16.
            Arduino_Code += CrLF + "call Cacah_bilangan32";

            // Adds 16 to each of the eight per-module values, giving the glyph numbers used to
            // index DBASCII. Example: a value of 4 becomes 20, which later selects bytes 160 to
            // 167 of DBASCII. This runs before the loop below, so the 0 or 13 that loop writes is
            // not shifted.
            Arduino_Code += CrLF + "ldi ac2,16";
            for (int ixhh = 0; ixhh < 8; ixhh++)
            {
                Arduino_Code += CrLF + "lds ac1,data_module" + (ixhh + 5).ToString();
                Arduino_Code += CrLF + "add ac1,ac2";
                Arduino_Code += CrLF + "sts data_module" + (ixhh + 5).ToString()
                    + ",ac1";
            }

            // Runtime loop over positions ac3 = 0 to 7 that overwrites every module at or beyond
            // the count held in data_module16. brlo is an unsigned compare, so positions below
            // that count keep their glyph numbers.
            Arduino_Code += CrLF + "ldi ac3,0";
            Arduino_Code += CrLF + nama_komponen + "kasih_minus:";
            // ac1 is reloaded on every pass because the data_module15 read below overwrites it.
            Arduino_Code += CrLF + "lds ac1,data_module16";
            Arduino_Code += CrLF + "cp ac3,ac1";
            Arduino_Code += CrLF + "brlo " + nama_komponen + "on_range";

            // Y is the address of data_module5 plus ac3, with adc carrying into YH and reg_zero as
            // the zero operand. This relies on data_module5 to data_module12 being consecutive
            // bytes.
            Arduino_Code += CrLF + "ldi YL, LOW(data_module5)";
            Arduino_Code += CrLF + "ldi YH, HIGH(data_module5)";

            Arduino_Code += CrLF + "add YL,ac3";
            Arduino_Code += CrLF + "adc YH,reg_zero";

            Arduino_Code += CrLF + "ldi ac2,0";

            // ac1 still holds data_module16 here, so this tests whether ac3 is exactly the first
            // position past the count. Only there, and only when data_module15 equals 10, is 13
            // stored instead of 0. Example: with count 3 and data_module15 = 10, positions 0 to 2
            // stay as they were, position 3 gets 13 and positions 4 to 7 get 0.
            Arduino_Code += CrLF + "cp ac1,ac3";
            Arduino_Code += CrLF + "brne " + nama_komponen + "bukan_next1";
            Arduino_Code += CrLF + "lds ac1,data_module15";
            Arduino_Code += CrLF + "cpi ac1,10";
            Arduino_Code += CrLF + "brne " + nama_komponen + "bukan_next1";
            Arduino_Code += CrLF + "ldi ac2,13";

            Arduino_Code += CrLF + nama_komponen + "bukan_next1:";
            Arduino_Code += CrLF + "st Y,ac2";

            // Every path, kept or overwritten, reaches the increment, so the loop runs exactly
            // eight times.
            Arduino_Code += CrLF + nama_komponen + "on_range:";
            Arduino_Code += CrLF + "inc ac3";
            Arduino_Code += CrLF + "cpi ac3,8";
            Arduino_Code += CrLF + "brlo " + nama_komponen + "kasih_minus";




            // Same row-by-row transfer as the constant path, but each module's glyph is chosen at
            // run time, from data_module5 for module 1 through data_module12 for module 8.
            for (int ixh = 0; ixh < 8; ixh++)
            {
                Arduino_Code += control_bit(Project.Hardware_Used, port, ddr, AddOrSubtraction);

                if (jumlah_karakter >= 1)
                {
                    Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                    Arduino_Code += CrLF + "ldi ZL, low(DBASCII << 1)";
                    Arduino_Code += CrLF + "ldi ZH, high(DBASCII << 1)";
                    Arduino_Code += CrLF + "lds ac1,data_module5";
                    // Three lsl instructions multiply the glyph number by 8 bytes per glyph inside
                    // one 8-bit register, so only glyph numbers 0 to 31 give the full offset. The
                    // add/adc pair then moves Z by that offset, carrying into ZH.
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "add ZL,ac1";
                    Arduino_Code += CrLF + "adc ZH,reg_zero";

                    // The row index is added last and is at most 7, so one adiw always suffices.
                    Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                    Arduino_Code += CrLF + "lpm ac1,Z";
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                }

                // Modules 2 to 8 differ only in the byte they read, data_module6 through
                // data_module12.
                if (jumlah_karakter >= 2)
                {
                    Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                    Arduino_Code += CrLF + "ldi ZL, low(DBASCII << 1)";
                    Arduino_Code += CrLF + "ldi ZH, high(DBASCII << 1)";
                    Arduino_Code += CrLF + "lds ac1,data_module6";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "add ZL,ac1";
                    Arduino_Code += CrLF + "adc ZH,reg_zero";

                    Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                    Arduino_Code += CrLF + "lpm ac1,Z";
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                }

                if (jumlah_karakter >= 3)
                {
                    Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                    Arduino_Code += CrLF + "ldi ZL, low(DBASCII << 1)";
                    Arduino_Code += CrLF + "ldi ZH, high(DBASCII << 1)";
                    Arduino_Code += CrLF + "lds ac1,data_module7";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "add ZL,ac1";
                    Arduino_Code += CrLF + "adc ZH,reg_zero";

                    Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                    Arduino_Code += CrLF + "lpm ac1,Z";
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                }

                if (jumlah_karakter >= 4)
                {
                    Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                    Arduino_Code += CrLF + "ldi ZL, low(DBASCII << 1)";
                    Arduino_Code += CrLF + "ldi ZH, high(DBASCII << 1)";
                    Arduino_Code += CrLF + "lds ac1,data_module8";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "add ZL,ac1";
                    Arduino_Code += CrLF + "adc ZH,reg_zero";

                    Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                    Arduino_Code += CrLF + "lpm ac1,Z";
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                }

                if (jumlah_karakter >= 5)
                {
                    Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                    Arduino_Code += CrLF + "ldi ZL, low(DBASCII << 1)";
                    Arduino_Code += CrLF + "ldi ZH, high(DBASCII << 1)";
                    Arduino_Code += CrLF + "lds ac1,data_module9";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "add ZL,ac1";
                    Arduino_Code += CrLF + "adc ZH,reg_zero";

                    Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                    Arduino_Code += CrLF + "lpm ac1,Z";
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                }

                if (jumlah_karakter >= 6)
                {
                    Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                    Arduino_Code += CrLF + "ldi ZL, low(DBASCII << 1)";
                    Arduino_Code += CrLF + "ldi ZH, high(DBASCII << 1)";
                    Arduino_Code += CrLF + "lds ac1,data_module10";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "add ZL,ac1";
                    Arduino_Code += CrLF + "adc ZH,reg_zero";

                    Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                    Arduino_Code += CrLF + "lpm ac1,Z";
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                }

                if (jumlah_karakter >= 7)
                {
                    Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                    Arduino_Code += CrLF + "ldi ZL, low(DBASCII << 1)";
                    Arduino_Code += CrLF + "ldi ZH, high(DBASCII << 1)";
                    Arduino_Code += CrLF + "lds ac1,data_module11";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "add ZL,ac1";
                    Arduino_Code += CrLF + "adc ZH,reg_zero";

                    Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                    Arduino_Code += CrLF + "lpm ac1,Z";
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                }

                if (jumlah_karakter >= 8)
                {
                    Arduino_Code += CrLF + "ldi ac1," + (ixh + 1).ToString();
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";

                    Arduino_Code += CrLF + "ldi ZL, low(DBASCII << 1)";
                    Arduino_Code += CrLF + "ldi ZH, high(DBASCII << 1)";
                    Arduino_Code += CrLF + "lds ac1,data_module12";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "lsl ac1";
                    Arduino_Code += CrLF + "add ZL,ac1";
                    Arduino_Code += CrLF + "adc ZH,reg_zero";

                    Arduino_Code += CrLF + "adiw ZH:ZL," + ixh.ToString();

                    Arduino_Code += CrLF + "lpm ac1,Z";
                    Arduino_Code += CrLF + "call Tulis_SPI_1Byte_ac1";
                }


                // Closes the row transfer as in the constant path, followed by the same three
                // delays.
                Arduino_Code += control_bit(Project.Hardware_Used, port, ddr, !AddOrSubtraction);

                Arduino_Code += CrLF + "call Delay_SPI";
                Arduino_Code += CrLF + "call Delay_SPI";
                Arduino_Code += CrLF + "call Delay_SPI";
            }
            }


            // End label shared by both paths. Its name is nama_komponen itself, so it must not
            // collide with any other label in the program.
            Arduino_Code += CrLF + nama_komponen + ":";
            // The caller receives the whole routine as one string, and nothing is emitted after
            // the end label.
            return Arduino_Code;
        }
        #endregion DOTNUM7219
    }
}
