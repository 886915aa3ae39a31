/*
 * Holds one ladder diagram as a UserControl: an ordered collection of rungs shown in a white
 * StackPanel page inside a scrolling view. Any change to the collection rebuilds the page and
 * re-links and renumbers every rung, so edits only touch Daftar_Tangga. The add, move and remove
 * methods and the rename/resize change the diagram and record each step with Project.UnDoObject.
 * ToDataString and LoadData write and read the title, page size and rungs as one delimited string.
 * The run methods give each rung a fresh power signal and gather the instructions of all rungs for
 * online display and error checks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JaldeNor
{
    /// <summary>
    /// A ladder diagram, the document in a tab: its rungs in order on a page of its size.
    /// </summary>
    public class Diagram_Tangga : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Page sizes in device-independent pixels at 96 per inch, e.g. Letter is 8.5 in × 96 = 816
        /// wide.
        /// </summary>
        public static Size Letter = new Size(816, 1056);
        public static Size Legal = new Size(816, 1344);
        public static Size A3 = new Size(1123, 1587);
        public static Size A4 = new Size(794, 1123);
        public static Size A5 = new Size(559, 794);

        /// <summary>
        /// The diagram last focused or clicked, set by the handlers in the constructor.
        /// </summary>
        public static Diagram_Tangga Selected_diagram { get; set; }

        public ObservableCollection<Tangga> Daftar_Tangga { get; } = new ObservableCollection<Tangga>();
        private readonly StackPanel halaman = new StackPanel { Background = Brushes.White };
        private readonly ScrollViewer gulung;

        public Diagram_Tangga()
        {
            // Goes through the Ukuran setter to size the page; halaman already exists from its
            // field initializer.
            Ukuran = A4;
            // Runs on every add, insert, move, remove or clear, so page order follows the list and
            // each rung's owner and number match its place.
            Daftar_Tangga.CollectionChanged += (s, e) =>
            {
                halaman.Children.Clear();
                foreach (Tangga t in Daftar_Tangga)
                {
                    t.Diagram_tangga = this;
                    t.Perbarui_nomor();
                    halaman.Children.Add(t);
                }
            };
            // Added after the handler is attached, so the first rung lands on the page.
            Daftar_Tangga.Add(new Tangga(this));
            gulung = new ScrollViewer { Content = halaman, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, Background = Brushes.LightGray };
            Content = gulung;
            GotFocus += (s, e) => Selected_diagram = this;
            // PreviewMouseDown tunnels, so a click on any child selects this diagram before the
            // child handles it.
            PreviewMouseDown += (s, e) => Selected_diagram = this;
        }

        /// <summary>
        /// Returns null when no sub-diagram has that title, and the first one when titles repeat.
        /// </summary>
        public static Diagram_Tangga Find_Diagram(string judul)
        {
            return Project.Koleksi_Sub_Diagram.FirstOrDefault(d => d.Judul == judul);
        }

        private string _Judul;
        public string Judul { get { return _Judul; } set { _Judul = value; Ubah("Judul"); } }

        public bool Is_main { get; set; }
        public bool Kelihatan { get; set; }
        public bool IsActive { get; set; }

        private Size _Ukuran;
        public Size Ukuran
        {
            get { return _Ukuran; }
            // MinHeight rather than Height lets the page grow past the paper height as rungs are
            // added.
            set { _Ukuran = value; halaman.Width = value.Width; halaman.MinHeight = value.Height; Ubah("Ukuran"); }
        }

        void Ubah(string nama) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nama)); }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Renames and resizes, recorded for undo.
        /// </summary>
        public void Ubah_Property(string judul, Size ukuran)
        {
            // An unchanged call records no undo step.
            if (judul == Judul && ukuran == Ukuran) return;
            // Recorded before assigning, while the old title and size are still readable.
            Project.UnDoObject.Ubah_Properti_DigramTangga(Judul, judul, Ukuran, ukuran, this);
            Judul = judul;
            Ukuran = ukuran;
            var dok = Utama.Cari_LayoutDocument(this);
            // When Cari_LayoutDocument returns null, no tab title is changed.
            if (dok != null) dok.Title = judul;
        }

        /// <summary>
        /// Shows and selects a rung.
        /// </summary>
        public void GoTo(int no_tangga)
        {
            Project.Show_Layout(this);
            // A zero-based index; one outside the list throws.
            Tangga t = Daftar_Tangga[no_tangga];
            t.BringIntoView();
            Tangga.Selected_Object = t;
        }

        #region Edit
        public Tangga Tambah_tangga(int indeks)
        {
            Tangga t = new Tangga(this);
            Daftar_Tangga.Insert(indeks, t);
            // After the insert, an index of Count - 1 means the rung went to the end (e.g. indeks
            // 3 with 4 rungs) and is recorded as an append; otherwise as an insert.
            if (indeks == Daftar_Tangga.Count - 1) Project.UnDoObject.Tambah_Tangga(t);
            else Project.UnDoObject.Insert_Tangga(indeks, t);
            Tangga.Selected_Object = t;
            return t;
        }

        public void Pindah_tangga(Tangga t, int arah)
        {
            int dari = Daftar_Tangga.IndexOf(t), ke = dari + arah;
            // arah is an offset, e.g. -1 moves up one; a move past either end changes nothing and
            // records no undo.
            if (ke < 0 || ke >= Daftar_Tangga.Count) return;
            Daftar_Tangga.Move(dari, ke);
            Project.UnDoObject.Pindah_Tangga(dari, ke, t);
        }

        public void Hapus_tangga(Tangga t)
        {
            // The only rung stays: new rungs are added from a rung's menu.
            if (Daftar_Tangga.Count == 1) return;
            // Recorded while the rung is still in the list.
            Project.UnDoObject.Hapus_Tangga(t);
            Daftar_Tangga.Remove(t);
            Tangga.Selected_Object = null;
        }
        #endregion

        #region Text
        /// <summary>
        /// Title, width and height, then the rungs, all split by Karakter.diagram_splitter.
        /// </summary>
        public string ToDataString()
        {
            // Example: title "Main" on A4 gives Main, 794, 1123, then one field per rung; the
            // invariant culture keeps a '.' decimal point.
            return string.Join(Karakter.diagram_splitter.ToString(), new[] { Judul, Ukuran.Width.ToString(CultureInfo.InvariantCulture), Ukuran.Height.ToString(CultureInfo.InvariantCulture) }.Concat(Daftar_Tangga.Select(t => t.ToDataString())));
        }

        public void LoadData(string input_string)
        {
            // Fields 0 to 2 are title, width and height; each later field is one rung.
            string[] bagian = input_string.Split(Karakter.diagram_splitter);
            Judul = bagian[0];
            Ukuran = new Size(double.Parse(bagian[1], CultureInfo.InvariantCulture), double.Parse(bagian[2], CultureInfo.InvariantCulture));
            // With no rung fields the diagram is left with no rungs.
            Daftar_Tangga.Clear();
            for (int i = 3; i < bagian.Length; i++)
            {
                Tangga t = new Tangga(this);
                // Added before its LoadData, so the rung already has its diagram.
                Daftar_Tangga.Add(t);
                t.LoadData(bagian[i]);
            }
        }
        #endregion

        #region Run
        public IEnumerable<Ikomponen> Semua_komponen()
        {
            return Daftar_Tangga.SelectMany(t => t.Semua_komponen());
        }

        /// <summary>
        /// Each rung starts with the power on.
        /// </summary>
        public void Simulate()
        {
            // Rungs run in list order, so a rung reads what rungs above it wrote in the same scan.
            foreach (Tangga t in Daftar_Tangga)
            {
                bool energi = true;
                t.Simulate(ref energi);
            }
        }

        public void Perbarui()
        {
            foreach (Tangga t in Daftar_Tangga)
            {
                bool energi = true;
                t.update(ref energi);
            }
        }

        public void Tampilkan_online(bool online)
        {
            foreach (Ikomponen k in Semua_komponen()) k.Is_Online = online;
        }

        /// <summary>
        /// The error points of every instruction.
        /// </summary>
        public IEnumerable<TitikKesalahan> Kesalahan()
        {
            // CekKesalahan gives null for an instruction without error; those are dropped, and the
            // query reruns on each enumeration.
            return Semua_komponen().Select(k => k.CekKesalahan()).Where(e => e != null);
        }
        #endregion
    }
}
