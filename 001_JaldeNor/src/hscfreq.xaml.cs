/*
 * A WPF user control for one element of a Tangga. It holds an integer source operand (Source_A), a
 * description text (Keterangan) and runtime values. CekKesalahan checks Source_A and turns an
 * "I.n" symbol into an SRAM address. update then reads a ushort from that address into Val_A and
 * passes the incoming signal through to Bit_Output unchanged. ToDataString and LoadData save and
 * restore the operand and description using the Karakter separators. Mouse, drag-drop and
 * context-menu handlers drive the Lewat highlight, Tangga.Selected_Object and the description
 * editor GridKet, and Ubah_Property records undo steps by serializing the parent Tangga before and
 * after a change.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace JaldeNor
{
    /// <summary>
    /// Interaction logic for HSCFREQ.xaml
    /// </summary>
    public partial class HSCFREQ : UserControl,Ikomponen , INotifyPropertyChanged
    {
        /// <summary>
        /// The parent Tangga is stored before InitializeComponent. Source_A starts as "?" until a
        /// real operand is dropped or loaded. tutup_setting leaves the description editor hidden
        /// and clears Project.KomponenEdit.
        /// </summary>
        public HSCFREQ(Tangga xDT)
        {
            try
            {
                TanggaOrtu = xDT;
            }
            catch { }

            InitializeComponent();
            Source_A = "?";
            tutup_setting();


        }
        #region "Properties"

        /// <summary>
        /// Hover or drag highlight flag. Like the other setters here, it calls SetValue and raises
        /// PropertyChanged only when Perpanjangan.CheckPropertyChanged reports a difference.
        /// </summary>
        public static DependencyProperty LewatProperty = DependencyProperty.Register("Lewat", typeof(bool), typeof(HSCFREQ), new PropertyMetadata());
        public bool Lewat { get { return (bool)GetValue(LewatProperty); } set { if(Perpanjangan.CheckPropertyChanged(this.Lewat,ref value)){ SetValue(LewatProperty, value);   if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Lewat")); } } }

        /// <summary>
        /// Last word read from SRAM by update, shown as the element's live value.
        /// </summary>
        public static DependencyProperty Val_AProperty = DependencyProperty.Register("Val_A", typeof(ushort), typeof(HSCFREQ), new PropertyMetadata());
        public ushort Val_A { get { return (ushort)GetValue(Val_AProperty); } set { if (Perpanjangan.CheckPropertyChanged(this.Val_A, ref value)) { SetValue(Val_AProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Val_A")); } } }

        /// <summary>
        /// Byte address of the operand in SRAM, computed by CekKesalahan from Source_A.
        /// </summary>
        public static DependencyProperty Alamat_pada_SRAM_A_Property = DependencyProperty.Register("Alamat_pada_SRAM_A", typeof(int), typeof(HSCFREQ), new PropertyMetadata());
        public int Alamat_pada_SRAM_A { get { return (int)GetValue(Alamat_pada_SRAM_A_Property); } set { if (Perpanjangan.CheckPropertyChanged(this.Alamat_pada_SRAM_A, ref value)) { SetValue(Alamat_pada_SRAM_A_Property, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Alamat_pada_SRAM_A")); } } }

        public static DependencyProperty IsMarkedProperty = DependencyProperty.Register("IsMarked",typeof(bool),typeof(HSCFREQ),new PropertyMetadata());
        public bool IsMarked { get { return (bool)GetValue(IsMarkedProperty); } set { if (Perpanjangan.CheckPropertyChanged(this.IsMarked, ref value)) { SetValue(IsMarkedProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsMarked")); } } }


        public static DependencyProperty Source_A_Property = DependencyProperty.Register("Source_A", typeof(string), typeof(HSCFREQ), new PropertyMetadata());
        /// <summary>
        /// The running check comes after the change comparison. While Project.IsRunning() is true,
        /// every assignment is silently dropped, whether it comes from a drop, from LoadData or
        /// from Ubah_Property.
        /// </summary>
        public string Source_A { get { return (string)GetValue(Source_A_Property); } set { if (Perpanjangan.CheckPropertyChanged(this.Source_A, ref value))
                {
                    if (Project.IsRunning()) return;
                    SetValue(Source_A_Property, value);
                    if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Source_A"));
                }
            }
        }

        public static DependencyProperty KeteranganProperty = DependencyProperty.Register("Keterangan", typeof(string), typeof(HSCFREQ), new PropertyMetadata());
        public string Keterangan
        {
            get { return (string)GetValue(KeteranganProperty); }
            // Tampilkan_keterangan is set from the incoming value before the change check, so it
            // is true for any non-null, non-empty text even when the text itself is unchanged.
            set { if ((value != string.Empty) && (value != null)) Tampilkan_keterangan = true; else Tampilkan_keterangan = false; if (Perpanjangan.CheckPropertyChanged(this.Keterangan, ref value)) { SetValue(KeteranganProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Keterangan")); } }
        }

        public static DependencyProperty Tampilkan_keteranganProperty = DependencyProperty.Register("Tampilkan_keterangan", typeof(bool), typeof(HSCFREQ), new PropertyMetadata());
        public bool Tampilkan_keterangan { get { return (bool)GetValue(Tampilkan_keteranganProperty); } set { if (Perpanjangan.CheckPropertyChanged(this.Tampilkan_keterangan, ref value)) { SetValue(Tampilkan_keteranganProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Tampilkan_keterangan")); } } }

        public static DependencyProperty Is_OnlineProperty = DependencyProperty.Register("Is_Online", typeof(bool), typeof(HSCFREQ), new PropertyMetadata());
        public bool Is_Online
        {
            get { return (bool)this.GetValue(Is_OnlineProperty); }
            set { if (Perpanjangan.CheckPropertyChanged(this.Is_Online, ref value)) { this.SetValue(Is_OnlineProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Is_Online")); } }
        }

        public static readonly DependencyProperty ValProperty = DependencyProperty.Register("Val", typeof(bool), typeof(HSCFREQ), new PropertyMetadata());
        public bool Val
        {
            get { return (bool)this.GetValue(ValProperty); }
            set { if (Perpanjangan.CheckPropertyChanged(this.Val, ref value)) { this.SetValue(ValProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Val")); } }
        }

        /// <summary>
        /// Fixed base height of the element without the description box. Tinggi and
        /// txt_Keterangan_SizeChanged add the box height to it.
        /// </summary>
        double tinggi_keseluruhan = 80;
        /// <summary>
        /// Last observed ActualHeight of txt_Keterangan, used to skip size events that do not
        /// change the height.
        /// </summary>
        double tinggi_sebelumnya = 20;
        /// <summary>
        /// With the description shown and a 20-unit text box, Tinggi is 80 + 20 = 100; with it
        /// hidden, Tinggi is 80. The setter ignores the value and only raises a Tinggi notification
        /// so bindings re-read the getter.
        /// </summary>
        public double Tinggi
        {
            get
            {
                if (Tampilkan_keterangan)
                    return tinggi_keseluruhan + this.txt_Keterangan.ActualHeight;
                else
                    return tinggi_keseluruhan;
            }
            set
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Tinggi"));
            }
        }

        /// <summary>
        /// Plain backing field rather than a dependency property, but it raises the same change
        /// notification.
        /// </summary>
        private Thickness _sumber_margin;
        public Thickness Sumber_Margin
        {
            get { return _sumber_margin; }
            set { if (Perpanjangan.CheckPropertyChanged(this._sumber_margin, ref value)) { _sumber_margin = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Sumber_Margin")); } }
        }

        public static readonly DependencyProperty Komponen_SesudahProperty = DependencyProperty.Register("Komponen_Sesudah", typeof(Ikomponen), typeof(HSCFREQ), new PropertyMetadata());
        /// <summary>
        /// When a new following component is assigned, its Bit_Input is reset to false before
        /// listeners are notified.
        /// </summary>
        public Ikomponen Komponen_Sesudah
        {
            get { return (Ikomponen)GetValue(Komponen_SesudahProperty); }
            set
            {
                if (Perpanjangan.CheckPropertyChanged(this.Komponen_Sesudah, ref value))
                {
                    this.SetValue(Komponen_SesudahProperty, value);
                    value.Bit_Input = false;
                    if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Komponen_Sesudah"));
                }
            }
        }

        /// <summary>
        /// Constant type tag that matches the keyword ToDataString writes. Assignments are
        /// discarded.
        /// </summary>
        public string Jenis
        {
            get { return "HSCFREQ"; }
            set { }
        }

        public static DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(HSCFREQ), new PropertyMetadata());
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { if (Perpanjangan.CheckPropertyChanged(this.IsSelected, ref value)) { SetValue(IsSelectedProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsSelected")); } }
        }


        public static readonly DependencyProperty Bit_InputProperty = DependencyProperty.Register("Bit_Input", typeof(bool), typeof(HSCFREQ), new PropertyMetadata());
        public bool Bit_Input
        {
            get { return (bool)this.GetValue(Bit_InputProperty); }
            set { if (Perpanjangan.CheckPropertyChanged(this.Bit_Input, ref value)) { this.SetValue(Bit_InputProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Bit_Input")); } }
        }

        public static readonly DependencyProperty Bit_OutputProperty = DependencyProperty.Register("Bit_Output", typeof(bool), typeof(HSCFREQ), new PropertyMetadata());
        public bool Bit_Output
        {
            get { return (bool)this.GetValue(Bit_OutputProperty); }
            set { if (Perpanjangan.CheckPropertyChanged(this.Bit_Output, ref value)) { this.SetValue(Bit_OutputProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Bit_Output")); } }
        }

        public static DependencyProperty TanggaOrtuProperty = DependencyProperty.Register("TanggaOrtu", typeof(Tangga), typeof(HSCFREQ), new PropertyMetadata());
        public Tangga TanggaOrtu
        {
            get { return (Tangga)GetValue(TanggaOrtuProperty); }
            set
            {
                if (Perpanjangan.CheckPropertyChanged(this.TanggaOrtu, ref value))
                {
                    this.SetValue(TanggaOrtuProperty, value);
                    if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("TanggaOrtu"));
                }
            }
        }
        #endregion

        public Binding binding_Keterangan;

        /// <summary>
        /// Returns null when the operand is valid, otherwise the error point built by
        /// code.ada_kesalahan. Example: "I.3" splits into "I" and "3", val = 2, and the address
        /// becomes PetaMemori.Integer + 4, since each integer takes two bytes. A valid symbol with
        /// a prefix other than "I" leaves Alamat_pada_SRAM_A unchanged.
        /// </summary>
        public TitikKesalahan CekKesalahan()
        {
            if (!code.validasi_integer_symbol(Source_A)) return code.ada_kesalahan(code.kode_kesalahan(1, this), "Data tidak benar", this);

            string[] tempStr = Source_A.Split('.');
            int val = int.Parse(tempStr[1]) - 1;
            if (tempStr[0] == "I")
            {
                this.Alamat_pada_SRAM_A = PetaMemori.Integer + (val * 2);
            }

            return null;
        }

        /// <summary>
        /// Passes the signal through unchanged and touches no state.
        /// </summary>
        public bool Simulate(ref bool signal)
        {
            return signal;
        }

        /// <summary>
        /// Refreshes Val_A from the address set by CekKesalahan, mirrors the incoming signal to
        /// Bit_Output and returns it, so the element never alters the signal flow.
        /// </summary>
        public bool update(ref bool signal)
        {
            this.Val_A = code.baca_SRAM_ushort(Alamat_pada_SRAM_A);

            this.Bit_Output = signal;

            return signal;
        }

        /// <summary>
        /// Fixed layout answers: orientation true, width 200, and height taken from Tinggi so the
        /// description box is included.
        /// </summary>
        public bool Get_Orientation() { return true; }

        public double Get_Lebar() { return 200; }

        public double Get_Tinggi() { return this.Tinggi; }

        /// <summary>
        /// No inner components to search, so the answer is null.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Ikomponen> cari_posisi(Ikomponen xObject) { return null; }

        /// <summary>
        /// Produces komp_open + "HSCFREQ" + komp_splitter + Source_A + prop_splitter + Keterangan +
        /// komp_close. LoadData reads back the part between komp_splitter and komp_close.
        /// </summary>
        public string ToDataString()
        {
            return (Karakter.komp_open) + "HSCFREQ" + (Karakter.komp_splitter) + Source_A + (Karakter.prop_splitter) + Keterangan + (Karakter.komp_close);
        }

        public void Remove_binding() { }

        #region "IPOINT"
        /// <summary>
        /// Field 0 is the operand and field 1 the description. For example, "I.1" + prop_splitter +
        /// "Pump" yields Source_A "I.1" and Keterangan "Pump". Input with fewer than two fields
        /// throws. Assignment goes through the properties, so the running check and the
        /// description-visibility flag both apply.
        /// </summary>
        public void LoadData(string input_string)
        {
            string[] tsplit = input_string.Split(Karakter.prop_splitter);

            string _Source_A = tsplit[0];

            string _Keterangan = tsplit[1];

            Source_A = _Source_A;
            Keterangan = _Keterangan;
        }

        /// <summary>
        /// Position of this element within the parent's Daftar_komponen.
        /// </summary>
        public int get_index()
        {
            return this.TanggaOrtu.Daftar_komponen.IndexOf(this);
        }
        #endregion

        #region "Interaksi"

        /// <summary>
        /// Commits whatever is in txt_Keterangan to Keterangan, returns keyboard focus to the main
        /// window and makes this element the selection.
        /// </summary>
        private void myGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Keterangan = txt_Keterangan.Text;
            Keyboard.Focus(Project.WinUtama);
            Tangga.Selected_Object = this;
        }

        /// <summary>
        /// The highlight is cleared only for an element that is not selected, so the selected
        /// element keeps its look after the pointer leaves.
        /// </summary>
        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            if (Tangga.Selected_Object != this)
            {
                if (this.Lewat)
                    this.Lewat = false;
                if (txt_Keterangan.Background != Brushes.Transparent) txt_Keterangan.Background = Brushes.Transparent;
            }
        }
        /// <summary>
        /// A completed drop ends both the hover highlight and the drag indicator.
        /// </summary>
        private void Grid_Drop(object sender, DragEventArgs e)
        {
            Lewat = false;
            Indikator_AdaDrag.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The drag indicator appears only when the first offered data format is "Komponen". The
        /// Lewat highlight is shown only if this element is not the current selection.
        /// </summary>
        private void Grid_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetFormats()[0].ToString() == "Komponen")
                Indikator_AdaDrag.Visibility = Visibility.Visible;

            if (Tangga.Selected_Object != this)
            {
                Lewat = true;
            }
            else
                Lewat = false;
        }
        /// <summary>
        /// On leaving, a selected element keeps Lewat true and any other element drops it.
        /// </summary>
        private void Grid_DragLeave(object sender, DragEventArgs e)
        {
            Indikator_AdaDrag.Visibility = Visibility.Hidden;

            if (Tangga.Selected_Object != this)
                Lewat = false;
            else
                Lewat = true;
        }

        /// <summary>
        /// Builds a detached visual copy: a clone of GridCopy plus a non-interactive TextBox that
        /// mirrors the description, both in a Grid sized to GridUtama's current actual size. The
        /// new Grid's margin starts at zero, so the result ends up with margin (0, -40, 0, 0).
        /// </summary>
        public Grid CopyUI()
        {
            Grid tempGrid_copy = Tangga.cloneElement(GridCopy) as Grid;

            Grid tempGrid = new Grid
            {
                Height = GridUtama.ActualHeight,
                Width = GridUtama.ActualWidth
            };

            tempGrid.Children.Add(tempGrid_copy);

            TextBox tempKeterangan = new TextBox()
            {
                IsHitTestVisible = false,
                Visibility = this.txt_Keterangan.Visibility,
                Width = txt_Keterangan.Width,
                Height = this.txt_Keterangan.Height,
                Text = this.txt_Keterangan.Text,
                Margin = this.txt_Keterangan.Margin,
                TextAlignment = TextAlignment.Center,
                BorderBrush = Brushes.Transparent,
                TextWrapping = this.txt_Keterangan.TextWrapping
            };

            tempGrid.Children.Add(tempKeterangan);
            tempGrid.Margin = new Thickness(tempGrid.Margin.Left - 0, tempGrid.Margin.Top - 40, tempGrid.Margin.Right, tempGrid.Margin.Bottom);

            return tempGrid;
        }

        /// <summary>
        /// Height is recomputed only when the text box height really changed. For example, a change
        /// from 20 to 36 sets Height to 80 + 36 = 116 and raises a Tinggi notification.
        /// </summary>
        private void txt_Keterangan_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (tinggi_sebelumnya != txt_Keterangan.ActualHeight)
            {
                tinggi_sebelumnya = this.txt_Keterangan.ActualHeight;
                this.Height = tinggi_keseluruhan + this.txt_Keterangan.ActualHeight;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Tinggi"));
            }
        }

        /// <summary>
        /// Does nothing when both values already match. Otherwise it snapshots the whole parent
        /// Tangga via ToDataString before and after the assignments and hands both strings to
        /// Project.UnDoObject as one property-change step. It then re-selects this element.
        /// </summary>
        public void Ubah_Property(string xSourceA, string xKeterangan)
        {
            if ((this.Source_A == xSourceA) && (this.Keterangan == xKeterangan)) return;

            string old_Data = TanggaOrtu.ToDataString();

            if (this.Source_A != xSourceA) this.Source_A = xSourceA;
            if (this.Keterangan != xKeterangan) this.Keterangan = xKeterangan;

            string new_Data = TanggaOrtu.ToDataString();

            Project.UnDoObject.Ubah_Properti(old_Data, new_Data, this.TanggaOrtu, TanggaOrtu.Diagram_tangga);

            Tangga.Selected_Object = this;
        }

        private void myGrid_PreviewMouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
        }

        #region "Drag_Drop"
        /// <summary>
        /// Only the operand field tagged "A" reacts, by painting txt_Source_AL yellow while data
        /// hovers over it.
        /// </summary>
        private void TextBlock_DragEnter(object sender, DragEventArgs e)
        {
            if ((sender as TextBlock).Tag.ToString() == "A")
            {
                this.txt_Source_AL.Background = Brushes.Yellow;
            }
        }

        /// <summary>
        /// Restores the transparent background set during TextBlock_DragEnter for operand "A".
        /// </summary>
        private void TextBlock_DragLeave(object sender, DragEventArgs e)
        {
            if ((sender as TextBlock).Tag.ToString() == "A")
            {
                this.txt_Source_AL.Background = Brushes.Transparent;
            }
        }

        /// <summary>
        /// All three source text blocks are reset and the highlights cleared before the data is
        /// checked. Only a drop whose first format is "DataPicker_Integer" onto the "A" field
        /// changes Source_A, and that change is still subject to the running check.
        /// </summary>
        private void TextBlock_Drop(object sender, DragEventArgs e)
        {
            string operand = (sender as TextBlock).Tag.ToString();
            txt_Source_AL.Background = Brushes.Transparent;
            txt_Source_AS.Background = Brushes.Transparent;
            txt_Source_A.Background = Brushes.Transparent;
            Lewat = false;

            Indikator_AdaDrag.Visibility = Visibility.Hidden;

            if (e.Data.GetFormats()[0].ToString() == "DataPicker_Integer")
            {
                if (operand == "A")
                    Source_A = e.Data.GetData("DataPicker_Integer").ToString();
            }
        }
        #endregion


        /// <summary>
        /// True while the description editor GridKet is open. It is set by buka_setting_ket and
        /// cleared by tutup_setting.
        /// </summary>
        public static DependencyProperty IsEditProperty = DependencyProperty.Register("IsEdit", typeof(bool), typeof(HSCFREQ), new PropertyMetadata());
        public bool IsEdit
        {
            get { return (bool)GetValue(IsEditProperty); }
            set { if (Perpanjangan.CheckPropertyChanged(this.IsEdit, ref value)) { SetValue(IsEditProperty, value); if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsEdit")); } }
        }


        #region "Edit_Keterangan"
        /// <summary>
        /// Always reports success without opening anything.
        /// </summary>
        public bool buka_setting()
        {
            return true;
        }

        /// <summary>
        /// The clicked MenuItem's Tag picks the action: "Keterangan" opens the description editor
        /// and "Delete" removes this element from its parent Tangga. Any other tag does nothing.
        /// </summary>
        private void ContextMenu_Click(object sender, RoutedEventArgs e)
        {
            switch ((string)(sender as MenuItem).Tag)
            {
                case "Keterangan":
                    buka_setting_ket();
                    break;
                case "Delete":
                    this.TanggaOrtu.remove_komponen(this);
                    break;
            }
        }

        /// <summary>
        /// The editor is closed first in every case. Only the button named btn_ok2 commits the
        /// typed text, through Ubah_Property so an undo step is recorded; any other button discards
        /// it.
        /// </summary>
        private void Btn_Keterangan_Click(object sender, RoutedEventArgs e)
        {
            tutup_setting();

            if ((sender as Button).Name == "btn_ok2")
                Ubah_Property(Source_A, inp_keterangan.Text);
        }

        /// <summary>
        /// Clears Project.KomponenEdit unconditionally, whichever component had registered itself
        /// there.
        /// </summary>
        public void tutup_setting()
        {
            this.IsEdit = false;
            GridKet.Visibility = Visibility.Hidden;
            Project.KomponenEdit = null;
        }

        /// <summary>
        /// Loads the current description into inp_keterangan, focuses it and registers this element
        /// as Project.KomponenEdit so the rest of the project knows an edit is in progress.
        /// </summary>
        public bool buka_setting_ket()
        {
            IsEdit = true;
            GridKet.Visibility = Visibility.Visible;
            inp_keterangan.Text = Keterangan;
            inp_keterangan.Focus();

            Project.KomponenEdit = this;

            return true;
        }

        /// <summary>
        /// A double left click on the description opens the editor.
        /// </summary>
        private void txt_Keterangan_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                if (e.ClickCount == 2)
                {
                    buka_setting_ket();
                }
            }
        }

        /// <summary>
        /// Return writes the text straight to Keterangan, not through Ubah_Property, so no undo
        /// step is recorded. Escape closes without saving. Both keys re-select the element and
        /// return focus to the main window.
        /// </summary>
        private void inp_keterangan_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                tutup_setting();
                this.Keterangan = inp_keterangan.Text;
                Tangga.Selected_Object = this;
                Keyboard.Focus(Project.WinUtama);
            }
            else if (e.Key == Key.Escape)
            {
                tutup_setting();
                Tangga.Selected_Object = this;
                Keyboard.Focus(Project.WinUtama);
            }
        }

        #region "Context_Menu"
        /// <summary>
        /// Tag of the text block last right-clicked, kept for the shared data context menu.
        /// </summary>
        public string string_ID;
        /// <summary>
        /// On a right press, the shared Project.CM_Data menu is reconfigured for this element.
        /// Items 0–5 and 7–9 are collapsed and only item 6 is shown, so the menu must hold at least
        /// ten MenuItems. The menu then opens anchored to the clicked text block.
        /// </summary>
        private void txt_Source_master_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.RightButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                TextBlock masterTextBlock = sender as TextBlock;
                string_ID = masterTextBlock.Tag.ToString();

                Tangga.Selected_Object = this;

                (Project.CM_Data.Items[0] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;
                (Project.CM_Data.Items[1] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;
                (Project.CM_Data.Items[2] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;
                (Project.CM_Data.Items[3] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;
                (Project.CM_Data.Items[4] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;
                (Project.CM_Data.Items[5] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;

                (Project.CM_Data.Items[6] as MenuItem).Visibility = System.Windows.Visibility.Visible;

                (Project.CM_Data.Items[7] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;
                (Project.CM_Data.Items[8] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;
                (Project.CM_Data.Items[9] as MenuItem).Visibility = System.Windows.Visibility.Collapsed;

                Project.CM_Data.PlacementTarget = sender as TextBlock;
                Project.CM_Data.IsOpen = true;
            }
        }
        #endregion

        #endregion
        #endregion

        /// <summary>
        /// Raised by every property setter above, and by Tinggi and txt_Keterangan_SizeChanged, for
        /// data bindings.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

    }
}
