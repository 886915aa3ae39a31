/*
 * Turns the open ladder project into AVR assembly and drives the compile, upload and close
 * actions, and holds the static project state the user interface binds to. compile_avr checks the
 * ladder first and then builds two line lists: one holds the device include and startup
 * definitions, the other holds the initial rungs, an endless scan loop and the support routines.
 * The two lists are joined and passed to AVR_CODE.compile. compile_modul builds I2C slave firmware
 * in the same way but without ladder code. Test, Upload and Upload_Module run a compile and then
 * set Header_Kesalahan and the fl_kesalahan panel from its result. Every static property raises
 * StaticPropertyChanged only when it is given a different value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using AvalonDock;
using AvalonDock.Layout;
using System.Runtime.CompilerServices;
using OTSMVVM;
using System.IO.Compression;
using System.IO;

namespace JaldeNor
{
    public partial class Project
    {
        /// <summary>
        /// Resets the project to its empty state. Nama becomes "No Project", which is the value
        /// Apakah_kosong tests for. Hardware_Used becomes No_Hardware, which matches none of the
        /// board branches in the compile methods. Both diagrams are set to null, sub-diagrams are
        /// removed, history is restarted and every open document tab is closed.
        /// </summary>
        public static void Close()
        {            
            Nama = "No Project";
            Alamat = String.Empty;
            Hardware_Used = No_Hardware;
            Main_Diagram = null;
            Initial_Diagram = null;
            // Clears the existing collection in place instead of replacing it. Bindings keep the
            // same object and see the change through the collection's own change events, not
            // through StaticPropertyChanged.
            Koleksi_Sub_Diagram.Clear();
            Riwayat_baru();
            // Documents from every pane are first copied into this separate list, so no document
            // is closed while pane.Children is still being enumerated.
            List<LayoutDocument> list = new List<LayoutDocument>();
            foreach (ILayoutDocumentPane pane in Utama.Group_Dokumen.Children)
            {
                foreach (LayoutDocument doc in pane.Children)
                {
                    list.Add(doc);
                }
            }

            foreach (LayoutDocument doc in list)
            {
                doc.Close();
            }
            // Set only after all tabs are closed, so the flag reports empty only once the reset is
            // complete.
            IsEmptyProject = true;
        }

        /// <summary>
        /// Builds the assembly for the whole PLC program and compiles it. Returns 2 when the ladder
        /// check finds errors, in which case nothing is compiled, and otherwise the assembler's exit
        /// code (0 = Hasil.hex written; else the header says "Gagal").
        /// </summary>
        public static async Task<int> compile_avr(string tujuan,int parameter)
        {           
            Nomor_pin_state = -1;
            // The ladder is checked before any assembly is generated. With errors the method
            // returns early and AVR_CODE.compile is never called.
            bool ada_kesalahan = cek_kesalahan();
            // The header is set to the no-error text before the branch. On the success path it
            // keeps that text unless the assembler later fails and it is replaced with "Gagal".
            Header_Kesalahan = Baca_kamus("Tidak_terdapat_kesalahan");
            if (ada_kesalahan)
            {
                // Example: three entries in Daftar_Kesalahan give the dictionary text for
                // "Terdapat", then " (3) ", then the text for "kesalahan".
                Header_Kesalahan = Baca_kamus("Terdapat") + " (" + Daftar_Kesalahan.Count.ToString() + ") " + Baca_kamus("kesalahan");
                WinUtama.fl_kesalahan.IsPinned = true;
                WinUtama.fl_kesalahan.IsOpen = true;
                return 2;
            }

            // datafinal collects the program itself, in run order: initialisation, the scan loop,
            // then routines. data collects the include file and the startup definitions, and it is
            // emitted before datafinal.
            List<string> datafinal = new List<string>();
            List<string> data = new List<string>();

            // The assembly text starts as a single line break, and code.adds appends the two lists
            // to it in turn.
            string kode_asm = code.CrLF;


            #region <--STARTUP CODE-->

            // An MCU value of 128 selects the ATmega128 include and vector table. Any other value,
            // not just 328, falls to the m328P set.
            if (Hardware_Used.MCU == 128)
            {
                data.Add(code.BacaResource("m128def.inc", "AVR"));
                data.Add(STARTUP_AVR.BOOKING_SRAM());
                data.Add(STARTUP_AVR.Global_EQU());

                data.Add(STARTUP_AVR.Definisi_Register());
                data.Add(STARTUP_AVR.Vector128());
                data.Add(STARTUP_AVR.Setting_awal());
            }
            else
            {
                data.Add(code.BacaResource("m328Pdef.inc", "AVR"));
                data.Add(STARTUP_AVR.BOOKING_SRAM());
                data.Add(STARTUP_AVR.Global_EQU());

                data.Add(STARTUP_AVR.Definisi_Register());
                data.Add(STARTUP_AVR.Vector());
                data.Add(STARTUP_AVR.Setting_awal());
            }
            #endregion

            #region <--BAGIAN INISIALISASI-->


            // Stores modbus_slave_add in SRAM at startup. The Modbus routines appended later read
            // the address from there, not from a constant.
            datafinal.Add("ldi ax1," + modbus_slave_add.ToString());
            datafinal.Add("sts Alamat_Slave_Modbus, ax1");

            // Board setup is chosen by comparing Hardware_Used with each known board. Mega_Slim_V1
            // reuses the Mega V2 setup. A board that matches none of these gets no setup code.
            if (Hardware_Used == PLC_Nano_V5)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Nano_v5());
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Mega_v1());
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Mega_v2());
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Mega_v3());
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Mega_v2());
            }
            //setting baudrate

            if (Baudrate == 9600)
            {
                // Loads a fixed divisor for the chosen Baudrate into ac1, which the next step
                // writes to UBRR0L. Only the six listed rates load a value.
                datafinal.Add("ldi ac1, 103");
            }
            else if (Baudrate == 14400)
            {
                datafinal.Add("ldi ac1, 68");
            }
            else if (Baudrate == 19200)
            {
                datafinal.Add("ldi ac1, 51");
            }
            else if (Baudrate == 38400)
            {
                datafinal.Add("ldi ac1, 25");
            }
            else if (Baudrate == 115200)
            {
                datafinal.Add("ldi ac1, 8");
            }
            else if (Baudrate == 57600)
            {
                datafinal.Add("ldi ac1, 16");
            }

            // The same register name is written with out on the ATmega128 and with sts otherwise.
            // out can only reach the low I/O address range, while sts takes a full data-space
            // address.
            if(Hardware_Used.MCU==128)
                datafinal.Add("out UBRR0L, ac1");
            else
                datafinal.Add("sts UBRR0L, ac1");

            if (Hardware_Used.MCU == 128)
            {
                datafinal.Add("cbi porte,2");
            }
            // Both flags are cleared before any initial rung runs. Rungs that use analog or DS3231
            // functions can then set them.
            datafinal.Add("sts active_analog, reg_zero");
            datafinal.Add("sts active_ds3231, reg_zero");
            //code initial
            foreach (Tangga it in Initial_Diagram.Daftar_Tangga)
            {
                // line_energy is reloaded to 1 before every rung, so each rung starts energised no
                // matter how the previous rung ended.
                datafinal.Add("ldi line_energy, 1");
                datafinal.Add(it.Kode());
            }
            // Watchdog setup comes after the initial rungs. The initial diagram therefore runs
            // once before the watchdog settings are applied.
            if(Hardware_Used.MCU==128)
            datafinal.Add(AVR_CODE.WDT_Mega_Seting());
            else
            datafinal.Add(AVR_CODE.WDT_Nano_Seting());
            #endregion
            #region <--SESI SCAN-->

            //reset waktu
            datafinal.Add("sts current_1ms_last, reg_zero");
            // The time bookkeeping is zeroed before sei, so interrupts never see values left over
            // from the initial rungs.
            datafinal.Add("sts bank_timer_1ms, reg_zero");
            datafinal.Add("sts current_10ms, reg_zero");
            datafinal.Add("sts bank_timer_10ms, reg_zero");
            datafinal.Add("sei");
            //program utama dimulai
            datafinal.Add("main:");//program utama
            // The watchdog is reset once at the top of every scan. A scan that takes longer than
            // the watchdog period lets it expire.
            datafinal.Add("wdr");

            // The analog routine is called only for MCU 128 or 328. Any other MCU value adds no
            // analog call.
            if (Hardware_Used.MCU == 128)
            {
                datafinal.Add("call Rutin_Analog128");
            }
            else if(Hardware_Used.MCU==328)
            {
                datafinal.Add("call Rutin_Analog328");
            }

            datafinal.Add("call Rutin_BacaDs3231");

            // A nonzero MB_35_timeout_Status skips the whole Modbus block and jumps straight to
            // modbus_belum_timeout.
            datafinal.Add("lds ax1, MB_35_timeout_Status;");
            datafinal.Add("tst ax1");
            datafinal.Add("brne modbus_belum_timeout");


            // A busy status of 2 calls Cek_modbus_Query. The status is then loaded again, so a
            // change made by the query handler decides whether Kirim_32_byte_Sram runs in the same
            // scan.
            datafinal.Add("lds ax1, MB_busy_Status;");
            datafinal.Add("cpi ax1, 2;");
            datafinal.Add("brne tidak_ada_modbus_query");

            datafinal.Add("call Cek_modbus_Query");
            datafinal.Add("tidak_ada_modbus_query:");

            datafinal.Add("lds ax1, MB_busy_Status;");
            datafinal.Add("cpi ax1, 0;");
            datafinal.Add("brne tidak_perlu_kirim");

            datafinal.Add("call Kirim_32_byte_Sram");
            datafinal.Add("tidak_perlu_kirim:");

            datafinal.Add("modbus_belum_timeout:");

            #region <--PERHITUNGAN WAKTU-->

            //hitung waktu
            datafinal.Add("lds ax1,current_1ms");
            // Computes ax1 = current_1ms − current_1ms_last + bank_timer_1ms in 8-bit arithmetic,
            // so a wrap of the 1 ms counter still yields the right difference. Example: the
            // counter moves from 250 to 5, and 5 − 250 wraps to 11.
            datafinal.Add("lds ax2,current_1ms_last");
            datafinal.Add("sts current_1ms_last, ax1");
            datafinal.Add("lds ax3, bank_timer_1ms");
            datafinal.Add("ldi ax4,0");
            datafinal.Add("sub ax1,ax2");
            datafinal.Add("add ax1,ax3");
            datafinal.Add("cpi ax1,10");
            // Whole 10 ms steps are counted by repeatedly subtracting 10. Example: a difference of
            // 25 plus a carry of 7 gives 32, so ax4 = 3 and Selisih_10ms = 3. The remaining 2 ms
            // is stored back in bank_timer_1ms for the next scan.
            datafinal.Add("brsh sudah_sampai_10ms");
            datafinal.Add("sts Selisih_10ms, reg_zero");
            datafinal.Add("rjmp selesai_ambil_waktu_10ms");
            datafinal.Add("sudah_sampai_10ms:");
            datafinal.Add("inc ax4");
            datafinal.Add("subi ax1,10");
            datafinal.Add("cpi ax1,10");
            datafinal.Add("brsh sudah_sampai_10ms");
            datafinal.Add("sts Selisih_10ms, ax4");
            datafinal.Add("selesai_ambil_waktu_10ms:");
            datafinal.Add("sts bank_timer_1ms, ax1");
            //read soft timer 10ms
            datafinal.Add("lds ax1, current_10ms");
            // The same carry scheme works one level up. current_10ms gains Selisih_10ms, and
            // reaching 100 sets Selisih_1s to 1 and subtracts 100. Example: 98 + 3 = 101 gives
            // Selisih_1s = 1 with 1 left in current_10ms.
            datafinal.Add("lds ax2, Selisih_10ms");
            datafinal.Add("add ax1,ax2;");
            datafinal.Add("cpi ax1,100");
            datafinal.Add("brsh sudah_sampai_1000ms");
            datafinal.Add("sts Selisih_1s, reg_zero");
            datafinal.Add("rjmp selesai_ambil_waktu1s");
            datafinal.Add("sudah_sampai_1000ms:");
            datafinal.Add("subi ax1,100;");
            datafinal.Add("ldi ax2,1");
            datafinal.Add("sts Selisih_1s, ax2");
            datafinal.Add("selesai_ambil_waktu1s:");
            datafinal.Add("sts current_10ms, ax1");
            #endregion
            
            //scan input
            if (Hardware_Used == PLC_Nano_V5)
            {
                datafinal.Add(AVR_CODE.ScanIO_PLC_NANO_V5());
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V1());
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V2());
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                if (Input_Inverted)
                {
                    datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V3());                
                }
                else
                {
                    datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V3_INV());                
                }
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V2());
            }
            //main code
            foreach (Tangga it in Main_Diagram.Daftar_Tangga)
            {
                datafinal.Add("ldi line_energy, 1");
                datafinal.Add(it.Kode());
            }


            //save output
            if (Hardware_Used == PLC_Nano_V5)
            {
                datafinal.Add(AVR_CODE.SaveIO_nano_v5());
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                datafinal.Add(AVR_CODE.SaveIO_mega_v1());
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add(AVR_CODE.SaveIO_mega_v2());
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                datafinal.Add(AVR_CODE.SaveIO_mega_v3());
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add(AVR_CODE.SaveIO_mega_v2());
            }
            
            
            // Closes the scan loop. Everything appended after this line is reached only through
            // call or interrupt vectors, never by falling through.
            datafinal.Add("jmp main");


            #endregion

            #region <--RUTIN EXTERNAL-->
            // The routines the scan loop and rungs call are appended here. PWM frequency, analog,
            // SPI and dot-matrix code differ by MCU, and the rest is shared.
            if (Hardware_Used.MCU == 128)
            {
                datafinal.Add(Rutin_AVR.rutin_PWM_Freq128());
                datafinal.Add(Rutin_AVR.Analog128());
                datafinal.Add(Rutin_AVR.SPI());
            }
            else
            {
                datafinal.Add(Rutin_AVR.rutin_PWM_Freq());
                datafinal.Add(Rutin_AVR.Analog328());
            }
            datafinal.Add(Rutin_AVR.BacaDs3231());
            datafinal.Add(Rutin_AVR.TWI());
            datafinal.Add(Rutin_AVR.rutin_waktu());
            datafinal.Add(Rutin_AVR.komunikasi());
            datafinal.Add(Rutin_AVR.SCALE());
            datafinal.Add(Rutin_AVR.Aritmatika());
            datafinal.Add(Rutin_AVR.PID());
            datafinal.Add(Rutin_AVR.Timer_Counter_SPWM());
            datafinal.Add(Rutin_AVR.Interupsi());
            datafinal.Add(Rutin_AVR.Online());
            datafinal.Add(Rutin_AVR.MODBUS());
            datafinal.Add(Rutin_AVR.EEPROM());
            datafinal.Add(Rutin_AVR.Lain());
            datafinal.Add(Rutin_AVR.CRC());
            if (Hardware_Used.MCU == 128)
            {
                datafinal.Add(Rutin_AVR.DOTMATRIX88());
            }
            #region <--BAGIAN PROJECT  FILE-->
            // The project itself is embedded in the firmware. ToDataString output is compressed,
            // and GetCRC fills the two-byte CRC array passed by ref.
            Byte[] b1 = Zip.CompressStringToByte(ToDataString());
            Byte[] CRC = new byte[2];
            code.GetCRC(b1, ref CRC);
            byte[] gabungan = b1;

            ///////////////// gabung hasil ////////////////

if (CRC.Length > 0)
            {
                // Appends the CRC after the compressed bytes. Example: a 301-byte payload grows to
                // 303 bytes.
                int olength = gabungan.Length;
                Array.Resize(ref gabungan, olength + CRC.Length);
                Array.Copy(CRC, 0, gabungan, olength, CRC.Length);

            }

            // An odd total is padded with one 0x00 byte before ProjectByte receives it. In the
            // example, 303 bytes become 304.
            if (gabungan.Length % 2 != 0)
            {
                int osize = gabungan.Length + 1;
                Array.Resize(ref gabungan, gabungan.Length + 1);
                gabungan[osize - 1] = 0x00;
            }
            datafinal.Add(AVR_CODE.ProjectByte(gabungan));
            #endregion
            #endregion


            #region <--COMPILE CODE-->

            

            // Joins data and then datafinal onto kode_asm, which starts as a line break. The
            // order matters, as noted above.
            code.adds(ref kode_asm, data);
            // kode_asm ends up as the line break, then the data lines, then the datafinal lines.
            code.adds(ref kode_asm, datafinal);
            int hasil_rakit = await AVR_CODE.compile(kode_asm);
            // Any nonzero assembler code replaces the header with "Gagal". The code itself is
            // returned unchanged to the caller.
            if (hasil_rakit != 0) Header_Kesalahan = Baca_kamus("Gagal");
            #endregion
            return hasil_rakit;
        }

        /// <summary>
        /// Builds the firmware for a board used as an I2C slave module at slave_add, instead of the
        /// ladder program. This version has no error check and returns the assembler's exit code.
        /// </summary>
        public static async Task<int> compile_modul(byte slave_add)
        {
            List<string> datafinal = new List<string>();
            // Unlike compile_avr, everything here goes into one list, with the include and startup
            // definitions first. No ladder check runs and no project bytes are embedded.
            string kode_asm = code.CrLF;
            if (Hardware_Used.MCU == 128)
            {
                datafinal.Add(code.BacaResource("m128def.inc", "AVR"));
                datafinal.Add(code_modul.Global_EQU());
                datafinal.Add(code_modul.BOOKING_SRAM());
                datafinal.Add(STARTUP_AVR.Definisi_Register());
                datafinal.Add(code_modul.Vector128());
                datafinal.Add(code_modul.Setting_awal());
            }
            else
            {
                datafinal.Add(code.BacaResource("m328Pdef.inc", "AVR"));
                datafinal.Add(code_modul.Global_EQU());
                datafinal.Add(code_modul.BOOKING_SRAM());
                datafinal.Add(STARTUP_AVR.Definisi_Register());
                datafinal.Add(code_modul.Vector328());
                datafinal.Add(code_modul.Setting_awal());
            }
            // SLAVE_ADRS is defined after the startup definitions and before the board setup code
            // that follows.
            datafinal.Add(".equ SLAVE_ADRS = " + slave_add.ToString());
            if (Hardware_Used == PLC_Nano_V5)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Nano_v5());
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Mega_v1());
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Mega_v2());
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Mega_v3());
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add(AVR_CODE.Setup_PLC_Mega_v2());
            }
            // Uses the module's own watchdog settings, not the ones used by compile_avr.
            if(Hardware_Used.MCU==128)
            datafinal.Add(code_modul.WDT_Mega_Seting());
            else
            datafinal.Add(code_modul.WDT_Nano_Seting());
            //add. buffer code
            if (Hardware_Used == PLC_Nano_V5)
            {
                // Sets the output buffer count for I2C: 7 on the Nano V5 (main_code_nano_V5) and 8
                // on the Mega boards (main_code_mega). A board not listed here adds no load before
                // the store.
                datafinal.Add("ldi ac1, 7");
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                datafinal.Add("ldi ac1, 8");
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add("ldi ac1, 8");
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                datafinal.Add("ldi ac1, 8");
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add("ldi ac1, 8");
            }
            datafinal.Add("sts i2c_buffer_out_cnt, ac1");


            datafinal.Add("sei");

            //program utama dimulai
            datafinal.Add("main:");//program utama
            datafinal.Add("wdr");
            // One analog routine name is called here for both MCU types. Which routine is linked
            // depends on rutin_modul328 or rutin_modul128 appended at the end.
            datafinal.Add("call Rutin_Analog");
            #region <--TIMER-->
            datafinal.Add(code_modul.Baca_selisish_waktu());
            
            #endregion
            if (Hardware_Used == PLC_Nano_V5)
            {
                //scan input
                datafinal.Add(AVR_CODE.ScanIO_PLC_NANO_V5());
                // Fills the I2C data bytes from the fresh input scan. On the Nano the switch byte
                // goes to data_module1 and the ADC6 and ADC7 low and high bytes go to data_module2
                // to 5, which is five bytes.
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch, "ac1"));
                datafinal.Add("sts data_module1, ac1");//address 1
                datafinal.Add("lds ac1, ADC6_NilaiL");
                datafinal.Add("sts data_module2, ac1");//address 2
                datafinal.Add("lds ac1, ADC6_NilaiH");
                datafinal.Add("sts data_module3, ac1");//address 3
                datafinal.Add("lds ac1, ADC7_NilaiL");
                datafinal.Add("sts data_module4, ac1");//address 4
                datafinal.Add("lds ac1, ADC7_NilaiH");
                datafinal.Add("sts data_module5, ac1");//address 5
                
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                // The Mega boards have two switch bytes, so these fill data_module1 and 2 and the
                // four ADC bytes move to data_module3 to 6, which is six bytes.
                datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V1());
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch, "ac1"));
                datafinal.Add("sts data_module1, ac1");//address 1
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch + 1, "ac1"));
                datafinal.Add("sts data_module2, ac1");//address 2
                datafinal.Add("lds ac1, ADC6_NilaiL");
                datafinal.Add("sts data_module3, ac1");//address 3
                datafinal.Add("lds ac1, ADC6_NilaiH");
                datafinal.Add("sts data_module4, ac1");//address 4
                datafinal.Add("lds ac1, ADC7_NilaiL");
                datafinal.Add("sts data_module5, ac1");//address 5
                datafinal.Add("lds ac1, ADC7_NilaiH");
                datafinal.Add("sts data_module6, ac1");//address 6
                
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V2());
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch, "ac1"));
                datafinal.Add("sts data_module1, ac1");//address 1
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch + 1, "ac1"));
                datafinal.Add("sts data_module2, ac1");//address 2
                datafinal.Add("lds ac1, ADC6_NilaiL");
                datafinal.Add("sts data_module3, ac1");//address 3
                datafinal.Add("lds ac1, ADC6_NilaiH");
                datafinal.Add("sts data_module4, ac1");//address 4
                datafinal.Add("lds ac1, ADC7_NilaiL");
                datafinal.Add("sts data_module5, ac1");//address 5
                datafinal.Add("lds ac1, ADC7_NilaiH");
                datafinal.Add("sts data_module6, ac1");//address 6
                
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                if (Input_Inverted)
                {
                    datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V3());                
                }
                else
                {
                    datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V3_INV());                
                }                
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch, "ac1"));
                datafinal.Add("sts data_module1, ac1");//address 1
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch + 1, "ac1"));
                datafinal.Add("sts data_module2, ac1");//address 2
                datafinal.Add("lds ac1, ADC6_NilaiL");
                datafinal.Add("sts data_module3, ac1");//address 3
                datafinal.Add("lds ac1, ADC6_NilaiH");
                datafinal.Add("sts data_module4, ac1");//address 4
                datafinal.Add("lds ac1, ADC7_NilaiL");
                datafinal.Add("sts data_module5, ac1");//address 5
                datafinal.Add("lds ac1, ADC7_NilaiH");
                datafinal.Add("sts data_module6, ac1");//address 6
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add(AVR_CODE.ScanIO_PLC_MEGA_V2());
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch, "ac1"));
                datafinal.Add("sts data_module1, ac1");//address 1
                datafinal.Add(AVR_CODE.Baca_SRAM_menuju_Register(PetaMemori.Switch + 1, "ac1"));
                datafinal.Add("sts data_module2, ac1");//address 2
                datafinal.Add("lds ac1, ADC6_NilaiL");
                datafinal.Add("sts data_module3, ac1");//address 3
                datafinal.Add("lds ac1, ADC6_NilaiH");
                datafinal.Add("sts data_module4, ac1");//address 4
                datafinal.Add("lds ac1, ADC7_NilaiL");
                datafinal.Add("sts data_module5, ac1");//address 5
                datafinal.Add("lds ac1, ADC7_NilaiH");
                datafinal.Add("sts data_module6, ac1");//address 6
            }
            //main code
            if (Hardware_Used == PLC_Nano_V5)
            {
                datafinal.Add(code_modul.main_code_nano_V5());
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                datafinal.Add(code_modul.main_code_mega());                
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add(code_modul.main_code_mega());                
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                datafinal.Add(code_modul.main_code_mega());                
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add(code_modul.main_code_mega());                
            }
            //save output
            if (Hardware_Used == PLC_Nano_V5)
            {
                // data_module1, and on the Mega boards also data_module2, is read back into the
                // relay byte or bytes just before the board's save routine. The relay state is
                // whatever those bytes hold once the main code has run.
                datafinal.Add("lds ac1, data_module1");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay, "ac1"));
                datafinal.Add(AVR_CODE.SaveIO_nano_v5());
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                datafinal.Add("lds ac1, data_module1");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay, "ac1"));
                datafinal.Add("lds ac1, data_module2");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay + 1, "ac1"));
                datafinal.Add(AVR_CODE.SaveIO_mega_v1());
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add("lds ac1, data_module1");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay, "ac1"));
                datafinal.Add("lds ac1, data_module2");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay + 1, "ac1"));
                datafinal.Add(AVR_CODE.SaveIO_mega_v2());
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                datafinal.Add("lds ac1, data_module1");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay, "ac1"));
                datafinal.Add("lds ac1, data_module2");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay + 1, "ac1"));
                datafinal.Add(AVR_CODE.SaveIO_mega_v3());
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add("lds ac1, data_module1");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay, "ac1"));
                datafinal.Add("lds ac1, data_module2");
                datafinal.Add(AVR_CODE.Tulis_SRAM_memakai_Register(PetaMemori.Relay + 1, "ac1"));
                datafinal.Add(AVR_CODE.SaveIO_mega_v2());
            }

            // Closes the module scan loop. The routine block appended below is reached only by
            // calls.
            datafinal.Add("jmp main");
            //isi rutin
            if (Hardware_Used == PLC_Nano_V5)
            {
                datafinal.Add(code_modul.rutin_modul328());
            }
            else if (Hardware_Used == PLC_Mega_V1)
            {
                datafinal.Add(code_modul.rutin_modul128());
            }
            else if (Hardware_Used == PLC_Mega_V2)
            {
                datafinal.Add(code_modul.rutin_modul128());
            }
            else if (Hardware_Used == PLC_Mega_V3)
            {
                datafinal.Add(code_modul.rutin_modul128());
            }
            else if (Hardware_Used == Mega_Slim_V1)
            {
                datafinal.Add(code_modul.rutin_modul128());
            }
            #region <--COMPILE CODE-->
            
            code.adds(ref kode_asm, datafinal);
            #endregion
            // Uses the module variant of the assembler call, and its result is returned directly.
            return await AVR_CODE.compile_module(kode_asm);
        }

        /// <summary>
        /// Runs a compile only, with no upload, and shows the outcome in the error panel.
        /// </summary>
        public static async Task Test()
        {
            // compile_avr has already set the header (the error count on 2, "Gagal" when the
            // assembler failed). The header is set again here only when the error list is not empty.
            if (await compile_avr("PLC",0) != 0)
            {
                if (Daftar_Kesalahan.Count != 0)
                {
                    Header_Kesalahan = Baca_kamus("Terdapat") + " (" + Daftar_Kesalahan.Count.ToString() + ") " + Baca_kamus("kesalahan");
                }
                WinUtama.fl_kesalahan.IsPinned = true;
                WinUtama.fl_kesalahan.IsOpen = true;
            }
            else
            {
                Header_Kesalahan = Baca_kamus("Tidak_terdapat_kesalahan");
                // On success the panel is opened but not pinned. On failure it is both opened and
                // pinned.
                WinUtama.fl_kesalahan.IsPinned = false;
                WinUtama.fl_kesalahan.IsOpen = true; 
            }
        }

        /// <summary>
        /// Compiles and then uploads. When the compile fails (2 or the assembler's code), the upload
        /// is not attempted, so an old Hasil.hex is never sent.
        /// </summary>
        public static async Task Upload()            
        {               
            // A nonzero result covers both the ladder-check return of 2 and an assembler failure,
            // and either one stops here before AVR_CODE.upload.
            int hasil = await compile_avr("PLC", 0);
            if (hasil != 0)
            {
                if (Daftar_Kesalahan.Count != 0)
                {
                    // The error count text is set again only when the error list has entries.
                    // Otherwise the header keeps what compile_avr set, such as "Gagal".
                    Header_Kesalahan = Baca_kamus("Terdapat") + " (" + Daftar_Kesalahan.Count.ToString() + ") " + Baca_kamus("kesalahan");
                }
                WinUtama.fl_kesalahan.IsPinned = true;
                WinUtama.fl_kesalahan.IsOpen = true;
                return;
            }
            
            // Reached only after a compile returned 0.
            hasil = await AVR_CODE.upload();
            if (hasil != 0)
            {
                Header_Kesalahan = Baca_kamus("Upload_Gagal");

                WinUtama.fl_kesalahan.IsPinned = true;
                WinUtama.fl_kesalahan.IsOpen = true;
                try
                {
                    // After a failed upload the port is closed and any exception is swallowed,
                    // because the port may not be open.
                    SIM.SERIALPORT.Close();
                }
                catch { }
            }
            else
            {
                Header_Kesalahan = Baca_kamus("Upload_Berhasil");
                WinUtama.fl_kesalahan.IsPinned = false;
                WinUtama.fl_kesalahan.IsOpen = true;
                try
                {
                    // On success, RTS is raised while the board's port opens and lowered before it
                    // closes again. Errors here are ignored, so they cannot turn a successful upload
                    // into a failure.
                    SIM.SERIALPORT.PortName = COMPort_String;
                    SIM.SERIALPORT.RtsEnable = true;
                    SIM.SERIALPORT.Open();
                    SIM.SERIALPORT.RtsEnable = false;
                    SIM.SERIALPORT.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Same flow as Upload, but for the I2C module firmware at TWI_SLAVE. A failed compile
        /// (the assembler's non-zero code) shows the "Gagal" text instead of an error count.
        /// </summary>
        public static async Task Upload_Module()
        {
            // compile_modul has no ladder check, so a nonzero value here always comes from the
            // assembler.
            int hasil = await compile_modul(TWI_SLAVE);
            if (hasil != 0)
            {
                Header_Kesalahan = Baca_kamus("Gagal");
                WinUtama.fl_kesalahan.IsPinned = true;
                WinUtama.fl_kesalahan.IsOpen = true;                        
                return;
            }
            
            // Reached only when the module compile returned 0.
            hasil = await AVR_CODE.upload_modul();
            if (hasil != 0)
            {
                Header_Kesalahan = Baca_kamus("Upload_Gagal");
                WinUtama.fl_kesalahan.IsPinned = true;
                WinUtama.fl_kesalahan.IsOpen = true;
                try
                {
                    // Same cleanup as in Upload: the port is closed and any exception is ignored.
                    SIM.SERIALPORT.Close();
                }
                catch { }
            }
            else
            {
                Header_Kesalahan = Baca_kamus("Upload_Berhasil");
                WinUtama.fl_kesalahan.IsPinned = false;
                WinUtama.fl_kesalahan.IsOpen = true;                
                try
                {
                    // Same port pulse as in Upload: RTS is high while the port opens and is
                    // dropped before it closes. Errors are ignored.
                    SIM.SERIALPORT.PortName = COMPort_String;
                    SIM.SERIALPORT.RtsEnable = true;
                    SIM.SERIALPORT.Open();
                    SIM.SERIALPORT.RtsEnable = false;
                    SIM.SERIALPORT.Close();
                }
                catch { }
            }
        }

        public static async Task Download()
        {
            // Loads the project from the connected hardware by delegating to OpenFromHardware.
            await OpenFromHardware();
        }

        /// <summary>
        /// Returns true when Nama is null or still "No Project", the value Close sets. Any other
        /// name counts as an open project.
        /// </summary>
        public static bool Apakah_kosong()
        {
            if (Nama == "No Project" || Nama == null)
                return true;
            else
                return false;

        }

        #region Inisiasi Property

        #region <-- Koleksi list OneShoot -->

        /// <summary>
        /// Like every property below, the setter stores the value and raises StaticPropertyChanged
        /// only when the new value differs. For reference types such as lists and tables, replacing
        /// the object raises the event, but changing its contents does not.
        /// </summary>
        public static List<IOneState> List_of_OneShoot
        {
            get { return _List_of_OneShoot; }
            set
            {
                if (_List_of_OneShoot != value)
                {
                    _List_of_OneShoot = value;
                    NotifyStaticPropertyChanged("List_of_OneShoot");
                }
            }
        }

        /// <summary>
        /// The SPWM, timer and counter lists are held as DataTable objects rather than typed lists.
        /// The change rule is the same: only a different table object raises StaticPropertyChanged.
        /// </summary>
        public static DataTable List_of_SPWM
        {
            get { return _List_of_SPWM; }
            set
            {
                if (_List_of_SPWM != value)
                {
                    _List_of_SPWM = value;
                    NotifyStaticPropertyChanged("List_of_SPWM");
                }
            }
        }

        public static DataTable List_of_Timer
        {
            get { return _List_of_Timer; }
            set
            {
                if (_List_of_Timer != value)
                {
                    _List_of_Timer = value;
                    NotifyStaticPropertyChanged("List_of_Timer");
                }
            }
        }

        public static DataTable List_of_Counter
        {
            get { return _List_of_Counter; }
            set
            {
                if (_List_of_Counter != value)
                {
                    _List_of_Counter = value;
                    NotifyStaticPropertyChanged("List_of_Counter");
                }
            }
        }



        #endregion

        #region Koleksi_Sub_Diagram SAM

        /// <summary>
        /// compile_avr emits the rungs of this diagram once, before the scan loop begins. Close
        /// sets it to null.
        /// </summary>
        public static Diagram_Tangga Initial_Diagram
        {
            get { return _Initial; }
            set
            {
                if (_Initial != value)
                {
                    _Initial = value;
                    NotifyStaticPropertyChanged("Initial_Diagram");
                }
            }
        }

        /// <summary>
        /// compile_avr emits the rungs of this diagram inside the scan loop, so they run on every
        /// scan.
        /// </summary>
        public static Diagram_Tangga Main_Diagram
        {
            get { return _Main_Diagram; }
            set
            {
                if (_Main_Diagram != value)
                {
                    _Main_Diagram = value;
                    NotifyStaticPropertyChanged("Main_Diagram");
                }
            }
        }

        /// <summary>
        /// Close empties this collection with Clear rather than assigning a new one.
        /// </summary>
        public static ObservableCollection<Diagram_Tangga> Koleksi_Sub_Diagram
        {
            get { return _Koleksi_Sub_Diagram; }
            set
            {
                if (_Koleksi_Sub_Diagram != value)
                {
                    _Koleksi_Sub_Diagram = value;
                    NotifyStaticPropertyChanged("Koleksi_Sub_Diagram");
                }
            }
        }

        #endregion

        #region <-- Koleksi Hardware -->

        public static ObservableCollection<Hardware> Koleksi_Hardware
        {
            get { return _Koleksi_Hardware; }
            set
            {
                if (_Koleksi_Hardware != value)
                {
                    _Koleksi_Hardware = value;
                    NotifyStaticPropertyChanged("Koleksi_Hardware");
                }
            }
        }

        #endregion

        #region <-- Transfer Data Time -->

        public static ObservableCollection<int> TransferTimeValue
        {
            get { return _TransferTimeValue; }
            set
            {
                if (_TransferTimeValue != value)
                {
                    _TransferTimeValue = value;                    
                    NotifyStaticPropertyChanged("TransferTimeValue");                    
                }
            }
        }

        /// <summary>
        /// A plain int. Setting the same number again raises no event.
        /// </summary>
        public static int TransferTime
        {
            get { return _TransferTime; }
            set
            {
                if (_TransferTime != value)
                {
                    _TransferTime = value;
                    NotifyStaticPropertyChanged("TransferTime");
                }
            }
        }

        #endregion

        #region <-- Scan Time -->

        public static ObservableCollection<int> ScanTimeValue
        {
            get { return _ScanTimeValue; }
            set
            {
                if (_ScanTimeValue != value)
                {
                    _ScanTimeValue = value;                    
                    NotifyStaticPropertyChanged("ScanTimeValue");                    
                }
            }
        }

        public static int Scantime_min
        {
            get { return _scantime_min; }
            set
            {
                if (_scantime_min != value)
                {
                    _scantime_min = value;
                    NotifyStaticPropertyChanged("Scantime_min");
                }
            }
        }

        #endregion

        #region <-- Misc -->

        /// <summary>
        /// Close sets this to "No Project", and Apakah_kosong treats that value or null as an empty
        /// project.
        /// </summary>
        public static string Nama
        {
            get { return _nama; }
            set
            {
                if (_nama != value)
                {
                    _nama = value;
                    NotifyStaticPropertyChanged("Nama");
                }
            }
        }

        public static string out_code
        {
            get { return _out_code; }
            set
            {
                if (_out_code != value)
                {
                    _out_code = value;
                    NotifyStaticPropertyChanged("out_code");
                }
            }
        }

        public static string Path
        {
            get { return _path; }
            set
            {
                if (_path != value)
                {
                    _path = value;
                    NotifyStaticPropertyChanged("Path");
                }
            }
        }

        /// <summary>
        /// String comparison is by value, so assigning an equal string raises no event.
        /// </summary>
        public static string Sandi
        {
            get { return _sandi; }
            set
            {
                if (_sandi != value)
                {
                    _sandi = value;
                    NotifyStaticPropertyChanged("Sandi");
                }
            }
        }

        #endregion


        #endregion

        #region Property part 2

        /// <summary>
        /// A static event with this name and EventHandler&lt;PropertyChangedEventArgs&gt; lets WPF
        /// bindings track the static properties of this class.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        /// <summary>
        /// The sender is null because the properties are static. Each setter passes its name
        /// explicitly, and CallerMemberName supplies the name only when none is given.
        /// </summary>
        private static void NotifyStaticPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (StaticPropertyChanged != null)
            {
                StaticPropertyChanged(null, new PropertyChangedEventArgs(propertyName));
            }
        }





        #endregion

        #region Hardware aktif
        /// <summary>
        /// The compile methods choose board-specific code by comparing this value with PLC_Nano_V5,
        /// PLC_Mega_V1, PLC_Mega_V2, PLC_Mega_V3 and Mega_Slim_V1, and they read its MCU value for
        /// chip-level choices.
        /// </summary>
        public static Hardware Hardware_Used
        {
            get { return _Hardware_Used; }
            set
            {
                if (_Hardware_Used != value)
                {
                    _Hardware_Used = value;
                    NotifyStaticPropertyChanged("Hardware_Used");
                }
            }
        }
        #endregion

        #region Save Edit
        public static Ikomponen KomponenEdit
        {
            get { return _KomponenEdit; }
            set
            {
                if (_KomponenEdit != value)
                {
                    _KomponenEdit = value;
                    NotifyStaticPropertyChanged("KomponenEdit");
                }
            }
        }
        #endregion

        #region <--pesan-->
        public static string Pesan
        {
            get { return _pesan; }
            set
            {
                if (_pesan != value)
                {
                    _pesan = value;
                    NotifyStaticPropertyChanged("Pesan");
                }
            }
        }
        #endregion

        #region <--pesan output-->
        /// <summary>
        /// Messages are kept newest first, because add_output_text inserts new entries at index 0.
        /// </summary>
        public static ObservableCollection<string> Output_text
        {
            get { return _Output_text; }
            set
            {
                if (_Output_text != value)
                {
                    _Output_text = value;
                    NotifyStaticPropertyChanged("Output_text");
                }
            }
        }
        //daftar kesalahan
        public static ObservableCollection<TitikKesalahan> Daftar_Kesalahan
        {
            // compile_avr, Test and Upload use the count of this list in the error header text.
            get { return _Daftar_Kesalahan; }
            set
            {
                if (_Daftar_Kesalahan != value)
                {
                    _Daftar_Kesalahan = value;
                    NotifyStaticPropertyChanged("Daftar_Kesalahan");
                }
            }
        }


        /// <summary>
        /// With teruskan false the list is cleared first, so isi becomes the only message. With
        /// teruskan true isi goes to the front. Example: with ["b", "a"], adding "c" with teruskan
        /// true gives ["c", "b", "a"].
        /// </summary>
        public static void add_output_text(string isi, bool teruskan)
        {
            if (!teruskan)
                Output_text.Clear();
            if (Output_text.Count == 0)
            {                
                Output_text.Add(isi);                
                return;
            }
            Output_text.Insert(0, isi);
}
        #endregion
    }
}
