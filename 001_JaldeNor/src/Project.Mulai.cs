/*
 * Sets up the program-wide static state of Project and the operations on it. The dock panels are
 * created lazily, and static properties notify only on a real change. mulai creates the
 * collections and the Timer, Counter and SPWM number tables, and builds CM_Data through
 * bikin_tabel_data, which also fills the switch, relay and binary cell lists. New_Diagram places
 * diagrams in Utama's document group, and Semua_Diagram feeds the name generators and
 * cek_kesalahan. cek_kesalahan depends on the lists and tables that mulai creates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AvalonDock.Layout;

namespace JaldeNor
{
    public partial class Project
    {
        #region Jendela
        // Utama's static fields read these before mulai runs, so they are made on first use.
        public static LayoutAnchorable Jendela_Toolbox { get { return _Jendela_Toolbox ?? (_Jendela_Toolbox = new LayoutAnchorable { Title = "Instruksi" }); } }
        public static LayoutAnchorable Jendela_DM { get { return _Jendela_DM ?? (_Jendela_DM = new LayoutAnchorable { Title = "Data Memory" }); } }
        public static LayoutAnchorable Jendela_Simulasi { get { return _Jendela_Simulasi ?? (_Jendela_Simulasi = new LayoutAnchorable { Title = "Simulasi" }); } }
        public static LayoutAnchorable Jendela_Edit { get { return _Jendela_Edit ?? (_Jendela_Edit = new LayoutAnchorable { Title = "Edit" }); } }
        public static LayoutAnchorable Jendela_Variabel { get { return _Jendela_Variabel ?? (_Jendela_Variabel = new LayoutAnchorable { Title = "Variabel" }); } }
        public static LayoutAnchorable Jendela_Register { get { return _Jendela_Register ?? (_Jendela_Register = new LayoutAnchorable { Title = "Register" }); } }
        public static LayoutAnchorable Jendela_DataPicker { get { return _Jendela_DataPicker ?? (_Jendela_DataPicker = new LayoutAnchorable { Title = "Pungut Data" }); } }
        #endregion

        /// <summary>
        /// The setter raises NotifyStaticPropertyChanged only when the value differs, so assigning
        /// the current address again sends no notification; Header_Kesalahan below works the same
        /// way.
        /// </summary>
        public static byte modbus_slave_add
        {
            get { return _modbus_slave_add; }
            set { if (_modbus_slave_add != value) { _modbus_slave_add = value; NotifyStaticPropertyChanged(); } }
        }

        public static string Header_Kesalahan
        {
            get { return _Header_Kesalahan; }
            set { if (_Header_Kesalahan != value) { _Header_Kesalahan = value; NotifyStaticPropertyChanged(); } }
        }

        /// <summary>
        /// Creates what the program holds for its whole run, before the main window is built.
        /// </summary>
        public static void mulai()
        {
            Koleksi_Sub_Diagram = new ObservableCollection<Diagram_Tangga>();
            Output_text = new ObservableCollection<string>();
            Daftar_Kesalahan = new ObservableCollection<TitikKesalahan>();
            HistoryFile = new RecentFileList();
            HistoryFile_HMI = new RecentFileList_HMI();
            Tabel = new PusatData.DataCenter(0x1100);
            List_of_OneShoot = new List<IOneState>();
            // Each table has one int column named after its kind, and cek_kesalahan reuses that
            // column name in its row filter and in its error codes.
            List_of_Timer = Tabel_nomor("Timer");
            List_of_Counter = Tabel_nomor("Counter");
            List_of_SPWM = Tabel_nomor("SPWM");
            CM_Data = new ContextMenu();
            // bikin_tabel_data fills the three lists it is given as it builds the cells.
            foreach (MenuItem m in bikin_tabel_data(daftarswitch1, daftarrelay1, daftarbinary1)) CM_Data.Items.Add(m);
            alias_init();
            alias_clear();
            versi = 1;
            sversi = CurrentVersion();
            // These three collections are added to rather than created here, so each call of mulai
            // appends the same values again.
            foreach (Hardware h in new[] { PLC_Nano_V5, PLC_Mega_V1, PLC_Mega_V2, PLC_Mega_V3, Mega_Slim_V1 }) Koleksi_Hardware.Add(h);
            foreach (int t in new[] { 100, 200, 500, 1000 }) TransferTimeValue.Add(t);
            foreach (int t in new[] { 10, 20, 50, 100 }) ScanTimeValue.Add(t);
        }

        static DataTable Tabel_nomor(string kolom)
        {
            DataTable t = new DataTable();
            t.Columns.Add(kolom, typeof(int));
            return t;
        }

        /// <summary>
        /// The data-picker tables S R B T C P I L A D (for CM_Data and the data-picker panel); their
        /// S, R and B cells go into the lists flag_history colours.
        /// </summary>
        public static MenuItem[] bikin_tabel_data(List<DragContent> s, List<DragContent> r, List<DragContent> b)
        {
            // The order matters: bikin_tabel_data reads the B menu by its position, index 2.
            MenuItem[] m = { bikin_tabel_bit("S", s), bikin_tabel_bit("R", r), bikin_tabel_Binary(32), bikin_tabel_Timer(32), bikin_tabel_Counter(25),
                bikin_tabel_SPWM(8), bikin_tabel_Integer(100), bikin_tabel_Long(6), bikin_tabel_analog(2), bikin_tabel_datetime(7) };
            // Each B menu item is a StackPanel row of DragContent cells, so flattening the rows
            // collects every B cell into b.
            b.AddRange(m[2].Items.OfType<StackPanel>().SelectMany(x => x.Children.OfType<DragContent>()));
            return m;
        }

        /// <summary>
        /// The "S" or "R" menu: 16 rows of eight bits, like the "B" menu.
        /// </summary>
        static MenuItem bikin_tabel_bit(string awalan, List<DragContent> daftar)
        {
            MenuItem header = new MenuItem { Header = awalan };
            // b steps 0, 8, …, 120 and i runs 1..8, so the labels run 1..128; for example, the row
            // with b = 8 holds 9..16.
            for (int b = 0; b < 128; b += 8)
            {
                StackPanel baris = new StackPanel { Orientation = Orientation.Horizontal };
                for (int i = 1; i <= 8; i++)
                {
                    // Only the prefix "S" gets the switch drag format; any other prefix gets the
                    // relay format.
                    DragContent xdc = new DragContent { Text = (b + i).ToString(), DragData = awalan + "." + (b + i), DragFormat = awalan == "S" ? "DataPicker_Switch" : "DataPicker_Relay", Lebar = 25 };
                    xdc.ToolTip = xdc.DragData;
                    xdc.MouseUp += Xdc_MouseUp;
                    baris.Children.Add(xdc);
                    daftar.Add(xdc);
                }
                header.Items.Add(baris);
            }
            return header;
        }

        /// <summary>
        /// Opens a diagram as a document in the document pane; the flag says whether its tab can be
        /// closed.
        /// </summary>
        public static void New_Diagram(Diagram_Tangga diagram, bool bisa_ditutup, ImageSource gambar)
        {
            // When the group is empty, a new pane is created and stored in Utama.Panel_Dokumen.
            // The document is then added to Children[0], so that child must be a
            // LayoutDocumentPane or the cast below fails.
            if (Utama.Group_Dokumen.ChildrenCount == 0)
            {
                Utama.Panel_Dokumen = new LayoutDocumentPane();
                Utama.Group_Dokumen.Children.Add(Utama.Panel_Dokumen);
            }
            LayoutDocument dok = new LayoutDocument { CanClose = bisa_ditutup, Icon = gambar, Content = diagram, Title = diagram.Judul };
            // Closing the tab only clears Kelihatan. Activation is mirrored into IsActive, and the
            // active diagram becomes Selected_diagram.
            dok.Closed += (a, b) => diagram.Kelihatan = false;
            dok.IsActiveChanged += (a, b) =>
            {
                diagram.IsActive = dok.IsActive;
                if (dok.IsActive) Diagram_Tangga.Selected_diagram = diagram;
            };
            ((LayoutDocumentPane)Utama.Group_Dokumen.Children[0]).Children.Add(dok);
            diagram.Kelihatan = true;
            // This makes the new diagram the active content of the dock manager.
            Utama.DM.ActiveContent = diagram;
        }

        public static string generate_sub_diagram_name()
        {
            // Takes the lowest unused n: if "Sub 1" and "Sub 3" exist, the result is "Sub 2". The
            // title match is exact.
            int n = 1;
            while (Semua_Diagram().Any(d => d.Judul == "Sub " + n)) n++;
            return "Sub " + n;
        }

        public static string generate_copy_sub_diagram_name(string judul)
        {
            // Uses the same lowest-free search for copies: copying "Sub 2" while "Sub 2 (1)"
            // exists gives "Sub 2 (2)".
            int n = 1;
            while (Semua_Diagram().Any(d => d.Judul == judul + " (" + n + ")")) n++;
            return judul + " (" + n + ")";
        }

        public static IEnumerable<Diagram_Tangga> Semua_Diagram()
        {
            // Yields Initial_Diagram, then Main_Diagram, then the sub diagrams, skipping any that
            // are null.
            if (Initial_Diagram != null) yield return Initial_Diagram;
            if (Main_Diagram != null) yield return Main_Diagram;
            if (Koleksi_Sub_Diagram != null) foreach (Diagram_Tangga d in Koleksi_Sub_Diagram) yield return d;
        }

        public static void hardware_berubah()
        {
            PetaMemori.update_alamat(Hardware_Used);
        }

        public static bool baca_bit(short nilai, int bit)
        {
            // Reads one bit of the value. For example, nilai 5 and bit 2 give (5 >> 2) & 1 = 1,
            // which is true.
            return ((nilai >> bit) & 1) == 1;
        }

        /// <summary>
        /// After a project is loaded: the variables it uses are flagged again.
        /// </summary>
        public static void ada_sumber_instruksi_berubah()
        {
            flag_var_thread();
        }

        /// <summary>
        /// Checks every instruction of every diagram into Daftar_Kesalahan, and two timers,
        /// counters or PWMs on one number; true when there are errors.
        /// </summary>
        static public bool cek_kesalahan()
        {
            // The tables are cleared so that numbers recorded by an earlier check are not counted
            // as duplicates.
            Daftar_Kesalahan.Clear();
            foreach (DataTable t in new[] { List_of_Timer, List_of_Counter, List_of_SPWM }) t.Clear();
            foreach (Diagram_Tangga d in Semua_Diagram())
                foreach (TitikKesalahan e in d.Kesalahan()) Daftar_Kesalahan.Add(e);
            // The duplicate-number pass runs only when no diagram reports its own errors.
            if (Daftar_Kesalahan.Count > 0) return true;
            foreach (Ikomponen k in Semua_Diagram().SelectMany(d => d.Semua_komponen()))
            {
                // TON, TOF, RTO and ROTON share the timer table; CTU and CTD share the counter
                // table. Other components are skipped.
                DataTable t = k is TON || k is TOF || k is RTO || k is ROTON ? List_of_Timer : k is CTU || k is CTD ? List_of_Counter : k is SPWM ? List_of_SPWM : null;
                if (t == null) continue;
                int no = (k as Komponen).Nomor_Komponen;
                // The filter reads, for example, "Timer = 3". The first component with a number is
                // recorded, and each later one with the same number adds an error. The codes are
                // TIMER-CRASH-01, COUNTER-CRASH-01 or SPWM-CRASH-01.
                if (t.Select(t.Columns[0].ColumnName + " = " + no).Length > 0)
                    Daftar_Kesalahan.Add(new TitikKesalahan { Kode = t == List_of_Timer ? "TIMER-CRASH-01" : t.Columns[0].ColumnName.ToUpper() + "-CRASH-01", Keterangan = k.Jenis + ": " + t.Columns[0].ColumnName + " " + no + " dipakai lebih dari sekali", Object_Kesalahan = k });
                else t.Rows.Add(no);
            }
            // Reaching this line means the per-diagram checks found nothing, so the result is true
            // only if duplicate numbers were found.
            return Daftar_Kesalahan.Count > 0;
        }
    }
}
