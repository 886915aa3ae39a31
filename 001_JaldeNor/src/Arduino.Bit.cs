namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Sets bit Konstanta_A of the integer or long B while the rung is on. B is stored high
        /// byte first, so bit n lies in the byte (n / 8) places before the last one.
        /// </summary>
        public static string SET(Ikomponen ax, string nama_komponen)
        {
            string temp = code.CrLF;
            SET b = ax as SET;

            temp = temp + AVR_CODE.Cek_Signal(nama_komponen);

            int alamat = b.Alamat_pada_SRAM_B + (b.Source_B[0] == 'L' ? 3 : 1) - b.Konstanta_A / 8;
            temp = temp + AVR_CODE.Baca_SRAM_menuju_Register(alamat, "ac1");
            temp = temp + code.CrLF + "sbr ac1, " + AVR_CODE.bit_mask_ref_true((byte)(b.Konstanta_A % 8)).ToString();
            temp = temp + AVR_CODE.Tulis_SRAM_memakai_Register(alamat, "ac1");

            temp = temp + code.CrLF + nama_komponen + ":";
            return temp;
        }
    }
}
