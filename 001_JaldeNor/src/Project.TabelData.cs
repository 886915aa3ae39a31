/*
 * Builds the picker menus that list addressable items. Each menu is a MenuItem whose rows are
 * horizontal StackPanels of DragContent elements (the A and D menus add their elements directly),
 * and each element carries a DragData address string such as "T.3.DN" plus a DragFormat tag. Every
 * bikin_tabel_* method is static, takes a count, creates fresh controls on each call and attaches
 * every element's MouseUp to the shared Xdc_MouseUp handler. The same part of Project exposes
 * three ICommand properties: two toggle Jendela_Toolbox.IsVisible and Data_Picker_IsVisible, and
 * one calls Save. Two static helpers prepare the alias tables: alias_init adds the Alamat and
 * alias columns, and alias_clear refills the tables with default addresses and empty aliases, so
 * alias_init has to run first.
 */
using System;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using OSTool;
using AvalonDock;
using AvalonDock.Layout;
using System.Windows.Controls.Ribbon;
using OTSMVVM;

namespace JaldeNor
{
    public partial class Project
    {
        /// <summary>
        /// Builds the "B" menu with one row per byte and eight bit entries per row, numbered from
        /// 1. For jumlah_byte = 2 the rows show 1 to 8 and 9 to 16, with DragData "B.1" to "B.16".
        /// A count of zero or below skips the loop and returns an empty menu.
        /// </summary>
        public static System.Windows.Controls.MenuItem bikin_tabel_Binary(int jumlah_byte)
        {
            System.Windows.Controls.MenuItem Header_Binary = new System.Windows.Controls.MenuItem();
            Header_Binary.Header = "B";
            for (int index_byte = 0; index_byte < jumlah_byte; index_byte++)
            {
                // b counts the bits in the rows before this one, so the label b + 1 + i keeps the
                // numbering continuous across rows. For index_byte = 3 and i = 0 it gives 25.
                int b = index_byte * 8;
                StackPanel Stackpanel_radix = new StackPanel();
                Stackpanel_radix.Orientation = System.Windows.Controls.Orientation.Horizontal;

                // The row width is fixed at eight entries whatever jumlah_byte is.
                for (int i = 0; i < 8; i++)
                {
                    DragContent xdc = new DragContent();
                    // Text shows only the number, while DragData adds the "B." prefix. The ToolTip
                    // set below copies DragData, so hovering shows the full address.
                    xdc.Text = (b + 1 + i).ToString();
                    xdc.DragData = "B." + (b + 1 + i).ToString();
                    xdc.DragFormat = "DataPicker_Binary";
                    xdc.Lebar = 25;
                    xdc.Tebal_Font = System.Windows.FontWeights.Thin;
                    xdc.Warna_tulisan = System.Windows.Media.Brushes.Red;
                    xdc.xTextAlignment = System.Windows.TextAlignment.Center;
                    // The ToolTip reads DragData at this point. Moving this line above the
                    // DragData assignment would leave it with the earlier value.
                    xdc.ToolTip = xdc.DragData;

                    // Xdc_MouseUp is attached from inside a static method, so it must be a static
                    // member. Every entry in every menu built here shares this one handler.
                    xdc.MouseUp += Xdc_MouseUp;
                    Stackpanel_radix.Children.Add(xdc);
                }
                // A WPF element can have only one logical parent. That is why each row and entry
                // is created anew inside the loop instead of being reused, and why each call
                // returns a new MenuItem tree.
                Header_Binary.Items.Add(Stackpanel_radix);
            }
            return Header_Binary;
        }

