/*
 * Links a panel of 128 switch (cs), 128 relay (cr) and 128 binary (cb) checkboxes, two analog
 * sliders and an integer-entry box to a byte-addressed memory, in one of two modes picked by SIM
 * flags. While simulating, Scanning packs every eight switch checkboxes into one byte and writes
 * the 16 bytes from PetaMemori.Switch, then repaints the relay and binary checkboxes from
 * Tabel.SRAM_Arduino. In online-only mode the same scan repaints switches, relays, binaries and
 * the first analog slider from that table instead. User edits go straight into memory through
 * code.Tulis_SRAM_* while simulating. When online they become 8-byte Modbus RTU write frames,
 * which are left in SIM.HMI_Modbus with SIM.HMI_request raised.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using static JaldeNor.Project;
using JaldeNor.Simulasi;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace JaldeNor.Simulasi
{
    public partial class Sim_Dasar : UserControl
    {
        /// <summary>
        /// Event handler that syncs the whole panel with memory in one pass. Which direction each
        /// checkbox group moves depends on the mode flag, and nothing happens when neither flag is
        /// set.
        /// </summary>
        void Scanning(object sender, EventArgs e)
        {
            // Simulation is tested first, so if both flags are true the online branch never runs.
            if (SIM.IsSimulasiAktif)
            {
                // Group k of eight switch checkboxes goes to PetaMemori.Switch + (k - 1). So cs1
                // is bit 0 of the first byte and cs128 is bit 7 of the sixteenth.
                code.Tulis_SRAM_Byte(PetaMemori.Switch, baca_input(cs1, cs2, cs3, cs4, cs5, cs6, cs7, cs8));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 1, baca_input(cs9, cs10, cs11, cs12, cs13, cs14, cs15, cs16));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 2, baca_input(cs17, cs18, cs19, cs20, cs21, cs22, cs23, cs24));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 3, baca_input(cs25, cs26, cs27, cs28, cs29, cs30, cs31, cs32));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 4, baca_input(cs33, cs34, cs35, cs36, cs37, cs38, cs39, cs40));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 5, baca_input(cs41, cs42, cs43, cs44, cs45, cs46, cs47, cs48));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 6, baca_input(cs49, cs50, cs51, cs52, cs53, cs54, cs55, cs56));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 7, baca_input(cs57, cs58, cs59, cs60, cs61, cs62, cs63, cs64));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 8, baca_input(cs65, cs66, cs67, cs68, cs69, cs70, cs71, cs72));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 9, baca_input(cs73, cs74, cs75, cs76, cs77, cs78, cs79, cs80));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 10, baca_input(cs81, cs82, cs83, cs84, cs85, cs86, cs87, cs88));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 11, baca_input(cs89, cs90, cs91, cs92, cs93, cs94, cs95, cs96));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 12, baca_input(cs97, cs98, cs99, cs100, cs101, cs102, cs103, cs104));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 13, baca_input(cs105, cs106, cs107, cs108, cs109, cs110, cs111, cs112));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 14, baca_input(cs113, cs114, cs115, cs116, cs117, cs118, cs119, cs120));
                code.Tulis_SRAM_Byte(PetaMemori.Switch + 15, baca_input(cs121, cs122, cs123, cs124, cs125, cs126, cs127, cs128));

                // The slot argument is 1-based: slot 1 reads row PetaMemori.Relay, and slot 16
                // reads row PetaMemori.Relay + 15.
                tulis_output(cr1, cr2, cr3, cr4, cr5, cr6, cr7, cr8, 1);
                tulis_output(cr9, cr10, cr11, cr12, cr13, cr14, cr15, cr16, 2);
                tulis_output(cr17, cr18, cr19, cr20, cr21, cr22, cr23, cr24, 3);
                tulis_output(cr25, cr26, cr27, cr28, cr29, cr30, cr31, cr32, 4);
                tulis_output(cr33, cr34, cr35, cr36, cr37, cr38, cr39, cr40, 5);
                tulis_output(cr41, cr42, cr43, cr44, cr45, cr46, cr47, cr48, 6);
                tulis_output(cr49, cr50, cr51, cr52, cr53, cr54, cr55, cr56, 7);
                tulis_output(cr57, cr58, cr59, cr60, cr61, cr62, cr63, cr64, 8);
                tulis_output(cr65, cr66, cr67, cr68, cr69, cr70, cr71, cr72, 9);
                tulis_output(cr73, cr74, cr75, cr76, cr77, cr78, cr79, cr80, 10);
                tulis_output(cr81, cr82, cr83, cr84, cr85, cr86, cr87, cr88, 11);
                tulis_output(cr89, cr90, cr91, cr92, cr93, cr94, cr95, cr96, 12);
                tulis_output(cr97, cr98, cr99, cr100, cr101, cr102, cr103, cr104, 13);
                tulis_output(cr105, cr106, cr107, cr108, cr109, cr110, cr111, cr112, 14);
                tulis_output(cr113, cr114, cr115, cr116, cr117, cr118, cr119, cr120, 15);
                tulis_output(cr121, cr122, cr123, cr124, cr125, cr126, cr127, cr128, 16);

                // Binary checkboxes are also repainted from memory on every scan. A local toggle
                // only stays if it has reached memory before the next scan.
                tulis_binary(cb1, cb2, cb3, cb4, cb5, cb6, cb7, cb8, 1);
                tulis_binary(cb9, cb10, cb11, cb12, cb13, cb14, cb15, cb16, 2);
                tulis_binary(cb17, cb18, cb19, cb20, cb21, cb22, cb23, cb24, 3);
                tulis_binary(cb25, cb26, cb27, cb28, cb29, cb30, cb31, cb32, 4);
                tulis_binary(cb33, cb34, cb35, cb36, cb37, cb38, cb39, cb40, 5);
                tulis_binary(cb41, cb42, cb43, cb44, cb45, cb46, cb47, cb48, 6);
                tulis_binary(cb49, cb50, cb51, cb52, cb53, cb54, cb55, cb56, 7);
                tulis_binary(cb57, cb58, cb59, cb60, cb61, cb62, cb63, cb64, 8);
                tulis_binary(cb65, cb66, cb67, cb68, cb69, cb70, cb71, cb72, 9);
                tulis_binary(cb73, cb74, cb75, cb76, cb77, cb78, cb79, cb80, 10);
                tulis_binary(cb81, cb82, cb83, cb84, cb85, cb86, cb87, cb88, 11);
                tulis_binary(cb89, cb90, cb91, cb92, cb93, cb94, cb95, cb96, 12);
                tulis_binary(cb97, cb98, cb99, cb100, cb101, cb102, cb103, cb104, 13);
                tulis_binary(cb105, cb106, cb107, cb108, cb109, cb110, cb111, cb112, 14);
                tulis_binary(cb113, cb114, cb115, cb116, cb117, cb118, cb119, cb120, 15);
                tulis_binary(cb121, cb122, cb123, cb124, cb125, cb126, cb127, cb128, 16);
            }
            else if (SIM.IsOnlineSaja)
            {
                // In online mode the switches flow the other way: memory drives the checkboxes, so
                // clicks on switch boxes are overwritten at the next scan.
                tulis_input(cs1, cs2, cs3, cs4, cs5, cs6, cs7, cs8, 1);
                tulis_input(cs9, cs10, cs11, cs12, cs13, cs14, cs15, cs16, 2);
                tulis_input(cs17, cs18, cs19, cs20, cs21, cs22, cs23, cs24, 3);
                tulis_input(cs25, cs26, cs27, cs28, cs29, cs30, cs31, cs32, 4);
                tulis_input(cs33, cs34, cs35, cs36, cs37, cs38, cs39, cs40, 5);
                tulis_input(cs41, cs42, cs43, cs44, cs45, cs46, cs47, cs48, 6);
                tulis_input(cs49, cs50, cs51, cs52, cs53, cs54, cs55, cs56, 7);
                tulis_input(cs57, cs58, cs59, cs60, cs61, cs62, cs63, cs64, 8);
                tulis_input(cs65, cs66, cs67, cs68, cs69, cs70, cs71, cs72, 9);
                tulis_input(cs73, cs74, cs75, cs76, cs77, cs78, cs79, cs80, 10);
                tulis_input(cs81, cs82, cs83, cs84, cs85, cs86, cs87, cs88, 11);
                tulis_input(cs89, cs90, cs91, cs92, cs93, cs94, cs95, cs96, 12);
                tulis_input(cs97, cs98, cs99, cs100, cs101, cs102, cs103, cs104, 13);
                tulis_input(cs105, cs106, cs107, cs108, cs109, cs110, cs111, cs112, 14);
                tulis_input(cs113, cs114, cs115, cs116, cs117, cs118, cs119, cs120, 15);
                tulis_input(cs121, cs122, cs123, cs124, cs125, cs126, cs127, cs128, 16);

                tulis_output(cr1, cr2, cr3, cr4, cr5, cr6, cr7, cr8, 1);
                tulis_output(cr9, cr10, cr11, cr12, cr13, cr14, cr15, cr16, 2);
                tulis_output(cr17, cr18, cr19, cr20, cr21, cr22, cr23, cr24, 3);
                tulis_output(cr25, cr26, cr27, cr28, cr29, cr30, cr31, cr32, 4);
                tulis_output(cr33, cr34, cr35, cr36, cr37, cr38, cr39, cr40, 5);
                tulis_output(cr41, cr42, cr43, cr44, cr45, cr46, cr47, cr48, 6);
                tulis_output(cr49, cr50, cr51, cr52, cr53, cr54, cr55, cr56, 7);
                tulis_output(cr57, cr58, cr59, cr60, cr61, cr62, cr63, cr64, 8);
                tulis_output(cr65, cr66, cr67, cr68, cr69, cr70, cr71, cr72, 9);
                tulis_output(cr73, cr74, cr75, cr76, cr77, cr78, cr79, cr80, 10);
                tulis_output(cr81, cr82, cr83, cr84, cr85, cr86, cr87, cr88, 11);
                tulis_output(cr89, cr90, cr91, cr92, cr93, cr94, cr95, cr96, 12);
                tulis_output(cr97, cr98, cr99, cr100, cr101, cr102, cr103, cr104, 13);
                tulis_output(cr105, cr106, cr107, cr108, cr109, cr110, cr111, cr112, 14);
                tulis_output(cr113, cr114, cr115, cr116, cr117, cr118, cr119, cr120, 15);
                tulis_output(cr121, cr122, cr123, cr124, cr125, cr126, cr127, cr128, 16);

                tulis_binary(cb1, cb2, cb3, cb4, cb5, cb6, cb7, cb8, 1);
                tulis_binary(cb9, cb10, cb11, cb12, cb13, cb14, cb15, cb16, 2);
                tulis_binary(cb17, cb18, cb19, cb20, cb21, cb22, cb23, cb24, 3);
                tulis_binary(cb25, cb26, cb27, cb28, cb29, cb30, cb31, cb32, 4);
                tulis_binary(cb33, cb34, cb35, cb36, cb37, cb38, cb39, cb40, 5);
                tulis_binary(cb41, cb42, cb43, cb44, cb45, cb46, cb47, cb48, 6);
                tulis_binary(cb49, cb50, cb51, cb52, cb53, cb54, cb55, cb56, 7);
                tulis_binary(cb57, cb58, cb59, cb60, cb61, cb62, cb63, cb64, 8);
                tulis_binary(cb65, cb66, cb67, cb68, cb69, cb70, cb71, cb72, 9);
                tulis_binary(cb73, cb74, cb75, cb76, cb77, cb78, cb79, cb80, 10);
                tulis_binary(cb81, cb82, cb83, cb84, cb85, cb86, cb87, cb88, 11);
                tulis_binary(cb89, cb90, cb91, cb92, cb93, cb94, cb95, cb96, 12);
                tulis_binary(cb97, cb98, cb99, cb100, cb101, cb102, cb103, cb104, 13);
                tulis_binary(cb105, cb106, cb107, cb108, cb109, cb110, cb111, cb112, 14);
                tulis_binary(cb113, cb114, cb115, cb116, cb117, cb118, cb119, cb120, 15);
                tulis_binary(cb121, cb122, cb123, cb124, cb125, cb126, cb127, cb128, 16);
                // Setting the slider's Value raises slide_05_ValueChanged, which updates the
                // voltage text. It does not write back, because the simulation flag is false in
                // this branch.
                tulis_analog();
            }
        }

        /// <summary>
        /// Packs eight checkboxes into one byte, with c1 as the least significant bit. For example,
        /// only c1 and c3 checked gives 0x01 | 0x04 = 0x05, and all eight checked gives 0xFF.
        /// </summary>
        private byte baca_input(CheckBox c1, CheckBox c2, CheckBox c3, CheckBox c4, CheckBox c5, CheckBox c6, CheckBox c7, CheckBox c8)
        {
            byte a = 0;
            // Comparing with true means an unchecked box and an indeterminate (null) box both
            // leave the bit at 0.
            if (c1.IsChecked == true)
                a |= 0x01;

            if (c2.IsChecked == true)
                a |= 0x02;

            if (c3.IsChecked == true)
                a |= 0x04;

            if (c4.IsChecked == true)
                a |= 0x08;

            if (c5.IsChecked == true)
                a |= 0x10;

            if (c6.IsChecked == true)
                a |= 0x20;

            if (c7.IsChecked == true)
                a |= 0x40;

            if (c8.IsChecked == true)
                a |= 0x80;
            return a;
        }
        /// <summary>
        /// Reverse of baca_input for the switch area. It reads column 3 of table row
        /// PetaMemori.Switch + slot - 1 and passes bit positions 0 to 7 to c1 through c8, the same
        /// order baca_input packs them. The (byte) cast on the cell is an unboxing, so the cell
        /// must hold a boxed byte.
        /// </summary>
        void tulis_input(CheckBox c1, CheckBox c2, CheckBox c3, CheckBox c4, CheckBox c5, CheckBox c6, CheckBox c7, CheckBox c8, int slot)
        {
            byte a = (byte)Tabel.SRAM_Arduino.Rows[(PetaMemori.Switch + slot - 1)][3];
            c1.IsChecked = Project.baca_bit(a, 0);
            c2.IsChecked = Project.baca_bit(a, 1);
            c3.IsChecked = Project.baca_bit(a, 2);
            c4.IsChecked = Project.baca_bit(a, 3);
            c5.IsChecked = Project.baca_bit(a, 4);
            c6.IsChecked = Project.baca_bit(a, 5);
            c7.IsChecked = Project.baca_bit(a, 6);
            c8.IsChecked = Project.baca_bit(a, 7);
        }
        /// <summary>
        /// Same unpacking as tulis_input, but for the rows starting at PetaMemori.Relay. Slot 1
        /// maps to cr1 to cr8.
        /// </summary>
        void tulis_output(CheckBox c1, CheckBox c2, CheckBox c3, CheckBox c4, CheckBox c5, CheckBox c6, CheckBox c7, CheckBox c8, int slot)
        {
            byte a = (byte)Tabel.SRAM_Arduino.Rows[(PetaMemori.Relay + slot - 1)][3];
            c1.IsChecked = Project.baca_bit(a, 0);
            c2.IsChecked = Project.baca_bit(a, 1);
            c3.IsChecked = Project.baca_bit(a, 2);
            c4.IsChecked = Project.baca_bit(a, 3);
            c5.IsChecked = Project.baca_bit(a, 4);
            c6.IsChecked = Project.baca_bit(a, 5);
            c7.IsChecked = Project.baca_bit(a, 6);
            c8.IsChecked = Project.baca_bit(a, 7);
        } void tulis_binary(CheckBox c1, CheckBox c2, CheckBox c3, CheckBox c4, CheckBox c5, CheckBox c6, CheckBox c7, CheckBox c8, int slot)
        {
            // Same unpacking for the rows starting at PetaMemori.Binary, feeding the cb
            // checkboxes.
            byte a = (byte)Tabel.SRAM_Arduino.Rows[(PetaMemori.Binary + slot - 1)][3];
            c1.IsChecked = Project.baca_bit(a, 0);
            c2.IsChecked = Project.baca_bit(a, 1);
            c3.IsChecked = Project.baca_bit(a, 2);
            c4.IsChecked = Project.baca_bit(a, 3);
            c5.IsChecked = Project.baca_bit(a, 4);
            c6.IsChecked = Project.baca_bit(a, 5);
            c7.IsChecked = Project.baca_bit(a, 6);
            c8.IsChecked = Project.baca_bit(a, 7);
        }
        void tulis_analog()
        {
            // Reads the 16-bit value at PetaMemori.Analog, the same address slide_05_ValueChanged
            // writes while simulating.
            slide_05.Value = code.baca_SRAM_short(PetaMemori.Analog);
        }

        /// <summary>
        /// Memory is written only while simulating, where the slider is the source of the value.
        /// The label updates in both modes.
        /// </summary>
        private void slide_05_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (SIM.IsSimulasiAktif)
            {
                code.Tulis_SRAM_Short(PetaMemori.Analog, (short)e.NewValue);
            }

            // The value is multiplied by 4.88 and truncated to an integer. For example, 100 shows
            // "488 mV" and 1023 shows "4992 mV".
            txt_voltage.Text = ((int)(e.NewValue * 4.88)).ToString() + " mV";
        }

        /// <summary>
        /// The slider value is truncated to an int, and the timer interval becomes 1000 / b
        /// milliseconds using integer division.
        /// </summary>
        private void slider_time_speed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int b = (int)e.NewValue;
            if (b == 1)
            {
                SimulatedTimer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            }
            else
            {
                // For example, b = 4 gives 250 ms and b = 3 gives 333 ms, because the remainder is
                // dropped.
                SimulatedTimer.Interval = new TimeSpan(0, 0, 0, 0, 1000/b);
            }
        }

        /// <summary>
        /// Second analog input. Its short sits at PetaMemori.Analog + 2, right after the first
        /// slider's two bytes. Scanning never repaints this slider, so in online mode it only
        /// changes its own label.
        /// </summary>
        private void arus_berubah(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (SIM.IsSimulasiAktif)
            {
                code.Tulis_SRAM_Short(PetaMemori.Analog+2, (short)e.NewValue);
            }
            txt_arus.Text = ((int)(e.NewValue * 4.88)).ToString() + " mV";
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            update_sim();
        }

        public void update_sim()
        {

        }

        private void Project_berubah_property(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            int a=0, b=0, c=0;
            // Only a value that fails to parse shows a message. Hours, minutes or seconds out of
            // range (negative ones too) are ignored without a message, and the simulated time
            // stays unchanged.
            if (int.TryParse(txtjam.Text, out a) && int.TryParse(txtmenit.Text, out b) && int.TryParse(txtdetik.Text, out c))
            {
                // These re-parse the same texts that TryParse already accepted, so they equal b
                // and c and the hour value. Only hours 0–23, minutes 0–59 and seconds 0–59 pass.
                if (a >= 0 && b >= 0 && c >= 0 && int.Parse(txtjam.Text) < 24 && int.Parse(txtmenit.Text) < 60 && int.Parse(txtdetik.Text) < 60)
                {
                    // Year, month and day come from datepicker1, so a date must be selected there.
                    // The time of day comes from the three text boxes.
                    SIM.waktu_simulasi = new DateTime(datepicker1.SelectedDate.Value.Year, datepicker1.SelectedDate.Value.Month, datepicker1.SelectedDate.Value.Day,
                        int.Parse(txtjam.Text), int.Parse(txtmenit.Text), int.Parse(txtdetik.Text));
                }
            }
            else
            {
                MessageBox.Show(Project.Baca_kamus("Data_tidak_valid"));
            }
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU frame with function 5 (write single coil) into MBQuery,
        /// replacing whatever array the caller passed. data copies the first six bytes so the CRC
        /// can be computed over them alone.
        /// </summary>
        public void BikinQuery_ControlBit(int slave, ref byte[] MBQuery, byte urutan, bool nilai)
        {
            byte[] data = new byte[6];
            MBQuery = new byte[8];
            // The slave given (Project.modbus_slave_add), as the register frame does.
            data[0] =  (byte)slave;
            MBQuery[0] =  (byte)slave;
            data[1] = 5;
            MBQuery[1] = 5;
            // The coil address is the index plus 127, sent high byte first. For example, urutan 1
            // gives 128 (0x00, 0x80), and urutan 200 gives 327 (0x01, 0x47).
            int alamat_coil = urutan + 127;
            byte byteH = (byte)(alamat_coil >> 8);
            byte byteL = (byte)(alamat_coil & 0xFF);
            data[2] = byteH;
            data[3] = byteL;
            MBQuery[2] = byteH;
            MBQuery[3] = byteL;
            // Modbus encodes coil on as 0xFF00 and off as 0x0000.
            if (nilai == true)
            {
                data[4] = 255;
                data[5] = 0;
                MBQuery[4] = 255;
                MBQuery[5] = 0;
            }
            else
            {
                data[4] = 0;
                data[5] = 0;
                MBQuery[4] = 0;
                MBQuery[5] = 0;
            }
            // The CRC from SIM.ComputeCrc over the six payload bytes is appended low byte first,
            // then high byte, as Modbus RTU orders it.
            ushort crc = SIM.ComputeCrc(data);
            byte crch = (byte)(crc >> 8);
            byte crcl = (byte)(crc & 0xFF);
            MBQuery[6] = crcl;
            MBQuery[7] = crch;
        }

        /// <summary>
        /// Same frame layout as BikinQuery_ControlBit, but with function 6 (write single register).
        /// The register address is taken as given, with no offset.
        /// </summary>
        public void BikinQuery_Kontrol_register(byte slave, ref byte[] MBQuery, byte urutan, short nilai)
        {
            byte[] data = new byte[6];
            MBQuery = new byte[8];
            data[0] = slave;
            MBQuery[0] = slave;

            data[1] = 6;
            MBQuery[1] = 6;

            // urutan is a byte, so the high address byte is always 0 and only registers 0–255 can
            // be addressed.
            byte byteH = (byte)(urutan >> 8);
            byte byteL = (byte)(urutan & 0xFF);
            data[2] = byteH;
            data[3] = byteL;
            MBQuery[2] = byteH;
            MBQuery[3] = byteL;
            // The value is sent high byte first. For example, 300 gives 0x01, 0x2C, and -2
            // (0xFFFE) gives 0xFF, 0xFE.
            byteH = (byte)(nilai >> 8);
            byteL = (byte)(nilai & 0xFF);
            data[4] = byteH;
            data[5] = byteL;
            MBQuery[4] = byteH;
            MBQuery[5] = byteL;


            ushort crc = SIM.ComputeCrc(data);
            byte crch = (byte)(crc >> 8);
            byte crcl = (byte)(crc & 0xFF);
            MBQuery[6] = crcl;
            MBQuery[7] = crch;
        }

        /// <summary>
        /// Only while simulating: it finds which group of eight binary checkboxes the sender
        /// belongs to, re-packs the whole group and writes that byte to PetaMemori.Binary + group
        /// index. Senders named outside cb1–cb128 write nothing.
        /// </summary>
        private void cb_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox a = sender as CheckBox;
            if (SIM.IsSimulasiAktif)
            {
                if (a.Name == "cb1" || a.Name == "cb2" || a.Name == "cb3" || a.Name == "cb4" || a.Name == "cb5" || a.Name == "cb6" || a.Name == "cb7" || a.Name == "cb8")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary, baca_input(cb1, cb2, cb3, cb4, cb5, cb6, cb7, cb8));
                else if (a.Name == "cb9" || a.Name == "cb10" || a.Name == "cb11" || a.Name == "cb12" || a.Name == "cb13" || a.Name == "cb14" || a.Name == "cb15" || a.Name == "cb16")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 1, baca_input(cb9, cb10, cb11, cb12, cb13, cb14, cb15, cb16));
                else if (a.Name == "cb17" || a.Name == "cb18" || a.Name == "cb19" || a.Name == "cb20" || a.Name == "cb21" || a.Name == "cb22" || a.Name == "cb23" || a.Name == "cb24")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 2, baca_input(cb17, cb18, cb19, cb20, cb21, cb22, cb23, cb24));
                else if (a.Name == "cb25" || a.Name == "cb26" || a.Name == "cb27" || a.Name == "cb28" || a.Name == "cb29" || a.Name == "cb30" || a.Name == "cb31" || a.Name == "cb32")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 3, baca_input(cb25, cb26, cb27, cb28, cb29, cb30, cb31, cb32));
                else if (a.Name == "cb33" || a.Name == "cb34" || a.Name == "cb35" || a.Name == "cb36" || a.Name == "cb37" || a.Name == "cb38" || a.Name == "cb39" || a.Name == "cb40")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 4, baca_input(cb33, cb34, cb35, cb36, cb37, cb38, cb39, cb40));
                else if (a.Name == "cb41" || a.Name == "cb42" || a.Name == "cb43" || a.Name == "cb44" || a.Name == "cb45" || a.Name == "cb46" || a.Name == "cb47" || a.Name == "cb48")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 5, baca_input(cb41, cb42, cb43, cb44, cb45, cb46, cb47, cb48));
                else if (a.Name == "cb49" || a.Name == "cb50" || a.Name == "cb51" || a.Name == "cb52" || a.Name == "cb53" || a.Name == "cb54" || a.Name == "cb55" || a.Name == "cb56")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 6, baca_input(cb49, cb50, cb51, cb52, cb53, cb54, cb55, cb56));
                else if (a.Name == "cb57" || a.Name == "cb58" || a.Name == "cb59" || a.Name == "cb60" || a.Name == "cb61" || a.Name == "cb62" || a.Name == "cb63" || a.Name == "cb64")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 7, baca_input(cb57, cb58, cb59, cb60, cb61, cb62, cb63, cb64));
                else if (a.Name == "cb65" || a.Name == "cb66" || a.Name == "cb67" || a.Name == "cb68" || a.Name == "cb69" || a.Name == "cb70" || a.Name == "cb71" || a.Name == "cb72")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 8, baca_input(cb65, cb66, cb67, cb68, cb69, cb70, cb71, cb72));
                else if (a.Name == "cb73" || a.Name == "cb74" || a.Name == "cb75" || a.Name == "cb76" || a.Name == "cb77" || a.Name == "cb78" || a.Name == "cb79" || a.Name == "cb80")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 9, baca_input(cb73, cb74, cb75, cb76, cb77, cb78, cb79, cb80));
                else if (a.Name == "cb81" || a.Name == "cb82" || a.Name == "cb83" || a.Name == "cb84" || a.Name == "cb85" || a.Name == "cb86" || a.Name == "cb87" || a.Name == "cb88")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 10, baca_input(cb81, cb82, cb83, cb84, cb85, cb86, cb87, cb88));
                else if (a.Name == "cb89" || a.Name == "cb90" || a.Name == "cb91" || a.Name == "cb92" || a.Name == "cb93" || a.Name == "cb94" || a.Name == "cb95" || a.Name == "cb96")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 11, baca_input(cb89, cb90, cb91, cb92, cb93, cb94, cb95, cb96));
                else if (a.Name == "cb97" || a.Name == "cb98" || a.Name == "cb99" || a.Name == "cb100" || a.Name == "cb101" || a.Name == "cb102" || a.Name == "cb103" || a.Name == "cb104")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 12, baca_input(cb97, cb98, cb99, cb100, cb101, cb102, cb103, cb104));
                else if (a.Name == "cb105" || a.Name == "cb106" || a.Name == "cb107" || a.Name == "cb108" || a.Name == "cb109" || a.Name == "cb110" || a.Name == "cb111" || a.Name == "cb112")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 13, baca_input(cb105, cb106, cb107, cb108, cb109, cb110, cb111, cb112));
                else if (a.Name == "cb113" || a.Name == "cb114" || a.Name == "cb115" || a.Name == "cb116" || a.Name == "cb117" || a.Name == "cb118" || a.Name == "cb119" || a.Name == "cb120")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 14, baca_input(cb113, cb114, cb115, cb116, cb117, cb118, cb119, cb120));
                else if (a.Name == "cb121" || a.Name == "cb122" || a.Name == "cb123" || a.Name == "cb124" || a.Name == "cb125" || a.Name == "cb126" || a.Name == "cb127" || a.Name == "cb128")
                    code.Tulis_SRAM_Byte(PetaMemori.Binary + 15, baca_input(cb121, cb122, cb123, cb124, cb125, cb126, cb127, cb128));

            }
        }

        /// <summary>
        /// Writes a typed integer into the register named in txt_sumber1. While simulating it goes
        /// into memory directly; when online it goes out as a function-6 frame.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            int dec = 0;
            if (SIM.IsSimulasiAktif)
            {
                if (int.TryParse(txt_nilai.Text, out dec))
                {
                    if (code.validasi_register_I(txt_sumber1.Text, "I"))
                    {
                        int a = code.ambil_pointer_register_2(txt_sumber1.Text);
                        // Register numbers are 1-based and each takes two bytes. For example,
                        // register 3 lands at PetaMemori.Integer + 4. The (short) cast keeps the
                        // low 16 bits, so in the default unchecked context 40000 is stored as
                        // -25536.
                        code.Tulis_SRAM_Short(PetaMemori.Integer + (a - 1) * 2, (short)dec);
                    }
                    else
                    {
                        MessageBox.Show("Data pada kotak sumber data tidak valid");
                    }
                }
                else
                {
                    MessageBox.Show("Data pada kotak nilai tidak valid");
                }
            }
            else if (SIM.IsOnlineSaja)
            {
                if (int.TryParse(txt_nilai.Text, out dec))
                {
                    if (code.validasi_register_I(txt_sumber1.Text, "I"))
                    {
                        // The pointer is truncated to a byte, and the 1-based register number
                        // becomes the 0-based Modbus address through lokasi - 1.
                        byte lokasi = (byte)code.ambil_pointer_register_2(txt_sumber1.Text);
                        byte[] b = null;
                        BikinQuery_Kontrol_register(Project.modbus_slave_add, ref b, (byte)(lokasi-1), (short)dec);
                        // This control only queues the frame in SIM and never touches a port
                        // itself. A newer request replaces any frame still pending.
                        SIM.HMI_request = true;
                        SIM.HMI_Modbus = b;

                    }
                    else
                    {
                        MessageBox.Show("Data pada kotak sumber data tidak valid");
                    }
                }
                else
                {
                    MessageBox.Show("Data pada kotak nilai tidak valid");
                }
            }
        }

        /// <summary>
        /// Together with the button-up handler this gives momentary behaviour: the bit is on only
        /// while the right button is held.
        /// </summary>
        private void checkbox_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            CheckBox c = sender as CheckBox;
            if (SIM.IsSimulasiAktif)
            {
                c.IsChecked = true;
            }
            else if (SIM.IsOnlineSaja)
            {
                // The checkbox Tag must hold text that parses as 0–255, and it becomes the coil
                // index. For example, Tag "5" is sent as coil 132.
                byte index = byte.Parse(c.Tag.ToString());
                byte[] b = null;
                BikinQuery_ControlBit(Project.modbus_slave_add, ref b, index, true);
                SIM.HMI_request = true;
                SIM.HMI_Modbus = b;
            }
        }

        /// <summary>
        /// The release half of the right-button pair. It clears the box or sends a coil-off frame
        /// for the same Tag index.
        /// </summary>
        private void checkbox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            CheckBox c = sender as CheckBox;
            if (SIM.IsSimulasiAktif)
            {
                c.IsChecked = false;
            }
            else if (SIM.IsOnlineSaja)
            {
                byte index = byte.Parse(c.Tag.ToString());
                byte[] b = null;
                BikinQuery_ControlBit(Project.modbus_slave_add, ref b, index, false);
                SIM.HMI_request = true;
                SIM.HMI_Modbus = b;
            }
        }

        /// <summary>
        /// Rejects any typed text that contains a non-digit, including a minus sign, so negative
        /// values cannot be typed into this box.
        /// </summary>
        private void txt_nilai_inc_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Same digit-only filter as txt_nilai_inc_PreviewTextInput, for the other numeric boxes
        /// that use it.
        /// </summary>
        private void validasi_angka(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void cb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Online only. The preview event fires before the click toggles the box, so the requested
        /// coil state is the opposite of the current one.
        /// </summary>
        private void cb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CheckBox c = sender as CheckBox;
            if (SIM.IsOnlineSaja)
            {
                byte index = byte.Parse(c.Tag.ToString());
                byte[] b = null;
                // IsChecked.Value needs a non-null state. e.Handled stays false, so the box still
                // toggles locally until the next scan repaints it from memory.
                BikinQuery_ControlBit(Project.modbus_slave_add, ref b, index, !c.IsChecked.Value);
               
                SIM.HMI_request = true;
                SIM.HMI_Modbus = b;
            }
        }
    }
}
