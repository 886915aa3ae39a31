/*
 * Emits AVR assembly that writes the smaller of signed 16-bit A and B to C, each taken from a
 * constant or from SRAM with the high byte at the address and the low byte at address+1. For
 * example A = 1200 and B = 1000 stores 1000, and A = -5 (0xFFFB) with B = 10 stores -5, because
 * the compare is signed.
 */
using OSTool;
using System.Windows;

namespace JaldeNor
{
    public partial class Arduino
    {
        public static string STH(Ikomponen ax, string nama_komponen)
        {
            string code = AVR_NEW.CrLF;

            // ax must be an STH; otherwise sth is null and the first property read throws.
            var sth = ax as STH;

            int a_t = sth.Alamat_pada_SRAM_A;
            int b_t = sth.Alamat_pada_SRAM_B;
            int c_t = sth.Alamat_pada_SRAM_C;

            code += AVR_CODE.Cek_Signal(nama_komponen);           

            if (sth.Is_Source_A_Konstant)
            {
                code += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, sth.Konstanta_A);
            }
            else
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(a_t + 1, AVR_Reg.ax1);
                code += AVR_CODE.Baca_SRAM_menuju_Register(a_t, AVR_Reg.ax2);
            }

            if (sth.Is_Source_B_Konstant)
            {
                code += AVR_CODE.LDI_Short(AVR_Reg.ax3, AVR_Reg.ax4, sth.Konstanta_B);
            }
            else
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(b_t + 1, AVR_Reg.ax3);
                code += AVR_CODE.Baca_SRAM_menuju_Register(b_t, AVR_Reg.ax4);
            }

            code += AVR_NEW.CrLF + "cp " + AVR_Reg.ax1 + "," + AVR_Reg.ax3;
            code += AVR_NEW.CrLF + "cpc " + AVR_Reg.ax2 + "," + AVR_Reg.ax4;
            // A >= B branches to store B, so equal inputs also take the B path.
            code += AVR_NEW.CrLF + "brge " + nama_komponen + "LPV_saturated";

            //tidak saturate
            code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t + 1, AVR_Reg.ax1);
            code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t, AVR_Reg.ax2);
            code += AVR_NEW.CrLF + "rjmp " + nama_komponen;

            //saturate
            code += AVR_NEW.CrLF + nama_komponen + "LPV_saturated:";
            code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t + 1, AVR_Reg.ax3);
            code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t, AVR_Reg.ax4);
            code += AVR_NEW.CrLF + "" + nama_komponen + ":";

            return (code);
        }
    }
}
