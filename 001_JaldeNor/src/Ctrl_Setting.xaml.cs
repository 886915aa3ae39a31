/*
 * Settings side panel for a ladder-diagram project. It shows and edits project-wide values held on
 * the static Project class: COM port, baud rate, transfer time, minimum scan time and target
 * hardware board. The port and baud rate are also stored under the current user's registry key.
 * The panel also navigates the project's diagrams: main, initial, and the sub-diagrams in
 * Project.Koleksi_Sub_Diagram. A context menu adds, copies or deletes sub-diagrams, recording undo
 * steps through Project.UnDoObject, or opens an animated overlay that edits one sub-diagram's name
 * and page size. That overlay works on xSub, so xSub must be set before buka_subdiagram runs, and
 * tutup_subdiagram(true) writes the edits back to it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using AvalonDock.Layout;
using Microsoft.Win32;

namespace JaldeNor {
    public partial class Ctrl_Setting : UserControl {
        /// <summary>
        /// Animation taken from the "AnimasiSub" resource; it is restarted whenever the sub-diagram
        /// overlay opens and stopped when it closes.
        /// </summary>
        private Storyboard storyboard_subdiagram;
        /// <summary>
        /// Last tree item pressed, recorded by TreeViewItem_MouseDown.
        /// </summary>
        private TreeViewItem _selected;
        /// <summary>
        /// Sub-diagram the overlay edits. A list click, the "Setting" menu entry or a double-click
        /// on a sub-diagram name sets it; tutup_subdiagram(true) dereferences it, so the overlay
        /// must not be confirmed before one of these has run.
        /// </summary>
        private Diagram_Tangga xSub;

        public Ctrl_Setting() {
            this.InitializeComponent();
            // Hands the baud-rate combo box to Project so code outside this control can reach it.
            Project.combo_baudrate = cmb_baud;
            // The 'as' cast yields null if the resource is missing or is not a Storyboard.
            this.storyboard_subdiagram = (this.Resources["AnimasiSub"] as Storyboard);
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e) {
            // The pattern matches any run of non-digit characters, so typed text containing
            // anything other than 0–9 is rejected by marking the input handled.
            var regex = new Regex("[^0-9]+"); //regex that matches disallowed text  
            e.Handled = regex.IsMatch(e.Text);
        }

        private void Koleksi_Sub_Diagram_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            // The overlay starts hidden and only appears through buka_subdiagram.
            Grid_SubDiagram.Visibility = Visibility.Hidden; //sub diagram setting

            // Any exception while restoring saved values is swallowed, leaving the controls at
            // their XAML defaults.
            try {
                combo_port.SelectedItem = Project.COMPort_String;

                // Maps the stored baud rate to combo index 0–5; for example 38400 selects index 3.
                // A rate outside these six leaves the selection unchanged.
                if (Project.Baudrate == 9600) {
                    cmb_baud.SelectedIndex = 0;
                } else if (Project.Baudrate == 14400) {
                    cmb_baud.SelectedIndex = 1;
                } else if (Project.Baudrate == 19200) {
                    cmb_baud.SelectedIndex = 2;
                } else if (Project.Baudrate == 38400) {
                    cmb_baud.SelectedIndex = 3;
                } else if (Project.Baudrate == 57600) {
                    cmb_baud.SelectedIndex = 4;
                } else if (Project.Baudrate == 115200) {
                    cmb_baud.SelectedIndex = 5;
                }

                //kalo pilih nanov5 tampilkan tombol AC:
                if (Project.Hardware_Used == Project.PLC_Nano_V5) {
                    tombolAC.Visibility = Visibility.Visible;
                    Gambar_hardware.Source = Application.Current.Resources["img_nano_v5"] as ImageSource;
                }
            }
            catch { }
        }

        #region "daftar drawing"
        /// <summary>
        /// Acts only when the item is already selected. Its content is cast straight to
        /// Diagram_Tangga, which opens it as a document, marks it visible and remembers it as xSub.
        /// </summary>
        private void ListViewItem_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            ListViewItem lvi = sender as ListViewItem;
            if (lvi != null && lvi.IsSelected) {
                Diagram_Tangga diagram = (Diagram_Tangga)lvi.Content;
                Project.Show_Layout(diagram);
                diagram.Kelihatan = true;
                this.xSub = diagram;
            }
        }

        private void TreeViewItem_MouseDown(object sender, MouseButtonEventArgs e) {
            TreeViewItem item = sender as TreeViewItem;
            this._selected = item;
        }
        #endregion

        private void Button_Click(object sender, RoutedEventArgs e) {
            // The button's Tag carries the diagram; its title is shown.
            MessageBox.Show(((Diagram_Tangga)(sender as Button).Tag).Judul.ToString());
        }

        private void TreeViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // With an empty project, double-clicking does nothing; otherwise the main diagram is
            // shown if one exists.
            if (Project.IsEmptyProject) return;

            if (null != Project.Main_Diagram) {
                Project.Show_Layout(Project.Main_Diagram);
            }
        }

        private void TV_init_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (Project.IsEmptyProject) return;

            if (null != Project.Initial_Diagram) {
                Project.Show_Layout(Project.Initial_Diagram);
            }
        }

        private void OnListViewItemPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e) {
            // Marking the right-button press handled keeps it from reaching the list item, so a
            // right-click does not change which item is selected.
            e.Handled = true;
        }

        /// <summary>
        /// One handler serves every sub-diagram context-menu entry. It dispatches on the literal
        /// header text, so renaming a header in XAML disables its branch. The entry's Tag carries
        /// the target diagram.
        /// </summary>
        private void CM_Sum_Ladder_clicked(object sender, RoutedEventArgs e) {
            MenuItem item = sender as MenuItem;

            if (null != item.Tag) {
                Diagram_Tangga dia = item.Tag as Diagram_Tangga;

                // "Setting" does not return, but no later header comparison can match it.
                if (item.Header.ToString() == "Setting") {
                    this.xSub = dia;
                    this.buka_subdiagram();
                }

                // "Tambah Baru" ignores the tagged diagram and just adds a new one.
                if (item.Header.ToString() == "Tambah Baru") {
                    this.Tambah_sub_diagram();
                    return;
                }

                if (item.Header.ToString() == "Delete") {
                    // The undo entry is recorded first, while the diagram is still in the
                    // collection.
                    Project.UnDoObject.Hapus_Sub_diagram(dia); //undo:

                    // If the diagram is open as a document tab, that tab is removed before the
                    // diagram leaves the collection.
                    LayoutDocument localLayout = Utama.Cari_LayoutDocument(dia);
                    if (null != localLayout) {
                        Utama.Panel_Dokumen.Children.Remove(localLayout);
                    }
                    Project.Koleksi_Sub_Diagram.Remove(dia);
                    return;
                }

                if (item.Header.ToString() == "Copy") {
                    // Copying only happens when the source diagram is open as a document;
                    // otherwise the entry does nothing.
                    if ((null != Utama.Cari_LayoutDocument(dia))) {
                        string new_name = Project.generate_copy_sub_diagram_name(dia.Judul);
                        Diagram_Tangga NewDia = new Diagram_Tangga() {Is_main = false, Judul = new_name};
                        // The copy is built by serialising the source with ToDataString and
                        // loading that text into the new diagram.
                        NewDia.LoadData(dia.ToDataString());

                        // The title is assigned again after LoadData, so the copy ends up with
                        // new_name whatever LoadData set.
                        NewDia.Judul = new_name;
                        Project.Koleksi_Sub_Diagram.Add(NewDia);
                        Project.New_Diagram(NewDia, true, Application.Current.Resources["OSI-SubPuzzle"] as ImageSource);

                        // The copy was just appended, so IndexOf gives the last index; the undo
                        // entry stores that position.
                        Project.UnDoObject.Insert_Sub_diagram(Project.Koleksi_Sub_Diagram.IndexOf(NewDia), NewDia); //undo:
                    }
                }
            }
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e) {
            this.Tambah_sub_diagram();
        }

        #region "add/ sub /main diagram"
        private void Tambah_sub_diagram() {
            // Refuses to add when no project exists and tells the user to create one first.
            if (Project.Apakah_kosong()) {
                MessageBox.Show("Project masih belum dibuat silahkan membuat project terlebih dahulu");
                return;
            }

            string new_name = Project.generate_sub_diagram_name();
            var NewDiagram = new Diagram_Tangga() {Is_main = false, Judul = new_name};
            Project.Koleksi_Sub_Diagram.Add(NewDiagram);
            Project.New_Diagram(NewDiagram, true, Application.Current.Resources["OSI-SubPuzzle"] as ImageSource);

            // Records the insert position of the new diagram, the end of the collection, for undo.
            Project.UnDoObject.Insert_Sub_diagram(Project.Koleksi_Sub_Diagram.IndexOf(NewDiagram), NewDiagram); //undo:
        }

        private void MenuItem_Click_2(object sender, RoutedEventArgs e) {
            // Empties the initial diagram's rung list directly; no undo step is recorded.
            Project.Initial_Diagram.Daftar_Tangga.Clear();
        }
        #endregion

        //proses buka subdiagram per klik->double
        private void Sub_Diagram_Di_Klik(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Only the second click of a double-click acts. The diagram is looked up by the text
            // shown, opened, remembered as xSub, and the overlay is closed without saving.
            if (e.ClickCount == 2) {
                if (Project.IsEmptyProject) return;

                var str = sender as TextBlock;
                Diagram_Tangga dia = Diagram_Tangga.Find_Diagram(str.Text);
                Project.Show_Layout(dia);
                this.xSub = dia;
                this.tutup_subdiagram(false);
            }
        }

        //buka diagram ubah nama dan size-> layar setting subdiagram
        public void buka_subdiagram() {
            // Fills the overlay from xSub. Page sizes map to combo indices 0–4 (Letter, Legal, A3,
            // A4, A5); any other size leaves the combo selection as it was.
            txt_subdiagram_name.Text = this.xSub.Judul;

            if (this.xSub.Ukuran == Diagram_Tangga.Letter) {
                cmb_ukuran.SelectedIndex = 0;
            } else if (this.xSub.Ukuran == Diagram_Tangga.Legal) {
                cmb_ukuran.SelectedIndex = 1;
            } else if (this.xSub.Ukuran == Diagram_Tangga.A3) {
                cmb_ukuran.SelectedIndex = 2;
            } else if (this.xSub.Ukuran == Diagram_Tangga.A4) {
                cmb_ukuran.SelectedIndex = 3;
            } else if (this.xSub.Ukuran == Diagram_Tangga.A5) {
                cmb_ukuran.SelectedIndex = 4;
            }

            Grid_SubDiagram.Visibility = Visibility.Visible;
            // Stop before Begin restarts the animation from its start even if a previous run has
            // not finished.
            storyboard_subdiagram.Stop();
            storyboard_subdiagram.Begin();
        }

        private void tutup_subdiagram(bool simpan) {
            // Hides the overlay whether or not the edits are kept.
            Grid_SubDiagram.Visibility = Visibility.Hidden;
            storyboard_subdiagram.Stop();

            // Only when confirmed does the selected combo index become a page size that is written
            // with the new name through Ubah_Property; with no selection (index -1) nothing is
            // written.
            if (simpan) {
                if (this.cmb_ukuran.SelectedIndex == 0) {
                    xSub.Ubah_Property(this.txt_subdiagram_name.Text, Diagram_Tangga.Letter);
                } else if (this.cmb_ukuran.SelectedIndex == 1) {
                    xSub.Ubah_Property(this.txt_subdiagram_name.Text, Diagram_Tangga.Legal);
                } else if (this.cmb_ukuran.SelectedIndex == 2) {
                    xSub.Ubah_Property(this.txt_subdiagram_name.Text, Diagram_Tangga.A3);
                } else if (this.cmb_ukuran.SelectedIndex == 3) {
                    xSub.Ubah_Property(this.txt_subdiagram_name.Text, Diagram_Tangga.A4);
                } else if (this.cmb_ukuran.SelectedIndex == 4) {
                    xSub.Ubah_Property(this.txt_subdiagram_name.Text, Diagram_Tangga.A5);
                } else if (this.cmb_ukuran.SelectedIndex == 5) {
                    xSub.Ubah_Property(this.txt_subdiagram_name.Text, Diagram_Tangga.A5);
                }
            }
        }

        private void Kosongkan_main(object sender, RoutedEventArgs e) {
        }

        private void Btn_ProjectSetting_Click(object sender, RoutedEventArgs e) {
            Button button = sender as Button;
            // The two overlay buttons share this handler and are told apart by their XAML names;
            // any other name does nothing.
            if (button.Name == "btn_ok_dia") {
                this.tutup_subdiagram(true);
                return;
            }
            if (button.Name == "btn_cancel_dia") {
                this.tutup_subdiagram(false);
                return;
            }
        }

        private void MenuGantiPort_Click(object sender, RoutedEventArgs e) {
            MessageBox.Show((sender as MenuItem).Header.ToString());
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e) {
        }

        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e) {
            // ClickCount of 2 or more, so triple clicks also open the initial diagram.
            if (e.ClickCount >= 2) {
                if (Project.IsEmptyProject) return;

                if (null != Project.Initial_Diagram) {
                    Project.Show_Layout(Project.Initial_Diagram);
                }
            }
        }

        private void StackPanel_interupsi_MouseDown(object sender, MouseButtonEventArgs e) {
        }

        private void StackPanel_MouseDown_1(object sender, MouseButtonEventArgs e) {
            if (e.ClickCount >= 2) {
                if (Project.IsEmptyProject) return;

                if (null != Project.Main_Diagram) {
                    Project.Show_Layout(Project.Main_Diagram);
                }
            }
        }

        private void ComboBox_DropDownOpened(object sender, EventArgs e) {
            // The port list is refreshed through Project each time the drop-down opens.
            Project.get_port_name();
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e) {
            var cmb = sender as ComboBox;
            string portname = (string) cmb.SelectedItem;

            string subkey = @"Software\Obvovia\JaldeNor\Setting";
            // A chosen port becomes Project.COMPort_String and is written as value "COM". Closing
            // with nothing selected puts the previous port back.
            if (portname != String.Empty && portname != null) {
                //simpan port yang dipilih ke registry
                Project.COMPort_String = portname;
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey, true);
                // The subkey is opened for writing and created when it does not exist yet.
                if (rk == null) rk = Registry.CurrentUser.CreateSubKey(subkey);
                rk.SetValue("COM", Project.COMPort_String);
                rk.Close();
            } else {
                cmb.SelectedItem = Project.COMPort_String;
            }
        }

        private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e) {
            // The SRAM read timer runs at half the transfer time using integer division, e.g. 250
            // gives 125 ms and 101 gives 50 ms.
            Project.TransferTime = (int) (sender as ComboBox).SelectedItem;
            SIM.TimerBacaSRAM.Interval = TimeSpan.FromMilliseconds(Project.TransferTime/2);
        }

        private void ComboBox_SelectionChanged_2(object sender, SelectionChangedEventArgs e) {
            // SelectedValue is cast straight to int, so the items must carry int values.
            Project.Scantime_min = (int) ((ComboBox) sender).SelectedValue;
        }

        private void Singkron_RTC(object sender, RoutedEventArgs e) {
            // Only raises a flag on SIM; the clock sync itself happens where that flag is read.
            SIM.Selaras_RTC = true;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e) {
            // Shows a fixed table mapping codes 0–5 to frequencies.
            MessageBox.Show("0 = 0 Hz" + code.CrLF + "1 = 7.63 Hz" + code.CrLF + "2 = 30.53 Hz " + code.CrLF + "3 = 122.1 Hz " + code.CrLF + "4 = 977 Hz " + code.CrLF + "5 = 7.81 kHz");
        }

        //#####Event Ganti Baudrate dari Radio Button*/
        private void Ganti_baudrate(object sender, RoutedEventArgs e) {
            RadioButton rd = (RadioButton) sender;
            // 57600 is matched on the button's Tag and 115200 on its Content; any other button
            // leaves Baudrate unchanged, but it is still written below.
            if (rd.Tag.ToString() == "57600") {
                Project.Baudrate = 57600;
            } else if (rd.Content.ToString() == "115200") {
                Project.Baudrate = 115200;
            }

            //jadikan registri baudrate yang kemarin telah diklik
            string subkey = @"Software\Obvovia\JaldeNor\Baudrate_Setting";
            // The baud rate goes to its own subkey as value "BAUDRATE", separate from the subkey
            // holding the port.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey, true);
            if (rk == null) rk = Registry.CurrentUser.CreateSubKey(subkey);
            rk.SetValue("BAUDRATE", Project.Baudrate);
            rk.Close();
        }

        //ganti ke nano lama, nano baru, mega, mega baru:
        private void ComboBox_SelectionChanged_4(object sender, SelectionChangedEventArgs e) {
            ComboBox cmb = sender as ComboBox;
            // SelectionChanged can fire while InitializeComponent is still running, before
            // Gambar_hardware exists. This check stops the handler until the control is fully
            // built. Nothing is selected while the project has no board (Close).
            if (null == Gambar_hardware || null == cmb.SelectedItem) return;

            // The Arduino-compatible button is hidden first and only shown again for Nano V5, so
            // switching to another board hides it.
            tombolAC.Visibility = Visibility.Hidden;
            try {
                // Input_Inverted is set to true for Nano V5, Mega V1, Mega V3 and Mega Slim; Mega
                // V2 leaves it as it was. The digital-input panel stackdi is enabled only for Mega
                // V3. Any exception is swallowed.
                Project.Hardware_Used = (Hardware) cmb.SelectedItem;
                if ((Hardware) cmb.SelectedItem == Project.PLC_Nano_V5) {
                    tombolAC.Visibility = Visibility.Visible; //tampilkan tombol arduino compatible
                    Gambar_hardware.Source = Application.Current.Resources["img_nano_v5"] as ImageSource;
                    Project.Input_Inverted = true; //untuk Nano v5, input low active
                    this.stackdi.IsEnabled = false;
                } else if ((Hardware) cmb.SelectedItem == Project.PLC_Mega_V1) {
                    Gambar_hardware.Source = Application.Current.Resources["img_mega_v1"] as ImageSource;
                    Project.Input_Inverted = true; //untuk Mega v1 input low active
                    this.stackdi.IsEnabled = false;
                } else if ((Hardware) cmb.SelectedItem == Project.PLC_Mega_V2) {
                    Gambar_hardware.Source = Application.Current.Resources["img_mega_v2"] as ImageSource;
                    this.stackdi.IsEnabled = false;
                } else if ((Hardware) cmb.SelectedItem == Project.PLC_Mega_V3) {
                    Gambar_hardware.Source = Application.Current.Resources["img_mega_v3"] as ImageSource;
                    Project.Input_Inverted = true;
                    this.stackdi.IsEnabled = true;
                } else if ((Hardware) cmb.SelectedItem == Project.Mega_Slim_V1) {
                    Gambar_hardware.Source = Application.Current.Resources["img_mega_slim"] as ImageSource;
                    Project.Input_Inverted = true;
                    this.stackdi.IsEnabled = false;
                }

                // Project is told of the change only after the inversion flag has been updated.
                Project.hardware_berubah();
            }
            catch { }
        }

        private void ComboBox_DropDownClosed_1(object sender, EventArgs e) {
            // Items are ComboBoxItems whose text is the rate; text matching none of the six
            // branches keeps the previous rate, which is still written to the registry.
            var cmbi = ((ComboBox) sender).SelectedItem as ComboBoxItem;
            if (cmbi == null) return;

            if (cmbi.Content.ToString() == "9600") {
                Project.Baudrate = 9600;
            } else if (cmbi.Content.ToString() == "14400") {
                Project.Baudrate = 14400;
            } else if (cmbi.Content.ToString() == "19200") {
                Project.Baudrate = 19200;
            } else if (cmbi.Content.ToString() == "38400") {
                Project.Baudrate = 38400;
            } else if (cmbi.Content.ToString() == "57600") {
                Project.Baudrate = 57600;
            } else if (cmbi.Content.ToString() == "115200") {
                Project.Baudrate = 115200;
            }

            //jadikan registri baudrate yang kemarin telah di set
            string subkey = @"Software\Obvovia\JaldeNor\Baudrate_Setting";
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(subkey, true);
            if (rk == null) rk = Registry.CurrentUser.CreateSubKey(subkey);
            rk.SetValue("BAUDRATE", Project.Baudrate);
            rk.Close();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e) {
            int res;
            // Valid range is 0–250. Out-of-range text turns the box orange and is clamped; setting
            // Text raises this handler again, which then clears the colour. For example "300"
            // becomes "250". Text that does not parse leaves res at 0, so it is replaced by "0".
            if (int.TryParse(((TextBox)sender).Text, out res) && res >= 0 && res <= 250) {
                ((TextBox)sender).Background = Brushes.Transparent;
                return;
            }
            ((TextBox)sender).Background = Brushes.Orange;
            if (res > 250) ((TextBox) sender).Text = "250";
            if (res <= 0) ((TextBox)sender).Text = "0";
        }

        private void TextBox_TextChanged_Filter(object sender, TextChangedEventArgs e) {
            int res;
            // Same clamping as above with the range 0–10000.
            if (int.TryParse(((TextBox)sender).Text, out res) && res >= 0 && res <= 10000) {
                ((TextBox)sender).Background = Brushes.Transparent;
                return;
            }
            ((TextBox)sender).Background = Brushes.Orange;
            if (res > 10000) ((TextBox)sender).Text = "10000";
            if (res <= 0) ((TextBox)sender).Text = "0";
        }

        private void TextBox_TextChanged_Preset(object sender, TextChangedEventArgs e) {
            int res;
            // Same clamping with the upper limit short.MaxValue (32767). A number too large even
            // for int fails TryParse, so "99999999999" becomes "0" rather than "32767".
            if (int.TryParse(((TextBox)sender).Text, out res) && res >= 0 && res <= short.MaxValue) {
                ((TextBox)sender).Background = Brushes.Transparent;
                return;
            }
            ((TextBox)sender).Background = Brushes.Orange;
            if (res > short.MaxValue) ((TextBox)sender).Text = "32767";
            if (res <= 0) ((TextBox)sender).Text = "0";
        }

        private void Tombol_Arduino_Comp(object sender, RoutedEventArgs e) {
            //buka form seting arduino compatible
            if (Project.Hardware_Used == Project.PLC_Nano_V5) {
                ArduCompDialog ardcomp = new ArduCompDialog(Project.Hardware_Used);
                ardcomp.ShowDialog();
            }
        }

        private async void btn_extended_io_Click(object sender, RoutedEventArgs e) {
            // The upload is awaited so the click handler does not block the UI thread while it
            // runs.
            await Project.Upload_Module();
        }

        private void btn_selaras_RTC_Click(object sender, RoutedEventArgs e) {
            // Sets the same RTC sync flag as Singkron_RTC.
            SIM.Selaras_RTC = true;
        }
    }

   
}
