/*
 * Builds the main window's docked workspace from static AvalonDock groups, panes, anchorables and
 * tool controls, and connects ribbon buttons, menus and flyouts to static Project and SIM members.
 * Before InitializeComponent, the constructor reads the saved COM port and baud rate from the
 * current user's registry. Afterwards it publishes this instance, its layout root and its flyouts
 * through static fields so that other code can reach them. dockingManager_Loaded then places every
 * pane into the root panel and creates the starting project. Window_Loaded stores the docking
 * manager in DM, which new_lader uses to activate each new diagram. The mode radio buttons move
 * between Design, Online and simulation by writing SIM flags, saving two toggle states on the way
 * out of Design and restoring them on the way back, and closing asks before ending a running
 * session or discarding changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using AvalonDock;
using AvalonDock.Layout;
using OTSMVVM;
using System.IO;
using System.Collections.Generic;
using System.Windows.Threading;
using JaldeNor.Uploader.AVR;
using System.Linq;
using System.Threading;
using MahApps.Metro.Controls;
using System.Windows.Input;
using System.Windows.Media;

#pragma warning disable 1591

namespace JaldeNor
{
    /// <summary>
    /// Interaction logic for Utama.xaml
    /// </summary>
    public partial class Utama : MetroWindow
    {
        /// <summary>
        /// Registry path used only by save_it; the constructor declares a local of the same name
        /// with a different path, which hides this field there.
        /// </summary>
        private string keyName = @"SOFTWARE\Obvovia";

        Dictionary<string, String> arguments = new Dictionary<string, String>();
        /// <summary>
        /// Static horizontal root of the layout. dockingManager_Loaded adds its groups left to
        /// right in this order: Editor, Variabel, Toolbox, DM, Dokumen, Simulasi.
        /// </summary>
        public static AvalonDock.Layout.LayoutPanel Binkai_Utama = new AvalonDock.Layout.LayoutPanel()
        {
            Orientation = System.Windows.Controls.Orientation.Horizontal
        };
        public static AvalonDock.Layout.LayoutAnchorGroup Group_Bawah = new LayoutAnchorGroup();

        //===================================================================
        //Panel Dokumen
        //===================================================================

        public static AvalonDock.Layout.LayoutDocumentPaneGroup Group_Dokumen = new LayoutDocumentPaneGroup();
        /// <summary>
        /// The pane that new diagrams are added to. When Group_Dokumen has no children, new_lader
        /// replaces this with a fresh pane, so any reference kept elsewhere may point to a pane
        /// that is no longer shown.
        /// </summary>
        public static AvalonDock.Layout.LayoutDocumentPane Panel_Dokumen = new LayoutDocumentPane();

        //===================================================================
        //PanelSimulasi
        //===================================================================
        public static AvalonDock.Layout.LayoutAnchorablePaneGroup Group_Simulasi = new LayoutAnchorablePaneGroup()
        {
            DockWidth = new System.Windows.GridLength(450),
            DockHeight = new System.Windows.GridLength(500),
            Orientation = System.Windows.Controls.Orientation.Vertical,
        };
        public static AvalonDock.Layout.LayoutAnchorablePane Panel_Simulasi = new LayoutAnchorablePane();
        /// <summary>
        /// Read from Project when this type is initialized, so it holds whatever anchorable
        /// Project's field held at that moment. The other Jendela_ fields below are set up the same
        /// way.
        /// </summary>
        public static AvalonDock.Layout.LayoutAnchorable Jendela_Simulasi = Project.Jendela_Simulasi;
        /// <summary>
        /// Placed as the content of Jendela_Simulasi in dockingManager_Loaded; the other Control_
        /// fields are placed in their windows there in the same way.
        /// </summary>
        public static Ctrl_Simulasi Control_Simulasi = new Ctrl_Simulasi();// FAKTORY control baru dan data

        //===================================================================
        //Panel Variabel Diagram
        //===================================================================
        public static AvalonDock.Layout.LayoutAnchorablePaneGroup Group_Variabel = new LayoutAnchorablePaneGroup()
        {
            DockWidth = new System.Windows.GridLength(150),
            DockHeight = new System.Windows.GridLength(500),
            Orientation = System.Windows.Controls.Orientation.Vertical
        };
        public static AvalonDock.Layout.LayoutAnchorablePane Panel_Variabel = new LayoutAnchorablePane();
        public static AvalonDock.Layout.LayoutAnchorable Jendela_Variabel = Project.Jendela_Variabel;
        public static Ctrl_Variabel Control_Variabel = new Ctrl_Variabel();// FAKTORY control baru dan data

        //===================================================================
        //Panel Toolbox
        //===================================================================
        public static AvalonDock.Layout.LayoutAnchorablePaneGroup Group_Toolbox = new LayoutAnchorablePaneGroup()
        {
            DockWidth = new System.Windows.GridLength(160),
            DockHeight = new System.Windows.GridLength(500),
            Orientation = System.Windows.Controls.Orientation.Vertical
        };
        public static AvalonDock.Layout.LayoutAnchorablePane Panel_Toolbox = new LayoutAnchorablePane();
        public static AvalonDock.Layout.LayoutAnchorable Jendela_Toolbox = Project.Jendela_Toolbox;
        public static Ctrl_Toolbox Control_Toolbox = new Ctrl_Toolbox();// FAKTORY control baru dan data

        //===================================================================
        //Panel Data Memoty dan wiring
        //===================================================================
        public static AvalonDock.Layout.LayoutAnchorablePaneGroup Group_DM = new LayoutAnchorablePaneGroup()
        {
            DockWidth = new System.Windows.GridLength(200),
            DockHeight = new System.Windows.GridLength(500),
            Orientation = System.Windows.Controls.Orientation.Vertical
        };
        public static AvalonDock.Layout.LayoutAnchorablePane Panel_DM = new LayoutAnchorablePane();
        public static AvalonDock.Layout.LayoutAnchorable Jendela_DM = Project.Jendela_DM;
        public static Ctrl_DM Control_DM = new Ctrl_DM();// FAKTORY control baru dan data

        //===================================================================
        //Panel Data Picker
        //===================================================================
        public static AvalonDock.Layout.LayoutAnchorablePaneGroup Group_Picker = new LayoutAnchorablePaneGroup()
        {
            DockWidth = new System.Windows.GridLength(250),
            Orientation = System.Windows.Controls.Orientation.Vertical
        };
        public static AvalonDock.Layout.LayoutAnchorablePane Panel_Picker = new LayoutAnchorablePane();
        public static AvalonDock.Layout.LayoutAnchorable Jendela_Picker = Project.Jendela_DataPicker;
        public static Ctrl_Data_Panel Control_Picker = new Ctrl_Data_Panel();// FAKTORY control baru dan data

        //===================================================================
        // PanelEditor
        //===================================================================
        public static AvalonDock.Layout.LayoutAnchorablePaneGroup Group_Editor = new LayoutAnchorablePaneGroup()
        {
            DockWidth = new System.Windows.GridLength(170),
            Orientation = System.Windows.Controls.Orientation.Vertical
        };
        public static AvalonDock.Layout.LayoutAnchorablePane Panel_Editor = new LayoutAnchorablePane();
        public static AvalonDock.Layout.LayoutAnchorable Jendela_Editor = Project.Jendela_Edit;
        public static Ctrl_Editor Control_Editor = new Ctrl_Editor();// FAKTORY control baru dan data


        //===================================================================
        // PanelDataReg2/Table
        //===================================================================
        public static AvalonDock.Layout.LayoutAnchorablePaneGroup Group_Data_Table = new LayoutAnchorablePaneGroup()
        {
            DockWidth = new System.Windows.GridLength(250),
            Orientation = System.Windows.Controls.Orientation.Vertical
        };
        public static AvalonDock.Layout.LayoutAnchorablePane Panel_Data_Table = new LayoutAnchorablePane();
        public static AvalonDock.Layout.LayoutAnchorable Jendela_Register = Project.Jendela_Register;
        public static Ctrl_Data Control_Data = null;// FAKTORY control baru dan data
        /// <summary>
        /// Shown inside Jendela_Register, which dockingManager_Loaded adds to Panel_Simulasi, so it
        /// appears as a second tab beside the simulation window.
        /// </summary>
        public static Ctrl_Register Control_Register = new Ctrl_Register();// FAKTORY control baru dan data

        /// <summary>
        /// The application's base directory, read once when the type is initialized.
        /// </summary>
        public static string base_address = AppDomain.CurrentDomain.BaseDirectory;

        //===================================================================
        // Flyout
        //===================================================================

        public MahApps.Metro.Controls.Flyout fl_kesalahan;
        public Grid fl_kesalahan_content;
        /// <summary>
        /// The flyout fields are filled in the constructor from the flyouts named in XAML, so they
        /// are null until InitializeComponent has run.
        /// </summary>
        public MahApps.Metro.Controls.Flyout fl_output;
        public MahApps.Metro.Controls.Flyout fl_rtf;
        public MahApps.Metro.Controls.Flyout fl_setting;
        public MahApps.Metro.Controls.Flyout fl_upload;
        public ArduinoUploader Arduino_Uploader;
        /// <summary>
        /// One TestPage that lives as long as the window. TB_Test_Checked_1 and TB_Test_Unchecked
        /// show and hide this same instance, while Button_Click_3 creates a separate modal one.
        /// </summary>
        TestPage xTestPage = new TestPage();
        /// <summary>
        /// The Project instance whose commands the ribbon runs.
        /// </summary>
        readonly Project proyek = new Project();
        private void CetakCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always available.
            e.CanExecute = true;
        }

        private void CetakCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Running this command ends the whole application through Application.Shutdown, not
            // just this window.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Stores serial_code as the "PLC" value under the current user's keyName key. Opening the
        /// key for writing returns null when the key does not exist, and in that case it is created
        /// first; both branches write the value and then close the key.
        /// </summary>
        private void save_it(string serial_code)
        {
            var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, true);
            // Key doesn't exist; create it.
            if (key == null)
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName);
                key.SetValue(@"PLC", serial_code);
                key.Close();
            }
            else
            {
                key.SetValue(@"PLC", serial_code);
                key.Close();
            }
        }


        public Utama()
        {
            // Clears SIM.IsOnline when the application exits, whether the exit comes from this
            // window or from a Shutdown call elsewhere.
            Application.Current.Exit += Current_Exit;
            Project.get_port_name();
            Project.mulai();
            SIM.Inisial_simulasi();

            // Points code.alamat_data at the user's temporary folder, as given by
            // Path.GetTempPath.
            code.alamat_data = Path.GetTempPath();

            string keyName = @"Software\Obvovia\JaldeNor\Setting";
            string keyName2 = @"Software\Obvovia\JaldeNor\Baudrate_Setting";

            var kunci_setting = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, true);

            if (kunci_setting != null)
            {
                // The current COMPort_String is passed as the default, so a missing "COM" value
                // leaves it unchanged. A stored value that is not a string makes the cast throw.
                Project.COMPort_String = (String)kunci_setting.GetValue("COM", Project.COMPort_String);
            }

            var kunci_baudrate = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName2, true);

            if (kunci_baudrate != null)
            {
                // A missing "BAUDRATE" value gives 0, and the unboxing cast needs the value to be
                // stored as a DWORD. A value of 0 is not one of the slow rates rejected when
                // switching to Online.
                Project.Baudrate = (int)kunci_baudrate.GetValue("BAUDRATE", 0);
            }

            // Builds the XAML tree. The named elements used below, such as the flyouts and
            // Tombol_Simpan, exist only after this call.
            InitializeComponent();
            Root_tampilan = Docking_Root;
            Frm_Utama = this;
            fl_output = Flayout_output;
            fl_kesalahan = Flayout_kesalahan;
            fl_rtf = Flayout_code;
            fl_setting = Flayout_setting;
            fl_upload = Flayout_Upload;
            // The save button runs the Cmd_simpan command of this window's own Project instance,
            // not a static member.
            Tombol_Simpan.Command = proyek.Cmd_simpan;

            // RibbonRadioButton_Checked reaches the flyouts and toggle buttons through
            // Project.WinUtama, so this assignment must happen before any mode change.
            Project.WinUtama = this;

            UtamaViewModel.IsOnline = true;

            Title = "JaldeNor " + Project.sversi;
        }

        private void Current_Exit(object sender, ExitEventArgs e)
        {
            SIM.IsOnline = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // DM stays null until this handler runs, and new_lader dereferences it to activate the
            // new diagram.
            DM = dockingManager;
            Focus();
        }

        private void _model_IsSelectedChanged(object sender, EventArgs e)
        {
            LayoutDocument modelView = sender as LayoutDocument;
            // The sender is cast with as, so this handler expects a LayoutDocument.
            // Selected_diagram changes only when the document is both selected and active.
            if (modelView.IsSelected && modelView.IsActive)
            {
                Diagram_Tangga.Selected_diagram = modelView.Content as Diagram_Tangga;
            }
        }

        public static void Bersihkan_LayoutDocument()
        {
            // Removes every pane, Panel_Dokumen included. The next new_lader call finds
            // ChildrenCount at 0 and creates and adds a new pane.
            Group_Dokumen.Children.Clear();
        }

        public static LayoutDocument Cari_LayoutDocument(Diagram_Tangga xDT)
        {
            // Linear search over every pane and document, matching the document whose Content is
            // the very same Diagram_Tangga object. Returns null when no document holds it.
            foreach (LayoutDocumentPane dp1 in Group_Dokumen.Children)
            {
                foreach (LayoutDocument dc in dp1.Children)
                {
                    if (dc.Content == xDT)
                    {
                        return dc;
                    }
                }
            }

            return null;
        }


        private int k = 0;
        /// <summary>
        /// Set in the constructor. Together with DM and Root_tampilan it lets static code reach the
        /// single main window.
        /// </summary>
        public static Utama Frm_Utama;
        public static AvalonDock.DockingManager DM;
        public static AvalonDock.Layout.LayoutRoot Root_tampilan;
        /// <summary>
        /// Creates a Diagram_Tangga and its layout document, gives it the lowest "Ladder n" title
        /// found by the scan below, and adds it to both the document pane and
        /// Project.Koleksi_Sub_Diagram. It then subscribes to close and activation events and makes
        /// the diagram the docking manager's active content.
        /// </summary>
        public static Diagram_Tangga new_lader()
        {
            //====================================================
            //varibel buat diagram tangga Documents.Add
            //====================================================
            LayoutDocument newLayoutDocument = new LayoutDocument();
            // The tab offers no close action, so a diagram leaves the workspace only through code
            // such as Bersihkan_LayoutDocument.
            newLayoutDocument.CanClose = false;

            Diagram_Tangga Diagram_Tangga_baru = new Diagram_Tangga();// FAKTORY control baru dan data

            if (Project.Koleksi_Sub_Diagram.Count == 0)
            {
                // The first diagram added to an empty collection becomes the main diagram; every
                // later one is a sub diagram.
                Diagram_Tangga_baru.Is_main = true;
            }
            //===================================================
            //Cari nomor yang unik lader 1 sampai seterusnya
            //===================================================
            int nomor = 1;
            string lader_n = "Ladder " + nomor.ToString();
            // Each pass compares one diagram title with the current candidate and moves to the
            // next number on a match. With diagrams titled "Ladder 1", "Ladder 2" in that order,
            // nomor ends at 3 and the new diagram is "Ladder 3". A diagram count of zero leaves it
            // at 1.
            foreach (Diagram_Tangga dt in Project.Koleksi_Sub_Diagram)
            {
                lader_n = "Ladder " + nomor.ToString();
                if (dt.Judul == lader_n)
                {
                    nomor++;
                }
            }

            Diagram_Tangga_baru.Judul = "Ladder " + nomor.ToString();

            //====================================================
            //set diagram tangga ucs id kontent layout dokumm
            //====================================================
            newLayoutDocument.Content = Diagram_Tangga_baru;

            // After Bersihkan_LayoutDocument the group is empty and Panel_Dokumen is no longer
            // attached, so a new pane is created and attached before the document is added.
            if (Group_Dokumen.ChildrenCount == 0)
            {
                Panel_Dokumen = new LayoutDocumentPane();
                Group_Dokumen.Children.Add(Panel_Dokumen);
            }

            Panel_Dokumen.Children.Add(newLayoutDocument);
            // The diagram is added to the collection only after the title scan, so the scan never
            // compares the new diagram with itself.
            Project.Koleksi_Sub_Diagram.Add(Diagram_Tangga_baru);
            //=======================================================
            //Ketika diagram tangga nya di hapus
            //=======================================================
            newLayoutDocument.Closed += ((a, b) =>
            {
                // Closing the document only clears the Kelihatan flag; the diagram stays in
                // Project.Koleksi_Sub_Diagram.
                Diagram_Tangga_baru.Kelihatan = false;
            });

            //=======================================================
            //Ketika diagram tangga di aktifkan
            //=======================================================
            newLayoutDocument.IsActiveChanged += ((a, b) =>
            {
                // Mirrors the document's active state onto the diagram. Only activation changes
                // Selected_diagram; deactivation leaves it pointing at the last active diagram.
                if (newLayoutDocument.IsActive)
                {
                    Diagram_Tangga_baru.IsActive = true;
                    Diagram_Tangga.Selected_diagram = Diagram_Tangga_baru;
                }
                else
                {
                    Diagram_Tangga_baru.IsActive = false;
                }
            });

            //=======================================================
            //Ketika diagram tangga di show()
            //=======================================================
            newLayoutDocument.Title = Diagram_Tangga_baru.Judul;
            Diagram_Tangga_baru.Kelihatan = true;
            // Uses the static DM set in Window_Loaded to focus the new diagram, which also raises
            // the IsActiveChanged handler above.
            Utama.DM.ActiveContent = Diagram_Tangga_baru;
            return Diagram_Tangga_baru;
        }

        private void Tesing_click(object sender, RoutedEventArgs e)
        {
            if (((MenuItem)sender).Header.ToString() == "_Tangga") { }
        }

        private void dockingManager_Loaded(object sender, RoutedEventArgs e)
        {          
            // Empties the root panel that came from XAML, so Binkai_Utama is the only top-level
            // panel.
            Docking_Root.RootPanel.Children.Clear();
            Docking_Root.RootPanel.Children.Add(Binkai_Utama);

            // Attaches the initial Panel_Dokumen, which new_lader adds documents to as long as the
            // group is not empty.
            Group_Dokumen.Children.Add(Panel_Dokumen);

            Group_Simulasi.Children.Add(Panel_Simulasi);
            Panel_Simulasi.Children.Add(Jendela_Simulasi);
            Jendela_Simulasi.Content = Control_Simulasi;
            // A second anchorable in the same pane, so the register view shares Panel_Simulasi as
            // a tab.
            Panel_Simulasi.Children.Add(Jendela_Register);
            Jendela_Register.Content = Control_Register;

            Group_Variabel.Children.Add(Panel_Variabel);
            Panel_Variabel.Children.Add(Jendela_Variabel);
            Jendela_Variabel.Content = Control_Variabel;

            Group_Toolbox.Children.Add(Panel_Toolbox);
            Panel_Toolbox.Children.Add(Jendela_Toolbox);
            Jendela_Toolbox.Content = Control_Toolbox;

            Group_DM.Children.Add(Panel_DM);
            Panel_DM.Children.Add(Jendela_DM);
            Jendela_DM.Content = Control_DM;

            Group_Editor.Children.Add(Panel_Editor);
            Panel_Editor.Children.Add(Jendela_Editor);
            Jendela_Editor.Content = Control_Editor;

            Binkai_Utama.Children.Add(Group_Editor);
            Binkai_Utama.Children.Add(Group_Variabel);
            Binkai_Utama.Children.Add(Group_Toolbox);
            Binkai_Utama.Children.Add(Group_DM);

            Binkai_Utama.Children.Add(Group_Dokumen);
            Binkai_Utama.Children.Add(Group_Simulasi);

            // A file passed in from the shell is opened once, over the new project. The flag and
            // path are then reset so a later load starts a new project instead.
            Project.New("Project Baru", Project.PLC_Mega_V3);
            if (Project.ShellExecute)
            {
                Project.OpenFile(Project.openfile);
                Project.ShellExecute = false;
                Project.openfile = "";
            }

            // These three windows are placed in the layout but start hidden; the Tampilan toggles
            // show them later.
            Jendela_Register.IsVisible = false;
            Jendela_DM.IsVisible = false;
            Jendela_Editor.IsVisible = false;


            Project.Ketarangan_IsVisible = true;
            // Any exception from hiding the data picker is swallowed, so loading goes on without
            // it.
            try
            {
                Project.Data_Picker_IsVisible = false;
            }
            catch { }
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Shows the title of the diagram last set as Selected_diagram by activation or
            // selection.
            MessageBox.Show(Diagram_Tangga.Selected_diagram.Judul);
        }

        private void TB_Test_Drop(object sender, DragEventArgs e)
        {
            // Only the first format the dragged data reports is checked, so data that offers
            // "DataPicker_Switch" later in its list is ignored.
            string format = e.Data.GetFormats()[0].ToString();

            if (format == "DataPicker_Switch")
            {
                MessageBox.Show(e.Data.GetData("DataPicker_Switch").ToString());
            }
            
        }

        private void TB_Test_Checked(object sender, RoutedEventArgs e)
        {
            
        }

        private void TB_Test_Checked_1(object sender, RoutedEventArgs e)
        {
            xTestPage.Show();
        }

        private void TB_Test_Unchecked(object sender, RoutedEventArgs e)
        {
            xTestPage.Hide();
        }

        private void TB_Play_Unloaded(object sender, RoutedEventArgs e)
        {
            // Shuts the application down when this element is unloaded.
            Application.Current.Shutdown();
        }

        private void RibbonWin_Loaded(object sender, RoutedEventArgs e)
        {
            // Takes the Ribbon's first visual child. If it is a Grid, its first row is given a
            // height of 0, which hides whatever sits in that row; if it is not a Grid, nothing
            // changes.
            var d = VisualTreeHelper.GetChild(sender as System.Windows.Controls.Ribbon.Ribbon, 0) as Grid;
            if (d != null)
            {
                d.RowDefinitions[0].Height = new GridLength(0);
            }
        }

        private void MetroWindow_Closed(object sender, EventArgs e)
        {
            // Stops both the online and simulation flags before shutting down.
            SIM.IsOnline = false; SIM.IsSimulasiAktif = false;
            Application.Current.Shutdown();
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            // Copies the text of the selected output line, so an item must be selected.
            Clipboard.SetDataObject(Listbox_Output.SelectedItem.ToString());
        }

        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            // The clicked menu item's header text is passed to Open_Recent as the entry to open.
            Project.Open_Recent(((MenuItem)sender).Header.ToString());
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Clears the sudahAktif flag and stores an empty string as the registry "PLC" value.
            Project.sudahAktif = false;
            save_it(String.Empty);
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // A new modal TestPage on each click, separate from the xTestPage field.
            TestPage xTestPage = new TestPage();
            xTestPage.ShowDialog();
        }

        /// <summary>
        /// Instruksi and Pungut Data toggle states saved when leaving Design and restored when
        /// Design is chosen again. Both start as false.
        /// </summary>
        static Nullable<bool> T_Instruksi_state = false;
        static Nullable<bool> T_PickData_state = false;
        static Nullable<bool> T_LiveData_state = false;

        private void RibbonRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RibbonRadioButton xRbtn = (RibbonRadioButton)sender;

            // Checked can fire while the window is still being built, before these named buttons
            // are assigned; returning here skips that early call.
            if (Tombol_Instruksi == null || Tombol_PungutData == null) return;

            if (xRbtn.Label == "Design")
            {
                try
                {
                    // Restores the toggles saved on leaving Design. Any exception from doing so is
                    // ignored.
                    Tombol_Instruksi.IsChecked = T_Instruksi_state;
                    Tombol_PungutData.IsChecked = T_PickData_state;
                }
                catch
                {
                }
                // Design turns off simulation, online and online-only, so none of the SIM flags
                // stays set.
                SIM.IsSimulasiAktif = false;
                SIM.IsOnline = false;
                SIM.IsOnlineSaja = false;
            }
            else
            {
                // The Instruksi and Pungut Data states are saved before leaving Design (not on a
                // switch between Online and Simulasi), then both are switched off. Design restores
                // them at the top of this method.
                if (!SIM.IsOnline)
                {
                    T_Instruksi_state = Tombol_Instruksi.IsChecked;
                    T_PickData_state = Tombol_PungutData.IsChecked;
                }

                Tombol_Instruksi.IsChecked = false;
                Tombol_PungutData.IsChecked = false;


                if (xRbtn.Label == "Online")
                {
                    // These four rates are refused for Online. Example: with Baudrate 19200 the
                    // message is shown and Tombol_Design is checked, which runs this method again
                    // with the "Design" label, restoring the saved toggles and clearing the SIM
                    // flags.
                    if (Project.Baudrate == 9600 || Project.Baudrate == 14400 || Project.Baudrate == 19200 || Project.Baudrate == 38400)
                    {
                        MessageBox.Show("Baudrate terlalu lambat untuk online, coba baudrate PLC diubah menjadi 57600 atau 115200 saat upload ladder dan pilih baudrate yg sama saat online");
                        Tombol_Design.IsChecked = true;
                    }
                    else
                    {                    
                        // Closes the flyout bound to fl_kesalahan before going online.
                        Project.WinUtama.fl_kesalahan.IsOpen = false;
                        SIM.IsSimulasiAktif = false;
                        SIM.IsOnline = false;
                        // IsOnline is written as false and then true, so anything its setter does
                        // runs for both values, and it ends as true.
                        SIM.IsOnline = true;
                        // IsOnlineSaja set to true is what separates real Online mode from
                        // simulation, where it is false.
                        SIM.IsOnlineSaja = true;

                        Project.WinUtama.Tombol_Instruksi.IsChecked = false;
                        Project.WinUtama.Tombol_PungutData.IsChecked = false;
                    }
                }
                else if (xRbtn.Label == (string)FindResource("Ribbon_Project_Simulasi"))
                {
                    Project.WinUtama.fl_kesalahan.IsOpen = false;
                    // Simulation sets IsSimulasiAktif and IsOnline together. metroWindow_Closing
                    // checks IsOnline, so it warns in this mode as well as in Online.
                    SIM.IsSimulasiAktif = true;
                    SIM.IsOnline = false;
                    SIM.IsOnline = true;
                    SIM.IsOnlineSaja = false;

                    Project.WinUtama.Tombol_Instruksi.IsChecked = false;
                    Project.WinUtama.Tombol_PungutData.IsChecked = false;
                }
            }
        }


        /// <summary>
        /// The Project tab's buttons, each to its Project job (Simpan runs Cmd_simpan); Setting
        /// opens and closes the Setting flyout.
        /// </summary>
        private async void Tombol_Project_Klik(object sender, RoutedEventArgs e)
        {
            // Dispatches on the button's label text. A label not listed here does nothing, and a
            // renamed label stops the matching action.
            switch (((RibbonButton)sender).Label)
            {
                case "Baru": Project.New("Project Baru", Project.PLC_Mega_V3); break;
                case "Buka": Project.Open(); break;
                case "Simpan Sebagai": Project.SaveAs(); break;
                case "Import Ladder": Project.Import_Ladder(); break;
                case "Cetak": Project.Print(); break;
                // Test, Upload and Download are awaited, so the UI thread stays free while they
                // run.
                case "Test": await Project.Test(); break;
                case "Upload": await Project.Upload(); break;
                case "Download": await Project.Download(); break;
                case "Setting": fl_setting.IsOpen = !fl_setting.IsOpen; break;
            }
        }

        /// <summary>
        /// A Tampilan toggle, clicked or switched by a mode change, shows or hides its pane (Pungut
        /// Data and Komentar are bound to their Project properties).
        /// </summary>
        private void Tombol_Tampilan_Berubah(object sender, RoutedEventArgs e)
        {
            // A null IsChecked counts as unchecked.
            bool v = ((RibbonToggleButton)sender).IsChecked == true;
            // The Instruksi command runs only when the toolbox's visibility differs from the
            // button state, so a button that already matches the pane causes no call. The other
            // toggles set their window's visibility directly.
            if (sender == Tombol_Instruksi && Jendela_Toolbox.IsVisible != v) proyek.Cmd_Ganti_Instruksi.Execute(null);
            else if (sender == Tombol_Live_Data) Jendela_Register.IsVisible = v;
            else if (sender == Tombol_Variabel) Jendela_Variabel.IsVisible = v;
            else if (sender == Tombol_Jendela_Simulasi) Jendela_Simulasi.IsVisible = v;
            else if (sender == Tombol_Jendela_edit) Jendela_Editor.IsVisible = v;
            else if (sender == Tombol_Jendela_DM) Jendela_DM.IsVisible = v;
        }

        private void MenuItem_Click_3(object sender, RoutedEventArgs e)
        {
           
        }

        private void MenuItem_Click_4(object sender, RoutedEventArgs e)
        {
            // Only a menu item tagged "CopyText" copies txt_alamat's text. A null Tag makes
            // ToString throw.
            if ((sender as MenuItem).Tag.ToString() == "CopyText")
            {
                Clipboard.SetText(txt_alamat.Text);
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
        }

        private void RibbonButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            // Hides the data picker through its Project property.
            Project.Data_Picker_IsVisible = false;
        }

        private void xFrameToolbox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ContentControl par = sender as ContentControl;
            // The sender's parent is expected to be a Grid.
            Grid pargrid = par.Parent as Grid;

            //move to end
            pargrid.Children.Remove(par);
            // Removing the element and adding it back puts it last in the Grid's children, so it
            // is drawn above siblings that have the same ZIndex, bringing the clicked frame to the
            // front.
            pargrid.Children.Add(par);
        }

        public void default_position()
        {
            // Moves the data picker frame back to a fixed top-left offset of 36 by 318.
            this.xFrameDataPicker.Margin = new Thickness(36, 318, 0, 0);
        }

        private void ContentControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ContentControl par = sender as ContentControl;

            // Acts only when the double-clicked item's Tag is a TitikKesalahan whose
            // Object_Kesalahan is an Ikomponen.
            if (par.Tag != null && par.Tag is TitikKesalahan)
            {
                TitikKesalahan Tag = par.Tag as TitikKesalahan;
                Ikomponen Tag_Object = Tag.Object_Kesalahan as Ikomponen;
                if (Tag_Object != null)
                {
                    try
                    {
                        // For the "TIMER-CRASH-01" code, only TOF, TON and RTO objects are
                        // handled; other objects with that code cause no action.
                        if (Tag.Kode == "TIMER-CRASH-01")
                        {
                            if (Tag_Object is TOF || Tag_Object is TON || Tag_Object is RTO)
                            {
                                ITimer xTimer = Tag_Object as ITimer;


                                // Filters the List_of_Timer table with the expression "Timer = n".
                                // When no row matches, the entry is marked miring and there is no
                                // navigation.
                                if (Project.List_of_Timer.Select("Timer = " + xTimer.No_Timer.ToString()).Length == 0)
                                {
                                    Tag.miring = true;
                                }
                                else
                                {
                                    // Scrolls the parent diagram to the rung with this number and
                                    // selects the object. No_tangga must parse as an int, or
                                    // int.Parse throws.
                                    Tag_Object.TanggaOrtu.Diagram_tangga.GoTo(int.Parse(Tag_Object.TanggaOrtu.No_tangga));
                                    Tangga.Selected_Object = Tag.Object_Kesalahan;
                                }
                            }
                        }
                        else
                        {
                            // Cabang objects are skipped entirely; every other object is checked
                            // again.
                            if (!(Tag_Object is Cabang))
                            {
                                // Runs the object's check again. A null result marks the entry
                                // miring; otherwise the entry takes the new code and text, and in
                                // both cases the view jumps to the object.
                                var Hasil_cek = Tag_Object.CekKesalahan();

                                if (Hasil_cek == null)
                                {
                                    Tag.miring = true;
                                }
                                else
                                {
                                    Tag.Kode = Hasil_cek.Kode;
                                    Tag.Keterangan = Hasil_cek.Keterangan;
                                }

                                Tag_Object.TanggaOrtu.Diagram_tangga.GoTo(int.Parse(Tag_Object.TanggaOrtu.No_tangga));
                                Tangga.Selected_Object = Tag.Object_Kesalahan;
                            }
                        } 
                    }
                    catch (Exception) { throw; }
                }
            }
        }

        private void Menu_Contoh_Klik(object sender, RoutedEventArgs e)
        {
            var p = sender as RibbonMenuItem;
            // The menu item's Tag picks the example. Most tags open "Tag.plc"; the rest map to a
            // different file name, and unlisted tags do nothing.
            string strTag = p.Tag.ToString();

            switch (strTag)
            {
                case "Bit":
                    // Example: Tag "Bit" opens "Bit.plc" from the "Instruksi" group, while "ON
                    // OFF" below opens "OnOFF.plc" from "Aplikasi".
                    Project.Open_Example(strTag + ".plc", "Instruksi");
                    break;
                case "Traffic Light 2":
                    Project.Open_Example("Traffic Light2.plc", "Aplikasi");
                    break;                
                case "Perbandingan":
                    Project.Open_Example(strTag + ".plc", "Instruksi");
                    break;
                case "Multiple Timming":
                    Project.Open_Example("MultipleTiming.plc", "Aplikasi");
                    break;
                case "Dasar":
                    Project.Open_Example(strTag + ".plc", "Instruksi");
                    break;
                case "Aritmatika":
                    Project.Open_Example(strTag + ".plc", "Instruksi");
                    break;
                case "Running Hour":
                    Project.Open_Example("MachineRunningHour.plc", "Aplikasi");
                    break;
                case "Timer":
                    Project.Open_Example(strTag + ".plc", "Instruksi");
                    break;
                case "Tutorial OSR":
                    Project.Open_Example(strTag + ".plc", "Tutorial");
                    break;
                case "Counter":
                    Project.Open_Example(strTag + ".plc", "Instruksi");
                    break;
                case "ON OFF":
                    Project.Open_Example("OnOFF.plc", "Aplikasi");
                    break;
                case "Dasar 1":
                    Project.Open_Example(strTag + ".plc", "Tutorial");
                    break;
                case "Traffic Light Sederhana":
                    Project.Open_Example(strTag + ".plc", "Aplikasi");
                    break;
            }


        }

        private void RibbonToggleButton_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void RibbonToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void metroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // IsOnline is true in both Online and simulation modes, so closing during either asks
            // first, and answering No cancels the close.
            if (SIM.IsOnline)
            {
                if (MessageBox.Show(Project.Baca_kamus("Simulasi_sedang_berjalan"), Project.Baca_kamus("persetujuan_penutupan"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // When Save2Close is not set and ask2close returns true, the user chooses: Yes saves
            // and lets the window close, No closes without saving, and Cancel keeps the window
            // open.
            if (!Project.Save2Close)
            {
                if (Project.ask2close())
                {
                    MessageBoxResult jawaban = MessageBox.Show(Project.Baca_kamus("Apakah_anda_ingin_menyimpan"), Project.Baca_kamus("persetujuan_simpan"), MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    if (jawaban == MessageBoxResult.Yes)
                    {
                        Project.Save();
                        return;
                    }
                    else if (jawaban == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private void RibbonApplicationMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Refreshes the available port names each time the application menu's context menu
            // opens.
            Project.get_port_name();
        }

        private void Undo_Command_Executed(object sender, ExecutedRoutedEventArgs e)
        {

            // Undoes one step; the matching CanExecute below always allows it.
            Project.UnDoObject.Undo(1);
        }

        private void Undo_Command_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            
        }

        

        private void Redo_Command_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Redoes one step; the matching CanExecute always allows it.
            Project.UnDoObject.Redo(1);
        }

        private void Redo_Command_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
