/*
 * Emits AVR assembly that limits signed 16-bit A to lower bound B and upper bound C and writes the
 * result to D: below B gives B, above C gives C, otherwise A. With B = 100 and C = 500, A = 50
 * stores 100, A = 700 stores 500 and A = 300 stores 300.
 */
using System.Windows;
using OSTool;

namespace JaldeNor
{
    public partial class Arduino
    {
        public static string STB(Ikomponen ax, string nama_komponen)
        {
            string code = AVR_NEW.CrLF;

            // ax must be an STB; otherwise stb is null and the first property read throws.
            var stb = ax as STB;

            int a_t = stb.Alamat_pada_SRAM_A;
            int b_t = stb.Alamat_pada_SRAM_B;
            int c_t = stb.Alamat_pada_SRAM_C;
            int d_t = stb.Alamat_pada_SRAM_D;

            code += AVR_CODE.Cek_Signal(nama_komponen);

            if (stb.Is_Source_A_Konstant)
            {
                code += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, stb.Konstanta_A);
            }
            else
            {
                // SRAM values hold the high byte at the address and the low byte at address+1; A
                // goes to ax1/ax2, B to ax3/ax4.
                code += AVR_CODE.Baca_SRAM_menuju_Register(a_t + 1, AVR_Reg.ax1);
                code += AVR_CODE.Baca_SRAM_menuju_Register(a_t, AVR_Reg.ax2);
            }

            if (stb.Is_Source_B_Konstant)
            {
                code += AVR_CODE.LDI_Short(AVR_Reg.ax3, AVR_Reg.ax4, stb.Konstanta_B);
            }
            else
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(b_t + 1, AVR_Reg.ax3);
                code += AVR_CODE.Baca_SRAM_menuju_Register(b_t, AVR_Reg.ax4);
            }

            // cp/cpc with brge is a signed 16-bit compare, so 0xFFFF counts as -1 and is below 1.
            code += AVR_NEW.CrLF + "cp " + AVR_Reg.ax1 + "," + AVR_Reg.ax3;
            code += AVR_NEW.CrLF + "cpc " + AVR_Reg.ax2 + "," + AVR_Reg.ax4;
            code += AVR_NEW.CrLF + "brge " + nama_komponen + "Lolos_bawah";

            //saturate
            code += AVR_CODE.Tulis_SRAM_memakai_Register(d_t + 1, AVR_Reg.ax3);
            code += AVR_CODE.Tulis_SRAM_memakai_Register(d_t, AVR_Reg.ax4);
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen;

            //Lolos batas bawah
            code += AVR_NEW.CrLF + nama_komponen + "Lolos_bawah:";
            // C reuses ax3/ax4, since B is no longer needed once A has passed the lower bound.
            if (stb.Is_Source_C_Konstant)
            {
                code += AVR_CODE.LDI_Short(AVR_Reg.ax3, AVR_Reg.ax4, stb.Konstanta_C);
            }
            else
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(c_t + 1, AVR_Reg.ax3);
                code += AVR_CODE.Baca_SRAM_menuju_Register(c_t, AVR_Reg.ax4);
            }

            // C >= A keeps A; B <= C is not checked, so if B > C the result is B when A < B and C
            // otherwise.
            code += AVR_NEW.CrLF + "cp " + AVR_Reg.ax3 + "," + AVR_Reg.ax1;
            code += AVR_NEW.CrLF + "cpc " + AVR_Reg.ax4 + "," + AVR_Reg.ax2;
            code += AVR_NEW.CrLF + "brge " + nama_komponen + "Lolos_atas";

            code += AVR_CODE.Tulis_SRAM_memakai_Register(d_t + 1, AVR_Reg.ax3);
            code += AVR_CODE.Tulis_SRAM_memakai_Register(d_t, AVR_Reg.ax4);
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen;

            //lolos batas atas
            code += AVR_NEW.CrLF + nama_komponen + "Lolos_atas:";
            code += AVR_CODE.Tulis_SRAM_memakai_Register(d_t + 1, AVR_Reg.ax1);
            code += AVR_CODE.Tulis_SRAM_memakai_Register(d_t, AVR_Reg.ax2);

            code += AVR_NEW.CrLF + "" + nama_komponen + ":";

            return (code);
        }
    }
}
