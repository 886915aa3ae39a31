

/*
 * Generates AVR assembly text, one static method per component kind; each method casts the
 * component and returns its fragment as a string. All but BSL open with AVR_CODE.Cek_Signal for
 * the component name and end with a label of that name. Labels inside a fragment carry the name as
 * a prefix, so several instances can share one program. SCALE and TDIFF stage six two-byte
 * operands in the shared Variable_1a to Variable_6b slots. PID passes a 30-byte block through a
 * fixed SRAM area around hitung_PID, SETPID writes constants into a block, and BSL shifts a bit
 * string on a rising edge.
 */
namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Emits code that fills six operand slot pairs, calls Rutin_SCALE, then stores the two
        /// result bytes from ac1 and ac2 at G. Each Is_Source_*_Konstant flag picks, per operand,
        /// between the component's constant and a two-byte value read from its SRAM address. The
        /// six blocks differ only in letter and slot number.
        /// </summary>
        public static string SCALE(Ikomponen ax, string nama_komponen)
        {
            // Starting with a line break keeps the fragment from running into whatever text the
            // caller has already emitted.
            string temp = code.CrLF;
            // With `as`, a component that is not a SCALE gives null here, and the first property
            // read below then throws NullReferenceException.
            SCALE a = ax as SCALE;

            temp += AVR_CODE.Cek_Signal(nama_komponen);
            //alamat 1////////////////////////////////////////////////////////////////////
            if (a.Is_Source_A_Konstant)
            {
                // LDI_Short splits the constant into ax1 and ax2; ax1 goes to the a slot and ax2
                // to the b slot.
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_A);
                temp = temp + code.CrLF + "sts Variable_1a, ax1";
                temp = temp + code.CrLF + "sts Variable_1b, ax2";
            }
            else
            {
                // From SRAM, the byte at address+1 goes to the a slot and the byte at the address
                // itself to the b slot, the same pairing the constant path gives ax1 and ax2. One
                // register serves both bytes because each is stored before the next read
                // overwrites ax1.
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_1a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_1b, ax1";
            }
            //alamat 2////////////////////////////////////////////////////////////////////
            if (a.Is_Source_B_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_B);
                temp = temp + code.CrLF + "sts Variable_2a, ax1";
                temp = temp + code.CrLF + "sts Variable_2b, ax2";

            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_B + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_2a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_B, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_2b, ax1";
            }
            //alamat 3////////////////////////////////////////////////////////////////////
            if (a.Is_Source_C_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_C);
                temp = temp + code.CrLF + "sts Variable_3a, ax1";
                temp = temp + code.CrLF + "sts Variable_3b, ax2";

            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_C + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_3a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_C, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_3b, ax1";
            }
            //alamat 4////////////////////////////////////////////////////////////////////
            if (a.Is_Source_D_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_D);
                temp = temp + code.CrLF + "sts Variable_4a, ax1";
                temp = temp + code.CrLF + "sts Variable_4b, ax2";

            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_D + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_4a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_D, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_4b, ax1";
            }
            //alamat 5////////////////////////////////////////////////////////////////////
            if (a.Is_Source_E_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_E);
                temp = temp + code.CrLF + "sts Variable_5a, ax1";
                temp = temp + code.CrLF + "sts Variable_5b, ax2";

            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_E + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_5a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_E, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_5b, ax1";
            }
            //alamat 6////////////////////////////////////////////////////////////////////
            if (a.Is_Source_F_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_F);
                temp = temp + code.CrLF + "sts Variable_6a, ax1";
                temp = temp + code.CrLF + "sts Variable_6b, ax2";
            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_F + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_6a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_F, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_6b, ax1";
            }

            // Rutin_SCALE gets its inputs only through the Variable slots filled above, so all six
            // must be written before this call; its result is taken from ac1 and ac2 right after
            // it.
            temp = temp + code.CrLF + "call Rutin_SCALE";

            //keluaran
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_G + 1, AVR_Reg.ac1);
            // ac1 goes to G+1 and ac2 to G, mirroring the input side, where the first register or
            // a slot pairs with address+1.
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_G, AVR_Reg.ac2);

            temp = temp + code.CrLF + nama_komponen + ":";
            return temp;
        }

        /// <summary>
        /// Emits code that subtracts one hour, minute, second triple from another: operands 1 to 3
        /// are the earlier time, 4 to 6 the later, and the difference goes to G (hours), H
        /// (minutes) and I (seconds). Operands are loaded as in SCALE. The arithmetic reads only
        /// the a slots, that is, the bytes from address+1 or the ax1 half of a constant, and ac4
        /// carries a borrow of 0xff from one stage to the next.
        /// </summary>
        public static string TDIFF(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            TDIFF a = ax as TDIFF;

            temp += AVR_CODE.Cek_Signal(nama_komponen);
            //alamat 1////////////////////////////////////////////////////////////////////
            if (a.Is_Source_A_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_A);
                temp = temp + code.CrLF + "sts Variable_1a, ax1";
                temp = temp + code.CrLF + "sts Variable_1b, ax2";
            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_1a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_1b, ax1";
            }
            //alamat 2////////////////////////////////////////////////////////////////////
            if (a.Is_Source_B_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_B);
                temp = temp + code.CrLF + "sts Variable_2a, ax1";
                temp = temp + code.CrLF + "sts Variable_2b, ax2";

            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_B + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_2a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_B, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_2b, ax1";
            }
            //alamat 3////////////////////////////////////////////////////////////////////
            if (a.Is_Source_C_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_C);
                temp = temp + code.CrLF + "sts Variable_3a, ax1";
                temp = temp + code.CrLF + "sts Variable_3b, ax2";

            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_C + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_3a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_C, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_3b, ax1";
            }
            //alamat 4////////////////////////////////////////////////////////////////////
            if (a.Is_Source_D_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_D);
                temp = temp + code.CrLF + "sts Variable_4a, ax1";
                temp = temp + code.CrLF + "sts Variable_4b, ax2";

            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_D + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_4a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_D, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_4b, ax1";
            }
            //alamat 5////////////////////////////////////////////////////////////////////
            if (a.Is_Source_E_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_E);
                temp = temp + code.CrLF + "sts Variable_5a, ax1";
                temp = temp + code.CrLF + "sts Variable_5b, ax2";

            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_E + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_5a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_E, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_5b, ax1";
            }
            //alamat 6////////////////////////////////////////////////////////////////////
            if (a.Is_Source_F_Konstant)
            {
                temp += AVR_CODE.LDI_Short(AVR_Reg.ax1, AVR_Reg.ax2, a.Konstanta_F);
                temp = temp + code.CrLF + "sts Variable_6a, ax1";
                temp = temp + code.CrLF + "sts Variable_6b, ax2";
            }
            else
            {
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_F + 1, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_6a, ax1";
                temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_F, AVR_Reg.ax1);
                temp = temp + code.CrLF + "sts Variable_6b, ax1";
            }

            //subtraction

            temp = temp + code.CrLF + "ldi ac4, 0";
            //second
            temp = temp + code.CrLF + "lds ac1, Variable_3a";
            // Seconds: ac1 holds the earlier value and ac2 the later. cp with BREQ and BRLO skips
            // the wrap whenever ac1 is equal to or below ac2 (unsigned); otherwise 60 is added to
            // ac2 and ac4 is set to 0xff. Example: earlier 50, later 10 gives 10+60-50 = 20, with
            // a borrow into the minutes.
            temp = temp + code.CrLF + "lds ac2, Variable_6a";
            temp = temp + code.CrLF + "cp ac1,ac2 ";
            temp = temp + code.CrLF + "BREQ " + nama_komponen + "_selisih_detik_tidak_minus";
            temp = temp + code.CrLF + "BRLO " + nama_komponen + "_selisih_detik_tidak_minus";
            temp = temp + code.CrLF + "ldi ac3,60";
            temp = temp + code.CrLF + "add ac2,ac3";
            temp = temp + code.CrLF + "ldi ac4, 0xff";
            temp = temp + code.CrLF + nama_komponen + "_selisih_detik_tidak_minus:";
            // The subtraction runs on both paths, so with inputs in 0 to 59 the seconds result in
            // ac2 also stays in 0 to 59.
            temp = temp + code.CrLF + "sub ac2,ac1";
            //second

            //minute
            temp = temp + code.CrLF + "lds ac1, Variable_2a";
            // Minutes use the same compare and wrap, with 60 added to E when B > E; the borrow
            // carried in ac4 from the seconds stage is taken from E first (so are the hours).
            temp = temp + code.CrLF + "lds ac3, Variable_5a";
            temp = temp + code.CrLF + "cpi ac4, 0xff";
            temp = temp + code.CrLF + "BRNE " + nama_komponen + "_menit_tidak_minus1";
            temp = temp + code.CrLF + "ldi ac4, 0x00";
            temp = temp + code.CrLF + "cpi ac3,0";
            temp = temp + code.CrLF + "BRNE " + nama_komponen + "_menit_minus_minus1";
            // A later minute of 0 cannot absorb the borrow, so it becomes 59 and ac4 goes back to
            // 0xff to pass the borrow on to the hours; any other value is decremented and ac4
            // stays cleared.
            temp = temp + code.CrLF + "ldi ac3,59";
            temp = temp + code.CrLF + "ldi ac4, 0xff";
            temp = temp + code.CrLF + "RJMP " + nama_komponen + "_menit_tidak_minus1";
            temp = temp + code.CrLF + nama_komponen + "_menit_minus_minus1:";
            temp = temp + code.CrLF + "subi ac3,1";
            temp = temp + code.CrLF + nama_komponen + "_menit_tidak_minus1:";
            // Only then is E compared with B: the wrap by 60 passes a borrow on to the hours.
            temp = temp + code.CrLF + "cp ac1,ac3 ";
            temp = temp + code.CrLF + "BREQ " + nama_komponen + "_selisih_menit_tidak_minus";
            temp = temp + code.CrLF + "BRLO " + nama_komponen + "_selisih_menit_tidak_minus";
            // ax1 holds the 60 only as scratch here; the hour stage reloads it from Variable_4a
            // before reading it again.
            temp = temp + code.CrLF + "ldi ax1,60";
            temp = temp + code.CrLF + "add ac3,ax1";
            temp = temp + code.CrLF + "ldi ac4, 0xff";
            temp = temp + code.CrLF + nama_komponen + "_selisih_menit_tidak_minus:";
            temp = temp + code.CrLF + "sub ac3,ac1";
            //minute
            //hour
            temp = temp + code.CrLF + "lds ac1, Variable_1a";
            // Hours follow the minute pattern, with 23 as the value a borrow from 0 wraps to.
            // Example, earlier 23:50:00 and later 00:10:00: seconds 0-0 = 0 with no borrow.
            // Minutes: 50 is above 10, so 10+60-50 = 20 and ac4 = 0xff. Hours: the later hour 0
            // becomes 23, 23 is not above 23, so 23-23 = 0, giving 0:20:00.
            temp = temp + code.CrLF + "lds ax1, Variable_4a";
            temp = temp + code.CrLF + "cpi ac4, 0xff";
            temp = temp + code.CrLF + "BRNE " + nama_komponen + "_jam_tidak_minus1";
            temp = temp + code.CrLF + "ldi ac4, 0x00";
            temp = temp + code.CrLF + "cpi ax1,0";
            temp = temp + code.CrLF + "BRNE " + nama_komponen + "_jam_minus_minus1";
            temp = temp + code.CrLF + "ldi ax1,23";
            temp = temp + code.CrLF + "ldi ac4, 0xff";
            temp = temp + code.CrLF + "RJMP " + nama_komponen + "_jam_tidak_minus1";
            temp = temp + code.CrLF + nama_komponen + "_jam_minus_minus1:";
            temp = temp + code.CrLF + "subi ax1,1";
            temp = temp + code.CrLF + nama_komponen + "_jam_tidak_minus1:";
            temp = temp + code.CrLF + "cp ac1,ax1";
            temp = temp + code.CrLF + "BREQ " + nama_komponen + "_selisih_jam_tidak_minus";
            temp = temp + code.CrLF + "BRLO " + nama_komponen + "_selisih_jam_tidak_minus";
            // The hour wrap adds 24 and sets no borrow, so the result stays within one day: a
            // later time that is earlier on the clock counts as the next day (earlier 10:00:00,
            // later 09:00:00 gives 9+24-10 = 23 hours).
            temp = temp + code.CrLF + "ldi ax2,24";
            temp = temp + code.CrLF + "add ax1,ax2";
            temp = temp + code.CrLF + nama_komponen + "_selisih_jam_tidak_minus:";
            temp = temp + code.CrLF + "sub ax1,ac1";

            //hour

            //write to sram
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_G + 1, AVR_Reg.ax1);
            // Each result is written as two bytes, the count at address+1 and zero at the address,
            // so the count sits in the byte position the operand loading reads from.
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_G, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_H + 1, AVR_Reg.ac3);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_H, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_I + 1, AVR_Reg.ac2);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_I, AVR_Reg.reg_zero);
            //write to sram

            temp = temp + code.CrLF + nama_komponen + ":";


            return temp;

        }

        /// <summary>
        /// Emits code that copies 30 bytes from the component's block at A into a fixed SRAM area,
        /// calls hitung_PID, and copies 8 bytes from that area back into the block starting at
        /// A+18. hitung_PID therefore works on a copy, and only those 8 bytes come back.
        /// </summary>
        public static string PID(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            PID a = ax as PID;
            temp += AVR_CODE.Cek_Signal(nama_komponen);
            //pid code
            temp = temp + code.CrLF + "ldi YL, low(0x0246)";
            temp = temp + code.CrLF + "ldi YH, high(0x0246)";
            // The block address is formatted as a decimal number inside low() and high(), leaving
            // the assembler to split it into bytes.
            temp = temp + code.CrLF + "ldi ZL, low(" + (a.Alamat_pada_SRAM_A).ToString() + ")";
            temp = temp + code.CrLF + "ldi ZH, high(" + (a.Alamat_pada_SRAM_A).ToString() + ")";
            temp = temp + code.CrLF + "ldi ax1, 30";
            temp = temp + code.CrLF + nama_komponen + "copy_data_PID:";
            temp = temp + code.CrLF + "LD ax2, Z+";
            temp = temp + code.CrLF + "ST Y+,ax2";
            temp = temp + code.CrLF + "dec ax1";
            temp = temp + code.CrLF + "brne " + nama_komponen + "copy_data_PID";
            temp = temp + code.CrLF + "call hitung_PID";
            // The return copy starts at 0x0258, which is 0x0246 + 18, and writes to A+18, so the
            // bytes land on the same offsets, 18 to 25, they had in the outgoing copy. The
            // direction is reversed: Y is now the source and Z the destination.
            temp = temp + code.CrLF + "ldi YL, low(0x0258)";
            temp = temp + code.CrLF + "ldi YH, high(0x0258)";
            temp = temp + code.CrLF + "ldi ZL, low(" + (a.Alamat_pada_SRAM_A + 18).ToString() + ")";
            temp = temp + code.CrLF + "ldi ZH, high(" + (a.Alamat_pada_SRAM_A + 18).ToString() + ")";
            temp = temp + code.CrLF + "ldi ax1, 8";
            temp = temp + code.CrLF + nama_komponen + "copy_data_PID2:";
            temp = temp + code.CrLF + "LD ax2, Y+";
            temp = temp + code.CrLF + "ST Z+,ax2";
            temp = temp + code.CrLF + "dec ax1";
            temp = temp + code.CrLF + "brne " + nama_komponen + "copy_data_PID2";
            //pid code


            temp = temp + code.CrLF + nama_komponen + ":";
            return temp;


        }

        public static string SETPID(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            SETPID a = ax as SETPID;

            temp += AVR_CODE.Cek_Signal(nama_komponen);

            int alamat = a.Alamat_pada_SRAM_A;

            // The assembler applies low() and high() to the decimal text of the constant; for 1000
            // (0x03E8), alamat+3 gets 232 and alamat+2 gets 3. ac1 serves every byte because each
            // ldi is stored before the next.
            temp = temp + code.CrLF + "ldi ac1, low(" + a.Konstanta_B.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 3, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, high(" + a.Konstanta_B.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 2, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, low(" + a.Konstanta_C.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 5, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, high(" + a.Konstanta_C.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 4, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, low(" + a.Konstanta_D.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 7, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, high(" + a.Konstanta_D.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 6, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, low(" + a.Konstanta_E.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 9, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, high(" + a.Konstanta_E.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 8, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, low(" + a.Konstanta_F.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 13, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, high(" + a.Konstanta_F.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 12, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, low(" + a.Konstanta_H.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 15, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, high(" + a.Konstanta_H.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 14, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, low(" + a.Konstanta_I.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 17, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, high(" + a.Konstanta_I.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 16, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, low(" + a.Konstanta_J.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 11, AVR_Reg.ac1);
            temp = temp + code.CrLF + "ldi ac1, high(" + a.Konstanta_J.ToString() + ")";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 10, AVR_Reg.ac1);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 21, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 20, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 22, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 23, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 24, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 25, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 26, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 27, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 28, AVR_Reg.reg_zero);
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(alamat + 29, AVR_Reg.reg_zero);
            temp = temp + code.CrLF + nama_komponen + ":";
            return temp;
        }

        /// <summary>
        /// On a rising edge of bit 0 of line_energy, emits code that shifts a bit string of
        /// Konstanta_B bits left by one. The string starts at bit Bit_posisiA of the byte at A and
        /// runs upward through the following bytes. Bit Bit_posisiC of byte C is shifted in at the
        /// bottom, and the bit pushed out of the top goes to bit Bit_posisiD of byte D. A pin-state
        /// bit keeps the last line_energy level seen from one run of the fragment to the next.
        /// </summary>
        public static string BSL(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            BSL a = ax as BSL;

            IOneState oneState = a;
            // Each call bumps the shared Project.Nomor_pin_state counter by one and passes it,
            // with the component, to Pemberian_Alamat_SRAM before the pin-state address and bit
            // are read below.
            Project.Nomor_pin_state = Project.Nomor_pin_state + 1;
            code.Pemberian_Alamat_SRAM(Project.Nomor_pin_state, ref oneState);

            // Edge detection: with line_energy bit 0 clear, the pin-state bit is cleared and the
            // shift is skipped. With it set, the old byte is kept in ac2 and the bit is set in
            // ac1, and the shift runs only if the old bit was 0. cbr and sbr take a mask, hence
            // bit_mask_ref_true, while sbrc takes the bit number directly.
            temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pinstate_pada_SRAM, "ac1");
            temp = temp + code.CrLF + "sbrc line_energy,0";
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_set";
            temp = temp + code.CrLF + "cbr ac1, " + AVR_CODE.bit_mask_ref_true(a.bit_posisi_pinstate).ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";
            temp = temp + code.CrLF + nama_komponen + "_set:";
            temp = temp + code.CrLF + "mov ac2,ac1";
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true(a.bit_posisi_pinstate).ToString();
            temp = temp + code.CrLF + "sbrc ac2," + a.bit_posisi_pinstate.ToString();
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_bit_true";
            //besar
            int iterasi = (a.Konstanta_B + a.Bit_posisiA) / 8;
            byte iterasi_modulus = (byte)((a.Konstanta_B + a.Bit_posisiA) % 8);

            if (iterasi_modulus != 0)
            {
                iterasi++;
            }

            // In the first byte, mask_awal keeps bits Bit_posisiA to 7, mask_akhir keeps the bits
            // below them, and mask2 is the single bit where the new bit enters. In the last byte,
            // mask_tengah_untuk_awal keeps the string bits and mask_tengah_untuk_akhir the bits
            // above them. For the example above these are 248, 7, 8, 31 and 224. A Bit_posisiA
            // outside 0 to 7 matches no branch and leaves its three masks at 0.
            byte mask_akhir = 0;
            byte mask_awal = 0;
            byte mask_tengah_untuk_awal = 0;
            byte mask_tengah_untuk_akhir = 0;
            byte mask2 = 0;

            //TENGAH

            if (a.Bit_posisiA == 0)
            {
                mask_akhir = 0;
                mask_awal = 255;
                mask2 = 1;
            }
            else if (a.Bit_posisiA == 1)
            {
                mask_akhir = 1;
                mask_awal = 254;
                mask2 = 2;
            }
            else if (a.Bit_posisiA == 2)
            {
                mask_akhir = 3;
                mask_awal = 252;
                mask2 = 4;
            }
            else if (a.Bit_posisiA == 3)
            {
                mask_akhir = 7;
                mask_awal = 248;
                mask2 = 8;
            }
            else if (a.Bit_posisiA == 4)
            {
                mask_akhir = 15;
                mask_awal = 240;
                mask2 = 16;
            }
            else if (a.Bit_posisiA == 5)
            {
                mask_akhir = 31;
                mask_awal = 224;
                mask2 = 32;
            }
            else if (a.Bit_posisiA == 6)
            {
                mask_akhir = 63;
                mask_awal = 192;
                mask2 = 64;
            }
            else if (a.Bit_posisiA == 7)
            {
                mask_akhir = 127;
                mask_awal = 128;
                mask2 = 128;
            }

            //TENGAH ENDS

            //AKHIR

            if (iterasi_modulus == 0)
            {
                mask_tengah_untuk_akhir = 0;
                mask_tengah_untuk_awal = 255;
            }
            else if (iterasi_modulus == 1)
            {
                mask_tengah_untuk_akhir = 254;
                mask_tengah_untuk_awal = 1;
            }
            else if (iterasi_modulus == 2)
            {
                mask_tengah_untuk_akhir = 252;
                mask_tengah_untuk_awal = 3;
            }
            else if (iterasi_modulus == 3)
            {
                mask_tengah_untuk_akhir = 248;
                mask_tengah_untuk_awal = 7;
            }
            else if (iterasi_modulus == 4)
            {
                mask_tengah_untuk_akhir = 240;
                mask_tengah_untuk_awal = 15;
            }
            else if (iterasi_modulus == 5)
            {
                mask_tengah_untuk_akhir = 224;
                mask_tengah_untuk_awal = 31;
            }
            else if (iterasi_modulus == 6)
            {
                mask_tengah_untuk_akhir = 192;
                mask_tengah_untuk_awal = 63;
            }
            else if (iterasi_modulus == 7)
            {
                mask_tengah_untuk_akhir = 128;
                mask_tengah_untuk_awal = 127;
            }
            //AKHIR ENDS

            for (int x = 0; x < iterasi; x++)
            {
                // Each pass emits code for one byte, lowest address first, plus an assembly
                // comment marking the pass. ac4 carries the bit leaving one byte into bit 0 of the
                // next, so the bytes must be handled in this order.
                temp = temp + code.CrLF + " ; ----- iterasi ke " + x.ToString() + " ----- ";
                if (x == 0)
                {
                    // A string inside one byte uses the first-byte and last-byte masks together.
                    // For Bit_posisiA 2 and Konstanta_B 3 the string is bits 2 to 4 (252 & 31 =
                    // 28): top bit 4 is saved in ac4 before the shift and C's bit enters at bit 2.
                    // The second andi drops the bit shifted into bit 5, and the outside bits (3 |
                    // 224 = 227) are restored from the original byte.
                    if (iterasi == 1)
                    {
                        temp = temp + code.CrLF + " ; ----- iterasi ke " + x.ToString() + " ,0 ----- ";
                        temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + x, "ac2");
                        temp = temp + code.CrLF + "mov ac4,reg_zero";
                        if (iterasi_modulus == 0)
                        {
                            temp = temp + code.CrLF + "sbrc ac2,7";
                        }
                        else
                        {
                            temp = temp + code.CrLF + "sbrc ac2," + (iterasi_modulus - 1).ToString();
                        }
                        temp = temp + code.CrLF + "ldi ac4,1";
                        temp = temp + code.CrLF + "andi ac2," + ((byte)(mask_awal & mask_tengah_untuk_awal)).ToString();
                        temp = temp + code.CrLF + "lsl ac2";
                        temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_C, "ac3");
                        temp = temp + code.CrLF + "sbrc ac3," + a.Bit_posisiC.ToString();
                        temp = temp + code.CrLF + "sbr ac2," + mask2.ToString();
                        temp = temp + code.CrLF + "andi ac2," + ((byte)(mask_awal & mask_tengah_untuk_awal)).ToString();
                        temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + x, "ac3");
                        temp = temp + code.CrLF + "andi ac3," + ((byte)(mask_akhir | mask_tengah_untuk_akhir)).ToString();
                        temp = temp + code.CrLF + "or ac2,ac3";
                        temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_A + x, "ac2");
                        // The bit shifted out of the top, held in ac4, is copied into bit
                        // Bit_posisiD of byte D by clearing or setting that bit.
                        temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_D, "ac2");                                              
                        temp = temp + code.CrLF + "cpi ac4,1";
                        temp = temp + code.CrLF + "breq " + nama_komponen + "_satu";
                        temp = temp + code.CrLF + "cbr ac2," + AVR_CODE.bit_mask_ref_true(a.Bit_posisiD);
                        temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_D, "ac2");
                        temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai_tulis";
                        temp = temp + code.CrLF + nama_komponen + "_satu:";
                        temp = temp + code.CrLF + "sbr ac2," + AVR_CODE.bit_mask_ref_true(a.Bit_posisiD);
                        temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_D, "ac2");                        
                        temp = temp + code.CrLF + nama_komponen + "_selesai_tulis:";
                        
                    }
                    else
                    {
                        // First of several bytes: only the string part (mask_awal) is shifted, and
                        // C's bit fills bit Bit_posisiA. The original bit 7 falls off lsl and
                        // survives only as the carry in ac4. The bits below Bit_posisiA are
                        // restored unchanged.
                        temp = temp + code.CrLF + " ; ----- iterasi ke " + x.ToString() + " ,1 ----- ";
                        temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + x, "ac2");
                        temp = temp + code.CrLF + "andi ac2," + mask_awal.ToString();
                        temp = temp + code.CrLF + "lsl ac2";
                        temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_C, "ac3");
                        temp = temp + code.CrLF + "sbrc ac3," + a.Bit_posisiC.ToString();
                        temp = temp + code.CrLF + "sbr ac2," + mask2.ToString();
                        temp = temp + code.CrLF + "mov ac4,reg_zero";
                        temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + x, "ac3");
                        temp = temp + code.CrLF + "sbrc ac3,7";
                        temp = temp + code.CrLF + "ldi ac4,1";
                        temp = temp + code.CrLF + "andi ac3," + mask_akhir.ToString();
                        temp = temp + code.CrLF + "or ac2,ac3";
                        temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_A + x, "ac2");
                    }
                }
                else if (x == iterasi - 1)
                {
                    // Last byte: the carry enters bit 0, and the second andi with
                    // mask_tengah_untuk_awal drops the bit pushed past the top of the string. The
                    // old top string bit (bit iterasi_modulus-1, or 7 for a full byte) becomes the
                    // bit shifted out. Bits above the string are kept from the original byte.
                    temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + x, "ac2");
                    temp = temp + code.CrLF + "andi ac2," + mask_tengah_untuk_awal.ToString();
                    temp = temp + code.CrLF + "lsl ac2";
                    // sbrc reads ac4 for the incoming carry before ac4 is cleared and reloaded
                    // with this byte's outgoing bit; in the other order the carry would be lost.
                    temp = temp + code.CrLF + "sbrc ac4,0";
                    temp = temp + code.CrLF + "sbr ac2,1";
                    temp = temp + code.CrLF + "andi ac2," + mask_tengah_untuk_awal.ToString();
                    temp = temp + code.CrLF + "ldi ac4,0";
                    temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + x, "ac3");
                    if (iterasi_modulus == 0)
                    {
                        temp = temp + code.CrLF + "sbrc ac3,7";
                    }
                    else
                    {
                        temp = temp + code.CrLF + "sbrc ac3," + (iterasi_modulus - 1).ToString();
                    }
                    temp = temp + code.CrLF + "ldi ac4,1";
                    temp = temp + code.CrLF + "andi ac3," + mask_tengah_untuk_akhir.ToString();
                    temp = temp + code.CrLF + "or ac2,ac3";
                    temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_A + x, "ac2");
                    temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_D, "ac2");
                    temp = temp + code.CrLF + "cpi ac4,1";
                    temp = temp + code.CrLF + "breq " + nama_komponen + "_satu_akhir";
                    temp = temp + code.CrLF + "cbr ac2," + AVR_CODE.bit_mask_ref_true(a.Bit_posisiD);
                    temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_D, "ac2");
                    temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai_tulis_akhir";
                    temp = temp + code.CrLF + nama_komponen + "_satu_akhir:";
                    temp = temp + code.CrLF + "sbr ac2," + AVR_CODE.bit_mask_ref_true(a.Bit_posisiD);
                    temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_D, "ac2");
                    temp = temp + code.CrLF + nama_komponen + "_selesai_tulis_akhir:";
                }
                else
                {

                    // Middle bytes lie wholly inside the string, so the whole byte shifts with no
                    // masking. The carry enters bit 0, ac4 is cleared only after sbrc has used it,
                    // and the original bit 7 becomes the next carry.
                    temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + x, "ac2");
                    temp = temp + code.CrLF + "lsl ac2";
                    temp = temp + code.CrLF + "sbrc ac4,0";
                    temp = temp + code.CrLF + "sbr ac2,1";
                    temp = temp + code.CrLF + "ldi ac4,0";
                    temp += AVR_CODE.Baca_SRAM_menuju_Register(a.Alamat_pada_SRAM_A + x, "ac3");
                    temp = temp + code.CrLF + "sbrc ac3,7";
                    temp = temp + code.CrLF + "ldi ac4,1";
                    temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pada_SRAM_A + x, "ac2");

                }
            }
            // After the shift, control jumps past _bit_true. Both that label and _selesai lead
            // into the write of ac1, so the pin-state byte is updated on the low, rising and
            // held-high paths alike.
            temp = temp + code.CrLF + "rjmp " + nama_komponen + "_selesai";
            temp = temp + code.CrLF + nama_komponen + "_bit_true:";
            temp = temp + code.CrLF + nama_komponen + "_selesai:";
            temp += AVR_CODE.Tulis_SRAM_memakai_Register(a.Alamat_pinstate_pada_SRAM, "ac1");

            return temp;
        }
    }
}
