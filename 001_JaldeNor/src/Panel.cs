using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace JaldeNor
{
    /// <summary>
    /// The simulation panel: it hosts Sim_Dasar, the panel the simulation uses.
    /// </summary>
    public class Ctrl_Simulasi : UserControl
    {
        public Ctrl_Simulasi()
        {
            Project.SimDasar = new Simulasi.Sim_Dasar();
            SIM.Simulasi_Sekarang = Project.SimDasar;
            Content = Project.SimDasar;
        }
    }

    public class Ctrl_Variabel : UserControl
    {
        public Ctrl_Variabel() { }
    }

    public class Ctrl_Toolbox : UserControl
    {
        public Ctrl_Toolbox() { }
    }

    public class Ctrl_DM : UserControl
    {
        public Ctrl_DM() { }
    }

    public class Ctrl_Data_Panel : UserControl
    {
        public Ctrl_Data_Panel() { }
    }

    public class Ctrl_Editor : UserControl
    {
        public Ctrl_Editor() { }
    }

    public class Ctrl_Data : UserControl { }

    public class Ctrl_Register : UserControl
    {
        public Ctrl_Register() { }
    }

    public class TestPage : Window
    {
        public TestPage() { }
    }

    public class ArduCompDialog : Window
    {
        public ArduCompDialog(Hardware hardware) { }
    }

    /// <summary>
    /// A cell of the data picker: it shows its text, drags its address (DragData) in its format,
    /// and is marked (Warna) when a rung uses its variable.
    /// </summary>
    public class DragContent : Border
    {
        private readonly TextBlock tulisan = new TextBlock();

        public DragContent()
        {
            Child = tulisan;
            BorderBrush = Brushes.LightGray;
            BorderThickness = new Thickness(0.5);
            Warna = Brushes.White;
            MouseMove += (s, e) =>
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                    DragDrop.DoDragDrop(this, new DataObject(DragFormat, DragData), DragDropEffects.Copy);
            };
        }

        public string Text { get { return tulisan.Text; } set { tulisan.Text = value; } }
        public string DragData { get; set; }
        public string DragFormat { get; set; }
        public double Lebar { get { return Width; } set { Width = value; } }
        public FontWeight Tebal_Font { get { return tulisan.FontWeight; } set { tulisan.FontWeight = value; } }
        public Brush Warna_tulisan { get { return tulisan.Foreground; } set { tulisan.Foreground = value; } }
        public TextAlignment xTextAlignment { get { return tulisan.TextAlignment; } set { tulisan.TextAlignment = value; } }
        public Brush Warna { get { return Background; } set { Background = value; } }
        public Brush Warna_background_asal { get; set; }
    }
}
