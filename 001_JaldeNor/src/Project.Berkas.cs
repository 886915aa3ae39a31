/*
 * Creates, serializes, loads, opens and saves a ladder-logic PLC project, and can also read a
 * project back from the connected hardware over a serial port. The project lives in static state
 * shared by all these methods: name, target hardware, input filter settings, the Initial and Main
 * diagrams, the sub-diagram collection, the file path in Alamat, and the IsEmptyProject flag.
 * ToDataString writes four sections (header, diagrams, hardware settings, variable comments)
 * separated by Data_splitter. LoadData reads them back by position, so the two methods must keep
 * the same field order. The open paths call Close before LoadData, because LoadData only replaces
 * the data and opens the Main tab; it does not clear existing tabs. The hardware path scans Modbus
 * slave addresses and baud rates, strips a framing prefix and trailer from the reply, decompresses
 * the rest, and feeds it to LoadData.
 */
using AvalonDock.Layout;
using Microsoft.Win32;
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using static JaldeNor.code;
using static JaldeNor.Diagram_Tangga;

namespace JaldeNor
{
    public partial class Project
    {
        /// <summary>
        /// The setter raises the static change notification only when the value actually changes,
        /// so assigning the same value again does not refresh bindings.
        /// </summary>
        public static int posisi_oneshot_state
        {
            get => _posisi_oneshot_state;
            set
            {
                if (_posisi_oneshot_state != value)
                {
                    _posisi_oneshot_state = value;
                    NotifyStaticPropertyChanged();
                }
            }
        }

