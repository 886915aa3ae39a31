using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Text;
using Microsoft.Win32;

namespace JaldeNor
{
    /// <summary>
    /// The project text compressed (deflate over UTF-8), in a .plc file or in the bytes stored on
    /// the board.
    /// </summary>
    public static class Zip
    {
        public static byte[] CompressStringToByte(string teks)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress))
                {
                    byte[] b = Encoding.UTF8.GetBytes(teks);
                    ds.Write(b, 0, b.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Bytes after the end of the compressed stream (the board's CRC and padding) are ignored.
        /// </summary>
        public static string DecompressFromByte(byte[] data)
        {
            using (DeflateStream ds = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            using (StreamReader r = new StreamReader(ds, Encoding.UTF8))
                return r.ReadToEnd();
        }

        public static void CompressStringToFile(string file, string teks)
        {
            File.WriteAllBytes(file, CompressStringToByte(teks));
        }

        public static string DecompressFromFile(string file)
        {
            return DecompressFromByte(File.ReadAllBytes(file));
        }
    }

    /// <summary>
    /// The recently opened project files, newest first, kept in the registry between runs. A new
    /// instance reads the list again.
    /// </summary>
    public class RecentFileList : List<string>
    {
        protected virtual string Kunci { get { return @"Software\Obvovia\JaldeNor\Recent"; } }
        const int Maksimum = 10;

        public RecentFileList()
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(Kunci))
                if (k?.GetValue("Files") is string[] daftar) AddRange(daftar);
        }

        public void InsertFile(string file)
        {
            Remove(file);
            Insert(0, file);
            if (Count > Maksimum) RemoveRange(Maksimum, Count - Maksimum);
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Kunci))
                k.SetValue("Files", ToArray(), RegistryValueKind.MultiString);
        }
    }

    public class RecentFileList_HMI : RecentFileList
    {
        protected override string Kunci { get { return @"Software\Obvovia\JaldeNor\Recent_HMI"; } }
    }

    /// <summary>
    /// One bit variable (S.n, R.n or B.n) with its comment and whether a rung uses it.
    /// </summary>
    public class PLCvar : INotifyPropertyChanged
    {
        public string Fullsource { get; set; }

        private string _Keterangan = string.Empty;
        public string Keterangan { get { return _Keterangan; } set { _Keterangan = value; Ubah("Keterangan"); } }

        private bool _IsTerpakai;
        public bool IsTerpakai { get { return _IsTerpakai; } set { _IsTerpakai = value; Ubah("IsTerpakai"); } }

        void Ubah(string nama) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nama)); }
        public event PropertyChangedEventHandler PropertyChanged;
    }

    public static class Variabel
    {
        public static ObservableCollection<PLCvar> Koleksi_Switch = Buat("S", 128);
        public static ObservableCollection<PLCvar> Koleksi_Relay = Buat("R", 128);
        public static ObservableCollection<PLCvar> Koleksi_Binary = Buat("B", 256);

        static ObservableCollection<PLCvar> Buat(string awalan, int jumlah)
        {
            ObservableCollection<PLCvar> k = new ObservableCollection<PLCvar>();
            for (int i = 1; i <= jumlah; i++) k.Add(new PLCvar { Fullsource = awalan + "." + i });
            return k;
        }

        public static void reset_variabel_terpakai()
        {
            foreach (var k in new[] { Koleksi_Switch, Koleksi_Relay, Koleksi_Binary })
                foreach (PLCvar v in k) v.IsTerpakai = false;
        }

        /// <summary>
        /// Tells the variable list that the used flags changed.
        /// </summary>
        public static void refresh_variabel()
        {
            Berubah?.Invoke(null, EventArgs.Empty);
        }

        public static event EventHandler Berubah;
    }
}

namespace PusatData
{
    /// <summary>
    /// The PC's image of the board's SRAM: one row per address, the byte in column 3.
    /// </summary>
    public class DataCenter
    {
        public DataTable SRAM_Arduino = new DataTable("SRAM");

        public DataCenter(int ukuran)
        {
            SRAM_Arduino.Columns.Add("Alamat", typeof(int));
            SRAM_Arduino.Columns.Add("Hex", typeof(string));
            SRAM_Arduino.Columns.Add("Nama", typeof(string));
            SRAM_Arduino.Columns.Add("Nilai", typeof(byte));
            for (int i = 0; i < ukuran; i++) SRAM_Arduino.Rows.Add(i, i.ToString("X4"), string.Empty, (byte)0);
        }
    }
}
