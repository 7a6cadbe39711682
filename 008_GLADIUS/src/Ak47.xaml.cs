using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Text;
using System.Collections;
using System.Windows.Interop;
using System.Windows.Media.TextFormatting;
using Microsoft.Win32;
using MainPage.Macro;
using GLADIUS.Windows_Set;
using AutoUpdaterDotNET;
using GLADIUS.共用視窗;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using SPATHAHID;

namespace GLADIUS
{
    public partial class AK47: Window
    {
        Microsoft.Win32.OpenFileDialog OpenFolder = new Microsoft.Win32.OpenFileDialog();
        Matrix m;
        Key ALT;
        Key F4;

        Window ButtonAssigment;
        double TopW;
        double LeftW;

        bool Pagechange = false;
        /// <summary>
        /// SQ, SM and SH hold the values read with 0x90 to 0x92. BSQ, BSM and BSH hold those read
        /// with 0x13 to 0x15. EEPROMAddress keeps a copy of each.
        /// </summary>
        int SQ;
        int SM;
        int SH;
        int BSQ;
        int BSM;
        int BSH;

        MainPage.Macro.Macrox KeyData = new MainPage.Macro.Macrox();
        ArrayList MacroData = new ArrayList();
        Window PopWindow = new GLADIUS.共用視窗.PopMessage();
        string Mode = "Profile1";
        TextBox Rename = new TextBox();
        TextBox PRename = new TextBox();
        System.Windows.Forms.ContextMenu MacroRightMenu = new System.Windows.Forms.ContextMenu();
        System.Windows.Threading.DispatcherTimer UIStart = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Color7 is the text colour of the enabled Write button and Color8 that of the disabled
        /// one.
        /// </summary>
        System.Windows.Media.SolidColorBrush Color1 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(141, 141, 141));
        System.Windows.Media.SolidColorBrush Color2 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(198, 198, 198));
        System.Windows.Media.SolidColorBrush Color3 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(255, 255, 255));
        System.Windows.Media.SolidColorBrush Color4 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(102, 18, 13));
        System.Windows.Media.SolidColorBrush Color5 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(212, 48, 39));
        System.Windows.Media.SolidColorBrush Color6 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(212, 48, 39));
        System.Windows.Media.SolidColorBrush Color7 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(210, 210, 210));
        System.Windows.Media.SolidColorBrush Color8 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(57, 57, 57));
        System.Windows.Media.SolidColorBrush Color9 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(141, 141, 141));
        System.Windows.Media.SolidColorBrush Color10 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(200, 200, 200));
        System.Windows.Media.SolidColorBrush Color11 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(142, 19, 11));
        System.Windows.Media.SolidColorBrush Color12 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(64, 11, 7));
        System.Windows.Media.SolidColorBrush Color13 = new System.Windows.Media.SolidColorBrush(Color.FromRgb(150, 18, 11));

        int x = 114, y = 107;
        int R1 = 48, R2 = 132;

        bool DPI1mouseisdown;
        Point XY;


        public AK47(string HID, string Mouse, double X, double Y)
        {
            InitializeComponent();

            // The language is selected twice. Text is applied to Main's children only after the
            // second selection.
            Lan.Language.LanguageSelect(1033, false);
            Lan.Language.PathText();
            Lan.Language.LanguageSelect(0, true);
            Lan.Language.SetText(Main.Children);
            Lan.Language.PathText();

            // One pass runs 50 ms after the timer is started.
            UIStart.Interval = new TimeSpan(0, 0, 0, 0, 50);
            UIStart.Tick += UIStart_Tick;

            Rename.Style = (Style)(this.FindResource("PListTextBox"));
            Rename.Width = 90;
            Rename.Height = 37;
            Rename.Visibility = Visibility.Visible;
            Rename.Background = null;
            Rename.Foreground = Brushes.White;
            Rename.VerticalContentAlignment = VerticalAlignment.Center;
            Rename.Padding = new Thickness(15, 0, 0, 0);
            Rename.FontSize = 11.5;
            Rename.FontFamily = new FontFamily("Arial");
            Rename.SelectionBrush = Brushes.Red;
            Rename.CaretBrush = Brushes.White;

            Rename.VerticalAlignment = VerticalAlignment.Top;
            Rename.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;


            // Rename is added to Main after SetText, so the language text does not touch it. It
            // starts disabled and holds at most 10 characters.
            Rename.KeyDown += TextBox_KeyDown;
            Rename.LostKeyboardFocus += TextBox_LostFocus;
            Rename.IsEnabledChanged += TextBox_IsEnabledChanged;
            Rename.IsEnabled = false;
            Rename.MaxLength = 10;
            Rename.IsTabStop = false;
            Main.Children.Add(Rename);

            // All later HID calls read these static paths, so they must be set before any device
            // access.
            MainPage.Define.HIDDevice = HID;
            MainPage.Define.MouseDevice = Mouse;

            B1P.Background = null;
            B2P.Background = null;
            B3P.Background = null;
            B4P.Background = null;
            B5P.Background = null;
            B6P.Background = null;
            B7P.Background = null;
            B8P.Background = null;

            // Page 1 is selected to match the visibility set below and the Page1S branch in
            // LoadMouseSet.
            MainPage.LabelSet.Page_Select(true, false, false, false, false, false);

            ButtonAss.IsEnabled = true;
            Performace_G.IsEnabled = false;
            Surface_G.IsEnabled = false;
            Page4.IsEnabled = false;

            ButtonAss.Visibility = Visibility.Visible;
            Performace_G.Visibility = Visibility.Hidden;
            Surface_G.Visibility = Visibility.Hidden;
            Page4.Visibility = Visibility.Hidden;
        }

        public void MaskUI(bool mask, string text)
        {
            if (mask)
            {
                MaskUIText.Text = text;
                maskG.Visibility = Visibility.Visible;
            }
            else
            {
                MaskUIText.Text = string.Empty;
                maskG.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Any earlier assignment window is closed first. The dialog is centred on this window and
        /// blocks. Save is enabled only if ButtonOKCancel is true once it closes.
        /// </summary>
        void ShowWindow(string S, byte B, byte Num)
        {
            if (ButtonAssigment != null)
                ButtonAssigment.Close();
            ButtonAssigment = null;

            if (ButtonAssigment == null)
            {
                ButtonAssigment = new ButtonAssigment(S, Left + Width / 2, Top + Height / 2, B, Num);
                ButtonAssigment.Owner = this;
            }

            ButtonAssigment.ShowDialog();
            ButtonAssigment = null;
            if (MainPage.Define.ButtonOKCancel)
            {
                SaveButtonEN();
            }
        }

        /// <summary>
        /// The text shown is whatever MessageText holds when this is called. PopWindow is replaced
        /// each time, so later Close calls act on the latest message.
        /// </summary>
        void openpop()
        {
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

        

        /// <summary>
        /// Owned windows are matched by the ToString() text, so a renamed ButtonAssigment class
        /// would no longer receive keys.
        /// </summary>
        public void GetKey(Macro.Macro.Macrox Key)
        {
            WindowCollection T = this.OwnedWindows;
            for (int j = 0; j < T.Count; j++)
            {
                if (T[j].ToString() == "GLADIUS.ButtonAssigment")
                {
                    ((GLADIUS.ButtonAssigment)T[j]).GetKey(Key);
                }
            }
        }

        /// <summary>
        /// Hooked in UIStart_Tick, so device messages 0xFF that arrive before the first tick are
        /// not seen. The low byte of wParam picks the action, and handled is never set.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {

            if (Msg == 0xFF)
            {
                WindowCollection T = this.OwnedWindows;
                byte MsgType = (byte)(int)(IntPtr)wParam;
                switch (MsgType)
                {
                    case 0x01:
                        // Types 1 and 2 are relayed unchanged, with the same lParam, to every
                        // window this one owns.
                        for (int i = 0; i < T.Count; i++)
                        {
                            SPATHAHID.NativeMethods.PostMessage(new WindowInteropHelper(T[i]).Handle, 0xFF, (IntPtr)0x01, lParam);
                        }
                        break;
                    case 0x02:
                        for (int i = 0; i < T.Count; i++)
                        {
                            SPATHAHID.NativeMethods.PostMessage(new WindowInteropHelper(T[i]).Handle, 0xFF, (IntPtr)0x02, lParam);
                        }
                        break;
                    case 0x03:
                        // Kept as at least six upper-case hex digits, then cut to the last six.
                        // For example, lParam 0x1002A803 gives "1002A803" and then "02A803";
                        // lParam 0x2A803 is padded to "02A803".
                        string data = string.Format("{0:X6}", (long)(IntPtr)lParam);
                        if (data.Length>6)
                        {
                            data = data.Substring(data.Length - 6, 6);
                        }
                        
                        if (data == "01A803")
                        {

                        }
                        else if (data == "02A803")
                        {
                            // The previous message window is closed before the device traffic.
                            // MessageText is set just before openpop, which shows it.
                            PopWindow.Close();

                            MainPage.Functions.DelayTime(200);
                            // Each of 0x90, 0x91 and 0x92 is requested and read back at Report[4].
                            // The value is then written with 0xDE to 0x13, 0x14 and 0x15 in the
                            // same order. Afterwards each S field equals its BS partner, here and
                            // in the EEPROMAddress mirrors.
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x90, 0X00 }, MainPage.Define.HIDDevice);
                            byte[] Report = new byte[64];
                            Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                            MainPage.Functions.SetFeature(new byte[5] { 0x0C, 0xDE, 0x13, 0x00, Report[4] }, MainPage.Define.HIDDevice);
                            SQ = Report[4];
                            BSQ = Report[4];
                            EEPROM.EEPROMAddress.MouseSQ = Report[4];
                            EEPROM.EEPROMAddress.MouseBSQ = Report[4];
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x91, 0X00 }, MainPage.Define.HIDDevice);
                            Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                            MainPage.Functions.SetFeature(new byte[5] { 0x0C, 0xDE, 0x14, 0x00, Report[4] }, MainPage.Define.HIDDevice);
                            SM = Report[4];
                            BSM = Report[4];
                            EEPROM.EEPROMAddress.MouseSM = Report[4];
                            EEPROM.EEPROMAddress.MouseBSM = Report[4];
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x92, 0X00 }, MainPage.Define.HIDDevice);
                            Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                            MainPage.Functions.SetFeature(new byte[5] { 0x0C, 0xDE, 0x15, 0x00, Report[4] }, MainPage.Define.HIDDevice);
                            SH = Report[4];
                            BSH = Report[4];
                            EEPROM.EEPROMAddress.MouseSH = Report[4];
                            EEPROM.EEPROMAddress.MouseBSH = Report[4];

                            MainPage.Language.MessageText = MainPage.Language.Text084;
                            openpop();

                            // openpop is modal, so this runs only after the user dismisses the
                            // message.
                            Liftslider.Value = 4;

                            // In "MousePName" mode the save button is left as it is.
                            if (Mode != "MousePName")
                            {
                                SaveButtonEN();
                            }
                        }
                        else if (data == "03A803")
                        {
                            PopWindow.Close();
                            MainPage.Language.MessageText = MainPage.Language.Text085;

                            // These writes use the four-byte form with no value byte. All six S
                            // and BS fields are then zeroed to match.
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDE, 0x0E, 0x00 }, MainPage.Define.HIDDevice);
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDE, 0x90, 0x00 }, MainPage.Define.HIDDevice);
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDE, 0x91, 0x00 }, MainPage.Define.HIDDevice);
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDE, 0x92, 0x00 }, MainPage.Define.HIDDevice);
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDE, 0x13, 0x00 }, MainPage.Define.HIDDevice);
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDE, 0x14, 0x00 }, MainPage.Define.HIDDevice);
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDE, 0x15, 0x00 }, MainPage.Define.HIDDevice);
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

                            LightBR_RADIO_Copy.IsChecked = false;
                            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xC4, 0x00, 0x01 }, MainPage.Define.HIDDevice);
                            

                            openpop();
                        }
                        else if (data == "04A803")
                        {
                            PopWindow.Close();
                            MainPage.Language.MessageText = MainPage.Language.Text095;
                            openpop();
                            
                            // Runs after the modal message is dismissed, like the slider reset
                            // above.
                            Page4_inside.IsEnabled = false;
                            CalONCheck.IsChecked = false;
                        }
                        break;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Status.SaveStatus is always changed together with Write.IsEnabled.
        /// </summary>
        void SaveButtonEN()
        {
            if (Write != null)
            {
                Write.IsEnabled = true;
                Status.SaveStatus = true;
                MainPage.LabelSet.BackGround(Write, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_n.png", UriKind.Absolute), Color7);
            }
        }

        void SaveButtonDIS()
        {
            if (Write != null)
            {
                MainPage.LabelSet.BackGround(Write, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_un.png", UriKind.Absolute), Color8);
                Status.SaveStatus = false;
                Write.IsEnabled = false;
            }
        }


        /// <summary>
        /// Pages and buttons stay hidden and the wait cursor stays on while the device is read. The
        /// buffers are reallocated, and so zeroed, on every call.
        /// </summary>
        private void LoadMouseSet(object s)
        {
            ButtonAss.Visibility = Visibility.Hidden;
            Performace_G.Visibility = Visibility.Hidden;
            Surface_G.Visibility = Visibility.Hidden;
            Page4.Visibility = Visibility.Hidden;

            Write.Visibility = Visibility.Hidden;
            Default.Visibility = Visibility.Hidden;
            Mouse.OverrideCursor = Cursors.Wait;
            EEPROM.EEPROMAddress.ProfileData = new byte[0x3F];
            EEPROM.EEPROMAddress.MouseProfileData = new byte[0x3F];
            EEPROM.EEPROMAddress.ProfileName = new byte[0x2F];

            if (EEPROM.EEPROMAddress.ProfileData[0] == 0)
            {
                byte[] Report;

                //Profile
                Report = MainPage.Functions.HIDSetFeature(new byte[5] { 0x0C, 0xC4, 0x0C, 0x00, 0x00 }, MainPage.Define.HIDDevice, MainPage.Define.HIDDevice, 0x44, 0x05, 0x00);
                // A reply of 0xFF followed by seven zero bytes means the device gave no profile.
                // The cursor is reset first, because the early return skips the reset at the end.
                if (Report[0] == 0xFF && Report[1] == 0x00 && Report[2] == 0x00 && Report[3] == 0x00 && Report[4] == 0x00 && Report[5] == 0x00 && Report[6] == 0x00 && Report[7] == 0x00)
                {
                    Mouse.OverrideCursor = null;

                    Close();
                    return;
                }


                // Copies Report[4] through Report[0x42]. That is 0x3F bytes, exactly filling both
                // buffers, so the reply must be at least 0x43 bytes long.
                for (int i = 0x04; i < 0x43; i++)
                {
                    EEPROM.EEPROMAddress.ProfileData[i - 0x04] = Report[i];
                    EEPROM.EEPROMAddress.MouseProfileData[i - 0x04] = Report[i];
                }
                //Profile Name
                Report = MainPage.Functions.HIDSetFeature(new byte[5] { 0x0C, 0xC4, 0x0C, 0x00, 0x02 }, MainPage.Define.HIDDevice, MainPage.Define.HIDDevice, 0x44, 0x06, 0x00);
                // Copies 0x2E bytes into a 0x2F-byte buffer, so the last byte stays zero. Bytes of
                // 0xFF are stored as 0x00. MouseProfileName is not reallocated here and must
                // already hold at least 0x2E bytes.
                for (int i = 0; i < 0x2E; i++)
                {
                    EEPROM.EEPROMAddress.ProfileName[i] = Report[i + 0x05];
                    EEPROM.EEPROMAddress.MouseProfileName[i] = Report[i + 0x05];

                    if (Report[i + 0x05] == 0xFF)
                    {
                        EEPROM.EEPROMAddress.ProfileName[i] = 0x00;
                        EEPROM.EEPROMAddress.MouseProfileName[i] = 0x00;
                    }
                }
                Profile1.Content = "";
                // Report[4] is the name length in bytes, and the name is UTF-16, so half that many
                // characters are kept. For example, 8 keeps 4 characters. A length of 0 or 0xFF,
                // or a name that decodes to empty, shows "Default".
                if (Report[0x04] != 0 && Report[0x04] != 0xFF)
                {
                    Profile1.Content = System.Text.Encoding.Unicode.GetString(EEPROM.EEPROMAddress.ProfileName).Remove(Report[0x04] / 2);
                    Profile1.ToolTip = Profile1.Content;

                    if (Profile1.Content.ToString() == "")
                    {
                        Profile1.Content = "Default";
                        Profile1.ToolTip = Profile1.Content;
                    }
                }
                else
                {
                    Profile1.Content = "Default";
                    Profile1.ToolTip = Profile1.Content;
                }

                MainPage.Functions.SetFeature(new byte[5] { 0x0C, 0xDE, 0x18, 0x00, 0xB0 }, MainPage.Define.HIDDevice);
                //Acceleration
                MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x12, 0x00 }, MainPage.Define.HIDDevice);
                Report = new byte[64];
                Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                EEPROM.EEPROMAddress.Acc = Report[4];
                EEPROM.EEPROMAddress.MouseAcc = Report[4];

                MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x16, 0x00 }, MainPage.Define.HIDDevice);
                Report = new byte[64];
                Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                EEPROM.EEPROMAddress.ButtonSpeed = Report[4];
                MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x90, 0x00 }, MainPage.Define.HIDDevice);
                Report = new byte[64];
                Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);

                SQ = Report[4];
                EEPROM.EEPROMAddress.MouseSQ = Report[4];
                MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x91, 0x00 }, MainPage.Define.HIDDevice);
                Report = new byte[64];
                Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                SM = Report[4];
                EEPROM.EEPROMAddress.MouseSM = Report[4];
                MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x92, 0x00 }, MainPage.Define.HIDDevice);
                Report = new byte[64];
                Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                SH = Report[4];
                EEPROM.EEPROMAddress.MouseSH = Report[4];

                MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x13, 0x00 }, MainPage.Define.HIDDevice);
                Report = new byte[64];
                Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);

                BSQ = Report[4];
                EEPROM.EEPROMAddress.MouseBSQ = Report[4];
                MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x14, 0x00 }, MainPage.Define.HIDDevice);
                Report = new byte[64];
                Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                BSM = Report[4];
                EEPROM.EEPROMAddress.MouseBSM = Report[4];
                MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xDF, 0x15, 0x00 }, MainPage.Define.HIDDevice);
                Report = new byte[64];
                Report = MainPage.Functions.GetFeature(0x0C, MainPage.Define.HIDDevice, 0x09);
                BSH = Report[4];
                EEPROM.EEPROMAddress.MouseBSH = Report[4];
            }

            // Only one page is loaded. The flags for pages 2 to 4 are cleared once used, but
            // Page1S is not.
            if (MainPage.LabelSet.Page1S)
            {
                ButtonAss.Visibility = Visibility.Visible;
                LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, true, Mode);
            }
            else if (MainPage.LabelSet.Page2S)
            {
                MainPage.LabelSet.Page2S = false;
                PerformaceSet();
                Performace.Visibility = Visibility.Visible;
            }
            else if (MainPage.LabelSet.Page3S)
            {
                MainPage.LabelSet.Page3S = false;
                CalibrationSet();
            }
            else if (MainPage.LabelSet.Page4S)
            {
                MainPage.LabelSet.Page4S = false;
                Calibration_CopySet();
                Page4.Visibility = Visibility.Visible;
            }
            Write.Visibility = Visibility.Visible;
            Default.Visibility = Visibility.Visible;
            Mouse.OverrideCursor = null;
            // Save starts disabled, so freshly read data does not count as a change.
            SaveButtonDIS();
        }

        private static Microsoft.Win32.RegistryKey SwapKey(Microsoft.Win32.RegistryKey previous, Microsoft.Win32.RegistryKey next)
        {
            if (previous != null && previous != Registry.CurrentUser)
                previous.Close();
            return next;
        }

        /// <summary>
        /// The timer is stopped first, so each Start gives exactly one pass.
        /// </summary>
        private void UIStart_Tick(object sender, EventArgs e)
        {
            UIStart.Stop();

            try
            {
                Microsoft.Win32.RegistryKey key = Registry.CurrentUser;
                key = SwapKey(key, key.OpenSubKey("Software", true));
                key = SwapKey(key, key.CreateSubKey("BRIVERIA"));
                key = SwapKey(key, Registry.CurrentUser);
                key = SwapKey(key, key.OpenSubKey("Software", true));
                key = SwapKey(key, key.OpenSubKey("BRIVERIA", true));
                key = SwapKey(key, key.CreateSubKey("ROG Armoury"));
                key = SwapKey(key, Registry.CurrentUser);
                key = SwapKey(key, key.OpenSubKey("Software", true));
                key = SwapKey(key, key.OpenSubKey("BRIVERIA", true));
                key = SwapKey(key, key.OpenSubKey("ROG Armoury", true));
                key = SwapKey(key, Registry.CurrentUser);
                key = SwapKey(key, key.OpenSubKey("Software", true));
                key = SwapKey(key, key.OpenSubKey("BRIVERIA", true));
                key = SwapKey(key, key.OpenSubKey("ROG Armoury", true));

                // A missing CheckFirmware value is created as "TRUE". Only the exact text "TRUE"
                // runs the check, so any other stored value turns it off.
                if (key.GetValue("CheckFirmware") == null)
                {
                    key.SetValue("CheckFirmware", "TRUE");
                }
                object checkFirmware = key.GetValue("CheckFirmware");
                key.Close();

                if (checkFirmware !=null && checkFirmware.ToString() == "TRUE")
                {
                    byte[] Data = SPATHAHID.Functions.GetFirmwareVer(MainPage.Define.HIDDevice);

                    // A failed open leaves Capabilities zeroed. CloseHandle is called whether or
                    // not the open succeeded.
                    IntPtr hidHandle = SPATHAHID.NativeMethods.CreateFile(MainPage.Define.MouseDevice, 0, 3, IntPtr.Zero, 3, 0xC0000000, IntPtr.Zero);
                    SPATHAHID.NativeMethods.HidCaps Capabilities = new SPATHAHID.NativeMethods.HidCaps();
                    IntPtr ptrToken = IntPtr.Zero;

                    if (hidHandle.ToInt32() != -1)
                    {
                        SPATHAHID.NativeMethods.HidD_GetPreparsedData(hidHandle, ref ptrToken);
                        SPATHAHID.NativeMethods.HidP_GetCaps(ptrToken, ref Capabilities);
                        SPATHAHID.NativeMethods.HidD_FreePreparsedData(ptrToken);
                    }
                    SPATHAHID.NativeMethods.CloseHandle(hidHandle);

                    // Any feature length other than 9 ends here, including 0 from a failed open.
                    // The message asks for the program to be run with administrator rights, and
                    // then the window closes.
                    if (Capabilities.FeatureReportByteLength != 9)
                    {
                        Window W = new ChildUI.PopMessage("請將軟體以最高管理者權限執行.\n以順利進行韌體更新.");
                        W.Owner = this;
                        W.ShowDialog();
                        Close();
                        return;
                    }
                    else
                    {
                        bool? dialogresult;
                        // The update window is offered when there is no firmware data or when
                        // Data[3] is below 30. For example, 29 offers it and 30 skips it. Only a
                        // false result closes this window; true or null carries on.
                        if (Data.Length == 0)
                        {
                            Window Gfw = new GLADIUSFirmwareUpdate.MainWindow(MainPage.Define.HIDDevice, MainPage.Define.MouseDevice);
                            Gfw.Owner = this;
                            Gfw.ShowDialog();
                            dialogresult = Gfw.DialogResult;
                            if (dialogresult == false)
                            {
                                this.Close();
                                return;
                            }
                        }
                        else
                        {
                            // A reply of one to three bytes throws here. The catch below swallows
                            // it, so the update check is skipped.
                            if (Data[3] < 30)
                            {
                                Window Gfw = new GLADIUSFirmwareUpdate.MainWindow(MainPage.Define.HIDDevice, MainPage.Define.MouseDevice);
                                Gfw.Owner = this;
                                Gfw.ShowDialog();
                                dialogresult = Gfw.DialogResult;
                                if (dialogresult == false)
                                {
                                    this.Close();
                                    return;
                                }
                            }
                        }
                    }

                }
            }
            catch
            {
            }

            // Reached only when none of the checks above closed the window.
            this.Opacity = 100;
            HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            source.AddHook(WndProc);

            // CommandDelay is set before the first device command of this window.
            MainPage.Define.CommandDelay = 15;
            MainPage.Functions.SetFeature(new byte[5] { 0x0C, 0xDE, 0x00, 0x00, 0x02 }, MainPage.Define.HIDDevice);

            rewriteusbinfo();
            LoadMouseSet(sender);

            LightBR_RADIO_Copy.PreviewMouseLeftButtonUp += LightBR_RADIO_Copy_MouseLeftButtonUp;
            MainPage.Functions.SetFeature(new byte[4] { 0x0C, 0xC4, 0x06, 0x02 }, MainPage.Define.HIDDevice);
            // Setting Buttons may run handlers that enable Save, so SaveButtonDIS is called after
            // it to leave Save disabled.
            Buttons.IsChecked = true;
            SaveButtonDIS();

        }
    }
}
