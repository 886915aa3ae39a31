using System;

namespace JaldeNor
{
    /// <summary>
    /// An instruction that owns a timer, counter or PWM block (operand A: T.n, C.n or P.n). On a
    /// timer or PWM, B is the time base in ms (10 or 1000); the preset operands go into the block
    /// from +2 on. Each scan copies the presets in and runs the block's tick on the SRAM image, as
    /// the generators and the tick routines of Rutin_AVR.Timer_Counter_SPWM do on the board.
    /// </summary>
    public abstract class KomponenBlok : Komponen
    {
        protected readonly char blok;
        readonly string preset;
        public int timebase;
        protected int selisih;
        int terakhir, dipanggil;

        protected KomponenBlok(Tangga xDT, char xblok, string xpreset, string xhuruf, params string[] xlabel) : base(xDT, xhuruf, xlabel)
        {
            blok = xblok;
            preset = xpreset;
        }

        /// <summary>
        /// An operand with an empty label (the counters' B, which nothing reads) gets no row.
        /// </summary>
        protected override void Isi_tampilan()
        {
            base.Isi_tampilan();
            for (int n = label.Length - 1; n >= 0; n--) if (label[n] == string.Empty) Isi.Children.RemoveAt(n + 1);
        }

        protected override string Jenis_operand(char h) { return h == 'A' ? blok.ToString() : preset.IndexOf(h) >= 0 ? "I" : string.Empty; }

        public override TitikKesalahan CekKesalahan()
        {
            TitikKesalahan e = Periksa('A', blok.ToString());
            if (e == null && sumber[0].Split('.').Length != 2) e = Salah('A', "bukan " + blok + ".n");
            if (e == null && blok != 'C')
            {
                e = Periksa('B', "#");
                timebase = (int)konstanta[1];
                if (e == null && timebase != 10 && timebase != 1000) e = Salah('B', "harus 10 atau 1000");
            }
            foreach (char h in preset) e = e ?? Periksa(h, "I#");
            return e;
        }

        public override bool Simulate(ref bool signal)
        {
            // The generators clamp a timer's or PWM's negative preset to 0, not a counter's.
            for (int n = 0; n < preset.Length; n++)
            {
                short k = (short)Baca(preset[n]);
                code.Tulis_SRAM_Short(alamat[0] + 2 + n * 2, blok == 'C' || k > 0 ? k : (short)0);
            }
            selisih = Selisih();
            code.Tulis_SRAM_Byte(alamat[0], (byte)Tick(code.baca_SRAM_byte(alamat[0]), signal));
            return signal;
        }

        /// <summary>
        /// The whole time-base units since the last scan by the PC's clock (the board's Selisih_10ms
        /// or Selisih_1s); the first scan, and one after a pause of the simulation, counts from now.
        /// </summary>
        int Selisih()
        {
            int t = Environment.TickCount, satuan = timebase == 10 ? 10 : 1000;
            if ((uint)(t - dipanggil) > 1000) terakhir = t;
            dipanggil = t;
            int n = (t - terakhir) / satuan;
            terakhir += n * satuan;
            return n;
        }

        protected short ACC
        {
            get { return code.baca_SRAM_short(alamat[0] + (blok == 'P' ? 6 : 4)); }
            set { code.Tulis_SRAM_Short(alamat[0] + (blok == 'P' ? 6 : 4), value); }
        }

        protected short PRE { get { return code.baca_SRAM_short(alamat[0] + 2); } }

        /// <summary>
        /// The block's tick: its new status byte from the old one and the rung's power.
        /// </summary>
        protected virtual int Tick(int s, bool on) { return s; }

        /// <summary>
        /// The timers' first step: EN, and the rung state kept in bit 3, follow the power; returns
        /// the rung state of the last scan.
        /// </summary>
        protected static bool Tepi(ref int s, bool on)
        {
            bool lama = (s & 8) != 0;
            s = on ? s | 9 : s & ~9;
            return lama;
        }

        /// <summary>
        /// TON_Tick and RTO_Tick timing: ACC counts up (TT) to PRE, then DN; an ACC past PRE is not
        /// stored.
        /// </summary>
        protected int Naik(int s)
        {
            if (selisih == 0) return s;
            short a = (short)(ACC + selisih);
            if (a < PRE) { ACC = a; return s & ~4 | 2; }
            if (a == PRE) ACC = a;
            return s & ~2 | 4;
        }

        /// <summary>
        /// ROTON_Tick and TOF_Tick timing: ACC counts down, with status bits jalan until it reaches
        /// 0, then selesai; an ACC below 0 is not stored.
        /// </summary>
        protected int Turun(int s, int jalan, int selesai)
        {
            if (selisih == 0) return s;
            short a = (short)(ACC - selisih);
            if (a >= 0) ACC = a;
            return s & ~6 | (a > 0 ? jalan : selesai);
        }

        /// <summary>
        /// Count_Up and Count_Down: on the power's rising edge (bit cu keeps the power) ACC steps by
        /// arah and DN = ACC >= PRE; an up count past 32767 sets OV and keeps ACC.
        /// </summary>
        protected int Hitung(int s, bool on, int cu, int arah)
        {
            if (!on) return s & ~cu;
            if ((s & cu) != 0) return s;
            int a = ACC + arah;
            if (a > short.MaxValue) return s | cu | 8;
            ACC = (short)a;
            return ACC >= PRE ? s | cu | 4 : (s | cu) & ~4;
        }

        /// <summary>
        /// The block's operand shows its ACC.
        /// </summary>
        public override bool update(ref bool signal)
        {
            base.update(ref signal);
            nilai_online[0] = ACC.ToString();
            Ubah("Nilai_online");
            return signal;
        }
    }
}
