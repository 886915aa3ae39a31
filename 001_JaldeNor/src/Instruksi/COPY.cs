namespace JaldeNor
{
    /// <summary>
    /// Copies Dari to Ke. A bit operand (S, R, B) stands for 16 bits: its byte (low) and the next
    /// (high); a long takes 32 bits, and a word from a wider value is held to −32768..32767.
    /// </summary>
    public class COPY : KomponenData
    {
        public COPY(Tangga xDT) : base(xDT, "AB", new[] { "SRBTCPILA#", "SRBTCPIL" }, "Dari", "Ke") { }

        public new int Konstanta_A { get { return (int)konstanta[0]; } }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            bool bitA = "SRB".IndexOf(Source_A[0]) >= 0;
            int v = bitA ? code.baca_SRAM_byte(alamat[0]) | code.baca_SRAM_byte(alamat[0] + 1) << 8 : (int)Baca('A');
            if ("SRB".IndexOf(Source_B[0]) >= 0)
            {
                code.Tulis_SRAM_Byte(alamat[1], (byte)v);
                code.Tulis_SRAM_Byte(alamat[1] + 1, (byte)(v >> 8));
            }
            else if (bitA && Source_B[0] != 'L') code.Tulis_SRAM_Short(alamat[1], (short)v);
            else Tulis('B', v);
            return signal;
        }
    }
}
