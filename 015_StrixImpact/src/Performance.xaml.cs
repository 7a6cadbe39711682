/*
 * Shows the device performance settings as sliders, keeps them in the "Performance" section of the
 * INI config and sends them to the device through Interface.setPerformance. Each time the control
 * becomes visible, LoadConfigData copies the stored values into the sliders; Default resets the
 * sliders, and Save writes the slider values to the INI and then to the device.
 * SetConfigData2Device sends the stored values without touching the GUI. In every path the stored
 * value "9999" means unset and falls back to the defaults also used by DefaultPerformance, and DPI
 * and button response are packed into bytes as steps above a base value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Claymore;

namespace StrixImpact
{
    /// <summary>
    /// Performance.xaml 的互動邏輯
    /// </summary>
    public partial class Performance : UserControl
    {

        /// <summary>
        /// Both getInstance and the constructor set this, so the latest Performance created is the
        /// one returned.
        /// </summary>
        private static Performance m_instance = null;
        public static Performance getInstance()
        {
            if (null == m_instance)
            {
                m_instance = new Performance();
            }

            return m_instance;
        }

        public Performance()
        {
            InitializeComponent();
            m_instance = this;
            this.IsVisibleChanged += _IsVisibleChanged;
        }

        /// <summary>
        /// Reloads only when the control becomes visible, so unsaved slider changes are dropped
        /// once the page is hidden and shown again. Exceptions, such as a non-numeric INI value,
        /// are written to the debug output instead of being raised.
        /// </summary>
        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (true == (bool)e.NewValue)
                {
                    LoadConfigData();
                }
            }
            catch (Exception ex)
            {
                OutputDebugString("[StrixImpact][Performance_VisibleChanged] Exception: " + ex.Message.ToString());                
            }
        }

        /// <summary>
        /// Win32 OutputDebugString, which sends log text to an attached debugger or debug viewer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        /// <summary>
        /// Reads each value from the INI rather than from the sliders, so it sends what was last
        /// saved even if the page was never shown.
        /// </summary>
        public void SetConfigData2Device()
        {
            PerformanceModeData performanceModeData = new PerformanceModeData();
            //Acceleration
            String strAcceleration = IniHelper.getInstance().getConfig("Performance", "Acceleration");
            // 9999 marks an unset key; Convert.ToByte throws for text that is non-numeric or
            // outside 0 to 255.
            if (strAcceleration != "9999")
            {
                performanceModeData.byteAcceleration = Convert.ToByte(strAcceleration);
            }
            else
            {
                performanceModeData.byteAcceleration = 0;
            }


            //Deceleration
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "Deceleration");
            if (strAcceleration != "9999")
            {
                performanceModeData.byteDeceleration = Convert.ToByte(strAcceleration);
            }
            else
            {
                performanceModeData.byteDeceleration = 0;
            }

            //PollingRate
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "PollingRate");
            if (strAcceleration != "9999")
            {
                performanceModeData.bytePollingRate = Convert.ToByte(strAcceleration);
            }
            else
            {
                // The default polling rate is slider position 2, matching DefaultPerformance.
                performanceModeData.bytePollingRate = 2;
            }

            //ButtonResponse
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "ButtonResponse");
            int iTmp;
            if (strAcceleration != "9999")
            {
                iTmp = Int32.Parse(strAcceleration);
            }
            else
            {
                iTmp = 12;
            }
            // Button response is sent as steps of 4 above 4: the default 12 gives (12 - 4) / 4 =
            // 2, and the slider range 4 to 32 maps to 0 to 7.
            iTmp = (iTmp - 4) / 4;
            performanceModeData.byteButtonResponse = Convert.ToByte(iTmp);

            //DPI1
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "DPI1");
            if (strAcceleration != "9999")
            {
                iTmp = Int32.Parse(strAcceleration);
            }
            else
            {
                iTmp = 1600;
            }
            // DPI is sent as steps of 50 above 50: 1600 gives (1600 - 50) / 50 = 31 and 400 gives
            // 7. Integer division drops any remainder, and a stored DPI of 12850 or more pushes
            // the result past 255, so Convert.ToByte throws OverflowException.
            iTmp = (iTmp - 50) / 50;
            performanceModeData.byteDpi1 = Convert.ToByte(iTmp);

            //DPI2
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "DPI2");
            if (strAcceleration != "9999")
            {
                iTmp = Int32.Parse(strAcceleration);
            }
            else
            {
                iTmp = 400;
            }
            iTmp = (iTmp - 50) / 50;
            performanceModeData.byteDpi2 = Convert.ToByte(iTmp);

            

            Interface.getInstance().setPerformance(performanceModeData);
        }

        /// <summary>
        /// Int32.Parse runs before the 9999 check, so every key must hold an integer, 9999
        /// included. A missing or non-numeric value throws and stops the load, leaving the later
        /// sliders unchanged.
        /// </summary>
        private void LoadConfigData()
        {
            //Acceleration
            String strAcceleration = IniHelper.getInstance().getConfig("Performance", "Acceleration");
            int iTmp = Int32.Parse(strAcceleration);
            if (strAcceleration != "9999")
            {
                // WPF coerces a value outside the slider's Minimum and Maximum, so a stored DPI of
                // 50 shows as 100.
                SdAcceleration.Value = iTmp;
            }
            else
            {
                SdAcceleration.Value = 0;
            }

            //Deceleration
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "Deceleration");
            iTmp = Int32.Parse(strAcceleration);
            if (strAcceleration != "9999")
            {
                SdDeceleration.Value = iTmp;
            }
            else
            {
                SdDeceleration.Value = 0;
            }

            //PollingRate
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "PollingRate");
            iTmp = Int32.Parse(strAcceleration);
            if (strAcceleration != "9999")
            {
                SdPollingRate.Value = iTmp;
            }
            else
            {
                SdPollingRate.Value = 2;
            }

            //ButtonResponse
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "ButtonResponse");
            iTmp = Int32.Parse(strAcceleration);
            if (strAcceleration != "9999")
            {
                SdButtonResponse.Value = iTmp;
            }
            else
            {
                SdButtonResponse.Value = 12;
            }

            //DPI1
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "DPI1");
            iTmp = Int32.Parse(strAcceleration);
            if (strAcceleration != "9999")
            {
                SdDPI1.Value = iTmp;
            }
            else
            {
                SdDPI1.Value = 1600;
            }

            //DPI2
            strAcceleration = IniHelper.getInstance().getConfig("Performance", "DPI2");
            iTmp = Int32.Parse(strAcceleration);
            if (strAcceleration != "9999")
            {
                SdDPI2.Value = iTmp;
            }
            else
            {
                SdDPI2.Value = 400;
            }

            // Setting the sliders fired ValueChanged, which enabled Save; disabling it last marks
            // the page as matching the saved config.
            BtnSave.IsEnabled = false;

        }

        /// <summary>
        /// Only moves the sliders; nothing is written or sent until Save is pressed.
        /// </summary>
        public void DefaultPerformance()
        {

            //Acceleration
            SdAcceleration.Value = 0;

            //Deceleration
            SdDeceleration.Value = 0;

            //PollingRate
            SdPollingRate.Value = 2;

            //ButtonResponse
            SdButtonResponse.Value = 12;

            //DPI1
            SdDPI1.Value = 1600;

            //DPI2
            SdDPI2.Value = 400;

        }

        /// <summary>
        /// Writes the INI first and then sends the same values, encoded as in SetConfigData2Device,
        /// so the stored config and the device agree after a successful save.
        /// </summary>
        public void SavePerformance()
        {
            //DPI1
            IniHelper.getInstance().setConfig("Performance", "DPI1", SdDPI1.Value.ToString());

            //DPI2
            IniHelper.getInstance().setConfig("Performance", "DPI2", SdDPI2.Value.ToString());

            //Acceleration
            IniHelper.getInstance().setConfig("Performance", "Acceleration", SdAcceleration.Value.ToString());


            //Deceleration
            IniHelper.getInstance().setConfig("Performance", "Deceleration", SdDeceleration.Value.ToString());


            //PollingRate
            IniHelper.getInstance().setConfig("Performance", "PollingRate", SdPollingRate.Value.ToString());


            //ButtonResponse
            IniHelper.getInstance().setConfig("Performance", "ButtonResponse", SdButtonResponse.Value.ToString());

            
            PerformanceModeData performanceModeData = new PerformanceModeData();
            //Acceleration
            performanceModeData.byteAcceleration = Convert.ToByte(SdAcceleration.Value.ToString());


            //Deceleration
            performanceModeData.byteDeceleration = Convert.ToByte(SdDeceleration.Value.ToString());


            //PollingRate
            performanceModeData.bytePollingRate = Convert.ToByte(SdPollingRate.Value.ToString());


            //ButtonResponse
            int iTmp = Convert.ToInt16(SdButtonResponse.Value);
            // Convert.ToInt16 rounds the double slider value before the same (v - 4) / 4 packing,
            // so 32 gives 7.
            iTmp = (iTmp - 4) / 4;
            performanceModeData.byteButtonResponse = Convert.ToByte(iTmp);

            //DPI1
            iTmp = Convert.ToInt16(SdDPI1.Value);
            // Slider DPI from 100 to 5000 in steps of 50 maps to bytes 1 to 99; for example, 5000
            // gives 99.
            iTmp = (iTmp - 50) / 50;
            performanceModeData.byteDpi1 = Convert.ToByte(iTmp);


            //DPI2
            iTmp = Convert.ToInt16(SdDPI2.Value);
            iTmp = (iTmp - 50) / 50;
            performanceModeData.byteDpi2 = Convert.ToByte(iTmp);




            //Save Mouse Ex
            Interface.getInstance().setPerformance(performanceModeData);


        }

        /// <summary>
        /// Default enables Save because the sliders may now differ from the saved config; Save
        /// disables it again after writing.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if ((Button)sender == BtnDefault)
            {

                //Default Gui
                DefaultPerformance();



                BtnSave.IsEnabled = true;
            }

            else if ((Button)sender == BtnSave)
            {
                SavePerformance();

                BtnSave.IsEnabled = false;
            }
        }


        /// <summary>
        /// Shared handler for all sliders: any change enables Save. The DPI sliders update their
        /// number labels, while acceleration, deceleration and polling rate swap in a picture for
        /// the new position.
        /// </summary>
        public void ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            // ValueChanged can fire while InitializeComponent is still setting slider ranges,
            // before BtnSave exists.
            if (BtnSave != null)
            {
                BtnSave.IsEnabled = true;
            }


            if ((Slider)sender == SdDPI1)
            {
                DPI1_Value.Content = SdDPI1.Value;

            }
            else if ((Slider)sender == SdDPI2)
            {
                DPI2_Value.Content = SdDPI2.Value;

            }
            else if ((Slider)sender == SdAcceleration)
            {
                int iValue = (int)SdAcceleration.Value;
                // The picture is loaded from Resource_StrixImpact/Image beside the application
                // (site of origin) and named by the integer position, for example
                // acceleration_3.png; button response has no picture.
                BitmapImage bm = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/Image/acceleration_" + iValue.ToString() + ".png"));
                ImgAcceleration.Source = bm;
            }
            else if ((Slider)sender == SdDeceleration)
            {
                int iValue = (int)SdDeceleration.Value;
                BitmapImage bm = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/Image/deceleration_" + iValue.ToString() + ".png"));
                ImgDeceleration.Source = bm;
            }
            else if ((Slider)sender == SdPollingRate)
            {
                int iValue = (int)SdPollingRate.Value;
                BitmapImage bm = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resource_StrixImpact/Image/polling_rate_" + iValue.ToString() + ".png"));
                ImgPollingRate.Source = bm;
            }
        }
    }
}