        /// <summary>
        /// Builds the "T" menu with one row per timer, numbered from 1. Each row holds six entries:
        /// the whole timer ("DataPicker_Timer"), the bit fields .EN, .TT and .DN
        /// ("DataPicker_Timer_Bit"), and the register fields .PRE and .ACC
        /// ("DataPicker_Timer_Reg"). For jumlah_Timer = 3 the last row carries "T.3", "T.3.EN" and
        /// so on up to "T.3.ACC".
        /// </summary>
        public static System.Windows.Controls.MenuItem bikin_tabel_Timer(int jumlah_Timer)
        {
            System.Windows.Controls.MenuItem Header_Timer = new System.Windows.Controls.MenuItem();
            Header_Timer.Header = "T";
            // mulai is an offset added to each loop index. At 0 the first timer is T.1, because
            // the loop itself starts at 1.
            int mulai = 0;
            for (int index_Timer = 1; index_Timer <= jumlah_Timer; index_Timer++)
            {
                StackPanel Stackpanel_Timer = new StackPanel();
                Stackpanel_Timer.Orientation = System.Windows.Controls.Orientation.Horizontal;

                DragContent xdc = new DragContent();
                xdc.Text = "T." + (mulai + index_Timer).ToString();
                xdc.DragData = "T." + (mulai + index_Timer).ToString();
                xdc.DragFormat = "DataPicker_Timer";
                xdc.Lebar = 35;
                xdc.Tebal_Font = System.Windows.FontWeights.Bold;
                xdc.xTextAlignment = System.Windows.TextAlignment.Center;
                // Only the whole-timer entry gets a Transparent background. The field entries keep
                // whatever DragContent defaults to.
                xdc.Background = System.Windows.Media.Brushes.Transparent;
                xdc.MouseUp += Xdc_MouseUp;
                Stackpanel_Timer.Children.Add(xdc);

                DragContent EN = new DragContent();
                EN.Text = ".EN";
                // Field entries show only their suffix, but their DragData repeats the full "T.n"
                // prefix, so a dragged field names one specific timer.
                EN.DragData = "T." + (mulai + index_Timer).ToString() + ".EN";
                EN.DragFormat = "DataPicker_Timer_Bit";
                EN.Lebar = 25;
                EN.xTextAlignment = System.Windows.TextAlignment.Center;
                EN.MouseUp += Xdc_MouseUp;
                Stackpanel_Timer.Children.Add(EN);

                DragContent TT = new DragContent();
                TT.Text = ".TT";
                TT.DragData = "T." + (mulai + index_Timer).ToString() + ".TT";
                TT.DragFormat = "DataPicker_Timer_Bit";
                TT.Lebar = 25;
                TT.xTextAlignment = System.Windows.TextAlignment.Center;
                TT.MouseUp += Xdc_MouseUp;
                Stackpanel_Timer.Children.Add(TT);

                DragContent DN = new DragContent();
                DN.Text = ".DN";
                DN.DragData = "T." + (mulai + index_Timer).ToString() + ".DN";
                DN.DragFormat = "DataPicker_Timer_Bit";
                DN.Lebar = 25;
                DN.xTextAlignment = System.Windows.TextAlignment.Center;
                DN.MouseUp += Xdc_MouseUp;
                Stackpanel_Timer.Children.Add(DN);

                DragContent PRE = new DragContent();
                PRE.Text = ".PRE";
                PRE.DragData = "T." + (mulai + index_Timer).ToString() + ".PRE";
                // Register entries get Lebar 35 and the bit entries above get 25. DragFormat, not
                // Lebar, is what separates the two kinds.
                PRE.DragFormat = "DataPicker_Timer_Reg";
                PRE.Lebar = 35;
                PRE.xTextAlignment = System.Windows.TextAlignment.Center;
                PRE.MouseUp += Xdc_MouseUp;
                Stackpanel_Timer.Children.Add(PRE);

                DragContent ACC = new DragContent();
                ACC.Text = ".ACC";
                ACC.DragData = "T." + (mulai + index_Timer).ToString() + ".ACC";
                ACC.DragFormat = "DataPicker_Timer_Reg";
                ACC.Lebar = 35;
                ACC.xTextAlignment = System.Windows.TextAlignment.Center;
                ACC.MouseUp += Xdc_MouseUp;
                Stackpanel_Timer.Children.Add(ACC);

                Header_Timer.Items.Add(Stackpanel_Timer);
            }
            return Header_Timer;
        }

