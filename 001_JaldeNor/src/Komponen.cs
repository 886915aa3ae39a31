/*
 * A base for ladder-diagram instructions shown as WPF controls. Each instruction keeps up to ten
 * operands, A to J, as text. Periksa turns an operand into an SRAM address, a bit, a block number
 * or a constant, and Baca, Tulis and their bit forms read and write the SRAM image at that
 * address. Edits from typing, drops and the data picker go through Ubah_Operand and Ubah_Property,
 * which record the rung before and after for undo. update refreshes each operand's live value, and
 * KomponenBit narrows this to a single-bit contact or coil.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace JaldeNor
{
    /// <summary>
    /// What every instruction has: its operands A..J as text, their resolved addresses, bits and
    /// constants (read by the Arduino generators), its comment, its look in the rung and its
    /// editing (typing, dropping, the data picker, undo). An instruction names its operands and
    /// their labels, and writes its own CekKesalahan, Simulate and what else differs.
    /// </summary>
    public abstract class Komponen : UserControl, Ikomponen
    {
        /// <summary>
        /// The operand letters in the order of Ubah_Property and the text form, and their labels.
        /// </summary>
        protected readonly string huruf;
        /// <summary>
        /// The label of each letter of huruf, by position. A letter with no label is shown and
        /// reported under the letter itself.
        /// </summary>
        protected readonly string[] label;
        /// <summary>
        /// All per-operand arrays are indexed by Indeks, so 'A' is 0 and 'J' is 9. Letters not in
        /// huruf keep null text.
        /// </summary>
        protected readonly string[] sumber = new string[10];
        /// <summary>
        /// The text shown beside each operand while online, filled by update.
        /// </summary>
        protected readonly string[] nilai_online = new string[10];
        /// <summary>
        /// The resolved SRAM byte address of each operand, set by Periksa and used by Baca and
        /// Tulis.
        /// </summary>
        protected readonly int[] alamat = new int[10];
        /// <summary>
        /// The bit within the byte at alamat, 0 to 7, for bit operands and block status bits.
        /// </summary>
        protected readonly byte[] bit = new byte[10];
        /// <summary>
        /// The parsed value of a constant operand, valid only while konstan for that operand is
        /// true.
        /// </summary>
        protected readonly long[] konstanta = new long[10];
        protected readonly bool[] konstan = new bool[10];
        /// <summary>
        /// The variable number n from "X.n", for example 3 for "T.3.DN".
        /// </summary>
        protected readonly int[] nomor = new int[10];
        /// <summary>
        /// The letter of the operand row last clicked, right-clicked or dropped on.
        /// </summary>
        public string string_ID;

        /// <summary>
        /// Bangun runs last because the rows it builds bind to the operand texts, which start as
        /// "?" so an untouched operand reads as empty to Periksa.
        /// </summary>
        protected Komponen(Tangga xDT, string xhuruf, params string[] xlabel)
        {
            TanggaOrtu = xDT;
            huruf = xhuruf;
            label = xlabel;
            foreach (char h in huruf) sumber[h - 'A'] = "?";
            Bangun();
        }

        /// <summary>
        /// Maps an operand letter to its array slot, for example 'C' to 2.
        /// </summary>
        public static int Indeks(char h) { return h - 'A'; }
        public string Huruf { get { return huruf; } }
        public string[] Label { get { return label; } }

        #region Operand
        public string Source_A { get { return sumber[0]; } set { Set_sumber(0, value); } }
        public string Source_B { get { return sumber[1]; } set { Set_sumber(1, value); } }
        public string Source_C { get { return sumber[2]; } set { Set_sumber(2, value); } }
        public string Source_D { get { return sumber[3]; } set { Set_sumber(3, value); } }
        public string Source_E { get { return sumber[4]; } set { Set_sumber(4, value); } }
        public string Source_F { get { return sumber[5]; } set { Set_sumber(5, value); } }
        public string Source_G { get { return sumber[6]; } set { Set_sumber(6, value); } }
        public string Source_H { get { return sumber[7]; } set { Set_sumber(7, value); } }
        public string Source_I { get { return sumber[8]; } set { Set_sumber(8, value); } }
        public string Source_J { get { return sumber[9]; } set { Set_sumber(9, value); } }

        /// <summary>
        /// Any operand change passes through here, so the running check and the change notification
        /// apply to every setter and to Ubah_Property.
        /// </summary>
        protected void Set_sumber(int i, string value)
        {
            if (!Perpanjangan.CheckPropertyChanged(sumber[i], ref value)) return;
            // Operands can't be edited while the ladder runs.
            if (Project.IsRunning()) return;
            sumber[i] = value;
            // The notified name matches the Source_X property, so the row bound to it redraws.
            Ubah("Source_" + (char)('A' + i));
        }

        public int Alamat_pada_SRAM { get { return alamat[0]; } }
        public byte Bit_posisi { get { return bit[0]; } }
        public int Nomor_Komponen { get { return nomor[0]; } }
        public int Nomor_KomponenC { get { return nomor[2]; } }
        public int Alamat_pada_SRAM_A { get { return alamat[0]; } }
        public int Alamat_pada_SRAM_B { get { return alamat[1]; } }
        public int Alamat_pada_SRAM_C { get { return alamat[2]; } }
        public int Alamat_pada_SRAM_D { get { return alamat[3]; } }
        public int Alamat_pada_SRAM_E { get { return alamat[4]; } }
        public int Alamat_pada_SRAM_F { get { return alamat[5]; } }
        public int Alamat_pada_SRAM_G { get { return alamat[6]; } }
        public int Alamat_pada_SRAM_H { get { return alamat[7]; } }
        public int Alamat_pada_SRAM_I { get { return alamat[8]; } }
        public byte Bit_posisiA { get { return bit[0]; } }
        public byte Bit_posisiB { get { return bit[1]; } }
        public byte Bit_posisiC { get { return bit[2]; } }
        public byte Bit_posisiD { get { return bit[3]; } }
        /// <summary>
        /// These truncate to 16 bits, so a constant of 70000 reads as 4464 here. Baca uses the full
        /// long.
        /// </summary>
        public short Konstanta_A { get { return (short)konstanta[0]; } }
        public short Konstanta_B { get { return (short)konstanta[1]; } }
        public short Konstanta_C { get { return (short)konstanta[2]; } }
        public short Konstanta_D { get { return (short)konstanta[3]; } }
        public short Konstanta_E { get { return (short)konstanta[4]; } }
        public short Konstanta_F { get { return (short)konstanta[5]; } }
        public short Konstanta_G { get { return (short)konstanta[6]; } }
        public short Konstanta_H { get { return (short)konstanta[7]; } }
        public short Konstanta_I { get { return (short)konstanta[8]; } }
        public short Konstanta_J { get { return (short)konstanta[9]; } }
        public bool Is_Source_A_Konstant { get { return konstan[0]; } }
        public bool Is_Source_B_Konstant { get { return konstan[1]; } }
        public bool Is_Source_C_Konstant { get { return konstan[2]; } }
        public bool Is_Source_D_Konstant { get { return konstan[3]; } }
        public bool Is_Source_E_Konstant { get { return konstan[4]; } }
        public bool Is_Source_F_Konstant { get { return konstan[5]; } }
        public bool Is_Source_G_Konstant { get { return konstan[6]; } }

        /// <summary>
        /// Resolves operand h against the kinds it may be ("SRB" bit variables, 'I' integer, 'L'
        /// long, 'A' analog, 'D' date-time, 'T'/'C'/'P' timer, counter and PWM blocks or their
        /// members, '#' a constant) and fills its address, bit, number and constant. Returns the
        /// error point when it is none of them.
        /// </summary>
        protected TitikKesalahan Periksa(char h, string jenis)
        {
            // Worked cases: "B.10" gives Binary + 1, bit 1. "I.5" gives Integer + 8. "T.3.ACC"
            // gives Timer + 12 + 2 + 2 = Timer + 16. "T.3.DN" gives Timer + 12, bit 2.
            int i = Indeks(h);
            string s = sumber[i];
            // Cleared first so that an operand changed from a constant to a variable no longer
            // reads as the old constant.
            konstan[i] = false;
            if (string.IsNullOrEmpty(s) || s == "?") return Salah(h, "kosong");
            // A number is taken as a constant only when jenis allows '#'. Otherwise text like "5"
            // fails below because it has no dot.
            if (jenis.Contains('#') && long.TryParse(s, out long k))
            {
                konstan[i] = true;
                konstanta[i] = k;
                return null;
            }
            string[] p = s.Split('.');
            // The letter must be a single character that jenis allows, followed by a whole number
            // of at least 1. So "I.0", "X.1", "I" and "II.1" are all rejected.
            if (p[0].Length != 1 || !jenis.Contains(p[0][0]) || p.Length < 2 || !int.TryParse(p[1], out int n) || n < 1) return Salah(h, "tidak benar");
            nomor[i] = n;
            char awal = p[0][0];
            int batas; int dasar; int lebar;
            // batas is the highest number allowed, dasar the start of that kind's area and lebar
            // the bytes per variable. Zero means eight variables share a byte. Any other allowed
            // letter falls to the last case.
            switch (awal)
            {
                case 'S': batas = 128; dasar = PetaMemori.Switch; lebar = 0; break;
                case 'R': batas = 128; dasar = PetaMemori.Relay; lebar = 0; break;
                case 'B': batas = 256; dasar = PetaMemori.Binary; lebar = 0; break;
                case 'I': batas = 100; dasar = PetaMemori.Integer; lebar = 2; break;
                case 'L': batas = 6; dasar = PetaMemori.Long; lebar = 4; break;
                case 'A': batas = 2; dasar = PetaMemori.Analog; lebar = 2; break;
                case 'D': batas = 7; dasar = PetaMemori.DateTime; lebar = 2; break;
                case 'T': batas = 32; dasar = PetaMemori.Timer; lebar = 6; break;
                case 'C': batas = 25; dasar = PetaMemori.Counter; lebar = 6; break;
                default: batas = 8; dasar = PetaMemori.SPWM; lebar = 8; break;
            }
            if (n > batas) return Salah(h, "di luar batas (1.." + batas + ")");
            if (lebar == 0)
            {
                // Bits pack eight to a byte from the area's start. For example, S.9 gives Switch +
                // 1, bit 0.
                alamat[i] = dasar + (n - 1) / 8;
                bit[i] = (byte)((n - 1) % 8);
                // A bit variable can have no member, so "S.1.X" is rejected.
                return p.Length == 2 ? null : Salah(h, "tidak benar");
            }
            alamat[i] = dasar + (n - 1) * lebar;
            // A bare "T.n", "C.n" or "P.n" names the whole block at its base address.
            if (p.Length == 2) return null;
            if ("TCP".IndexOf(awal) < 0 || p.Length != 3) return Salah(h, "tidak benar");
            // The members of a block: status bits in its first byte, words after it.
            string anggota = awal == 'T' ? "EN TT DN" : awal == 'C' ? "CU CD DN OV UN" : "EN ST";
            string kata = awal == 'P' ? "ON OFF ACC" : "PRE ACC";
            // A name found among the status bits keeps the block's base address and takes that
            // bit. A name found among the words moves the address past the status byte pair to the
            // word. For P, ON is base + 2, OFF is + 4 and ACC is + 6.
            int b = Array.IndexOf(anggota.Split(' '), p[2]);
            int w = Array.IndexOf(kata.Split(' '), p[2]);
            if (b >= 0) bit[i] = (byte)b;
            else if (w >= 0) alamat[i] += 2 + w * 2;
            else return Salah(h, "tidak benar");
            return null;
        }

        /// <summary>
        /// As Periksa, for an operand that must be one bit: S, R or B, or a status bit of a timer,
        /// counter or PWM block (T.n.DN ...).
        /// </summary>
        protected TitikKesalahan Periksa_bit(char h, string jenis)
        {
            // Periksa runs first, so the address and bit are filled before the bit test below.
            TitikKesalahan e = Periksa(h, jenis);
            if (e != null) return e;
            string s = sumber[Indeks(h)];
            // "C.2.DN" passes and "C.2.PRE" fails. "I.1" and a bare "T.1" fail because they are
            // neither S, R, B nor a three-part member.
            return "SRB".Contains(s[0]) || (s.Split('.').Length == 3 && !Is_kata(h)) ? null : Salah(h, "bukan bit");
        }

        /// <summary>
        /// True when operand h is a whole word register (I, A, D, or a PRE/ACC/ON/OFF member).
        /// </summary>
        protected bool Is_kata(char h)
        {
            // Relies on a non-empty text, since it reads the first character. This is only true
            // after a successful Periksa.
            string s = sumber[Indeks(h)];
            return "IAD".Contains(s[0]) || s.EndsWith("PRE") || s.EndsWith("ACC") || s.EndsWith("ON") || s.EndsWith("OFF");
        }

        protected TitikKesalahan Salah(char h, string pesan)
        {
            // The label is found by the letter's place in huruf, while the error code uses its
            // A..J slot plus one, so A is code 1.
            int i = huruf.IndexOf(h);
            string nama = i >= 0 && i < label.Length ? label[i] : h.ToString();
            return code.ada_kesalahan(code.kode_kesalahan(Indeks(h) + 1, this), nama + " " + pesan, this);
        }

        /// <summary>
        /// The operand's value now: a constant, a long, a word or a bit of the SRAM image.
        /// </summary>
        protected long Baca(char h)
        {
            // Uses the address, bit and constant left by the last Periksa on this operand, not the
            // current text.
            int i = Indeks(h);
            string s = sumber[i];
            if (konstan[i]) return konstanta[i];
            // A long spans two words with the high word first. The low word is cast to ushort so
            // it is not sign-extended: high 1 and low -1 give 65536 | 65535 = 131071.
            if (s[0] == 'L') return code.baca_SRAM_short(alamat[i]) << 16 | (ushort)code.baca_SRAM_short(alamat[i] + 2);
            if (Is_kata(h)) return code.baca_SRAM_short(alamat[i]);
            return BacaBit(h) ? 1 : 0;
        }

        protected void Tulis(char h, long nilai)
        {
            // The same choice as Baca: a long writes two words, a word is clamped, and anything
            // else is one bit.
            int i = Indeks(h);
            if (sumber[i][0] == 'L')
            {
                code.Tulis_SRAM_Short(alamat[i], (short)(nilai >> 16));
                code.Tulis_SRAM_Short(alamat[i] + 2, (short)nilai);
            }
            else if (Is_kata(h)) code.Tulis_SRAM_Short(alamat[i], (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, nilai)));
            else TulisBit(h, nilai != 0);
        }

        protected bool BacaBit(char h)
        {
            int i = Indeks(h);
            // For example, a byte of 0x08 with bit 3 reads true.
            return (code.baca_SRAM_byte(alamat[i]) >> bit[i] & 1) == 1;
        }

        protected void TulisBit(char h, bool nilai)
        {
            int i = Indeks(h);
            // Read, change one bit and write back, so the other seven bits in the byte are kept.
            byte b = code.baca_SRAM_byte(alamat[i]);
            code.Tulis_SRAM_Byte(alamat[i], nilai ? (byte)(b | 1 << bit[i]) : (byte)(b & ~(1 << bit[i])));
        }
        #endregion

        #region Ikomponen
        public string Jenis { get { return GetType().Name; } set { } }

        private bool _Lewat, _IsMarked, _Tampilkan_keterangan, _Is_Online, _Val, _IsSelected, _Bit_Input, _Bit_Output, _IsEdit;
        private string _Keterangan = string.Empty;
        private Thickness _Sumber_Margin;
        private Ikomponen _Komponen_Sesudah;
        private Tangga _TanggaOrtu;

        public bool Lewat { get { return _Lewat; } set { Atur(ref _Lewat, value); } }
        public bool IsMarked { get { return _IsMarked; } set { Atur(ref _IsMarked, value); } }
        public bool Is_Online { get { return _Is_Online; } set { Atur(ref _Is_Online, value); } }
        public bool Val { get { return _Val; } set { Atur(ref _Val, value); } }
        public bool IsSelected { get { return _IsSelected; } set { Atur(ref _IsSelected, value); } }
        public bool Bit_Input { get { return _Bit_Input; } set { Atur(ref _Bit_Input, value); } }
        public bool Bit_Output { get { return _Bit_Output; } set { Atur(ref _Bit_Output, value); } }
        public bool IsEdit { get { return _IsEdit; } set { Atur(ref _IsEdit, value); } }
        public bool Tampilkan_keterangan { get { return _Tampilkan_keterangan; } set { Atur(ref _Tampilkan_keterangan, value); } }
        public Thickness Sumber_Margin { get { return _Sumber_Margin; } set { Atur(ref _Sumber_Margin, value); } }
        public Tangga TanggaOrtu { get { return _TanggaOrtu; } set { Atur(ref _TanggaOrtu, value); } }
        public Ikomponen Komponen_Sesudah
        {
            get { return _Komponen_Sesudah; }
            // A newly linked next instruction starts with its input bit cleared.
            set { if (Atur(ref _Komponen_Sesudah, value) && value != null) value.Bit_Input = false; }
        }

        public string Keterangan
        {
            get { return _Keterangan; }
            // The comment is shown whenever it is non-empty. null is stored as an empty string, so
            // ToDataString never writes null.
            set { Tampilkan_keterangan = !string.IsNullOrEmpty(value); Atur(ref _Keterangan, value ?? string.Empty); }
        }

        /// <summary>
        /// The setter ignores its value and only raises the notification, so bindings read
        /// ActualHeight again.
        /// </summary>
        public double Tinggi { get { return ActualHeight; } set { Ubah("Tinggi"); } }

        /// <summary>
        /// CallerMemberName fills nama with the calling property's name, so each setter notifies
        /// under its own name. Returns true only when the value changed.
        /// </summary>
        protected bool Atur<T>(ref T lama, T baru, [System.Runtime.CompilerServices.CallerMemberName] string nama = null)
        {
            if (!Perpanjangan.CheckPropertyChanged(lama, ref baru)) return false;
            lama = baru;
            Ubah(nama);
            return true;
        }

        protected void Ubah(string nama) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nama)); }
        public event PropertyChangedEventHandler PropertyChanged;

        public abstract TitikKesalahan CekKesalahan();

        /// <summary>
        /// An instruction that only talks to outside hardware passes the power on.
        /// </summary>
        public virtual bool Simulate(ref bool signal) { return signal; }

        /// <summary>
        /// A contact only reads: the live view runs its Simulate to show the power after it.
        /// </summary>
        protected virtual bool Kontak { get { return false; } }

        /// <summary>
        /// The live view: each operand's value from the SRAM image, and the power out.
        /// </summary>
        public virtual bool update(ref bool signal)
        {
            // Only a contact that checks clean changes the power here. Other instructions pass the
            // incoming signal through.
            if (Kontak && CekKesalahan() == null) signal = Simulate(ref signal);
            for (int n = 0; n < huruf.Length; n++)
            {
                char h = huruf[n];
                string s = sumber[Indeks(h)];
                // Constants, empty texts and texts not of the form "X.…" with a known kind letter
                // show nothing. Everything else shows Baca's current value.
                nilai_online[Indeks(h)] = konstan[Indeks(h)] || s == null || s.Length < 3 || "SRBITCPLAD".IndexOf(s[0]) < 0 || s[1] != '.' ? string.Empty : Baca(h).ToString();
            }
            // The array's elements raise no change of their own, so this notification makes the
            // bindings to Nilai_online[i] read again.
            Ubah("Nilai_online");
            Bit_Output = signal;
            return signal;
        }

        public bool Get_Orientation() { return true; }
        public virtual double Get_Lebar() { return Width; }
        public double Get_Tinggi() { return Tinggi; }
        public virtual ObservableCollection<Ikomponen> cari_posisi(Ikomponen xObject) { return null; }
        public void Remove_binding() { }

        public virtual string ToDataString()
        {
            // The form is open, type name, splitter, then each operand followed by prop_splitter,
            // then the comment and close. LoadData reads the same order back.
            string s = Karakter.komp_open + Jenis + Karakter.komp_splitter;
            foreach (char h in huruf) s += sumber[Indeks(h)] + Karakter.prop_splitter;
            return s + Keterangan + Karakter.komp_close;
        }

        /// <summary>
        /// Takes the part after the type name: the operands in order, then the comment.
        /// </summary>
        public virtual void LoadData(string input_string)
        {
            // With huruf "AB" and text "I.1", "5", "hi", "there" split on prop_splitter, A is
            // "I.1", B is "5" and the comment is "hi" and "there" joined again. So a comment that
            // contains the splitter survives.
            string[] t = input_string.Split(Karakter.prop_splitter);
            // Written straight to the arrays, so loading bypasses the running check and undo.
            // Operands missing from the input keep their current text.
            for (int n = 0; n < huruf.Length && n < t.Length; n++) sumber[Indeks(huruf[n])] = t[n];
            Keterangan = string.Join(Karakter.prop_splitter.ToString(), t.Skip(huruf.Length));
            foreach (char h in huruf) Ubah("Source_" + h);
        }

        /// <summary>
        /// The instruction's position in its parent rung's list.
        /// </summary>
        public int get_index() { return TanggaOrtu.Daftar_komponen.IndexOf(this); }

        public Grid CopyUI()
        {
            return Tangga.cloneElement(GridUtama) as Grid;
        }

        /// <summary>
        /// Opens the instruction's settings in the editor panel.
        /// </summary>
        public bool buka_setting()
        {
            // Project.KomponenEdit points at the instruction being edited. tutup_setting clears it
            // only if it still points here.
            Project.KomponenEdit = this;
            IsEdit = true;
            return true;
        }

        public void tutup_setting()
        {
            IsEdit = false;
            GridKet.Visibility = Visibility.Collapsed;
            if (Project.KomponenEdit == this) Project.KomponenEdit = null;
        }

        public bool buka_setting_ket()
        {
            // Fills the editor with the current comment and focuses it.
            IsEdit = true;
            GridKet.Visibility = Visibility.Visible;
            inp_keterangan.Text = Keterangan;
            inp_keterangan.Focus();
            Project.KomponenEdit = this;
            return true;
        }
        #endregion

        #region Ubah
        /// <summary>
        /// Sets the operands (in the order of the letters) and the comment, recorded for undo as
        /// the rung before and after.
        /// </summary>
        public void Ubah_Property(params string[] nilai)
        {
            // The whole rung is taken as text before and after, so the undo step can restore any
            // operand or the comment.
            string lama = TanggaOrtu.ToDataString();
            // The last element of nilai is always the comment, so nilai needs at least one
            // element. Extra values beyond the letters are ignored.
            for (int n = 0; n < nilai.Length - 1 && n < huruf.Length; n++) Set_sumber(Indeks(huruf[n]), nilai[n]);
            Keterangan = nilai[nilai.Length - 1];
            string baru = TanggaOrtu.ToDataString();
            // No undo entry, selection or notification when nothing changed. This also happens
            // while running, because Set_sumber then ignores the edits.
            if (lama == baru) return;
            Project.UnDoObject.Ubah_Properti(lama, baru, TanggaOrtu, TanggaOrtu.Diagram_tangga);
            Tangga.Selected_Object = this;
            Project.ada_sumber_instruksi_berubah();
        }

        /// <summary>
        /// Changes one operand (or, for ' ', the comment), keeping the others.
        /// </summary>
        public virtual void Ubah_Operand(char h, string isi)
        {
            // ' ' matches no letter, so every operand keeps its text and only the comment is
            // replaced. With huruf "AB" and h 'B', the result is { A's text, isi, comment }.
            string[] nilai = huruf.Select(x => x == h ? isi : sumber[Indeks(x)]).Concat(new[] { h == ' ' ? isi : Keterangan }).ToArray();
            Ubah_Property(nilai);
        }
        #endregion

        #region Tampilan
        protected Grid GridUtama, GridKet;
        protected TextBox inp_keterangan;
        protected StackPanel Isi;

        /// <summary>
        /// A box with the type name and a row per operand (label, text, live value), the comment
        /// under it and the comment editor.
        /// </summary>
        void Bangun()
        {
            // 130 is the default width. KomponenBit sets its own width after this runs.
            Width = 130;
            GridUtama = new Grid { Background = Brushes.Transparent };
            StackPanel tumpuk = new StackPanel();
            Border kotak = new Border { BorderThickness = new Thickness(1), Margin = new Thickness(4), Padding = new Thickness(3) };
            kotak.SetBinding(Border.BorderBrushProperty, new Binding("IsSelected") { Source = this, Converter = new Konverter(v => (bool)v ? Brushes.DodgerBlue : Brushes.Black) });
            // Green only when the output is on and the instruction is online, white otherwise.
            kotak.SetBinding(Border.BackgroundProperty, new Binding("Bit_Output") { Source = this, Converter = new Konverter(v => (bool)v && Is_Online ? Brushes.LightGreen : Brushes.White) });
            Isi = new StackPanel();
            kotak.Child = Isi;
            Isi_tampilan();
            tumpuk.Children.Add(kotak);

            TextBlock ket = new TextBlock { TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Center, FontStyle = FontStyles.Italic };
            ket.SetBinding(TextBlock.TextProperty, new Binding("Keterangan") { Source = this });
            ket.SetBinding(VisibilityProperty, new Binding("Tampilkan_keterangan") { Source = this, Converter = new BooleanToVisibilityConverter() });
            // A double click on the shown comment opens its editor.
            ket.MouseLeftButtonDown += (s, e) => { if (e.ClickCount == 2) buka_setting_ket(); };
            tumpuk.Children.Add(ket);

            GridKet = new Grid { Visibility = Visibility.Collapsed };
            GridKet.ColumnDefinitions.Add(new ColumnDefinition());
            GridKet.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            GridKet.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            inp_keterangan = new TextBox { TextWrapping = TextWrapping.Wrap };
            inp_keterangan.PreviewKeyDown += (s, e) =>
            {
                // Return closes the editor and then commits the text as the comment. Escape only
                // closes, keeping the old comment.
                if (e.Key == Key.Return) { tutup_setting(); Ubah_Operand(' ', inp_keterangan.Text); }
                else if (e.Key == Key.Escape) tutup_setting();
            };
            Button ok = new Button { Content = "OK" };
            ok.Click += (s, e) => { tutup_setting(); Ubah_Operand(' ', inp_keterangan.Text); };
            Button batal = new Button { Content = "X" };
            batal.Click += (s, e) => tutup_setting();
            Grid.SetColumn(ok, 1);
            Grid.SetColumn(batal, 2);
            GridKet.Children.Add(inp_keterangan);
            GridKet.Children.Add(ok);
            GridKet.Children.Add(batal);
            tumpuk.Children.Add(GridKet);
            GridUtama.Children.Add(tumpuk);
            Content = GridUtama;

            ContextMenu = new ContextMenu();
            MenuItem m1 = new MenuItem { Header = "Keterangan" };
            m1.Click += (s, e) => buka_setting_ket();
            MenuItem m2 = new MenuItem { Header = "Delete" };
            m2.Click += (s, e) => TanggaOrtu.remove_komponen(this);
            ContextMenu.Items.Add(m1);
            ContextMenu.Items.Add(m2);

            AllowDrop = true;
            // Selects on the preview pass. Focus goes back to the main window unless the click is
            // inside a text box, so typing there is not interrupted.
            PreviewMouseLeftButtonDown += (s, e) => { Tangga.Selected_Object = this; if (!(e.OriginalSource is TextBox)) Keyboard.Focus(Project.WinUtama); };
            // The click stays with the instruction, so the rung under it doesn't take the selection.
            MouseLeftButtonDown += (s, e) => e.Handled = true;
            MouseMove += (s, e) =>
            {
                // Dragging starts only with the button held, outside editing and while not
                // running.
                if (e.LeftButton == MouseButtonState.Pressed && !IsEdit && !Project.IsRunning())
                    DragDrop.DoDragDrop(this, new DataObject("Komponen", this), DragDropEffects.Move);
            };
            // A drop that an operand row has already handled is left alone. Any other drop goes to
            // the rung, which places it relative to this instruction.
            Drop += (s, e) => { Lewat = false; if (!e.Handled) e.Handled = TanggaOrtu.Terima_drop(e, this); };
            // The drop highlight shows only when something other than the selected instruction is
            // dragged over.
            DragEnter += (s, e) => Lewat = Tangga.Selected_Object != this;
            DragLeave += (s, e) => Lewat = false;
        }

        /// <summary>
        /// The inside of the box: the type name, then one row per operand.
        /// </summary>
        protected virtual void Isi_tampilan()
        {
            // The first child is the type name, and each row follows in huruf order.
            Isi.Children.Add(new TextBlock { Text = Jenis, FontWeight = FontWeights.Bold, HorizontalAlignment = HorizontalAlignment.Center });
            // Falls back to the letter when label is shorter than huruf.
            for (int n = 0; n < huruf.Length; n++) Isi.Children.Add(Baris(huruf[n], n < label.Length ? label[n] : huruf[n].ToString()));
        }

        /// <summary>
        /// One operand: its label, its text (typed on a double click, dropped on, or picked with a
        /// right click) and its live value.
        /// </summary>
        protected FrameworkElement Baris(char h, string nama)
        {
            int i = Indeks(h);
            DockPanel d = new DockPanel { AllowDrop = true, Tag = h.ToString() };
            d.Children.Add(new TextBlock { Text = nama + " ", Foreground = Brushes.Gray });
            TextBlock live = new TextBlock { Foreground = Brushes.Green, Margin = new Thickness(4, 0, 0, 0) };
            // Bound by index into Nilai_online, and refreshed by the notification update raises.
            live.SetBinding(TextBlock.TextProperty, new Binding("Nilai_online[" + i + "]") { Source = this });
            live.SetBinding(VisibilityProperty, new Binding("Is_Online") { Source = this, Converter = new BooleanToVisibilityConverter() });
            DockPanel.SetDock(live, Dock.Right);
            d.Children.Add(live);
            TextBlock isi = new TextBlock { FontWeight = FontWeights.SemiBold };
            isi.SetBinding(TextBlock.TextProperty, new Binding("Source_" + h) { Source = this });
            d.Children.Add(isi);
            TextBox ketik = new TextBox { Visibility = Visibility.Collapsed };
            d.Children.Add(ketik);
            // Any click records which operand row was used. A double click swaps the text for an
            // edit box, unless the ladder is running.
            d.MouseLeftButtonDown += (s, e) =>
            {
                string_ID = h.ToString();
                if (e.ClickCount != 2 || Project.IsRunning()) return;
                ketik.Text = sumber[i];
                isi.Visibility = Visibility.Collapsed;
                ketik.Visibility = Visibility.Visible;
                ketik.Focus();
                ketik.SelectAll();
            };
            ketik.KeyDown += (s, e) =>
            {
                // Return commits the trimmed text through Ubah_Operand. Escape only restores the
                // display.
                if (e.Key != Key.Return && e.Key != Key.Escape) return;
                ketik.Visibility = Visibility.Collapsed;
                isi.Visibility = Visibility.Visible;
                if (e.Key == Key.Return) Ubah_Operand(h, ketik.Text.Trim());
            };
            // Leaving the box without Return or Escape drops the typed text.
            ketik.LostFocus += (s, e) => { ketik.Visibility = Visibility.Collapsed; isi.Visibility = Visibility.Visible; };
            d.PreviewMouseRightButtonDown += (s, e) =>
            {
                string_ID = h.ToString();
                Tangga.Selected_Object = this;
                if (Project.CM_Data == null) return;
                string jenis = Jenis_operand(h);
                for (int n = 0; n < Project.CM_Data.Items.Count; n++)
                    (Project.CM_Data.Items[n] as MenuItem).Visibility = jenis.Contains("SRBTCPILAD"[n]) ? Visibility.Visible : Visibility.Collapsed;
                Project.CM_Data.PlacementTarget = d;
                Project.CM_Data.IsOpen = true;
                e.Handled = true;
            };
            d.Drop += (s, e) =>
            {
                // Only the first data format is checked. A drop is accepted only if that format
                // starts with "DataPicker_", and its data's text becomes the operand.
                string format = e.Data.GetFormats()[0];
                if (!format.StartsWith("DataPicker_")) return;
                string_ID = h.ToString();
                Tangga.Selected_Object = this;
                Ubah_Operand(h, e.Data.GetData(format).ToString());
                e.Handled = true;
            };
            return d;
        }

        /// <summary>
        /// The data-picker tables offered for operand h (letters of "SRBTCPILAD").
        /// </summary>
        protected virtual string Jenis_operand(char h) { return "SRBTCPILAD"; }

        /// <summary>
        /// Each operand's live value as text, shown beside it while online.
        /// </summary>
        public string[] Nilai_online { get { return nilai_online; } }
        #endregion
    }

    /// <summary>
    /// A contact or coil on one bit: Source (operand A) over its symbol.
    /// </summary>
    public abstract class KomponenBit : Komponen, IBit
    {
        /// <summary>
        /// One operand, A, labelled "Bit". The base constructor has already run the override of
        /// Isi_tampilan below.
        /// </summary>
        protected KomponenBit(Tangga xDT, string simbol) : base(xDT, "A", "Bit")
        {
            // Overrides the base width of 130. Isi.Children[1] is the symbol block added by
            // Isi_tampilan.
            Width = 70;
            ((TextBlock)Isi.Children[1]).Text = simbol;
        }

        protected override void Isi_tampilan()
        {
            // No type-name header: the row for A comes first, then the symbol.
            Isi.Children.Add(Baris('A', string.Empty));
            Isi.Children.Add(new TextBlock { FontFamily = new FontFamily("Consolas"), FontSize = 16, HorizontalAlignment = HorizontalAlignment.Center });
        }

        public string Source { get { return Source_A; } set { Source_A = value; } }

        public void Ubah_Property(string xSource, string xKeterangan, bool xTampilkan_keterangan)
        {
            // Runs after the comment setter, so it can hide a non-empty comment, which the setter
            // alone would show.
            Ubah_Property(new[] { xSource, xKeterangan });
            Tampilkan_keterangan = xTampilkan_keterangan && !string.IsNullOrEmpty(xKeterangan);
        }

        public void Ubah_Property_tanpa_undo(string xSource, string xKeterangan, bool xTampilkan_keterangan)
        {
            // Sets the operand and comment without a before and after snapshot, so no undo step is
            // recorded. The running check in Set_sumber still applies.
            Source_A = xSource;
            Keterangan = xKeterangan;
            Tampilkan_keterangan = xTampilkan_keterangan && !string.IsNullOrEmpty(xKeterangan);
        }

        /// <summary>
        /// A new or retyped bit takes the variable's comment.
        /// </summary>
        public override void Ubah_Operand(char h, string isi)
        {
            // Adopts the variable's comment only for an S, R or B operand that has one, and only
            // while this instruction has no comment of its own. Otherwise this is a plain operand
            // change.
            if (h == 'A' && isi.Length > 1 && "SRB".Contains(isi[0]) && Project.get_keterangan(isi) != string.Empty && Keterangan == string.Empty)
                Ubah_Property(isi, Project.get_keterangan(isi), true);
            else base.Ubah_Operand(h, isi);
        }

        /// <summary>
        /// The bit picker offers only the first six tables, S, R, B, T, C and P.
        /// </summary>
        protected override string Jenis_operand(char h) { return "SRBTCP"; }

        public override bool update(ref bool signal)
        {
            // CekKesalahan runs first and refreshes the address from the current text. An operand
            // with errors shows as off.
            Val = Sumber_siap() && BacaBit('A');
            return base.update(ref signal);
        }

        protected bool Sumber_siap() { return CekKesalahan() == null; }
    }

    /// <summary>
    /// A value converter from a function, for the bindings built in code.
    /// </summary>
    public class Konverter : IValueConverter
    {
        /// <summary>
        /// Applies f in the binding's source-to-target direction only. Converting back throws.
        /// </summary>
        private readonly Func<object, object> f;
        public Konverter(Func<object, object> f) { this.f = f; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { return f(value); }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { throw new NotSupportedException(); }
    }
}
