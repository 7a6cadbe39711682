using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Macro;
using Resource;
using GLADIUS;
using HID_USB_SPATHA.DFU_driver;
using System.Security.Cryptography;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using ChauffeurAsset;

using HID_USB_SPATHA;
using System.Windows.Threading;
namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互\x52a8逻辑
    /// </summary>
    public partial class AK47 : Window
    {
        #region 裝置功能
        /// <summary>
        /// Fills the eight button captions from the 5-byte key groups in Data. Group n starts at 23
        /// + 5n and belongs to device macro slot n and to array Macro(n+1). For example, group 4 is
        /// at 43, uses slot 4 and Macro5, and is shown on B3. Captions do not follow slot order, so
        /// keep each triple (offset, slot byte, Macro array) together when editing. First is not
        /// read.
        /// </summary>
        private void LoadUIKeySetting(byte[] Data, Boolean First, String Name)
        {
            this.B1.Content = LoadKey(Data[23], Data[24], Data[25], Data[26], Data[27]);

            // A first key byte of 6 marks a macro assignment. The macro block is fetched from the
            // device only when Name matches Mode or this window's Name. Otherwise the cached
            // Macro1 contents are used.
            if (Data[23] == 6 && (Name == Mode || Name == this.Name))
            {
                // Byte 3 of the request selects the macro slot (0 here). The 250 ms delay comes
                // before the read so the device has the block ready.
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x00, 0x00, 0x00, 0x00 }, MainPage.Define.HIDDevice);
                MainPage.Functions.DelayTime(250);
                // The reply is 0x805 (2053) bytes. Bytes 4..2051 are the 2048-byte macro block.
                // The same bytes go into both Macro1 and MouseMacro1 so the two copies stay equal.
                byte[] MarcoData = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 0x805);
                for (int I = 4; I < 2052; I++)
                {
                    EEPROM.EEPROMAddress.Macro1[I - 4] = MarcoData[I];
                    EEPROM.EEPROMAddress.MouseMacro1[I - 4] = MarcoData[I];
                }

                // The name occupies bytes 6..47 of the block: 42 bytes, or 21 UTF-16 characters.
                // Byte 5 holds its length in bytes.
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro1[6 + I];
                }
                // 255 in the length byte means no name is stored, and the caption falls back to
                // "Macro". Other values must be at most 42, or Remove throws.
                if (EEPROM.EEPROMAddress.Macro1[5] != 255)
                {
                    // The byte length is halved to get a character count. For example, 10 bytes
                    // gives 5 characters, and everything after them is dropped.
                    B1.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro1[5] / 2);
                }
                else
                {
                    B1.Content = "Macro";
                }
            }
            else if (Data[23] == 6)
            {
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro1[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro1[5] != 255)
                {
                    B1.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro1[5] / 2);
                }
                else
                {
                    B1.Content = "Macro";
                }
            }
            // Group 1 (offset 28) maps to slot 1 and Macro2.
            this.B2.Content = LoadKey(Data[28], Data[29], Data[30], Data[31], Data[32]);

            if (Data[28] == 6 && (Name == Mode || Name == this.Name))
            {
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x01, 0x00, 0x00, 0x00 }, MainPage.Define.HIDDevice);
                MainPage.Functions.DelayTime(250);
                byte[] MarcoData = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 0x805);
                for (int I = 4; I < 2052; I++)
                {
                    EEPROM.EEPROMAddress.Macro2[I - 4] = MarcoData[I];
                    EEPROM.EEPROMAddress.MouseMacro2[I - 4] = MarcoData[I];
                }

                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro2[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro2[5] != 255)
                {
                    B2.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro2[5] / 2);
                }
                else
                {
                    B2.Content = "Macro";
                }
            }
            else if (Data[28] == 6)
            {
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro2[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro2[5] != 255)
                {
                    B2.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro2[5] / 2);
                }
                else
                {
                    B2.Content = "Macro";
                }
            }
            // Group 4 (offset 43) maps to slot 4 and Macro5. It is shown on B3.
            this.B3.Content = LoadKey(Data[43], Data[44], Data[45], Data[46], Data[47]);
            if (Data[43] == 6 && (Name == Mode || Name == this.Name))
            {
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x04, 0x00, 0x00, 0x00 }, MainPage.Define.HIDDevice);
                MainPage.Functions.DelayTime(250);
                byte[] MarcoData = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 0x805);
                for (int I = 4; I < 2052; I++)
                {
                    EEPROM.EEPROMAddress.Macro5[I - 4] = MarcoData[I];
                    EEPROM.EEPROMAddress.MouseMacro5[I - 4] = MarcoData[I];
                }

                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro5[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro5[5] != 255)
                {
                    B3.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro5[5] / 2);
                }
                else
                {
                    B3.Content = "Macro";
                }
            }
            else if (Data[43] == 6)
            {
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro5[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro5[5] != 255)
                {
                    B3.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro5[5] / 2);
                }
                else
                {
                    B3.Content = "Macro";
                }
            }
            // Group 3 (offset 38) maps to slot 3 and Macro4.
            this.B4.Content = LoadKey(Data[38], Data[39], Data[40], Data[41], Data[42]);
            if (Data[38] == 6 && (Name == Mode || Name == this.Name))
            {
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x03, 0x00, 0x00, 0x00 }, MainPage.Define.HIDDevice);
                MainPage.Functions.DelayTime(250);
                byte[] MarcoData = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 0x805);
                for (int I = 4; I < 2052; I++)
                {
                    EEPROM.EEPROMAddress.Macro4[I - 4] = MarcoData[I];
                    EEPROM.EEPROMAddress.MouseMacro4[I - 4] = MarcoData[I];
                }

                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro4[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro4[5] != 255)
                {
                    B4.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro4[5] / 2);
                }
                else
                {
                    B4.Content = "Macro";
                }
            }
            else if (Data[38] == 6)
            {
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro4[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro4[5] != 255)
                {
                    B4.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro4[5] / 2);
                }
                else
                {
                    B4.Content = "Macro";
                }
            }
            // Group 2 (offset 33) maps to slot 2 and Macro3. It is shown on B6.
            this.B6.Content = LoadKey(Data[33], Data[34], Data[35], Data[36], Data[37]);
            if (Data[33] == 6 && (Name == Mode || Name == this.Name))
            {
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x02, 0x00, 0x00, 0x00 }, MainPage.Define.HIDDevice);
                MainPage.Functions.DelayTime(250);
                byte[] MarcoData = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 0x805);
                for (int I = 4; I < 2052; I++)
                {
                    EEPROM.EEPROMAddress.Macro3[I - 4] = MarcoData[I];
                    EEPROM.EEPROMAddress.MouseMacro3[I - 4] = MarcoData[I];
                }

                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro3[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro3[5] != 255)
                {
                    B6.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro3[5] / 2);
                }
                else
                {
                    B6.Content = "Macro";
                }
            }
            else if (Data[33] == 6)
            {
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro3[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro3[5] != 255)
                {
                    B6.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro3[5] / 2);
                }
                else
                {
                    B6.Content = "Macro";
                }
            }
            // Group 6 (offset 53) maps to slot 6 and Macro7. It is shown on B5.
            this.B5.Content = LoadKey(Data[53], Data[54], Data[55], Data[56], Data[57]);
            if (Data[53] == 6 && (Name == Mode || Name == this.Name))
            {
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x06, 0x00, 0x00, 0x00 }, MainPage.Define.HIDDevice);
                MainPage.Functions.DelayTime(250);
                byte[] MarcoData = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 0x805);
                for (int I = 4; I < 2052; I++)
                {
                    EEPROM.EEPROMAddress.Macro7[I - 4] = MarcoData[I];
                    EEPROM.EEPROMAddress.MouseMacro7[I - 4] = MarcoData[I];
                }

                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro7[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro7[5] != 255)
                {
                    B5.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro7[5] / 2);
                }
                else
                {
                    B5.Content = "Macro";
                }
            }
            else if (Data[53] == 6)
            {
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro7[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro7[5] != 255)
                {
                    B5.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro7[5] / 2);
                }
                else
                {
                    B5.Content = "Macro";
                }
            }

            // Group 7 (offset 58) maps to slot 7 and Macro8.
            this.B7.Content = LoadKey(Data[58], Data[59], Data[60], Data[61], Data[62]);
            if (Data[58] == 6 && (Name == Mode || Name == this.Name))
            {
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x07, 0x00, 0x00, 0x00 }, MainPage.Define.HIDDevice);
                MainPage.Functions.DelayTime(250);
                byte[] MarcoData = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 0x805);
                for (int I = 4; I < 2052; I++)
                {
                    EEPROM.EEPROMAddress.Macro8[I - 4] = MarcoData[I];
                    EEPROM.EEPROMAddress.MouseMacro8[I - 4] = MarcoData[I];
                }

                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro8[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro8[5] != 255)
                {
                    B7.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro8[5] / 2);
                }
                else
                {
                    B7.Content = "Macro";
                }
            }
            else if (Data[58] == 6)
            {
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro8[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro8[5] != 255)
                {
                    B7.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro8[5] / 2);
                }
                else
                {
                    B7.Content = "Macro";
                }
            }
            // Group 5 (offset 48) maps to slot 5 and Macro6. It is shown on B8.
            this.B8.Content = LoadKey(Data[48], Data[49], Data[50], Data[51], Data[52]);
            if (Data[48] == 6 && (Name == Mode || Name == this.Name))
            {
                MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x05, 0x00, 0x00, 0x00 }, MainPage.Define.HIDDevice);
                MainPage.Functions.DelayTime(250);
                byte[] MarcoData = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 0x805);
                for (int I = 4; I < 2052; I++)
                {
                    EEPROM.EEPROMAddress.Macro6[I - 4] = MarcoData[I];
                    EEPROM.EEPROMAddress.MouseMacro6[I - 4] = MarcoData[I];
                }

                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro6[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro6[5] != 255)
                {
                    B8.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro6[5] / 2);
                }
                else
                {
                    B8.Content = "Macro";
                }
            }
            else if (Data[48] == 6)
            {
                byte[] MacroName = new byte[42];
                for (int I = 0; I < MacroName.Length; I++)
                {
                    MacroName[I] = EEPROM.EEPROMAddress.Macro6[6 + I];
                }
                if (EEPROM.EEPROMAddress.Macro6[5] != 255)
                {
                    B8.Content = System.Text.Encoding.Unicode.GetString(MacroName).Remove(EEPROM.EEPROMAddress.Macro6[5] / 2);
                }
                else
                {
                    B8.Content = "Macro";
                }
            }
        }
        /// <summary>
        /// Copies the eight 2048-byte macro blocks out of a stored profile into both Macro and
        /// MouseMacro arrays. Block k starts at 158 + 2048k. For example, Macro3 starts at 158 +
        /// 2*2048 = 4254. The last block ends at 16542, so Profile must hold at least 16542 bytes.
        /// </summary>
        private void POFtoMAC(byte[] Profile)
        {
            for (int I = 158; I < 2206; I++)
            {
                EEPROM.EEPROMAddress.Macro1[I - 158] = Profile[I];
                EEPROM.EEPROMAddress.MouseMacro1[I - 158] = Profile[I];
            }
            for (int I = 2206; I < 4254; I++)
            {
                EEPROM.EEPROMAddress.Macro2[I - 2206] = Profile[I];
                EEPROM.EEPROMAddress.MouseMacro2[I - 2206] = Profile[I];
            }
            for (int I = 4254; I < 6302; I++)
            {
                EEPROM.EEPROMAddress.Macro3[I - 4254] = Profile[I];
                EEPROM.EEPROMAddress.MouseMacro3[I - 4254] = Profile[I];
            }
            for (int I = 6302; I < 8350; I++)
            {
                EEPROM.EEPROMAddress.Macro4[I - 6302] = Profile[I];
                EEPROM.EEPROMAddress.MouseMacro4[I - 6302] = Profile[I];
            }
            for (int I = 8350; I < 10398; I++)
            {
                EEPROM.EEPROMAddress.Macro5[I - 8350] = Profile[I];
                EEPROM.EEPROMAddress.MouseMacro5[I - 8350] = Profile[I];
            }
            for (int I = 10398; I < 12446; I++)
            {
                EEPROM.EEPROMAddress.Macro6[I - 10398] = Profile[I];
                EEPROM.EEPROMAddress.MouseMacro6[I - 10398] = Profile[I];
            }
            for (int I = 12446; I < 14494; I++)
            {
                EEPROM.EEPROMAddress.Macro7[I - 12446] = Profile[I];
                EEPROM.EEPROMAddress.MouseMacro7[I - 12446] = Profile[I];
            }
            // Macro8 is the final block: bytes 14494..16541.
            for (int I = 14494; I < (16542); I++)
            {
                EEPROM.EEPROMAddress.Macro8[I - 14494] = Profile[I];
                EEPROM.EEPROMAddress.MouseMacro8[I - 14494] = Profile[I];
            }
        }

        private void Window_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        private void Window_LostFocus(object sender, RoutedEventArgs e)
        {
        }
        #endregion


        #region UI指示燈

        /// <summary>
        /// Checked can fire while the window is still being built, before other named controls
        /// exist. Hence the null test.
        /// </summary>
        private void LightBR_RADIO_Checked(object sender, RoutedEventArgs e)
        {
            if (LightBR_RADIO != null && SignLight != null)
            {
                // ProfileData[12] holds the lighting mode, 2 for this radio and 1 for LightBR_ST.
                // It is written only while SignLight is on, so choosing a mode with the light off
                // changes nothing stored.
                if (SignLight.IsChecked == true)
                {
                    EEPROM.EEPROMAddress.ProfileData[12] = 2;
                }
                // Save is enabled only when Pagechange is false.
                if (!Pagechange)
                {
                    SaveButtonEN();
                }
            }
        }
        private void LightBR_ST_Checked(object sender, RoutedEventArgs e)
        {
            if (LightBR_ST != null && SignLight != null)
            {
                if (SignLight.IsChecked == true)
                {
                    EEPROM.EEPROMAddress.ProfileData[12] = 1;
                }
                if (!Pagechange)
                {
                    SaveButtonEN();
                }
            }
        }
        /// <summary>
        /// The LightBR_RADIO null test keeps this from running before the window's controls are
        /// assigned.
        /// </summary>
        private void WheelLight_Checked(object sender, RoutedEventArgs e)
        {
            if(LightBR_RADIO != null)
            {
                // The pair WL/WL1 shows on/off: the active label gets the dark red (135,35,29) and
                // the other gets grey (195,195,195). The Unchecked handler swaps them.
                MainPage.LabelSet.BackGround(WL1, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(195, 195, 195)));
                MainPage.LabelSet.BackGround(WL, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(135, 35, 29)));
                // ProfileData[19] is the wheel light flag, 1 on and 0 off.
                EEPROM.EEPROMAddress.ProfileData[19] = 1;
                if (!Pagechange)
                {
                    SaveButtonEN();
                }
            }
}
        private void DPILight_Checked(object sender, RoutedEventArgs e)
        {
            if (LightBR_RADIO != null)
            {
                MainPage.LabelSet.BackGround(DL1, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(195, 195, 195)));
                MainPage.LabelSet.BackGround(DL, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(135, 35, 29)));
                // ProfileData[17] is the DPI light flag, 1 on and 0 off.
                EEPROM.EEPROMAddress.ProfileData[17] = 1;
                if (!Pagechange)
                {
                    SaveButtonEN();
                }
            }
        }
        private void SignLight_Checked(object sender, RoutedEventArgs e)
        {
            if(LightBR_RADIO != null)
            {
                MainPage.LabelSet.BackGround(RL1, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(195, 195, 195)));
                MainPage.LabelSet.BackGround(RL, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(135, 35, 29)));

                // Turning the light on also stores the mode of whichever radio is checked.
                // ProfileData[13] becomes 255 while the light is on.
                if (LightBR_RADIO.IsChecked == true)
                {
                    EEPROM.EEPROMAddress.ProfileData[12] = 2;
                    EEPROM.EEPROMAddress.ProfileData[13] = 255;
                }
                else if (LightBR_ST.IsChecked == true)
                {
                    EEPROM.EEPROMAddress.ProfileData[12] = 1;
                    EEPROM.EEPROMAddress.ProfileData[13] = 255;
                }
                else
                {
                    // With no mode radio checked, the box is cleared again. That raises
                    // SignLight_Unchecked, which writes 0 to ProfileData[13], and returning here
                    // skips the save enable below.
                    SignLight.IsChecked = false;
                    return;
                }
                if (!Pagechange)
                {
                    SaveButtonEN();
                }
            }
        }
        private void WheelLight_Unchecked(object sender, RoutedEventArgs e)
        {
            MainPage.LabelSet.BackGround(WL1, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(135, 35, 29)));
            MainPage.LabelSet.BackGround(WL, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(195, 195, 195)));
            EEPROM.EEPROMAddress.ProfileData[19] = 0;
            if (!Pagechange)
            {
                SaveButtonEN();
            }
        }
        private void DPILight_Unchecked(object sender, RoutedEventArgs e)
        {
            MainPage.LabelSet.BackGround(DL1, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(135, 35, 29)));
            MainPage.LabelSet.BackGround(DL, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(195, 195, 195)));
            EEPROM.EEPROMAddress.ProfileData[17] = 0;
            if (!Pagechange)
            {
                SaveButtonEN();
            }
        }
        private void SignLight_Unchecked(object sender, RoutedEventArgs e)
        {
            MainPage.LabelSet.BackGround(RL1, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(135, 35, 29)));
            MainPage.LabelSet.BackGround(RL, null, new SolidColorBrush(System.Windows.Media.Color.FromRgb(195, 195, 195)));
            // Only the on/off byte is cleared. The mode in ProfileData[12] is kept for the next
            // time the light is turned on.
            EEPROM.EEPROMAddress.ProfileData[13] = 0;
            if (!Pagechange)
            {
                SaveButtonEN();
            }
        }
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Dial angle is 153.7 degrees plus 1.8 degrees per slider unit. For example, value 0
            // gives 153.7 degrees, and value 100 gives 153.7 + 180 = 333.7 degrees.
            RotateTransform transform = new RotateTransform(153.7 + Slider_DPI1.Value * 1.8);
            // ValueChanged can run before asd is created. In that case the rotation is computed
            // but not applied.
            if (asd != null)
            {
                asd.RenderTransform = transform;
            }

        }
        private void Slider_DPI1_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Leaving Handled false lets the mouse-down keep routing, so the slider still gets the
            // press.
            e.Handled = false;
        }
        #endregion
        /// <summary>
        /// Picks the dial artwork for value R. R is truncated toward zero first, so 12.9 counts as
        /// 12.
        /// </summary>
        private void Cycle1(System.Windows.Controls.Label Control, double R)
        {
            switch ((int)R)
            {
                // Values 1..12 use DPICircle27.
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle27.png", UriKind.Absolute), Color1);
                    break;
                // Values 13..22 use DPICircle28.
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle28.png", UriKind.Absolute), Color1);
                    break;
                // Values 23..32 use DPICircle29.
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle29.png", UriKind.Absolute), Color1);
                    break;
                // Values 33..40 use DPICircle30.
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle30.png", UriKind.Absolute), Color1);
                    break;
                // Values 41..49 use DPICircle. Anything below 1 or above 49 matches no case and
                // leaves the label unchanged.
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49:
                    MainPage.LabelSet.BackGround(Control, new Uri("pack://application:,,,/GLADIUS;component/Resources/DPICircle.png", UriKind.Absolute), Color1);
                    break;
            }
        }
    }
}