        /// <summary>
        /// Builds the "C" menu with one row per counter, numbered from 1. Each row has eight
        /// entries: the whole counter ("DataPicker_Counter"), the bit fields .CU, .CD, .DN, .OV and
        /// .UN ("DataPicker_Counter_Bit"), and the register fields .PRE and .ACC
        /// ("DataPicker_Counter_Reg"). Row 2, for example, runs from "C.2" and "C.2.CU" to
        /// "C.2.ACC".
        /// </summary>
        public static System.Windows.Controls.MenuItem bikin_tabel_Counter(int jumlah_Counter)
        {
            System.Windows.Controls.MenuItem Header_Counter = new System.Windows.Controls.MenuItem();
            Header_Counter.Header = "C";


            // mulai stays 0 and the loop starts at 1, so the counters run from C.1 to
            // C.jumlah_Counter.
            int mulai = 0;
            for (int index_1 = 1; index_1 <= jumlah_Counter; index_1++)
            {
                StackPanel Stackpanel_Counter = new StackPanel();
                Stackpanel_Counter.Orientation = System.Windows.Controls.Orientation.Horizontal;

                DragContent xdc = new DragContent();
                xdc.Text = "C." + (mulai + index_1).ToString();
                xdc.DragData = "C." + (mulai + index_1).ToString();
                xdc.DragFormat = "DataPicker_Counter";
                xdc.Lebar = 35;
                xdc.Tebal_Font = System.Windows.FontWeights.Bold;
                xdc.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc.MouseUp += Xdc_MouseUp;
                Stackpanel_Counter.Children.Add(xdc);

                DragContent CU = new DragContent();
                CU.Text = ".CU";
                CU.DragData = "C." + (mulai + index_1).ToString() + ".CU";
                // .DN appears under both timers and counters, so the visible Text alone does not
                // tell them apart. The DragFormat prefix and suffix, together with the DragData
                // prefix, do.
                CU.DragFormat = "DataPicker_Counter_Bit";
                CU.Lebar = 25;
                CU.Tebal_Font = System.Windows.FontWeights.Thin;
                CU.xTextAlignment = System.Windows.TextAlignment.Center;
                CU.MouseUp += Xdc_MouseUp;
                Stackpanel_Counter.Children.Add(CU);

                DragContent CD = new DragContent();
                CD.Text = ".CD";
                CD.DragData = "C." + (mulai + index_1).ToString() + ".CD";
                CD.DragFormat = "DataPicker_Counter_Bit";
                CD.Lebar = 25;
                CD.Tebal_Font = System.Windows.FontWeights.Thin;
                CD.xTextAlignment = System.Windows.TextAlignment.Center;
                CD.MouseUp += Xdc_MouseUp;
                Stackpanel_Counter.Children.Add(CD);

                DragContent DN = new DragContent();
                DN.Text = ".DN";
                DN.DragData = "C." + (mulai + index_1).ToString() + ".DN";
                DN.DragFormat = "DataPicker_Counter_Bit";
                DN.Lebar = 25;
                DN.Tebal_Font = System.Windows.FontWeights.Thin;
                DN.xTextAlignment = System.Windows.TextAlignment.Center;
                DN.MouseUp += Xdc_MouseUp;
                Stackpanel_Counter.Children.Add(DN);

                DragContent OV = new DragContent();
                OV.Text = ".OV";
                OV.DragData = "C." + (mulai + index_1).ToString() + ".OV";
                OV.DragFormat = "DataPicker_Counter_Bit";
                OV.Lebar = 25;
                OV.Tebal_Font = System.Windows.FontWeights.Thin;
                OV.xTextAlignment = System.Windows.TextAlignment.Center;
                OV.MouseUp += Xdc_MouseUp;
                Stackpanel_Counter.Children.Add(OV);

                DragContent UN = new DragContent();
                UN.Text = ".UN";
                UN.DragData = "C." + (mulai + index_1).ToString() + ".UN";
                UN.DragFormat = "DataPicker_Counter_Bit";
                UN.Lebar = 25;
                UN.Tebal_Font = System.Windows.FontWeights.Thin;
                UN.xTextAlignment = System.Windows.TextAlignment.Center;
                UN.MouseUp += Xdc_MouseUp;
                Stackpanel_Counter.Children.Add(UN);

                DragContent PRE = new DragContent();
                PRE.Text = ".PRE";
                PRE.DragData = "C." + (mulai + index_1).ToString() + ".PRE";
                PRE.DragFormat = "DataPicker_Counter_Reg";
                PRE.Lebar = 35;
                PRE.Tebal_Font = System.Windows.FontWeights.Thin;
                PRE.xTextAlignment = System.Windows.TextAlignment.Center;
                PRE.MouseUp += Xdc_MouseUp;
                Stackpanel_Counter.Children.Add(PRE);

                DragContent ACC = new DragContent();
                ACC.Text = ".ACC";
                ACC.DragData = "C." + (mulai + index_1).ToString() + ".ACC";
                ACC.DragFormat = "DataPicker_Counter_Reg";
                ACC.Lebar = 35;
                ACC.Tebal_Font = System.Windows.FontWeights.Thin;
                ACC.xTextAlignment = System.Windows.TextAlignment.Center;
                ACC.MouseUp += Xdc_MouseUp;
                Stackpanel_Counter.Children.Add(ACC);

                Header_Counter.Items.Add(Stackpanel_Counter);
            }
            return Header_Counter;
        }

