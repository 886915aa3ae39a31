/*
 * Holds the editor's application-wide static state in one partial class: the delimiter characters
 * for project text, hardware descriptors, serial-port lists, project settings, AvalonDock panes,
 * and many bindable static properties. Most of these properties store a value and then call
 * NotifyStaticPropertyChanged with their own name, so bindings refresh. A second group of methods
 * walks the components of Main_Diagram.Daftar_Tangga. flag_variabel marks which PLCvar entries are
 * in use. flag_history turns the matching DragContent entries yellow. ShowKeterangan and
 * HideKeterangan switch descriptions on and off. get_keterangan and set_keterangan find a
 * variable's description by its first letter, and set_keterangan copies a new description to every
 * component that references the variable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using AvalonDock.Layout;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Windows.Controls.Ribbon;

namespace JaldeNor
{
    public partial class Project
    {
        #region Project

        /// <summary>
        /// Delimiter characters used in project text, grouped as open, close and splitter per
        /// section. They are public static and not readonly, so a change affects every later read
        /// or write in the process. '&amp;' is used by Koleksi_Module_splitter,
        /// Project_seting_close and Project_comment_splitter alike.
        /// </summary>
        public static char Project_open = '<';
        public static char Projects_close = '>';
        public static char Project_splitter = '^';
        public static char Koleksi_DT_open = '|';
        public static char Koleksi_DT_close = '?';
        public static char Koleksi_DT_splitter = '#';
        public static char Koleksi_Module_open = '{';
        public static char Koleksi_Module_close = '}';
        public static char Koleksi_Module_splitter = '&';
        public static char Project_seting_open = '!';
        public static char Project_seting_close = '&';
        public static char Project_seting_splitter = '.';
        public static char Project_comment_open = '(';
        public static char Project_comment_close = ')';
        public static char Project_comment_splitter = '&';
        public static char Project_comment_var_splitter = '-';
        /// <summary>
        /// Single separator between data items, apart from the sectioned delimiters above.
        /// </summary>
        public static char Data_splitter = '~';

        /// <summary>
        /// An unnamed Mutex, so it only coordinates threads inside this process. A thread that
        /// calls WaitOne owns it and must call ReleaseMutex itself; releasing from another thread
        /// throws.
        /// </summary>
        public static Mutex mut = new Mutex();

        #region Hardware

        /// <summary>
        /// Name is the key find_hardware matches when a project is opened; MCU picks the include
        /// file, the routines and avrdude's part.
        /// </summary>
        public static Hardware No_Hardware = new Hardware() { Name = "No_Hardware" };
        /// <summary>
        /// Shared instances: find_hardware hands out these same objects, so changing a field on one
        /// changes it for every caller. Several boards use the same MCU value and differ only by
        /// Name.
        /// </summary>
        public static Hardware PLC_Nano_V5 = new Hardware() { Name = "Nano V5", MCU = 328 };
        public static Hardware PLC_Mega_V1 = new Hardware() { Name = "Mega V1/Compact", MCU = 128 };
        public static Hardware PLC_Mega_V2 = new Hardware() { Name = "Mega V2/Compact", MCU = 128 };
        public static Hardware Mega_Slim_V1 = new Hardware() { Name = "Mega Slim V1", MCU = 128 };
        public static Hardware PLC_Mega_V3 = new Hardware() { Name = "Mega V3", MCU = 128 };

        #endregion

        #region Import

        /// <summary>
        /// Set by Color from the third command-line argument when one is given; stays null
        /// otherwise.
        /// </summary>
        public static string openfile;

        #endregion

        #region GUI_Controller

        public static ComboBox combo_baudrate;

        #endregion

        #endregion

        #region Properties

        #region data_picker

        /// <summary>
        /// Backing value only; the real visibility lives on WinUtama.xFrameDataPicker.
        /// </summary>
        private static bool _Data_Picker_IsVisible;
        public static bool Data_Picker_IsVisible
        { get { return _Data_Picker_IsVisible; }
          // The frame is changed before the field, so WinUtama must already be assigned or this
          // throws a NullReferenceException. Hidden keeps the frame's layout space, unlike
          // Collapsed. The notification is raised even when the value has not changed.
          set
          { if (value)
            { WinUtama.xFrameDataPicker.Visibility = Visibility.Visible; }
            else
            { WinUtama.xFrameDataPicker.Visibility = Visibility.Hidden; }
              
              _Data_Picker_IsVisible = value;
              NotifyStaticPropertyChanged("Data_Picker_IsVisible");
          }
        }

        private static bool _Ketarangan_IsVisible;
        public static bool Ketarangan_IsVisible
        {
            get { return _Ketarangan_IsVisible; }
            // There is no change check here, so every assignment walks the whole diagram again
            // through ShowKeterangan or HideKeterangan.
            set
            {
                if (value)
                { ShowKeterangan(); }
                else
                { HideKeterangan(); }

                _Ketarangan_IsVisible = value;
                NotifyStaticPropertyChanged("Ketarangan_IsVisible");
            }
        }

        #region Ubah_data

        /// <summary>
        /// Six DragContent lists, paired per kind. flag_history paints every entry white and then
        /// yellow where a component in Main_Diagram references its DragData.
        /// </summary>
        public static List<DragContent> daftarswitch1 = new List<DragContent>();

        public static List<DragContent> daftarswitch2 = new List<DragContent>();

        public static List<DragContent> daftarrelay1 = new List<DragContent>();

        public static List<DragContent> daftarrelay2 = new List<DragContent>();

        public static List<DragContent> daftarbinary1 = new List<DragContent>();

        public static List<DragContent> daftarbinary2 = new List<DragContent>();

        /// <summary>
        /// Queues flag_variabel on the application dispatcher at Background priority and returns at
        /// once, so it can be called from any thread. The work runs on the UI thread after input
        /// and rendering work already queued at higher priority.
        /// </summary>
        public static void flag_var_thread()
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background
            , new Action(() =>
            {
                flag_variabel();
            }));
        }

        /// <summary>
        /// Rebuilds the in-use marks from scratch. flag_history runs first so the DragContent
        /// colours match the same pass. reset_variabel_terpakai then clears every mark. Each
        /// component marks its Source, and refresh_variabel publishes the result. Without the
        /// reset, a variable removed from the diagram would stay marked. Only Main_Diagram is
        /// scanned; Cabang components mark their own nested parts.
        /// </summary>
        public static void flag_variabel()
        {
            flag_history();
            Variabel.reset_variabel_terpakai();
            foreach (var a in Main_Diagram.Daftar_Tangga)
            {
                foreach (var k in a.Daftar_komponen)
                {
                    // Contacts (NO, NC) may reference a switch, relay or binary variable, so all
                    // three collections are searched. The output kinds below search only relay and
                    // binary, so a switch named only by an output is not marked. Component types
                    // not listed here are ignored.
                    if (k is Cabang)
                    { (k as Cabang).flag_variabel(); }
                    else if (k is NO)
                    {
                        var temp = k as NO;
                        set_variabel(Variabel.Koleksi_Switch, temp.Source);
                        set_variabel(Variabel.Koleksi_Relay, temp.Source);
                        set_variabel(Variabel.Koleksi_Binary, temp.Source);
                    }
                    else if (k is NC)
                    {
                        var temp = k as NC;
                        set_variabel(Variabel.Koleksi_Switch, temp.Source);
                        set_variabel(Variabel.Koleksi_Relay, temp.Source);
                        set_variabel(Variabel.Koleksi_Binary, temp.Source);
                    }
                    else if (k is OUT)
                    {
                        var temp = k as OUT;
                        set_variabel(Variabel.Koleksi_Relay, temp.Source);
                        set_variabel(Variabel.Koleksi_Binary, temp.Source);
                    }
                    else if (k is OUTN)
                    {
                        var temp = k as OUTN;
                        set_variabel(Variabel.Koleksi_Relay, temp.Source);
                        set_variabel(Variabel.Koleksi_Binary, temp.Source);
                    }
                    else if (k is OUTU)
                    {
                        var temp = k as OUTU;
                        set_variabel(Variabel.Koleksi_Relay, temp.Source);
                        set_variabel(Variabel.Koleksi_Binary, temp.Source);
                    }
                    else if (k is OUTL)
                    {
                        var temp = k as OUTL;
                        set_variabel(Variabel.Koleksi_Relay, temp.Source);
                        set_variabel(Variabel.Koleksi_Binary, temp.Source);
                    }
                    else if (k is FOR)
                    {
                        var temp = k as FOR;
                        set_variabel(Variabel.Koleksi_Relay, temp.Source);
                        set_variabel(Variabel.Koleksi_Binary, temp.Source);
                    }
                    else if (k is FOF)
                    {
                        var temp = k as FOF;
                        set_variabel(Variabel.Koleksi_Relay, temp.Source);
                        set_variabel(Variabel.Koleksi_Binary, temp.Source);
                    }
                }
            }
            Variabel.refresh_variabel();
        }

        /// <summary>
        /// Resets all six lists to white first, so entries no longer referenced by any component
        /// lose their highlight. The diagram walk then repaints the referenced ones yellow.
        /// </summary>
        public static void flag_history()
        {
            foreach (var a in daftarswitch1)
            {
                a.Warna = Brushes.White;
                a.Warna_background_asal = Brushes.White;
            }
            foreach (var a in daftarswitch2)
            {
                a.Warna = Brushes.White;
                a.Warna_background_asal = Brushes.White;
            }
            foreach (var a in daftarrelay1)
            {
                a.Warna = Brushes.White;
                a.Warna_background_asal = Brushes.White;
            }
            foreach (var a in daftarrelay2)
            {
                a.Warna = Brushes.White;
                a.Warna_background_asal = Brushes.White;
            }
            foreach (var a in daftarbinary1)
            {
                a.Warna = Brushes.White;
                a.Warna_background_asal = Brushes.White;
            }
            foreach (var a in daftarbinary2)
            {
                a.Warna = Brushes.White;
                a.Warna_background_asal = Brushes.White;
            }
            foreach (var a in Main_Diagram.Daftar_Tangga)
            {
                foreach (var k in a.Daftar_komponen)
                {
                    // Each Source is checked against every list of the allowed kinds, as flag_set
                    // simply does nothing where the name is absent.
                    if (k is Cabang)
                    { (k as Cabang).flag_history(); }
                    else if (k is NO)
                    {
                        var temp = k as NO;
                        flag_set(daftarswitch1, temp.Source,temp.Keterangan);
                        flag_set(daftarswitch2, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay1, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay2, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary1, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary2, temp.Source, temp.Keterangan);
                    }
                    else if (k is NC)
                    {
                        var temp = k as NC;
                        flag_set(daftarswitch1, temp.Source, temp.Keterangan);
                        flag_set(daftarswitch2, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay1, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay2, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary1, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary2, temp.Source, temp.Keterangan);
                    }
                    else if (k is OUT)
                    {
                        var temp = k as OUT;
                        flag_set(daftarrelay1, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay2, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary1, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary2, temp.Source, temp.Keterangan);
                    }
                    else if (k is OUTN)
                    {
                        var temp = k as OUTN;
                        flag_set(daftarrelay1, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay2, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary1, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary2, temp.Source, temp.Keterangan);
                    }
                    else if (k is OUTU)
                    {
                        var temp = k as OUTU;
                        flag_set(daftarrelay1, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay2, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary1, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary2, temp.Source, temp.Keterangan);
                    }
                    else if (k is OUTL)
                    {
                        var temp = k as OUTL;
                        flag_set(daftarrelay1, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay2, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary1, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary2, temp.Source, temp.Keterangan);
                    }
                    else if (k is FOR)
                    {
                        var temp = k as FOR;
                        flag_set(daftarrelay1, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay2, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary1, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary2, temp.Source, temp.Keterangan);
                    }
                    else if (k is FOF)
                    {
                        var temp = k as FOF;
                        flag_set(daftarrelay1, temp.Source, temp.Keterangan);
                        flag_set(daftarrelay2, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary1, temp.Source, temp.Keterangan);
                        flag_set(daftarbinary2, temp.Source, temp.Keterangan);
                    }
                }
            }
        }

        /// <summary>
        /// Sets Tampilkan_keterangan on each component of Main_Diagram, letting a Cabang apply it
        /// to its own children. Other diagrams are not touched.
        /// </summary>
        public static void ShowKeterangan()
        {
            foreach (var a in Main_Diagram.Daftar_Tangga)
            {
                foreach (var k in a.Daftar_komponen)
                {
                    if (k is Cabang)
                    { (k as Cabang).ShowKeterangan(); }
                    else
                    { k.Tampilkan_keterangan = true; }
                }
            }
        }

        /// <summary>
        /// Mirror of ShowKeterangan, clearing Tampilkan_keterangan over the same components.
        /// </summary>
        public static void HideKeterangan()
        {
            foreach (var a in Main_Diagram.Daftar_Tangga)
            {
                foreach (var k in a.Daftar_komponen)
                {
                    if (k is Cabang)
                    { (k as Cabang).HideKeterangan(); }
                    else
                    { k.Tampilkan_keterangan = false; }
                }
            }
        }

        /// <summary>
        /// Linear search by exact Fullsource match that stops at the first hit. It only ever sets
        /// IsTerpakai to true; clearing is left to reset_variabel_terpakai. A name not in the
        /// collection, or null, changes nothing.
        /// </summary>
        public static void set_variabel(ObservableCollection<PLCvar> daftarvar, string kata)
        {
            foreach (var a in daftarvar)
            {
                if (a.Fullsource == kata)
                {
                    a.IsTerpakai = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Chooses the collection from the first character, which is case-sensitive: a name
        /// starting with 'R' is searched only in Koleksi_Relay, and one starting with 'r' returns
        /// String.Empty at once. An empty string throws IndexOutOfRangeException and null throws
        /// NullReferenceException before any lookup.
        /// </summary>
        public static string get_keterangan(string variabel)
        {
            ObservableCollection<PLCvar> temp = null;
            if (variabel[0] == 'S') { temp = Variabel.Koleksi_Switch; }
            else if (variabel[0] == 'R') { temp = Variabel.Koleksi_Relay; }
            else if (variabel[0] == 'B') { temp = Variabel.Koleksi_Binary; }
            else { return String.Empty; }

            foreach (var a in temp)
            {
                if (a.Fullsource == variabel)
                { return a.Keterangan; }
            }
            // Same empty result as an unknown prefix, so callers cannot tell a missing variable
            // from one with an empty description.
            return String.Empty;
        }

        /// <summary>
        /// Uses the same first-letter routing as get_keterangan. Only the first matching PLCvar is
        /// updated, then the new text is pushed to every diagram component using that variable. An
        /// unknown prefix or name does nothing.
        /// </summary>
        public static void set_keterangan(string variabel, string keterangan)
        {
            ObservableCollection<PLCvar> temp = null;
            if (variabel[0] == 'S') { temp = Variabel.Koleksi_Switch; }
            else if (variabel[0] == 'R') { temp = Variabel.Koleksi_Relay; }
            else if (variabel[0] == 'B') { temp = Variabel.Koleksi_Binary; }
            else { return; }
            foreach (var a in temp)
            {
                if (a.Fullsource == variabel)
                { 
                    a.Keterangan = keterangan;
                    Ganti_keterangan_bit_variabel(variabel, keterangan);
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike set_variabel this does not stop at the first hit, so every entry whose DragData
        /// matches is painted. When several components share a Source, the tooltip ends up with the
        /// description of the last one flag_history visits.
        /// </summary>
        public static void flag_set(List<DragContent> daftarvar, string kata, string keterangan)
        {
            foreach (var a in daftarvar)
            {
                if (a.DragData == kata)
                {
                    a.Warna = Brushes.Yellow;
                    a.Warna_background_asal = Brushes.Yellow;
                    a.ToolTip = keterangan;
                }
            }
        }
                
        #endregion

        #endregion

        #region MainWindow

        #region Splash_Screen

        /// <summary>
        /// Returns true only when the first real argument (args[1], after the program path in
        /// args[0]) equals the expected token. An optional args[2] is then stored in openfile. With
        /// no arguments beyond the path, it asks the application to shut down but still returns
        /// false to the caller. A different args[1] returns false without shutting down.
        /// </summary>
        public static bool Color()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length >= 2)
            {
                if (args[1] == "OBVOVIA")
                {
                    if (args.Length > 2 && args[2] != String.Empty)
                    {
                        openfile = args[2];
                        return true;
                    }
                    else
                    { return true; }
                }
            }
            else { System.Windows.Application.Current.Shutdown(); }
            return false;
        }

        #endregion

        #region kamus

        /// <summary>
        /// FindResource throws when the key is missing, and the cast throws when the resource is
        /// not a string. Both are swallowed, so any failure yields String.Empty. The lookup goes
        /// through Application.Current, not the kamus field.
        /// </summary>
        public static string Baca_kamus(string kata)
        {
            String s = String.Empty;
            try
            {
                s = (String)Application.Current.FindResource(kata);
            }
            catch (Exception) { }

            return s;
        }

        #endregion

        /// <summary>
        /// Exact, case-sensitive match on Hardware.Name values. Any other key, including null and
        /// "No_Hardware", falls through to PLC_Mega_V3, so No_Hardware is never returned here.
        /// </summary>
        public static Hardware find_hardware(string key)
        {
            if (key == "Nano V5")
            { return Project.PLC_Nano_V5; }
            else if (key == "Mega V1/Compact")
            { return Project.PLC_Mega_V1; }
            else if (key == "Mega V2/Compact")
            { return Project.PLC_Mega_V2; }
            else if (key == "Mega V3")
            { return Project.PLC_Mega_V3; }
            else if (key == "Mega Slim V1")
            { return Project.Mega_Slim_V1; }
            else//Mega V3
            { return Project.PLC_Mega_V3; }
        }

        /// <summary>
        /// Every component returned for the variable must implement IBit. A component that does not
        /// makes b null, and the call throws a NullReferenceException. Source is passed back
        /// unchanged, so only the description is altered.
        /// </summary>
        public static void Ganti_keterangan_bit_variabel(string Sumber_komponen, string keterangan_baru)
        {
            foreach (Ikomponen a in cari_komponen_bit(Sumber_komponen))
            {
                var b = a as IBit;
                b.Ubah_Property_tanpa_undo(b.Source, keterangan_baru, true);
            }
        }

        /// <summary>
        /// Rebuilt as a new list on each cari_komponen_bit call. A list returned earlier remains a
        /// separate object and is not refreshed.
        /// </summary>
        public static List<Ikomponen> List_Komponen;
        /// <summary>
        /// Creates an empty List_Komponen and discards the return values of the per-diagram calls.
        /// The result is therefore only what those calls append to Project.List_Komponen. Searches
        /// Main_Diagram, then Initial_Diagram, then every sub-diagram in collection order. Because
        /// the list is static, two overlapping calls would share and reset it.
        /// </summary>
        public static List<Ikomponen> cari_komponen_bit(string sumber)
        {
            List_Komponen = new List<Ikomponen>();

            foreach (var t1 in Main_Diagram.Daftar_Tangga)
            {
                t1.cari_komponen_bit(sumber);
            }

            foreach (var t2 in Initial_Diagram.Daftar_Tangga)
            {
                t2.cari_komponen_bit(sumber);
            }

            foreach (var d in Koleksi_Sub_Diagram)
            {
                foreach (var t2 in d.Daftar_Tangga)
                {
                    t2.cari_komponen_bit(sumber);
                }
            }
            return List_Komponen;
        }

        #endregion

        /// <summary>
        /// Same pattern as the properties below: the notification fires only when the value
        /// actually changes, so repeated assignments of the same value cost nothing.
        /// </summary>
        public static bool Online_Status
        {
            get { return _Online_Status; }
            set { if (_Online_Status != value)
                  {
                      _Online_Status = value;
                      NotifyStaticPropertyChanged("Online_Status");
                  }
            }
        }
        private static bool _Online_Status;

        public static bool IsEmptyProject
        {
            get { return _IsEmptyProject; }
            set
            {
                if (_IsEmptyProject != value)
                {
                    _IsEmptyProject = value;
                    NotifyStaticPropertyChanged("IsEmptyProject");
                }
            }
        }
        private static bool _IsEmptyProject;

        public static bool ShellExecute
        {
            get { return _ShellExecute; }
            set
            {
                if (_ShellExecute != value)
                {
                    _ShellExecute = value;
                    NotifyStaticPropertyChanged("ShellExecute");
                }
            }
        }
        private static bool _ShellExecute;

        public static bool sudahAktif
        {
            get { return _sudahAktif; }
            set
            {
                if (_sudahAktif != value)
                {
                    _sudahAktif = value;
                    NotifyStaticPropertyChanged("sudahAktif");
                }
            }
        }
        private static bool _sudahAktif;

        /// <summary>
        /// String inequality compares contents, so assigning an equal string from elsewhere raises
        /// no notification.
        /// </summary>
        public static String Alamat
        {
            get { return _Alamat; }
            set
            {
                if (_Alamat != value)
                {
                    _Alamat = value;
                    NotifyStaticPropertyChanged("Alamat");
                }
            }
        }
        private static String _Alamat;

        public static bool adaJMP
        {
            get { return _adaJMP; }
            set
            {
                if (_adaJMP != value)
                {
                    _adaJMP = value;
                    NotifyStaticPropertyChanged("adaJMP");
                }
            }
        }
        private static bool _adaJMP;

        /// <summary>
        /// The integer and string versions are separate fields; neither setter updates the other.
        /// </summary>
        public static int versi
        {
            get { return _versi; }
            set
            {
                if (_versi != value)
                {
                    _versi = value;
                    NotifyStaticPropertyChanged("versi");
                }
            }
        }
        private static int _versi;

        public static string sversi
        {
            get { return _sversi; }
            set
            {
                if (_sversi != value)
                {
                    _sversi = value;
                    NotifyStaticPropertyChanged("sversi");
                }
            }
        }
        private static string _sversi;

        #region Serial_Port

        #region COM_Port
        /// <summary>
        /// The notification uses the property name COMPort_String, not the backing field's name; a
        /// binding must use that name. Starts as an empty string rather than null.
        /// </summary>
        public static string COMPort_String
        {
            get { return _COMPort; }
            set
            {
                if (_COMPort != value)
                {
                    _COMPort = value;
                    NotifyStaticPropertyChanged("COMPort_String");
                }
            }
        }
        private static string _COMPort = String.Empty;

        public static string BootloaderType
        {
            get { return _BootloaderType; }
            set
            {
                if (_BootloaderType != value)
                {
                    _BootloaderType = value;
                    NotifyStaticPropertyChanged("BootloaderType");
                }
            }
        }
        private static string _BootloaderType;
        #endregion

        #region Baudrate
        public static int Baudrate
        {
            get { return _Baudrate; }
            set
            {
                if (_Baudrate != value)
                {
                    _Baudrate = value;
                    NotifyStaticPropertyChanged("Baudrate");
                }
            }
        }
        /// <summary>
        /// Default serial speed used until something assigns another value.
        /// </summary>
        private static int _Baudrate = 115200;
        #endregion

        #region List_of_ports
        /// <summary>
        /// Replacing the collection notifies under List_ports. get_port_name instead refills the
        /// existing instance, which raises CollectionChanged and needs no property notification.
        /// </summary>
        public static ObservableCollection<string> List_ports
        {
            get { return _List_ports; }
            set
            {
                if (_List_ports != value)
                {
                    _List_ports = value;
                    NotifyStaticPropertyChanged("List_ports");
                }
            }
        }
        private static ObservableCollection<string> _List_ports = new ObservableCollection<string>();

        public static ObservableCollection<string> List_ports_modul
        {
            get { return _List_ports_modul; }
            set
            {
                if (_List_ports_modul != value)
                {
                    _List_ports_modul = value;
                    NotifyStaticPropertyChanged("List_ports_modul");
                }
            }
        }
        private static ObservableCollection<string> _List_ports_modul = new ObservableCollection<string>();

        /// <summary>
        /// Clears first so ports that have disappeared are removed, then adds what the system
        /// reports now. If the list is bound in WPF, call this on the UI thread.
        /// </summary>
        public static void get_port_name()
        {
            String[] ports = System.IO.Ports.SerialPort.GetPortNames();
            
            List_ports.Clear();
            foreach (String s in ports)
            {
                List_ports.Add(s);
            }
        }
        /// <summary>
        /// Same refill as get_port_name but for the separate List_ports_modul collection, so the
        /// two lists can differ between refreshes.
        /// </summary>
        public static void get_port_name_modul()
        {
            String[] ports = System.IO.Ports.SerialPort.GetPortNames();

            List_ports_modul.Clear();
            foreach (String s in ports)
            {
                List_ports_modul.Add(s);
            }
        }
        /// <summary>
        /// Queries the system each call rather than reading List_ports, so the answer reflects the
        /// current ports. The match is exact and case-sensitive.
        /// </summary>
        public static bool check_com_port(string namaport)
        {
            String[] ports = System.IO.Ports.SerialPort.GetPortNames();
            foreach (String s in ports)
            {
                if (s == namaport)
                { return true; }
            }
            return false;
        }
        #endregion

        #endregion

        #region Main_Ribbon

        #region Tooltips

        public static bool IsPrintMode
        {
            get { return _IsPrintMode; }
            set
            {
                if (_IsPrintMode != value)
                {
                    _IsPrintMode = value;
                    NotifyStaticPropertyChanged("IsPrintMode");
                }
            }
        }
        private static bool _IsPrintMode;

        public static bool IsSiapDrop
        {
            get { return _IsSiapDrop; }
            set
            {
                if (_IsSiapDrop != value)
                {
                    _IsSiapDrop = value;
                    NotifyStaticPropertyChanged("IsSiapDrop");
                }
            }
        }
        private static bool _IsSiapDrop;

        public static bool IsDebugMode
        {
            get { return _IsDebugMode; }
            set
            {
                if (_IsDebugMode != value)
                {
                    _IsDebugMode = value;
                    NotifyStaticPropertyChanged("IsDebugMode");
                }
            }
        }
        private static bool _IsDebugMode;

        #endregion

        #endregion

        #region ToolBox

        private static Visibility _IsSvisible = Visibility.Visible;
        public static Visibility IsSvisible
        {
            get { return _IsSvisible; }
            set
            {
                if (_IsSvisible != value)
                {
                    _IsSvisible = value;
                    NotifyStaticPropertyChanged("IsSvisible");
                }
            }
        }

        private static Visibility _IsRvisible = Visibility.Visible;
        public static Visibility IsRvisible
        {
            get { return _IsRvisible; }
            set
            {
                if (_IsRvisible != value)
                {
                    _IsRvisible = value;
                    NotifyStaticPropertyChanged("IsRvisible");
                }
            }
        }

        private static Visibility _IsBvisible = Visibility.Visible;
        public static Visibility IsBvisible
        {
            get { return _IsBvisible; }
            set
            {
                if (_IsBvisible != value)
                {
                    _IsBvisible = value;
                    NotifyStaticPropertyChanged("IsBvisible");
                }
            }
        }

        /// <summary>
        /// When the simulator is online, this shows a message, then forces IsOnline to false and
        /// returns true so the caller stops. MessageBox.Show blocks, so the switch to offline
        /// happens only after the user closes the box. Returns false with no side effect otherwise.
        /// </summary>
        public static bool IsRunning()
        {
            if (SIM.IsOnline)
            {
                MessageBox.Show(Baca_kamus("Maaf_anda_tidak_dapat_melakukan_ini"));
                SIM.IsOnline = false;
                return true;
            }
            return false;
        }

        #endregion

        #region Data_Center

        private static PusatData.DataCenter _Tabel;
        public static PusatData.DataCenter Tabel
        {
            get { return _Tabel; }
            // Reference comparison: assigning a different DataCenter object always notifies.
            set
            { if (_Tabel != value)
                {
                    _Tabel = value;
                    NotifyStaticPropertyChanged("Tabel");
                }
            }
        }

        #endregion

        #region undoredo
        public static bool UndoEneable
        {
            get { return _UndoEneable; }
            set
            {
                if (_UndoEneable != value)
                {
                    _UndoEneable = value;
                    NotifyStaticPropertyChanged("UndoEneable");
                }
            }
        }
        private static bool _UndoEneable;

        public static bool RedoEneable
        {
            get { return _RedoEneable; }
            set
            {
                if (_RedoEneable != value)
                {
                    _RedoEneable = value;
                    NotifyStaticPropertyChanged("RedoEneable");
                }
            }
        }
        private static bool _RedoEneable;

        /// <summary>
        /// Reference comparison, as with Tabel.
        /// </summary>
        public static UnDoRedo UnDoObject
        {
            get { return _UnDoObject; }
            set
            {
                if (_UnDoObject != value)
                {
                    _UnDoObject = value;
                    NotifyStaticPropertyChanged("UnDoObject");
                }
            }
        }
        private static UnDoRedo _UnDoObject;
        #endregion

        #endregion

        #region Debug_mode

        /// <summary>
        /// Fixed count used by the debug mode; posisi_pin_state starts at -1 and notifies only when
        /// it changes.
        /// </summary>
        public static int Nomor_pin_state = 40;

        private static int _posisi_pin_state = -1;
        public static int posisi_pin_state
        {
            get { return _posisi_pin_state; }
            set
            {
                if (_posisi_pin_state != value)
                {
                    _posisi_pin_state = value;
                    NotifyStaticPropertyChanged("posisi_pin_state");
                }
            }
        }

        #endregion

        #region Project_Settings

        /// <summary>
        /// Stored independently of Gunakan_Password; neither setter changes the other.
        /// </summary>
        private static String _Password_Tangga;
        public static String Password_Tangga
        {
            get { return _Password_Tangga; }
            set
            {
                if (_Password_Tangga != value)
                {
                    _Password_Tangga = value;
                    NotifyStaticPropertyChanged("Password_Tangga");
                }
            }
        }

        private static bool _Gunakan_Password;
        public static bool Gunakan_Password
        {
            get { return _Gunakan_Password; }
            set
            {
                if (_Gunakan_Password != value)
                {
                    _Gunakan_Password = value;
                    NotifyStaticPropertyChanged("Gunakan_Password");
                }
            }
        }

        private static bool _input_inverted;
        public static bool Input_Inverted
        {
            get { return _input_inverted; }
            set
            {
                if (_input_inverted != value)
                {
                    _input_inverted = value;
                    NotifyStaticPropertyChanged("Input_Inverted");
                }
            }
        }

        /// <summary>
        /// Brushes compare by reference, so a new brush of the same colour still raises a
        /// notification.
        /// </summary>
        private static System.Windows.Media.Brush _warna_keterangan;
        public static System.Windows.Media.Brush Warna_keterangan
        {
            get { return _warna_keterangan; }
            set
            {
                if (_warna_keterangan != value)
                {
                    _warna_keterangan = value;
                    NotifyStaticPropertyChanged("Warna_keterangan");
                }
            }
        }

        private static bool _Aktifkan_Interrupt;
        public static bool Aktifkan_Interrupt
        {
            get { return _Aktifkan_Interrupt; }
            set
            {
                if (_Aktifkan_Interrupt != value)
                {
                    _Aktifkan_Interrupt = value;
                    NotifyStaticPropertyChanged("Aktifkan_Interrupt");
                }
            }
        }

        /// <summary>
        /// A byte, so values are limited to 0 to 255 by the type.
        /// </summary>
        private static byte _TWI_SLAVE;
        public static byte TWI_SLAVE
        {
            get { return _TWI_SLAVE; }
            set
            {
                if (_TWI_SLAVE != value)
                {
                    _TWI_SLAVE = value;
                    NotifyStaticPropertyChanged("TWI_SLAVE");
                }
            }
        }

        /// <summary>
        /// Sixteen separate byte settings, each 0 to 255, each with its own change notification.
        /// </summary>
        private static byte _InputFilter1;
        public static byte InputFilter1
        {
            get { return _InputFilter1; }
            set
            {
                if (_InputFilter1 != value)
                {
                    _InputFilter1 = value;
                    NotifyStaticPropertyChanged("InputFilter1");
                }
            }
        }

        private static byte _InputFilter2;
        public static byte InputFilter2
        {
            get { return _InputFilter2; }
            set
            {
                if (_InputFilter2 != value)
                {
                    _InputFilter2 = value;
                    NotifyStaticPropertyChanged("InputFilter2");
                }
            }
        }

        private static byte _InputFilter3;
        public static byte InputFilter3
        {
            get { return _InputFilter3; }
            set
            {
                if (_InputFilter3 != value)
                {
                    _InputFilter3 = value;
                    NotifyStaticPropertyChanged("InputFilter3");
                }
            }
        }

        private static byte _InputFilter4;
        public static byte InputFilter4
        {
            get { return _InputFilter4; }
            set
            {
                if (_InputFilter4 != value)
                {
                    _InputFilter4 = value;
                    NotifyStaticPropertyChanged("InputFilter4");
                }
            }
        }

        private static byte _InputFilter5;
        public static byte InputFilter5
        {
            get { return _InputFilter5; }
            set
            {
                if (_InputFilter5 != value)
                {
                    _InputFilter5 = value;
                    NotifyStaticPropertyChanged("InputFilter5");
                }
            }
        }

        private static byte _InputFilter6;
        public static byte InputFilter6
        {
            get { return _InputFilter6; }
            set
            {
                if (_InputFilter6 != value)
                {
                    _InputFilter6 = value;
                    NotifyStaticPropertyChanged("InputFilter6");
                }
            }
        }

        private static byte _InputFilter7;
        public static byte InputFilter7
        {
            get { return _InputFilter7; }
            set
            {
                if (_InputFilter7 != value)
                {
                    _InputFilter7 = value;
                    NotifyStaticPropertyChanged("InputFilter7");
                }
            }
        }

        private static byte _InputFilter8;
        public static byte InputFilter8
        {
            get { return _InputFilter8; }
            set
            {
                if (_InputFilter8 != value)
                {
                    _InputFilter8 = value;
                    NotifyStaticPropertyChanged("InputFilter8");
                }
            }
        }

        private static byte _InputFilter9;
        public static byte InputFilter9
        {
            get { return _InputFilter9; }
            set
            {
                if (_InputFilter9 != value)
                {
                    _InputFilter9 = value;
                    NotifyStaticPropertyChanged("InputFilter9");
                }
            }
        }

        private static byte _InputFilter10;
        public static byte InputFilter10
        {
            get { return _InputFilter10; }
            set
            {
                if (_InputFilter10 != value)
                {
                    _InputFilter10 = value;
                    NotifyStaticPropertyChanged("InputFilter10");
                }
            }
        }

        private static byte _InputFilter11;
        public static byte InputFilter11
        {
            get { return _InputFilter11; }
            set
            {
                if (_InputFilter11 != value)
                {
                    _InputFilter11 = value;
                    NotifyStaticPropertyChanged("InputFilter11");
                }
            }
        }

        private static byte _InputFilter12;
        public static byte InputFilter12
        {
            get { return _InputFilter12; }
            set
            {
                if (_InputFilter12 != value)
                {
                    _InputFilter12 = value;
                    NotifyStaticPropertyChanged("InputFilter12");
                }
            }
        }

        private static byte _InputFilter13;
        public static byte InputFilter13
        {
            get { return _InputFilter13; }
            set
            {
                if (_InputFilter13 != value)
                {
                    _InputFilter13 = value;
                    NotifyStaticPropertyChanged("InputFilter13");
                }
            }
        }

        private static byte _InputFilter14;
        public static byte InputFilter14
        {
            get { return _InputFilter14; }
            set
            {
                if (_InputFilter14 != value)
                {
                    _InputFilter14 = value;
                    NotifyStaticPropertyChanged("InputFilter14");
                }
            }
        }

        private static byte _InputFilter15;
        public static byte InputFilter15
        {
            get { return _InputFilter15; }
            set
            {
                if (_InputFilter15 != value)
                {
                    _InputFilter15 = value;
                    NotifyStaticPropertyChanged("InputFilter15");
                }
            }
        }

        private static byte _InputFilter16;
        public static byte InputFilter16
        {
            get { return _InputFilter16; }
            set
            {
                if (_InputFilter16 != value)
                {
                    _InputFilter16 = value;
                    NotifyStaticPropertyChanged("InputFilter16");
                }
            }
        }

        #endregion

        #region One_Shot 

        private static List<IOneState> _List_of_OneShoot;

        /// <summary>
        /// Starts at -1 like posisi_pin_state.
        /// </summary>
        private static int _posisi_oneshot_state = -1;

        #endregion

        private static DataTable _List_of_SPWM;

        private static DataTable _List_of_Timer;

        private static DataTable _List_of_Counter;

        #region Recent_Open_File

        private static RecentFileList _HistoryFile;
        private static RecentFileList_HMI _HistoryFile_HMI;

        #endregion

        #region Tangga

        private static bool _Save2Close = false;

        public static int testnum = 0;

        private static Diagram_Tangga _Initial;

        private static Diagram_Tangga _Main_Diagram;

        private static ObservableCollection<Diagram_Tangga> _Koleksi_Sub_Diagram;

        private static ObservableCollection<Hardware> _Koleksi_Hardware = new ObservableCollection<Hardware>();

        private static ObservableCollection<int> _TransferTimeValue = new ObservableCollection<int>();
        private static int _TransferTime;

        /// <summary>
        /// Twenty-five entries, all false at start. Indexes 0 to 24 are valid; a higher index
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static List<bool> Status_AntiBouncing = new List<bool> {
            false,false,false,false,false,
            false,false,false,false,false,
            false,false,false,false,false,
            false,false,false,false,false,
            false,false,false,false,false
        };

        private static ObservableCollection<int> _ScanTimeValue = new ObservableCollection<int>();
        private static int _scantime_min;

        private static string kode_program;
        
        #endregion

        #region 3_Syntax_converter

        private static string _nama;

        private static string _out_code;

        private static string _path;

        private static string _sandi;

        #endregion

        #region 4_GUIControl

        private static Hardware _Hardware_Used;

        private static Ikomponen _KomponenEdit;

        #endregion

        #region 5_Output

        #region Output

        private static string _pesan;

        private static ObservableCollection<string> _Output_text;

        private static ObservableCollection<TitikKesalahan> _Daftar_Kesalahan;

        /// <summary>
        /// Must be assigned before Data_Picker_IsVisible is set, because that setter reaches into
        /// this window.
        /// </summary>
        public static Utama WinUtama;

        #endregion

        #region Layout_Anchorible

        #region settingsleft

        /// <summary>
        /// AvalonDock panes kept as static references so code anywhere can show, hide or activate
        /// them.
        /// </summary>
        private static LayoutAnchorable _Jendela_Toolbox;

        private static LayoutAnchorable _Jendela_DM;

        #endregion

        #region Bawah

        /// <summary>
        /// Panes for the lower dock area and the tool views, held the same way as the left-side
        /// panes.
        /// </summary>
        private static LayoutAnchorable _Jendela_Bawah;

        private static LayoutAnchorable _Jendela_PinMap;

        private static LayoutAnchorable _Jendela_Simulasi;

        private static LayoutAnchorable _Jendela_Edit;

        private static LayoutAnchorable _Jendela_Data;

        private static LayoutAnchorable _Jendela_Variabel;

        private static LayoutAnchorable _Jendela_Register;

        private static LayoutAnchorable _Jendela_Switch;

        private static LayoutAnchorable _Jendela_Coil;

        private static LayoutAnchorable _Jendela_Sensor;

        private static LayoutAnchorable _Jendela_PWM;

        private static LayoutAnchorable _Jendela_Timer;

        private static LayoutAnchorable _Jendela_Counter;

        private static LayoutAnchorable _Jendela_Binary;

        private static LayoutAnchorable _Jendela_Integer;

        private static LayoutAnchorable _Jendela_FixPoint;

        private static LayoutAnchorable _Jendela_DataPicker;

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// System.Management search objects; both are IDisposable, so whatever fills them is
        /// responsible for disposing them.
        /// </summary>
        public static System.Management.ManagementObjectSearcher mbs;

        public static System.Management.ManagementObjectCollection mbsList;

        public static String object_id;

        public static int l;

        public static JaldeNor.Simulasi.Sim_Dasar SimDasar;

        /// <summary>
        /// Separate from the lookup in Baca_kamus, which reads Application.Current resources.
        /// </summary>
        public static ResourceDictionary kamus;

        private static Thread az;

        #region Modbus

        /// <summary>
        /// A byte, so the stored address is limited to 0 to 255 by the type.
        /// </summary>
        private static byte _modbus_slave_add;

        #endregion

        private static string _Header_Kesalahan;

        /// <summary>
        /// Two shared static menus; every place that uses one gets the same instance and the same
        /// items.
        /// </summary>
        public static ContextMenu CM_Data , CM_Instruksi;

        #region Alias

        /// <summary>
        /// Created empty with no columns, so columns must be defined before any rows are added.
        /// </summary>
        public static DataTable Alias_Switch = new DataTable();
        public static DataTable Alias_Relay = new DataTable();
        public static DataTable Alias_Binary = new DataTable();
        public static DataTable Alias_Integer = new DataTable();
        public static DataTable Alias_Long = new DataTable();

        #endregion

    }
}
