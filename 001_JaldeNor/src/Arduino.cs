/*
 * Turns ladder-diagram components into AVR assembly text, with one static generator per component
 * kind, each taking the component as Ikomponen plus a name it may emit as a label. The blocks pass
 * rung power from one to the next through the line_energy register: contacts only ever clear it,
 * coils copy its bit 0 into an SRAM bit, and SUBDIAGRAM saves and restores it around nested rungs.
 * Most blocks use ac1 as scratch. Input contacts refresh a bit from PINC or PIND and IOUT drives
 * PORT pins, each picking its pin mapping from Project.Hardware_Used. Each label name must be
 * distinct, since it becomes an assembler label.
 */
namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Emits only a line break, whatever component or name it is given; it has the same two
        /// parameters as the other generators but produces no instruction and no label.
        /// </summary>
        public static string Template(Ikomponen ax, string nama_komponen)
        {
            return code.CrLF;
        }

        /// <summary>
        /// Emits a sub-diagram: the prologue saves line_energy and the branch state and the epilogue
        /// restores them around the inline code of every nested rung, and the block ends at a label
        /// named nama_komponen.
        /// </summary>
        public static string SUBDIAGRAM(Ikomponen ax, string nama_komponen)
        {
            var s = code.CrLF;

            // With as, a component of another type becomes null here, and the first use of x,
            // x.Sub_Diagram below, throws NullReferenceException; every generator in this class
            // that reads x follows the same pattern.
            var x = ax as SUBDIAGRAM;

            // Cek_Signal_Panjang gets the same name that is emitted as the closing label, so the
            // label must stay the last line of this block; its jmp reaches past nested rungs
            // longer than rjmp's 2K words.
            s += AVR_CODE.Cek_Signal_Panjang(nama_komponen);

            // The caller's line_energy is kept on the stack: the nested rungs overwrite the
            // whole register (ldi line_energy, 0), so no bit of it would survive them.
            s += code.CrLF + "push line_energy";
            // So are the 4 bytes of Xstate and CabangState: the nested rungs number their branches
            // from 0 again, over the bits a branch of the caller's may still use.
            for (int i = 0; i < 4; i++) s += AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Xstate + i, "ac1") + code.CrLF + "push ac1";
            // Nested rungs are emitted in list order, and each one starts powered, as a rung
            // does in the main loop. An empty Daftar_Tangga emits only the prologue, the
            // epilogue and the label.
            foreach (var y in x.Sub_Diagram.Daftar_Tangga)
            {
                s += code.CrLF + "ldi line_energy, 1";
                s += code.CrLF + y.Kode();
            }
            // The epilogue gives the caller's rung its state back.
            for (int i = 3; i >= 0; i--) s += code.CrLF + "pop ac1" + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Xstate + i, "ac1");
            s += code.CrLF + "pop line_energy";

            s += code.CrLF + nama_komponen + ":";
            
            return s;
        }

        /// <summary>
        /// Emits a conditional jump: Cek_Signal receives the label that closes this block, and code
        /// that does not take that skip reaches an unconditional jmp to the label text given by
        /// Source_A.ToString().
        /// </summary>
        public static string JMP(Ikomponen ax, string nama_komponen)
        {
            var s = code.CrLF;

            var x = ax as JMP;

            s += AVR_CODE.Cek_Signal(nama_komponen);

            // Source_A is written as is, so its ToString must yield a label defined somewhere in
            // the assembled output, otherwise assembly fails; jmp, unlike rjmp, is not limited in
            // reach.
            s += code.CrLF + "jmp " + x.Source_A.ToString();

            // Closing label: the path that skips the jmp lands here and falls through to the next
            // component's code.
            s += code.CrLF+nama_komponen+":";
            return s;
        }

        /// <summary>
        /// Normally open contact: the rung keeps power only while bit Bit_posisi of the SRAM byte
        /// at Alamat_pada_SRAM is 1.
        /// </summary>
        public static string NO(Ikomponen ax, string nama_komponen)
        {
            var s = code.CrLF;
            var x =ax as NO;

            // The name passed to Cek_Signal is the one emitted as the closing label, so that label
            // must remain the last line of the block.
            s += AVR_CODE.Cek_Signal(nama_komponen);

            s += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM, "ac1");
            // sbrs skips the ldi when the bit is set; with Bit_posisi 3, a byte of 0x08 lets power
            // pass and a byte of 0x00 reaches the ldi and cuts it.
            s += code.CrLF + "sbrs ac1," + x.Bit_posisi;
            // Contacts only zero line_energy and never set it, so contacts in series act as an
            // AND: once one clears it, no later contact on the rung restores it.
            s += code.CrLF + "ldi line_energy, 0";

            s += code.CrLF + nama_komponen + ":";
            return s;
        }

        /// <summary>
        /// Input contact: refreshes one bit of the SRAM byte from a physical pin chosen by
        /// Nomor_Komponen and Project.Hardware_Used, stores the byte at PetaMemori.Switch, then
        /// tests bit Bit_posisi as NO does.
        /// </summary>
        public static string INO(Ikomponen ax, string nama_komponen)
        {
            var s = code.CrLF;
            var x = ax as INO;
            
            s += AVR_CODE.Cek_Signal(nama_komponen);

            // ac1 starts as the byte at Alamat_pada_SRAM; the pin code below changes at most one
            // bit, and with a Nomor_Komponen outside 1 to 8, or hardware that matches no branch,
            // the byte passes on as read.
            s += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM, "ac1");

            if (Project.Hardware_Used == Project.PLC_Nano_V5)
            {
                switch (x.Nomor_Komponen)
                {
                    // Each case copies one pin into ac1, inverted: sbis skips the sbr when the pin
                    // reads 1 and sbic skips the cbr when it reads 0, so a low pin sets the bit
                    // and a high pin clears it. The sbr and cbr operands are masks, not bit
                    // numbers: component 1 uses 1 for bit 0, component 3 uses 4 for bit 2.
                    case 1:
                        s += code.CrLF + "sbis pinc,0;";
                        s += code.CrLF + "sbr ac1,1;";
                        s += code.CrLF + "sbic pinc,0;";
                        s += code.CrLF + "cbr ac1,1;";
                        break;
                    case 2:
                        s += code.CrLF + "sbis pinc,1;";
                        s += code.CrLF + "sbr ac1,2;";
                        s += code.CrLF + "sbic pinc,1;";
                        s += code.CrLF + "cbr ac1,2;";
                        break;
                    case 3:
                        s += code.CrLF + "sbis pinc,2;";
                        s += code.CrLF + "sbr ac1,4;";
                        s += code.CrLF + "sbic pinc,2;";
                        s += code.CrLF + "cbr ac1,4;";
                        break;
                    case 4:
                        s += code.CrLF + "sbis pinc,3";
                        s += code.CrLF + "sbr ac1,8";
                        s += code.CrLF + "sbic pinc,3";
                        s += code.CrLF + "cbr ac1,8";
                        break;

                    case 5:
                        // Components 5 to 8 move from port C pins 0 to 3 to port D pins 2 to 5,
                        // while the mask keeps doubling, 16 through 128 for bits 4 through 7.
                        s += code.CrLF + "sbis pind,2;";
                        s += code.CrLF + "sbr ac1,16;";
                        s += code.CrLF + "sbic pind,2;";
                        s += code.CrLF + "cbr ac1,16;";
                        break;

                    case 6:
                        s += code.CrLF + "sbis pind,3;";
                        s += code.CrLF + "sbr ac1,32;";
                        s += code.CrLF + "sbic pind,3;";
                        s += code.CrLF + "cbr ac1,32;";
                        break;

                    case 7:
                        s += code.CrLF + "sbis pind,4;";
                        s += code.CrLF + "sbr ac1,64;";
                        s += code.CrLF + "sbic pind,4;";
                        s += code.CrLF + "cbr ac1,64;";
                        break;

                    case 8:
                        s += code.CrLF + "sbis pind,5;";
                        s += code.CrLF + "sbr ac1,128;";
                        s += code.CrLF + "sbic pind,5;";
                        s += code.CrLF + "cbr ac1,128;";

                        break;
                }
            }
            else if (Project.Hardware_Used == Project.PLC_Mega_V1 || Project.Hardware_Used == Project.PLC_Mega_V2) {
                // The Mega branches emit the same pin mapping as the Nano branch: port C pins 0 to
                // 3 and port D pins 2 to 5.
                switch (x.Nomor_Komponen)
                {
                    case 1:
                        s += code.CrLF + "sbis pinc,0;";
                        s += code.CrLF + "sbr ac1,1;";
                        s += code.CrLF + "sbic pinc,0;";
                        s += code.CrLF + "cbr ac1,1;";
                        break;
                    case 2:
                        s += code.CrLF + "sbis pinc,1;";
                        s += code.CrLF + "sbr ac1,2;";
                        s += code.CrLF + "sbic pinc,1;";
                        s += code.CrLF + "cbr ac1,2;";
                        break;
                    case 3:
                        s += code.CrLF + "sbis pinc,2;";
                        s += code.CrLF + "sbr ac1,4;";
                        s += code.CrLF + "sbic pinc,2;";
                        s += code.CrLF + "cbr ac1,4;";
                        break;
                    case 4:
                        s += code.CrLF + "sbis pinc,3";
                        s += code.CrLF + "sbr ac1,8";
                        s += code.CrLF + "sbic pinc,3";
                        s += code.CrLF + "cbr ac1,8";
                        break;

                    case 5:
                        s += code.CrLF + "sbis pind,2;";
                        s += code.CrLF + "sbr ac1,16;";
                        s += code.CrLF + "sbic pind,2;";
                        s += code.CrLF + "cbr ac1,16;";
                        break;

                    case 6:
                        s += code.CrLF + "sbis pind,3;";
                        s += code.CrLF + "sbr ac1,32;";
                        s += code.CrLF + "sbic pind,3;";
                        s += code.CrLF + "cbr ac1,32;";
                        break;

                    case 7:
                        s += code.CrLF + "sbis pind,4;";
                        s += code.CrLF + "sbr ac1,64;";
                        s += code.CrLF + "sbic pind,4;";
                        s += code.CrLF + "cbr ac1,64;";
                        break;

                    case 8:
                        s += code.CrLF + "sbis pind,5;";
                        s += code.CrLF + "sbr ac1,128;";
                        s += code.CrLF + "sbic pind,5;";
                        s += code.CrLF + "cbr ac1,128;";

                        break;
                }
            }
            else if (Project.Hardware_Used == Project.PLC_Mega_V2 || Project.Hardware_Used == Project.Mega_Slim_V1) {
                // Conditions are tried in order, so PLC_Mega_V2 is taken by the branch above and
                // this branch is reached only for Mega_Slim_V1; its cases match the other two.
                switch (x.Nomor_Komponen)
                {
                    case 1:
                        s += code.CrLF + "sbis pinc,0;";
                        s += code.CrLF + "sbr ac1,1;";
                        s += code.CrLF + "sbic pinc,0;";
                        s += code.CrLF + "cbr ac1,1;";
                        break;
                    case 2:
                        s += code.CrLF + "sbis pinc,1;";
                        s += code.CrLF + "sbr ac1,2;";
                        s += code.CrLF + "sbic pinc,1;";
                        s += code.CrLF + "cbr ac1,2;";
                        break;
                    case 3:
                        s += code.CrLF + "sbis pinc,2;";
                        s += code.CrLF + "sbr ac1,4;";
                        s += code.CrLF + "sbic pinc,2;";
                        s += code.CrLF + "cbr ac1,4;";
                        break;
                    case 4:
                        s += code.CrLF + "sbis pinc,3";
                        s += code.CrLF + "sbr ac1,8";
                        s += code.CrLF + "sbic pinc,3";
                        s += code.CrLF + "cbr ac1,8";
                        break;

                    case 5:
                        s += code.CrLF + "sbis pind,2;";
                        s += code.CrLF + "sbr ac1,16;";
                        s += code.CrLF + "sbic pind,2;";
                        s += code.CrLF + "cbr ac1,16;";
                        break;

                    case 6:
                        s += code.CrLF + "sbis pind,3;";
                        s += code.CrLF + "sbr ac1,32;";
                        s += code.CrLF + "sbic pind,3;";
                        s += code.CrLF + "cbr ac1,32;";
                        break;

                    case 7:
                        s += code.CrLF + "sbis pind,4;";
                        s += code.CrLF + "sbr ac1,64;";
                        s += code.CrLF + "sbic pind,4;";
                        s += code.CrLF + "cbr ac1,64;";
                        break;

                    case 8:
                        s += code.CrLF + "sbis pind,5;";
                        s += code.CrLF + "sbr ac1,128;";
                        s += code.CrLF + "sbic pind,5;";
                        s += code.CrLF + "cbr ac1,128;";

                        break;
                }
            }

            // The refreshed byte is stored at PetaMemori.Switch, and the test below reads ac1
            // itself rather than memory, so the store and the test do not depend on each other.
            s += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Switch, "ac1");
            // sbrs skips the ldi when bit Bit_posisi is 1: for component 2 with Bit_posisi 1, a
            // low pinc,1 sets bit 1 and power passes, while a high one clears it and the ldi cuts
            // power.
            s += code.CrLF + "sbrs ac1," + x.Bit_posisi;
            s += code.CrLF + "ldi line_energy, 0";

            s += code.CrLF + nama_komponen + ":";
            return s;
        }

        /// <summary>
        /// Normally closed contact: sbrc skips the ldi only when the bit is 0, so the rung keeps
        /// power while bit Bit_posisi is clear; with Bit_posisi 3 a byte of 0x08 cuts it and 0x00
        /// lets it pass.
        /// </summary>
        public static string NC(Ikomponen ax, string nama_komponen)
        {
            var s = code.CrLF;
            var x = ax as NC;

            s += AVR_CODE.Cek_Signal(nama_komponen);

            s += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM, "ac1");
            s += code.CrLF + "sbrc ac1," + x.Bit_posisi;
            s += code.CrLF + "ldi line_energy, 0";

            s += code.CrLF + nama_komponen + ":";
            return s;
        }

        /// <summary>
        /// Inverted-test counterpart of INO: the same pin refresh and store at PetaMemori.Switch,
        /// but the rung loses power when the tested bit is 1.
        /// </summary>
        public static string INC(Ikomponen ax, string nama_komponen)
        {
            var s = code.CrLF;
            var x = ax as INC;

            s += AVR_CODE.Cek_Signal(nama_komponen);

            s += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM, "ac1");
            if (Project.Hardware_Used == Project.PLC_Nano_V5)
            {
                switch (x.Nomor_Komponen)
                {
                    case 1:
                        s += code.CrLF + "sbis pinc,0;";
                        s += code.CrLF + "sbr ac1,1;";
                        s += code.CrLF + "sbic pinc,0;";
                        s += code.CrLF + "cbr ac1,1;";
                        break;
                    case 2:
                        s += code.CrLF + "sbis pinc,1;";
                        s += code.CrLF + "sbr ac1,2;";
                        s += code.CrLF + "sbic pinc,1;";
                        s += code.CrLF + "cbr ac1,2;";
                        break;
                    case 3:
                        s += code.CrLF + "sbis pinc,2;";
                        s += code.CrLF + "sbr ac1,4;";
                        s += code.CrLF + "sbic pinc,2;";
                        s += code.CrLF + "cbr ac1,4;";
                        break;
                    case 4:
                        s += code.CrLF + "sbis pinc,3";
                        s += code.CrLF + "sbr ac1,8";
                        s += code.CrLF + "sbic pinc,3";
                        s += code.CrLF + "cbr ac1,8";
                        break;

                    case 5:
                        s += code.CrLF + "sbis pind,2;";
                        s += code.CrLF + "sbr ac1,16;";
                        s += code.CrLF + "sbic pind,2;";
                        s += code.CrLF + "cbr ac1,16;";
                        break;

                    case 6:
                        s += code.CrLF + "sbis pind,3;";
                        s += code.CrLF + "sbr ac1,32;";
                        s += code.CrLF + "sbic pind,3;";
                        s += code.CrLF + "cbr ac1,32;";
                        break;

                    case 7:
                        s += code.CrLF + "sbis pind,4;";
                        s += code.CrLF + "sbr ac1,64;";
                        s += code.CrLF + "sbic pind,4;";
                        s += code.CrLF + "cbr ac1,64;";
                        break;

                    case 8:
                        s += code.CrLF + "sbis pind,5;";
                        s += code.CrLF + "sbr ac1,128;";
                        s += code.CrLF + "sbic pind,5;";
                        s += code.CrLF + "cbr ac1,128;";

                        break;
                }
            }
            else if (Project.Hardware_Used == Project.PLC_Mega_V1)
            {
                // Here PLC_Mega_V1 has a branch of its own, and PLC_Mega_V2 shares the next branch
                // with Mega_Slim_V1; the cases in all three branches emit the same code.
                switch (x.Nomor_Komponen)
                {
                    case 1:
                        s += code.CrLF + "sbis pinc,0;";
                        s += code.CrLF + "sbr ac1,1;";
                        s += code.CrLF + "sbic pinc,0;";
                        s += code.CrLF + "cbr ac1,1;";
                        break;
                    case 2:
                        s += code.CrLF + "sbis pinc,1;";
                        s += code.CrLF + "sbr ac1,2;";
                        s += code.CrLF + "sbic pinc,1;";
                        s += code.CrLF + "cbr ac1,2;";
                        break;
                    case 3:
                        s += code.CrLF + "sbis pinc,2;";
                        s += code.CrLF + "sbr ac1,4;";
                        s += code.CrLF + "sbic pinc,2;";
                        s += code.CrLF + "cbr ac1,4;";
                        break;
                    case 4:
                        s += code.CrLF + "sbis pinc,3";
                        s += code.CrLF + "sbr ac1,8";
                        s += code.CrLF + "sbic pinc,3";
                        s += code.CrLF + "cbr ac1,8";
                        break;

                    case 5:
                        s += code.CrLF + "sbis pind,2;";
                        s += code.CrLF + "sbr ac1,16;";
                        s += code.CrLF + "sbic pind,2;";
                        s += code.CrLF + "cbr ac1,16;";
                        break;

                    case 6:
                        s += code.CrLF + "sbis pind,3;";
                        s += code.CrLF + "sbr ac1,32;";
                        s += code.CrLF + "sbic pind,3;";
                        s += code.CrLF + "cbr ac1,32;";
                        break;

                    case 7:
                        s += code.CrLF + "sbis pind,4;";
                        s += code.CrLF + "sbr ac1,64;";
                        s += code.CrLF + "sbic pind,4;";
                        s += code.CrLF + "cbr ac1,64;";
                        break;

                    case 8:
                        s += code.CrLF + "sbis pind,5;";
                        s += code.CrLF + "sbr ac1,128;";
                        s += code.CrLF + "sbic pind,5;";
                        s += code.CrLF + "cbr ac1,128;";

                        break;
                }
            }
            else if (Project.Hardware_Used == Project.PLC_Mega_V2 || Project.Hardware_Used == Project.Mega_Slim_V1)
            {
                switch (x.Nomor_Komponen)
                {
                    case 1:
                        s += code.CrLF + "sbis pinc,0;";
                        s += code.CrLF + "sbr ac1,1;";
                        s += code.CrLF + "sbic pinc,0;";
                        s += code.CrLF + "cbr ac1,1;";
                        break;
                    case 2:
                        s += code.CrLF + "sbis pinc,1;";
                        s += code.CrLF + "sbr ac1,2;";
                        s += code.CrLF + "sbic pinc,1;";
                        s += code.CrLF + "cbr ac1,2;";
                        break;
                    case 3:
                        s += code.CrLF + "sbis pinc,2;";
                        s += code.CrLF + "sbr ac1,4;";
                        s += code.CrLF + "sbic pinc,2;";
                        s += code.CrLF + "cbr ac1,4;";
                        break;
                    case 4:
                        s += code.CrLF + "sbis pinc,3";
                        s += code.CrLF + "sbr ac1,8";
                        s += code.CrLF + "sbic pinc,3";
                        s += code.CrLF + "cbr ac1,8";
                        break;

                    case 5:
                        s += code.CrLF + "sbis pind,2;";
                        s += code.CrLF + "sbr ac1,16;";
                        s += code.CrLF + "sbic pind,2;";
                        s += code.CrLF + "cbr ac1,16;";
                        break;

                    case 6:
                        s += code.CrLF + "sbis pind,3;";
                        s += code.CrLF + "sbr ac1,32;";
                        s += code.CrLF + "sbic pind,3;";
                        s += code.CrLF + "cbr ac1,32;";
                        break;

                    case 7:
                        s += code.CrLF + "sbis pind,4;";
                        s += code.CrLF + "sbr ac1,64;";
                        s += code.CrLF + "sbic pind,4;";
                        s += code.CrLF + "cbr ac1,64;";
                        break;

                    case 8:
                        s += code.CrLF + "sbis pind,5;";
                        s += code.CrLF + "sbr ac1,128;";
                        s += code.CrLF + "sbic pind,5;";
                        s += code.CrLF + "cbr ac1,128;";

                        break;
                }
            }

            s += code.CrLF + AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Switch, "ac1");
            // sbrc skips the ldi only when the bit is 0: for component 2 with Bit_posisi 1, a high
            // pinc,1 clears bit 1 and power passes, while a low one sets it and cuts power.
            s += code.CrLF + "sbrc ac1," + x.Bit_posisi;
            s += code.CrLF + "ldi line_energy, 0";

            s += code.CrLF + nama_komponen + ":";
            return s;
        }

        /// <summary>
        /// Coil: copies bit 0 of line_energy into bit Bit_posisi of the SRAM byte at
        /// Alamat_pada_SRAM by read-modify-write, which leaves the other bits of the byte as they
        /// were. It emits no Cek_Signal and no label, and it ignores nama_komponen, because it must
        /// also run on an unpowered rung: skipping it then would leave a set bit set.
        /// </summary>
        public static string OUT(Ikomponen ax, string nama_komponen)
        {
            var s = code.CrLF;
            var x = ax as OUT;

            //Baca SRAM

            s += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM, "ac1");

            //Operasi sesuai Logika
            s += code.CrLF + "sbrs line_energy , 0"; //state
            // Only one of cbr and sbr runs: with line_energy bit 0 at 0, sbrs falls through to the
            // cbr and sbrc skips the sbr; with it at 1, the reverse. sbr and cbr take a mask, so
            // Bit_posisi goes through bit_mask_ref_true, and only bit 0 of line_energy is ever
            // tested.
            s += code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(x.Bit_posisi); //N
            s += code.CrLF + "sbrc line_energy , 0"; //state
            s += code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(x.Bit_posisi); //S

            //Tulis SRAM

            s += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM, "ac1");
            return s;
        }

        /// <summary>
        /// Output coil that also drives a pin: it updates the SRAM bit exactly as OUT does, then
        /// copies one bit of ac1 to a port pin chosen by Nomor_Komponen and Project.Hardware_Used.
        /// The pin code tests a fixed bit for each case, not Bit_posisi, and runs after the write,
        /// so the pin follows the stored byte.
        /// </summary>
        public static string IOUT(Ikomponen ax, string nama_komponen)
        {
            var s = code.CrLF;
            var x = ax as IOUT;

            //Baca SRAM

            s += AVR_CODE.Baca_SRAM_menuju_Register(x.Alamat_pada_SRAM, "ac1");

            //Operasi sesuai Logika ke Memori
            s += code.CrLF + "sbrs line_energy , 0"; //state
            s += code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(x.Bit_posisi); //N
            s += code.CrLF + "sbrc line_energy , 0"; //state
            s += code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(x.Bit_posisi); //S

            //Tulis SRAM

            s += AVR_CODE.Tulis_SRAM_memakai_Register(x.Alamat_pada_SRAM, "ac1");

            //Operasi Logika ke Port Arduino

            if (Project.Hardware_Used == Project.PLC_Nano_V5)
            {
                switch (x.Nomor_Komponen)
                {
                    // Each case drives its pin high when the bit is 1 and low when it is 0: sbrc
                    // skips the sbi for a clear bit and sbrs skips the cbi for a set bit. On the
                    // Nano, outputs 1 to 8 take bits 0 to 7 and go to port B pins 5, 4 and 3, port
                    // D pins 6 and 7, then port B pins 0, 1 and 2.
                    case 1:
                        s += code.CrLF + "sbrc ac1,0;";
                        s += code.CrLF + "sbi portb,5;";
                        s += code.CrLF + "sbrs ac1,0;";
                        s += code.CrLF + "cbi portb,5;";
                        break;

                    case 2:
                        s += code.CrLF + "sbrc ac1,1;";
                        s += code.CrLF + "sbi portb,4;";
                        s += code.CrLF + "sbrs ac1,1;";
                        s += code.CrLF + "cbi portb,4;";
                        break;

                    case 3:
                        s += code.CrLF + "sbrc ac1,2;";
                        s += code.CrLF + "sbi portb,3;";
                        s += code.CrLF + "sbrs ac1,2;";
                        s += code.CrLF + "cbi portb,3;";
                        break;

                    case 4:
                        s += code.CrLF + "sbrc ac1,3;";
                        s += code.CrLF + "sbi portd,6;";
                        s += code.CrLF + "sbrs ac1,3;";
                        s += code.CrLF + "cbi portd,6;";
                        break;

                    case 5:
                        s += code.CrLF + "sbrc ac1,4;";
                        s += code.CrLF + "sbi portd,7;";
                        s += code.CrLF + "sbrs ac1,4;";
                        s += code.CrLF + "cbi portd,7;";
                        break;

                    case 6:
                        s += code.CrLF + "sbrc ac1,5;";
                        s += code.CrLF + "sbi portb,0;";
                        s += code.CrLF + "sbrs ac1,5;";
                        s += code.CrLF + "cbi portb,0;";
                        break;

                    case 7:
                        s += code.CrLF + "sbrc ac1,6;";
                        s += code.CrLF + "sbi portb,1;";
                        s += code.CrLF + "sbrs ac1,6;";
                        s += code.CrLF + "cbi portb,1;";
                        break;

                    case 8:
                        s += code.CrLF + "sbrc ac1,7;";
                        s += code.CrLF + "sbi portb,2;";
                        s += code.CrLF + "sbrs ac1,7;";
                        s += code.CrLF + "cbi portb,2;";

                        break;
                }
            }
            else if (Project.Hardware_Used == Project.PLC_Mega_V1 || Project.Hardware_Used == Project.PLC_Mega_V2)
            {
                switch (x.Nomor_Komponen)
                {
                    // The Mega mapping has 16 outputs: 1 to 6 on port A pins 0 to 5, 7 on port B
                    // pin 5 and 8 on port E pin 3, for bits 0 to 7. Outputs 9 to 16 reuse bits 0
                    // to 7 of the byte read from their own Alamat_pada_SRAM and drive port C pins
                    // 0 to 7.
                    case 1:
                        s += code.CrLF + "sbrc ac1,0;";
                        s += code.CrLF + "sbi porta,0;";
                        s += code.CrLF + "sbrs ac1,0;";
                        s += code.CrLF + "cbi porta,0;";
                        break;

                    case 2:
                        s += code.CrLF + "sbrc ac1,1;";
                        s += code.CrLF + "sbi porta,1;";
                        s += code.CrLF + "sbrs ac1,1;";
                        s += code.CrLF + "cbi porta,1;";
                        break;

                    case 3:
                        s += code.CrLF + "sbrc ac1,2;";
                        s += code.CrLF + "sbi porta,2;";
                        s += code.CrLF + "sbrs ac1,2;";
                        s += code.CrLF + "cbi porta,2;";
                        break;

                    case 4:
                        s += code.CrLF + "sbrc ac1,3;";
                        s += code.CrLF + "sbi porta,3;";
                        s += code.CrLF + "sbrs ac1,3;";
                        s += code.CrLF + "cbi porta,3;";
                        break;

                    case 5:
                        s += code.CrLF + "sbrc ac1,4;";
                        s += code.CrLF + "sbi porta,4;";
                        s += code.CrLF + "sbrs ac1,4;";
                        s += code.CrLF + "cbi porta,4;";
                        break;

                    case 6:
                        s += code.CrLF + "sbrc ac1,5;";
                        s += code.CrLF + "sbi porta,5;";
                        s += code.CrLF + "sbrs ac1,5;";
                        s += code.CrLF + "cbi porta,5;";
                        break;

                    case 7:
                        s += code.CrLF + "sbrc ac1,6;";
                        s += code.CrLF + "sbi portb,5;";
                        s += code.CrLF + "sbrs ac1,6;";
                        s += code.CrLF + "cbi portb,5;";
                        break;

                    case 8:
                        s += code.CrLF + "sbrc ac1,7;";
                        s += code.CrLF + "sbi porte,3;";
                        s += code.CrLF + "sbrs ac1,7;";
                        s += code.CrLF + "cbi porte,3;";
                        break;

                    case 9:
                        s += code.CrLF + "sbrc ac1,0;";
                        s += code.CrLF + "sbi portc,0;";
                        s += code.CrLF + "sbrs ac1,0;";
                        s += code.CrLF + "cbi portc,0;";
                        break;

                    case 10:
                        s += code.CrLF + "sbrc ac1,1;";
                        s += code.CrLF + "sbi portc,1;";
                        s += code.CrLF + "sbrs ac1,1;";
                        s += code.CrLF + "cbi portc,1;";
                        break;

                    case 11:
                        s += code.CrLF + "sbrc ac1,2;";
                        s += code.CrLF + "sbi portc,2;";
                        s += code.CrLF + "sbrs ac1,2;";
                        s += code.CrLF + "cbi portc,2;";
                        break;

                    case 12:
                        s += code.CrLF + "sbrc ac1,3;";
                        s += code.CrLF + "sbi portc,3;";
                        s += code.CrLF + "sbrs ac1,3;";
                        s += code.CrLF + "cbi portc,3;";
                        break;

                    case 13:
                        s += code.CrLF + "sbrc ac1,4;";
                        s += code.CrLF + "sbi portc,4;";
                        s += code.CrLF + "sbrs ac1,4;";
                        s += code.CrLF + "cbi portc,4;";
                        break;

                    case 14:
                        s += code.CrLF + "sbrc ac1,5;";
                        s += code.CrLF + "sbi portc,5;";
                        s += code.CrLF + "sbrs ac1,5;";
                        s += code.CrLF + "cbi portc,5;";
                        break;

                    case 15:
                        s += code.CrLF + "sbrc ac1,6;";
                        s += code.CrLF + "sbi portc,6;";
                        s += code.CrLF + "sbrs ac1,6;";
                        s += code.CrLF + "cbi portc,6;";
                        break;

                    case 16:
                        s += code.CrLF + "sbrc ac1,7;";
                        s += code.CrLF + "sbi portc,7;";
                        s += code.CrLF + "sbrs ac1,7;";
                        s += code.CrLF + "cbi portc,7;";

                        break;
                }
            }

            // Mega_Slim_V1, any other hardware with no branch here, and a Nomor_Komponen with no
            // case all get only the SRAM update and no port code.
            return s;
        }

    }
}
