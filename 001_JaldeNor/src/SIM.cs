using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace JaldeNor
{
    /// <summary>
    /// The simulation and online state: in simulation the ladder runs on the PC against the SRAM
    /// image (Project.Tabel); online the image is read from the board over Modbus RTU.
    /// </summary>
    public static class SIM
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        static void Ubah([CallerMemberName] string nama = null)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nama));
        }

        public static SerialPort SERIALPORT { get; set; } = new SerialPort();
        public static DispatcherTimer TimerBacaSRAM;
        public static DispatcherTimer TimerSimulasi;
        public static ISimulasi Simulasi_Sekarang { get; set; }
        public static DateTime waktu_simulasi { get; set; }
        public static bool Selaras_RTC { get; set; }
        public static bool HMI_request;
        public static byte[] HMI_Modbus;
        static bool initial_sudah;

        public static void Inisial_simulasi()
        {
            TimerBacaSRAM = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
            TimerBacaSRAM.Tick += TimerBacaSRAM_Tick;
            TimerSimulasi = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(10) };
            TimerSimulasi.Tick += (s, e) => Scan();
        }

        private static bool _IsSimulasiAktif;
        public static bool IsSimulasiAktif
        {
            get { return _IsSimulasiAktif; }
            set { if (_IsSimulasiAktif != value) { _IsSimulasiAktif = value; Atur(); Ubah(); } }
        }

        /// <summary>
        /// A run (simulation or online) goes only while this is on; switching it off stops both.
        /// </summary>
        private static bool _IsOnline;
        public static bool IsOnline
        {
            get { return _IsOnline; }
            set { if (_IsOnline != value) { _IsOnline = value; Atur(); Ubah(); } }
        }

        private static bool _IsOnlineSaja;
        public static bool IsOnlineSaja
        {
            get { return _IsOnlineSaja; }
            set { if (_IsOnlineSaja != value) { _IsOnlineSaja = value; Atur(); Ubah(); } }
        }

        static void Atur()
        {
            bool simulasi = IsOnline && IsSimulasiAktif;
            bool online = IsOnline && IsOnlineSaja;
            if (simulasi && !TimerSimulasi.IsEnabled)
            {
                Project.cek_kesalahan();
                initial_sudah = false;
                Simulasi_Sekarang?.start();
                TimerSimulasi.Start();
            }
            else if (!simulasi) TimerSimulasi.Stop();
            if (online && !TimerBacaSRAM.IsEnabled) Mulai_online();
            else if (!online && TimerBacaSRAM.IsEnabled) Henti_online();
            if (!simulasi && !online) Simulasi_Sekarang?.stop();
            foreach (Diagram_Tangga d in Project.Semua_Diagram()) d.Tampilkan_online(simulasi || online);
        }

        /// <summary>
        /// One scan of the ladder on the PC: Initial once after the start, then Main; then the
        /// instructions show the new values.
        /// </summary>
        public static void Scan()
        {
            if (!initial_sudah)
            {
                initial_sudah = true;
                Project.Initial_Diagram?.Simulate();
            }
            Project.Main_Diagram?.Simulate();
            foreach (Diagram_Tangga d in Project.Semua_Diagram()) d.Perbarui();
        }

        static void Mulai_online()
        {
            throw new NotImplementedException("Simulation and online mode");
        }

        static void Henti_online()
        {
            TimerBacaSRAM.Stop();
        }

        static void TimerBacaSRAM_Tick(object sender, EventArgs e)
        {
            throw new NotImplementedException("Simulation and online mode");
        }

        /// <summary>
        /// Modbus RTU CRC-16 (polynomial 0xA001, start 0xFFFF); the low byte goes out first.
        /// </summary>
        public static ushort ComputeCrc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        static byte[] Bingkai(params byte[] isi)
        {
            byte[] f = new byte[isi.Length + 2];
            isi.CopyTo(f, 0);
            ushort crc = ComputeCrc(isi);
            f[isi.Length] = (byte)crc;
            f[isi.Length + 1] = (byte)(crc >> 8);
            return f;
        }

        /// <summary>
        /// A request frame: slave, function, address high/low, count high/low, CRC.
        /// </summary>
        public static byte[] Perintah_modbus_data(byte slave, int fungsi, int alamatH, int alamatL, int jumlahH, int jumlahL)
        {
            return Bingkai(slave, (byte)fungsi, (byte)alamatH, (byte)alamatL, (byte)jumlahH, (byte)jumlahL);
        }

        /// <summary>
        /// The request for the project stored on the board (function 120).
        /// </summary>
        public static byte[] Perintah_modbus_alamat(int fungsi, byte slave)
        {
            return Bingkai(slave, (byte)fungsi, 0, 0, 0, 0);
        }
    }
}
