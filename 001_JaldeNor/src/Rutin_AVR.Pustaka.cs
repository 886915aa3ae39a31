using System;

namespace JaldeNor
{
    public static partial class Rutin_AVR
    {
        public static string SPI() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string rutin_PWM_Freq() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string TWI() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string SCALE() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string Aritmatika() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string PID() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string EEPROM() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string Lain() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string CRC() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
        public static string DOTMATRIX88() { throw new NotImplementedException("The AVR routines: the generated program assembles, compiles and uploads"); }
    }
}
