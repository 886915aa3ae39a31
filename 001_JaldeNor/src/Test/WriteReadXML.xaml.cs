/*
 * Keeps name/value settings in a two-column table that starts with built-in rows, and lets the
 * user save it to an XML file under code.alamat_data, load it back, and look up a value by name.
 * Lookups use whichever table was last built or loaded.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JaldeNor.Test
{
    /// <summary>
    /// Interaction logic for WriteReadXML.xaml
    /// </summary>
    public partial class WriteReadXML : Window
    {
        #region "Create data Table"
        DataSet DS = new DataSet();
        DataTable table;

        #endregion
        public WriteReadXML()
        {
            InitializeComponent();
            table = GetTable();

        }
        public string IsiSettingan(string xNama)
        {

            // Doubling single quotes keeps a name like O'Neil a valid filter literal, and null is
            // treated as empty. The method returns the Nilai column of the first match, and throws
            // IndexOutOfRangeException when no row matches.
            return table.Select("Nama = '" + (xNama ?? "").Replace("'", "''") + "'")[0][1].ToString();

        }
        private static DataTable GetTable()
        {
            DataTable xTable = new DataTable("Settingan");
            xTable.Columns.Add("Nama", typeof(string));
            xTable.Columns.Add("Nilai", typeof(string));
            xTable.Rows.Add(new object[] { "COMPORT", "COM3" });
            xTable.Rows.Add(new object[] { "ALAMAT", "Indocin" });

            return xTable;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
                table.WriteXml(code.alamat_data + "\\Obvovia\\Setting.xml", true);
           

            
          
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A name with no match throws in IsiSettingan and is reported below.
                MessageBox.Show(IsiSettingan(textBox.Text));
            }
            catch (IndexOutOfRangeException)
            {
                MessageBox.Show("Setting tidak ditemukan: " + textBox.Text);
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Clearing first drops earlier rows, so loading again does not add duplicate rows.
            DS.Clear();
            DS.ReadXml(code.alamat_data + "\\Obvovia\\Setting.xml");
            // The loaded table replaces the built-in one for later lookups.
            table = DS.Tables[0];
            MessageBox.Show(table.Rows[0][1].ToString());
          
        }
    }
}
