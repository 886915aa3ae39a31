using System;

namespace JaldeNor
{
    /// <summary>
    /// What the instructions that talk to devices outside the ladder's memory share (Modbus master,
    /// I2C, SPI, EEPROM, displays, I/O modules): checks of their constants, of the texts their
    /// generators know, of a chip-select output and of the board they need. In simulation they pass
    /// the power on; their operands take no data-picker table unless the type names one.
    /// </summary>
    public abstract class KomponenLuar : Komponen
    {
        protected KomponenLuar(Tangga xDT, string xhuruf, params string[] xlabel) : base(xDT, xhuruf, xlabel) { }

        protected override string Jenis_operand(char h) { return string.Empty; }

        protected static bool Mega { get { return Project.Hardware_Used.MCU == 128; } }

        /// <summary>
        /// Operands the generator does not read: shown as "-".
        /// </summary>
        protected void Tak_dipakai(string xhuruf)
        {
            foreach (char h in xhuruf) sumber[Indeks(h)] = "-";
        }

        /// <summary>
        /// A constant min..max or, where jenis names kinds, a variable of those kinds.
        /// </summary>
        protected TitikKesalahan Angka(char h, long min, long max, string jenis = "")
        {
            int i = Indeks(h);
            return Periksa(h, jenis + "#") ?? (konstan[i] && (konstanta[i] < min || konstanta[i] > max) ? Salah(h, "di luar batas (" + min + ".." + max + ")") : null);
        }

        /// <summary>
        /// A constant min..max, a word or a long.
        /// </summary>
        protected TitikKesalahan Nilai(char h, long min, long max)
        {
            return Angka(h, min, max, "ILADTCP") ?? (konstan[Indeks(h)] || sumber[Indeks(h)][0] == 'L' || Is_kata(h) ? null : Salah(h, "bukan nilai"));
        }

        /// <summary>
        /// One of the texts the generator knows; its place in the list becomes the constant.
        /// </summary>
        protected TitikKesalahan Pilihan(char h, params string[] pilihan)
        {
            int i = Indeks(h);
            konstanta[i] = Array.IndexOf(pilihan, sumber[i]);
            return konstanta[i] < 0 ? Salah(h, "harus " + string.Join(" / ", pilihan)) : null;
        }

        /// <summary>
        /// A rate of the setting's list; the constant is the index the generators' UBRR tables
        /// (MF4_rMode, MF5_rMode) take.
        /// </summary>
        protected TitikKesalahan Baud(char h) { return Pilihan(h, "9600", "14400", "19200", "38400", "57600", "115200"); }

        /// <summary>
        /// The SPI clock in MHz the MAX7219 blocks know; its index is SPR1:SPR0.
        /// </summary>
        protected TitikKesalahan Clock(char h) { return Pilihan(h, "4", "1", "0.250", "0.125"); }

        /// <summary>
        /// The chip-select output control_bit drives: R.n or B.n, 1..16 on a Mega, 1..8 on the Nano.
        /// </summary>
        protected TitikKesalahan Pin(char h)
        {
            int batas = Mega ? 16 : 8;
            return Periksa_bit(h, "RB") ?? (nomor[Indeks(h)] > batas ? Salah(h, "di luar batas (1.." + batas + ")") : null);
        }

        /// <summary>
        /// Bits copied as whole bytes: the first bit of a byte (n = 1, 9, 17, ...).
        /// </summary>
        protected TitikKesalahan Awal_byte(char h, string jenis)
        {
            return Periksa_bit(h, jenis) ?? (bit[Indeks(h)] != 0 ? Salah(h, "harus awal byte (1, 9, 17, ...)") : null);
        }

        /// <summary>
        /// The Modbus master's slave (A), register or coil address (B) and baud rate; in operand
        /// waktu the reply timeout in ms on the Nano (USART0), or on a Mega (USART1) the register
        /// that takes a slave's exception code (a constant there stores none).
        /// </summary>
        protected TitikKesalahan Modbus(char baud, char waktu)
        {
            return Angka('A', 0, 255) ?? Angka('B', 0, 65535) ?? Baud(baud) ?? (Mega ? Periksa(waktu, "I#") : Angka(waktu, 1, 255));
        }

        /// <summary>
        /// An I/O module: its TWI slave address (A, as set for Upload Module) and board (B).
        /// </summary>
        protected TitikKesalahan Modul() { return Angka('A', 1, 127) ?? Pilihan('B', "Nano", "Mega"); }

        protected TitikKesalahan Kesalahan(string pesan) { return code.ada_kesalahan(code.kode_kesalahan(0, this), pesan, this); }

        /// <summary>
        /// Only the ATmega128 build holds the SPI routines (its SPSR in sbis reach) and USART1.
        /// </summary>
        protected TitikKesalahan Hanya_Mega() { return Mega ? null : Kesalahan("tidak didukung pada board ini"); }
    }

    /// <summary>
    /// The Modbus master's reads (functions 1..4): C coils, inputs or registers of slave A from
    /// address B into tujuan D on (bits up to B.128, where the generators stop writing, or words),
    /// at baud E; F is the reply timeout (Nano) or the exception code (Mega).
    /// </summary>
    public abstract class KomponenModbusBaca : KomponenLuar
    {
        readonly long batas;
        readonly string tujuan;

        protected KomponenModbusBaca(Tangga xDT, long xbatas, string xtujuan) : base(xDT, "ABCDEF", "Slave", "Alamat", "Jumlah", "Tujuan", "Baud", "Waktu/Galat")
        {
            batas = xbatas;
            tujuan = xtujuan;
        }

        public override TitikKesalahan CekKesalahan()
        {
            return Modbus('E', 'F') ?? Angka('C', 1, batas) ?? (tujuan == "B" ? Periksa_bit('D', "B") ?? (nomor[3] > 128 ? Salah('D', "di luar batas (1..128)") : null) : Periksa('D', tujuan));
        }

        protected override string Jenis_operand(char h) { return h == 'D' ? tujuan : h == 'F' ? "I" : string.Empty; }
    }
}
