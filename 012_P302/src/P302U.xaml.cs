using ChildUI;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Media.Effects;
using Macro;
using MainPage;
using Microsoft.Win32;
using System.Threading;

namespace P302
{
    /// <summary>
    /// P302U.xaml 的互動邏輯
    /// </summary>
    public partial class P302U : UserControl
    {
        // Frees each GDI bitmap once the colour triangle has its WPF copy.
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// 製作G專案中的ProfileData陣列(EEPROM存檔時會與之做比較)
        /// </summary>
        internal static byte[] ProfileOLDData = new byte[32768];
        /// <summary>
        /// 目前Profile所使用的陣列資料
        /// </summary>
        internal static byte[] ProfileData = new byte[32768];
        /// <summary>
        /// 與Main做溝通的檔案作業控制碼
        /// </summary>
        public static string HIDDevicePath = "";
        /// <summary>
        /// 與Main做溝通的檔案作業控制碼
        /// </summary>
        public static string MouseDevicePath = "";
        /// <summary>
        /// Base lift pair for each preset surface, indexed by SURList.SelectedIndex (0–6) and read
        /// by the Low, Mid and High radios.
        /// </summary>
        private System.Collections.ArrayList[] CalSurFaceData = new System.Collections.ArrayList[ 7];
        /// <summary>
        /// 製作G專案連結的滑鼠路徑
        /// 每組滑鼠路徑都是不相同的
        /// </summary>
        private string HIDDeviceOLDPath = "";
        private string MouseDeviceOLDPath = "";
        /// <summary>
        /// 燈光連動,Daemon前景運作程式定時要執行的動作
        /// </summary>
        private System.Windows.Threading.DispatcherTimer LinkToProgram =
            new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Lowest firmware version accepted without offering the updater; compared with byte 3 of
        /// the version reply.
        /// </summary>
        private const byte FWVER = 22;
        //按鈕頁面按鈕座標
        #region Definition of Button Point
        private const byte B1 = 79;
        /// <summary>
        /// Button slots start at B1 and are five bytes apart, matching LoadKey's Data1–Data5.
        /// B1–B10 cover profile-block offsets 79–128.
        /// </summary>
        private const byte B2 = 84;
        private const byte B3 = 89;
        private const byte B4 = 94;
        private const byte B5 = 99;
        private const byte B6 = 104;
        private const byte B7 = 109;
        private const byte B8 = 114;
        private const byte B9 = 119;
        private const byte B10 = 124;
        #endregion

