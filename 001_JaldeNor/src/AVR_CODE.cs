/*
 * Builds AVR assembly text for code generation. It produces single sts/lds lines that move a
 * register to or from an SRAM address, and one- or four-line groups that set, clear or sample a
 * port pin, with the pin state either fixed or taken from a register bit at run time. Callers
 * concatenate the returned strings; nothing here assembles or checks them.
 */
using System.Windows;

namespace JaldeNor
{  public static  class AVR_CODE
    {
        /// <summary>
        /// The address is written in decimal and the register by its enum name, e.g. 256 with ax1
        /// gives "sts 256, ax1". The enum names must therefore match register names defined in the
        /// assembled program.
        /// </summary>
        public static  string Tulis_SRAM_memakai_Register(int alamat, AVR_Reg reg)
        {
            string baris = "sts " + alamat.ToString() + ", " + reg.ToString();
            return baris;
        }

        /// <summary>
        /// Same form with the operands swapped, register first, as lds expects.
        /// </summary>
        public static  string Baca_SRAM_memakai_Register(int alamat, AVR_Reg reg)
        {
            string baris = "lds " + reg.ToString() + ", " + alamat.ToString();
            return baris;
        }

       /// <summary>
       /// Reading returns a whole resource block. Otherwise the result is one sbi or cbi line, or
       /// an empty string when rw is neither on nor off. sbi and cbi reach only the first 32 I/O
       /// registers, so port must be one of those.
       /// </summary>
       public static string Tulis_Port_memakai_Register(AVR_Port_IO port, AVR_Port_RW rw,  int pin,AVR_Port_Style style)
        {
            string baris = string.Empty;
            if (rw == AVR_Port_RW.Baca)
            {
                baris = code.BacaResource(port.ToString() + " detik input.asm", "AVR") + code.CrLF;
                return baris;
            }

            // With active_high, on sets the bit and off clears it. Any other style takes the else
            // branch, where on clears the bit and off sets it.
            if (style == AVR_Port_Style.active_high)
            {
              if (rw == AVR_Port_RW.on)
                {
                    baris = "sbi " + port.ToString() + ", " + pin.ToString();
                }
                if (rw == AVR_Port_RW.off)
                {
                    baris = "cbi " + port.ToString() + ", " + pin.ToString();
                }
            }
            else
            {
               if (rw == AVR_Port_RW.on)
                {
                    baris = "cbi " + port.ToString() + ", " + pin.ToString();
                }
                if (rw == AVR_Port_RW.off)
                {
                    baris = "sbi " + port.ToString() + ", " + pin.ToString();
                }
            }
            return baris;
        }

        /// <summary>
        /// In this variant the pin state comes from a register bit at run time. Each group is four
        /// lines, and each skip instruction guards only the line after it.
        /// </summary>
        public static string Tulis_Port_memakai_Register(AVR_Port_IO port, AVR_Port_RW rw, int pin, AVR_Port_Style style, int nomor_reg_data)
        {
            string baris = string.Empty;

            if (rw == AVR_Port_RW.Baca)
            {
                // sbis skips sbr when the pin is high, and sbic skips cbr when it is low. The mask
                // from code.Hitung_pangkat(2, pin) therefore ends up set in the register exactly
                // when the pin reads 0.
                baris = "sbis " + port.ToString() + "," + pin.ToString() + code.CrLF;
                baris += "sbr " + code.get_low_high_reg(nomor_reg_data) + "," + code.Hitung_pangkat(2, pin).ToString() + code.CrLF;
                baris += "sbic " + port.ToString() + "," + pin.ToString() + code.CrLF;
                baris += "cbr " + code.get_low_high_reg(nomor_reg_data) + "," + code.Hitung_pangkat(2, pin).ToString();
                return baris;
            }

            if (rw == AVR_Port_RW.on)
            {
              switch (style)
                {
                    case AVR_Port_Style.active_high:
                        // sbi runs only when bit number pin of the register is set, and cbi only
                        // when it is clear, so the pin copies the bit.
                        baris = "sbrc " + code.get_reg_name(nomor_reg_data) + "," + pin.ToString() + code.CrLF;
                        baris += "sbi " + port.ToString() + "," + pin.ToString() + code.CrLF;
                        baris += "sbrs " + code.get_reg_name(nomor_reg_data) + "," + pin.ToString() + code.CrLF;
                        baris += "cbi " + port.ToString() + "," + pin.ToString();
                        break;
                    case AVR_Port_Style.active_low:
                        // The tests are swapped here, so the pin takes the inverse of the register
                        // bit.
                        baris = "sbrs " + code.get_reg_name(nomor_reg_data) + "," + pin.ToString() + code.CrLF;
                        baris += "sbi " + port.ToString() + "," + pin.ToString() + code.CrLF;
                        baris += "sbrc " + code.get_reg_name(nomor_reg_data) + "," + pin.ToString() + code.CrLF;
                        baris += "cbi " + port.ToString() + "," + pin.ToString();
                        break;
                }
                
            }
              // For off, the style cases trade sequences: active_low copies the bit and
              // active_high inverts it. Any other rw leaves the empty string.
              if (rw == AVR_Port_RW.off)
              {
                  switch (style)
                      {
                    case AVR_Port_Style.active_low:
                          baris = "sbrc " + code.get_reg_name(nomor_reg_data) + "," + pin.ToString() + code.CrLF;
                          baris += "sbi " + port.ToString() + "," + pin.ToString() + code.CrLF;
                          baris += "sbrs " + code.get_reg_name(nomor_reg_data) + "," + pin.ToString() + code.CrLF;
                          baris += "cbi " + port.ToString() + "," + pin.ToString();
                          break;
                       case AVR_Port_Style.active_high:
                          baris = "sbrs " + code.get_reg_name(nomor_reg_data) + "," + pin.ToString() + code.CrLF;
                          baris += "sbi " + port.ToString() + "," + pin.ToString() + code.CrLF;
                          baris += "sbrc " + code.get_reg_name(nomor_reg_data) + "," + pin.ToString() + code.CrLF;
                          baris += "cbi " + port.ToString() + "," + pin.ToString();
                          break;
                  }
              }         

            return baris;
        }

        
     


    }
}
