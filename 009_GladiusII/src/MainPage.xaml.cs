using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using IniHelper = ClaymoreAgent.IniHelper;
using StrixImpact;

namespace GladiusII
{
    /// <summary>
    /// The page a host shows for this mouse: the profile list (LvProfile), the Buttons,
    /// Performance, Lighting and Calibration tabs in one canvas, the LinkProgram and Animation
    /// panels above them, and the firmware check on the first showing.
    /// </summary>
    public partial class MainPage : UserControl
    {
        private const int PROFILE_SIZE = 3;

        private static MainPage m_instance;

        //use for language
        public static int LANGUAGE_CODE = 0;

        /// <summary>Set by the host while its lighting sync runs; linked programs then switch no profile.</summary>
        public bool bSync = false;

        private bool m_bFirmwareChecked = false;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public static MainPage getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MainPage();
            }
            return m_instance;
        }

        public MainPage()
        {
            try
            {
                // Set first: the pages built below read MainPage.getInstance() while they start.
                m_instance = this;
                InitializeComponent();

                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Performance.getInstance());
                CvFunction.Children.Add(Lighting.getInstance());
                CvFunction.Children.Add(Calibration.getInstance());
                CvOverlay.Children.Add(LinkProgram.getInstance());
                CvOverlay.Children.Add(Animation.getInstance());
                Buttons.getInstance().Visibility = Visibility.Hidden;
                Performance.getInstance().Visibility = Visibility.Hidden;
                Lighting.getInstance().Visibility = Visibility.Hidden;
                Calibration.getInstance().Visibility = Visibility.Hidden;
                LinkProgram.getInstance().Visibility = Visibility.Collapsed;

                LvProfile.SelectedIndex = 0;

                // Watch the programs linked to the profiles until the application ends.
                for (int i = 0; i < PROFILE_SIZE; i++)
                {
                    string strLink = IniHelper.getInstance().getCommonConfig("Link Program", (i + 1).ToString());
                    LinkProgram.getInstance().SetLinkProgram(i, Path.GetFileNameWithoutExtension(strLink));
                }
                Dispatcher.ShutdownStarted += (s, e) => LinkProgram.getInstance().DestroyLinkProgramMonitoring();

                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][MainPage] Exception: " + ex.Message.ToString());
            }
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    if (RBtnButtons.IsChecked == false && RBtnPerformance.IsChecked == false && RBtnLighting.IsChecked == false && RBtnCalibration.IsChecked == false)
                    {
                        RBtnButtons.IsChecked = true;
                    }

                    LoadMultiLanguages(LANGUAGE_CODE);

                    if (!m_bFirmwareChecked)
                    {
                        m_bFirmwareChecked = true;
                        CheckFirmware();
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][MainPage_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Offers the firmware update unless one runs, the skip box of Update_Warning turned the
        /// check off, no update package (Upgrade_GladiusII, read by the update tool) is here, or no
        /// such mouse is connected. Update runs the update tool from this folder.
        /// </summary>
        private void CheckFirmware()
        {
            if (Protocol.getInstance().bUpdating) return;

            string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!File.Exists(strDir + "\\Upgrade_GladiusII\\version.ini")) return;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\BRIVERIA\\ROG Armoury");
            if (key != null && key.GetValue("CheckFirmware") != null && key.GetValue("CheckFirmware").ToString() == "FALSE")
                return;

            if (!Protocol.getInstance().GetHandle(0x0B05, 0x1845, 1, 0xFF01)) return;

            Update_Warning warning = new Update_Warning();
            if (warning.ShowDialog() == true)
            {
                Protocol.getInstance().bUpdating = true;
                Update update = new Update(strDir);
                update.ShowDialog();
            }
        }

        /// <summary>Switches the device to the chosen profile and reloads the page on show.</summary>
        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (LvProfile.SelectedIndex < 0) return;

                Protocol.getInstance().SetProfile(LvProfile.SelectedIndex);

                if (Buttons.getInstance().IsVisible) Buttons.getInstance().CreateLabelButton();
                if (Performance.getInstance().IsVisible) Performance.getInstance().LoadPerformanceSettings();
                if (Lighting.getInstance().IsVisible) Lighting.getInstance().LoadEffectSettings();
                if (Calibration.getInstance().IsVisible) Calibration.getInstance().LoadSettings();
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Profile_SelectionChanged] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>Opens LinkProgram for the profile whose link button was pressed.</summary>
        private void ProfileLink_Click(object sender, RoutedEventArgs e)
        {
            int iProfileIndex = (sender == BtnProfileLink1) ? 0 : (sender == BtnProfileLink2) ? 1 : 2;
            ListViewItem item = (ListViewItem)LvProfile.Items[iProfileIndex];

            LinkProgram.getInstance().SetProfile(item.Content.ToString(), iProfileIndex);
            LinkProgram.getInstance().Visibility = Visibility.Visible;
        }

        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Buttons.getInstance().Visibility = Visibility.Hidden;
                Performance.getInstance().Visibility = Visibility.Hidden;
                Lighting.getInstance().Visibility = Visibility.Hidden;
                Calibration.getInstance().Visibility = Visibility.Hidden;

                if (RBtnButtons.IsChecked == true)
                    Buttons.getInstance().Visibility = Visibility.Visible;
                else if (RBtnPerformance.IsChecked == true)
                    Performance.getInstance().Visibility = Visibility.Visible;
                else if (RBtnLighting.IsChecked == true)
                    Lighting.getInstance().Visibility = Visibility.Visible;
                else if (RBtnCalibration.IsChecked == true)
                    Calibration.getInstance().Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][FunctionTab_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>Stores the code and reloads the text of every page.</summary>
        public void LoadMultiLanguages(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
            try
            {
                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "BUTTONS");
                RBtnPerformance.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "PERFORMANCE");
                RBtnLighting.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "LIGHTING");
                RBtnCalibration.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "CALIBRATION");

                Buttons.getInstance().LoadMultiLanguages();
                for (int i = 0; i < Buttons.getInstance().keyAssignment.Length; i++)
                {
                    Buttons.getInstance().keyAssignment[i].CreateFunctionItem();
                }
                Performance.getInstance().LoadMultiLanguages();
                Lighting.getInstance().LoadMultiLanguages();
                Calibration.getInstance().LoadMultiLanguages();
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][LoadMultiLanguages] Exception: " + ex.Message.ToString());
            }
        }
    }
}