        /// <summary>
        /// 目前滑鼠Profile,並且所有設定資料會隨著此變數做變動,編輯G滑鼠設定也是以此變數來判定設定目標
        /// </summary>
		private byte NowProfile;
        /// <summary>
        /// 目前連結的程式
        /// 查看前景視窗為哪一支程式
        /// </summary>
        private string CurrentApp = "";
        /// <summary>
        /// 現在應用程式運作的Tab
        /// </summary>
        private string NowApp = "";
        /// <summary>
        /// 應用程式連結執行緒
        /// </summary>
        private Thread Link;
        /// <summary>
        /// P302連結至應用程式(0=Path,1=Name)
        /// </summary>
        private string[] Profile1Link = new string[2];
        /// <summary>
        /// P302連結至應用程式(0=Path,1=Name)
        /// </summary>
        private string[] Profile2Link = new string[2];
        /// <summary>
        /// P302連結至應用程式(0=Path,1=Name)
        /// </summary>
        private string[] Profile3Link = new string[2];
        private SolidColorBrush C8C8C8C = new SolidColorBrush(Color.FromRgb(140, 140, 140));
        private SolidColorBrush CFFFFFF = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        /// <summary>
        /// 按鍵設定視窗
        /// </summary>
        private Window B;
        /// <summary>
        /// Colour wheel sampled at the mouse position on ColorArea; the pointer turns around (83,
        /// 83).
        /// </summary>
        private System.Drawing.Bitmap ColorBitmap = P302.Properties.Resources.Colors;
        /// <summary>
        /// Same size as ColorSel (90 × 77), so a mouse position on the triangle maps one to one to
        /// a pixel.
        /// </summary>
        private System.Drawing.Bitmap ColorBitmap1 = new System.Drawing.Bitmap(90, 77);
        private int CC = 0;
        /// <summary>
        /// 設備路徑重新設定時為true，畫面顯示時會檢查韌體並重新讀取EEPROM內容
        /// </summary>
        private static bool setdevice = false;
        private TextBox Rename = new TextBox();
        /// <summary>
        /// True while a click on the triangle writes RT, GT and BT. RGBColor_TextChanged then
        /// neither moves the marker nor redraws the triangle from the colour just picked.
        /// </summary>
        private bool ColorSelflag = false;
        /// <summary>
        /// Builds the rename box and the colour triangle, loads the application links and selects
        /// the first tab.
        /// </summary>
        public P302U()
        {
            InitializeComponent();
            // One-second tick for LinkToProgram_Tick.
            LinkToProgram.Interval = new TimeSpan(0, 0, 0, 1);
            LinkToProgram.Tick += new EventHandler(LinkToProgram_Tick);
            CalSurFaceData[0] = new System.Collections.ArrayList();
            CalSurFaceData[0].Add(45);CalSurFaceData[0].Add(28);
            CalSurFaceData[1] = new System.Collections.ArrayList();
            CalSurFaceData[1].Add(29);CalSurFaceData[1].Add(22);
            // Entries 2–6 are the same list object as entry 0, not copies; changing one changes
            // all six.
            CalSurFaceData[2] = CalSurFaceData[0];
            CalSurFaceData[3] = CalSurFaceData[0];
            CalSurFaceData[4] = CalSurFaceData[0];
            CalSurFaceData[5] = CalSurFaceData[0];
            CalSurFaceData[6] = CalSurFaceData[0];
            
            Rename.Style = (Style)FindResource("PListTextBox");
            // 180 / 2 and 75 / 2 are integer divisions, giving 90 by 37.
            Rename.Width = 180 / 2;
            Rename.Height = 75 / 2;
            Rename.Visibility = Visibility.Hidden;
            Rename.Background = null;
            Rename.Foreground = Brushes.White;
            Rename.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Rename.Padding = new Thickness(15, 0, 0, 0);
            Rename.FontSize = 11.5;
            Rename.FontFamily = new FontFamily("Arial");
            Rename.SelectionBrush = Brushes.Red;
            Rename.CaretBrush = Brushes.White;
            Rename.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Rename.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            Rename.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            Rename.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
            Rename.IsEnabledChanged += new DependencyPropertyChangedEventHandler(TextBox_IsEnabledChanged);
            // The box starts disabled. Enabling it on a double-click fires IsEnabledChanged, which
            // focuses it, and losing focus commits the name.
            Rename.IsEnabled = false;
            // Ten characters are at most 20 UTF-16 bytes, within the 46 bytes LoadProfileName
            // reads.
            Rename.MaxLength = 10;
            Rename.IsTabStop = false;
            Main.Children.Add(Rename);
            #region 色彩三角形
            // The triangle starts on pure red, matching the initial RT, GT and BT text.
            int R = 255, G = 0, B = 0;
            double R1 = 255, R2 = 255, G2 = 255;
            // Row i is drawn at y = 76 − i, so i = 0 is the bottom row. Each row runs from a grey
            // of 255 × (76 − i) / 76 on the right toward the hue scaled by (77 − i) / 77 on the
            // left. Example: bottom row, red, j = 45 gives G = 255 − 255 / 90 × 45 = 127.5, stored
            // as 127.
            for(int i = 0; i < ColorSel.Height; i++)
            {
                R1 = R2 = G2 = 255;
                R1 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                R2 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                G2 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                
                for (int j = 0; j < ColorSel.Width; j++)
                {
                    // Rows shift right by one pixel every three rows. i / 3.0 is never exactly a
                    // half, so the rounding mode changes nothing.
                    double Jump = i / 3.0;
                    Jump = System.Math.Round(Jump, MidpointRounding.ToEven);
                    double Now = ColorSel.Width - 1 - j + Jump;
                    // Positions past the right edge are clamped to x = 89 and overwrite each other
                    // there. Pixels left of Jump are never set and stay transparent, so the top
                    // row (Jump 25) starts at x = 25.
                    if (Now >= ColorSel.Width - 1) Now = ColorSel.Width - 1;
                    ColorBitmap1.SetPixel((int)Now, (int)(ColorSel.Height - 1 - i),
                        System.Drawing.Color.FromArgb(255,
                                (int)(R1 - (R1 - R * (ColorSel.Height - i) / ColorSel.Height) / 90 * j),
                                (int)(R2 - (R2 - G * (ColorSel.Height - i) / ColorSel.Height) / 90 * j),
                                (int)(G2 - (G2 - B * (ColorSel.Height - i) / ColorSel.Height) / 90 * j)));
                }
            }
            #endregion
            #region 連結程式載入
            // Registry slots are numbered 0–2 for Profile1–Profile3. A link shows its P button
            // only when its ON value is exactly "TRUE".
            if (GetRegSetting("Profile0LinkON") == "TRUE")
            {
                EEPROM.EEPROMAddress.Profile1Link[1] = GetRegSetting("Profile0LinkName");
                EEPROM.EEPROMAddress.Profile1Link[0] = GetRegSetting("Profile0LinkPath");
                P1.IsEnabled = true;
                P1.Visibility = Visibility.Visible;
            }
            if (GetRegSetting("Profile1LinkON") == "TRUE")
            {
                EEPROM.EEPROMAddress.Profile2Link[1] = GetRegSetting("Profile1LinkName");
                EEPROM.EEPROMAddress.Profile2Link[0] = GetRegSetting("Profile1LinkPath");
                P2.IsEnabled = true;
                P2.Visibility = Visibility.Visible;
            }
            if (GetRegSetting("Profile2LinkON") == "TRUE")
            {
                EEPROM.EEPROMAddress.Profile3Link[1] = GetRegSetting("Profile2LinkName");
                EEPROM.EEPROMAddress.Profile3Link[0] = GetRegSetting("Profile2LinkPath");
                P3.IsEnabled = true;
                P3.Visibility = Visibility.Visible;
            }
            #endregion
            ImageBrush BGR = new ImageBrush();
            // The GDI bitmap becomes a WPF image for the triangle brush; the same conversion
            // follows every redraw.
            IntPtr hBitmap = ColorBitmap1.GetHbitmap();
            BGR.ImageSource = (ImageSource)System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
                IntPtr.Zero, System.Windows.Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBitmap);
            ColorSel.Fill = BGR;
            BGR = null;
            RT.Text = R.ToString();
            GT.Text = G.ToString();
            BT.Text = B.ToString();
            Buttons.IsChecked = true;
            Button_Top.IsChecked = true;
            // Value and text handlers are attached last, so start-up values neither write
            // ProfileData nor enable Write.
            RT.TextChanged += new TextChangedEventHandler(RGBColor_TextChanged);
            GT.TextChanged += new TextChangedEventHandler(RGBColor_TextChanged);
            BT.TextChanged += new TextChangedEventHandler(RGBColor_TextChanged);
            DPI1Slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_ValueChanged);
            DPI2Slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_ValueChanged);
            ASlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_ValueChanged);
            DSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_ValueChanged);
            BSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_ValueChanged);
            PSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_ValueChanged);
        }
        /// <summary>
        /// 連結執行緒功能(查看目前視窗狀態並執行設定檔切換的功能)
        /// </summary>
        private void LinkFunction()
        {
            // Runs on a worker thread. It reads the foreground process and may change NowProfile
            // and CurrentApp, but never touches controls. Any SystemException, such as the process
            // exiting before GetProcessById, ends the check quietly.
            try
            {
                uint ProcessId;
                MainPage.NativeMethods.GetWindowThreadProcessId(MainPage.NativeMethods.GetForegroundWindow(), out ProcessId);
                System.Diagnostics.Process MyProcess = System.Diagnostics.Process.GetProcessById((int)ProcessId);
                // ProcessName has no ".exe" and is compared exactly with the stored link names.
                NowApp = MyProcess.ProcessName;
                if (MyProcess != null && HIDDevicePath != "")
                {
                    //目前運作程式與登錄檔中連結設定的比較結果(0=Name,1=ON,2=Profile)
                    string[] LinkProfile = GetLinkProfileData("EVOLVE", NowApp);
                    //確定目前App有存在於此登錄檔中
                    if (LinkProfile[1] == "TRUE")
                    {
                        // CurrentApp holds the last linked app that caused a switch. A profile
                        // picked by hand is therefore not overridden every second while that app
                        // stays in front.
                        if (CurrentApp != NowApp) //如果目前Link之程式與登錄檔中記錄之程式不同時才做切換動作，反之亦然
                        {
                            // Registry slots 0–2 map to profiles 1–3.
                            switch (Convert.ToByte(LinkProfile[2]))
                            {
                                case 0:
                                    NowProfile = 1;
                                    break;
                                case 1:
                                    NowProfile = 2;
                                    break;
                                case 2:
                                    NowProfile = 3;
                                    break;
                            }
                            CurrentApp = NowApp;
                        }
                    }
                    else
                    {
                        // With no matching slot LinkProfile[0] is "". Leaving for an unlinked app
                        // and coming back to the linked one therefore switches again.
                        CurrentApp = LinkProfile[0];
                    }
                }
            }
            catch (SystemException) { }
        }
        /// <summary>
        /// 讀取登錄檔連結應用程式資訊
        /// </summary>
        private string[] GetLinkProfileData(string ModelName, string AppName)
        {
            // Each key of the path under HKCU\Software is created if missing, then the model key
            // is reopened read-only for the lookups below.
            RegistryKey SubKey = Registry.CurrentUser;
            SubKey = SubKey.OpenSubKey("Software", true);
            SubKey = SubKey.CreateSubKey("BRIVERIA");
            SubKey = Registry.CurrentUser;
            SubKey = SubKey.OpenSubKey("Software", true);
            SubKey = SubKey.OpenSubKey("BRIVERIA", true);
            SubKey = SubKey.CreateSubKey("ROG Armoury");
            SubKey = Registry.CurrentUser;
            SubKey = SubKey.OpenSubKey("Software", true);
            SubKey = SubKey.OpenSubKey("BRIVERIA", true);
            SubKey = SubKey.OpenSubKey("ROG Armoury", true);
            SubKey = SubKey.CreateSubKey(ModelName);
            SubKey = Registry.CurrentUser;
            SubKey = SubKey.OpenSubKey("Software", true);
            SubKey = SubKey.OpenSubKey("BRIVERIA", true);
            SubKey = SubKey.OpenSubKey("ROG Armoury", true);
            SubKey = SubKey.OpenSubKey(ModelName);

            // Result: [0] link name, [1] "TRUE" when linking is on, [2] slot 0–2. The first slot
            // whose name equals AppName is returned; otherwise all three are empty.
            string[] Temp = new string[] { "", "", "" };
            try
            {
                // A missing value makes ToString throw NullReferenceException, so the catch resets
                // that slot.
                Temp[0] = SubKey.GetValue("Profile0LinkName").ToString();
                Temp[1] = SubKey.GetValue("Profile0LinkON").ToString();
                Temp[2] = "0";
                if (Temp[0] == AppName)
                    return Temp;
                else
                    Temp = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                // The reset goes through SetRegSetting, which always writes the fixed model key,
                // not ModelName.
                SetRegSetting("Profile0LinkName", "");
                SetRegSetting("Profile0LinkON", "FALSE");
            }
            try
            {
                Temp[0] = SubKey.GetValue("Profile1LinkName").ToString();
                Temp[1] = SubKey.GetValue("Profile1LinkON").ToString();
                Temp[2] = "1";
                if (Temp[0] == AppName)
                    return Temp;
                else
                    Temp = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                SetRegSetting("Profile1LinkName", "");
                SetRegSetting("Profile1LinkON", "FALSE");
            }
            try
            {
                Temp[0] = SubKey.GetValue("Profile2LinkName").ToString();
                Temp[1] = SubKey.GetValue("Profile2LinkON").ToString();
                Temp[2] = "2";
                if (Temp[0] == AppName)
                    return Temp;
                else
                    Temp = new string[] { "", "", "" };

            }
            catch (SystemException)
            {
                SetRegSetting("Profile2LinkName", "");
                SetRegSetting("Profile2LinkON", "FALSE");
            }
            return Temp;
        }
        /// <summary>
        /// 顯示UI隱藏封鎖板
        /// </summary>
        #region public void MaskUI()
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
        #endregion

        /// <summary>
        /// Runs every second while the page is visible. It polls the lighting state on every other
        /// tick, checks the radio for NowProfile and restarts the LinkFunction thread.
        /// </summary>
        private void LinkToProgram_Tick(object sender, EventArgs e)
        {
            // Even ticks only, so the lighting state is polled every two seconds.
            if (CC % 2 == 0)
            {
                int FailCC = 0;
                // Up to 200 request and read pairs until the reply starts with 0xB0. After 200
                // tries the last reply is used as it is.
                byte[] RecData = new byte[2053];
                do
                {
                    FailCC++;
                    MainPage.Functions.SetFeature(new byte[5] { 0x0C, 0xC4, 0x06, 0x02, 0x02 }, HIDDevicePath);
                    RecData = MainPage.Functions.GetFeature(0x0C, HIDDevicePath, 2053);
                }
                while (FailCC != 200 && RecData[0] != 0xB0);
                // A reply byte 2 of 1 shows the lighting mask over the page.
                if(RecData[2] == 1) Lightmask.Visibility = Visibility.Visible;
                else Lightmask.Visibility = Visibility.Hidden;
            }
            CC++;
            // 10000 and 0 are both even, so at the wrap the poll runs on two ticks in a row.
            if (CC > 10000)CC = 0;
            try
            {
                // LinkFunction changes NowProfile on a worker thread; the radio is checked here on
                // the UI thread. That runs ProfileRadio when the profile really changes.
                // NowProfile 0, before the first read, matches no case.
                switch (NowProfile-1)
                {
                    case 0: Profile1.IsChecked = true;
                        break;
                    case 1: Profile2.IsChecked = true;
                        break;
                    case 2: Profile3.IsChecked = true;
                        break;
                }
                // LinkFunction makes one check and returns. A new thread is started once the
                // previous one is no longer in the Running state.
                if (Link == null)
                {
                    Link = new Thread(LinkFunction);
                    Link.Start();
                }
                else if (Link.ThreadState != ThreadState.Running)
                {
                    Link = new Thread(LinkFunction);
                    Link.Start();
                }
            }
            catch (Exception) { }
        }

        #region Registry Function

        /// <summary>
        /// 讀寫登錄檔
        /// Key (項目)
        /// </summary>
        private bool SetRegSetting(string Key, string Value)
        {
            // Returns false instead of throwing when the key cannot be created or written.
            try
            {
                Registry.CurrentUser.OpenSubKey("Software", true).CreateSubKey("BRIVERIA");
                Registry.CurrentUser.OpenSubKey("Software", true)
                    .OpenSubKey("BRIVERIA", true).CreateSubKey("ROG Armoury");
                Registry.CurrentUser.OpenSubKey("Software", true)
                    .OpenSubKey("BRIVERIA", true).OpenSubKey("ROG Armoury", true).CreateSubKey("EVOLVE");
                Registry.CurrentUser.OpenSubKey("Software", true)
                    .OpenSubKey("BRIVERIA", true).OpenSubKey("ROG Armoury", true)
                    .OpenSubKey("EVOLVE", true).SetValue(Key, Value);
            }
            catch (SystemException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 讀寫登錄檔
        /// </summary>
        private string GetRegSetting(string Key)
        {
            // A missing key or value returns "". The key path is created on every call.
            string Value = "";
            try
            {
                Registry.CurrentUser.OpenSubKey("Software", true).CreateSubKey("BRIVERIA");
                Registry.CurrentUser.OpenSubKey("Software", true)
                    .OpenSubKey("BRIVERIA", true).CreateSubKey("ROG Armoury");
                Registry.CurrentUser.OpenSubKey("Software", true)
                    .OpenSubKey("BRIVERIA", true).OpenSubKey("ROG Armoury", true).CreateSubKey("EVOLVE");
                Value = Registry.CurrentUser.OpenSubKey("Software", true)
                    .OpenSubKey("BRIVERIA", true).OpenSubKey("ROG Armoury", true)
                    .OpenSubKey("EVOLVE", true).GetValue(Key).ToString();
            }
            catch (SystemException)
            {
                return "";
            }
            return Value;
        }


        #endregion

        #region Button Page Function Control

        /// <summary>
        /// 若其他按鍵皆未設為左鍵，則彈出訊息視窗並阻止修改此按鍵
        /// </summary>
        private bool CheckLeftButton(string function, string Name)
        {
            // A slot counts as left click when its first two bytes are both 0x01. The method
            // returns false as soon as such a slot is found. True means the popup was shown, and
            // the caller must not open the editor. Each check is skipped when Name is the control
            // listed with that slot, the same pairs as Button_Click; a *SB* control counts as its
            // *B* twin.
            Name = Name.Replace("SB", "B");
            if (ProfileData[B1 + NowProfile * 256] == 0x01 && ProfileData[B1 + 1 + NowProfile * 256] == 0x01 && Name != "TopB1")
                return false;
            if (ProfileData[B2 + NowProfile * 256] == 0x01 && ProfileData[B2 + 1 + NowProfile * 256] == 0x01 && Name != "TopB2")
                return false;
            if (ProfileData[B3 + NowProfile * 256] == 0x01 && ProfileData[B3 + 1 + NowProfile * 256] == 0x01 && Name != "TopB3")
                return false;
            if (ProfileData[B4 + NowProfile * 256] == 0x01 && ProfileData[B4 + 1 + NowProfile * 256] == 0x01 && Name != "SideB2")
                return false;
            if (ProfileData[B5 + NowProfile * 256] == 0x01 && ProfileData[B5 + 1 + NowProfile * 256] == 0x01 && Name != "SideB3")
                return false;
            if (ProfileData[B6 + NowProfile * 256] == 0x01 && ProfileData[B6 + 1 + NowProfile * 256] == 0x01 && Name != "TopB6")
                return false;
            if (ProfileData[B7 + NowProfile * 256] == 0x01 && ProfileData[B7 + 1 + NowProfile * 256] == 0x01 && Name != "SideB1")
                return false;
            if (ProfileData[B8 + NowProfile * 256] == 0x01 && ProfileData[B8 + 1 + NowProfile * 256] == 0x01 && Name != "SideB4")
                return false;
            if (ProfileData[B9 + NowProfile * 256] == 0x01 && ProfileData[B9 + 1 + NowProfile * 256] == 0x01 && Name != "TopB5")
                return false;
            if (ProfileData[B10 + NowProfile * 256] == 0x01 && ProfileData[B10 + 1 + NowProfile * 256] == 0x01 && Name != "TopB4")
                return false;
            PopMessage pop = new PopMessage(Lan.Language.Text553);
            Window TopWindow = new Window();
            object obj = this.Parent;
            // Climbs Grid and Canvas parents up to the hosting Window, which becomes the popup's
            // owner. Setting i to 999 ends the loop once it is found.
            for (int i = 0; i < 999; i++)
            {
                if (obj is Window)
                {
                    i = 999;
                    TopWindow = (Window)obj;
                }
                else if (obj is Grid)
                {
                    obj = ((Grid)obj).Parent;
                }
                else if (obj is Canvas)
                {
                    obj = ((Canvas)obj).Parent;
                }
            }
            pop.Owner = TopWindow;
            pop.ShowDialog();
            return true;
        }

        #endregion

        /// <summary>
        /// 存放設定
        /// </summary>
        private void writedata()
        {
            // Sends every byte of ProfileData that differs from ProfileOLDData as one feature
            // report, with the address split into low and high bytes. Example: address 281 (0x119)
            // goes as 0x19, 0x01.
            byte[] cmd = new byte[9];
            for (int c = 0; c < ProfileData.Length; c++)
            {
               if (ProfileData[c] != ProfileOLDData[c])
                {
                    cmd[0] = 0x0C;
                    cmd[1] = 0xDE;
                    cmd[2] = (byte)(c % 256);
                    cmd[3] = (byte)(c / 256);
                    cmd[4] = ProfileData[c];
                    cmd[5] = 0x00;
                    // The baseline is updated before the send, and the send's result is not
                    // checked, so each change is sent once.
                    ProfileOLDData[c] = ProfileData[c];
                    Functions.HIDSetFeature(
                        cmd, HIDDevicePath, HIDDevicePath, 9, 12, 0, 15);
                }
            }
            // Sent once after the loop, even when no byte changed.
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0, 0, 0 }, HIDDevicePath);
        }
        #region 控制項事件

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button BTN = (Button)sender;
            if (BTN.Name == "Write")
            {                
                // Stopping and starting the timer also restarts its one-second interval, so the
                // next tick comes a full second after the write.
                LinkToProgram.Stop();
                writedata();
                BTN.IsEnabled = false;
                LinkToProgram.Start();
            }
            else if (BTN.Name == "Default")
            {
                if (Buttons.IsChecked.Value)
                {
                    // Default restores only the visible tab's range for the current profile from
                    // the embedded image. Buttons use offsets 79–128, performance 0–9 plus 24,
                    // lighting 25–48 and calibration 10–14. Nothing reaches the device until
                    // Write.
                    for (int i = NowProfile * 256 + B1; i < NowProfile * 256 + B1 + 50; i++)
                    {
                        ProfileData[i] = P302.Properties.Resources.EEPROM[i];
                    }
                }
                else if (Performace.IsChecked.Value)
                {
                    for (int i = NowProfile * 256; i < NowProfile * 256 + 10; i++)
                    {
                        ProfileData[i] = P302.Properties.Resources.EEPROM[i];
                    }
                    ProfileData[NowProfile * 256 + 24] = P302.Properties.Resources.EEPROM[NowProfile * 256 + 24];
                }
                else if (Lighting.IsChecked.Value)
                {
                    for (int i = NowProfile * 256 + 25; i < NowProfile * 256 + 25 + 24; i++)
                    {
                        ProfileData[i] = P302.Properties.Resources.EEPROM[i];
                    }
                }
                else if (CALIBRATION.IsChecked.Value)
                {
                    for (int i = NowProfile * 256 + 10; i < NowProfile * 256 + 10 + 5; i++)
                    {
                        ProfileData[i] = P302.Properties.Resources.EEPROM[i];
                    }
                }
                // All pages are reloaded from ProfileData, whichever tab was restored.
                LoadProfileName();
                LoadButtonPage();
                LoadPerformancePage();
                LoadLightPage();
                LoadCalPage();
                Write.IsEnabled = true;
            }
            else if (BTN.Name == "TopB1" || BTN.Name == "TopB2" || BTN.Name == "TopB3" ||
                BTN.Name == "TopB4" || BTN.Name == "TopB5" || BTN.Name == "TopB6" ||
                BTN.Name == "SideB1" || BTN.Name == "SideB2" || BTN.Name == "SideB3" || BTN.Name == "SideB4" || BTN.Name == "SideB5" || BTN.Name == "SideB6"
                || BTN.Name == "TopSB1" || BTN.Name == "TopSB2" || BTN.Name == "TopSB3" || BTN.Name == "TopSB4" || BTN.Name == "TopSB5" || BTN.Name == "TopSB6"
                || BTN.Name == "SideSB1" || BTN.Name == "SideSB2" || BTN.Name == "SideSB3" || BTN.Name == "SideSB4")
            {
                //若回傳 true，表示沒有其他左鍵，不可修改此按鍵
                if (CheckLeftButton(Convert.ToString(BTN.Content), BTN.Name)) return;
                byte Number = 0;
                string func = "";
                byte DeviceID = 0;
                // Number and slot must match LoadButtonPage for the same control, e.g. TopB4 is
                // Num 9 on slot B10 and TopB5 is Num 8 on B9. Top and side variants of one button
                // share a slot.
                if (BTN.Name == "TopB1" || BTN.Name == "TopSB1") { Number = 0; func = TopB1.Content.ToString(); DeviceID = ProfileData[B1 + 256 * NowProfile]; }
                else if (BTN.Name == "TopB2" || BTN.Name == "TopSB2") { Number = 1; func = TopB2.Content.ToString(); DeviceID = ProfileData[B2 + 256 * NowProfile]; }
                else if (BTN.Name == "TopB3" || BTN.Name == "TopSB3") { Number = 2; func = TopB3.Content.ToString(); DeviceID = ProfileData[B3 + 256 * NowProfile]; }
                else if (BTN.Name == "TopB4" || BTN.Name == "TopSB4") { Number = 9; func = TopB4.Content.ToString(); DeviceID = ProfileData[B10 + 256 * NowProfile]; }
                else if (BTN.Name == "TopB5" || BTN.Name == "TopSB5") { Number = 8; func = TopB5.Content.ToString(); DeviceID = ProfileData[B9 + 256 * NowProfile]; }
                else if (BTN.Name == "TopB6" || BTN.Name == "TopSB6") { Number = 5; func = TopB6.Content.ToString(); DeviceID = ProfileData[B6 + 256 * NowProfile]; }
                else if (BTN.Name == "SideB1" || BTN.Name == "SideSB1") { Number = 6; func = SideB1.Content.ToString(); DeviceID = ProfileData[B7 + 256 * NowProfile]; }
                else if (BTN.Name == "SideB2" || BTN.Name == "SideSB2") { Number = 3; func = SideB2.Content.ToString(); DeviceID = ProfileData[B4 + 256 * NowProfile]; }
                else if (BTN.Name == "SideB3" || BTN.Name == "SideSB3") { Number = 4; func = SideB3.Content.ToString(); DeviceID = ProfileData[B5 + 256 * NowProfile]; }
                else if (BTN.Name == "SideB4" || BTN.Name == "SideSB4") { Number = 7; func = SideB4.Content.ToString(); DeviceID = ProfileData[B8 + 256 * NowProfile]; }
                Window TopWindow = new Window();
                object obj = this.Parent;
                for (int i = 0; i < 999; i++)
                {
                    if (obj is Window)
                    {
                        i = 999;
                        TopWindow = (Window)obj;
                    }
                    else if (obj is Grid)
                    {
                        obj = ((Grid)obj).Parent;
                    }
                    else if (obj is Canvas)
                    {
                        obj = ((Canvas)obj).Parent;
                    }
                }
                // The dialog gets the centre of the hosting window, the profile, the slot Number,
                // the current label and the slot's first byte.
                B = new ButtonAssigment(TopWindow.Left + TopWindow.Width / 2, TopWindow.Top +
                    TopWindow.Height / 2, this.NowProfile, Number, func, DeviceID);
                B.Owner = TopWindow;
                B.ShowDialog();
                if (B.DialogResult.Value)
                {
                    Write.IsEnabled = true;
                }
                B.Owner = null;
                B = null;
                // The labels are rebuilt from ProfileData whether or not the dialog was accepted.
                // Only an accepted dialog enables Write.
                LoadButtonPage();
            }
            else if (BTN.Name == "P1")
            {
                // Slot 0 belongs to P1, slot 1 to P2 and slot 2 to P3.
                Profile1Link[1] = GetRegSetting("Profile0LinkName");
                Profile1Link[0] = GetRegSetting("Profile0LinkPath");
                Window P302 = new P302Link(Profile1Link[0], Profile1.Content.ToString(), 0);
                Window TopWindow = new Window();
                object obj = this.Parent;
                for (int i = 0; i < 999; i++)
                {
                    if (obj is Window)
                    {
                        i = 999;
                        TopWindow = (Window)obj;
                    }
                    else if (obj is Grid)
                    {
                        obj = ((Grid)obj).Parent;
                    }
                    else if (obj is Canvas)
                    {
                        obj = ((Canvas)obj).Parent;
                    }
                }
                P302.Owner = TopWindow;
                P302.ShowDialog();
                if (P302.DialogResult.Value)
                {
                    // P302Link has stored the chosen path and process name in the shared array.
                    this.Profile1Link = EEPROM.EEPROMAddress.Profile1Link;
                    SetRegSetting("Profile" + 0 + "LinkON", "TRUE");
                    SetRegSetting("Profile" + 0 + "LinkName", Profile1Link[1]);
                    SetRegSetting("Profile" + 0 + "LinkPath", Profile1Link[0]);
                }
            }
            else if (BTN.Name == "P2")
            {
                Profile2Link[1] = GetRegSetting("Profile1LinkName");
                Profile2Link[0] = GetRegSetting("Profile1LinkPath");
                Window P302 = new P302Link(Profile2Link[0], Profile2.Content.ToString(), 1);
                Window TopWindow = new Window();
                object obj = this.Parent;
                for (int i = 0; i < 999; i++)
                {
                    if (obj is Window)
                    {
                        i = 999;
                        TopWindow = (Window)obj;
                    }
                    else if (obj is Grid)
                    {
                        obj = ((Grid)obj).Parent;
                    }
                    else if (obj is Canvas)
                    {
                        obj = ((Canvas)obj).Parent;
                    }
                }
                P302.Owner = TopWindow;
                P302.ShowDialog();
                if (P302.DialogResult.Value)
                {
                    this.Profile2Link = EEPROM.EEPROMAddress.Profile2Link;
                    SetRegSetting("Profile" + 1 + "LinkON", "TRUE");
                    SetRegSetting("Profile" + 1 + "LinkName", Profile2Link[1]);
                    SetRegSetting("Profile" + 1 + "LinkPath", Profile2Link[0]);
                }
            }
            else if (BTN.Name == "P3")
            {
                Profile3Link[1] = GetRegSetting("Profile2LinkName");
                Profile3Link[0] = GetRegSetting("Profile2LinkPath");
                Window P302 = new P302Link(Profile3Link[0], Profile3.Content.ToString(), 2);
                Window TopWindow = new Window();
                object obj = this.Parent;
                for (int i = 0; i < 999; i++)
                {
                    if (obj is Window)
                    {
                        i = 999;
                        TopWindow = (Window)obj;
                    }
                    else if (obj is Grid)
                    {
                        obj = ((Grid)obj).Parent;
                    }
                    else if (obj is Canvas)
                    {
                        obj = ((Canvas)obj).Parent;
                    }
                }
                P302.Owner = TopWindow;
                P302.ShowDialog();
                if (P302.DialogResult.Value)
                {
                    this.Profile3Link = EEPROM.EEPROMAddress.Profile3Link;
                    SetRegSetting("Profile" + 2 + "LinkON", "TRUE");
                    SetRegSetting("Profile" + 2 + "LinkName", Profile3Link[1]);
                    SetRegSetting("Profile" + 2 + "LinkPath", Profile3Link[0]);
                }
            }
        }

        private void Write_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Tab_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton BTN = (RadioButton)sender;
            ButtonsGrid.Visibility = Visibility.Hidden;
            PerformanceGrid.Visibility = Visibility.Hidden;
            LightingGrid.Visibility = Visibility.Hidden;
            CalibrationGrid.Visibility = Visibility.Hidden;
            if (BTN.Name == "Buttons")
            {
                ButtonsGrid.Visibility = Visibility.Visible;
            }
            else if (BTN.Name == "Performace")
            {
                PerformanceGrid.Visibility = Visibility.Visible;
            }
            else if (BTN.Name == "Lighting")
            {
                LightingGrid.Visibility = Visibility.Visible;
            }
            else if (BTN.Name == "CALIBRATION")
            {
                CalibrationGrid.Visibility = Visibility.Visible;
            }
        }

        private void ButtonInside_Radio(object sender, RoutedEventArgs e)
        {
            RadioButton Btn = (RadioButton)sender;
            ButtonsTop.Visibility = Visibility.Hidden;
            ButtonsLeft.Visibility = Visibility.Hidden;
            ButtonsRight.Visibility = Visibility.Hidden;
            if (Btn.Name == "Button_Top")
            {
                ButtonsTop.Visibility = Visibility.Visible;
            }
            else if (Btn.Name == "Button_Side")
            {
                ButtonsLeft.Visibility = Visibility.Visible;
            }
            else if (Btn.Name == "Button_Side2")
            {
                ButtonsRight.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// 如果選擇設定檔根據設定檔讀取目前滑鼠設定
        /// </summary>
        private void ProfileRadio(object sender, RoutedEventArgs e)
        {
            RadioButton BTN = (RadioButton)sender;
            // Switching profile copies the last read or written device image over ProfileData.
            // Every unwritten edit, in any profile, is dropped.
            for (int i = 0; i < ProfileData.Length; i++)
            {
                ProfileData[i] = ProfileOLDData[i];
            }
            if (BTN.Name == "Profile1")
            {
                // Absolute byte 25 lies in block 0, outside every profile block. It holds the
                // active profile as 0x30 + index, and ReadData reads its low nibble back the same
                // way.
                ProfileData[25] = 0x30;
                NowProfile = 1;
                MainPage.LabelSet.BackGround(mouse, new Uri(@"pack://application:,,,/P302;component/Resources/P302/p2.png", UriKind.Absolute), null);
            }
            else if (BTN.Name == "Profile2")
            {
                ProfileData[25] = 0x31;
                NowProfile = 2;
                MainPage.LabelSet.BackGround(mouse, new Uri(@"pack://application:,,,/P302;component/Resources/P302/p1.png", UriKind.Absolute), null);
            }
            else if (BTN.Name == "Profile3")
            {
                ProfileData[25] = 0x32;
                NowProfile = 3;
                MainPage.LabelSet.BackGround(mouse, new Uri(@"pack://application:,,,/P302;component/Resources/P302/p3.png", UriKind.Absolute), null);
            }

            // This report has the same layout writedata uses: address low byte 0x19, high byte
            // 0x00, then the value. It is sent at once, so the device changes profile without
            // waiting for Write.
            Functions.SetFeature(new byte[6] { 0x0c, 0xDE, 0x19, 0x00, ProfileData[25], 0x00 }, HIDDevicePath);
            Functions.DelayTime(50);
            Functions.SetFeature(new byte[6] { 0x0c, 0xC4, 0x00, 0x00, 0x00, 0x00 }, HIDDevicePath);
            // Profile names are not reloaded here; LoadProfileName reads all three at once.
            LoadButtonPage();
            LoadPerformancePage();
            LoadLightPage();
            LoadCalPage();
        }

        /// <summary>
        /// 自動對齊數值(1為一個間格)
        /// 當臨界點來到整數時變動時間隔，例如從10.3往上碰撞11，會變成11，反之,碰撞到10.7，會強制跳到10
        /// </summary>
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider S = (Slider)sender;
            // Every assignment to S.Value re-enters this handler, so the writes below also run in
            // the nested calls. The outer call finishes last, with the final whole value.
            S.Value = (int)S.Value;
            if (e.OldValue > e.NewValue)
            {
                S.Value = Math.Floor(e.NewValue);
            }
            else if (e.OldValue < e.NewValue)
            {
                S.Value = Math.Ceiling(e.NewValue);
            }
            if (S.Name == "ASlider")
            {
                // The byte becomes an 8-character bit string so its nibbles can be cut with
                // Substring. Convert.ToString drops leading zeros, hence the padding.
                string sTemp2 = Convert.ToString(ProfileData[256 * NowProfile + 24], 2);
                string sTemp = "0000";
                if (sTemp2.Length < 8)
                {
                    int n = 0;
                    while (sTemp2.Length < 8)
                    {
                        sTemp2 = "0" + sTemp2;
                        n++;
                    }
                }
                // Slider values run 0–9, so a nibble only takes 0x0–0x9; LoadPerformancePage
                // treats a nibble above 9 as 0.
                switch ((int)S.Value)
                {
                    case 0: sTemp = "0000";
                        MainPage.LabelSet.BackGround(DEC,new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_0.png", UriKind.Absolute), null);
                        break;
                    case 1: sTemp = "0001";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_1.png", UriKind.Absolute), null);
                        break;
                    case 2: sTemp = "0010";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_2.png", UriKind.Absolute), null);
                        break;
                    case 3: sTemp = "0011";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_3.png", UriKind.Absolute), null);
                        break;
                    case 4: sTemp = "0100";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_4.png", UriKind.Absolute), null);
                        break;
                    case 5: sTemp = "0101";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_5.png", UriKind.Absolute), null);
                        break;
                    case 6: sTemp = "0110";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_6.png", UriKind.Absolute), null);
                        break;
                    case 7: sTemp = "0111";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_7.png", UriKind.Absolute), null);
                        break;
                    case 8: sTemp = "1000";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_8.png", UriKind.Absolute), null);
                        break;
                    case 9: sTemp = "1001";
                        MainPage.LabelSet.BackGround(DEC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/dec_9.png", UriKind.Absolute), null);
                        break;
                }
                // ASlider owns the high nibble of offset 24 and DSlider the low nibble; the other
                // nibble is kept. Example: 0x35 with ASlider at 7 becomes "0111" + "0101" = 0x75.
                ProfileData[256 * NowProfile + 24] = Convert.ToByte(sTemp + sTemp2.Substring(4, 4), 2);
            }
            else if (S.Name == "DSlider")
            {
                string sTemp2 = Convert.ToString(ProfileData[256 * NowProfile + 24], 2);
                string sTemp = "0000";
                if (sTemp2.Length < 8)
                {
                    int n = 0;
                    while (sTemp2.Length < 8)
                    {
                        sTemp2 = "0" + sTemp2;
                        n++;
                    }
                }
                switch ((int)S.Value)
                {
                    case 0: sTemp = "0000";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_0.png", UriKind.Absolute), null);
                        break;
                    case 1: sTemp = "0001";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_1.png", UriKind.Absolute), null);
                        break;
                    case 2: sTemp = "0010";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_2.png", UriKind.Absolute), null);
                        break;
                    case 3: sTemp = "0011";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_3.png", UriKind.Absolute), null);
                        break;
                    case 4: sTemp = "0100";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_4.png", UriKind.Absolute), null);
                        break;
                    case 5: sTemp = "0101";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_5.png", UriKind.Absolute), null);
                        break;
                    case 6: sTemp = "0110";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_6.png", UriKind.Absolute), null);
                        break;
                    case 7: sTemp = "0111";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_7.png", UriKind.Absolute), null);
                        break;
                    case 8: sTemp = "1000";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_8.png", UriKind.Absolute), null);
                        break;
                    case 9: sTemp = "1001";
                        MainPage.LabelSet.BackGround(ACC, new Uri(@"pack://application:,,,/P302;component/Resources/P302/acc_9.png", UriKind.Absolute), null);
                        break;
                }
                ProfileData[256 * NowProfile + 24] = Convert.ToByte(sTemp2.Substring(0, 4) + sTemp, 2);
            }
            else if (S.Name == "BSlider")
            {
                // Slider 1–8 is stored as 4–32. LoadPerformancePage maps each run of four back, so
                // 20 (0x14) returns as 5. A byte above 32 leaves the slider where it was.
                ProfileData[256 * NowProfile + 3] = (byte)(S.Value * 4);
            }
            else if (S.Name == "PSlider")
            {
                // Offset 0 gets a one-hot low nibble (8, 4, 2, 1 for slider 0–3) under a high
                // nibble of 1. LoadPerformancePage reads only the low nibble back.
                switch ((int)S.Value)
                {
                    case 0: ProfileData[256 * NowProfile] = 0x18;
                        MainPage.LabelSet.BackGround(POLL, new Uri(@"pack://application:,,,/P302;component/Resources/P302/graphic_125.png", UriKind.Absolute), null);
                        break;
                    case 1: ProfileData[256 * NowProfile] = 0x14;
                        MainPage.LabelSet.BackGround(POLL, new Uri(@"pack://application:,,,/P302;component/Resources/P302/graphic_250.png", UriKind.Absolute), null);
                        break;
                    case 2: ProfileData[256 * NowProfile] = 0x12;
                        MainPage.LabelSet.BackGround(POLL, new Uri(@"pack://application:,,,/P302;component/Resources/P302/graphic_500.png", UriKind.Absolute), null);
                        break;
                    case 3: ProfileData[256 * NowProfile] = 0x11;
                        MainPage.LabelSet.BackGround(POLL, new Uri(@"pack://application:,,,/P302;component/Resources/P302/graphic_1000.png", UriKind.Absolute), null);
                        break;
                }
            }
            else if (S.Name == "DPI1Slider")
            {
                // The DPI controls are crossed. DPI1Slider stores offset 9 and fills DPI2Text,
                // while DPI2Slider stores offset 7 and fills DPI1Text. LoadPerformancePage and
                // both DPI text handlers follow the same pairing.
                ProfileData[256 * NowProfile + 9] = (byte)(S.Value);
                // Slider units are 50 DPI, so slider 32 shows 1600. Setting the text re-enters
                // DPITEXT_TextChanged, which writes the same offset again.
                DPI2Text.Text = (S.Value * 50).ToString();
            }
            else if (S.Name == "DPI2Slider")
            {
                ProfileData[256 * NowProfile + 7] = (byte)(S.Value);
                DPI1Text.Text = (S.Value * 50).ToString();
            }
            // Any slider change, including those made by the page loaders, enables Write.
            Write.IsEnabled = true;
        }

        private void ASD_Checked(object sender, RoutedEventArgs e)
        {
            MainPage.LabelSet.BackGround(ANGLE, new Uri(@"pack://application:,,,/P302;component/Resources/P302/graphic_2.png", UriKind.Absolute), null);
            // Angle snapping is bit 7 of offset 1. These handlers write the whole byte, so any
            // other bits there become 0. LoadPerformancePage tests only bit 7.
            ProfileData[256 * NowProfile + 1] = 0x00;
            Write.IsEnabled = true;
        }
        private void ASE_Checked(object sender, RoutedEventArgs e)
        {
            MainPage.LabelSet.BackGround(ANGLE, new Uri(@"pack://application:,,,/P302;component/Resources/P302/graphic_1.png", UriKind.Absolute), null);
            ProfileData[256 * NowProfile + 1] = 0x80;
            Write.IsEnabled = true;
        }

        private void RGBColor_Click(object sender, RoutedEventArgs e)
        {
            Button BTN = (Button)sender;
            if (BTN.Name == "RU")
            {
                try
                {
                    // The value saturates: 255 + 1 makes Convert.ToByte throw, and the catch keeps
                    // 255; in the down buttons 0 − 1 keeps 0. Each text assignment runs
                    // RGBColor_TextChanged, which stores the channel.
                    RT.Text = Convert.ToByte(Convert.ToByte(RT.Text) + 1).ToString();
                }
                catch (Exception)
                {
                    RT.Text = "255";
                }
                MainPage.LabelSet.BackGround(RU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_d.png", UriKind.Absolute));
            }
            else if (BTN.Name == "RD")
            {
                try
                {
                    RT.Text = Convert.ToByte(Convert.ToByte(RT.Text) - 1).ToString();
                }
                catch (Exception)
                {
                    RT.Text = "0";
                }
                MainPage.LabelSet.BackGround(RD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_d.png", UriKind.Absolute));
            }
            else if (BTN.Name == "GU")
            {
                try
                {
                    GT.Text = Convert.ToByte(Convert.ToByte(GT.Text) + 1).ToString();
                }
                catch (Exception)
                {
                    GT.Text = "255";
                }
                MainPage.LabelSet.BackGround(GU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_d.png", UriKind.Absolute));
            }
            else if (BTN.Name == "GD")
            {
                try
                {
                    GT.Text = Convert.ToByte(Convert.ToByte(GT.Text) - 1).ToString();
                }
                catch (Exception)
                {
                    GT.Text = "0";
                }
                MainPage.LabelSet.BackGround(GD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_d.png", UriKind.Absolute));
            }
            else if (BTN.Name == "BU")
            {
                try
                {
                    BT.Text = Convert.ToByte(Convert.ToByte(BT.Text) + 1).ToString();
                }
                catch (Exception)
                {
                    BT.Text = "255";
                }
                MainPage.LabelSet.BackGround(BU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_d.png", UriKind.Absolute));
            }
            else if (BTN.Name == "BD")
            {
                try
                {
                    BT.Text = Convert.ToByte(Convert.ToByte(BT.Text) - 1).ToString();
                }
                catch (Exception)
                {
                    BT.Text = "0";
                }
                MainPage.LabelSet.BackGround(BD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_d.png", UriKind.Absolute));
            }
            else if (BTN.Name == "lightr")
            {
                // Each assignment fires RGBColor_TextChanged, so the colour is stored and looked
                // up once per channel.
                RT.Text = "255";
                GT.Text = "0";
                BT.Text = "0";
            }
            else if (BTN.Name == "lightg")
            {
                RT.Text = "0";
                GT.Text = "255";
                BT.Text = "0";
            }
            else if (BTN.Name == "lightb")
            {
                RT.Text = "0";
                GT.Text = "0";
                BT.Text = "255";
            }
            Write.IsEnabled = true;
        }

        private void RGBColor_MouseEnter(object sender, MouseEventArgs e)
        {
            Button BTN = (Button)sender;
            if (BTN.Name == "RU")
            {
                MainPage.LabelSet.BackGround(RU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_ho.png", UriKind.Absolute));
            }
            else if (BTN.Name == "RD")
            {
                MainPage.LabelSet.BackGround(RD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_ho.png", UriKind.Absolute));
            }
            else if (BTN.Name == "GU")
            {
                MainPage.LabelSet.BackGround(GU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_ho.png", UriKind.Absolute));
            }
            else if (BTN.Name == "GD")
            {
                MainPage.LabelSet.BackGround(GD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_ho.png", UriKind.Absolute));
            }
            else if (BTN.Name == "BU")
            {
                MainPage.LabelSet.BackGround(BU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_ho.png", UriKind.Absolute));
            }
            else if (BTN.Name == "BD")
            {
                MainPage.LabelSet.BackGround(BD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_ho.png", UriKind.Absolute));
            }
        }

        private void RGBColor_Leave(object sender, MouseEventArgs e)
        {
            Button BTN = (Button)sender;
            if (BTN.Name == "RU")
            {
                MainPage.LabelSet.BackGround(RU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_n.png", UriKind.Absolute));
            }
            else if (BTN.Name == "RD")
            {
                MainPage.LabelSet.BackGround(RD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_n.png", UriKind.Absolute));
            }
            else if (BTN.Name == "GU")
            {
                MainPage.LabelSet.BackGround(GU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_n.png", UriKind.Absolute));
            }
            else if (BTN.Name == "GD")
            {
                MainPage.LabelSet.BackGround(GD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_n.png", UriKind.Absolute));
            }
            else if (BTN.Name == "BU")
            {
                MainPage.LabelSet.BackGround(BU, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_up_n.png", UriKind.Absolute));
            }
            else if (BTN.Name == "BD")
            {
                MainPage.LabelSet.BackGround(BD, new Uri(@"pack://application:,,,/P302;component/Resources/P302/arrow_down_n.png", UriKind.Absolute));
            }
        }

        private void RGBColor_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox Bn = (TextBox)sender;
            try
            {
                // Everything but digits is stripped. Assigning Text runs this handler again with
                // the cleaned value.
                Bn.Text = new System.Text.RegularExpressions.Regex("[^0-9]").Replace(Bn.Text, "");
            }
            catch (Exception)
            {
                Bn.Text = "0";
            }
            // Empty text becomes "0"; that assignment re-enters the handler, which stores 0.
            if (Bn.Text.Length <= 0)
            {
                Bn.Text = "0";
                return;
            }
            else
            {
                // Three digits allow up to 999; above 255 the box becomes "255", and that
                // assignment re-enters the handler, which stores 255.
                if (Convert.ToInt32(Bn.Text) > 255)
                {
                    Bn.Text = "255";
                    return;
                }
                if (Bn.Name == "RT")
                {
                    // Offsets 28, 29 and 30 of the profile block hold red, green and blue.
                    ProfileData[256 * NowProfile + 28] = Convert.ToByte(Bn.Text);
                }
                else if (Bn.Name == "GT")
                {
                    ProfileData[256 * NowProfile + 29] = Convert.ToByte(Bn.Text);
                }
                else if (Bn.Name == "BT")
                {
                    ProfileData[256 * NowProfile + 30] = Convert.ToByte(Bn.Text);
                }
                // The colour is placed from all three stored channels, not only the one just
                // edited.
                FindColorPoint(ProfileData[256 * NowProfile + 28],
                    ProfileData[256 * NowProfile + 29], ProfileData[256 * NowProfile + 30]);
            }
            Write.IsEnabled = true;
        }

        private void DPITEXT_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox TB = (TextBox)sender;
            try
            {
                TB.Text = new System.Text.RegularExpressions.Regex("[^0-9]").Replace(TB.Text, "");
                // 7200 / 50 = 144, the slider maximum, so the stored byte never exceeds 144.
                if (Convert.ToInt32(TB.Text) > 7200) TB.Text = "7200";
                // Integer division rounds down, so 1630 gives 32. A value under 50 gives 0 and is
                // raised to 1, the slider minimum.
                byte Temp = (byte)((Convert.ToInt32(TB.Text) / 50));
                if (Temp < 1) Temp = 1;
                // Moving the slider re-enters this handler through Slider_ValueChanged, which
                // overwrites this box with slider × 50. Example: typing "8" where the slider was
                // at 32 moves it to 1, and the box then shows "50".
                if (TB.Name == "DPI1Text")
                    this.DPI2Slider.Value = Temp;
                else if (TB.Name == "DPI2Text")
                    this.DPI1Slider.Value = Temp;
            }
            catch (Exception)
            {
                // Empty text makes Convert.ToInt32 throw, so clearing the box puts "50" in it.
                // That assignment runs this handler again.
                TB.Text = "50";
            }
            if (TB.Name == "DPI2Text")
            {
                ProfileData[256 * NowProfile + 9] = (byte)(Convert.ToInt32(TB.Text) / 50);
            }
            else if (TB.Name == "DPI1Text")
            {
                ProfileData[256 * NowProfile + 7] = (byte)(Convert.ToInt32(TB.Text) / 50);
            }
            Write.IsEnabled = true;
        }

        private void DPITEXT_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox TB = (TextBox)sender;
            try
            {
                TB.Text = new System.Text.RegularExpressions.Regex("[^0-9]").Replace(TB.Text, "");
                if (Convert.ToInt32(TB.Text) < 50) TB.Text = "50";
                // On leaving the box the value is floored to a multiple of 50, with 50 as the
                // least: 1630 becomes 1600, and 20 becomes 50. The 7200 cap comes from
                // DPITEXT_TextChanged, which runs again on this assignment.
                TB.Text = (((Convert.ToInt32(TB.Text) / 50) * 50).ToString());
            }
            catch (Exception)
            {
                TB.Text = "50";
            }
            if (TB.Name == "DPI2Text")
            {
                ProfileData[256 * NowProfile + 9] = (byte)(Convert.ToInt32(TB.Text) / 50);
            }
            else if (TB.Name == "DPI1Text")
            {
                ProfileData[256 * NowProfile + 7] = (byte)(Convert.ToInt32(TB.Text) / 50);
            }
            Write.IsEnabled = true;
        }

        private void BRIGHTRadio_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton Rb = (RadioButton)sender;
            if (Rb.Name == "per100")
            {
                per100L.Foreground = CFFFFFF;
                per75L.Foreground = C8C8C8C;
                per50L.Foreground = C8C8C8C;
                per25L.Foreground = C8C8C8C;
                per0L.Foreground = C8C8C8C;

                // Brightness is stored at offset 26 as 0xFF, 0xC0, 0x80, 0x40 or 0x00.
                // LoadLightPage maps any byte to the nearest level at or above it.
                ProfileData[256 * NowProfile + 26] = (byte)(0xFF);
            }
            else if (Rb.Name == "per75")
            {
                per100L.Foreground = C8C8C8C;
                per75L.Foreground = CFFFFFF;
                per50L.Foreground = C8C8C8C;
                per25L.Foreground = C8C8C8C;
                per0L.Foreground = C8C8C8C;
                ProfileData[256 * NowProfile + 26] = (byte)(0xC0);
            }
            else if (Rb.Name == "per50")
            {
                per100L.Foreground = C8C8C8C;
                per75L.Foreground = C8C8C8C;
                per50L.Foreground = CFFFFFF;
                per25L.Foreground = C8C8C8C;
                per0L.Foreground = C8C8C8C;
                ProfileData[256 * NowProfile + 26] = (byte)(0x80);
            }
            else if (Rb.Name == "per25")
            {
                per100L.Foreground = C8C8C8C;
                per75L.Foreground = C8C8C8C;
                per50L.Foreground = C8C8C8C;
                per25L.Foreground = CFFFFFF;
                per0L.Foreground = C8C8C8C;
                ProfileData[256 * NowProfile + 26] = (byte)(0x40);
            }
            else if (Rb.Name == "per0")
            {
                per100L.Foreground = C8C8C8C;
                per75L.Foreground = C8C8C8C;
                per50L.Foreground = C8C8C8C;
                per25L.Foreground = C8C8C8C;
                per0L.Foreground = CFFFFFF;
                ProfileData[256 * NowProfile + 26] = (byte)(0x00);
            }
            else if (Rb.Name == "Low")
            {
                LabelSet.BackGround(Liftmouse, new Uri(@"pack://application:,,,/P302;component/Resources/P302/g_low.png", UriKind.Absolute));
                // Low sends the selected surface's base pair unchanged; Mid halves it and High
                // quarters it, by integer division. For surface 0 (45, 28): Low gives 45/28, Mid
                // 22/14, High 11/7. Offset 14 records the level as 0, 1 or 2.
                ProfileData[NowProfile * 256 + 12] = Convert.ToByte(this.CalSurFaceData[SURList.SelectedIndex][0]);
                ProfileData[NowProfile * 256 + 13] = Convert.ToByte(this.CalSurFaceData[SURList.SelectedIndex][1]);
                ProfileData[NowProfile * 256 + 14] = 0x00;
            }
            else if (Rb.Name == "Mid")
            {
                LabelSet.BackGround(Liftmouse, new Uri(@"pack://application:,,,/P302;component/Resources/P302/g_mid.png", UriKind.Absolute));
                ProfileData[NowProfile * 256 + 12] = (byte)(Convert.ToByte(this.CalSurFaceData[SURList.SelectedIndex][0]) / 2);
                ProfileData[NowProfile * 256 + 13] = (byte)(Convert.ToByte(this.CalSurFaceData[SURList.SelectedIndex][1]) / 2);
                ProfileData[NowProfile * 256 + 14] = 0x01;
            }
            else if (Rb.Name == "High")
            {
                LabelSet.BackGround(Liftmouse, new Uri(@"pack://application:,,,/P302;component/Resources/P302/g_high.png", UriKind.Absolute));
                ProfileData[NowProfile * 256 + 12] = (byte)(Convert.ToByte(this.CalSurFaceData[SURList.SelectedIndex][0]) / 4);
                ProfileData[NowProfile * 256 + 13] = (byte)(Convert.ToByte(this.CalSurFaceData[SURList.SelectedIndex][1]) / 4);
                ProfileData[NowProfile * 256 + 14] = 0x02;
            }
           Write.IsEnabled = true;
        }

        private void ColorArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            #region 滑瓶選取顏色
            Point P = Mouse.GetPosition(ColorArea);
            if (P.Y == ColorArea.Height) P.Y -= 1;
            if (P.X == ColorArea.Width) P.X -= 1;
            System.Drawing.Color Color = ColorBitmap.GetPixel((int)P.X, (int)P.Y);
            // Rotation 0 points straight up from the centre: (83, 0) gives atan2(83, 0) = 90°, and
            // adding 270 makes 360°.
            Circle.RenderTransform =
                        new RotateTransform((Math.Atan2(83 - (P.Y), 83 - (P.X))) / Math.PI * 180 + 270);
            RT.Text = Color.R.ToString();
            GT.Text = Color.G.ToString();
            BT.Text = Color.B.ToString();
            #endregion
            #region 轉換三角形
            // The triangle is redrawn for the colour picked on the wheel.
            int R = Color.R, G = Color.G, B = Color.B;
            double R1 = 255, R2 = 255, G2 = 255;
            for (int i = 0; i < ColorSel.Height; i++)
            {
                R1 = R2 = G2 = 255;
                R1 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                R2 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                G2 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                for (int j = 0; j < ColorSel.Width; j++)
                {
                    double Jump = i / 3.0;
                    Jump = System.Math.Round(Jump, MidpointRounding.ToEven);
                    double Now = ColorSel.Width - 1 - j + Jump;
                    if (Now >= ColorSel.Width - 1) Now = ColorSel.Width - 1;
                    ColorBitmap1.SetPixel((int)Now, (int)(ColorSel.Height - 1 - i),
                        System.Drawing.Color.FromArgb(255,
                                (int)(R1 - (R1 - R * (ColorSel.Height - i) / ColorSel.Height) / 90 * j),
                                (int)(R2 - (R2 - G * (ColorSel.Height - i) / ColorSel.Height) / 90 * j),
                                (int)(G2 - (G2 - B * (ColorSel.Height - i) / ColorSel.Height) / 90 * j)));
                }
            }

            ImageBrush BGR = new ImageBrush();
            IntPtr hBitmap = ColorBitmap1.GetHbitmap();
            BGR.ImageSource = (ImageSource)System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
                IntPtr.Zero, System.Windows.Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBitmap);
            ColorSel.Fill = BGR;
            BGR = null;
            #endregion
        }

        private void ColorArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                #region 滑瓶選取顏色
                Point P = Mouse.GetPosition(ColorArea);
                // A position exactly on the far edge equals the width or height, so it is moved
                // back one pixel to stay inside the bitmap.
                if (P.Y == ColorArea.Height) P.Y -= 1;
                if (P.X == ColorArea.Width) P.X -= 1;
                System.Drawing.Color Color = ColorBitmap.GetPixel((int)P.X, (int)P.Y);
                Circle.RenderTransform =
                            new RotateTransform((Math.Atan2(83 - (P.Y), 83 - (P.X))) / Math.PI * 180 + 270);
                RT.Text = Color.R.ToString();
                GT.Text = Color.G.ToString();
                BT.Text = Color.B.ToString();
                #endregion
                #region 轉換三角形
                int R = Color.R, G = Color.G, B = Color.B;
                double R1 = 255, R2 = 255, G2 = 255;
                for (int i = 0; i < ColorSel.Height; i++)
                {
                    R1 = R2 = G2 = 255;
                    R1 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                    R2 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                    G2 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                    for (int j = 0; j < ColorSel.Width; j++)
                    {
                        double Jump = i / 3.0;
                        Jump = System.Math.Round(Jump, MidpointRounding.ToEven);
                        double Now = ColorSel.Width - 1 - j + Jump;
                        if (Now >= ColorSel.Width - 1) Now = ColorSel.Width - 1;
                        ColorBitmap1.SetPixel((int)Now, (int)(ColorSel.Height - 1 - i),
                            System.Drawing.Color.FromArgb(255,
                                    (int)(R1 - (R1 - R * (ColorSel.Height - i) / ColorSel.Height) / 90 * j),
                                    (int)(R2 - (R2 - G * (ColorSel.Height - i) / ColorSel.Height) / 90 * j),
                                    (int)(G2 - (G2 - B * (ColorSel.Height - i) / ColorSel.Height) / 90 * j)));
                    }
                }

                ImageBrush BGR = new ImageBrush();
                IntPtr hBitmap = ColorBitmap1.GetHbitmap();
                BGR.ImageSource = (ImageSource)System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
                    IntPtr.Zero, System.Windows.Int32Rect.Empty,
                    System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(hBitmap);
                ColorSel.Fill = BGR;
                BGR = null;
                #endregion
            }
        }

        private void ColorSel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point P = Mouse.GetPosition(ColorSel);
            if (P.X >= ColorBitmap1.Width) P.X = ColorBitmap1.Width - 1;
            if (P.Y >= ColorBitmap1.Height) P.Y = ColorBitmap1.Height - 1;
            ColorSelflag = true;
            System.Drawing.Color Color = ColorBitmap1.GetPixel((int)P.X, (int)P.Y);
            // Subtracting 8, half of the 16-pixel ring, centres Circle1 on the point.
            Circle1.Margin = new Thickness((int)(ColorSel.Margin.Left + P.X) - 8, (int)(ColorSel.Margin.Top + P.Y) - 8, 0, 0);
            RT.Text = Color.R.ToString();
            GT.Text = Color.G.ToString();
            BT.Text = Color.B.ToString();
            ColorSelflag = false;
        }

        private void ColorSel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point P = Mouse.GetPosition(ColorSel);
                if (P.X >= ColorBitmap1.Width) P.X = ColorBitmap1.Width - 1;
                if (P.Y >= ColorBitmap1.Height) P.Y = ColorBitmap1.Height - 1;
                System.Drawing.Color Color = ColorBitmap1.GetPixel((int)P.X, (int)P.Y);
                Circle1.Margin = new Thickness((int)(ColorSel.Margin.Left + P.X) - 8, (int)(ColorSel.Margin.Top + P.Y) - 8, 0, 0);
                RT.Text = Color.R.ToString();
                GT.Text = Color.G.ToString();
                BT.Text = Color.B.ToString();
            }
        }
        #endregion

        /// <summary>
        /// 讀滑鼠EEPROM內容
        /// </summary>
		private bool ReadData()
        {
            // Both buffers are replaced with new arrays, so any reference to the old static arrays
            // keeps the old data. Addresses that are not read stay 0xFF.
            ProfileOLDData = new byte[32768];
            ProfileData = new byte[32768];
            for (int i = 0; i < ProfileData.Length; i++)
            {
                ProfileData[i] = 0xFF;
                ProfileOLDData[i] = 0xFF;
            }
            // Only the first 2048-byte block (addresses 0–2047) is read here. The macro area from
            // 6144 up therefore stays 0xFF until LoadKey fetches a macro name from the device one
            // byte at a time.
            for (byte a = 0; a < 1; a++)
            {
                byte[] recbuff = Functions.HIDSetFeature(
                        new byte[5] { 0x0C, 0xC4, 0x13, a, 0x00 }, HIDDevicePath, HIDDevicePath, 2053, 14, 0, 1000);
                for (int i = 2048 * a; i < 2048 + 2048 * a; i++)
                {
                    // Reply data starts at index 4 of the report, after the header bytes.
                    ProfileData[i] = recbuff[i + 4 - 2048 * a];
                    ProfileOLDData[i] = recbuff[i + 4 - 2048 * a];
                }
            }
            // This is set in ProfileData only, so it differs from ProfileOLDData. It reaches the
            // device at the next writedata unless ProfileRadio copies the baseline back first.
            ProfileData[0] = 128;
            // Reads device address 0x19, the active-profile byte; its value comes back at index 4.
            string temp1 = Convert.ToString(Functions.HIDSetFeature(new byte[5] { 0x0C, 0xDF, 0x19, 0x00, 0x00 }, 
                HIDDevicePath, HIDDevicePath, 2053, 12, 0, 15)[4], 2);
            if (temp1.Length < 8)
            {
                int n = 0;
                while (temp1.Length < 8)
                {
                    temp1 = "0" + temp1;
                    n++;
                }
            }
            // The active profile index sits in the low nibble of device address 0x19 (25); 0, 1
            // and 2 become NowProfile 1, 2 and 3. Example: a reply byte of 0x31 pads to
            // "00110001", whose low nibble 1 gives Profile2.
            this.NowProfile = Convert.ToByte(temp1.Substring(4, 4), 2);
            // Checking a radio that was not already checked runs ProfileRadio. That copies
            // ProfileOLDData over ProfileData and sends the profile-select report. If the radio
            // was already checked, none of that runs.
            switch (this.NowProfile)
            {
                case 0: this.NowProfile = 1;
                    this.Profile1.IsChecked = true; break;
                case 1: this.NowProfile = 2;
                    this.Profile2.IsChecked = true; break;
                case 2: this.NowProfile = 3;
                    this.Profile3.IsChecked = true; break;
            }
            return true;
        }

        /// <summary>
        /// Called when the device changes. The next time the page becomes visible, it reloads the
        /// language texts, checks the firmware and rereads the device memory.
        /// </summary>
        public static void SetDevicePath(string HID, string Mouse)
        {
            HIDDevicePath = HID;
            MouseDevicePath = Mouse;
            setdevice = true;
        }

        /// <summary>
        /// 滑鼠華麗頁顯示時執行模塊
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //當 UI 可見時執行下列指令內容
            if (e.NewValue.ToString().ToUpper() == "TRUE")
            {
                // The timer starts even when no device path is set.
                LinkToProgram.Start();
                if (HIDDevicePath == "" || MouseDevicePath == "")
                {
                    MessageBox.Show("no device path", "Error");
                    return;
                }
                #region 光源開關狀態讀取
                int FailCC = 0;
                byte[] RecData = new byte[2053];
                do
                {
                    FailCC++;
                    MainPage.Functions.SetFeature(new byte[5] { 0x0C, 0xC4, 0x06, 0x02, 0x02 }, HIDDevicePath);
                    RecData = MainPage.Functions.GetFeature(0x0C, HIDDevicePath, 2053);
                }
                while (FailCC != 200 && RecData[0] != 0xB0);
                if (RecData[2] == 1) Lightmask.Visibility = Visibility.Visible;
                else Lightmask.Visibility = Visibility.Hidden;
                #endregion
                // Without a new device path, showing the page only rereads the memory and reloads
                // the pages.
                if (!setdevice)
                {
                    if (ReadData())
                    {
                        // Addresses 267, 523 and 779 are offset 11, the calibration switch, of
                        // profiles 1–3. An erased 0xFF is turned off here before writedata sends
                        // it.
                        if (ProfileData[267] == 255)
                            ProfileData[267] = 0x00;
                        if (ProfileData[523] == 255)
                            ProfileData[523] = 0x00;
                        if (ProfileData[779] == 255)
                            ProfileData[779] = 0x00;
                        // Only bytes that now differ from ProfileOLDData are sent, so this writes
                        // just the reset switches.
                        writedata();
                        LoadProfileName();
                        LoadButtonPage();
                        LoadPerformancePage();
                        LoadLightPage();
                        LoadCalPage();
                    }
                    return;
                }
                setdevice = false;
                // The page stays invisible while the language texts load and the firmware check
                // runs.
                this.Opacity = 0;
                Lan.Language.LanguageSelect(1033, false);
                Lan.Language.PathText();
                Lan.Language.LanguageSelect(0, true);
                Lan.Language.SetText(this.Main.Children);
                Lan.Language.PathText();
                #region 檢查韌體
                // The firmware is checked only for a device path not seen since the page was last
                // hidden; hiding clears HIDDeviceOLDPath.
                if (HIDDevicePath != HIDDeviceOLDPath)
                {                    
                    HIDDeviceOLDPath = HIDDevicePath;
                    MouseDeviceOLDPath = MouseDevicePath;
                    try
                    {
                        RegistryKey SubKey = Registry.CurrentUser;
                        SubKey = SubKey.OpenSubKey("Software", true);
                        SubKey = SubKey.CreateSubKey("BRIVERIA");
                        SubKey = Registry.CurrentUser;
                        SubKey = SubKey.OpenSubKey("Software", true);
                        SubKey = SubKey.OpenSubKey("BRIVERIA", true);
                        SubKey = SubKey.CreateSubKey("ROG Armoury");
                        SubKey = Registry.CurrentUser;
                        SubKey = SubKey.OpenSubKey("Software", true);
                        SubKey = SubKey.OpenSubKey("BRIVERIA", true);
                        SubKey = SubKey.OpenSubKey("ROG Armoury", true);

                        SubKey = Registry.CurrentUser;
                        SubKey = SubKey.OpenSubKey("Software", true);
                        SubKey = SubKey.OpenSubKey("BRIVERIA", true);
                        SubKey = SubKey.OpenSubKey("ROG Armoury", true);
                        // A missing CheckFirmware value is created as "TRUE", so the check is on
                        // by default.
                        if (SubKey.GetValue("CheckFirmware") == null)
                        {
                            SubKey.SetValue("CheckFirmware", "TRUE");
                        }
                        if (SubKey.GetValue("CheckFirmware") != null &&
                            SubKey.GetValue("CheckFirmware").ToString() == "TRUE")
                        {
                            RecData = MainPage.Functions.GetFirmwareVer(HIDDevicePath);
                            // An empty version reply also opens the updater.
                            if (RecData.Length == 0)
                            {
                                Window P302 = new P302FirmwareUpdate.MainWindow(HIDDevicePath,
                                    MouseDevicePath, 0x00, new byte[0]);
                                Window TopWindow = new Window();
                                object obj = this.Parent;
                                for (int i = 0; i < 999; i++)
                                {
                                    if (obj is Window)
                                    {
                                        i = 999;
                                        TopWindow = (Window)obj;
                                    }
                                    else if (obj is Grid)
                                    {
                                        obj = ((Grid)obj).Parent;
                                    }
                                    else if (obj is Canvas)
                                    {
                                        obj = ((Canvas)obj).Parent;
                                    }
                                }
                                P302.Owner = TopWindow;
                                try
                                {
                                    P302.ShowDialog();
                                    // Declining the updater hides the page and stops loading. A
                                    // dialog closed without a result makes DialogResult.Value
                                    // throw InvalidOperationException; the catch takes that, and
                                    // loading goes on.
                                    if (!P302.DialogResult.Value)
                                    {
                                        ((UserControl)sender).Visibility = Visibility.Hidden;
                                        return;
                                    }
                                }
                                catch (SystemException) { }
                            }
                            else if (RecData[3] < FWVER)
                            {
                                // Firmware below FWVER, read from byte 3 of the version reply,
                                // opens the updater.
                                Window P302 = new P302FirmwareUpdate.MainWindow(HIDDevicePath,
                                    MouseDevicePath, 0x00, new byte[0]);
                                Window TopWindow = new Window();
                                object obj = this.Parent;
                                for (int i = 0; i < 999; i++)
                                {
                                    if (obj is Window)
                                    {
                                        i = 999;
                                        TopWindow = (Window)obj;
                                    }
                                    else if (obj is Grid)
                                    {
                                        obj = ((Grid)obj).Parent;
                                    }
                                    else if (obj is Canvas)
                                    {
                                        obj = ((Canvas)obj).Parent;
                                    }
                                }
                                P302.Owner = TopWindow;
                                try
                                {
                                    P302.ShowDialog();
                                    if (!P302.DialogResult.Value)
                                    {
                                        ((UserControl)sender).Visibility = Visibility.Hidden;
                                        return;
                                    }
                                }
                                catch (SystemException) { }
                            }
                        }
                    }
                    catch (SystemException) { }  
                    #region 執行ReadData讀取EEPROM
                    // Registry and device errors in the firmware check are caught above, so the
                    // memory is read in any case.
                    if (ReadData())
                    {
                        if (ProfileData[267] == 255)
                            ProfileData[267] = 0x00;
                        if (ProfileData[523] == 255)
                            ProfileData[523] = 0x00;
                        if (ProfileData[779] == 255)
                            ProfileData[779] = 0x00;
                        writedata();
                        LoadProfileName();
                        LoadButtonPage();
                        LoadPerformancePage();
                        LoadLightPage();
                        LoadCalPage();
                    }
                    #endregion
                    #region pr300
                    // Block 0 (absolute 0–255) is reloaded from the embedded image, except bytes
                    // 25–31 and 127, so the active-profile byte at 25 is kept. Only ProfileData
                    // changes; these bytes reach the device at the next Write.
                    for (int i = 0; i < 25; i++)
                    {
                        ProfileData[i] = P302.Properties.Resources.EEPROM[i];
                    }
                    for (int i = 32; i < 127; i++)
                    {
                        ProfileData[i] = P302.Properties.Resources.EEPROM[i];
                    }
                    for (int i = 0x80; i < 256; i++)
                    {
                        ProfileData[i] = P302.Properties.Resources.EEPROM[i];
                    }
                    #endregion
                }
                #endregion
                // Shown again only after the memory is read and the pages are loaded.
                this.Opacity = 1;
            }
            else
            {
                // Clearing the remembered paths makes the next showing check the firmware again.
                HIDDeviceOLDPath = "";
                MouseDeviceOLDPath = "";
                LinkToProgram.Stop();
            }
        }
        
        #region 語言設定常式

        /// <summary>
        /// 按鈕介面
        /// </summary>
        private string LoadKey(byte Data1, byte Data2, byte Data3, byte Data4, byte Data5, byte Num)
        {
            string keyfunc = "";
            // Data1 selects the kind of function, and Data2–Data5 are its parameters. Num picks
            // the macro record for kind 6. Kinds with an empty case give an empty label, and kinds
            // from 22 up give the fallback text.
            switch (Data1)
            {
                case 0: switch (Data2)
                    {
                        case 0: keyfunc = Lan.Language.Text627; break;
                        case 1: keyfunc = Lan.Language.Text628; break;
                    }
                    break;
                case 1:
                    switch (Data2)
                    {
                        case 0x01: keyfunc = Lan.Language.Text630; break;
                        case 0x02: keyfunc = Lan.Language.Text631; break;
                        case 0x04: keyfunc = Lan.Language.Text632; break;
                        case 0x08: keyfunc = Lan.Language.Text633; break;
                        case 0x10: keyfunc = Lan.Language.Text634; break;
                    }
                    break;
                case 2:
                    // Data2 is a modifier bitmask: 1 Ctrl, 2 Shift, 4 Alt, 8 Win, so 5 is Ctrl+Alt
                    // and 15 is all four. Data3–Data5 add up to three key names, and each zero is
                    // skipped.
                    switch (Data2)
                    {
                        case 0:
                            if (Data3 != 0) keyfunc = Macro.Macro.GetKeyData(Data3)[0];
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 1:
                            switch (Data3)
                            {
                                case 0x1B: keyfunc = Lan.Language.Text662; break;
                                case 0x06: keyfunc = Lan.Language.Text663; break;
                                case 0x19: keyfunc = Lan.Language.Text664; break;
                                case 0x1D: keyfunc = Lan.Language.Text665; break;
                                case 0x00: keyfunc = "Ctrl"; break;
                                default: if (Data3 != 0) keyfunc = "Ctrl+" + Macro.Macro.GetKeyData(Data3)[0];
                                    if (Data4 != 0)
                                    {
                                        if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                        else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                                    }
                                    if (Data5 != 0)
                                    {
                                        if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                        else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                                    }
                                    break;
                            }
                            break;
                        case 2:
                            if (Data3 == 0x00) keyfunc = "Shift";
                            else
                            {
                                if (Data3 != 0) keyfunc = "Shift" + "+" + Macro.Macro.GetKeyData(Data3)[0];
                                if (Data4 != 0)
                                {
                                    if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                    else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                                }
                                if (Data5 != 0)
                                {
                                    if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                    else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                                }
                            }
                            break;
                        case 3:
                            if (Data3 != 0) keyfunc = "Ctrl+Shift+" + Macro.Macro.GetKeyData(Data3)[0];
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 4:
                            if (Data3 == 0x3D) { keyfunc = Lan.Language.Text659; break; }
                            else if (Data3 == 0x00) { keyfunc = "Alt"; break; }
                            if (Data3 != 0) keyfunc = "Alt+" + Macro.Macro.GetKeyData(Data3)[0];
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 5:
                            if (Data3 != 0) keyfunc = "Ctrl+Alt+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Ctrl+Alt";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 6:
                            if (Data3 != 0) keyfunc = "Shift+Alt+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Shift+Alt";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 7:
                            if (Data3 != 0) keyfunc = "Ctrl+Shift+Alt+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Ctrl+Shift+Alt";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;

                        case 8:
                            switch (Data3)
                            {
                                case 0x07: keyfunc = Lan.Language.Text660; break;
                                case 0x51: keyfunc = Lan.Language.Text661; break;
                                case 0x00: keyfunc = "Win"; break;
                                default: if (Data3 != 0) keyfunc = "Win+" + Macro.Macro.GetKeyData(Data3)[0];
                                    if (Data4 != 0)
                                    {
                                        if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                        else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                                    }
                                    if (Data5 != 0)
                                    {
                                        if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                        else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                                    }
                                    break;
                            }
                            break;
                        case 9:
                            if (Data3 != 0) keyfunc = "Ctrl+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Ctrl+Win";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 10:
                            if (Data3 != 0) keyfunc = "Shift+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Shift+Win";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 11:
                            if (Data3 != 0) keyfunc = "Ctrl+Shift+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Ctrl+Shift+Win";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 12:
                            if (Data3 != 0) keyfunc = "Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Alt + Win";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 13:
                            if (Data3 != 0) keyfunc = "Ctrl+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Ctrl+Alt+Win";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 14:
                            if (Data3 != 0) keyfunc = "Shift+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Shift+Alt+Win";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                        case 15:
                            if (Data3 != 0) keyfunc = "Ctrl+Shift+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            else keyfunc = "Ctrl + Shift + Alt + Win";
                            if (Data4 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data4)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data4)[0];
                            }
                            if (Data5 != 0)
                            {
                                if (keyfunc == "") keyfunc = Macro.Macro.GetKeyData(Data5)[0];
                                else keyfunc += "+" + Macro.Macro.GetKeyData(Data5)[0];
                            }
                            break;
                    }
                    break;
                case 3:
                    switch (Data2)
                    {
                        case 0xE9: keyfunc = Lan.Language.Text667; break;
                        case 0xEA: keyfunc = Lan.Language.Text668; break;
                        case 0xE2: keyfunc = Lan.Language.Text669; break;
                        case 0xCD: keyfunc = Lan.Language.Text674; break;
                        case 0xB6: keyfunc = Lan.Language.Text675; break;
                        case 0xB5: keyfunc = Lan.Language.Text676; break;
                        case 0xB0: keyfunc = Lan.Language.Text682; break;
                        case 0xB7: keyfunc = Lan.Language.Text683; break;
                        case 0x92:
                            if (Data3 == 0x01) keyfunc = Lan.Language.Text677;
                            else keyfunc = "";
                            break;
                        case 0x94:
                            if (Data3 == 0x01) keyfunc = Lan.Language.Text678;
                            else keyfunc = "";
                            break;
                        case 0x8A:
                            if (Data3 == 0x01) keyfunc = Lan.Language.Text680;
                            else keyfunc = "";
                            break;
                        case 0x83:
                            if (Data3 == 0x01) keyfunc = Lan.Language.Text681;
                            else keyfunc = "";
                            break;
                        case 0x23:
                            if (Data3 == 0x02) keyfunc = Lan.Language.Text679;
                            else keyfunc = "";
                            break;
                    }
                    break;
                case 4: keyfunc = Lan.Language.Text638; break;
                case 5: break;
                case 6:
                    #region macro
                    byte[] macroname = new byte[34];
                    for (int j = 0; j < 0x22; j++)
                    {
                        // Each profile owns 5120 bytes of macro records starting at 6144: ten
                        // records of 512 bytes, indexed by Num. Byte 5 of a record is the name
                        // length in bytes, and bytes 6–39 hold up to 17 UTF-16 characters.
                        // Example: profile 2, Num 3 starts at 6144 + 5120 + 1536 = 12800.
                        macroname[j] = ProfileData[6144 + 5120 * (NowProfile - 1) + 512 * (Num) + j + 6];
                    }
                    try
                    {
                        // Remove keeps length / 2 characters of the 17 decoded ones. A length
                        // whose half exceeds 17 makes it throw, as 0xFF from an unread area does
                        // (127 asked of 17). The fallback text then triggers a fetch from the
                        // device.
                        keyfunc = System.Text.Encoding.Unicode.GetString(macroname)
                            .Remove(ProfileData[6144 + 5120 * (NowProfile - 1) + 512 * (Num) + 5] / 2);
                    }
                    catch (Exception) { keyfunc = Lan.Language.Text640; }
                    // An empty name or the fallback text means the stored bytes are not usable.
                    // The first 0x28 (40) bytes of the record, header and name, are then read one
                    // address at a time.
                    if (keyfunc == "" || keyfunc == Lan.Language.Text640)
                    {
                        //從EEPROM重新讀取巨集名稱
                        int FailCC = 0; int j = 0;
                        do
                        {
                            FailCC++;
                            macroname = Functions.HIDSetFeature(new byte[5] {
                                    0x0C,
                                    0xDF,
                                    (byte)((6144 + 5120 * (NowProfile - 1) + 512 * (Num) + j) % 256),
                                    (byte)((6144 + 5120 * (NowProfile - 1) + 512 * (Num) + j) / 256),
                                    0x00 }, HIDDevicePath, HIDDevicePath, 2053, 12, 0, 15);
                            // The reply byte is stored before its header is checked, so a rejected
                            // reply is overwritten by the retry for the same address.
                            ProfileData[6144 + 5120 * (NowProfile - 1) + 512 * (Num) + j] = macroname[4];
                            // A byte is accepted once the reply starts with 0xB0, 0xC0 and echoes
                            // the address low and high bytes. FailCC counts calls over the whole
                            // 40-byte read, not per byte. From the 150th call on the check is
                            // waived, so a device that stops answering cannot hold the loop.
                            if (FailCC < 150 && (macroname[0] != 0xB0 ||
                                    macroname[1] != 0xC0 ||
                                    macroname[2] != (byte)((6144 + 5120 * (NowProfile - 1) + 512 * (Num) + j) % 256) ||
                                    macroname[3] != (byte)((6144 + 5120 * (NowProfile - 1) + 512 * (Num) + j) / 256)))
                                continue;
                            j++;
                        }
                        while (j < 0x28);
                        // After the fetch the name is decoded again from ProfileData. If it still
                        // cannot be decoded, the fallback text is shown.
                        macroname = new byte[0x22];
                        for (int i = 0; i < 0x22; i++)
                        {
                            macroname[i] = ProfileData[6144 + 5120 * (NowProfile - 1) + 512 * (Num) + i + 6];
                        }
                        try
                        {
                            keyfunc = System.Text.Encoding.Unicode.GetString(macroname).Remove
                                (ProfileData[6144 + 5120 * (NowProfile - 1) + 512 * (Num) + 5] / 2);
                        }
                        catch (Exception) { keyfunc = Lan.Language.Text640; }
                    }
                    #endregion
                    break;
                case 7: keyfunc = Lan.Language.Text641; break;
                case 8: keyfunc = Lan.Language.Text642; break;
                case 9: break;
                case 10: break;
                case 11: keyfunc = Lan.Language.Text755; break;
                case 12: break;
                case 13: keyfunc = Lan.Language.Text740; break;
                case 14: break;
                case 15: break;
                case 16: break;
                case 17: break;
                case 18: break;
                case 19: break;
                case 20: break;
                case 21: break;
                default: keyfunc = Lan.Language.Text656; break;
            }

            return keyfunc;
        }
        /// <summary>
        /// 語言轉換動作
        /// </summary>
        /// <param name="L"></param>
        public void ChangeLanguage(int L)
        {
            Lan.Language.SetText(this.Main.Children);
        }

        #endregion

        #region 改變Profile的動作(由外部Window改變Profile用)

        /// <summary>
        /// PrfileNum is 0–2. When that radio is already checked, ProfileRadio does not run, so
        /// unsaved edits stay and no profile-select report is sent. The pages are reloaded in
        /// either case.
        /// </summary>
        public void ChangeProfile(int PrfileNum)
        {
            switch (PrfileNum)
            {
                case 0: Profile1.IsChecked = true;
                    break;
                case 1: Profile2.IsChecked = true;
                    break;
                case 2: Profile3.IsChecked = true;
                    break;
            }
            LoadButtonPage();
            LoadPerformancePage();
            LoadLightPage();
            LoadCalPage();
        }

        #endregion

        #region 前景視窗切換動作
        /// <summary>
        /// 載入按鈕相關程序資料
        /// btn->P302
        /// </summary>
        private void LoadButtonPage()
        {
            // Each control is paired here with a slot and a Num; Num selects the macro record.
            // Button_Click must use the same slot and Number for each control, or the dialog edits
            // a different button.
            this.TopB1.Content = LoadKey(ProfileData[B1 + 256 * NowProfile], ProfileData[B1 + 1 + 256 * NowProfile], ProfileData[B1 + 2 + 256 * NowProfile],
                ProfileData[B1 + 3 + 256 * NowProfile], ProfileData[B1 + 4 + 256 * NowProfile], 0);
            this.TopB2.Content = LoadKey(ProfileData[B2 + 256 * NowProfile], ProfileData[B2 + 1 + 256 * NowProfile], ProfileData[B2 + 2 + 256 * NowProfile],
                ProfileData[B2 + 3 + 256 * NowProfile], ProfileData[B2 + 4 + 256 * NowProfile], 1);
            this.TopB3.Content = LoadKey(ProfileData[B3 + 256 * NowProfile], ProfileData[B3 + 1 + 256 * NowProfile], ProfileData[B3 + 2 + 256 * NowProfile],
                ProfileData[B3 + 3 + 256 * NowProfile], ProfileData[B3 + 4 + 256 * NowProfile], 2);
            this.TopB4.Content = LoadKey(ProfileData[B10 + 256 * NowProfile], ProfileData[B10 + 1 + 256 * NowProfile], ProfileData[B10 + 2 + 256 * NowProfile],
                ProfileData[B10 + 3 + 256 * NowProfile], ProfileData[B10 + 4 + 256 * NowProfile], 9);
            this.TopB5.Content = LoadKey(ProfileData[B9 + 256 * NowProfile], ProfileData[B9 + 1 + 256 * NowProfile], ProfileData[B9 + 2 + 256 * NowProfile],
                ProfileData[B9 + 3 + 256 * NowProfile], ProfileData[B9 + 4 + 256 * NowProfile], 8);
            this.TopB6.Content = LoadKey(ProfileData[B6 + 256 * NowProfile], ProfileData[B6 + 1 + 256 * NowProfile], ProfileData[B6 + 2 + 256 * NowProfile],
                ProfileData[B6 + 3 + 256 * NowProfile], ProfileData[B6 + 4 + 256 * NowProfile], 5);
            this.SideB1.Content = LoadKey(ProfileData[B7 + 256 * NowProfile], ProfileData[B7 + 1 + 256 * NowProfile], ProfileData[B7 + 2 + 256 * NowProfile],
                ProfileData[B7 + 3 + 256 * NowProfile], ProfileData[B7 + 4 + 256 * NowProfile], 6);
            this.SideB3.Content = LoadKey(ProfileData[B5 + 256 * NowProfile], ProfileData[B5 + 1 + 256 * NowProfile], ProfileData[B5 + 2 + 256 * NowProfile],
                ProfileData[B5 + 3 + 256 * NowProfile], ProfileData[B5 + 4 + 256 * NowProfile], 4);
            this.SideB2.Content = LoadKey(ProfileData[B4 + 256 * NowProfile], ProfileData[B4 + 1 + 256 * NowProfile], ProfileData[B4 + 2 + 256 * NowProfile],
                ProfileData[B4 + 3 + 256 * NowProfile], ProfileData[B4 + 4 + 256 * NowProfile], 3);
            this.SideB4.Content = LoadKey(ProfileData[B8 + 256 * NowProfile], ProfileData[B8 + 1 + 256 * NowProfile], ProfileData[B8 + 2 + 256 * NowProfile],
                ProfileData[B8 + 3 + 256 * NowProfile], ProfileData[B8 + 4 + 256 * NowProfile], 7);
        }
        /// <summary>
        /// 載入滑鼠性能相關程序
        /// </summary>
        private void LoadPerformancePage()
        {
            // DPI bytes are in 50-DPI units, so 32 shows as 1600. Setting the text runs
            // DPITEXT_TextChanged, which moves the paired slider.
            this.DPI1Text.Text = (ProfileData[256 * NowProfile + 7] * 50).ToString();
            this.DPI2Text.Text = (ProfileData[256 * NowProfile + 9] * 50).ToString();
            //Perf
            string temp1 = Convert.ToString(ProfileData[256 * NowProfile + 1], 2);
            if (temp1.Length < 8)
            {
                int n = 0;
                while (temp1.Length < 8)
                {
                    temp1 = "0" + temp1;
                    n++;
                }
            }
            // The first character of the padded bit string is bit 7.
            if (temp1.Substring(0, 1) == "1")
            {
                ASE.IsChecked = true;
            }
            else
            {
                ASD.IsChecked = true;
            }
            temp1 = Convert.ToString(ProfileData[256 * NowProfile], 2);
            if (temp1.Length < 8)
            {
                int n = 0;
                while (temp1.Length < 8)
                {
                    temp1 = "0" + temp1;
                    n++;
                }
            }
            // Only the low nibble is decoded. A value that is not one-hot, such as 3, leaves
            // PSlider unchanged.
            switch (Convert.ToByte(temp1.Substring(4, 4), 2))
            {
                case 0x01: this.PSlider.Value = 3; break;
                case 0x02: this.PSlider.Value = 2; break;
                case 0x04: this.PSlider.Value = 1; break;
                case 0x08: this.PSlider.Value = 0; break;
                case 0x03: break;
            }
            // Inverse of BSlider × 4: 0–4 → 1, 5–8 → 2, … 29–32 → 8.
            switch (ProfileData[256 * NowProfile + 3])
            {
                case 0x00:
                case 0x01:
                case 0x02:
                case 0x03:
                case 0x04: this.BSlider.Value = 1; break;
                case 0x05:
                case 0x06:
                case 0x07:
                case 0x08: this.BSlider.Value = 2; break;
                case 0x09:
                case 0x0a:
                case 0x0B:
                case 0x0C: this.BSlider.Value = 3; break;
                case 0x0D:
                case 0x0E:
                case 0x0F:
                case 0x10:
                    this.BSlider.Value = 4; break;
                case 0x11:
                case 0x12:
                case 0x13:
                case 0x14:
                    this.BSlider.Value = 5; break;
                case 0x15:
                case 0x16:
                case 0x17:
                case 0x18:
                    this.BSlider.Value = 6; break;
                case 0x19:
                case 0x1A:
                case 0x1B:
                case 0x1C:
                    this.BSlider.Value = 7; break;
                case 0x1D:
                case 0x1E:
                case 0x1F:
                case 0x20:
                    this.BSlider.Value = 8; break;
            }
            //ACC DEC Rate
            temp1 = Convert.ToString(ProfileData[256 * NowProfile + 24], 2);
            if (temp1.Length < 8)
            {
                int n = 0;
                while (temp1.Length < 8)
                {
                    temp1 = "0" + temp1;
                    n++;
                }
            }
            // Setting 0.1 and then 0 makes ValueChanged fire even when the slider already reads 0.
            // The handler then rewrites the out-of-range nibble as 0 and updates the image.
            if (Convert.ToByte(temp1.Substring(0, 4), 2) > 9)
            {
                ASlider.Value = 0.1;
                ASlider.Value = 0;
            }
            else
                ASlider.Value = Convert.ToByte(temp1.Substring(0, 4), 2);
            if (Convert.ToByte(temp1.Substring(4, 4), 2) > 9)
            {
                DSlider.Value = 0.1;
                DSlider.Value = 0;
            }
            else
                DSlider.Value = Convert.ToByte(temp1.Substring(4, 4), 2);
        }
        /// <summary>
        /// 載入燈光設定相關程序資訊
        /// </summary>
        private void LoadLightPage()
        {

            // Effect codes map to list items out of order: 0 → S4, 1 → S1, 2 → S2, 3 → S3, 4 → S5.
            // Other codes leave the selection as it was.
            switch (ProfileData[256 * NowProfile + 25])
            {
                case 0: S4.IsSelected = true; break;
                case 1: S1.IsSelected = true; break;
                case 2: S2.IsSelected = true; break;
                case 3: S3.IsSelected = true; break;
                case 4: S5.IsSelected = true; break;
            }
            // Above 192 → 100 %, 129–192 → 75 %, 65–128 → 50 %, 1–64 → 25 %, 0 → 0 %.
            if (ProfileData[256 * NowProfile + 26] == 255 || 
                ProfileData[256 * NowProfile + 26] > 192) this.per100.IsChecked = true;
            else if (ProfileData[256 * NowProfile + 26] == 192 || 
                ProfileData[256 * NowProfile + 26] > 128) this.per75.IsChecked = true;
            else if (ProfileData[256 * NowProfile + 26] == 128 || 
                ProfileData[256 * NowProfile + 26] > 64) this.per50.IsChecked = true;
            else if (ProfileData[256 * NowProfile + 26] == 64 ||
                ProfileData[256 * NowProfile + 26] > 0) this.per25.IsChecked = true;
            else if (ProfileData[256 * NowProfile + 26] == 0) this.per0.IsChecked = true;
            this.RT.Text = ProfileData[256 * NowProfile + 28].ToString();
            this.GT.Text = ProfileData[256 * NowProfile + 29].ToString();
            this.BT.Text = ProfileData[256 * NowProfile + 30].ToString();
        }
        /// <summary>
        /// 讀取校準設定
        /// </summary>
        private void LoadCalPage()
        {
            // Offset 11 is the calibration switch; only 1 counts as on.
            switch (ProfileData[256 * NowProfile + 11])
            {
                case 0: CalONCheck.IsChecked = false; break;
                // Toggling through false makes CalONCheck_Checked run even when the box is already
                // checked, so the surface section follows the newly loaded profile.
                case 1: CalONCheck.IsChecked = false; CalONCheck.IsChecked = true; break;
                default: CalONCheck.IsChecked = false; break;
            }
        }

        /// <summary>
        /// Opens the rename box over the profile radio. The first click of the double-click has
        /// already checked this radio, so the commit handlers, which go by IsChecked, rename the
        /// same profile.
        /// </summary>
        private void Profile1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                RadioButton BTN = (RadioButton)sender;
                if (BTN.Name == "Profile1")
                {
                    this.Rename.Margin = this.Profile1.Margin;
                    Rename.Text = this.Profile1.Content.ToString();
                    Profile1.Content = "";
                    this.Profile1.ToolTip = null;
                }
                else if (BTN.Name == "Profile2")
                {
                    Rename.Margin = Profile2.Margin;
                    Rename.Text = this.Profile2.Content.ToString();
                    Profile2.Content = "";
                    this.Profile2.ToolTip = null;
                }
                else if (BTN.Name == "Profile3")
                {
                    Rename.Margin = Profile3.Margin;
                    Rename.Text = this.Profile3.Content.ToString();
                    Profile3.Content = "";
                    this.Profile3.ToolTip = null;
                }
                Rename.Visibility = Visibility.Visible;
                Rename.IsEnabled = true;
                Write.IsEnabled = true;
                // Handled keeps the double-click from going further up the tree.
                e.Handled = true;
            }
        }

        private void TextBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Rename.Focus();
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox TB = (TextBox)sender;
            if (Profile1.IsChecked.Value)
            {
                // An empty name falls back to the default label, and that label is also what gets
                // stored.
                if (TB.Text == "") TB.Text = "Profile1";
                Profile1.Content = TB.Text;
                Profile1.ToolTip = Profile1.Content;
            }
            else if (Profile2.IsChecked.Value)
            {
                if (TB.Text == "") TB.Text = "Profile2";
                Profile2.Content = TB.Text;
                Profile2.ToolTip = Profile2.Content;
            }
            else if (Profile3.IsChecked.Value)
            {
                if (TB.Text == "") TB.Text = "Profile3";
                Profile3.Content = TB.Text;
                Profile3.ToolTip = Profile3.Content;
            }
            // The name is stored as UTF-16: the byte count at offset 209 and the bytes from 210.
            // "Aim" stores 6, then 41 00 69 00 6D 00. Bytes past the new length keep their old
            // values; only the count limits what LoadProfileName shows.
            byte[] NewName = System.Text.Encoding.Unicode.GetBytes(TB.Text);
            ProfileData[256 * NowProfile + 209] = (byte)NewName.Length;
            for (int i = 0; i < NewName.Length; i++)
            {
                ProfileData[256 * NowProfile + 210 + i] = NewName[i];
            }
            Rename.Visibility = Visibility.Hidden;
            Rename.IsEnabled = false;
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox TB = (TextBox)sender;
                if (Profile1.IsChecked.Value)
                {
                    if (TB.Text == "") TB.Text = "Profile1";
                    Profile1.Content = TB.Text;
                    Profile1.ToolTip = Profile1.Content;
                }
                else if (Profile2.IsChecked.Value)
                {
                    if (TB.Text == "") TB.Text = "Profile2";
                    Profile2.Content = TB.Text;
                    Profile2.ToolTip = Profile2.Content;
                }
                else if (Profile3.IsChecked.Value)
                {
                    if (TB.Text == "") TB.Text = "Profile3";
                    Profile3.Content = TB.Text;
                    Profile3.ToolTip = Profile3.Content;
                }
                byte[] NewName = System.Text.Encoding.Unicode.GetBytes(TB.Text);
                ProfileData[256 * NowProfile + 209] = (byte)NewName.Length;
                for (int i = 0; i < NewName.Length; i++)
                {
                    ProfileData[256 * NowProfile + 210 + i] = NewName[i];
                }
                Rename.Visibility = Visibility.Hidden;
                Rename.IsEnabled = false;
            }
        }

        /// <summary>
        /// Each profile's name is read from offset 209 (length) and 210 (46 bytes, 23 characters)
        /// of its block, i.e. 465/466, 721/722 and 977/978.
        /// </summary>
        private void LoadProfileName()
        {
            byte[] NewName = new byte[0x2E];
            for (int a = 0; a < 0x2E; a++)
            {
                NewName[a] = ProfileData[466 + a];
            }
            try
            {
                // Remove keeps length / 2 characters. A length whose half exceeds 23, such as
                // erased 0xFF, throws, and the radio keeps its previous label.
                Profile1.Content = System.Text.Encoding.Unicode.GetString(NewName).Remove(ProfileData[465] / 2);
                // The uppercase default and an empty name are both shown as "Profile1".
                if (Profile1.Content.ToString() == "PROFILE1" || Profile1.Content.ToString() == "") 
                    Profile1.Content = "Profile1";
                this.Profile1.ToolTip = Profile1.Content;
            }
            catch (Exception) { }
            for (int a = 0; a < 0x2E; a++)
            {
                NewName[a] = ProfileData[722 + a];
            }
            try
            {
                this.Profile2.Content = System.Text.Encoding.Unicode.GetString(NewName).Remove(ProfileData[721] / 2);
                if (Profile2.Content.ToString() == "PROFILE2" || Profile2.Content.ToString() == "") 
                    Profile2.Content = "Profile2";
                this.Profile2.ToolTip = Profile2.Content;
            }
            catch (Exception) { }
            for (int a = 0; a < 0x2E; a++)
            {
                NewName[a] = ProfileData[978 + a];
            }
            try
            {
                this.Profile3.Content = System.Text.Encoding.Unicode.GetString(NewName).Remove(ProfileData[977] / 2);
                if (Profile3.Content.ToString() == "PROFILE3" || Profile3.Content.ToString() == "") 
                    Profile3.Content = "Profile3";
                this.Profile3.ToolTip = Profile3.Content;
            }
            catch (Exception) { }
        }
        private void ListBoxItem_Selected(object sender, RoutedEventArgs e)
        {
            ListBoxItem LBI = (ListBoxItem)sender;
            // The cycle mask is hidden first and shown again only for S3.
            cyclemask.Visibility = Visibility.Hidden;
            // The reverse of LoadLightPage's mapping; the two are kept in step.
            if (LBI.Name == "S1") { ProfileData[256 * NowProfile + 25] = 1; }
            else if (LBI.Name == "S2") { ProfileData[256 * NowProfile + 25] = 2; }
            else if (LBI.Name == "S3") { cyclemask.Visibility = Visibility.Visible; ProfileData[256 * NowProfile + 25] = 3; }
            else if (LBI.Name == "S4") { ProfileData[256 * NowProfile + 25] = 0; }
            else if (LBI.Name == "S5") { ProfileData[256 * NowProfile + 25] = 4; }
            Write.IsEnabled = true;
        }
        #endregion
        #region 滑鼠顏色界面轉換

        /// <summary>
        /// Places the wheel pointer and triangle marker for a colour. A colour with all three
        /// channels non-zero is treated as a triangle blend. Any other is searched as an exact
        /// wheel pixel, and nothing moves when no pixel matches.
        /// </summary>
        private void FindColorPoint(byte R, byte G, byte B)
        {
            if (!ColorSelflag)
            {
                if (R != 0 && G != 0 && B != 0)
                {
                    SetColorTrianglePoint(R, G, B); return;
                }
                System.Drawing.Color P;
                for (int i = 0; i < ColorBitmap.Width; i++)
                {
                    for (int j = 0; j < ColorBitmap.Height; j++)
                    {
                        P = ColorBitmap.GetPixel(i, j);
                        if (P.A != 0 && P.R == R && P.G == G && P.B == B)
                        {
                            // For a colour found on the wheel, the marker always goes to the same
                            // place, whatever the pixel.
                            this.Circle1.Margin = new Thickness(28, 100, 0, 0);
                            SetColorPoint(i, j, R, G, B);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the wheel pointer toward (X, Y) and redraws the triangle for (R, G, B) the same
        /// way the constructor does.
        /// </summary>
        private void SetColorPoint(int X, int Y, byte R, byte G, byte B)
        {
            #region 滑瓶
            Circle.RenderTransform =
                new RotateTransform((Math.Atan2(83 - (Y), 83 - (X))) / Math.PI * 180 + 270);
            #endregion
            #region 三角型
            double R1 = 255, R2 = 255, G2 = 255;
            for (int i = 0; i < ColorSel.Height; i++)
            {
                R1 = R2 = G2 = 255;
                R1 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                R2 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                G2 *= ((ColorSel.Height - 1 - i) / (ColorSel.Height - 1));
                for (int j = 0; j < ColorSel.Width; j++)
                {
                    double Jump = i / 3.0;
                    Jump = System.Math.Round(Jump, MidpointRounding.ToEven);
                    double Now = ColorSel.Width - 1 - j + Jump;
                    if (Now >= ColorSel.Width - 1) Now = ColorSel.Width - 1;
                    ColorBitmap1.SetPixel((int)Now, (int)(ColorSel.Height - 1 - i),
                    System.Drawing.Color.FromArgb(255,
                            (int)(R1 - (R1 - R * (ColorSel.Height - i) / ColorSel.Height) / 90 * j),
                            (int)(R2 - (R2 - G * (ColorSel.Height - i) / ColorSel.Height) / 90 * j),
                            (int)(G2 - (G2 - B * (ColorSel.Height - i) / ColorSel.Height) / 90 * j)));
                }
            }

            ImageBrush BGR = new ImageBrush();
            IntPtr hBitmap = ColorBitmap1.GetHbitmap();
            BGR.ImageSource = (ImageSource)System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
                IntPtr.Zero, System.Windows.Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBitmap);
            ColorSel.Fill = BGR;
            BGR = null;
            #endregion
        }
        /// <summary>
        /// 設定顏色的image座標，同時將RGB色彩第2-3位補為0做定位修正然後丟入設定程序
        /// </summary>
        private void SetColorTrianglePoint(byte R, byte G, byte B)
        {
            System.Drawing.Color P;
            byte n1 = 0, n2 = 0, n3 = 0;
            // Only a channel strictly below both others is zeroed to get the hue, so (200, 120,
            // 40) gives (200, 120, 0). Ties keep both, so (100, 50, 50) stays as it is. Three
            // equal channels drop green: (100, 100, 100) becomes (100, 0, 100).
            if (R >= G || R >= B) n1 = R;
            if (G >= R || G >= B) n2 = G;
            if (B >= R || B >= G) n3 = B;
            if (n1 == n2 && n2 == n3) n2 = 0;
            // SetColorPoint redraws the triangle for that hue before the search below, so the
            // exact RGB is looked up in the new triangle.
            for (int i = 0; i < ColorBitmap.Width; i++)
            {
                for (int j = 0; j < ColorBitmap.Height; j++)
                {
                    P = ColorBitmap.GetPixel(i, j);
                    if (P.A != 0 && P.R == n1 && P.G == n2 && P.B == n3)
                    {
                        SetColorPoint(i, j, n1, n2, n3);
                        j = ColorBitmap.Height;
                        i = ColorBitmap.Width;
                        break;
                    }
                }
            }
            // The marker moves only when the triangle holds the exact RGB; otherwise it stays
            // where it was.
            for (int i = 0; i < ColorBitmap1.Width; i++)
            {
                for (int j = 0; j < ColorBitmap1.Height; j++)
                {
                    P = ColorBitmap1.GetPixel(i, j);
                    if (P.A != 0 && P.R == R && P.G == G && P.B == B)
                    {
                        if (i >= ColorBitmap1.Width) i = ColorBitmap1.Width - 1;
                        if (j >= ColorBitmap1.Height) j = ColorBitmap1.Height - 1;
                        ColorBitmap1.GetPixel(i, j);
                        this.Circle1.Margin = new Thickness((int)(ColorSel.Margin.Left + i) - 8,
                            (int)(ColorSel.Margin.Top + j) - 8, 0, 0);
                        return;
                    }
                }
            }
        }
        #endregion


        private void CalONCheck_Checked(object sender, RoutedEventArgs e)
        {
            this.SurfaceEN.Visibility = Visibility.Visible;
            ProfileData[256 * NowProfile + 11] = 0x01;
            // Unchecking and rechecking PS forces RadioButton_Checked, which reselects this
            // profile's surface and enables Write.
            PS.IsChecked = false;
            PS.IsChecked = true;
        }

        private void CalONCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            SurfaceEN.Visibility = Visibility.Hidden;
            ProfileData[256 * NowProfile + 11] = 0x00;
            Write.IsEnabled = true;
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton Rb = (RadioButton)sender;
            if (Rb.Name == "PS")
            {
                this.PresetSurfaces.Visibility = Visibility.Visible;
                try
                {
                    // Resetting to -1 first makes SelectionChanged fire even when the stored index
                    // equals the current one.
                    SURList.SelectedIndex = -1;
                    SURList.SelectedIndex = ProfileData[256 * NowProfile + 10];
                }
                catch (SystemException)
                {
                    SURList.SelectedIndex = 0;
                }
                // An index the list cannot take, such as 0xFF, ends as 0 whether the setter throws
                // or leaves -1.
                if (SURList.SelectedIndex == -1)
                {
                    SURList.SelectedIndex = 0;
                }
                try
                {
                    SURList.ScrollIntoView(SURList.Items[SURList.SelectedIndex]);
                    Write.IsEnabled = true;
                }
                catch (SystemException) { }
            }
            else if (Rb.Name == "MC")
            {
                // Manual calibration: no preset list; the last surface entry (no picture) is
                // selected, which stores offsets 10 and 12-14 through SURList_SelectionChanged.
                this.PresetSurfaces.Visibility = Visibility.Hidden;
                SURList.SelectedIndex = -1;
                SURList.SelectedIndex = SURList.Items.Count - 1;
            }
        }

        private void SURList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SURList.SelectedIndex != -1)
            {
                switch (SURList.SelectedIndex)
                {
                    case 0: LabelSet.BackGround(PPP, new Uri(@"pack://application:,,,/P302;component/Resources/Whetstone.png", UriKind.Absolute)); break;
                    case 1: LabelSet.BackGround(PPP, new Uri(@"pack://application:,,,/P302;component/Resources/Sheath.png", UriKind.Absolute)); break;
                    case 2: LabelSet.BackGround(PPP, new Uri(@"pack://application:,,,/P302;component/Resources/cloth.png", UriKind.Absolute)); break;
                    case 3: LabelSet.BackGround(PPP, new Uri(@"pack://application:,,,/P302;component/Resources/plastic.png", UriKind.Absolute)); break;
                    case 4: LabelSet.BackGround(PPP, new Uri(@"pack://application:,,,/P302;component/Resources/glass.png", UriKind.Absolute)); break;
                    case 5: LabelSet.BackGround(PPP, new Uri(@"pack://application:,,,/P302;component/Resources/iron.png", UriKind.Absolute)); break;
                    case 6: PPP.Background = null; break;
                }
                // The stored lift level is toggled false then true so BRIGHTRadio_Checked runs for
                // the newly selected surface and recomputes offsets 12 and 13. Any level other
                // than 1 or 2 falls back to Low.
                switch (ProfileData[256 * NowProfile + 14])
                {
                    case 1: Mid.IsChecked = false; Mid.IsChecked = true; break;
                    case 2: High.IsChecked = false; High.IsChecked = true; break;
                    default: Low.IsChecked = false; Low.IsChecked = true; break;
                }
                // The index is stored after the lift values, which read SURList.SelectedIndex
                // directly.
                ProfileData[256 * NowProfile + 10] = (byte)SURList.SelectedIndex;
                Write.IsEnabled = true;
            }
        }

    }
}
