using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JaldeNor
{
    /// <summary>
    /// What every instruction in a rung has (HSCFREQ shows one).
    /// </summary>
    public interface Ikomponen : INotifyPropertyChanged
    {
        bool Lewat { get; set; }
        bool IsMarked { get; set; }
        string Keterangan { get; set; }
        bool Tampilkan_keterangan { get; set; }
        bool Is_Online { get; set; }
        bool Val { get; set; }
        double Tinggi { get; set; }
        Thickness Sumber_Margin { get; set; }
        Ikomponen Komponen_Sesudah { get; set; }
        string Jenis { get; set; }
        bool IsSelected { get; set; }
        bool Bit_Input { get; set; }
        bool Bit_Output { get; set; }
        Tangga TanggaOrtu { get; set; }
        bool IsEdit { get; set; }
        TitikKesalahan CekKesalahan();
        bool Simulate(ref bool signal);
        bool update(ref bool signal);
        bool Get_Orientation();
        double Get_Lebar();
        double Get_Tinggi();
        ObservableCollection<Ikomponen> cari_posisi(Ikomponen xObject);
        string ToDataString();
        void Remove_binding();
        void LoadData(string input_string);
        int get_index();
        Grid CopyUI();
        bool buka_setting();
        void tutup_setting();
        bool buka_setting_ket();
    }

    /// <summary>
    /// An instruction that keeps an edge or state bit in the PinState area.
    /// </summary>
    public interface IOneState
    {
        int Alamat_pinstate_pada_SRAM { get; set; }
        byte bit_posisi_pinstate { get; set; }
    }

    /// <summary>
    /// A contact or coil on one bit variable.
    /// </summary>
    public interface IBit
    {
        string Source { get; }
        void Ubah_Property_tanpa_undo(string xSource, string xKeterangan, bool xTampilkan_keterangan);
    }

    public interface ITimer
    {
        int No_Timer { get; }
    }

    public interface ICommand_Undo_Redo
    {
        void Execute();
        void UnExecute();
    }

    public interface ISimulasi
    {
        string Nama { get; set; }
        void start();
        void stop();
    }

    /// <summary>
    /// Baud-rate index of the Modbus master instructions (operand E of MF4, D of MF5).
    /// </summary>
    public enum MF4_rMode { rMode_9600, rMode_14400, rMode_19200, rMode_38400, rMode_57600, rMode_115200 }
    public enum MF5_rMode { rMode_9600, rMode_14400, rMode_19200, rMode_38400, rMode_57600, rMode_115200 }

    public static class AVR_NEW
    {
        public const string CrLF = code.CrLF;
    }

    /// <summary>
    /// Delimiters of the text form: an instruction [JENIS=A;B;...;Keterangan], the paths of a branch
    /// split by '%', a diagram's title, size and rungs split by '$'. None of them is one of Project's
    /// delimiters or the '.' inside operands.
    /// </summary>
    public static class Karakter
    {
        public const char komp_open = '[';
        public const char komp_close = ']';
        public const char komp_splitter = '=';
        public const char prop_splitter = ';';
        public const char jalur_splitter = '%';
        public const char diagram_splitter = '$';
    }

    public static class Perpanjangan
    {
        public static bool CheckPropertyChanged<T>(T oldValue, ref T newValue)
        {
            return !Equals(oldValue, newValue);
        }
    }

    public static class Warna
    {
        public static System.Windows.Media.Brush Putih = System.Windows.Media.Brushes.White;
        public static System.Windows.Media.Brush Kuning = System.Windows.Media.Brushes.Yellow;
        public static System.Windows.Media.Brush Orange = System.Windows.Media.Brushes.Orange;
    }

    public class TitikKesalahan : INotifyPropertyChanged
    {
        public string Kode { get; set; }

        private string _Keterangan;
        public string Keterangan { get { return _Keterangan; } set { _Keterangan = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Keterangan")); } }

        public object Object_Kesalahan { get; set; }

        private bool _miring;
        public bool miring { get { return _miring; } set { _miring = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("miring")); } }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public static class UtamaViewModel
    {
        public static bool IsOnline { get; set; }
    }
}

namespace JaldeNor.Uploader.AVR
{
    /// <summary>
    /// Upload goes through AVR_CODE.upload (avrdude); the main window only keeps a field of this.
    /// </summary>
    public class ArduinoUploader { }
}

namespace OTSMVVM
{
    public class RelayCommand : ICommand
    {
        private readonly Action jalankan;
        private readonly Func<bool> bisa;

        public RelayCommand(Action jalankan, Func<bool> bisa)
        {
            this.jalankan = jalankan;
            this.bisa = bisa;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) { return bisa(); }

        public void Execute(object parameter) { jalankan(); }
    }
}
