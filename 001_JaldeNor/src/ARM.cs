/*
 * Builds AVR assembly text that loads an SRAM byte and clears line_energy unless the chosen bit is
 * set.
 */
namespace JaldeNor
{
	public class ARM
	{
		public static string NO(Ikomponen ax,string nama_komponen)
		{
			string Call_Komponen;
			Call_Komponen=code.CrLF;
			NO NO_1=ax as NO;

			Call_Komponen=Call_Komponen+AVR_CODE.Cek_Signal(nama_komponen);
			Call_Komponen=Call_Komponen+AVR_CODE.Baca_SRAM_menuju_Register(NO_1.Alamat_pada_SRAM, "ac1");
			// sbrs skips the next instruction when the bit is set, so line_energy stays as it was
			// only for a set bit.
			Call_Komponen=Call_Komponen+code.CrLF+"sbrs ac1,"+NO_1.Bit_posisi.ToString();
			Call_Komponen=Call_Komponen+code.CrLF+"ldi line_energy, 0";
			Call_Komponen=Call_Komponen+code.CrLF+nama_komponen+":";
			return Call_Komponen;
		}
	}
}
