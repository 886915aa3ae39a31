namespace JaldeNor
{
    /// <summary>
    /// The pulse output and the high-speed input: SETPWM on rutin_set_pwm_freq_chan1/2; RHSCU,
    /// WHSCU and HSCFREQ on Timer1 counting the pulses of its T1 pin, which HSCount_Up reads.
    /// </summary>
    public partial class Arduino
    {
        /// <summary>
        /// A timer register through the data space: the ATmega128 keeps Timer1's in the I/O space.
        /// </summary>
        static string IO(string nama) { return Project.Hardware_Used.MCU == 128 ? nama + "+0x20" : nama; }

        /// <summary>
        /// Timer1 in normal mode, clocked by the rising edges on T1.
        /// </summary>
        static string HSC_mulai()
        {
            return code.CrLF + "sts " + IO("TCCR1A") + ", reg_zero"
                + code.CrLF + "ldi ac1, (1<<CS12)|(1<<CS11)|(1<<CS10)"
                + code.CrLF + "sts " + IO("TCCR1B") + ", ac1";
        }

        /// <summary>
        /// A word operand (a constant, or high byte first in SRAM) into registers L and H.
        /// </summary>
        static string Kata(bool konstan, short nilai, int alamat, string L, string H)
        {
            return konstan ? AVR_CODE.LDI_Short(L, H, nilai) : AVR_CODE.Baca_SRAM_menuju_Register(alamat + 1, L) + AVR_CODE.Baca_SRAM_menuju_Register(alamat, H);
        }

        /// <summary>
        /// Frequency B and duty C of channel A into freqN and PWMN; rutin_set_pwm_freq_chanN sets
        /// the timer when they changed.
        /// </summary>
        public static string SETPWM(Ikomponen ax, string nama_komponen)
        {
            SETPWM x = ax as SETPWM;
            string n = x.Konstanta_A.ToString();
            return AVR_CODE.Cek_Signal(nama_komponen)
                + Kata(x.Is_Source_B_Konstant, x.Konstanta_B, x.Alamat_pada_SRAM_B, AVR_Reg.ax1, AVR_Reg.ax2)
                + code.CrLF + "sts freq" + n + "L, ax1" + code.CrLF + "sts freq" + n + "H, ax2"
                + Kata(x.Is_Source_C_Konstant, x.Konstanta_C, x.Alamat_pada_SRAM_C, AVR_Reg.ax1, AVR_Reg.ax2)
                + code.CrLF + "sts PWM" + n + "L, ax1" + code.CrLF + "sts PWM" + n + "H, ax2"
                + code.CrLF + "call rutin_set_pwm_freq_chan" + n
                + code.CrLF + nama_komponen + ":";
        }

        /// <summary>
        /// The preset B into counter block A (Y), then HSCount_Up: CU follows the power, and while
        /// it is on ACC = Timer1's count and DN = ACC >= PRE.
        /// </summary>
        public static string RHSCU(Ikomponen ax, string nama_komponen)
        {
            RHSCU c = ax as RHSCU;
            int blok = c.Alamat_pada_SRAM_A;
            return HSC_mulai()
                + code.CrLF + "ldi YH, HIGH(" + blok.ToHexRAM() + ")" + code.CrLF + "ldi YL, LOW(" + blok.ToHexRAM() + ")"
                + Kata(c.Is_Source_B_Konstant, c.Konstanta_B, c.Alamat_pada_SRAM_B, AVR_Reg.ac1, AVR_Reg.ac2)
                + AVR_CODE.Tulis_SRAM_memakai_Register(blok + 3, AVR_Reg.ac1) + AVR_CODE.Tulis_SRAM_memakai_Register(blok + 2, AVR_Reg.ac2)
                + code.CrLF + "call HSCount_Up";
        }

        /// <summary>
        /// Timer1's count (high byte first, as a 16-bit write must go) and the ACC of counter
        /// block A = B.
        /// </summary>
        public static string WHSCU(Ikomponen ax, string nama_komponen)
        {
            WHSCU c = ax as WHSCU;
            return AVR_CODE.Cek_Signal(nama_komponen) + HSC_mulai()
                + Kata(c.Is_Source_B_Konstant, c.Konstanta_B, c.Alamat_pada_SRAM_B, AVR_Reg.ac1, AVR_Reg.ac2)
                + code.CrLF + "sts " + IO("TCNT1H") + ", ac2" + code.CrLF + "sts " + IO("TCNT1L") + ", ac1"
                + AVR_CODE.Tulis_SRAM_memakai_Register(c.Alamat_pada_SRAM_A + 5, AVR_Reg.ac1) + AVR_CODE.Tulis_SRAM_memakai_Register(c.Alamat_pada_SRAM_A + 4, AVR_Reg.ac2)
                + code.CrLF + nama_komponen + ":";
        }

        /// <summary>
        /// Once a second (Selisih_1s) A = the pulses Timer1 counted since the last second, whose
        /// count HSC1A:HSC1B keeps (a 16-bit read takes the low byte first).
        /// </summary>
        public static string HSCFREQ(Ikomponen ax, string nama_komponen)
        {
            HSCFREQ f = ax as HSCFREQ;
            return AVR_CODE.Cek_Signal(nama_komponen) + HSC_mulai()
                + code.CrLF + "lds ac1, Selisih_1s" + code.CrLF + "tst ac1" + code.CrLF + "breq " + nama_komponen
                + code.CrLF + "lds ax1, " + IO("TCNT1L") + code.CrLF + "lds ax2, " + IO("TCNT1H")
                + code.CrLF + "lds ac1, HSC1B" + code.CrLF + "lds ac2, HSC1A"
                + code.CrLF + "sts HSC1B, ax1" + code.CrLF + "sts HSC1A, ax2"
                + code.CrLF + "sub ax1, ac1" + code.CrLF + "sbc ax2, ac2"
                + AVR_CODE.Tulis_SRAM_memakai_Register(f.Alamat_pada_SRAM_A + 1, AVR_Reg.ax1) + AVR_CODE.Tulis_SRAM_memakai_Register(f.Alamat_pada_SRAM_A, AVR_Reg.ax2)
                + code.CrLF + nama_komponen + ":";
        }
    }
}