        /// <summary>
        /// Builds the "P" menu with one row per SPWM channel, numbered from 1. Each row has six
        /// entries: the whole channel ("DataPicker_SPWM"), the bit fields .EN and .ST
        /// ("DataPicker_SPWM_Bit"), and the register fields .ON, .OFF and .ACC
        /// ("DataPicker_SPWM_Reg").
        /// </summary>
        public static System.Windows.Controls.MenuItem bikin_tabel_SPWM(int jumlah_SPWM)
        {
            System.Windows.Controls.MenuItem Header_SPWM = new System.Windows.Controls.MenuItem();
            Header_SPWM.Header = "P";

            int mulai = 0;
            for (int index_1 = 1; index_1 <= jumlah_SPWM; index_1++)
            {
                StackPanel Stackpanel_SPWM = new StackPanel();
                Stackpanel_SPWM.Orientation = System.Windows.Controls.Orientation.Horizontal;
                DragContent xdc = new DragContent();
                // The menu header and the address prefix are both "P", so channel 1 is dragged as
                // "P.1" and its fields as "P.1.EN" and so on.
                xdc.Text = "P." + (mulai + index_1).ToString();
                xdc.DragData = "P." + (mulai + index_1).ToString();
                xdc.DragFormat = "DataPicker_SPWM";
                xdc.Lebar = 25;
                xdc.Tebal_Font = System.Windows.FontWeights.Bold;
                xdc.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc.MouseUp += Xdc_MouseUp;
                Stackpanel_SPWM.Children.Add(xdc);

                DragContent EN = new DragContent();
                EN.Text = ".EN";
                EN.DragData = "P." + (mulai + index_1).ToString() + ".EN";
                EN.DragFormat = "DataPicker_SPWM_Bit";
                EN.Lebar = 25;
                EN.xTextAlignment = System.Windows.TextAlignment.Center;
                EN.MouseUp += Xdc_MouseUp;
                Stackpanel_SPWM.Children.Add(EN);

                DragContent ST = new DragContent();
                ST.Text = ".ST";
                ST.DragData = "P." + (mulai + index_1).ToString() + ".ST";
                ST.DragFormat = "DataPicker_SPWM_Bit";
                ST.Lebar = 25;
                ST.xTextAlignment = System.Windows.TextAlignment.Center;
                ST.MouseUp += Xdc_MouseUp;
                Stackpanel_SPWM.Children.Add(ST);

                DragContent ON = new DragContent();
                ON.Text = ".ON";
                ON.DragData = "P." + (mulai + index_1).ToString() + ".ON";
                ON.DragFormat = "DataPicker_SPWM_Reg";
                ON.Lebar = 25;
                ON.xTextAlignment = System.Windows.TextAlignment.Center;
                ON.MouseUp += Xdc_MouseUp;
                Stackpanel_SPWM.Children.Add(ON);

                DragContent OFF = new DragContent();
                OFF.Text = ".OFF";
                OFF.DragData = "P." + (mulai + index_1).ToString() + ".OFF";
                OFF.DragFormat = "DataPicker_SPWM_Reg";
                OFF.Lebar = 35;
                OFF.xTextAlignment = System.Windows.TextAlignment.Center;
                OFF.MouseUp += Xdc_MouseUp;
                Stackpanel_SPWM.Children.Add(OFF);

                DragContent ACC = new DragContent();
                ACC.Text = ".ACC";
                ACC.DragData = "P." + (mulai + index_1).ToString() + ".ACC";
                ACC.DragFormat = "DataPicker_SPWM_Reg";
                ACC.Lebar = 35;
                ACC.xTextAlignment = System.Windows.TextAlignment.Center;
                ACC.MouseUp += Xdc_MouseUp;
                Stackpanel_SPWM.Children.Add(ACC);

                Header_SPWM.Items.Add(Stackpanel_SPWM);
            }
            return Header_SPWM;
        }

