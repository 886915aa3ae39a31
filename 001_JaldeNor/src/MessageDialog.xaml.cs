/*
 * Modal text-entry dialog: the constructor sets the text box's length limit, starting text and
 * line limit, and the caller reads Keterangan once the dialog returns true. Keterangan changes
 * only when the dialog closes with true, either from Button_Click_1 or from Return at the line
 * limit.
 */
using MahApps.Metro;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;

namespace JaldeNor
{
    /// <summary>
    /// Interaction logic for MessageDialog.xaml
    /// </summary>
    public partial class MessageDialog : Window
    {
        public string Keterangan = string.Empty;
        public int Panjang_Max = 20;
        public int jumlah_max_baris = 2;
        public MessageDialog(int xPanjangMax, string xketerangan, int xjumlah_max_baris)
        {
            InitializeComponent();
            txt_keterangan.MaxLength = xPanjangMax;
            txt_keterangan.Text = xketerangan;
            jumlah_max_baris= xjumlah_max_baris; 

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Keterangan = txt_keterangan.Text;
            DialogResult = true;
        }

        private void txt_keterangan_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            // Records the line count followed by the key name, for example "2Return", on each key
            // press.
            Project.Pesan = txt.LineCount.ToString() + e.Key.ToString() ;
            // Return is accepted only when LineCount equals jumlah_max_baris exactly, so with a
            // limit of 2, Return on a one-line entry is not taken here.
            if (e.Key == Key.Return && txt.LineCount == jumlah_max_baris)
            {
                Keterangan = txt.Text;
                DialogResult = true;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txt_keterangan.Focus();
        }
    }
}
