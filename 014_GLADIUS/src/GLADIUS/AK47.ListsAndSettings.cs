using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using MainPage;
using EEPROM;
using GLADIUS.共用視窗;
using System.Text;
using GLADIUS.Properties;
using System.Windows.Threading;


namespace GLADIUS
{
    public partial class AK47 : System.Windows.Window
    {
        #region Popup視窗
        void openpop()
        {
            // ShowDialog blocks until the popup closes. PopWindow keeps the window so WndProc can
            // close it when a device status message arrives.
            PopWindow = null;
            PopWindow = new PopMessage();
            PopWindow.Owner = this;
            PopWindow.ShowDialog();
        }

        void openpop1()
        {
            PopWindow = null;
            PopWindow = new PopMessage3();
            PopWindow.Owner = this;
            PopWindow.ShowDialog();
            // On confirm, HKCU\Software\BRIVERIA\ROG Armoury is created if missing.
            // HDDProfileDialog is set to "TRUE" when absent or "FALSE", and any other value is
            // kept.
            if (PopWindow.DialogResult.Value == true)
            {
                #region 連結機碼設定
                Regkey = Microsoft.Win32.Registry.CurrentUser;
                Regkey = Regkey.OpenSubKey(@"Software", true);
                Regkey = Regkey.CreateSubKey(@"BRIVERIA");

                Regkey = Microsoft.Win32.Registry.CurrentUser;
                Regkey = Regkey.OpenSubKey(@"Software", true);
                Regkey = Regkey.OpenSubKey(@"BRIVERIA", true);
                Regkey = Regkey.CreateSubKey(@"ROG Armoury");

                Regkey = Microsoft.Win32.Registry.CurrentUser;
                Regkey = Regkey.OpenSubKey(@"Software", true);
                Regkey = Regkey.OpenSubKey(@"BRIVERIA", true);
                Regkey = Regkey.OpenSubKey(@"ROG Armoury", true);
                if (Regkey.GetValue("HDDProfileDialog") == null || Regkey.GetValue("HDDProfileDialog").ToString() == "FALSE")
                {
                    // A failed registry write is ignored, and the popup result still counts.
                    try
                    {
                        Regkey.SetValue("HDDProfileDialog", "TRUE");
                    }
                    catch (SystemException)
                    {

                    }
                }
                #endregion
            }
        }

        void openpop3()
        {
            PopWindow = null;
            PopWindow = new PopMessageSur();
            PopWindow.Owner = this;
            PopWindow.ShowDialog();
        }
        #endregion

        #region ShowMacro

        private int CalMacroLength()//計算宏長度
        {
            return MacroData.Count;
        }

        private void ShowMacroData(ArrayList AData)
        {

        }
        #endregion

        #region 錄製MacroUI呈現及鍵盤設定
        private void RecordmacroUI(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, bool ON, MainPage.Macro.Macrox Data)//宏按鍵下之UI呈現//錄宏按鍵設定
        {

        }
        #endregion