        /// <summary>
        /// Builds the "I" menu as rows of five consecutive registers. The row count is
        /// jumlah_register / 5 in integer division, so any remainder is dropped: jumlah_register =
        /// 23 gives 4 rows, I.1 to I.20. Zero-based rows 12 to 15 are coloured Warna.Kuning and
        /// rows 16 to 19 Warna.Orange; all other rows keep Warna.Putih.
        /// </summary>
        public static System.Windows.Controls.MenuItem bikin_tabel_Integer(int jumlah_register)
        {
            System.Windows.Controls.MenuItem Header_Integer = new System.Windows.Controls.MenuItem();
            Header_Integer.Header = "I";
            // jumlah_baris is computed once in the loop initializer, so the row count is fixed
            // before the first row is built.
            for (int jumlah_baris = jumlah_register / 5, index_baris = 0; index_baris < jumlah_baris; index_baris++)
            {
                // c counts the registers in earlier rows, and the five entries use c + 1 to c + 5.
                // For index_baris = 2 that gives I.11 to I.15.
                int c = index_baris * 5;
                StackPanel Stackpanel_int = new StackPanel();
                Stackpanel_int.Orientation = System.Windows.Controls.Orientation.Horizontal;

                DragContent xdc1 = new DragContent();
                // Text joins the int directly while DragData calls ToString(). Both produce the
                // same string, for example "I.11".
                xdc1.Text = "I." + (c + 1);
                xdc1.DragData = "I." + (c + 1).ToString();
                xdc1.DragFormat = "DataPicker_Integer";
                xdc1.Lebar = 35;
                xdc1.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc1.xTextAlignment = System.Windows.TextAlignment.Center;
                // Every entry first gets Putih as Warna_background_asal. The banding block below
                // overwrites it only for rows 12 to 19.
                xdc1.Warna_background_asal = Warna.Putih;
                xdc1.MouseUp += Xdc_MouseUp;
                Stackpanel_int.Children.Add(xdc1);
                // The ToolTip is set after the entry is added to the row; it copies the
                // already-assigned DragData.
                xdc1.ToolTip = xdc1.DragData;


                DragContent xdc2 = new DragContent();
                xdc2.Text = "I." + (c + 2);
                xdc2.DragData = "I." + (c + 2).ToString();
                xdc2.DragFormat = "DataPicker_Integer";
                xdc2.Lebar = 35;
                xdc2.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc2.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc2.Warna_background_asal = Warna.Putih;
                xdc2.MouseUp += Xdc_MouseUp;
                Stackpanel_int.Children.Add(xdc2);
                xdc2.ToolTip = xdc2.DragData;

                DragContent xdc3 = new DragContent();
                xdc3.Text = "I." + (c + 3);
                xdc3.DragData = "I." + (c + 3).ToString();
                xdc3.DragFormat = "DataPicker_Integer";
                xdc3.Lebar = 35;
                xdc3.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc3.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc3.Warna_background_asal = Warna.Putih;
                xdc3.MouseUp += Xdc_MouseUp;
                Stackpanel_int.Children.Add(xdc3);
                xdc3.ToolTip = xdc3.DragData;

                DragContent xdc4 = new DragContent();
                xdc4.Text = "I." + (c + 4);
                xdc4.DragData = "I." + (c + 4).ToString();
                xdc4.DragFormat = "DataPicker_Integer";
                xdc4.Lebar = 35;
                xdc4.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc4.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc4.Warna_background_asal = Warna.Putih;
                xdc4.MouseUp += Xdc_MouseUp;
                Stackpanel_int.Children.Add(xdc4);
                xdc4.ToolTip = xdc4.DragData;

                DragContent xdc5 = new DragContent();
                xdc5.Text = "I." + (c + 5);
                xdc5.DragData = "I." + (c + 5).ToString();
                xdc5.DragFormat = "DataPicker_Integer";
                xdc5.Lebar = 35;
                xdc5.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc5.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc5.Warna_background_asal = Warna.Putih;
                xdc5.MouseUp += Xdc_MouseUp;
                Stackpanel_int.Children.Add(xdc5);
                xdc5.ToolTip = xdc5.DragData;

                // For index_baris 12 to 15, c runs from 60 to 75, so registers I.61 to I.80 get
                // Kuning for both Warna and Warna_background_asal. These rows exist only when
                // jumlah_register is at least 65.
                if (index_baris > 11 && index_baris < 16) // Kuning
                {
                    xdc1.Warna = Warna.Kuning;
                    xdc2.Warna = Warna.Kuning;
                    xdc3.Warna = Warna.Kuning;
                    xdc4.Warna = Warna.Kuning;
                    xdc5.Warna = Warna.Kuning;

                    xdc1.Warna_background_asal = Warna.Kuning;
                    xdc2.Warna_background_asal = Warna.Kuning;
                    xdc3.Warna_background_asal = Warna.Kuning;
                    xdc4.Warna_background_asal = Warna.Kuning;
                    xdc5.Warna_background_asal = Warna.Kuning;
                }
                else if (index_baris > 15 && index_baris < 20) // Orange
                {
                    // Rows 16 to 19 cover I.81 to I.100. Menus with fewer than 17 rows never reach
                    // this branch, and rows 20 and above match neither branch and stay Putih.
                    xdc1.Warna = Warna.Orange;
                    xdc2.Warna = Warna.Orange;
                    xdc3.Warna = Warna.Orange;
                    xdc4.Warna = Warna.Orange;
                    xdc5.Warna = Warna.Orange;

                    xdc1.Warna_background_asal = Warna.Orange;
                    xdc2.Warna_background_asal = Warna.Orange;
                    xdc3.Warna_background_asal = Warna.Orange;
                    xdc4.Warna_background_asal = Warna.Orange;
                    xdc5.Warna_background_asal = Warna.Orange;
                }

                Header_Integer.Items.Add(Stackpanel_int);
            }
            return Header_Integer;
        }

