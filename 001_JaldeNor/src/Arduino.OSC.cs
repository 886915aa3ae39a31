/*
 * Emits AVR assembly that clears line_energy when counter value A equals the copy kept in B, and
 * leaves line_energy unchanged when A differs. The method loads A into ac1–ac4 and B into ax1–ax4,
 * compares them with a cp/cpc chain, and then stores A over B. Sources whose name starts with 'L'
 * take four bytes; all others take two.
 */
using OSTool;
using System.Windows;

namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Compares counter value A with the copy kept in B, then writes A into B. So B always
        /// holds the value from the previous scan.
        /// </summary>
        public static string OSC(Ikomponen ax, string nama_komponen)
        {
            string code = AVR_NEW.CrLF;

            // ax must be an OSC. For any other type osc is null, and reading Source_A below throws
            // a NullReferenceException. An empty Source_A throws IndexOutOfRangeException at the
            // [0] index.
            var osc = ax as OSC;

            //cek ctr
            if (osc.Source_A[0] == 'L')
            {
                // The byte at the highest address goes into ac1 and the byte at the base address
                // into ac4. B is loaded the same way into ax1–ax4, so each compared register pair
                // holds bytes from the same offset.
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_A + 3, AVR_Reg.ac1);
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_A + 2, AVR_Reg.ac2);
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_A + 1, AVR_Reg.ac3);
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_A, AVR_Reg.ac4);
            }
            else
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_A + 1, AVR_Reg.ac1);
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_A, AVR_Reg.ac2);
            }

            //cek ctr_type
            if (osc.Source_B[0] == 'L')//data d modular 32bit
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_B + 3, AVR_Reg.ax1);
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_B + 2, AVR_Reg.ax2);
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_B + 1, AVR_Reg.ax3);
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_B, AVR_Reg.ax4);

                // Once any earlier byte has differed, cpc keeps Z cleared, so BRNE branches if any
                // byte differs. Only equality is tested, so byte order does not change the result.
                // Example: A = 5 and B = 4 branch past the ldi, and line_energy keeps its value.
                code += AVR_NEW.CrLF + "cp  ax1,ac1;";
                code += AVR_NEW.CrLF + "cpc ax2,ac2;";
                code += AVR_NEW.CrLF + "cpc ax3,ac3;";
                code += AVR_NEW.CrLF + "cpc ax4,ac4;";
                code += AVR_NEW.CrLF + "BRNE " + nama_komponen;
                code += AVR_NEW.CrLF + "ldi line_energy, 0";//reset nilai energy line
            }
            else// jika 16 bit operasi
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_B + 1, AVR_Reg.ax1);
                code += AVR_CODE.Baca_SRAM_menuju_Register(osc.Alamat_pada_SRAM_B, AVR_Reg.ax2);

                code += AVR_NEW.CrLF + "cp  ax1,ac1;";
                code += AVR_NEW.CrLF + "cpc ax2,ac2;";

                code += AVR_NEW.CrLF + "BRNE " + nama_komponen;
                code += AVR_NEW.CrLF + "ldi line_energy, 0";//reset nilai energy line
            }

            // nama_komponen becomes an assembler label, so it must be unique in the program. The
            // label sits before the write-back, so B is updated on both the equal and the
            // different path.
            code += AVR_NEW.CrLF + "" + nama_komponen + ":";

            //update counter di B
            if (osc.Source_B[0] == 'L')
            {
                // The stores mirror the loads: ac1 goes back to B+3 and ac4 to B, so B receives
                // A's bytes at the same offsets they were read from.
                code += AVR_CODE.Tulis_SRAM_memakai_Register(osc.Alamat_pada_SRAM_B + 3, AVR_Reg.ac1);
                code += AVR_CODE.Tulis_SRAM_memakai_Register(osc.Alamat_pada_SRAM_B + 2, AVR_Reg.ac2);
                code += AVR_CODE.Tulis_SRAM_memakai_Register(osc.Alamat_pada_SRAM_B + 1, AVR_Reg.ac3);
                code += AVR_CODE.Tulis_SRAM_memakai_Register(osc.Alamat_pada_SRAM_B, AVR_Reg.ac4);
            }
            else
            {
                code += AVR_CODE.Tulis_SRAM_memakai_Register(osc.Alamat_pada_SRAM_B + 1, AVR_Reg.ac1);
                code += AVR_CODE.Tulis_SRAM_memakai_Register(osc.Alamat_pada_SRAM_B, AVR_Reg.ac2);
            }

            return (code);
        }
    }
}
