using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

namespace JaldeNor
{
    /// <summary>
    /// A rung: its instructions left to right between the two rails, branches among them.
    /// </summary>
    public class Tangga : UserControl
    {
        public ObservableCollection<Ikomponen> Daftar_komponen { get; } = new ObservableCollection<Ikomponen>();
        public Diagram_Tangga Diagram_tangga { get; set; }

        private readonly TextBlock nomor = new TextBlock { Width = 36, VerticalAlignment = VerticalAlignment.Center, Foreground = Brushes.Gray };
        private readonly StackPanel baris = new StackPanel { Orientation = Orientation.Horizontal, MinHeight = 50 };
        private readonly Border bingkai;

        public Tangga(Diagram_Tangga xDiagram)
        {
            Diagram_tangga = xDiagram;
            Daftar_komponen.CollectionChanged += (s, e) => Gambar(baris, Daftar_komponen);
            DockPanel d = new DockPanel();
            d.Children.Add(nomor);
            Rectangle kiri = new Rectangle { Width = 3, Fill = Brushes.Black };
            d.Children.Add(kiri);
            Rectangle kanan = new Rectangle { Width = 3, Fill = Brushes.Black };
            DockPanel.SetDock(kanan, Dock.Right);
            d.Children.Add(kanan);
            d.Children.Add(baris);
            bingkai = new Border { Child = d, BorderThickness = new Thickness(1), Background = Brushes.White, AllowDrop = true };
            bingkai.MouseLeftButtonDown += (s, e) => { if (!e.Handled) Selected_Object = this; };
            bingkai.Drop += (s, e) => { if (!e.Handled) e.Handled = Terima_drop(e, null); };
            Content = bingkai;

            ContextMenu = new ContextMenu();
            Menu("Tambah tangga", () => Diagram_tangga.Tambah_tangga(Diagram_tangga.Daftar_Tangga.IndexOf(this) + 1));
            Menu("Sisipkan tangga", () => Diagram_tangga.Tambah_tangga(Diagram_tangga.Daftar_Tangga.IndexOf(this)));
            Menu("Pindah ke atas", () => Diagram_tangga.Pindah_tangga(this, -1));
            Menu("Pindah ke bawah", () => Diagram_tangga.Pindah_tangga(this, 1));
            Menu("Hapus tangga", () => Diagram_tangga.Hapus_tangga(this));
        }

        void Menu(string judul, Action aksi)
        {
            MenuItem m = new MenuItem { Header = judul };
            m.Click += (s, e) => { if (!Project.IsRunning()) aksi(); };
            ContextMenu.Items.Add(m);
        }

        /// <summary>
        /// The rung's index in its diagram, from 0.
        /// </summary>
        public string No_tangga { get { return Diagram_tangga.Daftar_Tangga.IndexOf(this).ToString(); } }

        public void Perbarui_nomor() { nomor.Text = No_tangga.PadLeft(4, '0'); }

        /// <summary>
        /// Lays a series of instructions out with a wire between them.
        /// </summary>
        public static void Gambar(Panel tempat, IEnumerable<Ikomponen> daftar)
        {
            tempat.Children.Clear();
            foreach (Ikomponen k in daftar)
            {
                tempat.Children.Add(new Rectangle { Width = 10, Height = 2, Fill = Brushes.Black, VerticalAlignment = VerticalAlignment.Center });
                UIElement u = (UIElement)k;
                if (VisualTreeHelper.GetParent(u) is Panel lama) lama.Children.Remove(u);
                tempat.Children.Add(u);
            }
            tempat.Children.Add(new Rectangle { Width = 20, Height = 2, Fill = Brushes.Black, VerticalAlignment = VerticalAlignment.Center });
        }

        #region Selected
        private static object _Selected_Object;
        /// <summary>
        /// The selected rung, instruction or branch path; an instruction shows itself selected.
        /// </summary>
        public static object Selected_Object
        {
            get { return _Selected_Object; }
            set
            {
                if (_Selected_Object is Ikomponen lama) lama.IsSelected = false;
                if (_Selected_Object is Tangga t) t.bingkai.BorderBrush = null;
                if (_Selected_Object is Cabang.Jalur j0) j0.Tampilan.Background = Brushes.Transparent;
                if (value is Cabang.Jalur j) j.Tampilan.Background = Brushes.LightBlue;
                _Selected_Object = value;
                if (value is Ikomponen baru)
                {
                    baru.IsSelected = true;
                    Diagram_Tangga.Selected_diagram = baru.TanggaOrtu?.Diagram_tangga ?? Diagram_Tangga.Selected_diagram;
                }
                if (value is Tangga tg)
                {
                    tg.bingkai.BorderBrush = Brushes.DodgerBlue;
                    Diagram_Tangga.Selected_diagram = tg.Diagram_tangga;
                }
            }
        }

