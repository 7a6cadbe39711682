using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using vc = System.Runtime.InteropServices.VarEnum;
using SR = System.Drawing;
using System.Windows.Markup;

namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : Window
    {
        /// <summary>
        /// Pushes the strings of the current language into every labelled control. Several controls
        /// share one string (Text059, Text064, Text065, Text040), so changing one of those texts
        /// changes them all.
        /// </summary>
        private void PathUIString()
        {
            OFFL.Content = MainPage.Language.Text127;
            DIML.Content = MainPage.Language.Text128;
            NORMALL.Content = MainPage.Language.Text129;
            BrightL.Content = MainPage.Language.Text130;
            BRIGHTNESS.Content = MainPage.Language.Text131;
            DPIV_Copy.Content = MainPage.Language.Text059;
            DPIV_Copy1.Content = MainPage.Language.Text059;
            PM.Content = MainPage.Language.Text006;
            PP.Content = MainPage.Language.Text007;
            Default.Content = MainPage.Language.Text008;
            Save.Content = MainPage.Language.Text009;
            Button_Set.Content = MainPage.Language.Text001;
            Performace.Content = MainPage.Language.Text002;
            Calibration.Content = MainPage.Language.Text003;
            Calibration_Copy.Content = MainPage.Language.Text004;
            Macro_B.Content = MainPage.Language.Text005;
            SEN1.Content = MainPage.Language.Text126;
            ACCELERATION.Content = MainPage.Language.Text026;
            SEN2.Content = MainPage.Language.Text029;
            ANGLE_SNAPPING.Content = MainPage.Language.Text024;
            POLLINGRATE.Content = MainPage.Language.Text025;
            Speed.Content = MainPage.Language.Text060;
            Sen.Content = MainPage.Language.Text030;
            Acceleration.Content = MainPage.Language.Text061;
            Deceleration.Content = MainPage.Language.Text062;
            LIGHTING_EFFECTS.Content = MainPage.Language.Text032;
            Breathing.Content = MainPage.Language.Text033;
            Steady.Content = MainPage.Language.Text034;
            LIGHTING_SWITCH.Content = MainPage.Language.Text035;
            Wheel.Text = MainPage.Language.Text063;
            DPI_L.Text = MainPage.Language.Text103;
            Sign.Text = MainPage.Language.Text036;
            WL.Content = MainPage.Language.Text065;
            DL.Content = MainPage.Language.Text065;
            RL1.Content = MainPage.Language.Text064;
            RL.Content = MainPage.Language.Text065;
            WL1.Content = MainPage.Language.Text064;
            DL1.Content = MainPage.Language.Text064;
            Opensurface.Content = MainPage.Language.Text066;
            AK47_Mouse_pad.Content = MainPage.Language.Text040;
            Other_Mouse_pad.Content = MainPage.Language.Text041;
            AK47_Mouse_pad_Copy.Content = MainPage.Language.Text040;
            Mouse_lift_distance.Content = MainPage.Language.Text067;
            MouseDis_2.Text = MainPage.Language.Text068;
            S1.Content = MainPage.Language.Text042;
            S2.Content = MainPage.Language.Text043;
            S3.Content = MainPage.Language.Text044;
            S4.Content = MainPage.Language.Text045;
            S5.Content = MainPage.Language.Text046;
        }

        OpenFileDialog OpenFolder = new OpenFileDialog();

        MainPage.Macro.Macrox KeyData = new MainPage.Macro.Macrox();
        ArrayList MacroData = new ArrayList();
        int filecount = 2;

        Window PopWindow = new GLADIUS.共用視窗.PopMessage();
        Window MacroPage = new Macro();

        /// <summary>
        /// Personal is the user's Documents folder. The trailing backslash lets a file name be
        /// appended directly.
        /// </summary>
        string MacroFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\BRIVERIA\ELVAVEL\ELVAVEL Armoury\OBSALIX\Macro\";
        string ProfileFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\BRIVERIA\ELVAVEL\ELVAVEL Armoury\OBSALIX\Profile\";

        string Mode = "MousePName";

        TextBox Rename = new TextBox();
        TextBox PRename = new TextBox();


        private Matrix m;

        Key ALT = Key.None;
        Key F4 = Key.None;
        bool RecordON = false;
        int ChangeLine = 0;
        int df = 0;
        bool MouseInButton = false;

        int Temp = 0;
        Window ButtonAssigment;

        string[] ProfileFilePath = { };

        TextBox MacroReCommand;
        Label A;

        SolidColorBrush Color1 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(141, 141, 141));
        SolidColorBrush Color2 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(198, 198, 198));
        SolidColorBrush Color3 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        SolidColorBrush Color4 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(102, 18, 13));
        SolidColorBrush Color5 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(212, 48, 39));
        SolidColorBrush Color6 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(212, 48, 39));
        SolidColorBrush Color7 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(210, 210, 210));
        SolidColorBrush Color8 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(57, 57, 57));
        SolidColorBrush Color9 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(184, 48, 39));
        SolidColorBrush Color10 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(223, 51, 39));
        SolidColorBrush Color11 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(142, 19, 11));
        SolidColorBrush Color12 = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(64, 11, 7));
        int x = 114;
        int y = 107;
        int R1 = 48;
        int R2 = 132;

        RegistryKey Regkey;
        double TopW;
        double LeftW;
        bool mouseisincom = false;
        bool Pagechange = false;
        int SQ = 0;
        int SM = 0;
        int SH = 0;
        int BSQ = 0;
        int BSM = 0;
        int BSH = 0;
        System.Windows.Point XY;
        bool DPI1mouseisdown = false;
        ListBoxItem ReListBoxItem;
        RadioButton RePListBoxItem;
        bool MDrag = false;
        bool Drag = false;
        public AK47(string HID, string Mouse, double X, double Y, int Lan)
        {
            // The named controls only exist after InitializeComponent, so every later step that
            // touches a control has to come after it.
            InitializeComponent();
            TopW = X;
            LeftW = Y;
            // The language is chosen before PathUIString runs; the other order would fill the
            // labels with the previous language.
            MainPage.Language.LanguageSelect(Lan);
            PathUIString();

            MainPage.Define.HIDDevice = HID;
            MainPage.Define.MouseDevice = Mouse;

            // A null background paints nothing and, in WPF, is not hit-testable. This differs from
            // a Transparent brush, which still takes mouse input.
            B1P.Background = null;
            B2P.Background = null;
            B3P.Background = null;
            B4P.Background = null;
            B5P.Background = null;
            B6P.Background = null;
            B7P.Background = null;
            B8P.Background = null;

            // CreateDirectory also builds any missing parent folders and does nothing if the
            // folder already exists. That makes it safe on every start.
            Directory.CreateDirectory(MacroFolder);
            Directory.CreateDirectory(ProfileFolder);

            // The window opens on the button-assignment tab. The other groups are collapsed and
            // disabled, so they neither show nor take input until their tab is picked.
            MainPage.LabelSet.Page_Select(true, false, false, false, false, false);
            ButtonAss.IsEnabled = true;
            Performace_G.IsEnabled = false;
            Surface_G.IsEnabled = false;
            Page4.IsEnabled = false;

            ButtonAss.Visibility = Visibility.Visible;
            Performace_G.Visibility = Visibility.Collapsed;
            Surface_G.Visibility = Visibility.Collapsed;
            Page4.Visibility = Visibility.Collapsed;
            // The active tab gets the Ftab_d image with white text (Color3). The inactive tabs get
            // Ftab_n with grey text (Color1, 141,141,141).
            MainPage.LabelSet.BackGround(Button_Set, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);
            MainPage.LabelSet.BackGround(Performace, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(Calibration, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(Calibration_Copy, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
        }
        //ButtonAssigment
        private void ShowWindow(string S, byte B)
        {
            // Closes any window left from an earlier call, so at most one assignment window
            // exists.
            if (ButtonAssigment != null)
            {
                ButtonAssigment.Close();
            }
            ButtonAssigment = null;
            if (ButtonAssigment == null)
            {
                // The field was cleared just above, so a fresh window is always built here, with
                // this window's current Top and Left.
                ButtonAssigment = new ButtonAssigment(S, Top, Left, B);
                // The owner has to be set before ShowDialog. An owned window stays above this one
                // and is minimized with it.
                ButtonAssigment.Owner = this;
            }
            // ShowDialog blocks until the dialog closes, so the flag checked below already holds
            // the dialog's result.
            ButtonAssigment.ShowDialog();
            ButtonAssigment = null;
            if (MainPage.Define.ButtonOKCancel)
            {
                SaveButtonEN();
            }
        }
    }
}
