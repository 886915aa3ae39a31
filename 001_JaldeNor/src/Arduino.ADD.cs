/*
 * Emits AVR assembly text that adds two signed operands as 32-bit values and stores the sum in C.
 * Each operand comes from a constant, from a 32-bit 'L' location or from a 16-bit location that is
 * sign-extended. The result is stored as 32 bits for an 'L' target, otherwise as two bytes after a
 * call to Pembatasan_signed16bit_ax. The block ends with the label nama_komponen, the same name
 * handed to Cek_Signal.
 */
using OSTool;
using System.Windows;

namespace JaldeNor
{
    public partial class Arduino
    {
        public static string ADD(Ikomponen ax, string nama_komponen)
        {
            string code = AVR_NEW.CrLF;

            // ax must really be an ADD; for any other type the cast gives null and the first
            // property read throws.
            var add = ax as ADD;

            int a_t = add.Alamat_pada_SRAM_A;
            int b_t = add.Alamat_pada_SRAM_B;
            int c_t = add.Alamat_pada_SRAM_C;

            code += AVR_CODE.Cek_Signal(nama_komponen);

            // In every operand form ax1..ax4 end up holding A and ac1..ac4 hold B, with the least
            // significant byte in register 1.
            if (add.Is_Source_A_Konstant)
            {
                code += AVR_NEW.CrLF + "ldi ax1,LOW(" + add.Konstanta_A + ")";
                code += AVR_NEW.CrLF + "ldi ax2,BYTE2(" + add.Konstanta_A + ")";
                code += AVR_NEW.CrLF + "ldi ax3,BYTE3(" + add.Konstanta_A + ")";
                code += AVR_NEW.CrLF + "ldi ax4,BYTE4(" + add.Konstanta_A + ")";
            }
            else if (add.Source_A[0] == 'L')//data d modular 32bit
            {
                // 32-bit values sit most significant byte first, so address+3 goes to ax1 and the
                // base address to ax4; Source_A must be non-empty here because its first character
                // was read.
                code += AVR_CODE.Baca_SRAM_menuju_Register(add.Alamat_pada_SRAM_A + 3, AVR_Reg.ax1);//ctr
                code += AVR_CODE.Baca_SRAM_menuju_Register(add.Alamat_pada_SRAM_A + 2, AVR_Reg.ax2);
                code += AVR_CODE.Baca_SRAM_menuju_Register(add.Alamat_pada_SRAM_A + 1, AVR_Reg.ax3);
                code += AVR_CODE.Baca_SRAM_menuju_Register(add.Alamat_pada_SRAM_A, AVR_Reg.ax4);
            }
            else//data T 16 bit (perlu proses extend)
            {
                //nilai / output yang di A bisa negative, karena itu treament nya harus dibedakan dengan nilai B yang bisa saja positive
                //Extension high byte dari A.
                code += AVR_NEW.CrLF + "ldi ac1,0";
                // 16-bit values keep the high byte at a_t and the low byte at a_t+1; bit 7 of the
                // high byte then selects 0 or 0xff for the upper two bytes, e.g. 0xFF38 (-200)
                // becomes 0xFFFFFF38.
                code += AVR_CODE.Baca_SRAM_menuju_Register(a_t, AVR_Reg.ax2);
                code += AVR_CODE.Baca_SRAM_menuju_Register(a_t + 1, AVR_Reg.ax1);

                code += AVR_NEW.CrLF + "sbrc ax2,7";
                code += AVR_NEW.CrLF + "ldi ac1,0xff";

                // ac1 is only scratch here and B is loaded into it afterwards, so the A block has
                // to be emitted before the B block.
                code += AVR_NEW.CrLF + "mov ax3,ac1";
                code += AVR_NEW.CrLF + "mov ax4,ac1";
            }

            if (add.Is_Source_B_Konstant)
            {
                code += AVR_NEW.CrLF + "ldi ac1,LOW(" + add.Konstanta_B + ")";
                code += AVR_NEW.CrLF + "ldi ac2,BYTE2(" + add.Konstanta_B + ")";
                code += AVR_NEW.CrLF + "ldi ac3,BYTE3(" + add.Konstanta_B + ")";
                code += AVR_NEW.CrLF + "ldi ac4,BYTE4(" + add.Konstanta_B + ")";
            }
            else if (add.Source_B[0] == 'L')//data d modular 32bit
            {
                code += AVR_CODE.Baca_SRAM_menuju_Register(add.Alamat_pada_SRAM_B + 3, AVR_Reg.ac1);//ctr_type
                code += AVR_CODE.Baca_SRAM_menuju_Register(add.Alamat_pada_SRAM_B + 2, AVR_Reg.ac2);
                code += AVR_CODE.Baca_SRAM_menuju_Register(add.Alamat_pada_SRAM_B + 1, AVR_Reg.ac3);
                code += AVR_CODE.Baca_SRAM_menuju_Register(add.Alamat_pada_SRAM_B, AVR_Reg.ac4);
            }
            else//data T 16 bit (perlu proses extend)
            {
                //Extension high byte dari B
                code += AVR_NEW.CrLF + "ldi ac3,0";
                code += AVR_NEW.CrLF + "ldi ac4,0";
                // B uses the same layout, but ac3 and ac4 are cleared first and each set to 0xff
                // by its own sbrc test, since ac1 is needed for B's low byte.
                code += AVR_CODE.Baca_SRAM_menuju_Register(b_t, AVR_Reg.ac2);
                code += AVR_CODE.Baca_SRAM_menuju_Register(b_t + 1, AVR_Reg.ac1);

                code += AVR_NEW.CrLF + "sbrc ac2,7";
                code += AVR_NEW.CrLF + "ldi ac3,0xff";
                code += AVR_NEW.CrLF + "sbrc ac2,7";
                code += AVR_NEW.CrLF + "ldi ac4,0xff";
            }

            // One add and three adc carry the sum up through all four bytes; e.g. 30000 + 30000
            // gives 0x0000EA60, which fits in 32 bits but exceeds the signed 16-bit range.
            code += AVR_NEW.CrLF + "add " + AVR_Reg.ax1 + "," + AVR_Reg.ac1;
            code += AVR_NEW.CrLF + "adc " + AVR_Reg.ax2 + "," + AVR_Reg.ac2;
            code += AVR_NEW.CrLF + "adc " + AVR_Reg.ax3 + "," + AVR_Reg.ac3;
            code += AVR_NEW.CrLF + "adc " + AVR_Reg.ax4 + "," + AVR_Reg.ac4;

            //hasil di masukkan ke mem C
            if (add.Source_C[0] == 'L')//data 32bit
            {
                code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t + 3, AVR_Reg.ax1);//ctr
                code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t + 2, AVR_Reg.ax2);
                code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t + 1, AVR_Reg.ax3);
                code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t, AVR_Reg.ax4);
            }
            else
            {
                // For a non-'L' target only ax1 and ax2 are stored, high byte at c_t and low at
                // c_t+1, after Pembatasan_signed16bit_ax has run on the ax registers.
                code += AVR_NEW.CrLF + "call Pembatasan_signed16bit_ax";
                code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t + 1, AVR_Reg.ax1);
                code += AVR_CODE.Tulis_SRAM_memakai_Register(c_t, AVR_Reg.ax2);
            }

            // Exit label of this block; label names are built from nama_komponen, so it must be
            // unique in the generated program.
            code += AVR_NEW.CrLF + "" + nama_komponen + ":";

            return (code);
        }
    }
}