        /// <summary>
        /// Builds the "L" menu with the same five-per-row layout and integer-division row count as
        /// bikin_tabel_Integer. It uses the prefix "L." and DragFormat "DataPicker_Long", but has
        /// no colour banding, so every entry keeps Warna.Putih. For jumlah_register = 12 it yields
        /// 2 rows, L.1 to L.10.
        /// </summary>
        public static System.Windows.Controls.MenuItem bikin_tabel_Long(int jumlah_register)
        {
            System.Windows.Controls.MenuItem Header_Long = new System.Windows.Controls.MenuItem();
            Header_Long.Header = "L";
            for (int jumlah_baris = jumlah_register / 5, index_baris = 0; index_baris < jumlah_baris; index_baris++)
            {
                // As in the integer table, row index_baris covers L.(c + 1) to L.(c + 5). For
                // example, index_baris = 1 gives L.6 to L.10.
                int c = index_baris * 5;
                StackPanel Stackpanel_Long = new StackPanel();
                Stackpanel_Long.Orientation = System.Windows.Controls.Orientation.Horizontal;

                DragContent xdc1 = new DragContent();
                xdc1.Text = "L." + (c + 1);
                xdc1.DragData = "L." + (c + 1).ToString();
                xdc1.DragFormat = "DataPicker_Long";
                xdc1.Lebar = 35;
                xdc1.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc1.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc1.Warna_background_asal = Warna.Putih;
                xdc1.MouseUp += Xdc_MouseUp;
                Stackpanel_Long.Children.Add(xdc1);
                xdc1.ToolTip = xdc1.DragData;


                DragContent xdc2 = new DragContent();
                xdc2.Text = "L." + (c + 2);
                xdc2.DragData = "L." + (c + 2).ToString();
                xdc2.DragFormat = "DataPicker_Long";
                xdc2.Lebar = 35;
                xdc2.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc2.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc2.Warna_background_asal = Warna.Putih;
                xdc2.MouseUp += Xdc_MouseUp;
                Stackpanel_Long.Children.Add(xdc2);
                xdc2.ToolTip = xdc2.DragData;

                DragContent xdc3 = new DragContent();
                xdc3.Text = "L." + (c + 3);
                xdc3.DragData = "L." + (c + 3).ToString();
                xdc3.DragFormat = "DataPicker_Long";
                xdc3.Lebar = 35;
                xdc3.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc3.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc3.Warna_background_asal = Warna.Putih;
                xdc3.MouseUp += Xdc_MouseUp;
                Stackpanel_Long.Children.Add(xdc3);
                xdc3.ToolTip = xdc3.DragData;

                DragContent xdc4 = new DragContent();
                xdc4.Text = "L." + (c + 4);
                xdc4.DragData = "L." + (c + 4).ToString();
                xdc4.DragFormat = "DataPicker_Long";
                xdc4.Lebar = 35;
                xdc4.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc4.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc4.Warna_background_asal = Warna.Putih;
                xdc4.MouseUp += Xdc_MouseUp;
                Stackpanel_Long.Children.Add(xdc4);
                xdc4.ToolTip = xdc4.DragData;

                DragContent xdc5 = new DragContent();
                xdc5.Text = "L." + (c + 5);
                xdc5.DragData = "L." + (c + 5).ToString();
                xdc5.DragFormat = "DataPicker_Long";
                xdc5.Lebar = 35;
                xdc5.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc5.xTextAlignment = System.Windows.TextAlignment.Center;
                xdc5.Warna_background_asal = Warna.Putih;

                xdc5.MouseUp += Xdc_MouseUp;
                Stackpanel_Long.Children.Add(xdc5);
                xdc5.ToolTip = xdc5.DragData;

                Header_Long.Items.Add(Stackpanel_Long);
            }
            return Header_Long;
        }