        #region 截鍵
        /// <summary>
        /// 呼叫win拖送訊息的事件
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {

            #region RawHID訊息分析
            // 0xFF is WM_INPUT. Only raw input messages go through the device check below; every
            // other message is handled as keyboard input for macro recording.
            if (Msg == 0xff)
            {
                ArrayList[] RawData = Functions.GetRawData(lParam);
                uint a = 0;

                // With a null buffer this call only stores the needed size of the device name in
                // a. The second call fills a buffer allocated from that size.
                RawHIDInput.GetRawInputDeviceInfo((IntPtr)RawData[0][2], RawHIDInput.RIDI_DEVICENAME, IntPtr.Zero, ref a);

                IntPtr x = Marshal.AllocHGlobal((int)a);
                RawHIDInput.GetRawInputDeviceInfo((IntPtr)RawData[0][2], RawHIDInput.RIDI_DEVICENAME, x, ref a);
                string deviceName = Marshal.PtrToStringAnsi(x);

                Marshal.FreeHGlobal(x);
                // Upper-casing makes the VID/PID match below independent of how the device path is
                // spelled.
                deviceName = deviceName.ToUpper();//轉大寫
                if (deviceName.Contains("PID_181B") && deviceName.Contains("VID_0B05"))//判斷是否為我們的裝置
                {
                    int produceID = Convert.ToInt32(RawData[0][1]);

                    #region 裝置插入時
                    if (produceID == 2)
                    {
                        // X6 pads to at least six hex digits, and longer values are cut to their
                        // last six, so only the low three bytes are compared. For example,
                        // 0x1202A803 formats as "1202A803" and becomes "02A803".
                        String Cmd = String.Format("{0:X6}", RawData[3][0]);
                        if (Cmd.Length > 6)
                        {
                            Cmd = Cmd.Substring(Cmd.Length - 6, 6);
                        }
                        if (Cmd == "01A803")
                        {
                            
                        }
                        else if (Cmd == "02A803")
                        {
                            // PopWindow must already hold a popup here. It is closed before the
                            // next message is shown.
                            PopWindow.Close();
                            Functions.DelayTime(200L);

                            // Each value is read in two steps: a 0xDF write selects the register,
                            // then the 9-byte feature read returns its value at index 4. That
                            // value is written back with 0xDE into the paired register, so 0x90 is
                            // copied to 0x13, 0x91 to 0x14 and 0x92 to 0x15.
                            Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x90, 0x00 }, Define.MouseDevice);
                            byte[] repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                            byte[] bd1 = { 0x0c, 0xde, 0x13, 0x00, 0x00 };
                            bd1[4] = repb[4];
                            Functions.SetFeature(bd1, Define.MouseDevice);
                            // The fields and the EEPROMAddress copies get the same byte, so the
                            // window and the stored values agree with the device.
                            SQ = repb[4];
                            BSQ = repb[4];
                            EEPROM.EEPROMAddress.MouseSQ = repb[4];
                            EEPROM.EEPROMAddress.MouseBSQ = repb[4];

                            Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x91, 0x00 }, Define.MouseDevice);
                            repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                            byte[] bd2 = { 0x0c, 0xde, 0x14, 0x00, 0x00 };
                            bd2[4] = repb[4];
                            Functions.SetFeature(bd2, Define.MouseDevice);
                            SM = repb[4];
                            BSM = repb[4];
                            EEPROM.EEPROMAddress.MouseSM = repb[4];
                            EEPROM.EEPROMAddress.MouseBSM = repb[4];

                            Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x92, 0x00 }, Define.MouseDevice);
                            repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                            byte[] bd3 = { 0x0c, 0xde, 0x15, 0x00, 0x00 };
                            bd3[4] = repb[4];
                            Functions.SetFeature(bd3, Define.MouseDevice);
                            SH = repb[4];
                            BSH = repb[4];
                            EEPROM.EEPROMAddress.MouseSH = repb[4];
                            EEPROM.EEPROMAddress.MouseBSH = repb[4];

                            MainPage.Language.MessageText = MainPage.Language.Text084;
                            openpop();

                            Liftslider.Value = 1;

