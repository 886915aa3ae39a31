/*
 * Runs the clock for the "Dasar" simulation with two UI-thread timers. One timer ticks every 30 ms
 * into Scanning. The other ticks once a second, advances SIM.waktu_simulasi, shows it and writes
 * it into SRAM. start() resets the clock to now and runs both timers, and stop() halts them. The
 * control also starts itself when SIM's IsOnlineSaja becomes true while the current simulation is
 * a Sim_Dasar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace JaldeNor.Simulasi
{
    /// <summary>
    /// Interaction logic for Sim_Dasar.xaml
    /// </summary>
    public partial class Sim_Dasar : UserControl, ISimulasi
    {
        #region Interface

        /// <summary>
        /// The setter ignores its value, so the name always reads "Dasar".
        /// </summary>
        public string Nama { get { return "Dasar"; } set { } }

        /// <summary>
        /// Dispatcher timers tick on the UI thread, which lets the handlers set txt_date and
        /// txt_waktu directly.
        /// </summary>
        public DispatcherTimer ScanningTimer = new DispatcherTimer();
        public DispatcherTimer SimulatedTimer = new DispatcherTimer();

        public Sim_Dasar()
        {
            InitializeComponent();
            ScanningTimer.Tick += Scanning;
            ScanningTimer.Interval = new TimeSpan(0, 0, 0, 0, 30); // 30 ms
            SimulatedTimer.Tick += SimulateTiming;
            SimulatedTimer.Interval = new TimeSpan(0, 0, 1);

            Project.StaticPropertyChanged += Project_berubah_property;
            SIM.StaticPropertyChanged += SIM_StaticPropertyChanged;

            SIM.waktu_simulasi = DateTime.Now;
            datepicker1.SelectedDate = DateTime.Now;


        }

        void SIM_StaticPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of IsOnlineSaja to true starts the timers, and only if SIM's current
            // simulation is a Sim_Dasar.
            if(e.PropertyName == "IsOnlineSaja")
                if (SIM.IsOnlineSaja)
                    if (SIM.Simulasi_Sekarang is Sim_Dasar)
                        start();
        }

        void SimulateTiming(object sender, EventArgs e)
        {
            // While the simulation is inactive the timer keeps ticking but the clock stays frozen.
            if (SIM.IsSimulasiAktif) 
            {
                // Each tick adds exactly one second, so 14:05:09 becomes 14:05:10.
                SIM.waktu_simulasi = SIM.waktu_simulasi.AddSeconds(1);

                txt_date.Text = SIM.waktu_simulasi.ToShortDateString();
                txt_waktu.Text = SIM.waktu_simulasi.ToLongTimeString();

                // Seven 16-bit slots at 2-byte steps from PetaMemori.DateTime: for 14:05:09,
                // second 9 goes at +0, minute 5 at +2, hour 14 at +4. Day of week and year are
                // as the board's DS3231 holds them (SIM.Perintah_RTC): Sunday 1, year of the
                // century.
                code.Tulis_SRAM_Short(PetaMemori.DateTime, (short)SIM.waktu_simulasi.Second);
                code.Tulis_SRAM_Short(PetaMemori.DateTime + 2, (short)SIM.waktu_simulasi.Minute);
                code.Tulis_SRAM_Short(PetaMemori.DateTime + 4, (short)SIM.waktu_simulasi.Hour);
                // DayOfWeek counts Sunday as 0, so adding 1 gives 1 to 7 with Saturday as 7.
                code.Tulis_SRAM_Short(PetaMemori.DateTime + 6, (short)(SIM.waktu_simulasi.DayOfWeek + 1));
                code.Tulis_SRAM_Short(PetaMemori.DateTime + 8, (short)SIM.waktu_simulasi.Day);
                code.Tulis_SRAM_Short(PetaMemori.DateTime + 10, (short)SIM.waktu_simulasi.Month);
                code.Tulis_SRAM_Short(PetaMemori.DateTime + 12, (short)(SIM.waktu_simulasi.Year % 100));
            }
        }

        public void start()
        {
            ScanningTimer.Start();
            SimulatedTimer.Start();
            // The first tick comes one interval after this reset, so the first time written is now
            // plus one second.
            SIM.waktu_simulasi = DateTime.Now;
        }
        public void stop()
        {
            // The clock value and the SRAM slots keep their last values after stopping.
            ScanningTimer.Stop();
            SimulatedTimer.Stop();
        }

        #endregion


    }
}
