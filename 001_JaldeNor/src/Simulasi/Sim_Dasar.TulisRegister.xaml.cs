using System.Windows;
using System.Windows.Controls;

namespace JaldeNor.Simulasi
{
    /// <summary>
    /// Interaction logic for Sim_Dasar.xaml
    /// </summary>
    public partial class Sim_Dasar : UserControl, ISimulasi
    {
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            int nilai;
            if (SIM.IsSimulasiAktif)
            {
                if (int.TryParse(txt_nilai2.Text, out nilai))
                {
                    if (code.validasi_register_I(txt_sumber2.Text, "I"))
                    {
                        int pointer = code.ambil_pointer_register_2(txt_sumber2.Text);
                        // Registers are 1-based and two bytes wide, so pointer 3 lands at
                        // PetaMemori.Integer + 4; the cast to short wraps, so 40000 is stored as
                        // -25536.
                        code.Tulis_SRAM_Short(PetaMemori.Integer + ((pointer - 1) * 2), (short)nilai);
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
                if (int.TryParse(txt_nilai2.Text, out nilai))
                {
                    if (code.validasi_register_I(txt_sumber2.Text, "I"))
                    {
                        byte pointer = (byte)code.ambil_pointer_register_2(txt_sumber2.Text);
                        byte[] query = null;
                        // The query carries the project's slave address and the 0-based register
                        // index, so register 1 goes out as index 0.
                        BikinQuery_Kontrol_register(Project.modbus_slave_add, ref query, (byte)(pointer - 1), (short)nilai);
                        // Nothing here sends the query or waits for a reply; it is only left on
                        // SIM with the request flag raised.
                        SIM.HMI_request = true;
                        SIM.HMI_Modbus = query;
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
    }
}
