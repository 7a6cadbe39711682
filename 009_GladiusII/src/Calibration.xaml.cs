/*
 * Shows and edits the mouse's surface calibration and lift-off distance in a WPF user control.
 * Each time the control becomes visible it reads the current CalibrationInfo from the Protocol
 * singleton and maps it onto the enable checkbox, the mode and distance radio buttons and the
 * preset surface list. The checked and selection handlers show or hide panels, swap preview images
 * and enable the Save button. Save shows an animation, then SaveChanged sends one SetCalibration
 * call followed by SaveProfile, either directly or on a worker thread for manual calibration, and
 * hides the animation when done. A static field holds the control instance, which getInstance
 * creates on first use.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Windows.Threading;
using StrixImpact;

namespace GladiusII
{
    public partial class Calibration : UserControl
    {
        private bool m_bLoadDefault = false;
        /// <summary>
        /// Distance code (0 low, 1 middle, 2 high) that SaveChanged stores on the UI thread, so
        /// that SetCalibrationThreadProc can send it without reading the radio buttons from its
        /// worker thread.
        /// </summary>
        private int m_iDistance = 0;

        /// <summary>
        /// The order matters: an entry's index is the ListView row index, the surface number sent
        /// to SetCalibration and read back in LoadSettings, and the index
        /// PresetSurface_SelectionChanged uses to pick a preview image. Each string is also the
        /// lookup key passed to MultiLang.
        /// </summary>
        public static string[] PRESET_SURFACE = {
            "ROG Whetstone",
            "ROG Sheath",
            "Cloth mousepad",
            "Plastic mousepad",
            "Glass mousepad",
            "Metal mousepad" };

        /// <summary>	Outputs a debug string. </summary>
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Shared reference returned by getInstance; every constructor call overwrites it, so it
        /// points at the most recently constructed control.
        /// </summary>
        private static Calibration m_instance = null;

        /// <summary>	Gets the instance. </summary>
        public static Calibration getInstance()
        {
            if (m_instance == null)
            {
                // Only runs when nothing has been constructed yet; the constructor assigns
                // m_instance itself, so this assignment stores the same object.
                m_instance = new Calibration();
            }

            return m_instance;
        }
        
        /// <summary>
        /// Exceptions from XAML initialization are only logged, so a failure here leaves a partly
        /// built control rather than stopping the caller.
        /// </summary>
        public Calibration()
        {
            try
            {
                /* XAML initialization. */
                InitializeComponent();

                /* Directly assign instance here. */
                m_instance = this;

                /* Add event handler. */
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

                // Save starts disabled and is enabled by the change handlers whenever the user
                // alters a setting.
                BtnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Calibration] Exception: " + ex.Message.ToString());
            }
            return;
        }

        /// <summary>	Preset Surface list. </summary>
        public void CreatePresetSurfaceList()
        {
            try
            {
                // The first call builds one row per preset. Later calls, such as after a language
                // change, only relabel the existing rows by index, which relies on the list
                // already holding at least PRESET_SURFACE.Length items.
                if (LvPresetSurface.Items.Count <= 0)
                {
                    for (int i = 0; i < PRESET_SURFACE.Length; ++i)
                    {
                        LvPresetSurface.Items.Add(new ListViewItem()
                        {
                            Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[i])
                        });
                    }                    
                }
                else
                {
                    for (int i = 0; i < PRESET_SURFACE.Length; ++i)
                    {
                        ListViewItem item = LvPresetSurface.Items[i] as ListViewItem;
                        item.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, PRESET_SURFACE[i]);
                    }
                }

                // When this changes the selection, it raises PresetSurface_SelectionChanged, which
                // enables Save and shows the first preset's image.
                LvPresetSurface.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                OutputDebugString("[Gladius II][Calibration][CreatePresetSurfaceList] Exception: " + ex.Message.ToString());
            }

            return;
        }

        /// <summary>	Load multi-languages. </summary>
        public void LoadMultiLanguages()
        {
            /* Update Calibration language. */
            CkEnableSurfaceCalibration.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Enable surface calibration");
            RBtnPresetSurfaces.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Preset Surfaces");
            RBtnManualCalibration.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Manual Calibration");

            TbLiftOffDistance_Low.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Low");
            TbLiftOffDistance_Mid.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Mid");
            TbLiftOffDistance_High.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "High");
            TbLiftOffDistance.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Lift off distance");

            TbManualCalibration_Title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Manual Calibration");
            TbManualCalibration_Content.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "For mousepad calibration, keep moving your mouse across the surface until the mouse cursor starts to move.");

            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");

            // Relabels the preset rows in the new language and moves the selection back to the
            // first row.
            CreatePresetSurfaceList();

            return;
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Settings are reloaded only when the control becomes visible; hiding it does
                // nothing.
                if ((bool)e.NewValue == true)
                {
                    /* Load the current setting. */
                    LoadSettings();

                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Calibration][Calibration_VisibleChanged] Exception: " + ex.Message.ToString());
            }

            return;
        }

        /// <summary>	Loads a setting. </summary>
        /// <remarks>	Load the current settings from the device. </remarks>
        public void LoadSettings()
        {
            // In the returned info, iType 0 means preset and 1 means manual, iSurface is a preset
            // index or 0xFF, and iDistance is 0 to 2. Other type or distance values leave the
            // matching radio buttons as they were.
            CalibrationInfo info = Protocol.getInstance().GetCalibrationInfo();
            
            /* Enable/Disable surface calibration? */
            if (info.bEnable == true)
            {
                CkEnableSurfaceCalibration.IsChecked = true;
                
                /* Preset surfaces. */
                if (info.iType == 0)
                {
                    RBtnPresetSurfaces.IsChecked = true;

                    // 0xFF means no preset surface is stored. Index -1 clears the list selection,
                    // and the selection handler then hides the preview image.
                    if (info.iSurface == 0xFF)
                    {
                        LvPresetSurface.SelectedIndex = -1;
                    }
                    else
                    {
                        // The device value is used directly as the row index, so iSurface 2
                        // selects the third row, "Cloth mousepad".
                        LvPresetSurface.SelectedIndex = info.iSurface;
                    }
                }
                /* Manual Calibration. */
                else if (info.iType == 1)
                {
                    RBtnManualCalibration.IsChecked = true;
                }
            }
            else        // Disable.
            {
                // With calibration disabled the surface controls are reset to the same defaults
                // LoadDefaultUI uses, but the distance below still comes from the device.
                CkEnableSurfaceCalibration.IsChecked = false;

                RBtnPresetSurfaces.IsChecked = true;
                LvPresetSurface.SelectedIndex = 0;
            }

            if (info.iDistance == 0)
            {
                RBtnDistance_Low.IsChecked = true;
            }
            else if (info.iDistance == 1)
            {
                RBtnDistance_Middle.IsChecked = true;
            }
            else if (info.iDistance == 2)
            {
                RBtnDistance_High.IsChecked = true;
            }

            // Disabled last because setting the checkbox, radio buttons and selection above raises
            // handlers that enable Save. Disabling it afterwards marks the freshly loaded state as
            // unchanged.
            BtnSave.IsEnabled = false;

            return;
        }

        /// <summary>	Loads the default user interface. </summary>
        private void LoadDefaultUI()
        {
            // Changes only the controls; nothing reaches the device until Save is pressed. The
            // setting changes raise the handlers that update panels and images.
            CkEnableSurfaceCalibration.IsChecked = false;

            RBtnPresetSurfaces.IsChecked = true;
            LvPresetSurface.SelectedIndex = 0;

            RBtnDistance_Middle.IsChecked = true;
        }

        /// <summary>	Saves the changed. </summary>
        private void SaveChanged()
        {
            // Button_Click shows the animation before calling this, so each path has to hide it.
            // The disabled and preset paths hide it at once, and the manual path leaves that to
            // the worker thread.
            try
            {
                if (CkEnableSurfaceCalibration.IsChecked == false)
                {
                    // For the disabled state the values 255, 255, 1 are sent whatever the distance
                    // radio buttons show.
                    Protocol.getInstance().SetCalibration(255, 255, 1);
                    Protocol.getInstance().SaveProfile();
                    Animation.getInstance().HideAnimation();

                    return;
                }

                // Stays 0 (low) if no distance button is checked.
                int iDistance = 0;
                if (RBtnDistance_Low.IsChecked == true)
                {
                    iDistance = 0;
                }
                else if (RBtnDistance_Middle.IsChecked == true)
                {
                    iDistance = 1;
                }
                else if (RBtnDistance_High.IsChecked == true)
                {
                    iDistance = 2;
                }
                m_iDistance = iDistance;

                if (RBtnPresetSurfaces.IsChecked == true)
                {
                    // Type 0 with the list row as the surface number, so selecting "Glass
                    // mousepad" sends surface 4.
                    Protocol.getInstance().SetCalibration(0, LvPresetSurface.SelectedIndex, iDistance);
                    Protocol.getInstance().SaveProfile();
                    Animation.getInstance().HideAnimation();

                    return;
                }

                if (RBtnManualCalibration.IsChecked == true)
                {
                    // Manual calibration runs its device calls on a separate thread, so the UI
                    // thread is not blocked while the animation is shown.
                    Thread thread = new Thread(SetCalibrationThreadProc);
                    thread.Start();

                    return;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Calibration][SaveChanged] Exception: " + ex.Message.ToString());
                // Hides the animation so that an exception in a device call does not leave it on
                // screen.
                Animation.getInstance().HideAnimation();
            }

            return;
        }

        /// <summary>	Manual Calibration. </summary>
        private void SetCalibrationThreadProc()
        {
            try
            {
                // Type 1 with surface 0xFF, the same "no preset" value that LoadSettings maps to
                // an empty selection, plus the distance stored before the thread started.
                Protocol.getInstance().SetCalibration(1, 0xFF, m_iDistance);
                Protocol.getInstance().SaveProfile();
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Calibration][SetCalibrationThreadProc] Exception: " + ex.Message.ToString());
            }

            /* Panel message. */
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // HideAnimation touches UI elements, so it is queued onto this control's
                // dispatcher instead of running on the worker thread. It runs after a failed
                // device call too, so the animation is cleared either way.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Animation.getInstance().HideAnimation();

                }), null);
            });
        }

        /// <summary>	Event handler. Called by Button for click events. </summary>
        /// <param name="sender">	Source of the event. </param>
        /// <param name="e">		Event information. </param>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // One handler serves both buttons and tells them apart by comparing the sender
                // with each button.
                if((Button)sender == BtnDefault)
                {
                    // Default only changes the UI, so Save is enabled to let the user send the
                    // default values.
                    BtnSave.IsEnabled = true;

                    /* Load default UI. */
                    LoadDefaultUI();
                }
                else if ((Button)sender == BtnSave)
                {
					// The animation is shown before SaveChanged because SaveChanged or its worker
					// thread is the part that hides it.
					Animation.getInstance().ShowAnimation(MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Calibration") + "...");
                    SaveChanged();

                    // Runs as soon as SaveChanged returns, even while manual calibration is still
                    // running on its thread.
                    BtnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Calibration][Button_Click] Exception: " + ex.Message.ToString());
            }

            return;
        }

        /// <summary>	Event handler. Called by LvPresetSurface for selection changed events. </summary>
        /// <param name="sender">	Source of the event. </param>
        /// <param name="e">		Selection changed event information. </param>
        private void PresetSurface_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The check guards against the handler running before BtnSave has been assigned.
            if (BtnSave != null)
            {
                BtnSave.IsEnabled = true;
            }

            BitmapImage bi3 = null;

            ////surface
            ImgSurface.Visibility = Visibility.Visible;
            // Indexes 0 to 5 follow the PRESET_SURFACE order. Any other index, such as -1 after
            // LoadSettings reads 0xFF, hides the image.
            if (LvPresetSurface.SelectedIndex == 0)
            {
                bi3 = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/rog_whetstone.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 1)
            {
                bi3 = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/rog_sheath.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 2)
            {
                bi3 = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/cloth.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 3)
            {
                bi3 = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/plastic.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 4)
            {
                bi3 = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/glass.png"));
            }
            else if (LvPresetSurface.SelectedIndex == 5)
            {
                bi3 = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/metal.png"));
            }
            else
            {
                ImgSurface.Visibility = Visibility.Hidden;
            }

            // Null in the hidden case, which clears the previous image.
            ImgSurface.Source = bi3;
        }

        /// <summary>	Enable surface calibration checked. </summary>
        private void Calibration_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Turning calibration on shows the outer canvas and the panel for the selected
                // mode. Turning it off hides all three canvases.
                if (CkEnableSurfaceCalibration.IsChecked == true)
                {
                    CvCalibration.Visibility = Visibility.Visible;

                    if (RBtnPresetSurfaces.IsChecked == true)
                    {
                        CvPresetSurface.Visibility = Visibility.Visible;
                    }
                    else if (RBtnManualCalibration.IsChecked == true)
                    {
                        CvManualCalibration.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    CvCalibration.Visibility = Visibility.Hidden;
                    CvPresetSurface.Visibility = Visibility.Hidden;
                    CvManualCalibration.Visibility = Visibility.Hidden;
                }

                // Any change to the checkbox counts as an unsaved edit.
                BtnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Calibration][Calibration_Checked] Exception: " + ex.Message.ToString());
            }

            return;
        }

        /// <summary>	Manual Calibration checked. </summary>
        /// <param name="sender">	Source of the event. </param>
        /// <param name="e">		Routed event information. </param>
        private void ManualCalibration_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                // Shows the manual calibration instructions only while the manual mode is
                // selected.
                if (RBtnManualCalibration.IsChecked == true)
                {
                    CvManualCalibration.Visibility = Visibility.Visible;
                }
                else
                {
                    CvManualCalibration.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Calibration][ManualCalibration_Checked] Exception: " + ex.Message.ToString());
            }

            return;
        }

        /// <summary>	Preset Surface checked. </summary>
        /// <param name="sender">	Source of the event. </param>
        /// <param name="e">		Routed event information. </param>
        private void PresetSurface_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BtnSave.IsEnabled = true;

                // Both conditions are required, so the preset list stays hidden while calibration
                // is disabled even if the preset mode is selected.
                if (CkEnableSurfaceCalibration.IsChecked == true && RBtnPresetSurfaces.IsChecked == true)
                {
                    CvPresetSurface.Visibility = Visibility.Visible;
                }
                else
                {
                    CvPresetSurface.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Calibration][PresetSurface_Checked] Exception: " + ex.Message.ToString());
            }

            return;
        }

        /// <summary>	Distance checked. </summary>
        private void Distance_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The null check guards against the handler running before BtnSave exists. Save is
                // enabled only when a calibration mode is selected.
                if (BtnSave != null)
                {
                    if (RBtnManualCalibration.IsChecked == true || RBtnPresetSurfaces.IsChecked == true)
                    {
                        BtnSave.IsEnabled = true;
                    }
                }

                // Swaps the lift-off preview: images 1, 2 and 3 match low, middle and high, the
                // same order as the 0, 1, 2 distance codes.
                if (RBtnDistance_Low.IsChecked == true)
                {
                    BitmapImage bi1 = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/lift_off_distance_1.png"));
                    ImgLiftOffDistance.Source = bi1;
                }
                else if (RBtnDistance_Middle.IsChecked == true)
                {
                    BitmapImage bi2 = new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/lift_off_distance_2.png"));
                    ImgLiftOffDistance.Source = bi2;
                }
                else if (RBtnDistance_High.IsChecked == true)
                {
                    BitmapImage bi3 = 
                    new BitmapImage(new Uri(@"pack://siteoforigin:,,,/Resource_GladiusII/Image/lift_off_distance_3.png"));
                    ImgLiftOffDistance.Source = bi3;
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[GladiusII][Calibration][Distance_Checked] Exception: " + ex.Message.ToString());
            }

            return;
        }
    }
}