        public static String CurrentVersion()
        {
            // Gives the executing assembly's four-part version as a dotted string:
            // major.minor.build.revision.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static void New(string xnama, Hardware xhardware)
        {
            // A new project is refused while the simulation is online, so the running simulation
            // keeps its current diagrams and serial port.
            if (SIM.IsOnline)
            {
                MessageBox.Show(Baca_kamus("Saat_sedang_simulasi"), Baca_kamus("pesan_pemberitahuan"));
                return;
            }
            // A fresh SerialPort replaces the old one. Baca_hardware_kode sets its port name,
            // framing and baud rate before each use.
            SIM.SERIALPORT = new SerialPort();
            Nama = xnama;
            Hardware_Used = xhardware;
            modbus_slave_add = 1;
            // All sixteen input filters default to 3. ToDataString writes them as settings fields
            // 2 to 17 and LoadData reads them back from those positions, so their numbering has to
            // stay aligned.
            InputFilter1 = 3;
            InputFilter2 = 3;
            InputFilter3 = 3;
            InputFilter4 = 3;
            InputFilter5 = 3;
            InputFilter6 = 3;
            InputFilter7 = 3;
            InputFilter8 = 3;
            
            InputFilter9 = 3;
            InputFilter10 = 3;
            InputFilter11 = 3;
            InputFilter12 = 3;
            InputFilter13 = 3;
            InputFilter14 = 3;
            InputFilter15 = 3;
            InputFilter16 = 3;
            Input_Inverted = true;
            // The memory map is rebuilt for the chosen hardware, so later SRAM reads and variable
            // addresses match the new target.
            PetaMemori.update_alamat(xhardware);

            //Diagram-diagram
            Koleksi_Sub_Diagram.Clear();
            // Only Main gets Is_main true. Show_Layout decides whether a tab can close from Judul,
            // not from Is_main, so these titles also matter.
            Initial_Diagram = new Diagram_Tangga()
            {
                Is_main = false,
                Judul = "Initial"
            };
            Main_Diagram = new Diagram_Tangga()
            {
                Is_main = true,
                Judul = "Main"
            };
            //tampilkan halaman diagram ladder
            Utama.Bersihkan_LayoutDocument();
            // The undo history is replaced before the diagrams are opened, so nothing from the
            // previous project can be undone into this one.
            Riwayat_baru();
            New_Diagram(Initial_Diagram, true, Application.Current.Resources["OSI-LadderDiagram"] as ImageSource);
            New_Diagram(Main_Diagram,false,Application.Current.Resources["OSI-LadderDiagram"] as ImageSource);
            
            // Clearing IsEmptyProject makes ToDataString emit the full project. The empty Alamat
            // makes the next Save go through SaveAs.
            IsEmptyProject = false;
            Alamat = String.Empty;
            WinUtama.fl_kesalahan.IsOpen = false;
        }

        /// <summary>
        /// An empty undo history for a new or loaded project.
        /// </summary>
        static void Riwayat_baru()
        {
            // Each time the UnDoRedo object raises its enable/disable event, UndoEneable and
            // RedoEneable are set to whatever IsUndoPossible and IsRedoPossible report at that
            // moment.
            UnDoObject = new UnDoRedo();
            UnDoObject.EnableDisableUndoRedoFeature += (a, b) =>
            {
                if (UnDoObject.IsUndoPossible())
                    UndoEneable = true;
                else
                    UndoEneable = false;
                
                if (UnDoObject.IsRedoPossible())
                    RedoEneable = true;
                else
                    RedoEneable = false;
            };
        }

        /// <summary>
        /// Builds the project text from four sections joined by Data_splitter. The header holds
        /// versi, Nama and the hardware name. The diagram section holds Initial, Main, then every
        /// sub-diagram. The settings section holds the password, the use-password flag, the sixteen
        /// filters and Input_Inverted, each followed by a splitter. The comment section holds one
        /// entry per variable that has a comment. ask2close compares this output with the saved
        /// file, so any change in format makes existing files look modified.
        /// </summary>
        public static string ToDataString()
        {
            //bagian 1.
            string bagian1 = Project_open.ToString();
            bagian1 = bagian1 + versi.ToString();
            bagian1 += Project_splitter.ToString();
            bagian1 = bagian1 + Nama;
            bagian1 += Project_splitter.ToString();
            bagian1 = bagian1 + Hardware_Used.Name; ; //<- nama hardware targetnya
            bagian1 += Projects_close.ToString();

            //bagian 2
            string bagian2 = Koleksi_DT_open.ToString();
            // An empty project serializes to an empty string, even though the header above has
            // already been built.
            if (IsEmptyProject == true)
                //jika tidak memiliki komponen didalamnya maka kembalikan string kosong saja
                return String.Empty;
            
            bagian2 += Initial_Diagram.ToDataString();
            bagian2 += Koleksi_DT_splitter.ToString();
            bagian2 += Main_Diagram.ToDataString();

            // Sub-diagrams follow Main in collection order. LoadData treats every block from index
            // 2 onward as a sub-diagram.
            foreach (Diagram_Tangga items in Koleksi_Sub_Diagram)
            {
                bagian2 += Koleksi_DT_splitter.ToString();
                bagian2 += items.ToDataString();
            }
            bagian2 += Koleksi_DT_close.ToString();

            //BAGIAN 3 SETING HARDWARE
            string bagian3 = Project_seting_open.ToString();
            // Resulting field positions: 0 password, 1 use-password flag, 2 to 17 filters 1 to 16,
            // 18 inverted flag. LoadData and OpenFromHardware read the settings by these indexes.
            bagian3 += Password_Tangga;
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += Gunakan_Password.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter1.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter2.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter3.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter4.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter5.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter6.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter7.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter8.ToString();
            bagian3 += Project_seting_splitter.ToString();

            bagian3 += InputFilter9.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter10.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter11.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter12.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter13.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter14.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter15.ToString();
            bagian3 += Project_seting_splitter.ToString();
            bagian3 += InputFilter16.ToString();
            bagian3 += Project_seting_splitter.ToString();

            // bool.ToString gives "True" or "False", which bool.Parse in LoadData accepts.
            bagian3 += Input_Inverted.ToString();
            bagian3 += Project_seting_splitter.ToString();

            //BAGIAN 4  -> KOMENTAR

            string bagian4 = Project_comment_open.ToString();
            //menyimpan komentar Switch Relay dan Binary
            foreach (PLCvar item in Variabel.Koleksi_Switch)
            {
                // Only variables with a non-empty comment are written, as Fullsource, the var
                // splitter, the comment text, then the comment splitter. LoadData uses the first
                // character of Fullsource to pick the collection.
                if (item.Keterangan != String.Empty)
                {
                    bagian4 += item.Fullsource;
                    bagian4 += Project_comment_var_splitter.ToString();
                    bagian4 += item.Keterangan;
                    bagian4 += Project_comment_splitter.ToString();
                }
            }
            foreach (PLCvar item in Variabel.Koleksi_Relay)
            {
                if (item.Keterangan != String.Empty)
                {
                    bagian4 += item.Fullsource;
                    bagian4 += Project_comment_var_splitter.ToString();
                    bagian4 += item.Keterangan;
                    bagian4 += Project_comment_splitter.ToString();
                }
            }
            foreach (PLCvar item in Variabel.Koleksi_Binary)
            {
                if (item.Keterangan != String.Empty)
                {
                    bagian4 += item.Fullsource;
                    bagian4 += Project_comment_var_splitter.ToString();
                    bagian4 += item.Keterangan;
                    bagian4 += Project_comment_splitter.ToString();
                }
            }
            // LoadData splits on this same Data_splitter and reads parts 0 to 3 directly.
            return bagian1 + Data_splitter + bagian2 + Data_splitter + bagian3 + Data_splitter + bagian4;
        }

        /// <summary>
        /// Rebuilds the project from ToDataString output. Each section loses its first and last
        /// character before being split. If the version does not parse as an integer, the header
        /// and diagrams still load but the settings and comment sections are skipped. Settings and
        /// comments are parsed in separate try blocks, so a malformed settings section does not
        /// stop the comments from loading. LoadData neither sets Alamat nor clears open tabs;
        /// callers do both.
        /// </summary>
        public static void LoadData(String input_string)
        {
            bool Is_versi_kompatibel = true;
            //data akan dibagi 4 yang pertama merupakan data kontrol, 
            //yang kedua merupakan kumpulan Diagram_Tangga
            //data ketiga adalah hal hal terkait 'hardware'
            //lalu data keempat adalah komentar variabel
            string[] Seluruh_data = input_string.Split(Data_splitter);
            // Input with fewer than four sections throws here. OpenFile, Open and Open_Recent call
            // LoadData inside a try block that shows a message box on failure.
            string data_utama = Seluruh_data[0];//data utama
            string data_diagram = Seluruh_data[1];//data diagram tangga
            string data_hardware = Seluruh_data[2];//data seting hardware
            string Data_Koment = Seluruh_data[3];//data komentar variabel

            //bagian 1 setelah di hapus [ dan ]
            //baca informasi Overview Tentang Project
            //yaitu versi
            //   & Project_splitter
            //   & Nama
            //   & Project_splitter
            //   & Hardware_Used
            string[] Bagian_1 = data_utama.Substring(1, data_utama.Length - 2).Split(Project_splitter);
            // Compatibility depends only on whether this field parses. The parsed number is not
            // compared with versi here.
            if (int.TryParse(Bagian_1[0], out int Versi_File) == false)
            {
                MessageBox.Show(Baca_kamus("File_yang_anda_buka_dibuat_oleh_obvovia_versi_lama"));
                Is_versi_kompatibel = false; ;
            }

            Nama = Bagian_1[1];
            Path = String.Empty;
            // The hardware is looked up by the same Name string that ToDataString wrote into the
            // header.
            Hardware_Used = find_hardware(Bagian_1[2]);
            //reset kumpulan sub diagram tangga
            Koleksi_Sub_Diagram.Clear();
            //bagian 2 diagram initial, diagram main & koleksi sub diagram tangga
            string[] Bagian_2 = data_diagram.Substring(1, data_diagram.Length - 2).Split(Koleksi_DT_splitter);

            // The first diagram block becomes Initial_Diagram and the second becomes Main_Diagram.
            // This matches the order ToDataString writes them.
            string Info_Diagram_Initial = Bagian_2[0];
            string Info_Diagram_Main = Bagian_2[1];
            
            // With exactly two blocks no sub-diagram is created. With five blocks, indexes 2, 3
            // and 4 become sub-diagrams in file order.
            if (Bagian_2.Length >= 3)
            {
                for (int i = 2; i < Bagian_2.Length; i++)
                {
                    Diagram_Tangga subdiag = new Diagram_Tangga();
                    subdiag.LoadData(Bagian_2[i]);
                    Koleksi_Sub_Diagram.Add(subdiag);
                }
            }

            Diagram_Tangga diag_pertama = new Diagram_Tangga();
            diag_pertama.LoadData(Info_Diagram_Initial);
            Initial_Diagram = diag_pertama;

            Diagram_Tangga diag_kedua = new Diagram_Tangga();
            diag_kedua.LoadData(Info_Diagram_Main);
            Main_Diagram = diag_kedua;

            // Only Main is forced to Is_main true after loading. Initial and the sub-diagrams keep
            // whatever their own LoadData set.
            Main_Diagram.Is_main = true;

            // This runs after every sub-diagram has been added to Koleksi_Sub_Diagram. Any
            // exception from update_source is swallowed so one component cannot stop the load.
            foreach (Tangga ladder in Main_Diagram.Daftar_Tangga)
            {
                foreach (Ikomponen item in ladder.Daftar_komponen)
                {
                    if (item is SUBDIAGRAM)
                    {
                        SUBDIAGRAM SD = (item as SUBDIAGRAM);
                        try { SD.update_source(); }
                        catch { }
                    }
                }
            }
            // Only Main is opened as a tab here. OpenFile, Open and Open_Recent also open the
            // sub-diagrams whose Is_main is true.
            Show_Layout(Main_Diagram);
            PetaMemori.update_alamat(Hardware_Used);
            if (Is_versi_kompatibel)
            {
                //Bagian 3 : Setiing
                try
                {
                    // Settings fields 0 and 1 (password and flag) are not assigned here. A failed
                    // parse, for example "300" in field 5, which does not fit a byte, ends the
                    // block after filters 1 to 3 were set; filters 4 to 16 and Input_Inverted keep
                    // their earlier values.
                    string[] Data_Setting = data_hardware.Substring(1, data_hardware.Length - 2).Split(Project_seting_splitter);
                   
                    InputFilter1 = byte.Parse(Data_Setting[2]);
                    InputFilter2 = byte.Parse(Data_Setting[3]);
                    InputFilter3 = byte.Parse(Data_Setting[4]);
                    InputFilter4 = byte.Parse(Data_Setting[5]);
                    InputFilter5 = byte.Parse(Data_Setting[6]);
                    InputFilter6 = byte.Parse(Data_Setting[7]);
                    InputFilter7 = byte.Parse(Data_Setting[8]);
                    InputFilter8 = byte.Parse(Data_Setting[9]);

                    InputFilter9 = byte.Parse(Data_Setting[10]);
                    InputFilter10 = byte.Parse(Data_Setting[11]);
                    InputFilter11 = byte.Parse(Data_Setting[12]);
                    InputFilter12 = byte.Parse(Data_Setting[13]);
                    InputFilter13 = byte.Parse(Data_Setting[14]);
                    InputFilter14 = byte.Parse(Data_Setting[15]);
                    InputFilter15 = byte.Parse(Data_Setting[16]);
                    InputFilter16 = byte.Parse(Data_Setting[17]);
                    Input_Inverted = bool.Parse(Data_Setting[18]);
                }
                catch { }
                try
                {
                    //Bagian 4 Komentar variabel
                    //variabel Komentarnya di set kosong dulu 
                    Variabel.reset_variabel_terpakai();
                    for (int i = 1; i <= 128; i++)
                    {
                        Variabel.Koleksi_Switch[i - 1].Keterangan = String.Empty;
                    }

                    for (int i = 1; i <= 128; i++)
                    {
                        Variabel.Koleksi_Relay[i - 1].Keterangan = String.Empty;
                    }

                    for (int i = 1; i <= 256; i++)
                    {
                        Variabel.Koleksi_Binary[i - 1].Keterangan = String.Empty;
                    }

                    // With no comments saved, the section is only its opening character. The
                    // substring length is then -1, which throws, and the catch ends this step with
                    // every comment already cleared.
                    string[] Komentars = Data_Koment.Substring(1, Data_Koment.Length - 2).Split(Project_comment_splitter);
                    if (Komentars.Length != 0)
                    {
                        foreach (string val in Komentars)
                        {
                            string[] Komentar = val.Split(Project_comment_var_splitter);

                            // An entry starting with 'S' goes to switches, 'R' to relays and 'B'
                            // to binaries; other prefixes are ignored. Only the first variable
                            // whose Fullsource matches receives the text.
                            if (Komentar[0][0] == 'S')
                            {
                                foreach (PLCvar item in Variabel.Koleksi_Switch)
                                {
                                    if (item.Fullsource == Komentar[0])
                                    {
                                        item.Keterangan = Komentar[1];
                                        break;
                                    }
                                }
                            }
                            else if (Komentar[0][0] == 'R')
                            {
                                foreach (PLCvar item in Variabel.Koleksi_Relay)
                                {
                                    if (item.Fullsource == Komentar[0])
                                    {
                                        item.Keterangan = Komentar[1];
                                        break;
                                    } 
                                }
                            }
                            else if (Komentar[0][0] == 'B')
                            {
                                foreach (PLCvar item in Variabel.Koleksi_Binary)
                                {
                                    if (item.Fullsource == Komentar[0])
                                    {
                                        item.Keterangan = Komentar[1];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }
            }
        }

        public static void Show_Layout(Diagram_Tangga Sub_Diagram)
        {
            // If this diagram already has an open document, it is only activated. A new document
            // goes into the first pane of Group_Dokumen, which is created if the group is empty
            // and becomes Utama.Panel_Dokumen, the pane the sub-diagram delete takes tabs from.
            if (Utama.Cari_LayoutDocument(Sub_Diagram) == null)
            {
                LayoutDocumentPane ldp;
                if (Utama.Group_Dokumen.ChildrenCount == 0)
                {
                    ldp = Utama.Panel_Dokumen = new LayoutDocumentPane();
                    Utama.Group_Dokumen.Children.Add(ldp);
                }
                else
                {
                    ldp = Utama.Group_Dokumen.Children[0] as LayoutDocumentPane;
                }
               

                bool Is_bisa_close = true;
                ImageSource gbr = Application.Current.Resources["OSI-SubPuzzle"] as ImageSource;

                // Judul picks the tab's behaviour: "Main" cannot be closed; every other title can.
                // Main, Initial and Interrupt get the ladder icon; all other diagrams keep the
                // puzzle icon.
                if (Sub_Diagram.Judul == "Main")
                {
                    Is_bisa_close = false;
                    gbr = Application.Current.Resources["OSI-LadderDiagram"] as ImageSource;
                }
                else if (Sub_Diagram.Judul == "Initial" || Sub_Diagram.Judul == "Interrupt")
                {
                    Is_bisa_close = true;
                    gbr = Application.Current.Resources["OSI-LadderDiagram"] as ImageSource;
                }

                LayoutDocument Dokumen_Editor = new LayoutDocument() { CanClose = Is_bisa_close , Icon = gbr };

                ldp.Children.Add(Dokumen_Editor);
                Dokumen_Editor.Content = Sub_Diagram;
                // The binding source is the string value of Judul at this moment, and strings are
                // immutable, so renaming the diagram later does not change this tab's title
                // through this binding.
                Binding binding = new Binding() { Source = Sub_Diagram.Judul };
                BindingOperations.SetBinding(Dokumen_Editor, LayoutDocument.TitleProperty, binding);
                // Closing the tab marks the diagram as not visible, and a later Show_Layout call
                // opens a new document for it.
                Dokumen_Editor.Closed += (a, b) =>
                {
                    Sub_Diagram.Kelihatan = false;
                };
                Utama.DM.ActiveContent = Sub_Diagram;
            }
            else
            {
                Utama.DM.ActiveContent = Sub_Diagram;
            }
          
        }

        //Riwayat File
        public static RecentFileList HistoryFile
        {
            // OpenFile, Open, Open_Recent, Save and SaveAs assign a new RecentFileList after
            // inserting a path. A new instance always fails the equality check, so the change
            // notification fires each time.
            get => _HistoryFile;
            set
            {
                if (_HistoryFile != value)
                {
                    _HistoryFile = value;
                    NotifyStaticPropertyChanged();
                }
            }
        }

        public static RecentFileList_HMI HistoryFile_HMI
        {
            // Same notify-on-change pattern as HistoryFile, for the HMI recent-file list.
            get => _HistoryFile_HMI;
            set
            {
                if (_HistoryFile_HMI != value)
                {
                    _HistoryFile_HMI = value;
                    NotifyStaticPropertyChanged();
                }
            }
        }

        public static bool Save2Close
        {
            // The notification is raised only when the flag actually changes value.
            get => _Save2Close;
            set
            {
                if (_Save2Close != value)
                {
                    _Save2Close = value;
                    NotifyStaticPropertyChanged();
                }
            }
        }

        //Menu IO FIle
        public static bool ask2close()
        {
            // Decides whether closing the project needs a save prompt. It returns false for an
            // empty project, for a Main with no rungs, or for a single rung with at most two
            // components. It returns true if the project has never been saved or its file is gone.
            // Otherwise it compares the current ToDataString output with the decompressed saved
            // file.
            if (IsEmptyProject == true)
            {
                return false;
            }

            if (Main_Diagram.Daftar_Tangga.Count == 0)
            {
                return false;
            }

            // A single rung with two or fewer components counts as untouched. OpenFile, Open and
            // Open_Recent use the same test before asking to close.
            if (Main_Diagram.Daftar_Tangga.Count == 1 && Main_Diagram.Daftar_Tangga[0].Daftar_komponen.Count <= 2)
            {
                return false;
            }

            if(Alamat == string.Empty)
            {
                return true;
            }

            if(Alamat != string.Empty)
            {
                // When the file exists, the project is considered unchanged only if this text
                // matches the stored content character for character.
                string Data_Project_saat_ini = ToDataString();
                if (File.Exists(Alamat) == false)
                    return true;
                string Data_yang_tersimpan = Zip.DecompressFromFile(Alamat);

                if(Data_Project_saat_ini.Equals(Data_yang_tersimpan))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        public static void Open_Example(string file, string folder)
        {
            // Loads a bundled example: it is refused while the simulation is online, and the
            // current project is closed without any save prompt. Unlike the file-open paths, it
            // opens no sub-diagram tabs and does not touch Alamat or the recent-file list.
            if (SIM.IsOnline)
            {
                MessageBox.Show(Baca_kamus("Saat_sedang_simulasi"));
                return;
            }
            //reset layar
            Close();
            // LoadData runs outside any try block here, so an example that fails to parse throws
            // to the caller.
            LoadData(code.BacaExampleResource(file, folder));
            //ada perubahan
            IsEmptyProject = false;
            ada_sumber_instruksi_berubah();
        }

        public static void OpenFile(String alamat)
        {
            if (SIM.IsOnline)
            {
                MessageBox.Show(Baca_kamus("Saat_sedang_simulasi"));
                return;
            }

            try
            {
                if (!File.Exists(alamat))
                {
                    MessageBox.Show(Baca_kamus("File_tidak_ditemukan"));
                    return;
                }

                // The user is asked to confirm only when the current project is non-empty and has
                // more than the untouched single rung. Answering No leaves everything as it was.
                if (IsEmptyProject == false)
                {
                    if ((Main_Diagram.Daftar_Tangga.Count == 1 && Main_Diagram.Daftar_Tangga[0].Daftar_komponen.Count <= 2) == false)
                    {
                        if (MessageBox.Show(Baca_kamus("Apakah_anda_ingin_menutup"), Baca_kamus("persetujuan_penutupan"), MessageBoxButton.YesNo
                            , MessageBoxImage.Question) == MessageBoxResult.No)
                        {
                            return;
                        }
                    }
                }
                //reset dulu layar yg ada
                Close();

                String Isi = Zip.DecompressFromFile(alamat);
                Alamat = alamat;

                //lalu tampilkan isi
                LoadData(Isi);
                // Besides Main, which LoadData already opened, any sub-diagram flagged Is_main is
                // opened as a tab too.
                foreach (Diagram_Tangga item in Koleksi_Sub_Diagram)
                {
                    if (item.Is_main)
                        Show_Layout(item);
                }
                IsEmptyProject = false;
                //ada perubahan
                HistoryFile.InsertFile(alamat);
                HistoryFile = new RecentFileList();

                WinUtama.fl_kesalahan.IsOpen = false;
                add_output_text("Project berhasil di buka", false);
                WinUtama.fl_output.IsOpen = true;
                ada_sumber_instruksi_berubah();
            }
            catch (Exception es)
            {
                // Any failure in the steps above is reported with the project name and the
                // exception text, and nothing is rolled back.
                MessageBox.Show(Nama + " --> OpenFile -->" + es.Message);
                return;
            }
        }

        /// <summary>
        /// Shows the open dialog, then follows the same steps as OpenFile. SimDasar.update_sim runs
        /// after a cancelled dialog or a successful open, but not after an early return or an
        /// exception.
        /// </summary>
        public static void Open()
        {
            if (SIM.IsOnline)
            {
                MessageBox.Show(Baca_kamus("Saat_sedang_simulasi"));
                return;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;

            dlg.Filter = "PLC Project File (*.plc|*.plc";
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal); ;
            try
            {
                if (dlg.ShowDialog() == true)
                {
                    if (IsEmptyProject == false)
                    {
                        if ((Main_Diagram.Daftar_Tangga.Count == 1 && Main_Diagram.Daftar_Tangga[0].Daftar_komponen.Count <= 2) == false)
                        {
                            if (MessageBox.Show(Baca_kamus("Apakah_anda_ingin_menutup"), Baca_kamus("persetujuan_penutupan"), MessageBoxButton.YesNo
                                , MessageBoxImage.Question) == MessageBoxResult.No)
                            {
                                return;
                            }
                        }
                    }

                    String alamat = dlg.FileName;
                    if (!File.Exists(alamat))
                    {
                        MessageBox.Show(Baca_kamus("File_tidak_ditemukan"));
                        return;
                    }
                    // The file is decompressed before Close, so a file that cannot be read throws
                    // into the catch while the current project is still intact.
                    String Isi = Zip.DecompressFromFile(dlg.FileName);

                    //reset dulu layar yg ada
                    Close();
                    Alamat = alamat;
                    //lalu tampilkan isi
                    LoadData(Isi);
                    foreach (Diagram_Tangga item in Koleksi_Sub_Diagram)
                    {
                        if (item.Is_main)
                            Show_Layout(item);
                    }
                    IsEmptyProject = false;
                    //ada perubahan
                    HistoryFile.InsertFile(alamat);
                    HistoryFile = new RecentFileList();

                    WinUtama.fl_kesalahan.IsOpen = false;
                    add_output_text("Project berhasil di buka",false);
                    WinUtama.fl_output.IsOpen = true;
                    ada_sumber_instruksi_berubah();
                }
            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message);
                return;
            }
            SimDasar.update_sim();
        }

        //perintah 3 Baca SRAM
        public static async Task Baca_SRAM_Async()
        {
            // Reads SRAM page 3 on: byte 5 of the reply is the Switch byte, and the rest follows
            // it into the image. Online_Status flips on every completed read.
            byte[] Buffer = await code.BacaPaketSRAM(3, Project.Hardware_Used);
            // A null reply leaves the SRAM image and Online_Status unchanged.
            if (Buffer == null) return;

            // For a 9-byte reply, bytes 5 to 8 go to addresses Switch to Switch+3.
            for (int i = 5; i < Buffer.Length; i++)
                code.Tulis_SRAM_Byte(PetaMemori.Switch + i - 5, Buffer[i]);

            Online_Status = !Online_Status;
        }

        public static async Task Baca_hardware_kode()
        {
            // kode_program stays empty unless a reply is read and decompressed successfully.
            // OpenFromHardware treats empty as "hardware did not respond".
            kode_program = String.Empty;

            if (check_com_port(COMPort_String)==false)
            {
                MessageBox.Show(Baca_kamus("COMPORTtidakterdeteksi"), Baca_kamus("Permasalahan_koneksi"));
                
            }
            else
            {
                try
                {
                    // Baca_Hardware opens the port itself, so any port left open is closed first;
                    // an error while closing is ignored.
                    if (SIM.SERIALPORT.IsOpen)
                        SIM.SERIALPORT.Close();
                }
                catch (Exception)
                {

                }

                //baca serial
                SIM.SERIALPORT.PortName = COMPort_String;
                SIM.SERIALPORT.DataBits = 8;
                SIM.SERIALPORT.Parity = Parity.None;
                SIM.SERIALPORT.StopBits = StopBits.One;
                SIM.SERIALPORT.BaudRate = Baudrate;
                bool Is_berhasil_download = false;

                // Rates are tried in this order, starting at 115200. The combo box indexes 0 to 5
                // map to 9600, 14400, 19200, 38400, 57600 and 115200 in ascending order, not in
                // this order.
                int[] baudr = { 115200, 57600, 19200, 9600, 14400, 38400 };

                // The first attempt uses the saved Baudrate and a 4000 ms wait. Baca_Hardware
                // returns a one-byte array when nothing is found, so the length test separates
                // success from failure.
                byte[] xbuff = await Baca_Hardware(SIM.SERIALPORT, 120, 4000);
                if (xbuff.Length > 20)
                {
                    Is_berhasil_download = true;

                    if (Baudrate == 9600)
                        combo_baudrate.SelectedIndex = 0;
                    else if (Baudrate == 14400)
                        combo_baudrate.SelectedIndex = 1;
                    else if (Baudrate == 19200)
                        combo_baudrate.SelectedIndex = 2;
                    else if (Baudrate == 38400)
                        combo_baudrate.SelectedIndex = 3;
                    else if (Baudrate == 57600)
                        combo_baudrate.SelectedIndex = 4;
                    else if (Baudrate == 115200)
                        combo_baudrate.SelectedIndex = 5;
                }
                else
                {
                    // Each listed rate gets a 2000 ms wait after the address scan, and the loop
                    // stops at the first rate whose reply is longer than 10 bytes. Every listed
                    // rate has a combo entry, so the final else is not reached with these values.
                    for (int i = 0; i < baudr.Length; i++)
                    {
                        SIM.SERIALPORT.BaudRate = baudr[i];

                        xbuff = await Baca_Hardware(SIM.SERIALPORT, 120, 2000);
                        if (xbuff.Length > 10 && xbuff != null)
                        {
                            Is_berhasil_download = true;
                            // The rate that answered becomes the project's rate and picks the combo item.
                            Baudrate = baudr[i];
                            if (Baudrate == 9600)
                            {
                                combo_baudrate.SelectedIndex = 0;
                                break;
                            }
                            else if (Baudrate == 14400)
                            {
                                combo_baudrate.SelectedIndex = 1;
                                break;
                            }
                            else if (Baudrate == 19200)
                            {
                                combo_baudrate.SelectedIndex = 2;
                                break;
                            }
                            else if (Baudrate == 38400)
                            {
                                combo_baudrate.SelectedIndex = 3;
                                break;
                            }
                            else if (Baudrate == 57600)
                            {
                                combo_baudrate.SelectedIndex = 4;
                                break;
                            }
                            else if (Baudrate == 115200)
                            {
                                combo_baudrate.SelectedIndex = 5;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }

                    }
                    try
                    {
                        // After the rate scan, RTS is raised for about a millisecond and the port
                        // is closed, whether or not a rate answered; errors are ignored.
                        SIM.SERIALPORT.RtsEnable = true;
                        System.Threading.Thread.Sleep(1);
                        SIM.SERIALPORT.RtsEnable = false;
                        SIM.SERIALPORT.Close();
                    }
                    catch
                    {

                    }

                }
                // If no rate produced a reply, the user is told and kode_program stays empty.
                if (Is_berhasil_download == false)
                {
                    MessageBox.Show(Baca_kamus("Gagal_Dowload_silahkan_periksa_alamat"), Baca_kamus("Info"), MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                //hilangkan simbol awal 130 atau pengenal prng byte 
                byte[] new_buff_1 = new byte[xbuff.Length - 2];
                for (int i = 0; i < new_buff_1.Length; i++)
                {
                    new_buff_1[i] = xbuff[i + 2];
                }

                //Hilangkan checksum
                byte[] new_buff_2 = new byte[new_buff_1.Length - 2];
                for (int i = 0; i < new_buff_2.Length; i++)
                {
                    new_buff_2[i] = new_buff_1[i];
                }
                try
                {                           
                    // If decompression fails, the exception is swallowed and kode_program stays
                    // empty.
                    kode_program = Zip.DecompressFromByte(new_buff_2);
                    SIM.SERIALPORT.RtsEnable = true;
                    SIM.SERIALPORT.Close();
                    SIM.SERIALPORT.RtsEnable = false;
                }
                catch(Exception)
                {

                }
            }
        }

        public static async Task<byte[]> Baca_Hardware(SerialPort SP, byte pemicu, int delay)
        {
            // Opens the port, scans slave addresses 1 to 254, and treats the first address that
            // leaves exactly 7 bytes waiting after 20 ms as the device. A full scan without an
            // answer takes at least 254 × 20 ms, about 5 seconds per baud rate. Every path that
            // returns a value closes the port again.
            SP.Open();
            SP.DiscardInBuffer();
            SP.DiscardOutBuffer();

            byte alamat_slave = 0;
            for (byte i = 1; i < 255; i++)
            {
                SP.DiscardInBuffer();
                SP.DiscardOutBuffer();
                byte[] Perintahkirim = SIM.Perintah_modbus_data(i, 3, 0, 0, 0, 1);
                // Each request is written as 8 bytes. The input buffer is cleared before every
                // address, so the 7-byte count refers only to this request.
                SP.Write(Perintahkirim, 0, 8);
                await Task.Delay(20);
                int hit = SP.BytesToRead;
                if (hit == 7)
                {
                    //hardware ditemukan
                    alamat_slave = i;
                    break;
                }
            }

            if (alamat_slave == 0)
            {
                SP.Close();
                return new Byte[1];
            }

            SP.DiscardInBuffer();
            SP.DiscardOutBuffer();
            // The read command goes only to the address found in the scan. Its reply is accepted
            // only if more than 20 bytes arrive within delay ms.
            byte[] Perintah = SIM.Perintah_modbus_alamat(120, alamat_slave);
            SP.Write(Perintah, 0, 8);
            await Task.Delay(delay);
            int Hitung = SP.BytesToRead;
            byte[] received_watch_data = new byte[Hitung];
            if (Hitung > 20)
            {
                SP.Read(received_watch_data, 0, Hitung);
            }
            else
            {
                SP.Close();
                // Failure is reported as a one-byte array rather than null, and callers check
                // Length.
                return new Byte[1];
            }
            SP.Close();

            return received_watch_data;
        }

        public static async Task<byte[]> Baca_Serial(SerialPort SP, byte pemicu, int delay)
        {
            // Sends the single trigger byte, then polls roughly once per millisecond until 512
            // bytes are waiting or the loop has run delay times. Task.Delay(1) can wait longer
            // than 1 ms, so the real wait may exceed delay milliseconds. Whatever has arrived is
            // returned, possibly an empty array.
            SP.Open();
            SP.DiscardInBuffer();
            SP.DiscardOutBuffer();

            byte[] Hit_kompilasi = { pemicu };
            SP.Write(Hit_kompilasi, 0, 1);
            for (int elapsed = 0; (SP.BytesToRead < 512) && elapsed < delay; elapsed += 1)
            {
                await Task.Delay(1);
            }

            int Hitung = SP.BytesToRead;
            byte[] xbuff = new byte[Hitung];
            SP.Read(xbuff, 0, Hitung);
            SP.Close();
            return xbuff;

        }

        public static async Task OpenFromHardware()
        {
            //TOMBOL DOWNLOAD KODE DARI HARDWARE

            kode_program = String.Empty;
            // The awaited read fills kode_program or leaves it empty, which selects status 2
            // below.
            await Project.Baca_hardware_kode();

            int Status_kode;//0 berhasil 1 terlindungi oleh password 2 hardware tidak merespon
            if (kode_program != String.Empty)
            {
                string[] Seluruh_data = kode_program.Split(Data_splitter);
                string data_utama = Seluruh_data[0];
                string data_diagram = Seluruh_data[1];
                string data_hardware = Seluruh_data[2];

                string[] Bagian_3 = data_hardware.Substring(1, data_hardware.Length - 1).Split(Project_seting_splitter);
                // Settings field 1 is the use-password flag and field 0 the stored password,
                // following ToDataString's order. The stored password is compared with the
                // currently open project's Password_Tangga.
                if (bool.Parse(Bagian_3[1]) == true)
                {
                    if (Bagian_3[0] != Password_Tangga)
                    {
                        // On a password mismatch the current project stays open and untouched.
                        Status_kode = 1;
                    }
                    else
                    {
                        // The open project is closed only when the read-back replaces it.
                        Close();
                        IsEmptyProject = false;
                        LoadData(kode_program);
                        Status_kode = 0;
                    }
                }
                else
                {
                    Close();
                    IsEmptyProject = false;
                    LoadData(kode_program);
                    Status_kode = 0;
                }
            }
            else
            {
                Status_kode = 2;
            }

            // Status 1 or 2 replaces the error list with a single explanatory entry. Status 0
            // clears the list and shows a success header in the same panel. Only success calls
            // ada_sumber_instruksi_berubah.
            switch (Status_kode)
            {
                case 1:
                    Daftar_Kesalahan.Clear();
                    TitikKesalahan non = new TitikKesalahan()
                    {
                        Kode = "PWD",
                        Keterangan = Baca_kamus("hardware_terlindungi_oleh_password"),
                        Object_Kesalahan = null
                    };
                    Daftar_Kesalahan.Add(non);

                    Header_Kesalahan = Baca_kamus("Download_program_dari_hardware_gagal");
                    WinUtama.fl_kesalahan.IsPinned = false;
                    WinUtama.fl_kesalahan.IsOpen = true;
                    break;
                case 2:
                    Daftar_Kesalahan.Clear();
                    TitikKesalahan target_tdkrespon = new TitikKesalahan()
                    {
                        Kode = "Gagal-komunikasi",
                        Keterangan = Baca_kamus("Komputer_tidak_bisa_membaca_data_dari_hardware"),
                        Object_Kesalahan = null
                    };
                    Daftar_Kesalahan.Add(target_tdkrespon);

                    Header_Kesalahan = Baca_kamus("Download_program_dari_hardware_gagal");
                    WinUtama.fl_kesalahan.IsPinned = false;
                    WinUtama.fl_kesalahan.IsOpen = true;
                    break;
                default:
                    Daftar_Kesalahan.Clear();
                    Header_Kesalahan = Baca_kamus("Download_kode_dari_hardware_berhasil");
                    WinUtama.fl_kesalahan.IsPinned = false;
                    WinUtama.fl_kesalahan.IsOpen = true;
                    ada_sumber_instruksi_berubah();
                    break;
            }
        }

        public static void Import_Ladder()
        {
            // Imports a single diagram from an uncompressed text file. It is added as a
            // sub-diagram of the open project and opened in a tab; the rest of the project is
            // kept.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;

            dlg.Filter = "Obvovia - Ladder Diagram (*.ld)|*.ld";
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dlg.ShowDialog() == true)
            {
                //lalu tampilkan isi
                Diagram_Tangga LD = new Diagram_Tangga();
                string PLC_string = File.ReadAllText(dlg.FileName);
                LD.LoadData(PLC_string);
                Koleksi_Sub_Diagram.Add(LD);
                Show_Layout(LD);
            }
        }

        //fitur tambahan
        
        public static void Open_Recent(String alamat)
        {
            // Follows the same steps as OpenFile, with these differences: Close runs before the
            // try block, so the project is already closed if decompression or loading fails.
            // Failures show a generic "cannot open" message, and no success text goes to the
            // output panel.
            if (SIM.IsOnline)
            {
                MessageBox.Show(Baca_kamus("Saat_sedang_simulasi"), Baca_kamus("pesan_pemberitahuan"));
                return;
            }

            if (!File.Exists(alamat))
            {
                MessageBox.Show(Baca_kamus("File_tidak_ditemukan"));
                return;
            }

            if (IsEmptyProject == false)
            {
                if ((Main_Diagram.Daftar_Tangga.Count == 1 && Main_Diagram.Daftar_Tangga[0].Daftar_komponen.Count <= 2) == false)
                {
                    if (MessageBox.Show(Baca_kamus("Apakah_anda_ingin_menutup_project"), Baca_kamus("persetujuan_penutupan"), MessageBoxButton.YesNo
                        , MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        return;
                    }
                }
            }
            Close();
            try 
            {
                String Isi = Zip.DecompressFromFile(alamat);
                Alamat = alamat;

                //lalu tampilkan isi
                LoadData(Isi);
                foreach (Diagram_Tangga item in Koleksi_Sub_Diagram)
                {
                    if (item.Is_main)
                        Show_Layout(item);
                }
                IsEmptyProject = false;
                //ada perubahan
                HistoryFile.InsertFile(Alamat);
                HistoryFile = new RecentFileList();
                WinUtama.fl_kesalahan.IsOpen = false;
                ada_sumber_instruksi_berubah();
            }
            catch (Exception)
            {
                MessageBox.Show(Baca_kamus("File_tidak_dapat_dibuka"));
            }

            
        }
        
        public static void SaveAs()
        {
            // Writes the compressed project text to the chosen path, records it in the recent
            // list, and stores it in Alamat so later Save calls overwrite the same file. A
            // cancelled dialog changes nothing.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "PLC Project File (*.plc)|*.plc";
            if (dlg.ShowDialog() == true)
            {
                Zip.CompressStringToFile(dlg.FileName, ToDataString());
                HistoryFile.InsertFile(dlg.FileName);
                HistoryFile = new RecentFileList();
                Alamat = dlg.FileName;
            }
        }
        
        public static void Save()
        {
            // An unsaved project, with Alamat null or empty, goes through SaveAs. Otherwise the
            // existing file is overwritten without asking.
            if (Alamat == null || Alamat == String.Empty)
            {
                SaveAs();
            }
            else
            {
                try
                {
                    // Any exception from compressing, writing or updating the history is
                    // swallowed, so a failed save shows no message.
                    Zip.CompressStringToFile(Alamat, ToDataString());
                    MessageBox.Show("Tersimpan");
                    HistoryFile.InsertFile( Alamat);
                    HistoryFile = new RecentFileList();
                }
                catch
                {
                    
                }
            }
        }

        public static void Print()
        {
            // Writes the serialized project as plain uncompressed text, unlike Save and SaveAs,
            // which compress it through Zip.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "PLC Project File (*.plc)|*.plc";
            if (dlg.ShowDialog() == true)
            {
                File.WriteAllText(dlg.FileName, ToDataString());
            }
        }
    }
}
