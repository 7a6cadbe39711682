using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.IO.Ports;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Windows.Shell;
using MainPage;
using ChildUI;
using GLADIUS.共用視窗;

namespace OBSALIX
{
    /// <summary>
    /// Interaction logic for AK47
    /// </summary>
    public partial class AK47 : Window
    {
        /// <summary>
        /// Created once with the window and never shown by the code here.
        /// </summary>
        OpenFileDialog OpenFolder = new OpenFileDialog();//手動載入巨集視窗
        MainPage.Macro.Macrox KeyData = new MainPage.Macro.Macrox();
        ArrayList MacroData = new ArrayList();
        Window PopWindow = new GLADIUS.共用視窗.PopMessage();

        Matrix m;
        string Mode = "Profile1";
        TextBox Rename = new TextBox();
        System.Windows.Forms.ContextMenu MacroRightMenu = new System.Windows.Forms.ContextMenu();

        DispatcherTimer UIStart = new DispatcherTimer();
        SolidColorBrush Color1 = new SolidColorBrush(Color.FromRgb(141, 141, 141));
        SolidColorBrush Color2 = new SolidColorBrush(Color.FromRgb(198, 198, 198));//MOUSE OVER
        SolidColorBrush Color3 = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        SolidColorBrush Color4 = new SolidColorBrush(Color.FromRgb(102, 018, 013));
        SolidColorBrush Color5 = new SolidColorBrush(Color.FromRgb(212, 048, 039));
        SolidColorBrush Color6 = new SolidColorBrush(Color.FromRgb(212, 048, 039));//TAB
        SolidColorBrush Color7 = new SolidColorBrush(Color.FromRgb(210, 210, 210));//SAVE
        SolidColorBrush Color8 = new SolidColorBrush(Color.FromRgb(57, 57, 57));//鎖住
        SolidColorBrush Color9 = new SolidColorBrush(Color.FromRgb(141, 141, 141));
        SolidColorBrush Color10 = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        SolidColorBrush Color11 = new SolidColorBrush(Color.FromRgb(142, 19, 11));
        SolidColorBrush Color12 = new SolidColorBrush(Color.FromRgb(64, 11, 7));
        SolidColorBrush Color13 = new SolidColorBrush(Color.FromRgb(150, 18, 11));

        /// <summary>
        /// The last Alt and F4 keys seen going down, cleared when released. Window_Closing uses
        /// them to refuse Alt+F4.
        /// </summary>
        Key ALT, F4;
        Window ButtonAssigment;
        Label A;
        double TopW;
        double LeftW;
        /// <summary>
        /// True while a page-setup method writes values into controls. Handlers that check it then
        /// skip SaveButtonEN, so loading a page does not look like an unsaved edit.
        /// </summary>
        bool Pagechange;
        int SQ, SM, SH;
        int BSQ, BSM, BSH;
        Point XY;

        //DPI轉盤中心與角度限制
        int x = 114;
        /// <summary>
        /// The dial centre (x, y) is in DPI2 coordinates and must match the drawn dial, or DPI1Set
        /// reads wrong angles from pointer positions.
        /// </summary>
        int y = 107;
        /// <summary>
        /// Angles between R1 and R2 are a dead zone, so the usable sweep is 360 - (132 - 48) = 276
        /// degrees, split into 100 steps of 2.76 degrees each.
        /// </summary>
        int R1 = 48;
        int R2 = 132;

        /// <summary>
        /// HID and Mouse are device paths. Every feature report and the capability check use them
        /// through Define, so they are stored before any device access.
        /// </summary>
        public AK47(string HID, string Mouse, double X, double Y)
        {
            InitializeComponent();
            Lan.Language.LanguageSelect(1033, false);
            Lan.Language.PathText();

            Lan.Language.LanguageSelect(0, true);
            Lan.Language.SetText(Main.Children);
            Lan.Language.PathText();

            // A one-shot timer. Window_Loaded starts it after making the window transparent, and
            // the tick runs the firmware check and first device read after the window exists.
            UIStart.Interval = new TimeSpan(0, 0, 0, 0, 50);
            UIStart.Tick += new EventHandler(UIStart_Tick);

            // The rename box is built in code and laid over Profile1 while editing. It needs the
            // PListTextBox style resource to be present.
            Rename.Style = (Style)FindResource("PListTextBox");
            Rename.Width = 90;
            Rename.Height = 37;
            Rename.Visibility = System.Windows.Visibility.Visible;
            Rename.Background = null;
            Rename.Foreground = Brushes.White;
            Rename.VerticalContentAlignment = VerticalAlignment.Center;
            Rename.Padding = new Thickness(15, 0, 0, 0);
            Rename.FontSize = 11.5;
            Rename.FontFamily = new FontFamily("Arial");
            Rename.SelectionBrush = Brushes.Red;
            Rename.CaretBrush = Brushes.White;
            Rename.VerticalAlignment = VerticalAlignment.Top;
            Rename.HorizontalAlignment = HorizontalAlignment.Left;
            // Enter only updates the label. The device write of the name happens in
            // TextBox_LostFocus.
            Rename.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            Rename.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(TextBox_LostFocus);
            // Enabling the box moves focus into it, so a double-click on Profile1 puts the caret
            // straight in the editor.
            Rename.IsEnabledChanged += new DependencyPropertyChangedEventHandler(TextBox_IsEnabledChanged);
            Rename.IsEnabled = false;
            // Ten UTF-16 characters encode to at most 20 bytes, which fits the 47-byte ProfileName
            // buffer written in TextBox_LostFocus.
            Rename.MaxLength = 10;
            Rename.IsTabStop = false;
            Main.Children.Add(Rename);

            Define.HIDDevice = HID;
            Define.MouseDevice = Mouse;

            B1P.Background = null;
            B2P.Background = null;
            B5P.Background = null;
            B6P.Background = null;
            B7P.Background = null;
            
            // The window opens on the Buttons page. UIStart_Tick checks the Buttons tab later, and
            // Tab_Checked does nothing more because Page1S is already set.
            LabelSet.Page_Select(true, false, false, false, false, false);
            ButtonAss.IsEnabled = true;
            Performace_G.IsEnabled = false;
            Surface_G.IsEnabled = false;
            
            ButtonAss.Visibility = Visibility.Visible;
            Performace_G.Visibility = Visibility.Hidden;
            Surface_G.Visibility = Visibility.Hidden;
        }

