/*
 * Gives the register names that the generators write into assembly text, so callers can pass
 * AVR_Reg.ac1 and the like instead of string literals; each value is exactly its field's name.
 */
namespace JaldeNor
{
    public static class AVR_Reg
    {
        public static string ac1 = "ac1";
        public static string ac2 = "ac2";
        public static string ac3 = "ac3";
        public static string ac4 = "ac4";
        public static string reg_zero = "reg_zero";
        public static string line_energy = "line_energy";
        public static string ax1 = "ax1";
        public static string ax2 = "ax2";
        public static string ax3 = "ax3";
        public static string ax4 = "ax4";
        public static string xl = "xl";
        public static string xh = "xh";
        public static string yl = "yl";
        public static string yh = "yh";
        public static string zl = "zl";
        public static string zh = "zh";
    }
}
