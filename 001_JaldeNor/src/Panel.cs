using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace JaldeNor
{
    /// <summary>
    /// The simulation panel: it hosts Sim_Dasar, the panel the simulation uses.
    /// </summary>
    public class Ctrl_Simulasi : UserControl
    {
        public Ctrl_Simulasi()
        {
            Project.SimDasar = new Simulasi.Sim_Dasar();
            SIM.Simulasi_Sekarang = Project.SimDasar;
            Content = Project.SimDasar;
        }
    }

    /// <summary>
    /// The S, R and B variables with their comments; a comment edited here goes to the rungs
    /// through Project.set_keterangan.
    /// </summary>
    public class Ctrl_Variabel : UserControl
    {
        public Ctrl_Variabel()
        {
            TabControl tab = new TabControl();
            foreach (var k in new[] { Variabel.Koleksi_Switch, Variabel.Koleksi_Relay, Variabel.Koleksi_Binary })
            {
                DataGrid g = new DataGrid { ItemsSource = k, AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = false };
                g.Columns.Add(new DataGridTextColumn { Header = "Variabel", Binding = new Binding("Fullsource"), IsReadOnly = true });
                g.Columns.Add(new DataGridCheckBoxColumn { Header = "Dipakai", Binding = new Binding("IsTerpakai"), IsReadOnly = true });
                g.Columns.Add(new DataGridTextColumn { Header = "Keterangan", Binding = new Binding("Keterangan") });
                g.CellEditEnding += (s, e) =>
                {
                    if (e.EditAction == DataGridEditAction.Commit) Project.set_keterangan(((PLCvar)e.Row.Item).Fullsource, ((TextBox)e.EditingElement).Text);
                };
                tab.Items.Add(new TabItem { Header = k[0].Fullsource.Substring(0, 1), Content = g });
            }
            Content = tab;
        }
    }

    /// <summary>
    /// Every instruction type: a click adds it to the selected rung (after the selected
    /// instruction, or at the end of the selected branch path or rung), a drag carries its type
    /// name as "Instruksi" to a rung or an instruction.
    /// </summary>
    public class Ctrl_Toolbox : UserControl
    {
        public Ctrl_Toolbox()
        {
            WrapPanel isi = new WrapPanel();
            foreach (Type t in typeof(Ikomponen).Assembly.GetTypes().Where(x => typeof(Ikomponen).IsAssignableFrom(x) && x.IsClass && !x.IsAbstract).OrderBy(x => x.Name))
            {
                DragContent d = new DragContent { Text = t.Name, DragData = t.Name, DragFormat = "Instruksi", Lebar = 75 };
                d.MouseLeftButtonUp += (s, e) => Tambah(t.Name);
                isi.Children.Add(d);
            }
            Content = new ScrollViewer { Content = isi };
        }

        static void Tambah(string jenis)
        {
            Tangga t = Tangga.Tangga_terpilih;
            if (t == null || Project.IsRunning()) return;
            object s = Tangga.Selected_Object;
            ObservableCollection<Ikomponen> tempat = (s as Cabang.Jalur)?.Daftar ?? t.Tempat(s as Ikomponen) ?? t.Daftar_komponen;
            int i = tempat.IndexOf(s as Ikomponen);
            t.Tambah_komponen(jenis, tempat, i < 0 ? tempat.Count : i + 1);
        }
    }

    /// <summary>
    /// The data memory: the SRAM image, one row per address.
    /// </summary>
    public class Ctrl_DM : UserControl
    {
        public Ctrl_DM()
        {
            DataGrid g = new DataGrid { IsReadOnly = true };
            // The image is made by Project.mulai, after this panel.
            Loaded += (s, e) => g.ItemsSource = Project.Tabel.SRAM_Arduino.DefaultView;
            Content = g;
        }
    }

    /// <summary>
    /// The data picker: the data-picker tables as tabs. A cell drags its address onto an operand,
    /// or a click gives it to the selected instruction (Project.Xdc_MouseUp).
    /// </summary>
    public class Ctrl_Data_Panel : UserControl
    {
        public Ctrl_Data_Panel()
        {
            Width = 250;
            Height = 300;
            TabControl tab = new TabControl();
            foreach (MenuItem m in Project.bikin_tabel_data(Project.daftarswitch2, Project.daftarrelay2, Project.daftarbinary2))
            {
                List<object> baris = m.Items.Cast<object>().ToList();
                m.Items.Clear();
                tab.Items.Add(new TabItem { Header = m.Header, Content = new ScrollViewer { Content = new ItemsControl { ItemsSource = baris } } });
            }
            Content = tab;
        }
    }

    /// <summary>
    /// The settings of the instruction in Project.KomponenEdit (the one a click in a diagram
    /// selects): its operands and comment; Return sets one, recorded for undo.
    /// </summary>
    public class Ctrl_Editor : UserControl
    {
        public Ctrl_Editor()
        {
            Project.StaticPropertyChanged += (s, e) => { if (e.PropertyName == "KomponenEdit") Tampilkan(Project.KomponenEdit as Komponen); };
            EventManager.RegisterClassHandler(typeof(Diagram_Tangga), PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler((s, e) => Project.KomponenEdit = Tangga.Selected_Object as Komponen));
        }

        void Tampilkan(Komponen k)
        {
            StackPanel isi = new StackPanel { Margin = new Thickness(4) };
            Content = new ScrollViewer { Content = isi };
            if (k == null) return;
            isi.Children.Add(new TextBlock { Text = k.Jenis, FontWeight = FontWeights.Bold });
            // A branch keeps no comment.
            if (k is Cabang) return;
            for (int n = 0; n <= k.Huruf.Length; n++)
            {
                char h = n < k.Huruf.Length ? k.Huruf[n] : ' ';
                isi.Children.Add(new TextBlock { Text = h == ' ' ? "Keterangan" : n < k.Label.Length ? k.Label[n] : h.ToString(), Foreground = Brushes.Gray });
                TextBox t = new TextBox();
                t.SetBinding(TextBox.TextProperty, new Binding(h == ' ' ? "Keterangan" : "Source_" + h) { Source = k, Mode = BindingMode.OneWay });
                t.KeyDown += (s, e) => { if (e.Key == Key.Return) k.Ubah_Operand(h, t.Text.Trim()); };
                // Text not set with Return goes back to the operand's.
                t.LostFocus += (s, e) => t.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
                isi.Children.Add(t);
            }
        }
    }

    public class Ctrl_Data : UserControl { }

    /// <summary>
    /// The registers I.1..I.100 from the SRAM image, kept up to date as it changes.
    /// </summary>
    public class Ctrl_Register : UserControl
    {
        private readonly TextBlock[] nilai = new TextBlock[100];

        public Ctrl_Register()
        {
            StackPanel isi = new StackPanel();
            for (int n = 0; n < 100; n++)
            {
                DockPanel d = new DockPanel();
                d.Children.Add(new TextBlock { Text = "I." + (n + 1), Width = 50 });
                d.Children.Add(nilai[n] = new TextBlock());
                isi.Children.Add(d);
            }
            Content = new ScrollViewer { Content = isi };
            // The image is made by Project.mulai, after this panel; Loaded comes again each time
            // the panel is shown.
            Loaded += (s, e) =>
            {
                Project.Tabel.SRAM_Arduino.RowChanged -= Berubah;
                Project.Tabel.SRAM_Arduino.RowChanged += Berubah;
                for (int n = 0; n < 100; n++) Tampilkan(n);
            };
        }

        void Berubah(object sender, DataRowChangeEventArgs e)
        {
            int a = (int)e.Row[0] - PetaMemori.Integer;
            if (a >= 0 && a < 200) Tampilkan(a / 2);
        }

        void Tampilkan(int n) { nilai[n].Text = code.baca_SRAM_short(PetaMemori.Integer + n * 2).ToString(); }
    }

    public class TestPage : Window
    {
        public TestPage() { }
    }

    /// <summary>
    /// The Nano V5 board as an Arduino Nano: which Arduino pin each input S.1..S.8 and output
    /// R.1..R.8 is on (as INO, IOUT and Arduino.control_bit drive them).
    /// </summary>
    public class ArduCompDialog : Window
    {
        public ArduCompDialog(Hardware hardware)
        {
            Title = "Arduino Compatible - " + hardware.Name;
            SizeToContent = SizeToContent.WidthAndHeight;
            string[] masuk = { "PC0\tA0", "PC1\tA1", "PC2\tA2", "PC3\tA3", "PD2\tD2", "PD3\tD3", "PD4\tD4", "PD5\tD5" };
            string[] keluar = { "PB5\tD13", "PB4\tD12", "PB3\tD11", "PD6\tD6", "PD7\tD7", "PB0\tD8", "PB1\tD9", "PB2\tD10" };
            string teks = "PLC\tAVR\tArduino Nano";
            for (int n = 0; n < 8; n++) teks += "\nS." + (n + 1) + "\t" + masuk[n] + "\t(input, aktif low)";
            for (int n = 0; n < 8; n++) teks += "\nR." + (n + 1) + "\t" + keluar[n] + "\t(output)";
            Content = new TextBlock { Text = teks, Margin = new Thickness(12), FontFamily = new FontFamily("Consolas") };
        }
    }

    /// <summary>
    /// A cell of the data picker: it shows its text, drags its address (DragData) in its format,
    /// and is marked (Warna) when a rung uses its variable.
    /// </summary>
    public class DragContent : Border
    {
        private readonly TextBlock tulisan = new TextBlock();

        public DragContent()
        {
            Child = tulisan;
            BorderBrush = Brushes.LightGray;
            BorderThickness = new Thickness(0.5);
            Warna = Brushes.White;
            MouseMove += (s, e) =>
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                    DragDrop.DoDragDrop(this, new DataObject(DragFormat, DragData), DragDropEffects.Copy);
            };
        }

        public string Text { get { return tulisan.Text; } set { tulisan.Text = value; } }
        public string DragData { get; set; }
        public string DragFormat { get; set; }
        public double Lebar { get { return Width; } set { Width = value; } }
        public FontWeight Tebal_Font { get { return tulisan.FontWeight; } set { tulisan.FontWeight = value; } }
        public Brush Warna_tulisan { get { return tulisan.Foreground; } set { tulisan.Foreground = value; } }
        public TextAlignment xTextAlignment { get { return tulisan.TextAlignment; } set { tulisan.TextAlignment = value; } }
        public Brush Warna { get { return Background; } set { Background = value; } }
        public Brush Warna_background_asal { get; set; }
    }
}
