namespace JaldeNor
{
    /// <summary>
    /// Sets pulse output channel A (1: Timer1, 2: Timer3, Mega only) to frequency B (Hz) and duty
    /// C (per mille); on the PC it passes the power on.
    /// </summary>
    public class SETPWM : Komponen
    {
        public SETPWM(Tangga xDT) : base(xDT, "ABC", "Kanal", "Frek Hz", "Duty ‰") { }

        protected override string Jenis_operand(char h) { return h == 'A' ? string.Empty : "I"; }

        public override TitikKesalahan CekKesalahan()
        {
            return Periksa('A', "#") ?? (konstanta[0] != 1 && konstanta[0] != 2 ? Salah('A', "harus 1 atau 2") : null) ?? (konstanta[0] == 2 && Project.Hardware_Used.MCU != 128 ? Salah('A', "tidak didukung pada board ini") : null) ?? Periksa('B', "I#") ?? Periksa('C', "I#");
        }
    }
}