        /// <summary>
        /// The rung the selection lies in.
        /// </summary>
        public static Tangga Tangga_terpilih
        {
            get { return Selected_Object is Tangga t ? t : (Selected_Object as Ikomponen)?.TanggaOrtu ?? (Selected_Object as Cabang.Jalur)?.Cabang.TanggaOrtu; }
        }

        /// <summary>
        /// A deep copy of a visual, through its XAML.
        /// </summary>
        public static object cloneElement(Grid asal)
        {
            return XamlReader.Parse(XamlWriter.Save(asal));
        }
        #endregion

        #region Edit
        /// <summary>
        /// The series an instruction lies in: the rung's own list or a branch path.
        /// </summary>
        public ObservableCollection<Ikomponen> Tempat(Ikomponen k)
        {
            if (Daftar_komponen.Contains(k)) return Daftar_komponen;
            foreach (Ikomponen c in Daftar_komponen)
            {
                ObservableCollection<Ikomponen> p = c.cari_posisi(k);
                if (p != null) return p;
            }
            return null;
        }

        /// <summary>
        /// Makes an instruction from its type name.
        /// </summary>
        public Ikomponen Buat_komponen(string jenis)
        {
            Type t = Type.GetType("JaldeNor." + jenis);
            return t == null ? null : (Ikomponen)Activator.CreateInstance(t, this);
        }

        /// <summary>
        /// Puts a new instruction into the series at the index, recorded for undo.
        /// </summary>
        public Ikomponen Tambah_komponen(string jenis, ObservableCollection<Ikomponen> tempat, int indeks)
        {
            string lama = ToDataString();
            Ikomponen k = Buat_komponen(jenis);
            tempat.Insert(Math.Min(Math.Max(indeks, 0), tempat.Count), k);
            Project.UnDoObject.Komponen_Baru(lama, ToDataString(), this, Diagram_tangga);
            Selected_Object = k;
            return k;
        }

        public void remove_komponen(Ikomponen k)
        {
            if (Project.IsRunning()) return;
            string lama = ToDataString();
            Tempat(k)?.Remove(k);
            Project.UnDoObject.Komponen_Baru(lama, ToDataString(), this, Diagram_tangga);
            Selected_Object = this;
        }

        /// <summary>
        /// An instruction dropped from the toolbox ("Instruksi": its type name) or moved
        /// ("Komponen") goes before the target, or at the end of the series (the rung's or a
        /// branch path's) when there is none.
        /// </summary>
        public bool Terima_drop(DragEventArgs e, Ikomponen sasaran, ObservableCollection<Ikomponen> ke = null)
        {
            if (Project.IsRunning()) return false;
            ObservableCollection<Ikomponen> tempat = sasaran == null ? ke ?? Daftar_komponen : Tempat(sasaran);
            int indeks = sasaran == null ? tempat.Count : tempat.IndexOf(sasaran);
            if (e.Data.GetDataPresent("Instruksi"))
            {
                Tambah_komponen((string)e.Data.GetData("Instruksi"), tempat, indeks);
                return true;
            }
            if (!e.Data.GetDataPresent("Komponen")) return false;
            Ikomponen k = (Ikomponen)e.Data.GetData("Komponen");
            if (k == sasaran || (k is Cabang c && c.Memuat(tempat))) return true;
            Tangga asal = k.TanggaOrtu;
            string lama1 = asal.ToDataString(), lama2 = ToDataString();
            ObservableCollection<Ikomponen> dari = asal.Tempat(k);
            if (dari == tempat && dari.IndexOf(k) < indeks) indeks--;
            dari.Remove(k);
            k.TanggaOrtu = this;
            (k as Cabang)?.Pindah_ke(this);
            tempat.Insert(indeks, k);
            if (asal == this) Project.UnDoObject.Komponen_Baru(lama2, ToDataString(), this, Diagram_tangga);
            else Project.UnDoObject.Komponen_Pindah_Tangga(lama1, asal.ToDataString(), asal, asal.Diagram_tangga, lama2, ToDataString(), this, Diagram_tangga);
            Selected_Object = k;
            return true;
        }
        #endregion

