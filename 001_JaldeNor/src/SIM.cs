using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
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
            // The ribbon sets IsSimulasiAktif first: from Online to Simulasi the link stops there,
            // before IsOnlineSaja goes off.
            bool simulasi = IsOnline && IsSimulasiAktif;
            bool online = IsOnline && IsOnlineSaja && !IsSimulasiAktif;
            if (simulasi && !TimerSimulasi.IsEnabled)
            {
                // As Test and Upload do, errors stop the start and show the error list; the mode
                // goes back to Design once the ribbon's click is done.
                if (Project.cek_kesalahan())
                {
                    Project.Header_Kesalahan = Project.Baca_kamus("Terdapat") + " (" + Project.Daftar_Kesalahan.Count + ") " + Project.Baca_kamus("kesalahan");
                    Project.WinUtama.fl_kesalahan.IsPinned = true;
                    Project.WinUtama.fl_kesalahan.IsOpen = true;
                    Project.WinUtama.Dispatcher.BeginInvoke(new Action(() => Project.WinUtama.Tombol_Design.IsChecked = true));
                    return;
                }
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

        /// <summary>
        /// Opens the port as Project.Baca_hardware_kode does (8N1 are the SerialPort defaults) and
        /// starts polling; the operands are resolved first, for the instructions' live values.
        /// </summary>
        static void Mulai_online()
        {
            Project.cek_kesalahan();
            try
            {
                SERIALPORT.PortName = Project.COMPort_String;
                SERIALPORT.BaudRate = Project.Baudrate;
                SERIALPORT.Open();
            }
            catch (Exception)
            {
                MessageBox.Show(Project.Baca_kamus("COMPORTtidakterdeteksi"), Project.Baca_kamus("Permasalahan_koneksi"));
                return;
            }
            TimerBacaSRAM.Start();
        }

        static void Henti_online()
        {
            TimerBacaSRAM.Stop();
            SERIALPORT.Close();
        }

        static bool sibuk;

        /// <summary>
        /// One exchange at a time (see Rutin_AVR.Modbus.cs): a write from the panel, else the
        /// clock, else the image, after which the instructions show the new values. A closed or
        /// lost port only ends this tick's exchange.
        /// </summary>
        static async void TimerBacaSRAM_Tick(object sender, EventArgs e)
        {
            if (sibuk) return;
            sibuk = true;
            try
            {
                if (HMI_request)
                {
                    HMI_request = false;
                    await Tanya(HMI_Modbus, 8);
                }
                else if (Selaras_RTC)
                {
                    Selaras_RTC = false;
                    foreach (byte[] p in Perintah_RTC(Project.modbus_slave_add, DateTime.Now)) await Tanya(p, 8);
                }
                else
                {
                    await Project.Baca_SRAM_Async();
                    foreach (Diagram_Tangga d in Project.Semua_Diagram()) d.Perbarui();
                }
            }
            catch (Exception) { }
            finally { sibuk = false; }
        }

        /// <summary>
        /// Sends a request on SERIALPORT and waits for jumlah bytes of reply (see Terima).
        /// </summary>
        public static Task<byte[]> Tanya(byte[] perintah, int jumlah)
        {
            SERIALPORT.DiscardInBuffer();
            SERIALPORT.Write(perintah, 0, perintah.Length);
            return Terima(jumlah);
        }

        /// <summary>
        /// Waits until jumlah bytes have come or a second has passed, and returns what came.
        /// </summary>
        public static async Task<byte[]> Terima(int jumlah)
        {
            int akhir = Environment.TickCount + 1000;
            while (SERIALPORT.BytesToRead < jumlah && Environment.TickCount < akhir) await Task.Delay(5);
            byte[] b = new byte[Math.Min(jumlah, SERIALPORT.BytesToRead)];
            SERIALPORT.Read(b, 0, b.Length);
            return b;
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
        /// The function that streams the board's SRAM (Rutin_AVR.Modbus.cs).
        /// </summary>
        public const byte Baca_SRAM = 121;

        /// <summary>
        /// True when a reply to function 121 from page halaman came whole: slave, 121, start high,
        /// start low, n, then n blocks of 64 bytes.
        /// </summary>
        public static bool Paket_SRAM_utuh(byte[] b, byte slave, int halaman)
        {
            return b.Length >= 5 && b[0] == slave && b[1] == Baca_SRAM && b[2] == halaman && b[3] == 0 && b.Length == 5 + 64 * b[4];
        }

        /// <summary>
        /// The two requests that set the board's clock (functions 122 and 123, BCD): second,
        /// minute, hour, day of week (Sunday 1), then date, month and year of the century.
        /// </summary>
        public static byte[][] Perintah_RTC(byte slave, DateTime t)
        {
            Func<int, int> bcd = n => n / 10 << 4 | n % 10;
            return new[]
            {
                Perintah_modbus_data(slave, 122, bcd(t.Second), bcd(t.Minute), bcd(t.Hour), (int)t.DayOfWeek + 1),
                Perintah_modbus_data(slave, 123, bcd(t.Day), bcd(t.Month), bcd(t.Year % 100), 0)
            };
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
