using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using EEPROM;

namespace GLADIUS
{
    /// <summary>
    /// Interaction logic for AK47.xaml
    /// </summary>
    public partial class AK47 : Window
    {
        private void BRIGHTNESSSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Skipped while the slider field is still null during window loading.
            if (BRIGHTNESSSlider != null)
            {
                // Truncating to a whole byte snaps fractional slider positions, so the switch sees
                // 0 to 3. Any other value leaves ProfileData[20] as it was.
                BRIGHTNESSSlider.Value = (byte)(BRIGHTNESSSlider.Value);
                switch ((int)BRIGHTNESSSlider.Value)
                {
                    // The four levels are equal steps of 85 up to 0xFF, so level 2 stores 170
                    // (0xAA).
                    case 0:
                        EEPROM.EEPROMAddress.ProfileData[20] = 0x00;
                        break;
                    case 1:
                        EEPROM.EEPROMAddress.ProfileData[20] = 0x55;
                        break;
                    case 2:
                        EEPROM.EEPROMAddress.ProfileData[20] = 0xAA;
                        break;
                    case 3:
                        EEPROM.EEPROMAddress.ProfileData[20] = 0xFF;
                        break;
                }//LED亮度                   

                // The lighting checkbox follows the brightness, so zero unticks it.
                if (BRIGHTNESSSlider.Value == 0)
                {
                    SignLight.IsChecked = false;
                }
                else
                {
                    SignLight.IsChecked = true;
                }
                if (Pagechange == false) SaveButtonEN(); //default Page Changed Need to Trigger button Save LED ON ,otherwise not trigger when enter this page if last page was exit by save LED ON                        
                PathBRIGHTNESSSliderBar();
            }
        }

        private void DPIV_MouseEnter(object sender, MouseEventArgs e)
        {
            // OverrideCursor applies to the whole application until it is set again.
            Mouse.OverrideCursor = Cursors.IBeam;
        }

        private void DPIV_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }
    }
}
