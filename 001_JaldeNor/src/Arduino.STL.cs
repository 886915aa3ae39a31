/*
 * Emits AVR assembly for a signed 16-bit lower limit, placed after the block from Cek_Signal. Each
 * operand is either a constant loaded with LDI_Short or two bytes read from SRAM, into ax1/ax2 for
 * A and ax3/ax4 for B. A cp/cpc pair and brge then pick one of two store blocks that write C.
 */
using System.Windows;
using OSTool;

namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Lower limiter: C = A when A ≥ B, otherwise C = B, comparing signed 16-bit values. For
        /// example, A = −20 and B = 0 give C = 0.
        /// </summary>
        public static string STL(Ikomponen ax, string nama_komponen)
        {
            string code = AVR_NEW.CrLF;

            // ax must be an STL. Otherwise stl is null, and reading the addresses on the next
            // lines throws.
            var stl = ax as STL;

            int a_t = stl.Alamat_pada_SRAM_A;
            int b_t = stl.Alamat_pada_SRAM_B;
            int c_t = stl.Alamat_pada_SRAM_C;

            code += AVR_CODE.Cek_Signal(nama_komponen);

            if (stl.Is_Source_A_Konstant)
            {
                code += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, stl.Konstanta_A);
            }
            else
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(a_t + 1, AVR_Reg.ax1);
                code += AVR_CODE.Baca_SRAM_menuju_Register(a_t, AVR_Reg.ax2);
            }

            if (stl.Is_Source_B_Konstant)
            {
                code += AVR_CODE.LDI_Short(AVR_Reg.ax3, AVR_Reg.ax4, stl.Konstanta_B);
            }
            else
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(b_t + 1, AVR_Reg.ax3);
                code += AVR_CODE.Baca_SRAM_menuju_Register(b_t, AVR_Reg.ax4);
            }

            // ax1 holds the byte at A+1 and starts the cp/cpc chain, so that byte is the low byte.
            // Example: A = 300 and B = 100 take brge, and 300 is stored in C.
            code += AVR_NEW.CrLF + "cp " + AVR_Reg.ax1 + "," + AVR_Reg.ax3;
            code += AVR_NEW.CrLF + "cpc " + AVR_Reg.ax2 + "," + AVR_Reg.ax4;
            code += AVR_NEW.CrLF + "brge " + nama_komponen + "HPV_saturated";

            //tidak saturate
            code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t + 1, AVR_Reg.ax3);
            code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t, AVR_Reg.ax4);
            // The jump skips the saturated store, so only one of the two writes reaches C. Both
            // labels are built from nama_komponen, which therefore must be unique.
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen;

            //saturate
            code += AVR_NEW.CrLF + nama_komponen + "HPV_saturated:";
            code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t + 1, AVR_Reg.ax1);
            code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t, AVR_Reg.ax2);
            code += AVR_NEW.CrLF + "" + nama_komponen + ":";

            return (code);
        }
    }
}
