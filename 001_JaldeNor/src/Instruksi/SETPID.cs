namespace JaldeNor
{
    /// <summary>
    /// Writes the constants into the PID block (B..J at offsets 2..16 in the order B C D E J F H
    /// I) and clears its state (offsets 20..29), every scan the power is on.
    /// </summary>
    public class SETPID : BlokPID
    {
        public SETPID(Tangga xDT) : base(xDT, "ABCDEFHIJ", new[] { "I", "#", "#", "#", "#", "#", "#", "#", "#" }, "Blok", "SP", "Kp", "Ki", "Kd", "Batas I", "Maks", "Min", "Interval") { }

        public override bool Simulate(ref bool signal)
        {
            if (!signal) return signal;
            for (int n = 0; n < 8; n++) Blok(2 + 2 * n, (short)konstanta[Indeks("BCDEJFHI"[n])]);
            for (int o = 20; o < 30; o += 2) Blok(o, 0);
            return signal;
        }
    }
}
