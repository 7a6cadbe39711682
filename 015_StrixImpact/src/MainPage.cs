/*
 * Hosts the Buttons, Performance and Lighting pages in one canvas, switches between them with
 * three radio-button tabs, and reloads all their interface text each time it becomes visible. Each
 * showing also runs the firmware flow. A required update goes straight to the Upgrade dialog.
 * Otherwise CheckFW decides whether to offer one through Upgrade_Warning. State lives in the
 * Protocol, DeviceInfo, Interface and MultiLang singletons, and LANGUAGE_CODE is the one static
 * value that every text loader reads. setSyncMask turns the firmware flow off while the sync
 * overlay is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using Microsoft.Win32;


namespace StrixImpact
{
    public partial class MainPage : UserControl
    {
        
        private const int PROFILE_SIZE = 1;
        private TextBox[] tbProfileName = new TextBox[PROFILE_SIZE];
        private bool m_bInit;
        /// <summary>
        /// Shared instance returned by getInstance. The constructor also stores itself here, so the
        /// instance WPF builds from markup becomes the shared one.
        /// </summary>
        private static MainPage m_instance;

        //use for language
        public static int LANGUAGE_CODE = 0;

        private static RegistryKey NextKey(RegistryKey parent, RegistryKey child)
        {
            if (parent != Registry.CurrentUser) parent.Close();
            return child;
        }

        /// <summary>
        /// Decides whether to offer an optional firmware update. It returns false while an update
        /// is running, when the registry setting disables checks, or when the normal-mode HID
        /// handle can't be opened. In bootloader mode a missing IAP handle returns true, so an
        /// update is still offered. Every other path returns the result of CheckLocalUpdate(false).
        /// </summary>
        private Boolean CheckFW()
        {
            if (Interface.getInstance().bUpdating) return false;

            // Creates the two-level key under HKCU\Software if it is missing, so the OpenSubKey
            // chains below find it. Each chain starts again from Registry.CurrentUser.
            RegistryKey hkcu = Registry.CurrentUser;
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("Software", true));
            hkcu = NextKey(hkcu, hkcu.CreateSubKey("BRIVERIA"));

            hkcu = NextKey(hkcu, Registry.CurrentUser);
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("Software", true));
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("BRIVERIA", true));
            hkcu = NextKey(hkcu, hkcu.CreateSubKey("ROG Armoury"));

            hkcu = NextKey(hkcu, Registry.CurrentUser);
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("Software", true));
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("BRIVERIA", true));
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("ROG Armoury", true));

            hkcu = NextKey(hkcu, Registry.CurrentUser);
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("Software", true));
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("BRIVERIA", true));
            hkcu = NextKey(hkcu, hkcu.OpenSubKey("ROG Armoury", true));

            object checkFirmware = hkcu.GetValue("CheckFirmware");
            hkcu.Close();

            // Only the exact text FALSE disables checking. A missing value or any other text, such
            // as lower-case false, lets the check go on.
            if (checkFirmware != null)
            {
                //DisbleFWupdate
                if (checkFirmware.ToString() == "FALSE")
                {
                    return false;
                }
            }
            
            bool bRet = false;
            bool bGetHandle = false;

            // In normal mode the application-mode HID handle is required, because without it
            // nothing can be checked.
            if (!DeviceInfo.getInstance().bBootloaderMode)
            {
                bRet = Protocol.getInstance().getHidHandle();
                if (!bRet)
                {
                    OutputDebugString("[StrixImpact] Can not get handle");
                    return false; //can't find our hid device
                }
            }
            else
            {
                if (!Protocol.getInstance().getHidHandle_IAP())
                {  //in bootloader mode have no ap mode interface
                    OutputDebugString("[StrixImpact] Can not get handle(Bootloader)");
                    return true; //can't find our hid device in bootloader mode , should update ignore control interface
                }
            }

            // Reached in normal mode with a handle, or in bootloader mode once the IAP handle
            // opens. Here the local update check alone decides the result.
            if (Interface.getInstance().CheckLocalUpdate(false))
            {
                bGetHandle = true;
            }
            
            return bGetHandle;
        }
        
        /// <summary>
        /// Writes a message to the debugger output through kernel32. Every catch block in this page
        /// reports through it.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);
        /// <summary>
        /// Creates the page on the first call, and later calls return the same instance.
        /// </summary>
        public static MainPage getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MainPage();
            }
            return m_instance;
            
        }

        public bool bFWupdatEnabled = true;

        public MainPage()
        {
            // All set-up runs inside one try. An exception stops the remaining steps, is only
            // written to debugger output, and leaves a partly built page.
            try
            {
                InitializeComponent();            
                Protocol.getInstance().LoadStrixImpactLibraryAP();

                // The three tab pages are singletons placed in the same canvas, and
                // FunctionTab_Checked shows one of them by switching their Visibility.
                CvFunction.Children.Add(Buttons.getInstance());
                CvFunction.Children.Add(Performance.getInstance());
                CvFunction.Children.Add(Lighting.getInstance());

                // Language and firmware work happens each time the page becomes visible, not in
                // the constructor.
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
                
                m_instance = this;
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][MainPage] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Acts only when the page turns visible. A default tab is chosen and the text reloaded
        /// before any device check, so the text is current even when no device is present.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    bool bSuccessful = false;
                    //set default check button.
                    if (RBtnButtons.IsChecked == false && RBtnPerfotmance.IsChecked == false && RBtnLighting.IsChecked == false)
                    {
                        // Checking Buttons raises FunctionTab_Checked, which shows its page when
                        // no tab has been chosen yet.
                        RBtnButtons.IsChecked = true;
                    }

                    LoadMultiLanguages(LANGUAGE_CODE);
                    // With no device, the firmware steps and SetKeyLog are both skipped.
                    if (DeviceInfo.getInstance().bNoDevice) //no device , return
                        return;
                    // False while the sync overlay is shown (see setSyncMask). In that case
                    // neither the update flow nor SetKeyLog runs.
                    if (bFWupdatEnabled)
                    {
                        // A required update skips the warning and opens Upgrade directly, using
                        // CheckLocalUpdate(true) where the optional path uses false.
                        if (DeviceInfo.getInstance().CheckFWUpdateNeed())
                        {
                            if (Interface.getInstance().CheckLocalUpdate(true))
                            {
                                Upgrade upgrade = new Upgrade();
                                upgrade.ChangeMultiLangUI();
                                upgrade.ShowDialog();
                                bSuccessful = upgrade.bSuccessful;

                                // Returning here means SetKeyLog is never called after a failed
                                // upgrade.
                                if (!bSuccessful) return;//if upgrade fail , dont't open profile 
                            }
                        }
                        else if (CheckFW())
                        {
                            OutputDebugString("[StrixImpact][CheckFW]----show ");
                            Upgrade_Warning w = new Upgrade_Warning();
                            // The upgrade goes ahead only when the dialog returns true.
                            if (w.ShowDialog() == true)
                            {
                                if (Interface.getInstance().CheckLocalUpdate(false))
                                {
                                    Upgrade upgrade = new Upgrade();
                                    upgrade.ChangeMultiLangUI();
                                    upgrade.ShowDialog();
                                    bSuccessful = upgrade.bSuccessful;

                                    if (!bSuccessful) return;//if upgrade fail , dont't open profile 
                                }
                            }
                        }
                        // Runs when bSetstat_1 is set or bSetstat is clear. Because bSetstat_1 is
                        // cleared first, a set bSetstat_1 triggers SetKeyLog once, while a clear
                        // bSetstat triggers it on every showing.
                        if (Protocol.Setstat_flag.bSetstat_1 || !Protocol.Setstat_flag.bSetstat)
                        {
                            Protocol.Setstat_flag.bSetstat_1 = false;
                            Protocol.getInstance().SetKeyLog(0, true);
                        }
                    }                  
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][MainPage_VisibleChanged] Exception: " + ex.Message.ToString());
            }
        }

        private void Profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void ProfileName_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void ProfileLink_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to both Checked and Unchecked of all three tabs. Every call first hides all three
        /// pages, then shows the sender's page only if the sender is now checked. A call raised by
        /// Unchecked therefore only hides.
        /// </summary>
        private void FunctionTab_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Buttons.getInstance().Visibility = Visibility.Hidden;
                Performance.getInstance().Visibility = Visibility.Hidden;
                Lighting.getInstance().Visibility = Visibility.Hidden;

                if (sender == RBtnButtons)
                {
                    if (RBtnButtons.IsChecked == true)
                    {
                        Buttons.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender == RBtnPerfotmance)
                {
                    if (RBtnPerfotmance.IsChecked == true)
                    {
                        Performance.getInstance().Visibility = Visibility.Visible;
                    }
                }
                else if (sender == RBtnLighting)
                {
                    if (RBtnLighting.IsChecked == true)
                    {
                        Lighting.getInstance().Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][FunctionTab_Checked] Exception: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only stores the code. The shown text changes once LoadMultiLanguages runs.
        /// </summary>
        public void SetLanguage(int iLanguageCode)
        {
            MainPage.LANGUAGE_CODE = iLanguageCode;
        }

        /// <summary>
        /// Stores the code, then refreshes every page's text. Each loader catches its own
        /// exceptions, so one failing page doesn't stop the rest.
        /// </summary>
        public void LoadMultiLanguages(int iLanguageCode)
        {
            SetLanguage(iLanguageCode);

            LoadMultiLanguages_MainPage();
            LoadMultiLanguages_Buttons();
            LoadMultiLanguages_KeyAssignment();
            LoadMultiLanguages_Performance();
            LoadMultiLanguages_Lighting();
            LoadMultiLanguages_Calibration();
        }

        private void LoadMultiLanguages_MainPage()
        {
            try
            {
                // The English text is both the INI key and the fallback, so a missing entry shows
                // that text unchanged.
                RBtnButtons.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "BUTTONS");
                RBtnPerfotmance.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "PERFORMANCE");
                RBtnLighting.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "LIGHTING");

                // The whole sentence is the lookup key, so the INI entries must use exactly this
                // wording or the English text is shown.
                lblSyncMask1.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "All the Armoury devices are in lighting synchronization mode. Please disable this in the SYNC section before customizing the lighting effects on each individual device.");
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][LoadMultiLanguages_MainPage] Exception: " + ex.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Buttons() 
        {
            try
            {
                Buttons.getInstance().BtnDefault.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "DEFAULT");
                Buttons.getInstance().BtnSave.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "SAVE");
                // Buttons then updates its remaining text itself.
                Buttons.getInstance().ChangeMultiLangUI();
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][LoadMultiLanguages_Buttons_Top] Exception: " + ex.Message.ToString());
            }
        }

        private void LoadMultiLanguages_KeyAssignment()
        {
            try
            {
                //update button naming.
                for (int j = 0; j < Buttons.getInstance().keyAssignment.Length; j++)
                {
                    // Each key assignment recreates its function items, so their names follow the
                    // current LANGUAGE_CODE.
                    Buttons.getInstance().keyAssignment[j].CreateFunctionItem();
                }

                // KeyAssignment is a separate singleton, so its labels are set here even when it
                // isn't shown.
                KeyAssignment.getInstance().TbMsFunc.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Mouse Function");
                KeyAssignment.getInstance().TbKbFunc.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Keyboard Function");
                KeyAssignment.getInstance().TbMacro.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Macro");
                KeyAssignment.getInstance().TbWinShortcuts.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Windows Shortcuts");
                KeyAssignment.getInstance().TbMultiMedia.Text = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Multimedia");
                KeyAssignment.getInstance().BtnCancel.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "CANCEL");
                KeyAssignment.getInstance().BtnOK.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "OK");

            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][LoadMultiLanguages_KeyAssignment] Exception: " + ex.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Performance()
        {
            try
            {
                // Performance has its own DEFAULT and SAVE buttons, separate from those on Buttons
                // and Lighting, so each set is filled in.
                Performance.getInstance().BtnDefault.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "DEFAULT");
                Performance.getInstance().BtnSave.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "SAVE");

                Performance.getInstance().LblDPI1.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "DPI (LED OFF)");
                Performance.getInstance().LblDPI2.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "DPI (LED ON)");
                Performance.getInstance().LblACCELERATION_DECELERATION.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "ACCELERATION / DECELERATION");
                Performance.getInstance().LblPollingRate.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "POLLING RATE");
                Performance.getInstance().SpeedOfHandMovement.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Speed of hand movement");
                Performance.getInstance().LblAcceleration.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Acceleration");
                Performance.getInstance().LblDeceleration.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Deceleration");
                Performance.getInstance().LblButtonResponse.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "BUTTON RESPONSE");
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][LoadMultiLanguages_Performance] Exception: " + ex.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Lighting()
        {
            try
            {
                // The effect list is rebuilt before the labels, so its entries are created again
                // under the current LANGUAGE_CODE.
                Lighting.getInstance().CreateEffectList();

                Lighting.getInstance().BtnDefault.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "DEFAULT");
                Lighting.getInstance().BtnSave.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "SAVE");
                Lighting.getInstance().LblEffects.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "EFFECTS");
                Lighting.getInstance().LblBrightness.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "BRIGHTNESS");
                Lighting.getInstance().LblTitle.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "DPI INDICATOR");
                Lighting.getInstance().RBtn_On.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "On");
                Lighting.getInstance().RBtn_Off.Content = MultiLang.getInstance().getLanguageString(LANGUAGE_CODE, "Off");
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][LoadMultiLanguages_Lighting] Exception: " + ex.Message.ToString());
            }
        }

        private void LoadMultiLanguages_Calibration()
        {
        }

        /// <summary>
        /// Showing the sync overlay turns off the firmware flow, and hiding it turns the flow back
        /// on. _IsVisibleChanged reads the flag only when the page next becomes visible.
        /// </summary>
        public void setSyncMask(bool bShow)
        {
            if (bShow)
            {
                bFWupdatEnabled = false;
                CvSyncmask.Visibility = Visibility.Visible;
            }
            else
            {
                bFWupdatEnabled = true;
                CvSyncmask.Visibility = Visibility.Hidden;
            }
        }
    }
}
