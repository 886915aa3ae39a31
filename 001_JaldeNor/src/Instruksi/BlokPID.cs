namespace JaldeNor
{
    /// <summary>
    /// The 30-byte PID block at I.n (15 words, high byte first), laid out as STARTUP_AVR's work
    /// area at 0x0246: 0 PV, 2 SP, 4 Kp, 6 Ki, 8 Kd, 10 interval (ms), 12 integral limit, 14 output
    /// max, 16 output min, 18 output (CV), 20 error sum, 22 last error, 24 time, 26 error, 28 error
    /// difference.
    /// </summary>
    public abstract class BlokPID : KomponenData
    {
        protected BlokPID(Tangga xDT, string xhuruf, string[] xjenis, params string[] xlabel) : base(xDT, xhuruf, xjenis, xlabel) { }

        public override TitikKesalahan CekKesalahan()
        {
            return base.CekKesalahan() ?? (nomor[0] > 86 ? Salah('A', "di luar batas (1..86)") : null);
        }

        protected short Blok(int offset) { return code.baca_SRAM_short(alamat[0] + offset); }

        protected void Blok(int offset, long nilai) { code.Tulis_SRAM_Short(alamat[0] + offset, (short)nilai); }
    }
}
