using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Animation;


using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using Microsoft.Win32;

namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : System.Windows.Window
    {
        #region DPI 鍵盤事件
        private void DPIV1_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The value is processed only while Write is enabled.
            if (Write.IsEnabled)
            {
                DPIV1Va();
            }

        }
        private void DPIV1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // OverrideCursor applies to the whole application, so DPIV1_MouseLeave must reset it
            // to null.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.IBeam;
        }
        private void DPIV1_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// The handler runs on both enabling and disabling, including the disable done after a
        /// rename.
        /// </summary>
        private void TextBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Rename.Focus();
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox t1 = (TextBox)sender;
            if (Profile1.IsChecked == true)
            {
                if (t1.Text == "")
                {
                    t1.Text = "Profile1";
                }
                this.Profile1.Content = t1.Text;
                this.Profile1.ToolTip = this.Profile1.Content;
            }

            // The device gets Rename's text, not the sender's. The "Profile1" default set above
            // only reaches it when the sender is Rename.
            string Vec_String = Rename.Text;
            // UTF-16 takes two bytes per character, so "Profile1" gives 16 bytes. That count goes
            // out in the length report, and buffer bytes 16 to 46 stay zero.
            byte[] Vec_asciiBytes = System.Text.Encoding.Unicode.GetBytes(Vec_String);

            // The length report goes out first and is followed by a 50 ms pause before the byte
            // reports.
            MainPage.Functions.SetFeature(new byte[] { 0X0C, 0XDE, 0X51, 0X01, (byte)Vec_asciiBytes.Length }, MainPage.Define.HIDDevice);
            MainPage.Functions.DelayTime(50);

            // A fresh zeroed buffer is made on every rename, so a shorter name leaves no bytes
            // behind from the previous one. All 47 bytes are always sent, whatever the name
            // length.
            EEPROM.EEPROMAddress.ProfileName = new byte[47];

            for (int i = 0; i < Vec_asciiBytes.Length; i++)
            {
                EEPROM.EEPROMAddress.ProfileName[i] = Vec_asciiBytes[i];
            }

            for (int i = 0; i < 47; i++)
            {
                // Each byte has its own report. The third field steps from 0x52 for byte 0 to 0x80
                // for byte 46.
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xDE, (byte)(0X52 + i), 0x01, EEPROM.EEPROMAddress.ProfileName[i] }, MainPage.Define.HIDDevice);
            }

            Rename.Visibility = Visibility.Hidden;
            Rename.IsEnabled = false;
        }
        /// <summary>
        /// Enter only updates the profile label and hides the box. No feature reports are sent from
        /// this handler.
        /// </summary>
        private void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            if (e.Key == Key.Enter)
            {

                TextBox t1 = (TextBox)sender;
                if (Profile1.IsChecked == true)
                {
                    if (t1.Text == "")
                    {
                        t1.Text = "Profile1";
                    }
                    this.Profile1.Content = t1.Text;
                    this.Profile1.ToolTip = this.Profile1.Content;
                }

                Rename.Visibility = Visibility.Hidden;
                Rename.IsEnabled = false;
            }

        }
        #endregion

        #region Tab
        private void Tab_Checked(object sender, RoutedEventArgs e)
        {
            // The save button state is captured before the page setup call, so it can be restored
            // afterwards whatever that call does to Write.
            bool Write_ing;
            if (Write.IsEnabled)
            {
                Write_ing = true;
            }
            else
            {
                Write_ing = false;
            }

            ((RadioButton)sender).Foreground = Color6;
            if (((RadioButton)sender).Name == "Buttons")
            {
                // Each page is set up only while its Page flag is false.
                if (!MainPage.LabelSet.Page1S)
                {
                    ButtonSet();
                }
            }
            else if (((RadioButton)sender).Name == "Performace")
            {
                if (!MainPage.LabelSet.Page2S)
                {
                    PerformaceSet();
                }
            }
            else if (((RadioButton)sender).Name == "Lighting")
            {
                if (!MainPage.LabelSet.Page3S)
                {
                    CalibrationSet();
                }
            }
            else if (((RadioButton)sender).Name == "CALIBRATION")
            {
                if (!MainPage.LabelSet.Page4S)
                {
                    Calibration_CopySet();
                }
            }


            if (Write_ing)
            {
                SaveButtonEN();
            }
            else
            {
                SaveButtonDIS();
            }
        }
        private void Tab_UnChecked(object sender, RoutedEventArgs e)
        {
            ((RadioButton)sender).Foreground = Color13;
        }
        #endregion

        #region 按鈕設定
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button t1 = (Button)sender;
            if (t1.Name == "B1" || t1.Name == "B2" || t1.Name == "B5" || t1.Name == "B6" || t1.Name == "B7" || t1.Name == "B3" || t1.Name == "B4" || t1.Name == "B8" ||
                t1.Name == "B1_M" || t1.Name == "B2_M" || t1.Name == "B5_M" || t1.Name == "B6_M" || t1.Name == "B7_M" || t1.Name == "B3_M" || t1.Name == "B4_M" || t1.Name == "B8_M")
            {
                if (t1.Name == "B1" || t1.Name == "B1_M")
                {
                    MainPage.Language.ButtonName = MainPage.Language.Text016;
                    // Each button reads its own ProfileData slot. The slots are 5 bytes apart,
                    // from 23 for B1 to 58 for B7.
                    ShowWindow(B1.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[23], Variable.KeyCount.Left);
                    // This clears the hover highlight set in Button_MouseEnter before the key
                    // settings are reloaded.
                    B1P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (t1.Name == "B2" || t1.Name == "B2_M")
                {
                    MainPage.Language.ButtonName = MainPage.Language.Text017;
                    ShowWindow(B2.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[28], Variable.KeyCount.Right);
                    B2P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (t1.Name == "B3" || t1.Name == "B3_M")
                {
                    MainPage.Language.ButtonName = MainPage.Language.Text018;
                    ShowWindow(B3.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[43], Variable.KeyCount.Forward);
                    B3P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (t1.Name == "B4" || t1.Name == "B4_M")
                {
                    MainPage.Language.ButtonName = MainPage.Language.Text019;
                    ShowWindow(B4.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[38], Variable.KeyCount.Backward);
                    B4P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (t1.Name == "B5" || t1.Name == "B5_M")
                {
                    MainPage.Language.ButtonName = MainPage.Language.Text020;
                    ShowWindow(B5.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[53], Variable.KeyCount.DPI_PLUS);
                    B5P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (t1.Name == "B6" || t1.Name == "B6_M")
                {
                    MainPage.Language.ButtonName = MainPage.Language.Text021;
                    ShowWindow(B6.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[33], Variable.KeyCount.Middle);
                    B6P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (t1.Name == "B7" || t1.Name == "B7_M")
                {
                    MainPage.Language.ButtonName = MainPage.Language.Text022;
                    ShowWindow(B7.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[58], Variable.KeyCount.DPI_MINUS);
                    B7P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (t1.Name == "B8" || t1.Name == "B8_M")
                {
                    MainPage.Language.ButtonName = MainPage.Language.Text023;
                    ShowWindow(B8.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[48], Variable.KeyCount.DPI_SyncST);
                    B8P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
            }
        }
        private void Button_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Button t1 = (Button)sender;
            // A button and its _M twin share one highlight panel.
            if (t1.Name == "B1" || t1.Name == "B1_M")
            {
                MainPage.LabelSet.BackGround(B1P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line01_d.png", UriKind.Absolute), Color2);
            }
            else if (t1.Name == "B2" || t1.Name == "B2_M")
            {
                MainPage.LabelSet.BackGround(B2P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line02_d.png", UriKind.Absolute), Color2);
            }
            if (t1.Name == "B3" || t1.Name == "B3_M")
            {
                MainPage.LabelSet.BackGround(B3P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line03_d.png", UriKind.Absolute), Color2);
            }
            else if (t1.Name == "B4" || t1.Name == "B4_M")
            {
                MainPage.LabelSet.BackGround(B4P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line04_d.png", UriKind.Absolute), Color2);
            }
            else if (t1.Name == "B5" || t1.Name == "B5_M")
            {
                MainPage.LabelSet.BackGround(B5P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line05_d.png", UriKind.Absolute), Color2);
            }
            else if (t1.Name == "B6" || t1.Name == "B6_M")
            {
                MainPage.LabelSet.BackGround(B6P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line06_d.png", UriKind.Absolute), Color2);
            }
            else if (t1.Name == "B7" || t1.Name == "B7_M")
            {
                MainPage.LabelSet.BackGround(B7P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line07_d.png", UriKind.Absolute), Color2);
            }
            else if (t1.Name == "B8" || t1.Name == "B8_M")
            {
                MainPage.LabelSet.BackGround(B8P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line08_d.png", UriKind.Absolute), Color2);
            }
        }
        private void Button_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

            Button t1 = (Button)sender;
            // This undoes the highlight from Button_MouseEnter for the same panel.
            if (t1.Name == "B1" || t1.Name == "B1_M")
            {
                B1P.Background = null;
            }
            else if (t1.Name == "B2" || t1.Name == "B2_M")
            {
                B2P.Background = null;
            }
            if (t1.Name == "B3" || t1.Name == "B3_M")
            {
                B3P.Background = null;
            }
            else if (t1.Name == "B4" || t1.Name == "B4_M")
            {
                B4P.Background = null;
            }
            else if (t1.Name == "B5" || t1.Name == "B5_M")
            {
                B5P.Background = null;
            }
            else if (t1.Name == "B6" || t1.Name == "B6_M")
            {
                B6P.Background = null;
            }
            else if (t1.Name == "B7" || t1.Name == "B7_M")
            {
                B7P.Background = null;
            }
            else if (t1.Name == "B8" || t1.Name == "B8_M")
            {
                B8P.Background = null;
            }
        }
        private void BSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            
            // ValueChanged can fire while the XAML is still loading, before the BSlider field is
            // assigned, so the null check skips that early call.
            if (BSlider != null) {
                // Writing Value inside its own ValueChanged raises the event once more, but the
                // rounded value is already whole, so the nested call changes nothing and the
                // recursion stops there.
                BSlider.Value = Math.Round(BSlider.Value);
                // Each slider step adds 4 to the stored speed, for example 0 gives 4 and 2 gives
                // 12. The byte cast keeps only the low 8 bits, so a value above 62 would wrap.
                EEPROM.EEPROMAddress.ButtonSpeed = (byte)((4 + (BSlider.Value * 4)));
                SaveButtonEN();
            }
        }
        #endregion

    }
}