                            if (Mode != "MousePName")
                                SaveButtonEN();
                        }
                        else if (Cmd == "03A803")
                        {
                            PopWindow.Close();
                            MainPage.Language.MessageText = MainPage.Language.Text085;

                            #region Button Clear
                            // Every register touched in the 02A803 branch, plus 0x0E, is written
                            // with 0xDE and no value byte. The fields below are set to 0 to match.
                            Functions.SetFeature(new byte[] { 0x0c, 0xde, 0x0e, 0x00 }, Define.MouseDevice);

                            Functions.SetFeature(new byte[] { 0x0c, 0xde, 0x90, 0x00 }, Define.MouseDevice);
                            Functions.SetFeature(new byte[] { 0x0c, 0xde, 0x91, 0x00 }, Define.MouseDevice);
                            Functions.SetFeature(new byte[] { 0x0c, 0xde, 0x92, 0x00 }, Define.MouseDevice);

                            Functions.SetFeature(new byte[] { 0x0c, 0xde, 0x13, 0x00 }, Define.MouseDevice);
                            Functions.SetFeature(new byte[] { 0x0c, 0xde, 0x14, 0x00 }, Define.MouseDevice);
                            Functions.SetFeature(new byte[] { 0x0c, 0xde, 0x15, 0x00 }, Define.MouseDevice);

                            SQ = 0;
                            BSQ = 0;
                            EEPROM.EEPROMAddress.MouseSQ = 0;
                            EEPROM.EEPROMAddress.MouseBSQ = 0;

                            SM = 0;
                            BSM = 0;
                            EEPROM.EEPROMAddress.MouseSM = 0;
                            EEPROM.EEPROMAddress.MouseBSM = 0;

                            SH = 0;
                            BSH = 0;
                            EEPROM.EEPROMAddress.MouseSH = 0;
                            EEPROM.EEPROMAddress.MouseBSH = 0;
                            #endregion

                            LightBR_RADIO_Copy.IsChecked = false;

                            Functions.SetFeature(new byte[] { 0x0c, 0xc4, 0x00, 0x01 }, Define.MouseDevice);
                            openpop();
                        }
                        else if (Cmd == "04A803")
                        {
                            PopWindow.Close();
                            MainPage.Language.MessageText = MainPage.Language.Text095;
                            openpop();
                            Page4_inside.IsEnabled = false;
                            CalONCheck.IsChecked = false;
                        }
                    }
                    #endregion
                }
            }
            else
            {
                #region Key輸入
                // Key messages reach the macro recorder only while mouseisincom is false.
                if (mouseisincom == false)
                {
                    KeyData = MainPage.Macro.RecordMacro(hwnd, Msg, wParam, lParam);

                    // Recording ends when the recorder reports the MainMenuItem2 key.
                    // MacroReCommand is set to null afterwards, so a second press does nothing.
                    if (KeyData.Button == MainPage.Language.MainMenuItem2)
                    {   
                        if (MacroReCommand != null)
                        {
                            if (MacroReCommand.Text.Length > 0)
                            { 
                                A.Content = MacroReCommand.Text + MainPage.Language.Text101;
                                MacroReCommand.Visibility = System.Windows.Visibility.Hidden;
                                MacroList.Children.Remove(MacroReCommand);
                                MacroReCommand = null;
                                CalMacroLength();

                                MacroList.Children.Clear();
                                ChangeLine = 0;

                                // ShowMacroData gets a new list holding the same entries as
                                // MacroData, so adding or removing entries in that list leaves
                                // MacroData unchanged.
                                ArrayList Macro = new ArrayList();
                                for (int Length74 = 0; Length74 < MacroData.Count; Length74++)
                                {
                                    Macro.Add(MacroData[Length74]);
                                }
                                ShowMacroData(Macro);

                                Functions.unRegRawInput(IntPtr.Zero);
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
            // handled is left as passed in, so the message continues to other handlers.
            return IntPtr.Zero;
        }
        #endregion

        #region ListProfile
        private void ListProfile()
        {
            GList.Children.Clear();

            //取得路徑裡的檔名
            ProfileFilePath = Directory.GetFiles(this.ProfileFolder, "*.pof", SearchOption.AllDirectories);

            // With no .pof files in the folder, a default profile is written from the Default
            // resource.
            if (ProfileFilePath.Length == 0)
            {
                NewFile(".pof", Properties.Resources.Default, this.ProfileFolder, MainPage.Language.Text123, "01");
            }

            for (int Length45 = 0; Length45 < ProfileFilePath.Length; Length45++)
            {
                RadioButton p = new RadioButton();
                ImageBrush q = new ImageBrush();
                q.ImageSource = new BitmapImage(new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bg.png", UriKind.Absolute));
                p.Background = q;
                p.Width = 154;
                p.Height = 38;
                // Buttons are stacked by top margin, 38 px apart; the third (index 2) sits at 5 +
                // 2 * 38 = 81.
                p.Margin = new Thickness(3, 5 + Length45 * (38), 0, 0);
                p.Padding = new Thickness(19, 12, 0, 0);
                p.Foreground = Color7;

                p.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                p.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                p.FontFamily = new System.Windows.Media.FontFamily(MainPage.Language.FontName);
                p.FontSize = 13.5;
                // The text is the path relative to ProfileFolder without extension, so files in
                // subfolders keep their folder part, such as "sub\name". The label is cut to 28 by
                // SmallerString, while the tooltip keeps the full name; Exit2_Click rebuilds the
                // file path from that tooltip.
                p.Content = Functions.SmallerString(ProfileFilePath[Length45].Replace(@"\\", @"\").Replace(this.ProfileFolder, "").Replace(".pof", ""), 28);
                p.ToolTip = ProfileFilePath[Length45].Replace(@"\\", @"\").Replace(this.ProfileFolder, "").Replace(".pof", "");
                p.Style = (Style)this.TryFindResource("BRIVERIARadioButton2");


                // Handlers are attached before IsChecked is set below, so checking the first item
                // raises ListRadio_Checked.
                p.Checked += ListRadio_Checked;
                p.Unchecked += LightBR_RADIO_Unchecked;

                p.MouseEnter += LightBR_RADIO_MouseEnter;
                p.MouseLeave += LightBR_RADIO_MouseLeave;
                p.MouseDoubleClick += ListMDC_MouseDoubleClick;
                p.Drop += LightBR_RADIO_Drop;
                p.PreviewMouseLeftButtonDown += LightBR_RADIO_PreviewMouseLeftButtonDown;


                GList.Children.Add(p);
                // In MousePName mode no file profile is checked.
                if (Mode != "MousePName")
                {
                    if (Length45 == 0)
                    {
                        p.IsChecked = true;
                        SC.ScrollToVerticalOffset(p.Margin.Top);
                    }
                }
                p = null;
            }
        }
        #endregion
        private void ListMacro()
        {
            GList.Children.Clear();
            //取得路徑裡的檔名
            ProfileFilePath = Directory.GetFiles(this.MacroFolder, "*.mac", SearchOption.AllDirectories);

            // Unlike ListProfile, an empty folder creates no file; the buttons below are disabled
            // instead.
            for (int Length46 = 0; Length46 < ProfileFilePath.Length; Length46++)
            {
                RadioButton p = new RadioButton();
                ImageBrush q = new ImageBrush();
                q.ImageSource = new BitmapImage(new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bg.png", UriKind.Absolute));
                p.Background = q;
                p.Width = 156;
                p.Height = 38;
                p.Margin = new Thickness(2d, 5 + Length46 * (38), 0, 0);
                p.Padding = new Thickness(19, 12, 0, 0);
                p.Foreground = Color1;

                p.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                p.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                p.FontFamily = new System.Windows.Media.FontFamily(MainPage.Language.FontName);
                p.FontSize = 13.5;
                p.Content = Functions.SmallerString(ProfileFilePath[Length46].Replace(@"\\", @"\").Replace(this.MacroFolder, "").Replace(".mac", ""), 28);
                p.ToolTip = ProfileFilePath[Length46].Replace(@"\\", @"\").Replace(this.MacroFolder, "").Replace(".mac", "");
                p.Style = (Style)this.TryFindResource("BRIVERIARadioButton2");
                p.Checked += ListRadio_Checked;
                p.Unchecked += LightBR_RADIO_Unchecked;

                p.MouseEnter += LightBR_RADIO_MouseEnter;
                p.MouseLeave += LightBR_RADIO_MouseLeave;
                p.MouseDoubleClick += ListMDC_MouseDoubleClick;

                if (Length46 == 0)
                {
                    p.IsChecked = true;
                }

                GList.Children.Add(p);
                p = null;
            }

            // With no macros, Record, MSave, MClear and Reduction are disabled. Otherwise MSave is
            // left as it was.
            if (GList.Children.Count == 0)
            {
                Record.IsEnabled = false;
                LabelSet.BackGround(Record, new Uri("pack://application:,,,/OBSALIX;component/Resources/record_un.png", UriKind.Absolute), Color1);
                MSave.IsEnabled = false;
                LabelSet.BackGround(MSave, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color8);
                MClear.IsEnabled = false;
                LabelSet.BackGround(MClear, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color8);
                Reduction.IsEnabled = false;
                LabelSet.BackGround(Reduction, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color8);
            }
            else
            {
                MClear.IsEnabled = true;
                LabelSet.BackGround(MClear, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
                Reduction.IsEnabled = true;
                LabelSet.BackGround(Reduction, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
           

                Record.IsEnabled = true;
                LabelSet.BackGround(Record, new Uri("pack://application:,,,/OBSALIX;component/Resources/record_n.png", UriKind.Absolute), Color1);
            }
        }
        private void SaveButtonEN()
        {
            // Save may still be null, so the button and Status.SaveStatus change only when it
            // exists. SaveStatus always follows the button state.
            if (Save != null)
            {
                Save.IsEnabled = true;
                GLADIUS.Windows_Set.Status.SaveStatus = true;
                LabelSet.BackGround(Save, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
            }
        }

        private void SaveButtonDIS()
        {
            if (Save != null)
            {
                LabelSet.BackGround(Save, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color8);
                GLADIUS.Windows_Set.Status.SaveStatus = false;
                Save.IsEnabled = false;
            }
        }

        private void LoadHDDSet(String Name)
        {
            EEPROMAddress.ProfileData = new byte[63];

            // FileMode.Open throws if the file does not exist. Name is the path relative to
            // ProfileFolder, without extension.
            FileStream filename = new FileStream(this.ProfileFolder + @Name + ".pof", FileMode.Open);

            using (BinaryReader read_eeprom = new BinaryReader(filename))
            {
                byte[] fileBytes = new byte[filename.Length];

                // Only files of exactly 16546 bytes are accepted. Any other size is reported, then
                // the file is deleted and the list rebuilt.
                if (filename.Length != 16546)
                {
                    MainPage.Language.MessageText = MainPage.Language.Text051;
                    openpop();
                    // The stream is closed first because the open handle would block File.Delete.
                    filename.Close();
                    File.Delete(this.ProfileFolder + Name + ".pof");

                    ListProfile();

                    return;
                }

                for (int i = 0; i < filename.Length; i++)
                {
                    fileBytes[i] = read_eeprom.ReadByte();
                }
                read_eeprom.Close();

                // Profile bytes are taken from file offsets 48 to 110, 63 bytes.
                for (int i = 0; i < 63; i++)
                {
                    EEPROMAddress.ProfileData[i] = fileBytes[i + 48];
                }
                if (LabelSet.Page1S)//第三層判斷
                {
                    ProfileList.Visibility = Visibility.Visible;
                    ButtonAss.Visibility = Visibility.Visible;
                    MainButton.Visibility = Visibility.Visible;
                    LoadUIKeySetting(EEPROMAddress.ProfileData, false, null);
                }
                else if (LabelSet.Page2S)
                {
                    #region 將底下所有的資訊帶入CIP
                    LabelSet.Page2S = false;
                    PerformaceSet();
                    Performace.Visibility = Visibility.Visible;
                    ProfileList.Visibility = Visibility.Visible;
                    MainButton.Visibility = Visibility.Visible;
                    qustion.Visibility = Visibility.Visible;
                            #endregion
                }
                else if (LabelSet.Page3S)
                {
                    #region 將底下所有的資訊帶入BD
                    LabelSet.Page3S = false;
                    CalibrationSet();
                    ProfileList.Visibility = Visibility.Visible;
                    MainButton.Visibility = Visibility.Visible;
                    qustion.Visibility = Visibility.Visible;
                            #endregion
                }
                else if (LabelSet.Page4S)
                {
                    #region 將底下所有的資訊帶入BD
                    Page4.Visibility = Visibility.Visible;
                    ProfileList.Visibility = Visibility.Visible;
                    MainButton.Visibility = Visibility.Visible;
                    qustion.Visibility = Visibility.Visible;
                    #endregion
                }
                Save.Visibility = Visibility.Visible;
                Default.Visibility = Visibility.Visible;
            }
        }

        private void LoadMouseSet(object s)
        {
            Control control = (Control)s;

            #region 顯示介面

            Macro.Visibility = Visibility.Hidden;
            ButtonAss.Visibility = Visibility.Hidden;
            Performace_G.Visibility = Visibility.Hidden;
            Surface_G.Visibility = Visibility.Hidden;
            Page4.Visibility = Visibility.Hidden;//LED
            MainButton.Visibility = Visibility.Hidden;
            Save.Visibility = Visibility.Hidden;
            MSave.Visibility = Visibility.Hidden;
            qustion.Visibility = Visibility.Hidden;
            Default.Visibility = Visibility.Hidden;

            MClear.Visibility = Visibility.Hidden;
            Reduction.Visibility = Visibility.Hidden;
            #endregion

            // The wait cursor covers the blocking HID reads. It is set back to Arrow at the end
            // rather than cleared.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            #region 讀取EEPROM、ASCII
            // Both arrays are allocated fresh, so ProfileData[0] is always 0 and the device read
            // below always runs.
            EEPROM.EEPROMAddress.ProfileData = new byte[77];
            EEPROM.EEPROMAddress.ProfileName = new byte[47];

            if (EEPROM.EEPROMAddress.ProfileData[0] == 0x00)
            {
                #region 讀取EEPROM
                // Reply bytes 4 to 62 fill ProfileData and MouseProfileData from index 0, 59 bytes
                // in all. The rest of ProfileData stays 0.
                byte[] password2 = Functions.HIDSetFeature(new byte[] { 0x0C, 0xC4, 0x0C, 0x00, 0x00 }, Define.MouseDevice, Define.HIDDevice, 78, 5, 0);//Macro
                for (int Length = 4; Length < 63; Length++)
                {
                    EEPROM.EEPROMAddress.ProfileData[Length - 4] = password2[Length];
                    EEPROM.EEPROMAddress.MouseProfileData[Length - 4] = password2[Length];//Mouse
                }

                byte[] password3 = Functions.HIDSetFeature(new byte[] { 0x0C, 0xC4, 0x0C, 0x00, 0x02 }, Define.MouseDevice, Define.HIDDevice, 78, 6, 0);//Profile
                // Name bytes start at reply index 5, 46 bytes in all. Erased bytes (0xFF) are
                // stored as 0 in both name arrays.
                for (int Length = 0; Length < 46; Length++)
                {
                    EEPROM.EEPROMAddress.ProfileName[Length] = password3[Length + 5];
                    EEPROM.EEPROMAddress.MouseProfileName[Length] = password3[Length + 5];

                    if (password3[Length + 5] == 0xff)
                    {
                        EEPROM.EEPROMAddress.ProfileName[Length] = 0x00;
                        EEPROM.EEPROMAddress.MouseProfileName[Length] = 0x00;
                    }
                }

                MousePName.Content = string.Empty;
                // Byte 4 holds the name length in bytes. The values 0 and 255 mean no stored name,
                // and "Default" is shown.
                if (password3[4] != 0 && password3[4] != 255)
                {
                    try
                    {
                        // The name is UTF-16, so the byte length is halved; a length of 10 keeps 5
                        // characters. A length longer than the decoded string makes Remove throw,
                        // and the catch leaves the name empty.
                        MousePName.Content = Encoding.Unicode.GetString(EEPROM.EEPROMAddress.ProfileName).Remove(password3[4] / 2);
                        // A stored "DEFAULT" is shown as "Default", the same text used when no
                        // name is stored.
                        if (MousePName.Content.ToString() == "DEFAULT")
                        {
                            MousePName.Content = "Default";
                        }
                        MousePName.ToolTip = MousePName.Content;
                    }
                    catch (SystemException)
                    {
                        MousePName.Content = "";
                    }
                }
                else
                {
                    MousePName.Content = "Default";
                    MousePName.ToolTip = MousePName.Content;
                }
                //讀取滑鼠支援比率(已寫入feature)
                Functions.SetFeature(new byte[] { 0x0c, 0xdf, 0x12, 0x00 }, Define.MouseDevice);
                byte[] repb11 = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                EEPROM.EEPROMAddress.Acc = repb11[4];
                EEPROM.EEPROMAddress.MouseAcc = repb11[4];

                // 0x90 to 0x92 fill SQ, SM and SH, and 0x13 to 0x15 fill BSQ, BSM and BSH, each
                // from reply index 4. Unlike the connect handler, nothing is written back here.
                Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x90, 0x00 }, Define.MouseDevice);
                byte[] repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                SQ = repb[4];
                EEPROM.EEPROMAddress.MouseSQ = repb[4];

                Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x91, 0x00 }, Define.MouseDevice);
                repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                SM = repb[4];
                EEPROM.EEPROMAddress.MouseSM = repb[4];

                Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x92, 0x00 }, Define.MouseDevice);
                repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                SH = repb[4];
                EEPROM.EEPROMAddress.MouseSH = repb[4];

                Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x13, 0x00 }, Define.MouseDevice);
                repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                BSQ = repb[4];
                EEPROM.EEPROMAddress.MouseBSQ = repb[4];

                Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x14, 0x00 }, Define.MouseDevice);
                repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                BSM = repb[4];
                EEPROM.EEPROMAddress.MouseBSM = repb[4];

                Functions.SetFeature(new byte[] { 0x0c, 0xdF, 0x15, 0x00 }, Define.MouseDevice);
                repb = Functions.GetFeature(0x0c, Define.MouseDevice, 9);
                BSH = repb[4];
                EEPROM.EEPROMAddress.MouseBSH = repb[4];
                #endregion
            }
            #endregion
            #region 讀取Page
            if (LabelSet.Page1S)
            {
                MouseProfile.Visibility = Visibility.Visible;
                ButtonAss.Visibility = Visibility.Visible;
                MainButton.Visibility = Visibility.Visible;
                LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, true, control.Name);//ReLoadKey
            }
            else if (LabelSet.Page2S)
            {
                LabelSet.Page2S = false;
                PerformaceSet();

                MouseProfile.Visibility = Visibility.Visible;
                Performace.Visibility = Visibility.Visible;
                MainButton.Visibility = Visibility.Visible;
                qustion.Visibility = Visibility.Visible;
            }
            else if (LabelSet.Page3S)
            {
                LabelSet.Page3S = false;
                CalibrationSet();

                MouseProfile.Visibility = Visibility.Visible;
                MainButton.Visibility = Visibility.Visible;
                qustion.Visibility = Visibility.Visible;
            }
            else if (LabelSet.Page4S)
            {
                LabelSet.Page4S = false;
                Calibration_CopySet();

                Page4.Visibility = Visibility.Visible;
                MouseProfile.Visibility = Visibility.Visible;
                MainButton.Visibility = Visibility.Visible;
                qustion.Visibility = Visibility.Visible;
            }
            #endregion
            Save.Visibility = Visibility.Visible;
            Default.Visibility = Visibility.Visible;

            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;

            // Save always starts disabled after a load from the device.
            SaveButtonDIS();
        }

        private void Exit2_Click(object sender, EventArgs e)
        {
            // The last remaining profile cannot be deleted; a message is shown instead.
            if (GList.Children.Count == 1)
            {
                MainPage.Language.MessageText = MainPage.Language.Text056;
                openpop();
                return;
            }

            MenuItem menuItem = (MenuItem)sender;
            ContextMenu parentContextMenu = menuItem.Parent as ContextMenu;
            // The context menu's PlacementTarget is the list button it was opened on. Its tooltip
            // holds the relative name without extension.
            RadioButton radioButton = (RadioButton)parentContextMenu.PlacementTarget;
            File.Delete(ProfileFolder + radioButton.ToolTip + ".pof");
            ListProfile();
        }
    }
}
