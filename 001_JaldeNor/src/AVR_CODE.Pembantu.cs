/*
 * Turns editor output into AVR assembler text and drives the external build and flash tools. The
 * compile methods write the generated source to disk, run the assembler bundled beside the
 * executable, and delete the source afterwards. The upload methods then pass the hex file to
 * avrdude on the project's COM port. Both paths run their tool through RunProcessAsync, which
 * yields the tool's exit code. The remaining helpers return short instruction snippets, each
 * starting with code.CrLF, so callers can append them one after another into a program, including
 * the diagram data table and the TWI routine for the DAC.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;


namespace JaldeNor
{
    public static partial class AVR_CODE
    {


        /// <summary>
        /// Starts an external tool with no window and with stdout and stderr redirected, and
        /// returns its exit code. The using block disposes the Process once the inner overload's
        /// task has been awaited.
        /// </summary>
        public static async Task<int> RunProcessAsync(string fileName, string args)
        {
            using (var process = new Process
            {
                StartInfo =
                {
                  FileName = fileName,
                  Arguments = args,
                  UseShellExecute = false,
                  CreateNoWindow = true,
                  RedirectStandardOutput = true,
                  RedirectStandardError = true
                },
                EnableRaisingEvents = true
            })
            {

                return await RunProcessAsync(process).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Runs the configured process to completion and hands back its exit code as a task.
        /// WaitForExit blocks the calling thread until the tool ends, so the task is already
        /// completed when it is returned.
        /// </summary>
        private static Task<int> RunProcessAsync(Process process)
        {
            var tcs = new TaskCompletionSource<int>();
            process.Start();
            // The redirected output is drained, so a tool that writes more than the pipe holds
            // (avrdude -v, a long error list) cannot block before it exits.
            process.BeginOutputReadLine();
            // Both BeginOutputReadLine and BeginErrorReadLine require the matching Redirect flags
            // set by the caller; Start must run before either of them.
            process.BeginErrorReadLine();
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(15000);
                return;
            });

            process.WaitForExit();
            // The result is the raw exit code, which both compile methods and both upload methods
            // pass straight back to their callers.
            tcs.SetResult(process.ExitCode);

            Task.Delay(100);

            // Any exception from Kill is swallowed, so a process that has already exited does not
            // make the call fail.
            try { process.Kill(); }
            catch { }

            return tcs.Task;

        }

        /// <summary>
        /// Assembles the main program: it writes content to Sumber.bin and runs AV.bin with
        /// Intel-hex output to Hasil.hex, which upload later flashes. The source file is deleted
        /// whatever the exit code, while the hex file is left in place.
        /// </summary>
        public async static Task<int> compile(string content)
        {
            // The assembler ships next to the executable. The source and hex files go under
            // alamat_data\Obvovia.
            string file_AV = System.AppDomain.CurrentDomain.BaseDirectory + "\\AV.bin";

            string file_name_ASM = code.alamat_data + "\\Obvovia\\Sumber.bin";
            string file_name_SW = code.alamat_data + "\\Obvovia\\Hasil.hex";

            FileInfo fileInfo = new FileInfo(file_name_ASM);
            fileInfo.Directory.Create(); // If the directory already exists, this method does nothing.
            System.IO.File.WriteAllText(fileInfo.FullName, content);

            // Both paths are quoted, so a data folder whose name contains spaces still reaches the
            // assembler as single arguments.
            string arg = "-fI -o \"" + file_name_SW + "\" \"" + file_name_ASM + "\"";
            var hasil = await RunProcessAsync(file_AV, arg);
            code.TryToDelete(file_name_ASM);
            return hasil;
        }


        /// <summary>
        /// Same flow as compile, but it uses SumberModul.bin and HasilModul.hex, so building a
        /// module never overwrites the main program's hex that upload reads.
        /// </summary>
        public async static Task<int> compile_module(string content)
        {
            string file_AV = System.AppDomain.CurrentDomain.BaseDirectory + "\\AV.bin";

            string file_name_ASM = code.alamat_data + "\\Obvovia\\SumberModul.bin";
            string file_name_SW = code.alamat_data + "\\Obvovia\\HasilModul.hex";

            FileInfo fileInfo = new FileInfo(file_name_ASM);
            fileInfo.Directory.Create(); // If the directory already exists, this method does nothing.
            System.IO.File.WriteAllText(fileInfo.FullName, content);

            string arg = "-fI -o \"" + file_name_SW + "\" \"" + file_name_ASM + "\"";
            var hasil = await RunProcessAsync(file_AV, arg);
            code.TryToDelete(file_name_ASM);
            return hasil;
        }

        /// <summary>
        /// Flashes Hasil.hex with avrdude using the Arduino bootloader protocol at 115200 baud.
        /// Only MCU values 328 and 128 are handled; any other value returns 1 at once without
        /// starting avrdude, so callers see it as a failed tool run.
        /// </summary>
        public async static Task<int> upload()
        {
            string file_name_SW = code.alamat_data + "\\Obvovia\\Hasil.hex";
            // Kita Panggil Avrdude.exe
            string file_AVRDUDE = Utama.base_address + "avrdude.exe";
            string arg1 = string.Empty;

            if (Project.Hardware_Used.MCU == 328)
            {
                //Perintah Avr dude  
                /*
                  -v                               Verbose file
                  -p                               Tipe Bread Board yang di upload
                  -c arduino                       Menyamakan arduino
                  -P COM5                          Port yang di pakai
                  -b 115200                        BitRate yang di pakai
                  -D                               disable auto erase flash
                  -U flash:w:"" + file_SW + "":i   Lokasi file yang di upload

                 */
                arg1 = "-v -patmega328p -carduino -b115200 -F -e";
            }
            else if (Project.Hardware_Used.MCU == 128)
            {
                arg1 = "-v -patmega128 -carduino -b115200  -F -e";

            }
            else
            {
                return 1;
            }

            //Set Command Avrdude Untuk di PC
            arg1 = arg1 + " -P\\\\.\\" + Project.COMPort_String + " -D -Uflash:w:\"" + file_name_SW + "\":i";
            return await RunProcessAsync(file_AVRDUDE, arg1);
        }




        /// <summary>
        /// Flashes HasilModul.hex, the output of compile_module, with the same MCU selection and
        /// avrdude options as upload.
        /// </summary>
        public async static Task<int> upload_modul()
        {

            string file_name_SW = code.alamat_data + "\\Obvovia\\HasilModul.hex";
            // Kita Panggil Avrdude.exe
            string file_AVRDUDE = Utama.base_address + "avrdude.exe";
            string arg1 = string.Empty;

            if (Project.Hardware_Used.MCU == 328)
            {
                //Perintah Avr dude  
                /*
                  -v                               Verbose file
                  -p                               Tipe Bread Board yang di upload
                  -c arduino                       Menyamakan arduino
                  -P COM5                          Port yang di pakai
                  -b 115200                        BitRate yang di pakai
                  -D                               disable auto erase flash
                  -U flash:w:"" + file_SW + "":i   Lokasi file yang di upload

                 */
                arg1 = "-v -patmega328p -carduino -b115200 -F -e";
            }
            else if (Project.Hardware_Used.MCU == 128)
            {
                arg1 = "-v -patmega128 -carduino -b115200  -F -e";

            }
            else
            {
                return 1;
            }

            //Set Command Avrdude Untuk di PC
            arg1 = arg1 + " -P\\\\.\\" + Project.COMPort_String + " -D -Uflash:w:\"" + file_name_SW + "\":i";
            return await RunProcessAsync(file_AVRDUDE, arg1);
        }

        // ASM Codes
        public static string ProjectByte(byte[] DiagramCode)
        {
            // Builds the DiagramData label followed by a two-byte length word and then the diagram
            // bytes as .db lines of 16 values each. Values are written in hex through
            // ByteToHexRAM.
            string kode = "DiagramData:";
            List<string> baris = new List<string>();
            byte[] DC = new byte[DiagramCode.Length];
            int DCsize = DiagramCode.Length;
            // An odd length is padded into a copy one byte longer, whose last byte stays 0, but
            // the loop below still counts only DCsize, the original length.
            if (DCsize % 2 != 0)
            {
                DC = new byte[DiagramCode.Length + 1];
                for (int i = 0; i < DiagramCode.Length; i++)
                {
                    DC[i] = DiagramCode[i];
                }
            }
            else
            {
                DC = DiagramCode;
            }


            string tabel = " .db ";
            string dotdb = string.Empty;

            for (int i = 0; i < DCsize; i++)
            {

                // Each 16th byte (i = 15, 31, ...) closes the current line, which is then appended
                // to tabel, and opens a new " .db " prefix for the next line.
                if (i > 0 && (i + 1) % 16 == 0)
                {

                    dotdb = dotdb + DC[i].ByteToHexRAM();
                    tabel = tabel + dotdb;
                    dotdb = code.CrLF + " .db ";
                }
                else
                {
                    // Only the last byte goes without a trailing comma, so the final line never
                    // ends in ", ".
                    if (i == DCsize - 1) dotdb = dotdb + DiagramCode[i].ByteToHexRAM();

                    else dotdb = dotdb + DiagramCode[i].ByteToHexRAM() + ", ";
                }

            }
            // When the length is a multiple of 16, dotdb holds only the fresh " .db " prefix, and
            // this check keeps an empty directive out of the output. For 3 bytes, tabel becomes "
            // .db 0x.., 0x.., 0x..".
            if (dotdb != code.CrLF + " .db ") tabel = tabel + dotdb;

            // The length line comes before the data, formed from code.LowHigh_Word of the original
            // byte count, called first with false and then with true.
            baris.Add(" .db " + code.LowHigh_Word(DCsize, false).ByteToHexRAM() + "," + code.LowHigh_Word(DCsize, true).ByteToHexRAM());

            baris.Add(tabel);

            code.adds(ref kode, baris);


            return kode;
        }
        /// <summary>
        /// Emits the Tulis_Perintah_DAC subroutine, which sends a five-step TWI (I2C) transaction:
        /// START, slave address 0xC0 for writing, setting byte 0x60, then the DAC_DATA_HI and
        /// DAC_DATA_LO bytes read from SRAM, and finally STOP. Its labels are fixed names, so the
        /// routine can appear only once in a program.
        /// </summary>
        public static string Tulis_DAC()
        {
            string st = string.Empty;
            List<string> strPemicu = new List<string>();

            //Sub Routine Tulis Perintah DAC
            strPemicu.Add("Tulis_Perintah_DAC:");

            // R16 is the only register the routine uses, so it is saved here and restored at
            // DAC_gagal before RET.
            strPemicu.Add("push R16");

            //START
            strPemicu.Add("; TWI STart");
            // Writing 1 to TWINT clears the TWI flag and starts the operation. Each step then
            // calls Wait_TWI_and_Check and compares R16 with the status expected for that step.
            strPemicu.Add("LDI R16,(1 << TWINT) | (1 << TWSTA) | (1 << TWEN)");
            strPemicu.Add("STS     TWCR, R16");
            strPemicu.Add("call Wait_TWI_and_Check");
            strPemicu.Add("CPI     R16, START");
            strPemicu.Add("BREQ    wait_dac_start");
            // Any status that does not match jumps to DAC_gagal, which leaves the bus without
            // sending the STOP condition.
            strPemicu.Add("rjmp DAC_gagal");
            strPemicu.Add("wait_dac_start:");


            strPemicu.Add("; Write TWI Slave Add");
            // TWI Slave ADD Write
            strPemicu.Add("LDI r16,0xC0");
            strPemicu.Add("STS TWDR, r16");
            strPemicu.Add("LDI r16,(1 << TWINT) | (1 << TWEN)");
            strPemicu.Add("STS     TWCR, r16");
            strPemicu.Add("call Wait_TWI_and_Check");
            strPemicu.Add("CPI     R16,MT_SLA_ACK");
            strPemicu.Add("BREQ    wait_dac_slave");
            strPemicu.Add("rjmp DAC_gagal");
            strPemicu.Add("wait_dac_slave:");


            //TWI Setting
            strPemicu.Add("; Tulis Setting");
            // This byte is sent right after the address and before the two data bytes.
            strPemicu.Add("LDI r16,0x60; Tulis EEPROM juga");
            strPemicu.Add("STS     TWDR,r16");
            strPemicu.Add("LDI     r16,(1 << TWINT) | (1 << TWEN)");
            strPemicu.Add("STS TWCR, r16");
            strPemicu.Add("call Wait_TWI_and_Check");
            strPemicu.Add("CPI R16, MT_DATA_ACK");
            strPemicu.Add("BREQ wait_dac_setting");
            strPemicu.Add("rjmp DAC_gagal");
            strPemicu.Add("wait_dac_setting:");


            strPemicu.Add("; Data Hi");
            //TWI Data HI
            strPemicu.Add("LDS r16, DAC_DATA_HI");
            strPemicu.Add("STS TWDR, r16");
            strPemicu.Add("LDI R16,(1 << TWINT) | (1 << TWEN)");
            strPemicu.Add("STS     TWCR, R16");
            strPemicu.Add("call Wait_TWI_and_Check");
            strPemicu.Add("CPI     R16,MT_DATA_ACK");
            strPemicu.Add("BREQ    wait_dac_data_hi");
            strPemicu.Add("rjmp DAC_gagal");
            strPemicu.Add("wait_dac_data_hi:");

            strPemicu.Add("; Data Low");
            // TWI Data Lo
            strPemicu.Add("LDS r16, DAC_DATA_LO");
            strPemicu.Add("STS TWDR, r16");
            strPemicu.Add("LDI R16,(1 << TWINT) | (1 << TWEN)");
            strPemicu.Add("STS     TWCR, R16");
            strPemicu.Add("call Wait_TWI_and_Check");
            strPemicu.Add("CPI     R16,MT_DATA_ACK");
            strPemicu.Add("BREQ    wait_dac_data_lo");
            strPemicu.Add("rjmp DAC_gagal");
            strPemicu.Add("wait_dac_data_lo:");

            strPemicu.Add("; STOP TWI");
            //TWI Stop
            strPemicu.Add("LDI R16,(1 << TWINT) | (1 << TWEN) | (1 << TWSTO)");
            strPemicu.Add("STS     TWCR, R16");

            strPemicu.Add("DAC_gagal:");
            strPemicu.Add("POP R16");

            strPemicu.Add("RET");

            code.adds(ref st, strPemicu);
            return st;
        }




        public static string LDI_Byte(string Register_yang_di_set, byte nilai_byte)
        {
            // The value is written in decimal. AVR ldi accepts only r16 to r31, so the register
            // name passed in must be one of those.
            return code.CrLF + "ldi " + Register_yang_di_set + ", " + nilai_byte.ToString();
        }
        /// <summary>
        /// Splits a 16-bit value into two decimal ldi instructions, low byte first. For example
        /// 0x1234 gives ldi L, 52 and ldi H, 18.
        /// </summary>
        public static string LDI_Ushort(string Register_yang_di_set_L, string Register_yang_di_set_H, ushort nilai_ushort) //tidak bisa mengset nilai negatif (MINUS)
        {
            //dipisah nilai hex nya jadi 2 bagian yang bisa dikirim (arduino pake system RISC) instruksinya cuma 1 byte
            byte lb = (byte)(nilai_ushort & 0xff);
            byte ub = (byte)((nilai_ushort >> 8));
            string st = string.Empty;
            st = st + code.CrLF + "ldi " + Register_yang_di_set_L + ", " + lb.ToString();
            st = st + code.CrLF + "ldi " + Register_yang_di_set_H + ", " + ub.ToString();
            return st;

        }

        /// <summary>
        /// Same as LDI_Ushort but takes a signed value, so negative numbers reach the registers as
        /// their two's-complement bits.
        /// </summary>
        public static string LDI_Short(string Register_yang_di_set_L, string Register_yang_di_set_H, short nilai_short)
        {
            //dipisah nilai hex nya jadi 2 bagian yang bisa dikirim (arduino pake system RISC) instruksinya cuma 1 byte
            // The cast keeps the two's-complement bits. -2 becomes 0xFFFE, giving low 254 and high
            // 255.
            ushort us = (ushort)nilai_short;
            byte lb = (byte)(us & 0xff);
            byte ub = (byte)((us >> 8));


            string st = string.Empty;
            st = st + code.CrLF + "ldi " + Register_yang_di_set_L + ", " + lb.ToString();
            st = st + code.CrLF + "ldi " + Register_yang_di_set_H + ", " + ub.ToString();
            return st;
        }
        /// <summary>
        /// Keeps only the low 16 bits of the int, and anything above them is dropped. For example
        /// 70000 (0x11170) becomes 0x1170, giving low 112 and high 17.
        /// </summary>
        public static string LDI_Int(string Register_yang_di_set_L, string Register_yang_di_set_H, int int_nilai_short)
        {
            ushort us = (ushort)(int_nilai_short & 0xffff);



            //dipisah nilai hex nya jadi 2 bagian yang bisa dikirim (arduino pake system RISC) instruksinya cuma 1 byte
            byte lb = (byte)(us & 0xff);
            byte ub = (byte)((us >> 8));


            string st = string.Empty;
            st = st + code.CrLF + "ldi " + Register_yang_di_set_L + ", " + lb.ToString();
            st = st + code.CrLF + "ldi " + Register_yang_di_set_H + ", " + ub.ToString();
            return st;
        }

       




        /// <summary>
        /// Emits lds with the address formatted by ToHexRAM. For example, 256 gives lds r, $0100.
        /// </summary>
        public static string Baca_SRAM_menuju_Register(int alamat_yang_dibaca, string register_tujuan)
        {
            return code.CrLF + "lds " + register_tujuan + ", " + alamat_yang_dibaca.ToHexRAM();
        }

        public static string Tulis_SRAM_memakai_Register(int alamat_yang_ditulis, string register_asal)
        {
            return code.CrLF + "sts " + alamat_yang_ditulis.ToHexRAM() + ", " + register_asal;
        }
        /// <summary>
        /// Copies one SRAM byte to another through the given register, overwriting whatever that
        /// register held before.
        /// </summary>
        public static string Copy_SRAM_memakai_Register(int alamat_yang_dituju, int alamat_yang_dicopy, string register)
        {
            string st = string.Empty;
            st = st + code.CrLF + "lds " + register + ", " + alamat_yang_dicopy.ToHexRAM();
            st = st + code.CrLF + "sts " + alamat_yang_dituju.ToHexRAM() + ", " + register;
            return st;
        }




        /// <summary>
        /// sbrs skips the next instruction when the bit is set, so the caller must place straight
        /// after this the instruction to run only when the bit is clear.
        /// </summary>
        public static string Test_apakah_set(string register_yang_di_test, int posisi_bit_yg_mau_di_test) //+3 us
        {
            return code.CrLF + "sbrs " + register_yang_di_test + ", " + posisi_bit_yg_mau_di_test.ToString();
        }

        /// <summary>
        /// When bit 0 of line_energy is clear, execution jumps to end_label. rjmp can only reach
        /// about ±2K words, so Cek_Signal_Panjang uses jmp for targets further away.
        /// </summary>
        public static string Cek_Signal(string end_label)
        {
            return string.Empty + code.CrLF
            + "sbrs line_energy , 0" + code.CrLF +
            "rjmp " + end_label;
        }
        public static string Cek_Signal_Panjang(string end_label)
        {
            return string.Empty + code.CrLF
            + "sbrs line_energy , 0" + code.CrLF +
            "jmp " + end_label;
        }
        /// <summary>
        /// Branches to the label when the bit is 0. The True variant below uses sbrc and branches
        /// when the bit is 1.
        /// </summary>
        public static string Cek_Bit_Jika_False_Lompat_ke_Label(string register, byte bit_pos, string label_lompatan)
        {
            string st = string.Empty;
            st += code.CrLF + "sbrs " + register + " , " + bit_pos.ToString();
            st += code.CrLF + "rjmp " + label_lompatan;
            return st;
        }

        public static string Cek_Bit_Jika_True_Lompat_ke_Label(string register, byte bit_pos, string label_lompatan)
        {
            string st = string.Empty;
            st += code.CrLF + "sbrc " + register + " , " + bit_pos.ToString();
            st += code.CrLF + "rjmp " + label_lompatan;
            return st;
        }


        /// <summary>
        /// Emits an if/else on one register bit: a clear bit jumps to the false block, and a set
        /// bit runs the true block and then jumps over the false block to the end label. Labels are
        /// built from nama_komponen and akhiran_unik, so each call needs a distinct pair or the
        /// assembler sees duplicate labels. Both blocks must stay within rjmp range.
        /// </summary>
        public static string Jika(string register_yang_di_cek, int bit_yang_di_test, string Kondisi_jika_true, string Kondisi_jika_false, string nama_komponen, string akhiran_unik)
        {

            string label_temp_true = string.Empty;
            string label_temp_false = string.Empty;
            string label_temp_selesai = string.Empty;


            label_temp_true = nama_komponen + "_" + akhiran_unik + "_benar";
            label_temp_false = nama_komponen + "_" + akhiran_unik + "_salah";
            label_temp_selesai = nama_komponen + "_" + akhiran_unik + "_selesai";


            string st = code.CrLF;

            st += code.CrLF +
            "sbrs " + register_yang_di_cek + ", " + bit_yang_di_test.ToString();
            st += code.CrLF + "rjmp " + label_temp_false;

            st += code.CrLF + label_temp_true + ":";

            st += code.CrLF + Kondisi_jika_true;

            st += code.CrLF + "rjmp " + label_temp_selesai;

            st += code.CrLF + label_temp_false + ":";

            st += code.CrLF + Kondisi_jika_false;
            st += code.CrLF + label_temp_selesai + ":";

            return st;
        }

        /// <summary>
        /// Reads the input-branch status byte that holds the given position (0 to 15) into ac1 and
        /// jumps to end_label when that bit is clear.
        /// </summary>
        public static string Cek_Signal_Input_Cabang(byte posisi_bit_status, string end_label)
        {
            return string.Empty + code.CrLF + "; ======= Cek_Signal_Input_Cabang" + code.CrLF
            + "lds ac1," + alamat_status_input_cabang(posisi_bit_status).ToHex() + code.CrLF +
            "sbrs ac1 ," + posisi_bit(posisi_bit_status) + code.CrLF +
            "rjmp " + end_label;
        }

        /// <summary>
        /// Same test as Cek_Signal_Input_Cabang, but on the Xstate output status bytes.
        /// </summary>
        public static string Cek_Signal_Output_Cabang(byte posisi_bit_status, string end_label)
        {
            return string.Empty + code.CrLF + "; ======= Cek_Signal_Output_Cabang" + code.CrLF
            + "lds ac1," + alamat_status(posisi_bit_status).ToHex() + code.CrLF +
            "sbrs ac1 ," + posisi_bit(posisi_bit_status) + code.CrLF +
            "rjmp " + end_label;
        }


        public static string copy_konstanta_ke_register(byte konstanta, string register_tujuan)
        {
            return code.CrLF + "ldi " + register_tujuan + "," + konstanta.ToString();
        }

        public static string Set_Bits_in_Register(
            string register_yg_mau_di_edit,
            byte mask_nilai)
        {
            // sbr ORs the mask into the register, so a mask of 5 sets bits 0 and 2 and leaves the
            // other bits unchanged.
            return code.CrLF + @"sbr " + register_yg_mau_di_edit + ", " +
            mask_nilai.ToString();
        }

        /// <summary>
        /// Read-modify-write of one status bit in SRAM through ac1: ori sets the bit and andi
        /// clears it. Because ori and andi work only on r16 to r31, ac1 must be one of those
        /// registers. For position 11 this loads Xstate+1 and uses the mask 8 to set or 0xF7 to
        /// clear.
        /// </summary>
        public static string Tulis_Status_output_Cabang(byte posisi_bit_status, bool nilai)
        {
            string kode = string.Empty;
            kode += code.CrLF + "lds ac1," + alamat_status(posisi_bit_status).ToHex();
            if (nilai)
            {
                kode += code.CrLF + "ori ac1, " + bit_mask_ref_true(posisi_bit(posisi_bit_status)) + "; ==== Set Status"
;
            }
            else
            {
                kode += code.CrLF + "andi ac1, " + bit_mask_ref_false(posisi_bit(posisi_bit_status)) + "; ==== reSet Status"
;
            }
            kode += Tulis_SRAM_memakai_Register(alamat_status(posisi_bit_status), "ac1");
            return kode;
        }
        /// <summary>
        /// Same read-modify-write as the output version, but applied to the CabangState bytes.
        /// </summary>
        public static string Tulis_Status_Input_Cabang(byte posisi_bit_status, bool nilai)
        {
            string kode = string.Empty;
            kode += code.CrLF + "lds ac1," + alamat_status_input_cabang(posisi_bit_status).ToHex();
            if (nilai)
            {
                kode += code.CrLF + "ori ac1, " + bit_mask_ref_true(posisi_bit(posisi_bit_status)) + "; ==== Set "
;
            }
            else
            {
                kode += code.CrLF + "andi ac1, " + bit_mask_ref_false(posisi_bit(posisi_bit_status)) + "; ==== reSet"
;
            }
            kode += Tulis_SRAM_memakai_Register(alamat_status_input_cabang(posisi_bit_status), "ac1");
            return kode;
        }


        /// <summary>
        /// Maps a status position to its byte address: 0 to 7 use CabangState and 8 to 15 use
        /// CabangState+1. Any other value returns address 0.
        /// </summary>
        public static int alamat_status_input_cabang(int pos)
        {
            if (pos > 7 && pos < 16)
            {
                return PetaMemori.CabangState + 1;
            }
            else if (pos >= 0 && pos < 8)
            {
                return PetaMemori.CabangState;

            }
            return 0;

        }
        /// <summary>
        /// Same mapping as alamat_status_input_cabang, based at PetaMemori.Xstate.
        /// </summary>
        public static int alamat_status(int pos)
        {
            if (pos > 7 && pos < 16)
            {
                return PetaMemori.Xstate + 1;
            }
            else if (pos >= 0 && pos < 8)
            {
                return PetaMemori.Xstate;

            }
            return 0;
        }



        /// <summary>
        /// Gives the bit within its byte: 11 gives 3 and 5 stays 5. Values of 16 and above give 0.
        /// </summary>
        public static byte posisi_bit(byte pos)
        {
            if (pos > 7 && pos < 16)
            {
                return (byte)(pos - 8);
            }
            else if (pos >= 0 && pos < 8)
            {
                return pos;

            }
            return 0;

        }






        /// <summary>
        /// Returns 1 &lt;&lt; pos for 0 to 7 and 0 otherwise. A 0 mask passed to ori leaves the
        /// register unchanged.
        /// </summary>
        public static int bit_mask_ref_true(byte pos)
        {
            if (pos == 0)
            {
                return 1;
            }
            else if (pos == 1)
            {
                return 2;
            }
            else if (pos == 2)
            {
                return 4;
            }
            else if (pos == 3)
            {
                return 8;
            }
            else if (pos == 4)
            {
                return 16;
            }
            else if (pos == 5)
            {
                return 32;
            }
            else if (pos == 6)
            {
                return 64;
            }
            else if (pos == 7)
            {
                return 128;
            }
            return 0;

        }

        /// <summary>
        /// Returns the byte with only bit pos cleared (0xFF minus 1 &lt;&lt; pos). For anything
        /// outside 0 to 7 it returns 0, and andi with 0 clears the whole register.
        /// </summary>
        public static int bit_mask_ref_false(int pos)
        {
            if (pos == 0)
            {
                return 0xfe;
            }
            else if (pos == 1)
            {
                return 0xfd;
            }
            else if (pos == 2)
            {
                return 0xfb;
            }
            else if (pos == 3)
            {
                return 0xf7;
            }
            else if (pos == 4)
            {
                return 0xef;
            }
            else if (pos == 5)
            {
                return 0xdf;
            }
            else if (pos == 6)
            {
                return 0xbf;
            }
            else if (pos == 7)
            {
                return 0x7f;
            }
            return 0;

        }
        /// <summary>
        /// Uppercase hex with a 0x prefix and no padding, so 255 gives 0xFF.
        /// </summary>
        public static string ToHex(this int value)
        {
            return string.Format("0x{0:X}", value);
        }

        /// <summary>
        /// Uses the $ hex prefix with one leading 0 added: 0x1A0 gives $01A0 and 0x60 gives $060.
        /// </summary>
        public static string ToHexRAM(this int value)
        {
            return string.Format("$0{0:X}", value);
        }
        /// <summary>
        /// Always returns at least two hex digits: 5 gives 0x05 and 0xAB gives 0xAB.
        /// </summary>
        public static string ByteToHexRAM(this byte value)
        {
            if (value <= 0x10) return "0x0" + string.Format("{0:X}", value);
            else return string.Format("0x{0:X}", value);
        }


    }
}
