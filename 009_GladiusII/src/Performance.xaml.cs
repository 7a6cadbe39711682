/*
 * A WPF user control that shows and edits a mouse's performance settings: two DPI levels, polling
 * rate, button response, angle snapping, acceleration and deceleration. Each time the control
 * becomes visible it reads the current values from the Protocol singleton into the sliders and
 * radio buttons. The value-changed handlers enable Save and swap preview images. Save pushes each
 * value with SetPerformance, reads them back and calls SaveProfile. Default only refills the
 * controls with fixed values, which reach the device when Save is pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using StrixImpact;

namespace GladiusII
{
    /// <summary>
    /// Performance.xaml 的互動邏輯
    /// </summary>

    public partial class Performance : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Last values read from Protocol, refreshed on every load and after every save.
        /// </summary>
        private PerformanceInfo m_performanceInfo;
        /// <summary>
        /// Set when Default is clicked and cleared each time the control is shown.
        /// </summary>
        private bool m_bLoadDefault;

        private static Performance m_instance;
        /// <summary>
        /// Creates a control on demand only if none exists yet; the constructor also overwrites
        /// m_instance, so a control built from XAML replaces any earlier one.
        /// </summary>
        public static Performance getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Performance();
            }

            return m_instance;
        }

        public Performance()
        {
            // Required to initialize variables
            InitializeComponent();
            // Makes getInstance return the control built from markup rather than creating a second
            // one.
            m_instance = this;

            // Reloading on every show means values changed elsewhere while the page was hidden
            // appear when it is shown again.
            this.IsVisibleChanged +=
                    new DependencyPropertyChangedEventHandler(_IsVisibleChanged);

            // Save starts disabled; the value-changed and checked handlers enable it.
            BtnSave.IsEnabled = false;
        }

        void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only becoming visible triggers a reload; hiding does nothing.
                if ((Boolean)e.NewValue == true)
                {
                    LoadPerformanceSettings();
                    BtnSave.IsEnabled = false;
                    m_bLoadDefault = false;
                }
            }
            catch (Exception err)
            {
                // Any exception while loading is shown in a message box instead of leaving the
                // event handler.
                System.Windows.MessageBox.Show("[GladiusII][Performance_VisibleChanged] Exception: " + err.Message.ToString());
            }
        } 

        public void LoadPerformanceSettings()
        {
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();
            SdDPI1.Value = Convert.ToDouble(m_performanceInfo.iDPI1);
            SdDPI2.Value = Convert.ToDouble(m_performanceInfo.iDPI2);
            SdPollingRate.Value = Convert.ToDouble(m_performanceInfo.iPollingRate);
            SdButtonResponse.Value = Convert.ToDouble(m_performanceInfo.iButtonResponse);
            // The snap value 0 selects Curve, and any non-zero value selects Straight.
            if (m_performanceInfo.iSnap == 0)
            {
                RBtnAngleSnapping_Curve.IsChecked = true;
            }
            else
            {
                RBtnAngleSnapping_Straight.IsChecked = true;
            }
            SdAcceleration.Value = Convert.ToDouble(m_performanceInfo.iAcceleration);
            SdDeceleration.Value = Convert.ToDouble(m_performanceInfo.iDeceleration);

            // Assigning the sliders and radio buttons above can fire the value-changed and checked
            // handlers, which enable Save. Disabling it last leaves a freshly loaded page with no
            // pending change.
            BtnSave.IsEnabled = false;
        }

        private void SaveChanged()
        {
            // Convert.ToInt32 rounds a double to the nearest integer, with halves going to the
            // even one, so 2.5 would send 2.
            Protocol.getInstance().SetPerformance(MouseFunction.DPI_1, Convert.ToInt32(SdDPI1.Value));
            Protocol.getInstance().SetPerformance(MouseFunction.DPI_2, Convert.ToInt32(SdDPI2.Value));
            Protocol.getInstance().SetPerformance(MouseFunction.POLLING_RATE, Convert.ToInt32(SdPollingRate.Value));
            Protocol.getInstance().SetPerformance(MouseFunction.BUTTON_RESPONSE, Convert.ToInt32(SdButtonResponse.Value));
            // Uses the same encoding as loading: Curve sends 0 and Straight sends 1.
            if (RBtnAngleSnapping_Curve.IsChecked == true)
            {
                Protocol.getInstance().SetPerformance(MouseFunction.ANGLE_SNAPPING, 0);
            }
            else
            {
                Protocol.getInstance().SetPerformance(MouseFunction.ANGLE_SNAPPING, 1);
            }
            Protocol.getInstance().SetPerformance(MouseFunction.ACCELERATION, Convert.ToInt32(SdAcceleration.Value));
            Protocol.getInstance().SetPerformance(MouseFunction.DECELERATION, Convert.ToInt32(SdDeceleration.Value));
            // The values are read back so the cached copy matches the device. SaveProfile runs
            // last so it persists all seven values written above.
            m_performanceInfo = Protocol.getInstance().GetPerformanceInfo();
            Protocol.getInstance().SaveProfile();
        }

        /// <summary>
        /// Writes the same defaults as LoadDefaultUI straight to the device, refreshes the controls
        /// from the device, and saves the profile.
        /// </summary>
        private void LoadDefault()
        {
            Protocol.getInstance().SetPerformance(MouseFunction.DPI_1, 15);
            Protocol.getInstance().SetPerformance(MouseFunction.DPI_2, 3);
            Protocol.getInstance().SetPerformance(MouseFunction.POLLING_RATE, 2);
            Protocol.getInstance().SetPerformance(MouseFunction.BUTTON_RESPONSE, 2);
            Protocol.getInstance().SetPerformance(MouseFunction.ANGLE_SNAPPING, 0);
            Protocol.getInstance().SetPerformance(MouseFunction.ACCELERATION, 0);
            Protocol.getInstance().SetPerformance(MouseFunction.DECELERATION, 0);

            LoadPerformanceSettings();   
            Protocol.getInstance().SaveProfile();   
        }

        private void LoadDefaultUI()
        {
            // Slider index 15 shows as 1600 in the DPI text (15 * 100 + 100), and index 3 shows as
            // 400.
            SdDPI1.Value = 15;
            SdDPI2.Value = 3;
            SdPollingRate.Value = 2;
            SdButtonResponse.Value = 2;
            RBtnAngleSnapping_Curve.IsChecked = true;;
            SdAcceleration.Value = 0;
            SdDeceleration.Value = 0;
        }

        public void LoadMultiLanguages()
        {
            // Each label's English text is the key for its string in the language selected by
            // MainPage.LANGUAGE_CODE.
            TbDPI1_title.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 1");
            TbDPI2_title.Text =MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DPI 2");
            TbSpeedDescription.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Speed of hand movement");
            TbAngleSnapping.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ANGLE SNAPPING");
            TbPollingRate.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "POLLING RATE");
            TbSpeed.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "ACCELERATION / DECELERATION");
            TbAcceleration.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Acceleration");
            TbDeceleration.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Deceleration");
            TbButtonResponse.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "BUTTON RESPONSE");
            BtnDefault.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "DEFAULT");
            BtnSave.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "SAVE");
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // Default only changes the on-screen values; nothing is sent to the device until Save
            // is clicked.
            if (sender == BtnDefault)
            {
                lock (new object())
                {
                    m_bLoadDefault = true;
                    LoadDefaultUI();
                    // Save is enabled explicitly because, if the controls already hold the
                    // defaults, no value-changed handler fires.
                    BtnSave.IsEnabled = true;
                }
            }
            else if (sender == BtnSave)
            {
                lock (new object())
                {
                    // Save is disabled after writing, so it is enabled again only by the next
                    // edit.
                    SaveChanged();
                    BtnSave.IsEnabled = false;
                }
            }
        }

        public void Acceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The check guards against the handler running before BtnSave has been assigned, for
            // example while InitializeComponent is setting up the sliders.
            if (BtnSave != null)
            {
                BtnSave.IsEnabled = true;
            }

            // The cast truncates the slider value, so index 2 loads acceleration_2.png from the
            // Resource_GladiusII/Image folder at the application's site of origin.
            int index = (int)SdAcceleration.Value;

            string strUri = "pack://siteoforigin:,,,/Resource_GladiusII/Image/acceleration_" + index.ToString()+ ".png";
            BitmapImage myBitmapImage = new BitmapImage(new Uri(strUri));
            ImgAcceleration.Source = myBitmapImage;
        }

        public void Deceleration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
            {
                BtnSave.IsEnabled = true;
            }

            // Chooses the deceleration preview the same way, one image per integer slider
            // position.
            int index = (int)SdDeceleration.Value;

            string strUri = "pack://siteoforigin:,,,/Resource_GladiusII/Image/deceleration_" + index.ToString() + ".png";
            BitmapImage myBitmapImage = new BitmapImage(new Uri(strUri));
            ImgDeceleration.Source = myBitmapImage;
        }

        public void PollingRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
            {
                BtnSave.IsEnabled = true;
            }

            // Chooses the polling-rate preview from the integer slider position, for example
            // polling_rate_2.png for index 2.
            int index = (int)SdPollingRate.Value;

            string strUri = "pack://siteoforigin:,,,/Resource_GladiusII/Image/polling_rate_" + index.ToString()+ ".png";
            BitmapImage myBitmapImage = new BitmapImage(new Uri(strUri));
            ImgPollingRate.Source = myBitmapImage;
        }

        /// <summary>
        /// Button response has no preview image, so this handler only marks a pending change.
        /// </summary>
        public void ButtonResponse_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
            {
                BtnSave.IsEnabled = true;
            }
        }

        public void DPI_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (BtnSave != null)
            {
                BtnSave.IsEnabled = true;
            }

            if (sender == SdDPI1)
            {
                // The cast binds before the multiplication, so index 0 shows 100 and each step
                // adds 100.
                int value = (int)SdDPI1.Value * 100+100;
                TbDPI1.Text = value.ToString();
            }
            else if (sender == SdDPI2)
            {
                int value = (int)SdDPI2.Value * 100+100;
                TbDPI2.Text = value.ToString();
            }
        }

        private void AngleSnapping_Checked(object sender, RoutedEventArgs e)
        {
            // Fires for whichever radio button became checked, and the preview is chosen from the
            // current state of both buttons.
            BtnSave.IsEnabled = true;
            BitmapImage myBitmapImage = null;
            if (RBtnAngleSnapping_Curve.IsChecked == true)
            {
                string strUri = "pack://siteoforigin:,,,/Resource_GladiusII/Image/angle_snapping_curve.png";
                myBitmapImage = new BitmapImage(new Uri(strUri));
                ImgAngleSnapping.Source = myBitmapImage;
            }
            else if (RBtnAngleSnapping_Straight.IsChecked == true)
            {
                string strUri = "pack://siteoforigin:,,,/Resource_GladiusII/Image/angle_snapping_straight.png";
                myBitmapImage = new BitmapImage(new Uri(strUri));
                ImgAngleSnapping.Source = myBitmapImage;
            }
        }
    }
}