        /// <summary>
        /// Builds the "A" menu with one entry per register, A.1 to A.jumlah_register. Entries are
        /// added straight to the MenuItem without a StackPanel row, so each one is its own menu
        /// item.
        /// </summary>
        public static System.Windows.Controls.MenuItem bikin_tabel_analog(int jumlah_register)
        {
            System.Windows.Controls.MenuItem Header_Analog = new System.Windows.Controls.MenuItem();
            Header_Analog.Header = "A";
            for (int index_input = 1; index_input <= jumlah_register; index_input++)
            {
                DragContent xdc1 = new DragContent();
                xdc1.Text = ("A." + index_input.ToString());
                xdc1.DragData = "A." + index_input.ToString();
                xdc1.DragFormat = "DataPicker_Analog";
                xdc1.Lebar = 40;
                xdc1.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                xdc1.xTextAlignment = System.Windows.TextAlignment.Center;

                xdc1.MouseUp += Xdc_MouseUp;
                Header_Analog.Items.Add(xdc1);
                xdc1.ToolTip = xdc1.DragData;
            }
            return Header_Analog;
        }

        /// <summary>
        /// Builds the "D" menu with one entry per index, starting at 1. The switch picks a text
        /// suffix for indices 1 to 7, and any higher index gets an empty suffix. DragData and the
        /// ToolTip carry only "D.n", never the suffix.
        /// </summary>
        public static System.Windows.Controls.MenuItem bikin_tabel_datetime(int jumlah_register)
        {
            System.Windows.Controls.MenuItem Header_Datetime = new System.Windows.Controls.MenuItem();
            Header_Datetime.Header = "D";
            for (int index_input = 1; index_input <= jumlah_register; index_input++)
            {
                string isi;
                // Every case assigns isi and default covers all other values, so isi is definitely
                // assigned before it is read, as C# requires.
                switch (index_input)
                {
                    case 1:
                        {
                            isi = " detik";
                            break;
                        }
                    case 2:
                        {
                            isi = " menit";
                            break;
                        }
                    case 3:
                        {
                            isi = " jam";
                            break;
                        }
                    case 4:
                        {
                            isi = " Hari";
                            break;
                        }
                    case 5:
                        {
                            isi = " tanggal";
                            break;
                        }
                    case 6:
                        {
                            isi = " bulan";
                            break;
                        }
                    case 7:
                        {
                            isi = " tahun";
                            break;
                        }
                    default:
                        {
                            isi = string.Empty;
                            break;
                        }
                }

                DragContent xdc1 = new DragContent();
                // The label joins "D.", the index, " - " and the suffix. For index 3 that is "D.3
                // - " followed by " jam", and for index 8 it ends right after " - ".
                xdc1.Text = ("D." + index_input.ToString() + " - " + isi);
                xdc1.DragData = "D." + index_input.ToString();
                xdc1.DragFormat = "DataPicker_DateTime";
                xdc1.Lebar = 110;
                xdc1.Tebal_Font = System.Windows.FontWeights.Thin;
                xdc1.xTextAlignment = System.Windows.TextAlignment.Left;

                xdc1.MouseUp += Xdc_MouseUp;
                Header_Datetime.Items.Add(xdc1);
                xdc1.ToolTip = xdc1.DragData;
            }
            return Header_Datetime;
        }