        #region Text
        public string ToDataString()
        {
            return string.Concat(Daftar_komponen.Select(k => k.ToDataString()));
        }

        /// <summary>
        /// Rebuilds the rung's instructions from its text form.
        /// </summary>
        public void LoadData(string input_string)
        {
            Baca_seri(input_string, Daftar_komponen);
        }

        /// <summary>
        /// Reads a series of [JENIS=...] items into the list, making each from its type name.
        /// </summary>
        public void Baca_seri(string teks, ObservableCollection<Ikomponen> daftar)
        {
            daftar.Clear();
            foreach (string item in Pisah(teks, Karakter.komp_open, Karakter.komp_close, null))
            {
                int p = item.IndexOf(Karakter.komp_splitter);
                Ikomponen k = Buat_komponen(item.Substring(1, p - 1));
                k.LoadData(item.Substring(p + 1, item.Length - p - 2));
                daftar.Add(k);
            }
        }

        /// <summary>
        /// Splits text at the top level of the brackets: each bracketed item, or, with a
        /// separator, the pieces between separators.
        /// </summary>
        public static List<string> Pisah(string teks, char buka, char tutup, char? pemisah)
        {
            List<string> hasil = new List<string>();
            int dalam = 0, awal = 0;
            for (int i = 0; i < teks.Length; i++)
            {
                char c = teks[i];
                if (c == buka) { if (dalam++ == 0 && pemisah == null) awal = i; }
                else if (c == tutup) { if (--dalam == 0 && pemisah == null) hasil.Add(teks.Substring(awal, i - awal + 1)); }
                else if (c == pemisah && dalam == 0) { hasil.Add(teks.Substring(awal, i - awal)); awal = i + 1; }
            }
            if (pemisah != null) hasil.Add(teks.Substring(awal));
            return hasil;
        }
        #endregion

        #region Code
        private static int nomor_label;

        /// <summary>
        /// The rung's assembly: each instruction through its generator Arduino.&lt;Type&gt;, with a
        /// label unique in the program.
        /// </summary>
        public string Kode()
        {
            int posisi_cabang = 0;
            return Kode_seri(Daftar_komponen, ref posisi_cabang);
        }

        public static string Kode_seri(IEnumerable<Ikomponen> daftar, ref int posisi_cabang)
        {
            string hasil = string.Empty;
            foreach (Ikomponen k in daftar)
            {
                string label = k.Jenis + "_" + (++nomor_label);
                if (k is Cabang c) hasil += c.Kode(label, ref posisi_cabang);
                else hasil += Generator(k.Jenis).Invoke(null, new object[] { k, label });
            }
            return hasil;
        }

        /// <summary>
        /// The generator of an instruction type: the _128 one on an ATmega128 board where there is one.
        /// </summary>
        public static System.Reflection.MethodInfo Generator(string jenis)
        {
            if (Project.Hardware_Used.MCU == 128) return typeof(Arduino).GetMethod(jenis + "_128") ?? typeof(Arduino).GetMethod(jenis);
            return typeof(Arduino).GetMethod(jenis);
        }
        #endregion

        #region Run
        /// <summary>
        /// Passes the rung's power along its instructions.
        /// </summary>
        public bool Simulate(ref bool signal)
        {
            foreach (Ikomponen k in Daftar_komponen) signal = k.Simulate(ref signal);
            return signal;
        }

        public bool update(ref bool signal)
        {
            foreach (Ikomponen k in Daftar_komponen) signal = k.update(ref signal);
            return signal;
        }

        public void cari_komponen_bit(string sumber)
        {
            foreach (Ikomponen k in Semua_komponen()) if (k is IBit b && b.Source == sumber) Project.List_Komponen.Add(k);
        }

        /// <summary>
        /// Every instruction of the rung, those inside its branches too.
        /// </summary>
        public IEnumerable<Ikomponen> Semua_komponen()
        {
            foreach (Ikomponen k in Daftar_komponen)
            {
                yield return k;
                if (k is Cabang c) foreach (Ikomponen d in c.Semua_komponen()) yield return d;
            }
        }
        #endregion
    }
}
