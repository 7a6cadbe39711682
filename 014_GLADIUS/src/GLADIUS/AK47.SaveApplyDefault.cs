namespace GLADIUS
{
    using Microsoft.Win32;
    using MainPage;
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using System.IO;

    public partial class AK47 : Window
    {
        /// <summary>
        /// Rewrites a run of device registers when byte 4 of the first read-back is 0xcf. Each
        /// register is written, read back and rewritten until the device returns the written value.
        /// </summary>
        private void rewriteusbinfo()
        {    
           // Command 0xdf asks for register 0x1a. Report 0x0c, read with a length of 9, then
           // returns the register value in byte 4.
           Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x1a, 0, 0 }, Define.MouseDevice);
           byte[] id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
           // The whole sequence runs only when that read-back byte is 0xcf; any other value leaves
           // the registers untouched.
           if (id[4] == 0xcf)
           {
               // Pattern for every loop below: 0xde writes the value in byte 4 to the register in
               // byte 2, 0xdf requests that register, and the loop repeats until byte 4 of the
               // reply matches. There is no retry limit, so an unresponsive device keeps the loop
               // spinning.
               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x1a, 0, 0x05 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x1a, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x05);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x1b, 0, 0x0b }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x1b, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x0b);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x1c, 0, 0x1a }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x1c, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x1a);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x1d, 0, 0x18 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x1d, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x18);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x4f, 0, 0x0b }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x4f, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x0b);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x50, 0, 0x52 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x50, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x52);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x51, 0, 0x4f }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x51, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x4f);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x52, 0, 0x47 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x52, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x47);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x53, 0, 0x20 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x53, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x20);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x54, 0, 0x47 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x54, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x47);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x55, 0, 0x4c }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x55, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x4c);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x56, 0, 0x41 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x56, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x41);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x57, 0, 0x44 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x57, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x44);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x58, 0, 0x49 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x58, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x49);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x59, 0, 0x55 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x59, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x55);

               do
               {
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x5a, 0, 0x53 }, Define.MouseDevice);
                   Functions.SetFeature(new Byte[5] { 0x0c, 0xdf, 0x5a, 0, 0 }, Define.MouseDevice);
                   id = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
               } while (id[4] != 0x53);
               // Short pause after the last register so the device settles before further
               // commands.
               Functions.DelayTime(100);
           }
        }

        /// <summary>
        /// Scales the window, hooks raw input, reads the mouse settings and the profile list, then
        /// restores the saved window position.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Define.CommandDelay = 15;
            // The window is kept invisible while the grids and labels are rescaled, so the
            // unscaled layout is never drawn.
            this.Opacity = 0;
            m = SclaeForm.Scale();
            SclaeForm.ScaleWindow(this);
            SclaeForm.ScaleGrid(MouseProfile);
            SclaeForm.ScaleGrid(ProfileList);
            SclaeForm.ScaleGrid(MainButton);
            SclaeForm.ScaleGrid(ButtonAss);
            SclaeForm.ScaleGrid(Performace_G);
            SclaeForm.ScaleGrid(Surface_G);
            SclaeForm.ScaleGrid(Page4);
            SclaeForm.ScaleLabel(Macro_B);
            SclaeForm.ScaleLabel(Save);
            SclaeForm.ScaleLabel(Default);
            SclaeForm.ScaleTextBlock(qustion);
            this.Opacity = 100;
            IntPtr windowhandle = new WindowInteropHelper(this).Handle;
            // Index -20 is the extended window style, and 128 is the tool-window flag, which keeps
            // this window off the taskbar.
            NativeMethods.SetWindowLong(windowhandle, -20, 128u);
            HwndSource src = HwndSource.FromHwnd(windowhandle);
            // The hook must be in place before raw input is registered, or the first WM_INPUT
            // messages would reach no handler.
            src.AddHook(new HwndSourceHook(WndProc));
            Functions.RegRawInput(windowhandle);
            // "MousePName" means edits target the mouse itself; Save and Default branch on this
            // value, and any other value targets a profile file.
            Mode = "MousePName";
            Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x00, 0, 0x02 }, Define.MouseDevice);
            LoadMouseSet(sender);
            ListProfile();
            if (m.M11 == 1.25)
            {
                Line.Margin = new Thickness(-3, 25, 0, 0);
            }
            LightBR_RADIO_Copy.PreviewMouseLeftButtonUp += LightBR_RADIO_Copy_MouseLeftButtonUp;
            Functions.SetControl(Main.Children);
            Functions.SetFeature(new Byte[4] { 0x0c, 0xc4, 0x06, 0x02 }, Define.MouseDevice);
            Top = TopW;
            Left = LeftW;
            SaveButtonDIS();
        }


        /// <summary>
        /// In time-entry mode, where the button background image name contains "time", the editor
        /// holds at most 7 characters.
        /// </summary>
        private void MacroCommand_TextChanged(object sender, TextChangedEventArgs e)
        {
            ImageBrush si = (ImageBrush)A.Background;
            if (si.ImageSource.ToString().Contains("time"))
            {
                if (MacroReCommand != null && MacroReCommand.Text.Length > 7)
                {
                    // Setting Text raises TextChanged again, so a longer paste is trimmed one
                    // character per call. For example, 9 characters become 8, then 7. The last
                    // character is removed, not the one just typed.
                    MacroReCommand.Text = MacroReCommand.Text.Remove(MacroReCommand.Text.Length - 1);
                }
            }
        }

        private void MacroCommand_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            mouseisincom = true;
            MacroReCommand.Focus();
        }

        private void MacroCommand_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            mouseisincom = false;
        }

        private void MacroCommand_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// In time-entry mode, digits (top row or keypad) and Enter can commit the edited value.
        /// Raw-input registration is dropped first so these keystrokes are not also recorded as
        /// macro input.
        /// </summary>
        private void MacroEdit_KeyDown(object sender, KeyEventArgs e)
        {
            ImageBrush si = (ImageBrush)A.Background;
            if (si.ImageSource.ToString().Contains("time"))
            {
                Functions.unRegRawInput(IntPtr.Zero);
                if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4
                || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9
                || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3
                || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7
                || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.Enter)
                {
                    // A digit commits immediately when the pointer has left the editor
                    // (mouseisincom false); while the pointer is inside, only Enter commits. Empty
                    // text never commits.
                    if (e.Key == Key.Enter || mouseisincom == false)
                    {
                        if (MacroReCommand != null && MacroReCommand.Text.Length > 0)
                        {
                            // The localized suffix is appended only in time-entry mode;
                            // LostKeyboardFocus below follows the same rule.
                            A.Content = MacroReCommand.Text + MainPage.Language.Text101;
                            MacroReCommand.Visibility = Visibility.Hidden;
                            MacroList.Children.Remove(MacroReCommand);
                            MacroReCommand = null;
                            CalMacroLength();
                            // After the editor is detached, the whole macro list is cleared and
                            // redrawn from MacroData, so the commit is what makes the new value
                            // visible in the list.
                            MacroList.Children.Clear();
                            ChangeLine = 0;
                            ArrayList FMacroData = new ArrayList();
                            for (int i = 0; MacroData.Count > i; i++)
                            {
                                FMacroData.Add(MacroData[i]);
                            }
                            ShowMacroData(FMacroData);
                        }
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
            else//按鍵Key
            {
                e.Handled = false;
            }

        }

        /// <summary>
        /// Commits the inline editor when it loses focus, as KeyDown does, but for both key and
        /// time entries.
        /// </summary>
        private void MacroEdit_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (MacroReCommand != null)
            {
                // With empty text the editor stays in the list and nothing is committed.
                if (MacroReCommand.Text.Length > 0)
                {
                    Functions.unRegRawInput(IntPtr.Zero);
                    ImageBrush si = (ImageBrush)A.Background;
                    if (si.ImageSource.ToString().Contains("time"))
                    {
                        A.Content = MacroReCommand.Text + MainPage.Language.Text101;
                    }
                    else
                    {
                        A.Content = MacroReCommand.Text;
                    }
                    MacroReCommand.Visibility = Visibility.Hidden;
                    MacroList.Children.Remove(MacroReCommand);
                    MacroReCommand = null;
                    CalMacroLength();
                    MacroList.Children.Clear();
                    ChangeLine = 0;
                    ArrayList FMacroData = new ArrayList();
                    for (int i = 0; MacroData.Count > i; i++)
                    {
                        FMacroData.Add(MacroData[i]);
                    }
                    ShowMacroData(FMacroData);
                }
            }
        }

        private void MacroEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void MacroMenu_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Save_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Save_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            LabelSet.BackGround(Save, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        private void Save_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            // A disabled Save button keeps its disabled image on leave; only an enabled one
            // reverts to the normal image.
            if (Save.IsEnabled == true)
            {
                LabelSet.BackGround(Save, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
            }
        }

        private void Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            LabelSet.BackGround(Save, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        /// <summary>
        /// Sends one macro as feature report 0x04 of 0x205 bytes: byte 0 is the report id, byte 2
        /// the macro number, byte 3 the checksum and bytes 4 onward the macro. A macro longer than
        /// 0x201 bytes overruns the buffer and throws. A readback that differs from the macro
        /// sends it again, up to five writes in all.
        /// </summary>
        private void WriteMacro(byte MacroNum, byte[] MacroData, int Retry = 0)
        {
            Byte[] data = new Byte[0x205];
            data[0x00] = 0x04;
            data[0x02] = MacroNum;
            Byte checksum = 0;
            for (int i = 0x04; 4 + MacroData.Length > i; i++)
            {
                data[i] = MacroData[i - 4];
            }
            // The checksum makes bytes 4..0x204 plus byte 3 sum to 0 modulo 256. For example, a
            // payload sum of 0x37 gives 0xc9, since 0x37 + 0xc9 = 0x100.
            for (int i = 4; i < 0x205; i++)
            {
                checksum += data[i];
            }
            // For a zero sum, 0xff - 0 + 1 would be 256, which Convert.ToByte rejects with
            // OverflowException, so a zero sum keeps checksum 0.
            if (checksum != 0)
            {
                checksum = Convert.ToByte(0xff - checksum + 0x1);
            }
            data[0x03] = checksum;

            // The macro write is bracketed by 0xc4 0x0b with flag 1 before and flag 0 after. The
            // delays of 250, 1000 and 500 ms give the device time between steps.
            Functions.SetFeature(new Byte[7] { 0x0c, 0xc4, 0x0b, MacroNum, 0x01, 0x00, 0x00 }, Define.MouseDevice);
            Functions.DelayTime(250);
            Functions.SetFeature(data, Define.HIDDevice);
            Functions.DelayTime(1000);
            Functions.SetFeature(new Byte[7] { 0x0c, 0xc4, 0x0b, MacroNum, 0x00, 0x00, 0x00 }, Define.MouseDevice);
            Functions.DelayTime(500);
            Byte[] tmp = Functions.GetFeature(0x04, Define.HIDDevice, 0x205);

            for (int i = 0; MacroData.Length > i; i++)
            {
                if (MacroData[i] != tmp[i + 4])
                {
                    if (Retry < 4)
                    {
                        WriteMacro(MacroNum, MacroData, Retry + 1);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the working profile to the mouse: the main settings report, then each macro
        /// assigned to a button, then two registers and a final 0xc4 command.
        /// </summary>
        private void savemousedata()
        {
            // The Mouse* copies mirror what is now on the device, so they are updated before the
            // write.
            for (int i = 0; i < EEPROM.EEPROMAddress.ProfileData.Length; i++)
            {
                EEPROM.EEPROMAddress.MouseProfileData[i] = EEPROM.EEPROMAddress.ProfileData[i];
            }
            for (int i = 0; EEPROM.EEPROMAddress.ProfileName.Length > i; i++)
            {
                EEPROM.EEPROMAddress.MouseProfileName[i] = EEPROM.EEPROMAddress.ProfileName[i];
            }
            EEPROM.EEPROMAddress.MouseAcc = EEPROM.EEPROMAddress.Acc;
            Functions.DelayTime(300);
            Functions.SetFeature(new Byte[5] { 0x0c, 0xc4, 0x0c, 0, 0x01 }, Define.MouseDevice);
            // Report 0x05 carries ProfileData[0..58] in bytes 4..62, with the same checksum rule
            // as WriteMacro applied to bytes 4..62.
            Byte[] data = new Byte[78];
            for (int i = 4; i < 63; i++)
            {
                data[i] = EEPROM.EEPROMAddress.ProfileData[i - 4];
            }
            data[0x00] = 0x05;
            data[0x01] = 0x1a;
            data[0x02] = 0x00;
            Byte checksum = 0;
            for (int i = 4; i < 63; i++)
            {
                checksum += data[i];
            }
            if (checksum != 0)
            {
                checksum = Convert.ToByte(0xff - checksum + 0x1);
            }
            data[0x03] = checksum;
            Functions.DelayTime(300);
            Functions.HIDSetFeature(data, Define.HIDDevice, Define.MouseDevice, 9, 0x0c, 0);
            Functions.DelayTime(300);

            // Button slots start at ProfileData[23] with a stride of 5; a first byte of 6 marks a
            // macro assignment. Slot k uses macro k, so offset 58 is macro 7. Unassigned macros
            // are not sent.
            if (EEPROM.EEPROMAddress.ProfileData[23] == 6)
            {
                WriteMacro(0, EEPROM.EEPROMAddress.Macro1);
            }
            if (EEPROM.EEPROMAddress.ProfileData[28] == 6)
            {
                WriteMacro(1, EEPROM.EEPROMAddress.Macro2);
            }
            if (EEPROM.EEPROMAddress.ProfileData[33] == 6)
            {
                WriteMacro(2, EEPROM.EEPROMAddress.Macro3);
            }
            if (EEPROM.EEPROMAddress.ProfileData[38] == 6)
            {
                WriteMacro(3, EEPROM.EEPROMAddress.Macro4);
            }
            if (EEPROM.EEPROMAddress.ProfileData[43] == 6)
            {
                WriteMacro(4, EEPROM.EEPROMAddress.Macro5);
            }
            if (EEPROM.EEPROMAddress.ProfileData[48] == 6)
            {
                WriteMacro(5, EEPROM.EEPROMAddress.Macro6);
            }
            if (EEPROM.EEPROMAddress.ProfileData[53] == 6)
            {
                WriteMacro(6, EEPROM.EEPROMAddress.Macro7);
            }
            if (EEPROM.EEPROMAddress.ProfileData[58] == 6)
            {
                WriteMacro(7, EEPROM.EEPROMAddress.Macro8);
            }

            Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x19, 0, 0x10 }, Define.MouseDevice);
            Functions.DelayTime(100);
            // Register 0x12 receives the acceleration value.
            Functions.SetFeature(new Byte[5] { 0x0c, 0xde, 0x12, 0, EEPROM.EEPROMAddress.Acc }, Define.MouseDevice);
            Functions.DelayTime(100);
            Functions.SetFeature(new Byte[4] { 0x0c, 0xc4, 0x00, 0x01 }, Define.MouseDevice);
        }

        /// <summary>
        /// In mouse mode, writes the settings to the device. Otherwise it rewrites the .pof file of
        /// the checked profile with the current settings.
        /// </summary>
        private void Save_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Mode == "MousePName")
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Uses Macro1.Length for all eight macros, so every Macro and MouseMacro array
                // must be at least that long.
                for (int i = 0; EEPROM.EEPROMAddress.Macro1.Length > i; i++)
                {
                    EEPROM.EEPROMAddress.MouseMacro1[i] = EEPROM.EEPROMAddress.Macro1[i];
                    EEPROM.EEPROMAddress.MouseMacro2[i] = EEPROM.EEPROMAddress.Macro2[i];
                    EEPROM.EEPROMAddress.MouseMacro3[i] = EEPROM.EEPROMAddress.Macro3[i];
                    EEPROM.EEPROMAddress.MouseMacro4[i] = EEPROM.EEPROMAddress.Macro4[i];
                    EEPROM.EEPROMAddress.MouseMacro5[i] = EEPROM.EEPROMAddress.Macro5[i];
                    EEPROM.EEPROMAddress.MouseMacro6[i] = EEPROM.EEPROMAddress.Macro6[i];
                    EEPROM.EEPROMAddress.MouseMacro7[i] = EEPROM.EEPROMAddress.Macro7[i];
                    EEPROM.EEPROMAddress.MouseMacro8[i] = EEPROM.EEPROMAddress.Macro8[i];
                }
                savemousedata();
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            else
            {
                // The vendor key under Software is created if missing, then reopened writable.
                // CreateSubKey returns the existing key when it is already there.
                Regkey = Microsoft.Win32.Registry.CurrentUser;
                Regkey = Regkey.OpenSubKey("Software", true);
                Regkey = Regkey.CreateSubKey("BRIVERIA");
                Regkey = Microsoft.Win32.Registry.CurrentUser;
                Regkey = Regkey.OpenSubKey("Software", true);
                Regkey = Regkey.OpenSubKey("BRIVERIA", true);
                Regkey = Regkey.CreateSubKey("ROG Armoury");
                Regkey = Microsoft.Win32.Registry.CurrentUser;
                Regkey = Regkey.OpenSubKey("Software", true);
                Regkey = Regkey.OpenSubKey("BRIVERIA", true);
                Regkey = Regkey.OpenSubKey("ROG Armoury", true);
                // The notice opens while the value is missing or "FALSE".
                if (Regkey.GetValue("HDDProfileDialog") == null || Regkey.GetValue("HDDProfileDialog").ToString() == "FALSE")
                {
                    Regkey.SetValue("HDDProfileDialog", "FALSE");
                    openpop1();
                }
                RadioButton isnow = new RadioButton();
                // Finds the checked profile; if none of the radio buttons is checked, the method
                // returns without saving.
                for (int i = 0; GList.Children.Count > i; i++)
                {
                    isnow = null;
                    isnow = (RadioButton)GList.Children[i];
                    if (isnow.IsChecked == true)
                        break;
                    else
                    {
                        isnow = null;
                        if (GList.Children.Count - 1 == i)
                            return;
                    }
                }
                FileStream NewFileStream = new FileStream(ProfileFolder + isnow.ToolTip + ".pof", FileMode.Open);
                byte[] newfilevalue = new byte[NewFileStream.Length];
                using (System.IO.BinaryReader sReader = new System.IO.BinaryReader(NewFileStream))
                {
                    // A valid profile file is exactly 16546 bytes. Any other size shows a message
                    // and deletes the file, then the list is reloaded.
                    if (NewFileStream.Length != 16546){
                        MainPage.Language.MessageText = MainPage.Language.Text051;
                        openpop();
                        NewFileStream.Close();
                        File.Delete(ProfileFolder + isnow.ToolTip + ".pof");
                        ListProfile();
                        return;
                    }        
                    else{
                        for (int f = 0; f < NewFileStream.Length; f++)
                        {
                            newfilevalue[f] = sReader.ReadByte();
                        }
                        sReader.Close();
                        // The 63 profile bytes occupy file offsets 48..110, the same layout the
                        // Default resource uses.
                        for (int i = 0; i < 63; i++)
                        {
                            newfilevalue[i + 48] = EEPROM.EEPROMAddress.ProfileData[i];
                        }
                        newfilevalue = MACtoPOF(newfilevalue);
                    }
                }
                // Tail layout: byte 16542 holds acceleration and 16543..16545 hold SQ, SM and SH;
                // bytes 0..2 hold BSQ, BSM and BSH. The casts keep only the low 8 bits.
                newfilevalue[16542] = EEPROM.EEPROMAddress.Acc;
                newfilevalue[16543] = (byte)SQ;
                newfilevalue[16544] = (byte)SM;
                newfilevalue[16545] = (byte)SH;
                newfilevalue[0] = (byte)BSQ;
                newfilevalue[1] = (byte)BSM;
                newfilevalue[2] = (byte)BSH;
                // FileMode.Create truncates the file, and the full buffer is written back.
                NewFileStream = new FileStream(ProfileFolder + @"\" + isnow.ToolTip + ".pof", FileMode.Create);
                BinaryWriter sWriter = new BinaryWriter(NewFileStream);
                for (int f = 0; newfilevalue.Length > f; f++)
                {
                    sWriter.BaseStream.WriteByte(newfilevalue[f]);
                }
                sWriter.Close();
                NewFileStream.Dispose();
            }
            SaveButtonDIS();
        }

        private void Apply_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Apply_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            LabelSet.BackGround(Apply, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        private void Apply_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            LabelSet.BackGround(Apply, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
        }

        private void Apply_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            LabelSet.BackGround(Apply, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        private void Apply_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            LabelSet.BackGround(Apply, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color7);
        }

        private void Default_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Default_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            LabelSet.BackGround(Default, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        private void Default_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            LabelSet.BackGround(Default, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
        }

        private void Default_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            LabelSet.BackGround(Default, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        /// <summary>
        /// Resets only the page that is showing, taking values from the Default resource. Its
        /// profile bytes sit at offset 48, as in a .pof file. In mouse mode the Mouse* mirror is
        /// reset too; in file mode only the working copy is.
        /// </summary>
        private void Default_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Mode == "MousePName")
            {
                if (LabelSet.Page1S == true)
                {
                    // Resets the button assignments, ProfileData[23..58]. For example, i = 27
                    // copies Default[71] into ProfileData[23].
                    for (int i = 27; i < 63; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i - 4] = GLADIUS.Properties.Resources.Default[i + 44];
                        EEPROM.EEPROMAddress.MouseProfileData[i - 4] = GLADIUS.Properties.Resources.Default[i + 44];
                    }
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, true, Mode);
                }
                else if (LabelSet.Page2S == true)
                {
                    // Resets the performance bytes ProfileData[0..7] and the acceleration stored
                    // at 16542.
                    for (int i = 0; i < 8; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = GLADIUS.Properties.Resources.Default[i + 48];
                        EEPROM.EEPROMAddress.MouseProfileData[i] = GLADIUS.Properties.Resources.Default[i + 48];
                    }
                    EEPROM.EEPROMAddress.Acc = GLADIUS.Properties.Resources.Default[16542];
                    LabelSet.Page2S = false;
                    PerformaceSet();
                }
                else if (LabelSet.Page3S == true)
                {
                    // Resets the calibration bytes ProfileData[12..22].
                    for (int i = 12; i < 23; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = GLADIUS.Properties.Resources.Default[i + 48];
                        EEPROM.EEPROMAddress.MouseProfileData[i] = GLADIUS.Properties.Resources.Default[i + 48];
                    }
                    LabelSet.Page3S = false;
                    CalibrationSet();
                }
                else if (LabelSet.Page4S == true)
                {
                    SQ = 0;
                    SM = 0;
                    SH = 0;
                    BSQ = 0;
                    BSM = 0;
                    BSH = 0;
                    CalONCheck.IsChecked = false;
                }
            }
            else
            {
                if (LabelSet.Page1S == true)
                {
                    for (int i = 27; i < 63; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i - 4] = GLADIUS.Properties.Resources.Default[i + 44];
                    }
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (LabelSet.Page2S == true)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = GLADIUS.Properties.Resources.Default[i + 48];
                    }
                    EEPROM.EEPROMAddress.Acc = GLADIUS.Properties.Resources.Default[16542];
                    LabelSet.Page2S = false;
                    PerformaceSet();
                }
                else if (LabelSet.Page3S == true)
                {
                    for (int i = 12; i < 23; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = GLADIUS.Properties.Resources.Default[i + 48];
                    }
                    LabelSet.Page3S = false;
                    CalibrationSet();
                }
                else if (LabelSet.Page4S == true)
                {
                    SQ = 0;
                    SM = 0;
                    SH = 0;
                    BSQ = 0;
                    BSM = 0;
                    BSH = 0;
                    CalONCheck.IsChecked = false;
                }
            }
            // Defaults are not saved here; Save is enabled so the user can write them.
            SaveButtonEN();
            LabelSet.BackGround(Default, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color3);
        }

        private void Button_Set_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Button_Set_MouseEnter(object sender, MouseEventArgs e)
        {
            // While the button page is active its tab image is left as selected; hover changes
            // apply only to the inactive tab.
            if (LabelSet.Page1S == false)
            {
                Mouse.OverrideCursor = Cursors.Hand;
                LabelSet.BackGround(Button_Set, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_o.png", UriKind.Absolute), Color2);
            }
        }

        private void Button_Set_MouseLeave(object sender, MouseEventArgs e)
        {
            if (LabelSet.Page1S == false)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                LabelSet.BackGround(Button_Set, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
            }
        }

    }
}