        /// <summary>
        /// Each read of this property builds a new RelayCommand around cmd_instruksi_ex and
        /// cmd_instruksi_can. A binding that reads it once keeps that one instance.
        /// </summary>
        public ICommand Cmd_Ganti_Instruksi
        {
            get { return new RelayCommand(cmd_instruksi_ex, cmd_instruksi_can); }
        }
        private void cmd_instruksi_ex()
        {
            // Flips the flag on Jendela_Toolbox, so repeated execution alternates between the two
            // states.
            Jendela_Toolbox.IsVisible = !Jendela_Toolbox.IsVisible;
        }
        private Boolean cmd_instruksi_can()
        {
            // Returns a constant true, so the command is enabled in every state.
            return true;
        }

        /// <summary>
        /// Follows the same pattern as Cmd_Ganti_Instruksi, but toggles Data_Picker_IsVisible on
        /// this Project.
        /// </summary>
        public ICommand Cmd_Ganti_Pungut
        {
            get { return new RelayCommand(cmd_pungut_ex, cmd_pungut_can); }
        }
        private void cmd_pungut_ex()
        {
            // Each execution inverts the current value, so two runs in a row restore the starting
            // state.
            Data_Picker_IsVisible = !Data_Picker_IsVisible;
        }
        private Boolean cmd_pungut_can()
        {
            return true;
        }

        /// <summary>
        /// Like the other two command properties, this builds a new RelayCommand on every read.
        /// Executing it runs Save on this instance.
        /// </summary>
        public ICommand Cmd_simpan
        {
            get { return new RelayCommand(Cmd_simpan_ex, Cmd_simpan_can); }
        }
        private void Cmd_simpan_ex()
        {
            Save();
        }
        private Boolean Cmd_simpan_can()
        {
            // Returns a constant true, so nothing here ever disables saving.
            return true;
        }

        #region Init_alias
        /// <summary>
        /// Adds the string columns Alamat and alias, in that order, to each of the five alias
        /// tables. Run it once and before alias_clear, whose rows supply two values in this order.
        /// Calling it again would try to add the same column names a second time.
        /// </summary>
        static public void alias_init()
        {
            Alias_Switch.Columns.Add("Alamat", typeof(System.String));
            Alias_Switch.Columns.Add("alias", typeof(System.String));

            Alias_Relay.Columns.Add("Alamat", typeof(System.String));
            Alias_Relay.Columns.Add("alias", typeof(System.String));

            Alias_Binary.Columns.Add("Alamat", typeof(System.String));
            Alias_Binary.Columns.Add("alias", typeof(System.String));

            Alias_Integer.Columns.Add("Alamat", typeof(System.String));
            Alias_Integer.Columns.Add("alias", typeof(System.String));

            Alias_Long.Columns.Add("Alamat", typeof(System.String));
            Alias_Long.Columns.Add("alias", typeof(System.String));
        }

        /// <summary>
        /// Empties the five alias tables and refills them with default rows, each with an empty
        /// alias. The defaults are 128 switch addresses ("S.1" to "S.128"), 128 relay addresses
        /// ("R.1" to "R.128"), 200 binary, 100 integer and 6 long. Each table is cleared first, so
        /// calling it again does not stack duplicate addresses.
        /// </summary>
        static public void alias_clear()
        {
            Alias_Switch.Clear();
            Alias_Relay.Clear();
            Alias_Binary.Clear();
            Alias_Integer.Clear();
            Alias_Long.Clear();
            // One loop fills both the switch and relay tables, because both use the count of 128.
            for (int i = 0; i < 128; i++)
            {
                // Row values follow the column order from alias_init: the address goes into Alamat
                // and string.Empty into alias.
                Alias_Switch.Rows.Add("S." + (i + 1).ToString(), string.Empty);
                Alias_Relay.Rows.Add("R." + (i + 1).ToString(), string.Empty);
            }
            for (int i = 0; i < 200; i++)
            {
                // Binary aliases are listed per bit, B.1 to B.200, in the same "B.n" form as the
                // DragData of the B menu.
                Alias_Binary.Rows.Add("B." + (i + 1).ToString(), string.Empty);
            }
            for (int i = 0; i < 100; i++)
            {
                Alias_Integer.Rows.Add("I." + (i + 1).ToString(), string.Empty);
            }
            // The long table gets six rows, L.1 to L.6, in the same "L.n" form used by the L menu.
            for (int i = 0; i < 6; i++)
            {
                Alias_Long.Rows.Add("L." + (i + 1).ToString(), string.Empty);
            }
        }
        #endregion
    }
}
