/*
 * Generates AVR assembly text, one string per component, for peripheral blocks: EEPROM reads and
 * writes through called routines, reads and writes of a memory over TWI, flags for analog or
 * DS3231 handling, a PCA9685 setup and PWM write, and a write of seven values to the device with
 * address byte 0xD0. Each method casts the Ikomponen to its own component type and emits
 * Cek_Signal with the component name. It then appends its instructions and ends with a label of
 * that same name, which the emitted branches and jumps use as their exit. The emitted code shares
 * scratch storage: the ax and ac registers, Variable_* and data_module* in SRAM, and status_twi. A
 * later block may therefore overwrite what an earlier one left there. Each TWI transfer follows
 * the order start, address byte, data bytes, stop.
 */
namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Emits a read from EEPROM. ax must be a REEPROM; otherwise the as cast yields null and
        /// the first property access throws NullReferenceException. The block computes two bytes
        /// from sources B and C and leaves them in Variable_1a and Variable_2a. It then calls
        /// Baca_dari_EEPROM with Y pointing at Alamat_pada_SRAM_A.
        /// </summary>
        public static string REEPROM(Ikomponen ax,string nama_komponen)
        {

            string data_hasil = code.CrLF  ;
            REEPROM hasil = ax as REEPROM;

            data_hasil += "; ====== Test REEPROM" + code.CrLF;
            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            if (hasil.Is_Source_B_Konstant)//Jika source B merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_B);
            }
            else //Jika source B bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                // The byte at Alamat_pada_SRAM_B + 1 goes into ax1 and the byte at the address
                // itself into ax2. ax1 is the register that both this path and the constant path
                // feed into the arithmetic below.
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_B + 1, AVR_Reg.ax1);
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_B, AVR_Reg.ax2);
            }

            // lsl doubles ax1 modulo 256 before it is saved. For example, a byte of 5 becomes 10
            // in Variable_1a, and 130 becomes 4 because the top bit is shifted out.
            data_hasil += code.CrLF + "lsl ax1";
            data_hasil += code.CrLF + "sts Variable_1a,ax1";

            if (hasil.Is_Source_C_Konstant)//Jika source C merupakan data konstant dan tidak perlu membaca dari SRAM
            {
               data_hasil+= AVR_CODE.LDI_Short(AVR_Reg.ax3, AVR_Reg.ax4, hasil.Konstanta_C);
            }
            else//Jika source C bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
               data_hasil+= AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C + 1, AVR_Reg.ax3);
               data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C, AVR_Reg.ax4);
            }

            // ax3 is doubled the same way and added to the still doubled ax1, which sts left
            // unchanged. Variable_2a therefore holds 2*B + 2*C modulo 256: bytes 5 and 3 give 16,
            // and bytes 100 and 40 give 200 + 80 - 256 = 24.
            data_hasil += code.CrLF + "lsl ax3";
            data_hasil += code.CrLF + "add ax1,ax3";
            data_hasil += code.CrLF + "sts Variable_2a,ax1";

            // Y carries Alamat_pada_SRAM_A into the EEPROM routine. The address is pasted as
            // decimal text and split into bytes by the assembler's HIGH and LOW functions.
            data_hasil += code.CrLF + "LDI YH, HIGH(" + hasil.Alamat_pada_SRAM_A.ToString() + ")";
            data_hasil += code.CrLF + "LDI YL, LOW(" + hasil.Alamat_pada_SRAM_A.ToString() + ")";
            data_hasil+= code.CrLF + "call Baca_dari_EEPROM";
            // The closing label takes the component name, so each name must be unique and a valid
            // assembler label. Two components with the same name would define the label twice.
            data_hasil+= code.CrLF + nama_komponen + ":";
        
            return data_hasil;
        }

        /// <summary>
        /// Mirrors REEPROM with the roles swapped. ax must be a WEEPROM, sources A and C form the
        /// two computed bytes, and Alamat_pada_SRAM_B goes into Y before Simpan_ke_EEPROM is
        /// called.
        /// </summary>
        public static string WEEPROM(Ikomponen ax, string nama_komponen)
        {

            string data_hasil = code.CrLF;
            WEEPROM hasil = ax as WEEPROM;

            data_hasil += "; ====== Test WEEPROM" + code.CrLF;
            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            if (hasil.Is_Source_A_Konstant)//Jika source A merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_A);
            }
            else //Jika source A bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_A + 1, AVR_Reg.ax1);
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_A, AVR_Reg.ax2);
            }

            // Uses the same arithmetic as the read path. Variable_1a gets 2*A and, after C is
            // added, Variable_2a gets 2*A + 2*C, both modulo 256; bytes 7 and 2 give 14 and 18.
            data_hasil += code.CrLF + "lsl ax1";
            data_hasil += code.CrLF + "sts Variable_1a,ax1";

            if (hasil.Is_Source_C_Konstant)//Jika source C merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax3, AVR_Reg.ax4, hasil.Konstanta_C);
            }
            else//Jika source C bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C + 1, AVR_Reg.ax3);
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C, AVR_Reg.ax4);
            }
            data_hasil += code.CrLF + "lsl ax3";

            data_hasil += code.CrLF + "add ax1,ax3";
            data_hasil += code.CrLF + "sts Variable_2a,ax1";

            // Here the SRAM address in Y comes from source B, while A and C only feed the two
            // computed bytes.
            data_hasil += code.CrLF + "LDI YH, HIGH(" + hasil.Alamat_pada_SRAM_B.ToString() + ")";
            data_hasil += code.CrLF + "LDI YL, LOW(" + hasil.Alamat_pada_SRAM_B.ToString() + ")";
            data_hasil += code.CrLF + "call Simpan_ke_EEPROM";
            data_hasil += code.CrLF + nama_komponen + ":";

            return data_hasil;
        }

        /// <summary>
        /// Emits a TWI read of 2*Konstanta_C bytes from a device into SRAM starting at
        /// Alamat_pada_SRAM_D; ax must be a RFM24C64B. The three constants are doubled at
        /// generation time and staged in data_module1 to data_module3, and the emitted code reads
        /// them back from there. After each checked step, a non-zero status_twi branches to the
        /// name_gagal label. A run without errors jumps over that label to the plain closing label.
        /// </summary>
        public static string RFM24C64B(Ikomponen ax, string nama_komponen)
        {

            string data_hasil = code.CrLF;
            RFM24C64B hasil = ax as RFM24C64B;
            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            // Each constant is doubled in C#, so Konstanta_A = 80 emits 160. The doubled address
            // has bit 0 clear, which the read phase relies on when it increments it. A doubled
            // value above 255 no longer fits the 8-bit ldi operand.
            data_hasil += code.CrLF + "ldi ac1, " + (hasil.Konstanta_A * 2).ToString();
            data_hasil += code.CrLF + "sts data_module1, ac1";
            data_hasil += code.CrLF + "ldi ac1, " + (hasil.Konstanta_B * 2).ToString();
            data_hasil += code.CrLF + "sts data_module2, ac1";
            data_hasil += code.CrLF + "ldi ac1, " + (hasil.Konstanta_C * 2).ToString();
            data_hasil += code.CrLF + "sts data_module3, ac1";
            /* Start */
            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            // This three-line check repeats after each TWI step: status_twi must be 0 for the code
            // to fall through to the next step.
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";

            data_hasil += code.CrLF + "lds ac1, data_module1";
            // data_module1, the doubled Konstanta_A, is sent as the address byte in its write
            // form.
            data_hasil += code.CrLF + "call TWIPUT_MT_SALVEADD";
            
            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";

            // Two bytes follow as the memory location: a fixed 0 and then data_module2. With
            // Konstanta_B = 5 the location bytes are 0 and 10, and the first byte is always 0
            // here.
            data_hasil += code.CrLF + "ldi ac1, 0;";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";


            data_hasil += code.CrLF + "lds ac1, data_module2";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";

            // A second TWISTART follows with no TWISTOP before it, so the location write and the
            // read belong to one transfer.
            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";


            // inc turns the even address into the odd one by setting bit 0, which marks a read in
            // a TWI address byte; 160 becomes 161.
            data_hasil += code.CrLF + "lds ac1, data_module1";
            data_hasil += code.CrLF + "inc ac1";
            data_hasil += code.CrLF + "call TWIPUT_MR_SALVEADD";
            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";

            // Y points at the destination. Each st Y+ below advances it by one, so the bytes land
            // at Alamat_pada_SRAM_D, then +1, +2 and onward.
            data_hasil += code.CrLF + "LDI YH, HIGH(" + hasil.Alamat_pada_SRAM_D.ToString() + ")";
            data_hasil += code.CrLF + "LDI YL, LOW(" + hasil.Alamat_pada_SRAM_D.ToString() + ")";

            // ac3 counts the bytes read, from 1, and ac4 holds 2*Konstanta_C. The loop body runs
            // before the compare, so at least one ACK read always happens.
            data_hasil += code.CrLF + "ldi ac3,1;";
            data_hasil += code.CrLF + "lds ac4, data_module3";
            data_hasil += code.CrLF + nama_komponen + "_Simpan_ke_tujuan:";

            // Every byte except the last is acknowledged so the memory keeps sending. With ac4 = N
            // (N at least 2), N - 1 bytes are read here and the last one after the loop, so
            // Konstanta_C = 3 stores six bytes from Alamat_pada_SRAM_D onward.
            data_hasil += code.CrLF + "   call TWIGETACK_MR";
            data_hasil += code.CrLF + "   st Y+, ac1;";
            data_hasil += code.CrLF + "   inc ac3;";
            data_hasil += code.CrLF + "   cp ac3,ac4;";
            data_hasil += code.CrLF + "   brlo " + nama_komponen + "_Simpan_ke_tujuan";
            // With Konstanta_C = 0, ac4 is 0, yet the body runs once and this NACK read follows,
            // so two bytes are still stored.
            data_hasil += code.CrLF + "   call TWIGETNACK_MR";
            data_hasil += code.CrLF + "   st Y+, ac1;"; 
            data_hasil += code.CrLF + "   call TWISTOP";

            // The loop has no status checks of its own; status_twi is tested again only after
            // TWISTOP.
            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";

            // On success this jump skips the failure code; without it, line_energy would be
            // cleared on every run.
            data_hasil += code.CrLF +" rjmp " + nama_komponen;
            
            data_hasil += code.CrLF + nama_komponen + "_gagal:";
            // Clearing line_energy is the only action on a failure, and both paths then meet at
            // the closing label.
            data_hasil += code.CrLF + "ldi line_energy, 0";
            data_hasil += code.CrLF + nama_komponen + ":";

            return data_hasil;
        }

        /// <summary>
        /// Emits a TWI write of 2*Konstanta_C bytes from SRAM at Alamat_pada_SRAM_D to a device; ax
        /// must be a WFM24C64B. The address, location and count are doubled and staged in
        /// data_module1 to data_module3, as in RFM24C64B. Unlike that method, status_twi is checked
        /// only after the start and once after TWISTOP, so the address and data steps have no
        /// branch of their own.
        /// </summary>
        public static string WFM24C64B(Ikomponen ax, string nama_komponen)
        {

            string data_hasil = code.CrLF;
            WFM24C64B hasil = ax as WFM24C64B;
            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            data_hasil += code.CrLF + "ldi ac1, " + (hasil.Konstanta_A * 2).ToString();
            data_hasil += code.CrLF + "sts data_module1, ac1";
            data_hasil += code.CrLF + "ldi ac1, " + (hasil.Konstanta_B * 2).ToString();
            data_hasil += code.CrLF + "sts data_module2, ac1";
            data_hasil += code.CrLF + "ldi ac1, " + (hasil.Konstanta_C * 2).ToString();
            data_hasil += code.CrLF + "sts data_module3, ac1";
            /* Start */
            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";

            data_hasil += code.CrLF + "lds ac1, data_module1";
            data_hasil += code.CrLF + "call TWIPUT_MT_SALVEADD";

            // The location follows as 0 and then data_module2, so Konstanta_B = 5 sends 0 and 10.
            // The data bytes come right after in the same transfer, without a repeated start.
            data_hasil += code.CrLF + "ldi ac1, 0;";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
  
            data_hasil += code.CrLF + "lds ac1, data_module2";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";

            data_hasil += code.CrLF + "LDI YH, HIGH(" + hasil.Alamat_pada_SRAM_D.ToString() + ")";
            data_hasil += code.CrLF + "LDI YL, LOW(" + hasil.Alamat_pada_SRAM_D.ToString() + ")";

            // Here ac3 starts at 0, so with ac4 = 2*Konstanta_C the loop sends exactly that many
            // bytes: Konstanta_C = 3 sends six bytes, from Alamat_pada_SRAM_D through +5. The
            // compare comes after the body, so ac4 = 0 still sends one byte.
            data_hasil += code.CrLF + "ldi ac3,0;";
            data_hasil += code.CrLF + "lds ac4, data_module3";
            data_hasil += code.CrLF + nama_komponen + "_Tulis_ke_lokasi:";
            // ld Y+ fetches the next SRAM byte and advances Y, so bytes go out in address order.
            data_hasil += code.CrLF + "ld ac1, Y+ ;";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "inc ac3;";
            data_hasil += code.CrLF + "cp ac3,ac4;";
            data_hasil += code.CrLF + "brlo " + nama_komponen + "_Tulis_ke_lokasi";
            data_hasil += code.CrLF + "call TWISTOP";

            data_hasil += code.CrLF + "lds ax1, status_twi";
            data_hasil += code.CrLF + "cpi ax1,0";
            data_hasil += code.CrLF + "brne " + nama_komponen + "_gagal";

            data_hasil += code.CrLF + " rjmp " + nama_komponen;

            data_hasil += code.CrLF + nama_komponen + "_gagal:";
            data_hasil += code.CrLF + "ldi line_energy, 0";
            data_hasil += code.CrLF + nama_komponen + ":";



            return data_hasil;
        }

        /// <summary>
        /// Emits code that stores 0xff in active_analog, followed by the closing label. ax is not
        /// read.
        /// </summary>
        public static string ANALOG(Ikomponen ax, string nama_komponen)
        {
            string data_hasil = code.CrLF;

            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            data_hasil += code.CrLF + "ldi ax1, 0xff";
            data_hasil += code.CrLF + "sts active_analog, ax1";
            data_hasil += code.CrLF + nama_komponen + ":";

            return data_hasil;
        }

        /// <summary>
        /// Emits four TWI transactions to the device at address byte 2*Konstanta_A. Each one sends
        /// start, address, one register index and one value, then stops. In order, the pairs are
        /// register 0 with 0x10, register 1 with a value picked from Source_C, register 0xFE with
        /// Konstanta_B, and register 0 with 0x20. ax must be a SETPCA9685, and none of these
        /// transactions checks status_twi.
        /// </summary>
        public static string SETPCA9685(Ikomponen ax, string nama_komponen)
        {

            string data_hasil = code.CrLF;
            SETPCA9685 hasil = ax as SETPCA9685;

            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            data_hasil += code.CrLF + "ldi ac1, " + (hasil.Konstanta_A * 2).ToString();
            data_hasil += code.CrLF + "sts data_module1, ac1";
            data_hasil += code.CrLF + "ldi ac1, 0x20";
            data_hasil += code.CrLF + "sts data_module2, ac1";
            data_hasil += code.CrLF + "sts data_module3, ac1";

            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "lds ac1, data_module1";
            data_hasil += code.CrLF + "call TWIPUT_MT_SALVEADD";
            data_hasil += code.CrLF + "ldi ac1, 0;";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "ldi ac1, 0x10";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";

            data_hasil += code.CrLF + "call TWISTOP";
            data_hasil += code.CrLF + "nop";

            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "lds ac1, data_module1";
            data_hasil += code.CrLF + "call TWIPUT_MT_SALVEADD";
            data_hasil += code.CrLF + "ldi ac1, 1;";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";

            // Source_C is matched as exact text, so a different spelling or case matches neither
            // branch. In that case no ldi is emitted, and the byte sent is whatever ac1 holds
            // after the previous TWIPUT_MT_DATA_ACK. The two values differ only in bit 4.
            if (hasil.Source_C == "Normal")
            {
                data_hasil += code.CrLF + "ldi ac1, 0B00000100";
            }
            else if (hasil.Source_C == "Terbalik (inverted)")
            {
                data_hasil += code.CrLF + "ldi ac1, 0B00010100";
            }
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";

            data_hasil += code.CrLF + "call TWISTOP";
            data_hasil += code.CrLF + "nop";

            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "lds ac1, data_module1";
            data_hasil += code.CrLF + "call TWIPUT_MT_SALVEADD";
            data_hasil += code.CrLF + "ldi ac1, 0xFE;";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            // Konstanta_B is pasted as decimal text and sent unchanged, not doubled like
            // Konstanta_A, so it must lie in 0..255.
            data_hasil += code.CrLF + "ldi ac1, "+hasil.Konstanta_B.ToString();
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            
            data_hasil += code.CrLF + "call TWISTOP";
            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "lds ac1, data_module1";
            data_hasil += code.CrLF + "call TWIPUT_MT_SALVEADD";
            // Register 0 is written again after the 0xFE pair, now with 0x20 instead of the 0x10
            // sent first. This pair closes the sequence.
            data_hasil += code.CrLF + "ldi ac1, 0;";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "ldi ac1, 0x20";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "call TWISTOP";
            data_hasil += code.CrLF + "nop";
            data_hasil += code.CrLF + nama_komponen + ":";



            return data_hasil;
        }


        /// <summary>
        /// Emits one TWI transaction that sends a register index and four bytes to the device at
        /// address byte 2*Konstanta_A; ax must be a PWM9685. Sources C and D are each split into a
        /// high byte (data_module3, data_module5) and a low byte (data_module4, data_module6). Each
        /// pair comes from a constant or from SRAM.
        /// </summary>
        public static string PWM9685(Ikomponen ax, string nama_komponen)
        {

            string data_hasil = code.CrLF;
            PWM9685 hasil = ax as PWM9685;

            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            data_hasil += code.CrLF + "ldi ac1, " + (hasil.Konstanta_A * 2).ToString();
            data_hasil += code.CrLF + "sts data_module1, ac1";

            if (hasil.Is_Source_C_Konstant)
            {
                // A constant is split by the assembler's LOW and HIGH functions, so Konstanta_C =
                // 1000 (0x03E8) puts 0xE8 in data_module4 and 0x03 in data_module3.
                data_hasil += code.CrLF + "ldi ac1,LOW(" + hasil.Konstanta_C.ToString() + ")";

                data_hasil += code.CrLF + "sts data_module4, ac1";
                data_hasil += code.CrLF + "ldi ac1,HIGH(" + hasil.Konstanta_C.ToString() + ")";
                data_hasil += code.CrLF + "sts data_module3, ac1";
            }
            else
            {
                // Source_C[0] needs a non-empty name. A name starting with 'L' takes its low word:
                // offset 2 the high byte and offset 3 the low byte; otherwise offset 0 supplies the
                // high byte and offset 1 the low byte.
                if(hasil.Source_C[0] == 'L')
                {
                    data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C+2, AVR_Reg.ac1);
                    data_hasil += code.CrLF + "sts data_module3, ac1";
                    data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C+3, AVR_Reg.ac1);
                    data_hasil += code.CrLF + "sts data_module4, ac1";
                }
                else
                {
                    data_hasil += code.CrLF + "ldi ac1,0";
                    data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C, AVR_Reg.ac1);
                    data_hasil += code.CrLF + "sts data_module3, ac1";
                    data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C+1, AVR_Reg.ac1);
                    data_hasil += code.CrLF + "sts data_module4, ac1";
                }
            }
            if (hasil.Is_Source_D_Konstant)
            {
                data_hasil += code.CrLF + "ldi ac1,LOW(" + hasil.Konstanta_D.ToString() + ")";

                data_hasil += code.CrLF + "sts data_module6, ac1";
                data_hasil += code.CrLF + "ldi ac1,HIGH(" + hasil.Konstanta_D.ToString() + ")";
                data_hasil += code.CrLF + "sts data_module5, ac1";
            }
            else
            {
                // Source_D follows the same rule as Source_C and also needs a non-empty name. With
                // 'L', offset 3 gives the low byte and offset 2 the high byte, read in that order;
                // otherwise offset 0 is high and offset 1 is low.
                if (hasil.Source_D[0] == 'L')
                {
                    data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_D+3, AVR_Reg.ac1);
                    data_hasil += code.CrLF + "sts data_module6, ac1";
                    data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_D+2, AVR_Reg.ac1);
                    data_hasil += code.CrLF + "sts data_module5, ac1";
                }
                else
                {
                    data_hasil += code.CrLF + "ldi ac1,0";
                    data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_D, AVR_Reg.ac1);
                    data_hasil += code.CrLF + "sts data_module5, ac1";
                    data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_D+1, AVR_Reg.ac1);
                    data_hasil += code.CrLF + "sts data_module6, ac1";
                }
            }

            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "lds ac1, data_module1";
            data_hasil += code.CrLF + "call TWIPUT_MT_SALVEADD";
            //Kalkulasi LED_ON_L = 4*LED_x+6;
            data_hasil += code.CrLF + "ldi ac1," + (hasil.Konstanta_B * 4 + 6).ToString();
            // The register index sent here is 4*Konstanta_B + 6, so Konstanta_B = 3 gives 18 and 0
            // gives 6. From Konstanta_B = 63 on, the value exceeds 255 and no longer fits the ldi
            // byte.
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            // The bytes go out as C low, C high, D low, D high. Swapping the data_module loads
            // here would swap the bytes the device receives.
            data_hasil += code.CrLF + "lds ac1, data_module4";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "lds ac1, data_module3";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "lds ac1, data_module6";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            data_hasil += code.CrLF + "lds ac1, data_module5";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";

            data_hasil += code.CrLF + "call TWISTOP";
            data_hasil += code.CrLF + "nop";

            data_hasil += code.CrLF + nama_komponen + ":";
            return data_hasil;
        }


        /// <summary>
        /// Emits code that stores 0xff in active_ds3231, followed by the closing label. ax is not
        /// read.
        /// </summary>
        public static string RDS3231(Ikomponen ax, string nama_komponen)
        {
            string data_hasil = code.CrLF;

            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            data_hasil += code.CrLF + "ldi ax1, 0xff";
            data_hasil += code.CrLF + "sts active_ds3231, ax1";
            data_hasil += code.CrLF + nama_komponen + ":";

            return data_hasil;
        }

          /// <summary>
          /// Emits a write of seven values, A to G. Each source is first copied into a pair
          /// Variable_Na and Variable_Nb, either from LDI_Short's two registers or from two SRAM
          /// bytes. One transaction then sends register index 0 and the seven Variable_Na bytes,
          /// each converted by BYTE2BCD; only the a halves reach the device here. ax must be a
          /// WDS3231.
          /// </summary>
          public static string WDS3231(Ikomponen ax,string nama_komponen)
        {

            string data_hasil = code.CrLF;
            WDS3231 hasil = ax as WDS3231;

            data_hasil += AVR_CODE.Cek_Signal(nama_komponen);

            if (hasil.Is_Source_A_Konstant)//Jika source A merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_A);
                data_hasil += code.CrLF + "sts Variable_1a, ax1";
                data_hasil += code.CrLF + "sts Variable_1b, ax2";
            }
            else //Jika source A bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_A + 1, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_1a, ax1";
                // From SRAM, the byte at address + 1 goes to Variable_1a and the byte at the
                // address to Variable_1b. Both pass through ax1, so each must be stored before the
                // next read replaces it.
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_A, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_1b, ax1";
            }

            // Sources B through G repeat this pattern, so the Nth source always ends in the Nth
            // Variable pair.
            if (hasil.Is_Source_B_Konstant)//Jika source B merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_B);
                data_hasil += code.CrLF + "sts Variable_2a, ax1";
                data_hasil += code.CrLF + "sts Variable_2b, ax2";
            }
            else //Jika source B bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_B + 1, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_2a, ax1";
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_B, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_2b, ax1";
            }

            if (hasil.Is_Source_C_Konstant)//Jika source C merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_C);
                data_hasil += code.CrLF + "sts Variable_3a, ax1";
                data_hasil += code.CrLF + "sts Variable_3b, ax2";
            }
            else //Jika source C bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C + 1, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_3a, ax1";
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_C, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_3b, ax1";
            }

            if (hasil.Is_Source_D_Konstant)//Jika source D merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_D);
                data_hasil += code.CrLF + "sts Variable_4a, ax1";
                data_hasil += code.CrLF + "sts Variable_4b, ax2";
            }
            else //Jika source D bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_D + 1, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_4a, ax1";
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_D, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_4b, ax1";
            }

            if (hasil.Is_Source_E_Konstant)//Jika source E merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_E);
                data_hasil += code.CrLF + "sts Variable_5a, ax1";
                data_hasil += code.CrLF + "sts Variable_5b, ax2";
            }
            else //Jika source E bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_E + 1, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_5a, ax1";
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_E, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_5b, ax1";
            }

            if (hasil.Is_Source_F_Konstant)//Jika source F merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_F);
                data_hasil += code.CrLF + "sts Variable_6a, ax1";
                data_hasil += code.CrLF + "sts Variable_6b, ax2";
            }
            else //Jika source F bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_F + 1, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_6a, ax1";
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_F, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_6b, ax1";
            }

            if (hasil.Is_Source_G_Konstant)//Jika source G merupakan data konstant dan tidak perlu membaca dari SRAM
            {
                data_hasil += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, hasil.Konstanta_G);
                data_hasil += code.CrLF + "sts Variable_7a, ax1";
                data_hasil += code.CrLF + "sts Variable_7b, ax2";
            }
            else //Jika source G bukan merupakan data konstant untuk pembacaaan data dari SRAM
            {
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_G + 1, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_7a, ax1";
                data_hasil += AVR_CODE.Baca_SRAM_menuju_Register(hasil.Alamat_pada_SRAM_G, AVR_Reg.ax1);
                data_hasil += code.CrLF + "sts Variable_7b, ax1";
            }
            // None of the steps in this transaction check status_twi.
            data_hasil += code.CrLF + "call TWISTART";

            data_hasil += code.CrLF + "ldi ac1,0xD0";
            data_hasil += code.CrLF + "call TWIPUT_MT_SALVEADD";

            data_hasil += code.CrLF + "ldi ac1,0x00;";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";

            // Each value is loaded into ac1, passed to BYTE2BCD and then sent. The seven bytes
            // follow register index 0 in the order Variable_1a to Variable_7a.
            data_hasil += code.CrLF + "lds ac1, Variable_1a";
            data_hasil += code.CrLF + "call BYTE2BCD";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";

            data_hasil += code.CrLF + "lds ac1, Variable_2a";
            data_hasil += code.CrLF + "call BYTE2BCD";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
        

            data_hasil += code.CrLF + "lds ac1, Variable_3a";
            data_hasil += code.CrLF + "call BYTE2BCD";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
        

            data_hasil += code.CrLF + "lds ac1, Variable_4a";
            data_hasil += code.CrLF + "call BYTE2BCD";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
        

            data_hasil += code.CrLF + "lds ac1, Variable_5a";
            data_hasil += code.CrLF + "call BYTE2BCD";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
        

            data_hasil += code.CrLF + "lds ac1, Variable_6a";
            data_hasil += code.CrLF + "call BYTE2BCD";
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
        

            data_hasil += code.CrLF + "lds ac1, Variable_7a";
            data_hasil += code.CrLF + "call BYTE2BCD";
          
            data_hasil += code.CrLF + "call TWIPUT_MT_DATA_ACK";
            // TWISTOP ends the transaction after the seventh byte.
            data_hasil += code.CrLF + "call TWISTOP";
         
            data_hasil += code.CrLF + nama_komponen + ":";
            return data_hasil;
        }
    }
}
