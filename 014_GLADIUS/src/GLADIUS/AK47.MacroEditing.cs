using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GLADIUS.Properties;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBox = System.Windows.MessageBox;

namespace GLADIUS
{
    public partial class AK47 : Window
    {
        private void LoadUIKeySetting(byte[] Data, bool First, string Name)
        {
            // Each button's action comes from five consecutive bytes of Data, starting at the
            // offset used here.
            B1.Content = LoadKey(Data[23], Data[24], Data[25], Data[26], Data[27]);
            // A first action byte of 6 marks a macro button, and its label is then replaced by the
            // macro name.
            if (Data[23] == 6)
            {
                // Only when Name matches Mode or this window's Name is the macro fetched from the
                // device. Otherwise the label is taken from the Macro arrays already in memory.
                if (Name == Mode || Name == this.Name)
                {
                    // The fourth byte picks the slot read by the GetFeature that follows. Values 0
                    // to 5 pair with Macro1 to Macro6 in this method.
                    MainPage.Functions.SetFeature(new byte[7] { 0xc, 0xc4, 0x0b, 0x0, 0, 0, 0 }, MainPage.Define.MouseDevice);
                    // The reply is read only after a fixed 250 ms pause following the request.
                    MainPage.Functions.DelayTime(250);
                    byte[] Data1A = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
                    // GetFeature returns 517 bytes. Bytes 4 to 515 (512 bytes) are the macro, so
                    // the Macro and MouseMacro arrays must hold at least 512 bytes.
                    for (int i = 4; i < 516; i++)
                    {
                        EEPROM.EEPROMAddress.Macro1[i - 4] = Data1A[i];
                        EEPROM.EEPROMAddress.MouseMacro1[i - 4] = Data1A[i];
                    }
                    byte[] Data1 = new byte[34];
                    for (int i = 0; i < Data1.Length; i++)
                    {
                        // The macro name sits at bytes 6 to 39 (34 bytes, up to 17 UTF-16
                        // characters), and byte 5 holds its length in bytes.
                        Data1[i] = EEPROM.EEPROMAddress.Macro1[6 + i];
                    }
                    // A length byte of 0xff means no name, so the label falls back to "Macro".
                    // Otherwise the length is halved to get characters: a length of 10 keeps the
                    // first 5 characters. The length must not exceed 34, because Remove throws
                    // when its start index is past the end of the string.
                    if (EEPROM.EEPROMAddress.Macro1[5] != 0xff)
                        B1.Content = Encoding.Unicode.GetString(Data1).Remove(EEPROM.EEPROMAddress.Macro1[5] / 2);
                    else
                        B1.Content = "Macro";
                }
                else
                {
                    byte[] Data1 = new byte[34];
                    for (int i = 0; i < Data1.Length; i++)
                    {
                        Data1[i] = EEPROM.EEPROMAddress.Macro1[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro1[5] != 0xff)
                        B1.Content = Encoding.Unicode.GetString(Data1).Remove(EEPROM.EEPROMAddress.Macro1[5] / 2);
                    else
                        B1.Content = "Macro";
                }
            }
            B2.Content = LoadKey(Data[28], Data[29], Data[30], Data[31], Data[32]);
            if (Data[28] == 6)
            {
                if (Name == Mode || Name == this.Name)
                {
                    MainPage.Functions.SetFeature(new byte[7] { 0xc, 0xc4, 0x0b, 0x1, 0, 0, 0 }, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(250);
                    byte[] Data2A = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
                    for (int i = 4; i < 516; i++)
                    {
                        EEPROM.EEPROMAddress.Macro2[i - 4] = Data2A[i];
                        EEPROM.EEPROMAddress.MouseMacro2[i - 4] = Data2A[i];
                    }
                    byte[] Data2 = new byte[34];
                    for (int i = 0; i < Data2.Length; i++)
                    {
                        Data2[i] = EEPROM.EEPROMAddress.Macro2[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro2[5] != 0xff)
                        B2.Content = Encoding.Unicode.GetString(Data2).Remove(EEPROM.EEPROMAddress.Macro2[5] / 2);
                    else
                        B2.Content = "Macro";
                }
                else
                {
                    byte[] Data2 = new byte[34];
                    for (int i = 0; i < Data2.Length; i++)
                    {
                        Data2[i] = EEPROM.EEPROMAddress.Macro2[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro2[5] != 0xff)
                        B2.Content = Encoding.Unicode.GetString(Data2).Remove(EEPROM.EEPROMAddress.Macro2[5] / 2);
                    else
                        B2.Content = "Macro";
                }
            }
            B3.Content = LoadKey(Data[43], Data[44], Data[45], Data[46], Data[47]);
            if (Data[43] == 6)
            {
                if (Name == Mode || Name == this.Name)
                {
                    MainPage.Functions.SetFeature(new byte[7] { 0xc, 0xc4, 0x0b, 0x4, 0, 0, 0 }, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(250);
                    byte[] Data5A = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
                    for (int i = 4; i < 516; i++)
                    {
                        EEPROM.EEPROMAddress.Macro5[i - 4] = Data5A[i];
                        EEPROM.EEPROMAddress.MouseMacro5[i - 4] = Data5A[i];
                    }
                    byte[] Data5 = new byte[34];
                    for (int i = 0; i < Data5.Length; i++)
                    {
                        Data5[i] = EEPROM.EEPROMAddress.Macro5[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro5[5] != 0xff)
                        B3.Content = Encoding.Unicode.GetString(Data5).Remove(EEPROM.EEPROMAddress.Macro5[5] / 2);
                    else
                        B3.Content = "Macro";
                }
                else
                {
                    byte[] Data5 = new byte[34];
                    for (int i = 0; i < Data5.Length; i++)
                    {
                        Data5[i] = EEPROM.EEPROMAddress.Macro5[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro5[5] != 0xff)
                        B3.Content = Encoding.Unicode.GetString(Data5).Remove(EEPROM.EEPROMAddress.Macro5[5] / 2);
                    else
                        B3.Content = "Macro";
                }
            }
            B4.Content = LoadKey(Data[38], Data[39], Data[40], Data[41], Data[42]);
            if (Data[38] == 6)
            {
                if (Name == Mode || Name == this.Name)
                {
                    MainPage.Functions.SetFeature(new byte[7] { 0xc, 0xc4, 0x0b, 0x3, 0, 0, 0 }, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(250);
                    byte[] Data4A = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
                    for (int i = 4; i < 516; i++)
                    {
                        EEPROM.EEPROMAddress.Macro4[i - 4] = Data4A[i];
                        EEPROM.EEPROMAddress.MouseMacro4[i - 4] = Data4A[i];
                    }
                    byte[] Data4 = new byte[34];
                    for (int i = 0; i < Data4.Length; i++)
                    {
                        Data4[i] = EEPROM.EEPROMAddress.Macro4[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro4[5] != 0xff)
                        B4.Content = Encoding.Unicode.GetString(Data4).Remove(EEPROM.EEPROMAddress.Macro4[5] / 2);
                    else
                        B4.Content = "Macro";
                }
                else
                {
                    byte[] Data4 = new byte[34];
                    for (int i = 0; i < Data4.Length; i++)
                    {
                        Data4[i] = EEPROM.EEPROMAddress.Macro4[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro4[5] != 0xff)
                        B4.Content = Encoding.Unicode.GetString(Data4).Remove(EEPROM.EEPROMAddress.Macro4[5] / 2);
                    else
                        B4.Content = "Macro";
                }
            }
            B6.Content = LoadKey(Data[33], Data[34], Data[35], Data[36], Data[37]);
            if (Data[33] == 6)
            {
                if (Name == Mode || Name == this.Name)
                {
                    MainPage.Functions.SetFeature(new byte[7] { 0xc, 0xc4, 0x0b, 0x2, 0, 0, 0 }, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(250);
                    byte[] Data3A = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
                    for (int i = 4; i < 516; i++)
                    {
                        EEPROM.EEPROMAddress.Macro3[i - 4] = Data3A[i];
                        EEPROM.EEPROMAddress.MouseMacro3[i - 4] = Data3A[i];
                    }
                    byte[] Data3 = new byte[34];
                    for (int i = 0; i < Data3.Length; i++)
                    {
                        Data3[i] = EEPROM.EEPROMAddress.Macro3[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro3[5] != 0xff)
                        B6.Content = Encoding.Unicode.GetString(Data3).Remove(EEPROM.EEPROMAddress.Macro3[5] / 2);
                    else
                        B6.Content = "Macro";
                }
                else
                {
                    byte[] Data3 = new byte[34];
                    for (int i = 0; i < Data3.Length; i++)
                    {
                        Data3[i] = EEPROM.EEPROMAddress.Macro3[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro3[5] != 0xff)
                        B6.Content = Encoding.Unicode.GetString(Data3).Remove(EEPROM.EEPROMAddress.Macro3[5] / 2);
                    else
                        B6.Content = "Macro";
                }
            }
            B5.Content = LoadKey(Data[43], Data[44], Data[45], Data[46], Data[47]);
            if (Data[43] == 6)
            {
                if (Name == Mode || Name == this.Name)
                {
                    MainPage.Functions.SetFeature(new byte[7] { 0xc, 0xc4, 0x0b, 0x4, 0, 0, 0 }, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(250);
                    byte[] Data5A = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
                    for (int i = 4; i < 516; i++)
                    {
                        EEPROM.EEPROMAddress.Macro5[i - 4] = Data5A[i];
                        EEPROM.EEPROMAddress.MouseMacro5[i - 4] = Data5A[i];
                    }
                    byte[] Data5 = new byte[34];
                    for (int i = 0; i < Data5.Length; i++)
                    {
                        Data5[i] = EEPROM.EEPROMAddress.Macro5[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro5[5] != 0xff)
                        B5.Content = Encoding.Unicode.GetString(Data5).Remove(EEPROM.EEPROMAddress.Macro5[5] / 2);
                    else
                        B5.Content = "Macro";
                }
                else
                {
                    byte[] Data5 = new byte[34];
                    for (int i = 0; i < Data5.Length; i++)
                    {
                        Data5[i] = EEPROM.EEPROMAddress.Macro5[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro5[5] != 0xff)
                        B5.Content = Encoding.Unicode.GetString(Data5).Remove(EEPROM.EEPROMAddress.Macro5[5] / 2);
                    else
                        B5.Content = "Macro";
                }
            }

            B7.Content = LoadKey(Data[38], Data[39], Data[40], Data[41], Data[42]);
            if (Data[38] == 6)
            {
                if (Name == Mode || Name == this.Name)
                {
                    MainPage.Functions.SetFeature(new byte[7] { 0xc, 0xc4, 0x0b, 0x3, 0, 0, 0 }, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(250);
                    byte[] Data4A = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
                    for (int i = 4; i < 516; i++)
                    {
                        EEPROM.EEPROMAddress.Macro4[i - 4] = Data4A[i];
                        EEPROM.EEPROMAddress.MouseMacro4[i - 4] = Data4A[i];
                    }
                    byte[] Data4 = new byte[34];
                    for (int i = 0; i < Data4.Length; i++)
                    {
                        Data4[i] = EEPROM.EEPROMAddress.Macro4[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro4[5] != 0xff)
                        B7.Content = Encoding.Unicode.GetString(Data4).Remove(EEPROM.EEPROMAddress.Macro4[5] / 2);
                    else
                        B7.Content = "Macro";
                }
                else
                {
                    byte[] Data4 = new byte[34];
                    for (int i = 0; i < Data4.Length; i++)
                    {
                        Data4[i] = EEPROM.EEPROMAddress.Macro4[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro4[5] != 0xff)
                        B7.Content = Encoding.Unicode.GetString(Data4).Remove(EEPROM.EEPROMAddress.Macro4[5] / 2);
                    else
                        B7.Content = "Macro";
                }
            }
            B8.Content = LoadKey(Data[48], Data[49], Data[50], Data[51], Data[52]);
            if (Data[48] == 6)
            {
                if (Name == Mode || Name == this.Name)
                {
                    MainPage.Functions.SetFeature(new byte[7] { 0xc, 0xc4, 0x0b, 0x5, 0, 0, 0 }, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(250);
                    byte[] Data6A = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
                    for (int i = 4; i < 516; i++)
                    {
                        EEPROM.EEPROMAddress.Macro6[i - 4] = Data6A[i];
                        EEPROM.EEPROMAddress.MouseMacro6[i - 4] = Data6A[i];
                    }
                    byte[] Data6 = new byte[34];
                    for (int i = 0; i < Data6.Length; i++)
                    {
                        Data6[i] = EEPROM.EEPROMAddress.Macro6[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro6[5] != 0xff)
                        B8.Content = Encoding.Unicode.GetString(Data6).Remove(EEPROM.EEPROMAddress.Macro6[5] / 2);
                    else
                        B8.Content = "Macro";
                }
                else
                {
                    byte[] Data6 = new byte[34];
                    for (int i = 0; i < Data6.Length; i++)
                    {
                        Data6[i] = EEPROM.EEPROMAddress.Macro6[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro6[5] != 0xff)
                        B8.Content = Encoding.Unicode.GetString(Data6).Remove(EEPROM.EEPROMAddress.Macro6[5] / 2);
                    else
                        B8.Content = "Macro";
                }
            }
        }
        private void POFtoMAC(byte[] Profile)
        {
            // The profile's macro block starts at offset 158 and holds eight slots of 472 bytes.
            // Slot n begins at 158 + 472 × (n − 1), so slot 3 begins at 1102, and the last slot
            // ends at 3934, so Profile must hold at least 3934 bytes. Each slot goes into both the
            // Macro and MouseMacro arrays, so the two match after a profile is loaded.
            for (int i = 158; i < 158 + 472; i++)
            {
                EEPROM.EEPROMAddress.Macro1[i - 158] = Profile[i];
                EEPROM.EEPROMAddress.MouseMacro1[i - 158] = Profile[i];
            }
            for (int i = 158 + 472; i < 158 + 944; i++)
            {
                EEPROM.EEPROMAddress.Macro2[i - 158 - 472] = Profile[i];
                EEPROM.EEPROMAddress.MouseMacro2[i - 158 - 472] = Profile[i];
            }
            for (int i = 158 + 944; i < 158 + 1416; i++)
            {
                EEPROM.EEPROMAddress.Macro3[i - 158 - 944] = Profile[i];
                EEPROM.EEPROMAddress.MouseMacro3[i - 158 - 944] = Profile[i];
            }
            for (int i = 158 + 1416; i < 158 + 1888; i++)
            {
                EEPROM.EEPROMAddress.Macro4[i - 158 - 1416] = Profile[i];
                EEPROM.EEPROMAddress.MouseMacro4[i - 158 - 1416] = Profile[i];
            }
            for (int i = 158 + 1888; i < 158 + 2360; i++)
            {
                EEPROM.EEPROMAddress.Macro5[i - 158 - 1888] = Profile[i];
                EEPROM.EEPROMAddress.MouseMacro5[i - 158 - 1888] = Profile[i];
            }
            for (int i = 158 + 2360; i < 158 + 2832; i++)
            {
                EEPROM.EEPROMAddress.Macro6[i - 158 - 2360] = Profile[i];
                EEPROM.EEPROMAddress.MouseMacro6[i - 158 - 2360] = Profile[i];
            }
            for (int i = 158 + 2832; i < 158 + 3304; i++)
            {
                EEPROM.EEPROMAddress.Macro7[i - 158 - 2832] = Profile[i];
                EEPROM.EEPROMAddress.MouseMacro7[i - 158 - 2832] = Profile[i];
            }
            for (int i = 158 + 3304; i < 158 + 3776; i++)
            {
                EEPROM.EEPROMAddress.Macro8[i - 158 - 3304] = Profile[i];
                EEPROM.EEPROMAddress.MouseMacro8[i - 158 - 3304] = Profile[i];
            }
        }
        /// <summary>
        /// Only the Macro arrays are written back and the MouseMacro arrays are not read. The
        /// profile array is changed in place and the same reference is returned.
        /// </summary>
        private byte[] MACtoPOF(byte[] Profile)
        {
            for (int i = 0; i < 472; i++)
            {
                Profile[i + 158] = EEPROM.EEPROMAddress.Macro1[i];
            }
            for (int i = 0; i < 472; i++)
            {
                Profile[i + 158 + 472] = EEPROM.EEPROMAddress.Macro2[i];
            }
            for (int i = 0; i < 472; i++)
            {
                Profile[i + 158 + 944] = EEPROM.EEPROMAddress.Macro3[i];
            }
            for (int i = 0; i < 472; i++)
            {
                Profile[i + 158 + 1416] = EEPROM.EEPROMAddress.Macro4[i];
            }
            for (int i = 0; i < 472; i++)
            {
                Profile[i + 158 + 1888] = EEPROM.EEPROMAddress.Macro5[i];
            }
            for (int i = 0; i < 472; i++)
            {
                Profile[i + 158 + 2360] = EEPROM.EEPROMAddress.Macro6[i];
            }
            for (int i = 0; i < 472; i++)
            {
                Profile[i + 158 + 2832] = EEPROM.EEPROMAddress.Macro7[i];
            }
            for (int i = 0; i < 472; i++)
            {
                Profile[i + 158 + 3304] = EEPROM.EEPROMAddress.Macro8[i];
            }
            return Profile;
        }

        private void Type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveButtonDIS();
        }

        private void MacroTime_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Leaving Handled false lets the press keep routing to other handlers.
            e.Handled = false;
        }

        private void MacroTime_MouseEnter(object sender, MouseEventArgs e)
        {
            // OverrideCursor applies to the whole application, so each leave handler has to set
            // the arrow back.
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(MacroTime, new Uri("pack://application:,,,/OBSALIX;component/Resources/settingM_o.png", UriKind.Absolute), Color7);
        }

        private void MacroTime_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(MacroTime, new Uri("pack://application:,,,/OBSALIX;component/Resources/settingM_n.png", UriKind.Absolute), Color7);
        }

        private void MacroTime_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(MacroTime, new Uri("pack://application:,,,/OBSALIX;component/Resources/settingM_d.png", UriKind.Absolute), Color7);
        }

        private void MacroTime_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void MClear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void MClear_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(MClear, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        private void MClear_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(MClear, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
        }

        private void MClear_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(MClear, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        private void MClear_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MacroList.Children.Clear();
            MacroData.Clear();
            ChangeLine = 0;
            // After clearing, the count restarts at 1, not 0.
            MainPage.Macro.MacroCount = 1;
            MainPage.LabelSet.BackGround(MClear, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        private void Reduction_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Reduction_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Reduction, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        private void Reduction_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(Reduction, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
        }

        private void Reduction_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Reduction, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        private void Reduction_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Reduction, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        private void MSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void MSave_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MSave.IsEnabled == true)
            {
                Mouse.OverrideCursor = Cursors.Hand;
                MainPage.LabelSet.BackGround(MSave, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_o.png", UriKind.Absolute), Color7);
            }
        }

        private void MSave_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MSave.IsEnabled == true)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                MainPage.LabelSet.BackGround(MSave, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
            }
        }

        private void MSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MSave.IsEnabled == true)
                MainPage.LabelSet.BackGround(MSave, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        private void MSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RadioButton rb = new RadioButton();
            // The checked radio button names the macro file through its tooltip. When none is
            // checked, the method returns without touching any file.
            for (int i = 0; i < GList.Children.Count; i++)
            {
                rb = null;
                rb = (RadioButton)GList.Children[i];
                if (rb.IsChecked == true)
                    break;
                else
                {
                    rb = null;
                    if (GList.Children.Count - 1 == i)
                        return;
                }
            }
            FileStream MFileLoad = new FileStream(MacroFolder + rb.ToolTip + ".mac", FileMode.Open);
            byte[] File = new byte[MFileLoad.Length];
            BinaryReader bReader = new BinaryReader(MFileLoad);
            try
            {
                // A macro file must be exactly 472 bytes, the same size as one macro slot in a
                // profile. Any other size is reported, the file is deleted and the list is rebuilt
                // before returning.
                if (MFileLoad.Length != 472)
                {
                    MainPage.Language.MessageText = MainPage.Language.Text051;
                    openpop();
                    MFileLoad.Close();
                    System.IO.File.Delete(MacroFolder + rb.ToolTip + ".mac");
                    ListMacro();
                    return;
                }
                for (int i = 0; i < MFileLoad.Length; i++)
                {
                    File[i] = bReader.ReadByte();
                }
                bReader.Close();
                // Bytes 0 to 2 are set to fixed values on every save, whatever the file held
                // before.
                File[0] = 1;
                File[1] = 0;
                File[2] = 1;
                // The count is split in base 255, not 256: 300 entries give 45 in byte 3 and 1 in
                // byte 4.
                File[3] = (byte)(MacroData.Count % 255);
                File[4] = (byte)(MacroData.Count / 255);
                for (int i = 0; i < MacroData.Count; i++)
                {
                    // Entries start at offset 48 of the 472-byte file, so at most 424 fit, and
                    // each must convert to a value from 0 to 255.
                    File[i + 48] = Convert.ToByte(MacroData[i]);
                }
                // Every byte after the last entry is set to 255, so no entries from the file's
                // earlier contents are left behind.
                for (int i = MacroData.Count; i + 48 < File.Length; i++)
                {
                    File[i + 48] = 255;
                }
            }
            finally
            {
                ((IDisposable)bReader).Dispose();
            }
            // FileMode.Create truncates the existing file, so the whole buffer has to be written
            // back.
            MFileLoad = new FileStream(MacroFolder + "\\" + rb.ToolTip + ".mac", FileMode.Create);
            BinaryWriter bWriter = new BinaryWriter(MFileLoad);
            try
            {
                for (int i = 0; i < File.Length; i++)
                {
                    bWriter.BaseStream.WriteByte(File[i]);
                }
                bWriter.Close();
            }
            finally
            {
                ((IDisposable)bWriter).Dispose();
            }
            MFileLoad.Dispose();
            // Saving disables the button and shows its disabled image. The hover handlers check
            // IsEnabled, so they leave that image in place.
            MSave.IsEnabled = false;
            MainPage.LabelSet.BackGround(MSave, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color8);
        }

        private void Add_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Add_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Add, new Uri("pack://application:,,,/OBSALIX;component/Resources/add_o.png", UriKind.Absolute), null);
        }

        private void Add_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(Add, new Uri("pack://application:,,,/OBSALIX;component/Resources/add_n.png", UriKind.Absolute), null);
        }

        private void Add_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Add, new Uri("pack://application:,,,/OBSALIX;component/Resources/add_d.png", UriKind.Absolute), null);
        }

        private void NewFile(string FileExtension, byte[] File, string FileFloder, string FileName, string FileCount)
        {
            FileStream NewProfile;
            BinaryWriter NewProfileWriter;
            try
            {
                // CreateNew throws IOException when the file already exists. The catch then
                // retries with another two-digit counter suffix.
                NewProfile = new FileStream(FileFloder + "\\" + FileName + FileCount + FileExtension, FileMode.CreateNew);
                // The counter is set to 1 when the file with suffix "01" is created.
                if (FileCount == "01")
                    filecount = 1;
                NewProfileWriter = new BinaryWriter(NewProfile);
                try
                {
                    byte[] Name;
                    Name = Encoding.Unicode.GetBytes(FileName + FileCount);
                    // ProfileName holds the name's byte count in byte 0, followed by the UTF-16
                    // bytes. It is zeroed first so a shorter name leaves no trailing bytes from
                    // the previous one. A 9-character name gives 18 bytes, so ProfileName must be
                    // at least one byte longer than the encoded name.
                    for (int i = 0; i < EEPROM.EEPROMAddress.ProfileName.Length; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileName[i] = 0;
                    }
                    EEPROM.EEPROMAddress.ProfileName[0] = (byte)Name.Length;
                    File[111] = (byte)Name.Length;
                    for (int i = 1; i < Name.Length + 1; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileName[i] = Name[i - 1];
                    }
                    // The whole ProfileName block is copied into the profile from offset 111, so
                    // File must be at least 111 + ProfileName.Length bytes long.
                    for (int i = 0; i < EEPROM.EEPROMAddress.ProfileName.Length; i++)
                    {
                        File[i + 111] = EEPROM.EEPROMAddress.ProfileName[i];
                    }
                    for (int i = 0; i < File.Length; i++)
                    {
                        NewProfileWriter.BaseStream.WriteByte(File[i]);
                    }
                    NewProfileWriter.Close();
                }
                finally
                {
                    ((IDisposable)NewProfileWriter).Dispose();
                }
                NewProfile.Dispose();
                ListProfile();
            }
            catch (IOException)
            {
                // An empty suffix retries with the current counter. Otherwise the counter is
                // raised, and attempts stop once it reaches 100, leaving no new file and no
                // selection. Any other IOException takes the same path.
                if (FileCount == "")
                    NewFile(FileExtension, File, FileFloder, FileName, "" + string.Format("{0:00}", filecount));
                else
                {
                    filecount++;
                    if (filecount < 100)
                        NewFile(FileExtension, File, FileFloder, FileName, "" + string.Format("{0:00}", filecount));
                }
                // The recursive call selects its own file, so this call returns without searching
                // the list.
                return;
            }
            RadioButton rb = new RadioButton();
            // ListProfile has rebuilt the list, so the new file's button is found by its tooltip,
            // then checked and scrolled into view at its top margin.
            for (int i = 0; i < GList.Children.Count; i++)
            {
                rb = null;
                rb = (RadioButton)GList.Children[i];
                if (rb.ToolTip.ToString() == FileName + FileCount)
                {
                    rb.IsChecked = true;
                    SC.ScrollToVerticalOffset(rb.Margin.Top);
                    return;
                }
            }
        }

        private void Add_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Add stays disabled while NewFile runs and is enabled again afterwards.
            Add.IsEnabled = false;
            NewFile(".pof", GLADIUS.Properties.Resources.Default, ProfileFolder, MainPage.Language.Text123, "01");
            MainPage.LabelSet.BackGround(Add, new Uri("pack://application:,,,/OBSALIX;component/Resources/add_n.png", UriKind.Absolute), null);
            Add.IsEnabled = true;
        }

        private void Delete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Delete_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Delete, new Uri("pack://application:,,,/OBSALIX;component/Resources/delete_o.png", UriKind.Absolute), null);
        }
    }
}