        //修改資料
        public void MaskUI(bool mask, String text)
        {
            // Shows or hides a dimming overlay with a message over the whole window. Hiding also
            // clears the text.
            if (mask)
            {
                MaskUIText.Text = text;
                maskG.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                MaskUIText.Text = String.Empty;
                maskG.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        //修改資料
        void ShowWindow(String S, Byte B, Byte Num)
        {
            //判斷現有視窗
            if (this.ButtonAssigment != null)
            {
                // Only one assignment dialog exists at a time. Any open one is closed before a new
                // one is made.
                this.ButtonAssigment.Close();
            }
            this.ButtonAssigment = null;
            if (this.ButtonAssigment == null)
            {
                // The dialog is given the centre point of this window so it can place itself over
                // it.
                this.ButtonAssigment = new ButtonAssigment(S, this.Left + this.Width / 2, this.Top + this.Height / 2, B, Num);
                this.ButtonAssigment.Owner = this;
            }
            this.ButtonAssigment.ShowDialog();
            // Cleared once the modal dialog returns, so Window_StateChanged and Window_Closing do
            // not touch a closed window.
            this.ButtonAssigment = null;
            // The dialog reports through Define.ButtonOKCancel. Save is enabled only when it was
            // confirmed.
            if (Define.ButtonOKCancel)
            {
                SaveButtonEN();
            }
        }

        void openpop()
        {
            // A new popup each time, so Window_Closing closes only the most recent one.
            PopWindow = null;
            PopWindow = new GLADIUS.共用視窗.PopMessage();
            PopWindow.Owner = this;
            PopWindow.ShowDialog();
        }
        void openpop3()
        {
            PopWindow = null;
            PopWindow = new GLADIUS.共用視窗.PopMessageSur();
            PopWindow.Owner = this;   
            PopWindow.ShowDialog();
        }

        //修改資料
        public void GetKey(Macro.Macro.Macrox Key)
        {
            // Forwards a captured key to an open ButtonAssigment dialog. The match is on the
            // type's full name string, so renaming or moving that class stops the forwarding.
            WindowCollection wCol = this.OwnedWindows;
            for (int i = 0; wCol.Count > i; i++)
            {
                if (wCol[i].ToString() == "OBSALIX.ButtonAssigment")
                {
                    ((ButtonAssigment)(wCol[i])).GetKey(Key);
                }
            }
        }

        /// <summary>
        /// Window message hook, added in UIStart_Tick after the startup checks pass.
        /// </summary>
        IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only message number 255 is handled, and only the low byte of wParam is looked at.
            // Values 1 and 2 are posted on to every owned window with the same lParam; other
            // values are dropped.
            if (Msg == 255)
            {
                WindowCollection wCol = this.OwnedWindows;

                switch ((byte)(Int32)wParam)
                {
                    case 0x01:
                        {
                            //Default.
                            for (int i = 0; wCol.Count > i; i++)
                            {
                                SPATHAHID.NativeMethods.PostMessage(new WindowInteropHelper(wCol[i]).Handle, 0xFF, (IntPtr)0x01, lParam);
                            }
                        }
                        break;
                    case 0x02:
                        {
                            for (int i = 0; wCol.Count > i; i++)
                            {
                                SPATHAHID.NativeMethods.PostMessage(new WindowInteropHelper(wCol[i]).Handle, 0xFF, (IntPtr)0x02, lParam);
                            }
                        }
                        break;
                }
            }
            // handled is left false, so WPF still processes every message after this hook.
            return IntPtr.Zero;
        }

        #region 將Save按鈕設定為可用
        //將Save按鈕設定為可用
        void SaveButtonEN()
        {
            // Write is null until InitializeComponent has built it, and control events can reach
            // this method before that.
            if (Write != null)
            {
                Write.IsEnabled = true;
                LabelSet.BackGround(Write, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
            }
        }
        #endregion

        #region 將Save按鈕設定為不可用
        /// <summary>
        /// Paints the disabled image before disabling. Save_MouseLeave repaints only while enabled,
        /// so this look stays until SaveButtonEN.
        /// </summary>
        void SaveButtonDIS()
        {
            if (Write != null)
            {
                LabelSet.BackGround(Write, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color8);
                Write.IsEnabled = false;
            }
        }
        #endregion

        #region 讀取靜態的滑鼠資料
        //讀取靜態的滑鼠資料
        void LoadMouseSet(Object s)
        {
            // Reads profile data, profile name, acceleration and button speed from the device into
            // the EEPROM buffers, then draws the active page. The Mouse* copies mirror what is on
            // the device; the plain buffers are what the UI edits.
            ButtonAss.Visibility = Visibility.Hidden;
            Performace_G.Visibility = Visibility.Hidden;
            Surface_G.Visibility = Visibility.Hidden;
            Write.Visibility = Visibility.Hidden;
            Default.Visibility = Visibility.Hidden;

            // Controls stay hidden and the wait cursor is shown for the whole read, since every
            // HID call below blocks the UI thread.
            Mouse.OverrideCursor = Cursors.Wait;
            //載入EEPROMAddress
            EEPROM.EEPROMAddress.ProfileData = new byte[77];
            // Both buffers are freshly allocated, so ProfileData[0] is 0 at the next check and the
            // device read below always runs.
            EEPROM.EEPROMAddress.ProfileName = new byte[47];
            if (EEPROM.EEPROMAddress.ProfileData[0] == 0)
            {
                byte[] HIDData;
                // Reply bytes 4 to 62 hold the 59 profile bytes, copied to ProfileData[0..58]. The
                // rest of the 77-byte buffer keeps its zeros.
                HIDData = Functions.HIDSetFeature(new byte[] { 0x0C, 0xC4, 0x0C, 0, 0 }, Define.HIDDevice, Define.HIDDevice, 78, 5, 0);
                for (int Number = 4; Number < 63; Number++)
                {
                    EEPROM.EEPROMAddress.ProfileData[Number - 4] = HIDData[Number];
                    EEPROM.EEPROMAddress.MouseProfileData[Number - 4] = HIDData[Number];
                }
                // The second read returns the profile name. Byte 4 is its length in bytes and
                // bytes 5 to 50 are its UTF-16 text.
                HIDData = Functions.HIDSetFeature(new byte[] { 0x0C, 0xC4, 0x0C, 0, 0x02 }, Define.HIDDevice, Define.HIDDevice, 78, 6, 0);
                for (int Number = 0; Number < 46; Number++)
                {
                    EEPROM.EEPROMAddress.ProfileName[Number] = HIDData[Number + 5];
                    EEPROM.EEPROMAddress.MouseProfileName[Number] = HIDData[Number + 5];
                    // Erased bytes read as 0xFF and are stored as 0, so they decode as null
                    // characters rather than stray glyphs.
                    if (HIDData[Number + 5] == 0xFF)
                    {
                        EEPROM.EEPROMAddress.ProfileName[Number] = 0x00;
                        EEPROM.EEPROMAddress.MouseProfileName[Number] = 0x00;
                    }
                }

                Profile1.Content = String.Empty;
                // A length of 0 or 0xFF means no name has been written, and the label falls back
                // to Default.
                if (HIDData[4] != 0 && HIDData[4] != 255)
                {
                    try
                    {
                        // The name is UTF-16, two bytes per character, so the byte length halved
                        // is the character count. For example, 14 bytes gives 7 characters. A
                        // length past the decoded text throws, and the catch leaves the label
                        // empty.
                        Profile1.Content = Encoding.Unicode.GetString(EEPROM.EEPROMAddress.ProfileName).Remove(HIDData[4] / 2);
                        // A stored name of DEFAULT is shown in mixed case, and an empty decode
                        // also shows Default.
                        if (Profile1.Content.ToString() == "DEFAULT")
                        {
                            Profile1.Content = "Default";
                        }
                        Profile1.ToolTip = Profile1.Content;
                        if (Profile1.Content.ToString() == "")
                        {
                            Profile1.Content = "Default";
                            Profile1.ToolTip = Profile1.Content;
                        }
                    }
                    catch (SystemException) { Profile1.Content = ""; }
                }
                else
                {
                    Profile1.Content = "Default";
                    Profile1.ToolTip = Profile1.Content;
                }
                // 0xDE writes a value to the address in the third byte, and 0xDF selects an
                // address to read back. savemousedata writes Acc to 0x12 and ButtonSpeed to 0x16,
                // matching the reads here.
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x18, 0, 0xA0 }, Define.HIDDevice);
                Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x12, 0 }, Define.HIDDevice);
                // The read-back reply is 9 bytes long, and the stored value is at byte 4.
                byte[] HIDData2 = Functions.GetFeature(12, Define.HIDDevice, 9);
                EEPROM.EEPROMAddress.Acc = HIDData2[4];
                EEPROM.EEPROMAddress.MouseAcc = HIDData2[4];

                Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x16, 0 }, Define.HIDDevice);
                EEPROM.EEPROMAddress.ButtonSpeed = Functions.GetFeature(12, Define.HIDDevice, 9)[4];
            }

            #region 頁面對應
            // PerformaceSet and CalibrationSet redraw only while their page flag is false, so each
            // branch clears its flag before calling them.
            if (LabelSet.Page1S)
            {
                //當page=1時
                ButtonAss.Visibility = Visibility.Visible;
                //讀取靜態資料
                LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, true, "Profile1");
            }
            else if (LabelSet.Page2S)
            {
                //當page=2時
                LabelSet.Page2S = false;
                // Page2S was cleared just above so PerformaceSet reloads the sliders from the
                // fresh data.
                PerformaceSet();
            }
            else if (LabelSet.Page3S)
            {
                //當page=3時
                LabelSet.Page3S = false;
                CalibrationSet();
            }
            #endregion

            Write.Visibility = Visibility.Visible;
            Default.Visibility = Visibility.Visible;

            Mouse.OverrideCursor = null;
            // Right after a read, the UI matches the device, so there is nothing to save.
            SaveButtonDIS();
        }
        #endregion

        /// <summary>
        /// Runs once: the timer stops itself first. Order: firmware check, message hook, address
        /// fix-up, profile read, then the Buttons tab.
        /// </summary>
        void UIStart_Tick(object sender, EventArgs e)
        {
            UIStart.Stop();
            try
            {
                // Creates the vendor key and its subkey under HKCU\Software if they are missing,
                // then reopens the subkey for writing. CheckFirmware defaults to TRUE.
                RegistryKey licence = Registry.CurrentUser;
                licence = licence.OpenSubKey("Software", true);
                licence = licence.CreateSubKey("BRIVERIA");
                licence = Registry.CurrentUser;
                licence = licence.OpenSubKey("Software", true);//開啟註冊檔 software資料夾
                licence = licence.OpenSubKey("BRIVERIA", true);
                licence = licence.CreateSubKey("ROG Armoury");

                licence = Registry.CurrentUser;
                licence = licence.OpenSubKey("Software", true);//開啟註冊檔 software資料夾
                licence = licence.OpenSubKey("BRIVERIA", true);
                licence = licence.OpenSubKey("ROG Armoury", true);

                licence = Registry.CurrentUser;
                licence = licence.OpenSubKey("Software", true);//開啟註冊檔 software資料夾
                licence = licence.OpenSubKey("BRIVERIA", true);
                licence = licence.OpenSubKey("ROG Armoury", true);
                if (licence.GetValue("CheckFirmware") == null)
                {
                    licence.SetValue("CheckFirmware", "TRUE");
                }
                // Any value other than TRUE skips the capability and firmware checks entirely.
                if (licence.GetValue("CheckFirmware") != null && licence.GetValue("CheckFirmware").ToString() == "TRUE")
                {
                    byte[] ver = SPATHAHID.Functions.GetFirmwareVer(Define.HIDDevice);

                    // The device is opened only to read its HID capabilities, and the handle is
                    // closed straight after.
                    IntPtr Handle1 = SPATHAHID.NativeMethods.CreateFile(Define.MouseDevice, 0, 3, IntPtr.Zero, 3, 0xC0000000, IntPtr.Zero);
                    SPATHAHID.NativeMethods.HidCaps c = new SPATHAHID.NativeMethods.HidCaps();
                    IntPtr PreparsedData = new IntPtr();
                    // If the open fails, c keeps its zero default, so the length check below also
                    // fails and the window closes.
                    if (Handle1.ToInt32() != -1)
                    {
                        SPATHAHID.NativeMethods.HidD_GetPreparsedData(Handle1, ref PreparsedData);
                        SPATHAHID.NativeMethods.HidP_GetCaps(PreparsedData, ref c);
                        SPATHAHID.NativeMethods.HidD_FreePreparsedData(PreparsedData);
                    }
                    SPATHAHID.NativeMethods.CloseHandle(Handle1);

                    // Every feature exchange here uses 9-byte reports. A different length shows a
                    // message asking to run with administrator rights, then closes the window.
                    if (c.FeatureReportByteLength != 9)
                    {
                        Window P = new ChildUI.PopMessage("請將軟體以最高管理者權限執行." +
                                                          "\n以順利進行韌體更新.");
                        P.Owner = this;
                        P.ShowDialog();
                        Close();
                        return;
                    }

                    // An empty version reply, or a version byte below 5, opens the firmware
                    // updater as a modal dialog.
                    if (ver.Length == 0)
                    {
                        Window P = new OBSALIXFirmwareUpdateWPF.MainWindow(Define.HIDDevice, Define.MouseDevice);
                        P.Owner = this;
                        P.ShowDialog();
                        // Only an explicit false result closes the window. A true or unset result
                        // carries on with startup.
                        if (P.DialogResult == false)
                        {
                            Close();
                            return;
                        }
                    }
                    else if (ver[4] < 0x05)
                    {
                        // Same update dialog as above, for firmware whose version byte at index 4
                        // is below 5.
                        Window P = new OBSALIXFirmwareUpdateWPF.MainWindow(Define.HIDDevice, Define.MouseDevice);
                        P.Owner = this;
                        P.ShowDialog();
                        if (P.DialogResult == false)
                        {
                            Close();
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            //視窗透明度復原
            this.Opacity = 100;
            //視窗與訊息作連結
            HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            // Hooked only after the startup checks, so messages are relayed to owned windows once
            // the main window is in use.
            source.AddHook(new HwndSourceHook(WndProc));
            //設定OLE延遲(讓Mouse Over效果好一點)
            Define.CommandDelay = 15;
            //關閉HID存取
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x00, 0, 0x02 }, Define.HIDDevice);

            // Runs between the two HID access writes above and below, together with the profile
            // read.
            rewriteusbinfo();

            LoadMouseSet(sender);
            //開啟HID存取
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x06, 0x02 }, Define.HIDDevice);

            Buttons.IsChecked = true;
            SaveButtonDIS();
        }

        /// <summary>
        /// If the value read at address 0x1A is 0xCF, writes a fixed value to each of addresses
        /// 0x1A to 0x1D and 0x4F to 0x5A. Other values leave the device unchanged.
        /// </summary>
        void rewriteusbinfo()
        {
            // Unlike the reads in LoadMouseSet, the value checked here is byte 5 of the reply.
            Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1A, 0, 0 }, Define.HIDDevice);
            byte[] hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
            if (hidma[5] == 0XCF)
            {
                // Each write is repeated until reading the same address returns the written value.
                // The next address is written only after the previous one is confirmed.
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x1A, 0, 0x05 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1A, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X05);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x1B, 0, 0x0B }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1B, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X0B);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x1C, 0, 0x1A }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1C, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X1A);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x1D, 0, 0x18 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1D, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X18);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x4F, 0, 0x0B }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x4F, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X0B);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x50, 0, 0x52 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x50, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X52);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x51, 0, 0x4F }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x51, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X4F);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x52, 0, 0x47 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x52, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X47);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x53, 0, 0x20 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x53, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X20);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x54, 0, 0x47 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x54, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X47);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x55, 0, 0x4C }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x55, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X4C);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x56, 0, 0x41 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x56, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X41);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x57, 0, 0x44 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x57, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X44);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x58, 0, 0x49 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x58, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X49);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x59, 0, 0x55 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x59, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X55);
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x5A, 0, 0x53 }, Define.HIDDevice);
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x5A, 0, 0 }, Define.HIDDevice);
                    hidma = Functions.GetFeature(12, Define.HIDDevice, 9);
                } while (hidma[5] != 0X53);
                
                // A pause after the last confirmed write, before LoadMouseSet starts reading.
                Functions.DelayTime(100);
            }
        }

        #region 啟動UI
        //啟動UI
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //將視窗暫時設定透明
            this.Opacity = 0;
            // The window stays fully transparent until UIStart_Tick has finished the device checks
            // and restored Opacity.
            UIStart.Start();
        }
        #endregion

        #region 頁面選擇
        //頁面選擇
        void Tab_Checked(object sender, RoutedEventArgs e)
        {
            // Page setup sets slider and text values whose handlers can enable Save. The state
            // from before the switch is restored below, so changing tabs does not mark unsaved
            // edits.
            Boolean Change = Write.IsEnabled;

            ((RadioButton)sender).Foreground = Color6;
            if (((RadioButton)sender).Name == "Buttons")
            {
                // A page is rebuilt only when it is not already the selected one.
                if (!LabelSet.Page1S)
                {
                    ButtonSet();
                }
            }
            else if (((RadioButton)sender).Name == "Performace")
            {
                if (!LabelSet.Page2S)
                {
                    PerformaceSet();
                }
            }
            else if (((RadioButton)sender).Name == "Lighting")
            {
                if (!LabelSet.Page3S)
                {
                    CalibrationSet();
                }
            }
            if (Change)
            {
                SaveButtonEN();
            }
            else
            {
                SaveButtonDIS();
            }
        }
        #endregion

        void Tab_UnChecked(object sender, RoutedEventArgs e)
        {
            ((RadioButton)sender).Foreground = Color13;
        }

        #region 儲存按鈕状态
        //儲存按鈕状态
        void Save_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        void Save_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            LabelSet.BackGround(Write, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        void Save_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            // The normal image is restored only while Save is enabled, so a disabled Save keeps
            // its disabled image.
            if (Write.IsEnabled)
            {
                LabelSet.BackGround(Write, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
            }
        }

        void Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            LabelSet.BackGround(Write, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        #endregion

        #region 寫入巨集
        /// <summary>
        /// Sends one macro to the device as a 517-byte feature report: [0] is the report ID 4, [2]
        /// the macro slot, [3] a checksum, and [4..] the macro bytes.
        /// </summary>
        private void WriteMacro(byte MacroNum, byte[] MacroData)
        {
            // MacroData may be at most 513 bytes, or the copy below runs past the report.
            byte[] WriteDate = new byte[517];
            WriteDate[0] = 0x04;
            WriteDate[2] = MacroNum;
            byte Check = 0;

            for (int i = 4; MacroData.Length + 4 > i; i++)
            {
                WriteDate[i] = MacroData[i - 4];
            }

            // The checksum covers bytes 4 to 516. [3] is set to the two's complement of their sum,
            // so the sum of bytes 3 to 516 is 0 modulo 256.
            for (int i = 4; i < 517; i++)
            {
                Check += WriteDate[i];
            }
            // For example, a sum of 0x37 gives 0xFF - 0x37 + 1 = 0xC9, and 0x37 + 0xC9 = 0x100. A
            // sum of 0 keeps 0, since 0x100 would not fit in a byte.
            if (Convert.ToInt16(Check) != 0)
            {
                Check = Convert.ToByte(0xFF - Check + 0x01);
            }
            WriteDate[3] = Convert.ToByte(Check);


            // Fifth byte 1 precedes a macro write. LoadUIKeySetting sends the same command with 0
            // before reading a macro back.
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, MacroNum, 1, 0, 0 }, Define.HIDDevice);
            Functions.DelayTime(250);
            // The waits between steps give the device time to accept each stage before the next
            // report is sent.
            Functions.SetFeature(WriteDate, Define.HIDDevice);
            //Delay
            Functions.DelayTime(1000);
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, MacroNum, 0, 0, 0 }, Define.HIDDevice);
            Functions.DelayTime(500);

            byte[] RTM;
            // Reads the slot back with the same 517-byte report ID 4.
            RTM = Functions.GetFeature(4, Define.HIDDevice, 517);
            for (int j = 4; MacroData.Length > j; j++)
            {
                if (MacroData[j] != RTM[j])
                {
                    return;
                }
            }

        }
        #endregion

        #region 存滑鼠用的存檔
        //存滑鼠用的存檔
       void savemousedata()
        {
            // Copies the edited buffers into the Mouse* mirrors first, so they describe what is
            // being written to the device.
            for (int i = 0; i < EEPROM.EEPROMAddress.ProfileData.Length; i++)
            {
                EEPROM.EEPROMAddress.MouseProfileData[i] = EEPROM.EEPROMAddress.ProfileData[i];
            }
            for (int i = 0; i < EEPROM.EEPROMAddress.ProfileName.Length; i++)
            {
                EEPROM.EEPROMAddress.MouseProfileName[i] = EEPROM.EEPROMAddress.ProfileName[i];
            }
            EEPROM.EEPROMAddress.MouseAcc=EEPROM.EEPROMAddress.Acc;

            Functions.DelayTime(300);
            // Sent before the profile packet.
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0C, 0, 0x01 }, Define.HIDDevice);
            
            // Profile packet with report ID 5: ProfileData[0..58] go into bytes 4 to 62.
            byte[] SeaWrite = new byte[78];
            for (int i = 4; i < 63; i++)
            {
                SeaWrite[i] = EEPROM.EEPROMAddress.ProfileData[i - 4];
            }

            SeaWrite[0] = 0x05;
            SeaWrite[1] = ((0x06 * 4) + 0x02);//由PACKET 0x0C Page數量
            SeaWrite[2] = 0x00;

            // Same two's-complement checksum as WriteMacro, over bytes 4 to 62.
            byte Check = 0;
            for (int i = 4; i < 63; i++)
            {
                Check += SeaWrite[i];
            }
            if (Convert.ToInt16(Check) != 0)
            {
                Check = Convert.ToByte(0xFF - Check + 0x01);
            }
            SeaWrite[3] = Convert.ToByte(Check);
            Functions.DelayTime(300);
            Functions.HIDSetFeature(SeaWrite, Define.HIDDevice, Define.HIDDevice, 9, 12, 0);

            Functions.DelayTime(300);
            //Macro1
            if (EEPROM.EEPROMAddress.ProfileData[23] == 0x06)
            {
                // Each 5-byte button entry starts at 23, 28, 33, 38, 43, 48, 53 or 58. Type 0x06
                // marks a macro, and that entry's macro buffer is written to the matching slot 0
                // to 7.
                WriteMacro(0x00, EEPROM.EEPROMAddress.Macro1);

            }

            //Macro2
            if (EEPROM.EEPROMAddress.ProfileData[28] == 0x06)
            {
                WriteMacro(0x01, EEPROM.EEPROMAddress.Macro2);

            }

            //Macro3
            if (EEPROM.EEPROMAddress.ProfileData[33] == 0x06)
            {
                WriteMacro(0x02, EEPROM.EEPROMAddress.Macro3);

            }

            //Macro4
            if (EEPROM.EEPROMAddress.ProfileData[38] == 0x06)
            {
                WriteMacro(0x03, EEPROM.EEPROMAddress.Macro4);

            }

            //Macro5
            if (EEPROM.EEPROMAddress.ProfileData[43] == 0x06)
            {
                WriteMacro(0x04, EEPROM.EEPROMAddress.Macro5);

            }

            //Macro6
            if (EEPROM.EEPROMAddress.ProfileData[48] == 0x06)
            {
                WriteMacro(0x05, EEPROM.EEPROMAddress.Macro6);

            }

            //Macro7
            if (EEPROM.EEPROMAddress.ProfileData[53] == 0x06)
            {
                WriteMacro(0x06, EEPROM.EEPROMAddress.Macro7);

            }

            //Macro8
            if (EEPROM.EEPROMAddress.ProfileData[58] == 0x06)
            {
                WriteMacro(0x07, EEPROM.EEPROMAddress.Macro8);

            }

            // Refreshes the DPI box from the stored step, for example step 32 shows 1600. Its
            // TextChanged handler enables Save, which the caller disables again after this method.
            DPIV1.Text = Convert.ToString(EEPROM.EEPROMAddress.ProfileData[4] * 50);
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x19, 0, 0x10 }, Define.HIDDevice);
            Functions.DelayTime(50);
            // Acceleration and button speed are written to the same addresses LoadMouseSet reads
            // them from, 0x12 and 0x16.
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x12, 0, EEPROM.EEPROMAddress.Acc }, Define.HIDDevice);
            Functions.DelayTime(50);
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x16, 0, EEPROM.EEPROMAddress.ButtonSpeed }, Define.HIDDevice);
            Functions.DelayTime(50);
            // Final command of the save sequence, sent after all profile, macro and setting
            // writes.
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x00, 0x01 }, Define.HIDDevice);
        }
        #endregion

        /// <summary>
        /// Pushes all edits in memory to the device. Save is disabled afterwards, even if
        /// savemousedata enabled it again through the DPI box.
        /// </summary>
        void Save_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //將記憶體資料寫入EEPROM            
            if (Mode == "Profile1")
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // The loop bound comes from Macro1, so all eight macro buffers and their mirrors
                // must be at least that long.
                for (int i = 0; i < EEPROM.EEPROMAddress.Macro1.Length; i++)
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
                Mouse.OverrideCursor = null;
            }
            SaveButtonDIS();
        }
        #region 恢復原廠制式
        //恢復原廠制式
        void Default_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        void Default_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            LabelSet.BackGround(Default, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        void Default_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            LabelSet.BackGround(Default, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png", UriKind.Absolute), Color7);
        }

        void Default_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            LabelSet.BackGround(Default, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        /// <summary>
        /// Restores only the current page's part of the profile from the embedded Default resource.
        /// The device is not written until Save.
        /// </summary>
        void Default_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (LabelSet.Page1S)
            {
                // Profile byte k comes from Default[k + 48]. Here bytes 23 to 58, the button
                // entries, come from Default[71..106].
                for (int i = 27; i < 63; i++)
                {
                    EEPROM.EEPROMAddress.ProfileData[i - 4] = OBSALIX.Properties.Resources.Default[(i + 44)];
                    EEPROM.EEPROMAddress.MouseProfileData[i - 4] = OBSALIX.Properties.Resources.Default[(i + 44)];
                }
                LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, true, Mode);
            }
            else if (LabelSet.Page2S)
            {
                // Bytes 0 to 7, which include polling rate, angle snapping and the DPI step, come
                // from Default[48..55].
                for (int i = 0; i < 8; i++)
                {
                    EEPROM.EEPROMAddress.ProfileData[i] = OBSALIX.Properties.Resources.Default[(i + 48)];
                    EEPROM.EEPROMAddress.MouseProfileData[i] = OBSALIX.Properties.Resources.Default[(i + 48)];
                }
                // Acceleration comes from a fixed resource offset, while button speed is reset to
                // 0x10, which is slider position 3.
                EEPROM.EEPROMAddress.Acc = OBSALIX.Properties.Resources.Default[16542];
                EEPROM.EEPROMAddress.ButtonSpeed = 0x10;
                // The flag is cleared so PerformaceSet reloads the sliders from the restored
                // bytes. The Page3S branch below does the same.
                LabelSet.Page2S = false;
                PerformaceSet();
            }
          else if (LabelSet.Page3S)
            {
                    // Lighting bytes 12 to 22 come from Default[60..70].
                    for (int i = 12; i < 23; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = OBSALIX.Properties.Resources.Default[i + 48];
                        EEPROM.EEPROMAddress.MouseProfileData[i] = OBSALIX.Properties.Resources.Default[i + 48];
                    }
               LabelSet.Page3S = false;
                CalibrationSet();
            }
            else if (LabelSet.Page4S)
            {  SQ = 0;
                SM = 0;
                SH = 0;
                BSQ = 0;
                BSM = 0;
                BSH = 0;
            }
            // The restore counts as an unsaved change even when the values already match the
            // device.
            SaveButtonEN();
            LabelSet.BackGround(Default, new Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png", UriKind.Absolute), Color3);
        }
        #endregion

        #region 主頁面設定
        //主頁面設定
        void ButtonSet()
        {
            // Only switches which grid is visible and enabled. The button labels are not reloaded
            // here.
            Pagechange = true;
            if (!LabelSet.Page1S)
            {
                LabelSet.Page_Select(true, false, false, false, false, false);
                ButtonAss.IsEnabled = true;
                Performace_G.IsEnabled = false;
                Surface_G.IsEnabled = false;

                ButtonAss.Visibility = Visibility.Visible;
                Performace_G.Visibility = Visibility.Hidden;
                Surface_G.Visibility = Visibility.Hidden;
                Mouse.OverrideCursor = null;
            }
            Pagechange = false;
        }
        #endregion

        #region 性能頁面設定
        //性能頁面設定
        void PerformaceSet()
        {
            // Loads the Performance controls from the buffers while Pagechange is true, so the
            // slider handlers do not enable Save.
            Pagechange = true;
            if (!LabelSet.Page2S)
            {
                #region 靜態讀取
                
                try
                {
                    // Acc packs deceleration in the high nibble and acceleration in the low
                    // nibble. For example, 0x35 gives acceleration 5 and deceleration 3, and a
                    // value below 0x10 has deceleration 0.
                    if (Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Length < 2)
                    {
                        Accelerationslider.Value = Convert.ToInt16(EEPROM.EEPROMAddress.Acc);
                        Decelerationslider.Value = 0;
                    }
                    else
                    {
                        // A nibble above 10 is coerced down to the slider's Maximum of 10.
                        string A = Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Substring(1, 1);
                        string D = Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Substring(0, 1);
                        // Each assignment can fire a handler that rebuilds Acc from both sliders.
                        // Only after the second one does Acc match both again.
                        Accelerationslider.Value = Convert.ToInt16(A, 16);
                        Decelerationslider.Value = Convert.ToInt16(D, 16);
                    }
                }
                catch (SystemException) { Accelerationslider.Value = 0; Decelerationslider.Value = 0; }
                // Button speed is 4 + 4 times the slider position: 0x08 maps to 1 and 0x20 to 7.
                // Unknown values show as position 1.
                switch (EEPROM.EEPROMAddress.ButtonSpeed)//0x0C速度調整
                {
                    case 0x08: default: BSlider.Value = 1; break;
                    case 0x0C: BSlider.Value = 2; break;
                    case 0x10: BSlider.Value = 3; break;
                    case 0x14: BSlider.Value = 4; break;
                    case 0x18: BSlider.Value = 5; break;
                    case 0x1C: BSlider.Value = 6; break;
                    case 0x20: BSlider.Value = 7; break;
                }
                // The stored polling byte is not in slider order: 8, 4, 2, 1, 0x10 and 0 map to
                // positions 1 to 6. Unknown values show as position 4.
                switch (EEPROM.EEPROMAddress.ProfileData[0])//回報率
                {
                    case 0x00: Pollslider.Value = 6; break;
                    case 0x01: default: Pollslider.Value = 4; break;
                    case 0x02: Pollslider.Value = 3; break;
                    case 0x04: Pollslider.Value = 2; break;
                    case 0x08: Pollslider.Value = 1; break;
                    case 0x10: Pollslider.Value = 5; break;
                }
                // Angle snapping is stored as 128 plus a level from 1 to 10. Anything else shows
                // as level 1.
                switch (EEPROM.EEPROMAddress.ProfileData[1] - 128)//角度貼齊
                {
                    case 0x01: default: Angelslider.Value = 1; break;
                    case 0x02: Angelslider.Value = 2; break;
                    case 0x03: Angelslider.Value = 3; break;
                    case 0x04: Angelslider.Value = 4; break;
                    case 0x05: Angelslider.Value = 5; break;
                    case 0x06: Angelslider.Value = 6; break;
                    case 0x07: Angelslider.Value = 7; break;
                    case 0x08: Angelslider.Value = 8; break;
                    case 0x09: Angelslider.Value = 9; break;
                    case 0x0A: Angelslider.Value = 10; break;
                }
                // ProfileData[4] is the DPI divided by 50, so step 32 shows 1600.
                DPIV1.Text = Convert.ToString(EEPROM.EEPROMAddress.ProfileData[4]*50);
                // The degrees per DPI step: (360 - 84) / 100 = 2.76.
                double a = (360 - (R2 - R1)) / 100d;
                RotateTransform n = new RotateTransform(EEPROM.EEPROMAddress.ProfileData[4] * a + R2);
                // Step 32 gives 32 x 2.76 + 132 = 220.32 and uses Cycle2. Step 83 gives 361.08,
                // which wraps to 1.08 and uses Cycle1.
                if (EEPROM.EEPROMAddress.ProfileData[4] * a + R2 > 360)
                {
                    Cycle1(DPIC2, EEPROM.EEPROMAddress.ProfileData[4] * a + R2 - 360);
                }
                else
                {
                    Cycle2(DPIC2, EEPROM.EEPROMAddress.ProfileData[4] * a + R2);
                }
                asd1.RenderTransform = n;
                n = null;
                #endregion

                // Cleared before the page is shown, so later edits on this page enable Save.
                Pagechange = false;
                ButtonAss.IsEnabled = false;
                Performace_G.IsEnabled = true;
                Surface_G.IsEnabled = false;

                ButtonAss.Visibility = Visibility.Hidden;
                Performace_G.Visibility = Visibility.Visible;
                Surface_G.Visibility = Visibility.Hidden;

                LabelSet.Page_Select(false, true, false, false, false, false);
                Mouse.OverrideCursor = null;
            }
        }
        #endregion

        #region 光效頁面設定
        //光效頁面設定
        void CalibrationSet()
        {
            // Loads the Lighting controls from the buffers: ProfileData[19] is the effect and
            // ProfileData[20] the brightness.
            Pagechange = true;
            if (!LabelSet.Page3S)
            {
                LabelSet.Page_Select(false, false, true, false, false, false);
                // 1 selects Steady and 2 selects Breathing. Any other value shows Breathing.
                if (EEPROM.EEPROMAddress.ProfileData[19] == 1)
                {
                    LightBR_RADIO.IsChecked = false;
                    LightBR_ST.IsChecked = true;
                }
                else if (EEPROM.EEPROMAddress.ProfileData[19] == 2)
                {
                    LightBR_ST.IsChecked = false;
                    LightBR_RADIO.IsChecked = true;
                }

                else
                {    LightBR_ST.IsChecked = false;
                    LightBR_RADIO.IsChecked = true;
                }
                // Brightness 0 means the light is off. Other values pick the nearest level at or
                // above them: up to 85, up to 170, or above 170.
                if (EEPROM.EEPROMAddress.ProfileData[20] != 0)
                {
                    // A stored value between levels, such as 100, checks per15. If the window is
                    // active, PowerRadio_Checked then writes 170 back to the buffer.
                    if (EEPROM.EEPROMAddress.ProfileData[20] <= 85)
                    {
                        per10.IsChecked = true;
                    }
                    else if (EEPROM.EEPROMAddress.ProfileData[20] <= 170)
                    {
                        per15.IsChecked = true;
                    }
                    else
                    {
                        per20.IsChecked = true;
                    }
                    // SignLight is the hidden on/off state behind the RL and RL1 labels. Its
                    // Checked handler re-selects the brightness radio from ProfileData[20].
                    SignLight.IsChecked = true;
                }
                else
                {
                    SignLight.IsChecked = false;
                }
                Pagechange = false;
                ButtonAss.IsEnabled = false;
                Performace_G.IsEnabled = false;
                Surface_G.IsEnabled = true;

                ButtonAss.Visibility = Visibility.Hidden;
                Performace_G.Visibility = Visibility.Hidden;
                Surface_G.Visibility = Visibility.Visible;
                Mouse.OverrideCursor = null;
            }
        }
        #endregion

        #region 快捷鍵設定
        
        /// <summary>
        /// Each visible button and its small marker open the same assignment dialog. The dialog
        /// gets the current label, the entry's type byte and a button index.
        /// </summary>
        void Button_Click(object sender, RoutedEventArgs e)
        {
            Button temp = (Button)sender;
            if (temp.Name == "B1" || temp.Name == "B2" || temp.Name == "B5" || temp.Name == "B6" || temp.Name == "B7" ||
                temp.Name == "B1_M" || temp.Name == "B2_M" || temp.Name == "B5_M" || temp.Name == "B6_M" || temp.Name == "B7_M")
            {
                if (temp.Name == "B1" || temp.Name == "B1_M")
                {
                    LabelSet.Button_Select(true, false, false, false, false, false, false, false);
                    MainPage.Language.ButtonName = MainPage.Language.Text016;
                    ShowWindow(B1.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[23], 0);
                    // The hover highlight is cleared because the mouse left the button while the
                    // dialog was open.
                    B1P.Background = null;
                    //讀取顯示靜態資料
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                    LabelSet.Button_Select(false, false, false, false, false, false, false, false);
                }
                else if (temp.Name == "B2" || temp.Name == "B2_M")
                {
                    LabelSet.Button_Select(false, true, false, false, false, false, false, false);
                    MainPage.Language.ButtonName = MainPage.Language.Text017;
                    ShowWindow(B2.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[28], 1);
                    B2P.Background = null;
                    // Labels are reloaded with a null name, which never equals Mode or the window
                    // name. Macro names therefore come from the buffers and the device is not read
                    // again.
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                    LabelSet.Button_Select(false, false, false, false, false, false, false, false);
                }
                else if (temp.Name == "B5" || temp.Name == "B5_M")
                {
                    LabelSet.Button_Select(false, false, false, false, true, false, false, false);
                    MainPage.Language.ButtonName = MainPage.Language.Text018;
                    ShowWindow(B5.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[43], 2);
                    B5P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                    LabelSet.Button_Select(false, false, false, false, false, false, false, false);
                }
                else if (temp.Name == "B6" || temp.Name == "B6_M")
                {
                    LabelSet.Button_Select(false, false, false, false, false, true, false, false);
                    MainPage.Language.ButtonName = MainPage.Language.Text019;
                    ShowWindow(B6.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[33], 3);
                    B6P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                    LabelSet.Button_Select(false, false, false, false, false, false, false, false);
                }
                else if (temp.Name == "B7" || temp.Name == "B7_M")
                {
                    LabelSet.Button_Select(false, false, false, false, false, false, true, false);
                    MainPage.Language.ButtonName = MainPage.Language.Text020;
                    ShowWindow(B7.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[38], 4);
                    B7P.Background = null;
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                    LabelSet.Button_Select(false, false, false, false, false, false, false, false);
                }
            }
        }

        void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering a button or its marker draws that button's leader line on its overlay
            // label.
            Button temp = (Button)sender;
            if (temp.Name == "B1" || temp.Name == "B1_M")
            {
                LabelSet.BackGround(B1P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line01_d.png", UriKind.Absolute), Color2);
            }
            else if (temp.Name == "B2" || temp.Name == "B2_M")
            {
                LabelSet.BackGround(B2P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line02_d.png", UriKind.Absolute), Color2);
            }
            else if (temp.Name == "B5" || temp.Name == "B5_M")
            {
                LabelSet.BackGround(B5P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line05_d.png", UriKind.Absolute), Color2);
            }
            else if (temp.Name == "B6" || temp.Name == "B6_M")
            {
                LabelSet.BackGround(B6P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line06_d.png", UriKind.Absolute), Color2);
            }
            else if (temp.Name == "B7" || temp.Name == "B7_M")
            {
                LabelSet.BackGround(B7P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line07_d.png", UriKind.Absolute), Color2);
            }
        }

        void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            Button temp = (Button)sender;
            if (temp.Name == "B1" || temp.Name == "B1_M")
            {
                B1P.Background = null;
            }
            else if (temp.Name == "B2" || temp.Name == "B2_M")
            {
                B2P.Background = null;
            }
            else if (temp.Name == "B5" || temp.Name == "B5_M")
            {
                B5P.Background = null;
            }
            else if (temp.Name == "B6" || temp.Name == "B6_M")
            {
                B6P.Background = null;
            }
            else if (temp.Name == "B7" || temp.Name == "B7_M")
            {
                B7P.Background = null;
            }
        }
        #endregion

        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            //全局關閉視窗判斷
            if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
            {
                ALT = e.SystemKey;
            }
            else if (e.SystemKey == Key.F4)
            {
                // With Alt held, F4 arrives as a system key, so it is read from SystemKey here.
                F4 = e.SystemKey;
            }
        }

        void Window_KeyUp(object sender, KeyEventArgs e)
        {
            //全局關閉視窗判斷
            if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
            {
                ALT = Key.None;
            }
            // F4 release is read from Key, unlike the press.
            if (e.Key == Key.F4)
            {
                F4 = Key.None;
            }
        }

        void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Cursor = null;
            // Closing is cancelled while both Alt and F4 are recorded as down, so Alt+F4 does not
            // close the window. Other ways of closing go through.
            if (ALT == Key.LeftAlt || ALT == Key.RightAlt)
            {
                if (F4 == Key.F4)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Owned popups and the assignment dialog are closed together with this window.
            if (PopWindow != null)
            {
                PopWindow.Close();
            }
            if (this.ButtonAssigment != null)
            {
                this.ButtonAssigment.Close();
            }
        }

        void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        void Window_StateChanged(object sender, EventArgs e)
        {
            // The open assignment dialog hides while this window is minimized and comes back when
            // it is restored.
            if (this.ButtonAssigment != null)
            {
                if (this.WindowState == System.Windows.WindowState.Normal)
                {
                    this.ButtonAssigment.Visibility = Visibility.Visible;
                    // Setting Topmost on and off brings the dialog to the front without leaving it
                    // always on top.
                    this.ButtonAssigment.Topmost = true;
                    this.ButtonAssigment.Topmost = false;
                }
                if (this.WindowState == System.Windows.WindowState.Minimized)
                {
                    this.ButtonAssigment.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Turns a 5-byte button entry into a label. Data1 is the action type and Data2 and Data3
        /// its parameters. Unlisted values above 0x15 show Text656.
        /// </summary>
        string LoadKey(Byte Data1, Byte Data2, Byte Data3, Byte Data4, Byte Data5)
        {
            string Result = string.Empty;
            switch (Data1)
            {
                case 0x00:
                    {
                        switch (Data2)
                        {
                            case 0x00: { Result = Lan.Language.Text627; break; }
                            case 0x01: { Result = Lan.Language.Text628; break; }
                        }
                        break;
                    }
                case 0x01:
                    {
                        switch (Data2)
                        {
                            case 0x03: { break; }
                            case 0x01: { Result = Lan.Language.Text630; break; }
                            case 0x02: { Result = Lan.Language.Text631; break; }
                            case 0x04: { Result = Lan.Language.Text632; break; }
                            case 0x08: { Result = Lan.Language.Text633; break; }
                            case 0x10: { Result = Lan.Language.Text634; break; }
                        }
                        break;
                    }
                case 0x02:
                    {
                        // For keyboard entries, Data2 is a modifier mask: 1 Ctrl, 2 Shift, 4 Alt,
                        // 8 Win. Data3 is the key looked up through GetKeyData. For example, Data2
                        // = 0x05 gives "Ctrl+Alt+" followed by the key name.
                        switch (Data2)
                        {
                            case 0x00: { Result = Macro.Macro.GetKeyData(Data3)[0]; break; }
                            // A few Ctrl and Win combinations have their own translated labels
                            // instead of the generic "Ctrl+" or "Win+" form.
                            case 0x01:
                                {
                                    switch (Data3)
                                    {
                                        case 0x1B: { Result = Lan.Language.Text662; break; }
                                        case 0x06: { Result = Lan.Language.Text663; break; }
                                        case 0x19: { Result = Lan.Language.Text664; break; }
                                        case 0x1D: { Result = Lan.Language.Text665; break; }
                                        default: { Result = "Ctrl+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                                    }
                                    break;
                                }
                            case 0x02: { Result = "Shift+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x03: { Result = "Ctrl+Shift+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            // Alt alone is labeled only for key code 0x3D. Any other key with Alt
                            // alone gives an empty label.
                            case 0x04: { if (Data3 == 0x3D) { Result = Lan.Language.Text659; } break; }
                            case 0x05: { Result = "Ctrl+Alt+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x06: { Result = "Shift+Alt+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x07: { Result = "Ctrl+Shift+Alt+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x08:
                                {
                                    switch (Data3)
                                    {
                                        case 0x07: { Result = Lan.Language.Text660; break; }
                                        case 0x51: { Result = Lan.Language.Text661; break; }
                                        default: { Result = "Win+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                                    }
                                    break;
                                }
                            case 0x09: { Result = "Ctrl+Win+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x0A: { Result = "Shift+Win+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x0B: { Result = "Ctrl+Shift+Win+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x0C: { Result = "Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x0D: { Result = "Ctrl+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x0E: { Result = "Shift+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                            case 0x0F: { Result = "Ctrl+Shift+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0]; break; }
                        }
                        break;
                    }
                case 0x03:
                    {
                        // Each Data2 value selects a fixed translated label. Some need Data3 to
                        // match too, or the label is empty.
                        switch (Data2)
                        {
                            case 0xE9: { Result = Lan.Language.Text667; break; }
                            case 0xEA: { Result = Lan.Language.Text668; break; }
                            case 0xE2: { Result = Lan.Language.Text669; break; }
                            case 0xCD: { Result = Lan.Language.Text674; break; }
                            case 0xB6: { Result = Lan.Language.Text675; break; }
                            case 0xB5: { Result = Lan.Language.Text676; break; }
                            case 0x92: { if (Data3 == 0x01) { Result = Lan.Language.Text677; } else { Result = string.Empty; } break; }
                            case 0x94: { if (Data3 == 0x01) { Result = Lan.Language.Text678; } else { Result = string.Empty; } break; }
                            case 0x8A: { if (Data3 == 0x01) { Result = Lan.Language.Text680; } else { Result = string.Empty; } break; }
                            case 0x83: { if (Data3 == 0x01) { Result = Lan.Language.Text681; } else { Result = string.Empty; } break; }
                            case 0xB0: { Result = Lan.Language.Text682; break; }
                            case 0x23: { if (Data3 == 0x02) { Result = Lan.Language.Text679; } else { Result = string.Empty; } break; }
                            case 0xB7: { Result = Lan.Language.Text683; break; }
                        }
                        break;
                    }
                case 0x04: { Result = Lan.Language.Text638; break; }
                case 0x05: { break; }
                // Type 0x06 is a macro and returns empty here. LoadUIKeySetting then replaces the
                // label with the macro's name.
                case 0x06: break;
                case 0x07: { Result = Lan.Language.Text641; break; }
                case 0x08: { Result = Lan.Language.Text642; break; }
                case 0x09: break;
                case 0x0A: break;
                case 0x0B: { Result = Lan.Language.Text646; break; }
                case 0x0C: break;
                case 0x0D: break;
                case 0x0E: break;
                case 0x0F: break;
                case 0x10: break;
                case 0x11: break;
                case 0x12: break;
                case 0x13: break;
                case 0x14: break;
                case 0x15: break;
                default: { Result = Lan.Language.Text656; break; }
            }
            return Result;
        }

        /// <summary>
        /// Sets the labels of B1, B2, B6, B7 and B5 from entries at offsets 23, 28, 33, 38 and 43.
        /// Their macros use slots 0, 1, 2, 3 and 4.
        /// </summary>
        void LoadUIKeySetting(Byte[] Data, Boolean First, String Name)
        {
            //初始屬性
            B1.Content = LoadKey(Data[23], Data[24], Data[25], Data[26], Data[27]);
            if (Data[23] == 0x06)
            {
                // The macro is read back from the device only when Name matches Mode or the window
                // name. Otherwise the buffered copy supplies the name.
                if ((Name == Mode)||(Name == this.Name))
                {
                    // Fifth byte 0 asks the device to return the slot. The 250 ms wait lets it
                    // prepare the report.
                    Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0, 0, 0, 0 }, Define.HIDDevice);
                    Functions.DelayTime(250);
                    byte[] RTM;
                    // Reply bytes 4 to 515, 512 bytes in all, fill both the editable macro buffer
                    // and its mirror.
                    RTM = Functions.GetFeature(4, Define.HIDDevice, 517);
                    //巨集資料
                    for (int i = 4; i < 0x204; i++)
                    {
                        EEPROM.EEPROMAddress.Macro1[i - 4] = RTM[i];
                        EEPROM.EEPROMAddress.MouseMacro1[i - 4] = RTM[i];
                    }
                
                    // Macro byte 5 holds the name length in bytes and bytes 6 to 39 hold up to 17
                    // UTF-16 characters.
                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro1[6 + i];
                    }
                    // A length of 0xFF means an unnamed macro, shown as Macro.
                    if (EEPROM.EEPROMAddress.Macro1[5] != 0xFF)
                    {
                        // The byte length halved is the character count. For example, 10 bytes
                        // gives 5 characters and an odd 9 gives 4.
                        B1.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro1[5] / 2);
                    }
                    else
                    {
                        B1.Content = "Macro";
                    }
                    
                }
                else
                {
                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro1[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro1[5] != 0xFF)
                    {
                        B1.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro1[5] / 2);
                    }
                    else
                    {
                        B1.Content = "Macro";
                    }
                }
            }

            //初始屬性
            B2.Content = LoadKey(Data[28], Data[29], Data[30], Data[31], Data[32]);
            // Same as B1, for the entry at 28 and macro slot 1.
            if (Data[28] == 0x06)
            {
                if ((Name == Mode) || (Name == this.Name))
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x01, 0, 0, 0 }, Define.HIDDevice);
                    Functions.DelayTime(250);
                    byte[] RTM;
                    RTM = Functions.GetFeature(4, Define.HIDDevice, 517);
                    //巨集資料
                    for (int i = 4; i < 0x204; i++)
                    {
                        EEPROM.EEPROMAddress.Macro2[i - 4] = RTM[i];
                        EEPROM.EEPROMAddress.MouseMacro2[i - 4] = RTM[i];
                    }

                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro2[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro2[5] != 0xFF)
                    {
                        B2.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro2[5] / 2);
                    }
                    else
                    {
                        B2.Content = "Macro";
                    }
                }
                else
                {
                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro2[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro2[5] != 0xFF)
                    {
                        B2.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro2[5] / 2);
                    }
                    else
                    {
                        B2.Content = "Macro";
                    }
                }
            }

            //初始屬性
            B6.Content = LoadKey(Data[33], Data[34], Data[35], Data[36], Data[37]);
            // The entry at 33 belongs to B6 and uses macro slot 2 and the Macro3 buffer.
            if (Data[33] == 0x06)
            {
                if ((Name == Mode) || (Name == this.Name))
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x02, 0, 0, 0 }, Define.HIDDevice);
                    Functions.DelayTime(250);
                    byte[] RTM;
                    RTM = Functions.GetFeature(4, Define.HIDDevice, 517);
                    //巨集資料
                    for (int i = 4; i < 0x204; i++)
                    {
                        EEPROM.EEPROMAddress.Macro3[i - 4] = RTM[i];
                        EEPROM.EEPROMAddress.MouseMacro3[i - 4] = RTM[i];
                    }

                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro3[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro3[5] != 0xFF)
                    {
                        B6.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro3[5] / 2);
                    }
                    else
                    {
                        B6.Content = "Macro";
                    }
                }
                else
                {
                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro3[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro3[5] != 0xFF)
                    {
                        B6.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro3[5] / 2);
                    }
                    else
                    {
                        B6.Content = "Macro";
                    }
                }
            }

            //初始屬性
            B5.Content = LoadKey(Data[43], Data[44], Data[45], Data[46], Data[47]);
            // The entry at 43 belongs to B5 and uses macro slot 4 and the Macro5 buffer.
            if (Data[43] == 0x06)
            {
                if ((Name == Mode) || (Name == this.Name))
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x04, 0, 0, 0 }, Define.HIDDevice);
                    Functions.DelayTime(250);
                    byte[] RTM;
                    RTM = Functions.GetFeature(4, Define.HIDDevice, 517);
                    //巨集資料
                    for (int i = 4; i < 0x204; i++)
                    {
                        EEPROM.EEPROMAddress.Macro5[i - 4] = RTM[i];
                        EEPROM.EEPROMAddress.MouseMacro5[i - 4] = RTM[i];
                    }

                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro5[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro5[5] != 0xFF)
                    {
                        B5.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro5[5] / 2);
                    }
                    else
                    {
                        B5.Content = "Macro";
                    }
                }
                else
                {
                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro5[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro5[5] != 0xFF)
                    {
                        B5.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro5[5] / 2);
                    }
                    else
                    {
                        B5.Content = "Macro";
                    }
                }
            }

            //初始屬性
            B7.Content = LoadKey(Data[38], Data[39], Data[40], Data[41], Data[42]);
            // The entry at 38 belongs to B7 and uses macro slot 3 and the Macro4 buffer.
            if (Data[38] == 0x06)
            {
                if ((Name == Mode) || (Name == this.Name))
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, 0x03, 0, 0, 0 }, Define.HIDDevice);
                    Functions.DelayTime(250);
                    byte[] RTM;
                    RTM = Functions.GetFeature(4, Define.HIDDevice, 517);
                    //巨集資料
                    for (int i = 4; i < 0x204; i++)
                    {
                        EEPROM.EEPROMAddress.Macro4[i - 4] = RTM[i];
                        EEPROM.EEPROMAddress.MouseMacro4[i - 4] = RTM[i];
                    }

                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro4[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro4[5] != 0xFF)
                    {
                        B7.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro4[5] / 2);
                    }
                    else
                    {
                        B7.Content = "Macro";
                    }
                }
                else
                {
                    Byte[] NData = new Byte[34];
                    for (int i = 0; i < NData.Length; i++)
                    {
                        NData[i] = EEPROM.EEPROMAddress.Macro4[6 + i];
                    }
                    if (EEPROM.EEPROMAddress.Macro4[5] != 0xFF)
                    {
                        B7.Content = Encoding.Unicode.GetString(NData).Remove(EEPROM.EEPROMAddress.Macro4[5] / 2);
                    }
                    else
                    {
                        B7.Content = "Macro";
                    }
                }
            }
        }

        void Window_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        void Window_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        #region 兩個RadioButton相關動作
        //兩個RadioButton相關動作
        void LightBR_RADIO_Checked(object sender, RoutedEventArgs e)
        {
            // The null checks cover Checked events raised while the XAML tree is still being
            // built.
            if (LightBR_RADIO != null && SignLight != null)
            {
                // The effect byte is written only while the light is on. With the light off,
                // choosing an effect changes only the radio, and SignLight_Checked writes it when
                // the light is switched on.
                if (SignLight.IsChecked==true)
                {
                    EEPROM.EEPROMAddress.ProfileData[19] = 2;
                }
                if (Pagechange==false)
                {
                    SaveButtonEN();
                }
            }
        }
        void LightBR_ST_Checked(object sender, RoutedEventArgs e)
        {
            if (LightBR_ST != null && SignLight != null)
            {
                if (SignLight.IsChecked == true)
                {
                    EEPROM.EEPROMAddress.ProfileData[19] = 1;
                }
                if (Pagechange == false)
                {
                    SaveButtonEN();
                }
            }
        }
        /// <summary>
        /// Turning the light on stores the selected effect and re-selects the brightness radio from
        /// ProfileData[20].
        /// </summary>
        void SignLight_Checked(object sender, RoutedEventArgs e)
        {
            if (LightBR_RADIO != null)
            {

                // RL and RL1 act as an on/off pair: the lit label shows the current state.
                LabelSet.BackGround(RL1, null, new SolidColorBrush(Color.FromRgb(195, 195, 195)));
                LabelSet.BackGround(RL, null, new SolidColorBrush(Color.FromRgb(135, 035, 029)));
                if (LightBR_RADIO.IsChecked == true)
                {
                    EEPROM.EEPROMAddress.ProfileData[19] = 0x02;
                    // Stored brightness 0 selects per10. If the window is active, its handler
                    // stores 85, so switching on starts at the lowest level.
                    try { switch (EEPROM.EEPROMAddress.ProfileData[20]) { case 0: case 85: per10.IsChecked = true; break; case 170: per15.IsChecked = true; break; case 255: per20.IsChecked = true; break; } }
                    catch (SystemException) { }
                }
                else if (LightBR_ST.IsChecked == true)
                {
                    EEPROM.EEPROMAddress.ProfileData[19] = 0x01;
                    try { switch (EEPROM.EEPROMAddress.ProfileData[20]) { case 0: case 85: per10.IsChecked = true; break; case 170: per15.IsChecked = true; break; case 255: per20.IsChecked = true; break; } }
                    catch (SystemException) { }
                }
                else
                {
                    // The light cannot be on without an effect, so with neither radio checked it
                    // switches itself back off.
                    SignLight.IsChecked = false;
                    return;
                }
                if (Pagechange == false)
                {
                    SaveButtonEN();
                }
            }
        }
        void SignLight_Unchecked(object sender, RoutedEventArgs e)
        {
            LabelSet.BackGround(RL1, null, new SolidColorBrush(Color.FromRgb(135, 035, 029)));
            LabelSet.BackGround(RL, null, new SolidColorBrush(Color.FromRgb(195, 195, 195)));
                // Selecting per5 makes PowerRadio_Checked store brightness 0 when the window is
                // active.
                try { per5.IsChecked = true; } catch (SystemException) { }
            if (Pagechange == false)
            {
                SaveButtonEN();
            }
        }
        #endregion

        void LightBR_RADIO_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            if (LightBR_RADIO != null)
            {
                RadioButton R = (RadioButton)sender;
                // Resets the background only for an unchecked radio, so the checked one keeps its
                // look.
                if (R.IsChecked.Value == false)
                {
                    LabelSet.BackGround(R, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bg.png", UriKind.Absolute));
                }
            }
        }
        /// <summary>
        /// A click on RL1 toggles the light; the SignLight handlers do the rest.
        /// </summary>
        void RL_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (SignLight.IsChecked == false)
            {
                SignLight.IsChecked = true;
            }
            else
            {
                SignLight.IsChecked = false;
            }
        }
        void Arrow_MouseEnter(object sender, MouseEventArgs e)
        {
          // The RL hover image appears only for RL1. Every sender gets the hand cursor.
          if (sender.GetType().Name == "Label")
            {
                if (((Label)sender).Name == RL1.Name)
                {
                    LabelSet.BackGround(RL, new Uri("pack://application:,,,/OBSALIX;component/Resources/on_o.png", UriKind.Absolute));
                }
                    
            }

            
            Mouse.OverrideCursor = Cursors.Hand;
        }
        void Arrow_B_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender.GetType().Name == "Label")
            {
                if (((Label)sender).Name == RL1.Name)
                {
                    RL.Background = null;
                }
            }
            Mouse.OverrideCursor = null;
        }

        void DPIV_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the mouse over the DPI box ends any dial drag.
            DPI1mouseisdown = false;
        }

        /// <summary>
        /// Runs on every keystroke and on every programmatic change of the DPI box. Once the window
        /// is visible, each change is written to the buffer and redraws the dial.
        /// </summary>
        void DPIV1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DPIV1.Text.Length > 0)
            {
                try
                {
                    // Text that is not an integer is replaced with 50, and this handler runs again
                    // for the new text.
                    Convert.ToInt32(DPIV1.Text);
                }
                catch (SystemException)
                {
                    DPIV1.Text = "50";
                }
                // Text longer than 4 characters is cut to 3, so 12345 becomes 123.
                if (DPIV1.Text.Length > 4)
                {
                    DPIV1.Text = DPIV1.Text.Remove(3);
                }
                // Values above 5000 are set to 5000.
                if (Convert.ToInt32(DPIV1.Text) > 5000)
                {
                    DPIV1.Text = "5000";
                }
                // Before the window is visible, the box is only filled in and nothing is written.
                if (this.IsVisible == true)
                {
                    //設定DPI Associated Bytes
                    EEPROM.EEPROMAddress.ProfileData[4] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
                    // Bytes 4 and 5 are kept equal. Integer division floors, so 1234 gives step 24
                    // (1200 DPI).
                    EEPROM.EEPROMAddress.ProfileData[5] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
                    // Values below 50 divide to step 0, which is raised to step 1 so the stored
                    // DPI is at least 50.
                    if (EEPROM.EEPROMAddress.ProfileData[4] == 0)
                    {
                        EEPROM.EEPROMAddress.ProfileData[4] = 1;
                        EEPROM.EEPROMAddress.ProfileData[5] = 1;
                    }
                    // Same dial angle and image as in PerformaceSet, drawn from the stored step.
                    double a = (360 - (R2 - R1)) / 100d;
                    RotateTransform n = new RotateTransform(EEPROM.EEPROMAddress.ProfileData[4] * a + R2);
                    if (EEPROM.EEPROMAddress.ProfileData[4] * a + R2 > 360)
                    {
                        Cycle1(DPIC2, EEPROM.EEPROMAddress.ProfileData[4] * a + R2 - 360);
                    }
                    else
                    {
                        Cycle2(DPIC2, EEPROM.EEPROMAddress.ProfileData[4] * a + R2);
                    }
                    asd1.RenderTransform = n;
                    n = null;
                    SaveButtonEN();
                }
            }
        }

        /// <summary>
        /// Commits the typed DPI: empty text gives 50, the value is clamped to 50..5000 and then
        /// rounded down to a multiple of 50.
        /// </summary>
        private void DPIV1Va()
        {
            if (DPIV1.Text.Length == 0)
            {
                DPIV1.Text = "50";
            }
            if (Convert.ToInt32(DPIV1.Text) < 50)
            {
                DPIV1.Text = "50";
            }
            if (Convert.ToInt32(DPIV1.Text) > 5000)
            {
                DPIV1.Text = "5000";
            }
            //取50的倍數
            DPIV1.Text = (Convert.ToInt32(DPIV1.Text) / 50 * 50).ToString();
            // For example, 1234 becomes 1200 and is stored as step 24 in both bytes.
            EEPROM.EEPROMAddress.ProfileData[4] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
            EEPROM.EEPROMAddress.ProfileData[5] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
            SaveButtonEN();
        }

        private void DPIV1_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Return)
            {
                // Only Enter commits the typed value. Digit keys pass through to the box.
                if (e.Key == Key.Return)
                {
                    DPIV1Va();
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        private void DPIV1_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // On focus loss the value is committed only while Save is enabled, so just leaving the
            // box after a load or save changes nothing.
            if (Write.IsEnabled)
            {
                DPIV1Va();
            }
        }

        #region DPI編輯
        //DPI編輯
        void DPIV_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }
        #endregion

        void Slider_DPI1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// Chooses the dial fill image for angles that wrapped past 360, which are 1 to 49 degrees.
        /// Angles with no case leave the background unchanged.
        /// </summary>
        void Cycle1(Label Control, double R)
        {
            switch ((int)R)
            {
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
                case 12: { LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle27.png", UriKind.Absolute), Color1); break; }
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22: { LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle28.png", UriKind.Absolute), Color1); break; }
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32: { LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle29.png", UriKind.Absolute), Color1); break; }
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40: { LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle30.png", UriKind.Absolute), Color1); break; }
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49: { LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle.png", UriKind.Absolute), Color1); break; }
            }
        }

        /// <summary>
        /// Chooses the dial fill image for angles 133 to 360. Each image covers a band of 8 to 13
        /// degrees, and angles with no case leave the background unchanged.
        /// </summary>
        void Cycle2(Label Control, double R)
        {
            switch ((int)R)
            {
                case 133:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle0.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 139:
                case 140:
                case 141:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle2.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 142:
                case 143:
                case 144:
                case 145:
                case 146:
                case 147:
                case 148:
                case 149:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle3.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 150:
                case 151:
                case 152:
                case 153:
                case 154:
                case 155:
                case 156:
                case 157:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle4.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 158:
                case 159:
                case 160:
                case 161:
                case 162:
                case 163:
                case 164:
                case 165:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle5.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 166:
                case 167:
                case 168:
                case 169:
                case 170:
                case 171:
                case 172:
                case 173:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle6.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 174:
                case 175:
                case 176:
                case 177:
                case 178:
                case 179:
                case 180:
                case 181:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle7.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 182:
                case 183:
                case 184:
                case 185:
                case 186:
                case 187:
                case 188:
                case 189:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle8.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 190:
                case 191:
                case 192:
                case 193:
                case 194:
                case 195:
                case 196:
                case 197:
                case 198:
                case 199:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle9.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle10.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle11.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle12.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle13.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 235:
                case 236:
                case 237:
                case 238:
                case 239:
                case 240:
                case 241:
                case 242:
                case 243:
                case 244:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle14.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle15.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle16.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle17.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle18.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle19.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle20.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle21.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle22.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 327:
                case 328:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle23.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle24.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle25.png", UriKind.Absolute), Color1);
                        break;
                    }
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                    {
                        LabelSet.BackGround(Control, new Uri("pack://application:,,,/OBSALIX;component/Resources/DPICircle26.png", UriKind.Absolute), Color1);
                        break;
                    }
            }
        }

        #region DPI改變
        //DPI改變
        bool DPI1mouseisdown = false;
        /// <summary>
        /// Turns a pointer position on the dial into a DPI step.
        /// </summary>
        void DPI1Set(Object sender)
        {
            Grid A = (Grid)sender;
            // The position is relative to the grid, the same frame as the centre (x, y).
            XY = Mouse.GetPosition(A);


            // Screen y grows downward, so this angle runs clockwise like RotateTransform: right is
            // 360, below 90, left 180 and above 270.
            double R = ((Math.Atan2(y - XY.Y, x - XY.X)) / Math.PI * 180d) + 180;
            //防止超過限制角度時亂跳
            if (R > R1 && R < R2)
            {
                return;
            }
            // Angles below R1 lie past 360 on the dial, so 360 is added before measuring from R2.
            if (R < R1)
            {
                // For example, R = 20 gives 20 + 360 - 132 = 248, and 248 / 2.76 + 1 = 90.86,
                // which is step 90 (4500 DPI).
                double Offset = R + 360 - R2;
                double a = (360 - (R2 - R1)) / 100d;
                Byte DP = (Byte)(Offset / a + 1);
                // Just below R1 the offset reaches about 276, which is step 101. Such positions
                // are ignored.
                if (DP > 100)
                {
                    return;
                }
                // The DPI value is updated only for the DPI2 grid.
                if (A.Name == "DPI2")
                {
                    // Setting the text also runs DPIV1_TextChanged, which stores the step and
                    // redraws the dial at the stepped angle.
                    DPIV1.Text = Convert.ToString(DP * 50);
                    // The needle is then set to the exact pointer angle, overriding the stepped
                    // angle drawn by the text handler.
                    RotateTransform n = new RotateTransform(R);
                    Cycle1(DPIC2, R);
                    asd1.RenderTransform = n;
                    EEPROM.EEPROMAddress.ProfileData[4] = DP;
                    EEPROM.EEPROMAddress.ProfileData[5] = DP;
                }
            }
            else
            {
                // For example, straight up gives R = 270, an offset of 138, and 138 / 2.76 + 1 =
                // 51, which is step 51 (2550 DPI).
                double Offset = R - R2;
                double a = (360 - (R2 - R1)) / 100d;
                // The + 1 makes the start of the sweep at R2 step 1, so the dial never yields 0
                // DPI.
                Byte DP = (Byte)(Offset / a + 1);
                if (A.Name == "DPI2")
                {
                    DPIV1.Text = Convert.ToString(DP * 50);
                    RotateTransform n = new RotateTransform(R);
                    Cycle2(DPIC2, R);
                    asd1.RenderTransform = n;
                    EEPROM.EEPROMAddress.ProfileData[4] = DP;
                    EEPROM.EEPROMAddress.ProfileData[5] = DP;
                }
            }
            // Save is enabled even when the step did not change.
            SaveButtonEN();
        }

        /// <summary>
        /// A single click anywhere on the dial sets the DPI.
        /// </summary>
        void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DPI1Set(sender);
        }

        /// <summary>
        /// Dragging tracks the pointer only after a press on the needle image.
        /// </summary>
        void DPI1_MouseMove(object sender, MouseEventArgs e)
        {
            if (DPI1mouseisdown == true)
            {
                DPI1Set(sender);
            }
        }
        #endregion

        void asd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DPI1mouseisdown = true;
        }

        void asd_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DPI1mouseisdown = false;
        }

        void asd_MouseMove(object sender, MouseEventArgs e)
        {
        }

        void asd_MouseLeave(object sender, MouseEventArgs e)
        {
          
            Mouse.OverrideCursor = null;
          
            // Leaving the dial ends a drag, so moving back in without pressing does not change
            // DPI.
            DPI1mouseisdown = false;
        }

        /// <summary>
        /// Snaps the polling slider to whole positions and stores the matching rate byte: positions
        /// 1 to 6 store 8, 4, 2, 1, 0x10 and 0.
        /// </summary>
        private void Slider_ValueChanged_1(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Pollslider != null)
            {
                // Assigning the rounded value runs this handler again. That second pass stores the
                // same byte.
                Pollslider.Value = System.Math.Round(Pollslider.Value, 0);
                // Position 0 has no case and leaves ProfileData[0] unchanged.
                switch ((int)Pollslider.Value)
                {
                    case 6:
                        EEPROM.EEPROMAddress.ProfileData[0] = 0;
                        LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png", UriKind.Absolute));
                        LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz2000.png", UriKind.Absolute), Color1);
                        break;
                    case 5:
                        EEPROM.EEPROMAddress.ProfileData[0] = 16;
                        LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB8-8.png", UriKind.Absolute));
                        LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz1500.png", UriKind.Absolute), Color1);
                        break;
                    case 4:
                        EEPROM.EEPROMAddress.ProfileData[0] = 1;
                        LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB6-6.png", UriKind.Absolute));
                        LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz1000.png", UriKind.Absolute), Color1);
                        break;
                    case 3:
                        EEPROM.EEPROMAddress.ProfileData[0] = 2;
                        LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB4-4.png", UriKind.Absolute));
                        LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz500.png", UriKind.Absolute), Color1);
                        break;
                    case 2:
                        EEPROM.EEPROMAddress.ProfileData[0] = 4;
                        LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB2 -2.png", UriKind.Absolute));
                        LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz250.png", UriKind.Absolute), Color1);
                        break;
                    case 1:
                        EEPROM.EEPROMAddress.ProfileData[0] = 8;
                        LabelSet.BackGround(Pollslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0-0.png", UriKind.Absolute));
                        LabelSet.BackGround(PL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Hz125.png", UriKind.Absolute), Color1);
                        break;
                }
                if (Pagechange == false)
                {
                    SaveButtonEN();
                }
            }
        }

        /// <summary>
        /// Stores angle snapping as 128 plus the slider level.
        /// </summary>
        private void Angelslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Angelslider != null && AngelL != null)
            {
                // Unlike the other sliders, this one truncates instead of rounding, so 2.7 becomes
                // level 2. Position 0 has no case and stores nothing.
                Angelslider.Value = (int)Angelslider.Value;
                switch ((int)Angelslider.Value)
                {
                    case 1:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 129;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel1.png", UriKind.Absolute), Color1);

                            break;
                        }
                    case 2:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 130;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel2.png", UriKind.Absolute), Color1);
                            break;
                        }
                    case 3:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 131;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB2.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel3.png", UriKind.Absolute), Color1);
                            break;
                        }
                    case 4:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 132;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB3.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel4.png", UriKind.Absolute), Color1);
                            break;
                        }
                    case 5:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 133;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB4.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel5.png", UriKind.Absolute), Color1);
                            break;
                        }
                    case 6:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 134;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB5.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel6.png", UriKind.Absolute), Color1);
                            break;
                        }
                    case 7:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 135;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB6.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel7.png", UriKind.Absolute), Color1);
                            break;
                        }
                    case 8:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 136;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB7.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel8.png", UriKind.Absolute), Color1);
                            break;
                        }
                    case 9:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 137;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB8.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel9.png", UriKind.Absolute), Color1);
                            break;
                        }
                    case 10:
                        {
                            EEPROM.EEPROMAddress.ProfileData[1] = 138;
                            LabelSet.BackGround(Angelslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png", UriKind.Absolute));
                            LabelSet.BackGround(AngelL, new Uri("pack://application:,,,/OBSALIX;component/Resources/Angel10.png", UriKind.Absolute), Color1);
                            break;
                        }
                }
                if (Pagechange == false)
                {
                    SaveButtonEN();
                }
            }
        }

        /// <summary>
        /// Rebuilds Acc from both sliders whenever acceleration moves.
        /// </summary>
        private void Accelerationslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Accelerationslider != null && Decelerationslider != null)
            {
                Accelerationslider.Value = System.Math.Round(Accelerationslider.Value, 0);
                if (arc1 != null)
                {
                    // Each slider value becomes 4 binary digits, with deceleration first and so in
                    // the high nibble. For example, acceleration 5 and deceleration 3 give 0011
                    // 0101, which is 0x35.
                    string D = Convert.ToString((int)Decelerationslider.Value, 2);
                    string A = Convert.ToString((int)Accelerationslider.Value, 2);
                    int zero = D.Length;
                    while (D.Length < 4)
                    {
                        D = "0" + D;
                        zero++;
                    }
                    zero = A.Length;
                    while (A.Length < 4)
                    {
                        A = "0" + A;
                        zero++;
                    }
                    D = D + A;
                    // Slider values from 0 to 10 fit in 4 bits, so the 8-digit string always
                    // converts to one byte.
                    EEPROM.EEPROMAddress.Acc = Convert.ToByte(D, 2);
                    switch ((int)Accelerationslider.Value)
                    {
                        // The arc image runs opposite to the value, and 0 and 1 share the same
                        // image.
                        case 0:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-10.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0.png", UriKind.Absolute));

                                break;
                            }
                        case 1:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-10.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-1.png", UriKind.Absolute));


                                break;
                            }
                        case 2:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-9.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-2.png", UriKind.Absolute));


                                break;
                            }
                        case 3:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-8.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-3.png", UriKind.Absolute));


                                break;
                            }
                        case 4:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-7.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-4.png", UriKind.Absolute));


                                break;
                            }
                        case 5:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-6.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-5.png", UriKind.Absolute));


                                break;
                            }
                        case 6:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-5.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-6.png", UriKind.Absolute));


                                break;
                            }
                        case 7:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-4.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-7.png", UriKind.Absolute));


                                break;
                            }
                        case 8:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-3.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-8.png", UriKind.Absolute));


                                break;
                            }
                        case 9:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-2.png", UriKind.Absolute), Color1);

                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-9.png", UriKind.Absolute));


                                break;
                            }
                        case 10:
                            {
                                LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-1.png", UriKind.Absolute), Color1);

                                LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png", UriKind.Absolute));


                                break;
                            }
                    }

                }
                if (Pagechange == false)
                {
                    SaveButtonEN();
                }
            }
        }

        /// <summary>
        /// Mirror of the acceleration handler: it rebuilds the same Acc byte when deceleration
        /// moves.
        /// </summary>
        private void Decelerationslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Accelerationslider != null && Decelerationslider != null)
            {
                Decelerationslider.Value = System.Math.Round(Decelerationslider.Value, 0);
                if (arc2 != null)
                {
                    string D = Convert.ToString((int)Decelerationslider.Value, 2);
                    string A = Convert.ToString((int)Accelerationslider.Value, 2);
                    int zero = D.Length;
                    while (D.Length < 4)
                    {
                        D = "0" + D;
                        zero++;
                    }
                    zero = A.Length;
                    while (A.Length < 4)
                    {
                        A = "0" + A;
                        zero++;
                    }
                    D = D + A;
                    EEPROM.EEPROMAddress.Acc = Convert.ToByte(D, 2);
                    switch ((int)Decelerationslider.Value)
                    {
                        case 0:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-10.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0.png", UriKind.Absolute));
                                break;
                            }
                        case 1:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-10.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-1.png", UriKind.Absolute));
                                break;
                            }
                        case 2:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-9.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-2.png", UriKind.Absolute));

                                break;
                            }
                        case 3:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-8.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-3.png", UriKind.Absolute));

                                break;
                            }
                        case 4:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-7.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-4.png", UriKind.Absolute));

                                break;
                            }
                        case 5:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-6.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-5.png", UriKind.Absolute));

                                break;
                            }
                        case 6:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-5.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-6.png", UriKind.Absolute));

                                break;
                            }
                        case 7:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-4.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-7.png", UriKind.Absolute));

                                break;
                            }
                        case 8:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-3.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-8.png", UriKind.Absolute));

                                break;
                            }
                        case 9:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-2.png", UriKind.Absolute), Color1);

                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-9.png", UriKind.Absolute));

                                break;
                            }
                        case 10:
                            {
                                LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-1.png", UriKind.Absolute), Color1);
                                LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png", UriKind.Absolute));

                                break;
                            }
                    }

                }
                if (Pagechange == false)
                {
                    SaveButtonEN();
                }
            }
        }

        //亮度選擇
        private void PowerRadio_Checked(object sender, RoutedEventArgs e)
        {
            // Acts only while the window is active. Checks made while it is inactive change only
            // the radio, not ProfileData[20] or SignLight.
            if (IsActive)
            {
                RadioButton R = (RadioButton)sender;
                if (R.Name == "per5")
                {
                    // per5 is off: brightness 0 and the light switched off.
                    EEPROM.EEPROMAddress.ProfileData[20] = 0;
                    SignLight.IsChecked = false;
                }
                else if (R.Name == "per10")
                {
                    // Levels are 85, 170 and 255. Brightness is stored before SignLight changes
                    // because SignLight_Checked re-selects the radio from ProfileData[20].
                    EEPROM.EEPROMAddress.ProfileData[20] = 85;
                    SignLight.IsChecked = true;
                }
                else if (R.Name == "per15")
                {
                    EEPROM.EEPROMAddress.ProfileData[20] = 170;
                    SignLight.IsChecked = true;
                }
                else if (R.Name == "per20")
                {
                    EEPROM.EEPROMAddress.ProfileData[20] = 255;
                    SignLight.IsChecked = true;
                }
                SaveButtonEN();
            }
        }

        #region Profile名稱編輯
        //Profile名稱編輯
        private void Profile1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the profile lays the rename box over it and starts editing.
            if (e.ChangedButton == MouseButton.Left)
            {
                if (((RadioButton)sender).Name == "Profile1")
                {
                    // The box copies Profile1's margin so it sits exactly over the profile button.
                    Rename.Margin = Profile1.Margin;
                    Rename.Text = Profile1.Content.ToString();
                    // The button text is cleared while the box covers it, so the two do not show
                    // through each other.
                    Profile1.Content = "";
                    Profile1.ToolTip = null;
                }
                Rename.Visibility = Visibility.Visible;
                // Enabling the box triggers TextBox_IsEnabledChanged, which gives it focus.
                Rename.IsEnabled = true;
                SaveButtonEN();
                e.Handled = true;
            }
        }

        void TextBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Rename.Focus();
        }

        void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Commits a rename: updates the label and writes the name straight to the device,
            // without waiting for Save.
            TextBox T = (TextBox)sender;
            if (Profile1.IsChecked.Value)
            {
                // An empty name is saved as Profile1.
                if (T.Text == "")
                {
                    T.Text = "Profile1";
                }
                Profile1.Content = T.Text;
                Profile1.ToolTip = Profile1.Content;
            }
            // Rename is the sender, so this encodes the text after the empty-name default was
            // applied.
            byte[] NameData = Encoding.Unicode.GetBytes(Rename.Text);
            // The byte length goes to address 0x51 and the text to 0x52 onward. The fourth byte is
            // 0x01 here, unlike the 0 used in rewriteusbinfo for the same addresses.
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x51, 0x01, (byte)NameData.Length }, Define.HIDDevice);
            Functions.DelayTime(50);
            // A fresh zeroed buffer, so bytes past the new name are written as 0 and clear a
            // longer old name.
            EEPROM.EEPROMAddress.ProfileName = new byte[47];
            for (int i = 0; i < NameData.Length; i++)
            {
                EEPROM.EEPROMAddress.ProfileName[i] = NameData[i];
            }
            // One report per byte: 47 writes to addresses 0x52 to 0x80.
            for (int i = 0; i < 47; i++)
            {
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, (byte)(0x52 + i), 0x01, EEPROM.EEPROMAddress.ProfileName[i] }, Define.HIDDevice);
            }
            Rename.Visibility = Visibility.Hidden;
            Rename.IsEnabled = false;
        }

        void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox T = (TextBox)sender;
                if (Profile1.IsChecked.Value)
                {
                    if (T.Text == "")
                    {
                        T.Text = "Profile1";
                    }
                    Profile1.Content = T.Text;
                    Profile1.ToolTip = Profile1.Content;
                }
                // Enter updates only the label and ends editing. The device write is in
                // TextBox_LostFocus.
                Rename.Visibility = Visibility.Hidden;
                Rename.IsEnabled = false;
            }
        }
        #endregion

        //按鍵速度
        private void BSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Stores button speed as 4 + 4 times the position. For example, position 3 gives 0x10
            // and position 7 gives 0x20.
            if (BSlider != null)
            {
                BSlider.Value = System.Math.Round(BSlider.Value, 0);
                // Position 0 would store 4, which PerformaceSet shows as position 1.
                EEPROM.EEPROMAddress.ButtonSpeed = (byte)(4 + BSlider.Value * 4);
                // Save is enabled without checking Pagechange, so loading the Performance page can
                // enable it too. Tab_Checked restores the state from before the switch.
                SaveButtonEN();
            }
        }
    }

}
