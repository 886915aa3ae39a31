/*
 * Holds a rung's parallel branch as a list of paths, each path an instruction series with its own
 * horizontal panel, all stacked inside the branch's panel. Simulation, update and AVR code
 * generation give every path the same incoming power, run its series and OR the results. The
 * branch saves the power in CabangState bit p and collects the paths' results in Xstate bit p. The
 * text form joins the paths with '%', and LoadData grows or shrinks the path list to match before
 * reading each series. Semua_komponen walks nested branches depth-first; moving the branch to
 * another rung, flagging variables and showing or hiding comments all rely on it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JaldeNor
{
    /// <summary>
    /// A parallel branch in a rung: paths one above the other, each a series of instructions; the
    /// power goes on when any path passes it.
    /// </summary>
    public class Cabang : Komponen
    {
        /// <summary>
        /// One path of the branch.
        /// </summary>
        public class Jalur
        {
            public Cabang Cabang;
            public ObservableCollection<Ikomponen> Daftar = new ObservableCollection<Ikomponen>();
            public StackPanel Tampilan = new StackPanel { Orientation = Orientation.Horizontal, MinHeight = 30, Background = Brushes.Transparent, AllowDrop = true };
        }

        /// <summary>
        /// Every change to this list clears and refills tumpuk, so the stacked panels always follow
        /// the list order.
        /// </summary>
        public ObservableCollection<Jalur> Daftar_jalur = new ObservableCollection<Jalur>();
        private readonly StackPanel tumpuk = new StackPanel();

        public Cabang(Tangga xDT) : base(xDT, string.Empty)
        {
            // NaN width lets the branch size itself to its widest path instead of a fixed
            // instruction width.
            Width = double.NaN;
            Isi.Children.Clear();
            Isi.Children.Add(tumpuk);
            Daftar_jalur.CollectionChanged += (s, e) => { tumpuk.Children.Clear(); foreach (Jalur j in Daftar_jalur) tumpuk.Children.Add(j.Tampilan); };
            // A new branch starts with two empty paths, and CekKesalahan reports it until each
            // path holds an instruction.
            Tambah_jalur();
            Tambah_jalur();
            MenuItem m = new MenuItem { Header = "Tambah jalur" };
            m.Click += (s, e) =>
            {
                // The whole rung's text is taken before and after the path is added, so the undo
                // entry can restore it exactly.
                string lama = TanggaOrtu.ToDataString();
                Tambah_jalur();
                Project.UnDoObject.Komponen_Baru(lama, TanggaOrtu.ToDataString(), TanggaOrtu, TanggaOrtu.Diagram_tangga);
            };
            // In place of Keterangan: a branch keeps no comment.
            ContextMenu.Items[0] = m;
        }

        protected override void Isi_tampilan() { }

        Jalur Tambah_jalur()
        {
            Jalur j = new Jalur { Cabang = this };
            // The panel is redrawn on every change to the series, and once right away so that an
            // empty path still shows.
            j.Daftar.CollectionChanged += (s, e) => Tangga.Gambar(j.Tampilan, j.Daftar);
            Tangga.Gambar(j.Tampilan, j.Daftar);
            // Selecting a path selects the Jalur itself; marking the click handled keeps the
            // enclosing elements from taking it.
            j.Tampilan.MouseLeftButtonDown += (s, e) => { Tangga.Selected_Object = j; e.Handled = true; };
            // A drop already handled by an element inside the path is left alone; otherwise the
            // instruction lands in this path's series.
            j.Tampilan.Drop += (s, e) => { if (!e.Handled) e.Handled = TanggaOrtu.Terima_drop(e, null, j.Daftar); };
            Daftar_jalur.Add(j);
            return j;
        }

        /// <summary>
        /// Checks each path directly, then asks each of its instructions, so nested branches are
        /// searched depth-first; null when xObject is nowhere inside.
        /// </summary>
        public override ObservableCollection<Ikomponen> cari_posisi(Ikomponen xObject)
        {
            foreach (Jalur j in Daftar_jalur)
            {
                if (j.Daftar.Contains(xObject)) return j.Daftar;
                foreach (Ikomponen k in j.Daftar)
                {
                    ObservableCollection<Ikomponen> p = k.cari_posisi(xObject);
                    if (p != null) return p;
                }
            }
            return null;
        }

        /// <summary>
        /// True when the series is one of this branch's paths, or lies inside one.
        /// </summary>
        public bool Memuat(ObservableCollection<Ikomponen> daftar)
        {
            // Recurses through nested branches at any depth.
            return Daftar_jalur.Any(j => j.Daftar == daftar || j.Daftar.OfType<Cabang>().Any(c => c.Memuat(daftar)));
        }

        public IEnumerable<Ikomponen> Semua_komponen()
        {
            foreach (Jalur j in Daftar_jalur)
                foreach (Ikomponen k in j.Daftar)
                {
                    yield return k;
                    // A nested branch is yielded before its own instructions.
                    if (k is Cabang c) foreach (Ikomponen d in c.Semua_komponen()) yield return d;
                }
        }

        public void Pindah_ke(Tangga t)
        {
            foreach (Ikomponen k in Semua_komponen()) k.TanggaOrtu = t;
        }

        public override TitikKesalahan CekKesalahan()
        {
            // Any single empty path counts as an error; null means no error.
            return Daftar_jalur.Any(j => j.Daftar.Count == 0) ? code.ada_kesalahan(code.kode_kesalahan(1, this), "jalur cabang kosong", this) : null;
        }

        public override bool Simulate(ref bool signal)
        {
            bool keluar = false;
            foreach (Jalur j in Daftar_jalur)
            {
                bool e = signal;
                // Each path starts from the incoming signal, not from the previous path's result.
                // For example, with power on, a path whose contact is open gives false and a path
                // whose contact is closed gives true, so the branch gives true.
                foreach (Ikomponen k in j.Daftar) e = k.Simulate(ref e);
                keluar |= e;
            }
            return keluar;
        }

        public override bool update(ref bool signal)
        {
            bool keluar = false;
            foreach (Jalur j in Daftar_jalur)
            {
                bool e = signal;
                foreach (Ikomponen k in j.Daftar) e = k.update(ref e);
                keluar |= e;
            }
            // The OR of the paths is also kept as the branch's own output bit.
            Bit_Output = keluar;
            return keluar;
        }

        /// <summary>
        /// The rung power at the branch is kept in CabangState bit p; each path starts from it and
        /// sets Xstate bit p when it passes; after the paths the power is Xstate bit p.
        /// </summary>
        public string Kode(string label, ref int posisi)
        {
            // Each branch takes the next state bit, and nested branches reached through Kode_seri
            // take later ones, so no two share a bit.
            byte p = (byte)posisi++;
            string hasil = AVR_CODE.Jika("line_energy", 0, AVR_CODE.Tulis_Status_Input_Cabang(p, true), AVR_CODE.Tulis_Status_Input_Cabang(p, false), label, "masuk");
            // Xstate bit p starts cleared, so the branch stays off unless a path passes.
            hasil += AVR_CODE.Tulis_Status_output_Cabang(p, false);
            for (int n = 0; n < Daftar_jalur.Count; n++)
            {
                string akhir = label + "_jalur" + n;
                // line_energy is reloaded from CabangState bit p because the previous path's
                // series may have changed it.
                hasil += code.CrLF + "ldi line_energy, 0" + AVR_CODE.Cek_Signal_Input_Cabang(p, akhir + "_mulai") + code.CrLF + "ldi line_energy, 1" + code.CrLF + akhir + "_mulai:";
                hasil += Tangga.Kode_seri(Daftar_jalur[n].Daftar, ref posisi);
                hasil += AVR_CODE.Cek_Signal(akhir) + AVR_CODE.Tulis_Status_output_Cabang(p, true) + code.CrLF + akhir + ":";
            }
            // After the last path the power is Xstate bit p, the OR of all paths.
            return hasil + code.CrLF + "ldi line_energy, 0" + AVR_CODE.Cek_Signal_Output_Cabang(p, label) + code.CrLF + "ldi line_energy, 1" + code.CrLF + label + ":";
        }

        public override string ToDataString()
        {
            // For example, paths [A][B] and [C] give [Jenis=[A][B]%[C]], where Jenis is the
            // branch's type name.
            return Karakter.komp_open + Jenis + Karakter.komp_splitter + string.Join(Karakter.jalur_splitter.ToString(), Daftar_jalur.Select(j => string.Concat(j.Daftar.Select(k => k.ToDataString())))) + Karakter.komp_close;
        }

        public override void LoadData(string input_string)
        {
            // The path list is resized to the count Pisah returns, so surplus paths are dropped
            // and missing ones are added empty.
            List<string> jalur = Tangga.Pisah(input_string, Karakter.komp_open, Karakter.komp_close, Karakter.jalur_splitter);
            while (Daftar_jalur.Count < jalur.Count) Tambah_jalur();
            while (Daftar_jalur.Count > jalur.Count) Daftar_jalur.RemoveAt(Daftar_jalur.Count - 1);
            for (int n = 0; n < jalur.Count; n++) TanggaOrtu.Baca_seri(jalur[n], Daftar_jalur[n].Daftar);
        }

        #region Variabel
        public void flag_variabel()
        {
            foreach (Ikomponen k in Semua_komponen())
            {
                if (!(k is IBit b)) continue;
                // Contacts are also flagged as switches; contacts and coils are flagged as relay
                // and binary variables.
                if (k is NO || k is NC) Project.set_variabel(Variabel.Koleksi_Switch, b.Source);
                if (k is NO || k is NC || k is OUT || k is OUTN || k is OUTU || k is OUTL || k is FOR || k is FOF)
                {
                    Project.set_variabel(Variabel.Koleksi_Relay, b.Source);
                    Project.set_variabel(Variabel.Koleksi_Binary, b.Source);
                }
            }
        }

        public void flag_history()
        {
            foreach (Ikomponen k in Semua_komponen())
            {
                if (!(k is IBit b)) continue;
                if (k is NO || k is NC)
                {
                    Project.flag_set(Project.daftarswitch1, b.Source, k.Keterangan);
                    Project.flag_set(Project.daftarswitch2, b.Source, k.Keterangan);
                }
                if (k is NO || k is NC || k is OUT || k is OUTN || k is OUTU || k is OUTL || k is FOR || k is FOF)
                    foreach (var d in new[] { Project.daftarrelay1, Project.daftarrelay2, Project.daftarbinary1, Project.daftarbinary2 })
                        Project.flag_set(d, b.Source, k.Keterangan);
            }
        }

        public void ShowKeterangan()
        {
            // Branches are skipped because they keep no comment.
            foreach (Ikomponen k in Semua_komponen()) if (!(k is Cabang)) k.Tampilkan_keterangan = true;
        }

        public void HideKeterangan()
        {
            foreach (Ikomponen k in Semua_komponen()) if (!(k is Cabang)) k.Tampilkan_keterangan = false;
        }
        #endregion
    }
}
