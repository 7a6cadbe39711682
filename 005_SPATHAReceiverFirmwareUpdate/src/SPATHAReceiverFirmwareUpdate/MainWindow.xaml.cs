/*
 * Runs the receiver firmware update as a modal dialog over two HID paths: DevicePath receives
 * firmware blocks, and DevicePath2 is used for status reads and control commands. On load it sends
 * a command, reads back a feature report and, from bytes 1 and 4, either closes at once, prompts
 * the user or starts straight away. Once started, UpdateFirmwareTimer sends one 2048-byte block of
 * the embedded Firmware resource per tick. GetCommandStatus then checks the device's reply and may
 * step the block index back for a resend. CheckCMDOK hands control between the two timers, and a
 * registry value stores the CheckFW checkbox state.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Win32;

using MainPage;

namespace SPATHAReceiverFirmwareUpdate
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        Point WindowMouseXY = new Point(0, 0);
        SolidColorBrush Color1 = new SolidColorBrush(Color.FromRgb(198, 198, 198));
        SolidColorBrush Color2 = new SolidColorBrush(Color.FromRgb(210, 210, 210));
        SolidColorBrush Color3 = new SolidColorBrush(Color.FromRgb(141, 141, 141));

        /// <summary>
        /// Sends one block per tick while CheckCMDOK is true; the interval is 1 s, raised to 1.5 s
        /// after the first successful send.
        /// </summary>
        System.Windows.Threading.DispatcherTimer UpdateFirmwareTimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Checks the reply to the last block every 500 ms while CheckCMDOK is false.
        /// </summary>
        System.Windows.Threading.DispatcherTimer GetCommandStatus = new System.Windows.Threading.DispatcherTimer();

        byte[] databuffer = new byte[6];
        /// <summary>
        /// On the built-in path, [0] is the next block index: 0 to 11 for blocks, then 0x0C to 0x0E
        /// for the finishing ticks. On the 12CF/0036 path, the whole array is replaced by the
        /// result from Functions, and [1] becomes the progress percentage.
        /// </summary>
        int[] FwUpdateStatus = new int[2] { 0, 0 };

        string DevicePath = "";
        string DevicePath2 = "";
        /// <summary>
        /// True when a block may be sent; each send sets it false and GetCommandStatus_Tick sets it
        /// back to true.
        /// </summary>
        bool CheckCMDOK = true;
        /// <summary>
        /// Counts failed sends over the whole update and is never reset.
        /// </summary>
        int FailCount = 0;
        /// <summary>
        /// Compared with byte 4 of the report read at load; a match means no update is needed.
        /// </summary>
        int appver = 0x20;
        byte[] FWVersion;
        byte[] FWFILE;

        /// <summary>
        /// HID is the block-write path and Mouse the status path; the constructor also sets CheckFW
        /// from the stored registry value.
        /// </summary>
        public MainWindow(string HID, string Mouse)
        {
            InitializeComponent();
            DevicePath = HID;
            DevicePath2 = Mouse;
            try
            {
                // Each step reopens the chain from CurrentUser so that the nested key exists
                // before it is read. Any exception, such as a null from OpenSubKey, skips the rest
                // and leaves the checkbox unchanged.
                RegistryKey registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.CreateSubKey("BRIVERIA");

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.CreateSubKey("ROG Armoury");

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.OpenSubKey("ROG Armoury", true);

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.OpenSubKey("ROG Armoury", true);

                // The stored value is the inverse of the checkbox: "TRUE" unchecks it, and any
                // other value or no value checks it.
                if (registryKey.GetValue("CheckFirmware") != null)
                {
                    if (registryKey.GetValue("CheckFirmware").ToString() == "TRUE")
                    { CheckFW.IsChecked = false; }

                    else
                    { CheckFW.IsChecked = true; }
                }
                else
                {
                    CheckFW.IsChecked = true;
                }
            }
            catch (Exception)
            {
            }
        }
        #region winForm funcion

        private void SetWinFormControl()
        {
            // Handlers are attached once on load; the timers run only after start and after each
            // block send.
            this.UpdateFirmwareTimer.Interval = new System.TimeSpan(0, 0, 0, 1, 0);
            this.UpdateFirmwareTimer.Tick += new EventHandler(UpdateFirmwareTimer_Tick);

            GetCommandStatus.Interval = new System.TimeSpan(0, 0, 0, 0, 500);
            GetCommandStatus.Tick += new EventHandler(GetCommandStatus_Tick);
        }

        /// <summary>
        /// Runs after a block send while CheckCMDOK is false. If byte 1 of the status report is not
        /// 0xb0, the index is stepped back so the same block is resent; for example, after block 3
        /// the index is 4, and a bad reply makes it 3 again. Either way, control returns to the
        /// send timer. At index 0x0C no report is read.
        /// </summary>
        private void GetCommandStatus_Tick(object sender, EventArgs e)
        {
            if (CheckCMDOK == false)
            {
                if (FwUpdateStatus[0] != 0x0C)
                {
                    byte[] Buffer = Functions.GetFeature(0, DevicePath2, 9);

                    if (Convert.ToInt16(Buffer[1]) != 0xb0)
                    {
                        FwUpdateStatus[0]--;
                        CheckCMDOK = true;

                    }
                    else if (Convert.ToInt16(Buffer[1]) == 0xb0)
                    {
                        CheckCMDOK = true;
                    }
                }
                else
                {
                    CheckCMDOK = true;
                }

            }
        }

        private void UpdateFirmwareTimer_Tick(object sender, EventArgs e)
        {
            // Both strings are compared upper-cased, so the letter case of the device path does
            // not matter.
            if(DevicePath.ToUpper().Contains("12CF") && DevicePath.ToUpper().Contains("0036"))
            {
                FwUpdateStatus = MainPage.Functions.SONIXISP();
                // Status 0 or 0x18 continues, with [1] shown as the percentage; any other status
                // stops the timer without a message.
                if (FwUpdateStatus[0] == 0 || FwUpdateStatus[0] == 0x18)
                {
                    try
                    {
                        progress.Value = Convert.ToDouble(FwUpdateStatus[1]);
                        // At 100 the timer stops and both buttons are hidden; this path never
                        // shows the Finish button.
                        if (progress.Value == 100)
                        {
                            UpdateFirmwareTimer.Stop();
                            close.Visibility = Visibility.Hidden;
                            ok.Visibility = Visibility.Hidden;
                        }

                    }
                    catch (SystemException)
                    {
                        UpdateFirmwareTimer.Stop();
                        close.Visibility = Visibility.Hidden;
                        ok.Visibility = Visibility.Hidden;
                    }

                }
                else
                {
                    UpdateFirmwareTimer.Stop();
                }
                return;
            }
            if (CheckCMDOK == true)
            {
                // After the twelfth block the index keeps counting as a short wait: 0x0C to 0x0D
                // on one tick, then 0x0D to 0x0E on the next. At 0x0E the finish text and Finish
                // button appear and a final command goes to the status path.
                if (FwUpdateStatus[0] >= 0x0C)
                {
                    GetCommandStatus.Stop();
                    FwUpdateStatus[0]++;
                    if (FwUpdateStatus[0] == 0x0E)
                    {
                        UpdateFirmwareTimer.Stop();
                        ResultText.Text = MainPage.Language.Text04;
                        ok.Visibility = Visibility.Hidden;
                        close.Visibility = Visibility.Hidden;
                        this.Finish.Visibility = Visibility.Visible; this.Finish.IsEnabled = true;
                        Functions.SetFeature(new byte[] { 0x00, 0xc4, 0x1, 0x00, 0x00 }, this.DevicePath2);
                    }
                    return;
                }
                // Progress is set before sending: block 0 gives 8.33 and block 11 gives 100.
                progress.Value = ((FwUpdateStatus[0] + 1) / 12.0) * 100;
                // The packet holds 4 header bytes, 2048 firmware bytes at offsets 4 to 2051 and
                // one trailing zero byte. Block n copies Firmware[2048*n] through
                // Firmware[2048*n+2047], so the resource must hold at least 12*2048 bytes.
                byte[] Buf = new byte[2048 + 5];
                byte checksum = 0x00;
                for (int i = 2048 * FwUpdateStatus[0]; i < (2048 * (FwUpdateStatus[0] + 1)); i++)
                {
                    Buf[i - (2048 * FwUpdateStatus[0]) + 4] = SPATHAReceiverFirmwareUpdate.Properties.Resources.Firmware[i];

                }
                Buf[0] = 0x0a;
                Buf[1] = 0x10;
                Buf[2] = Convert.ToByte(FwUpdateStatus[0]);
                Buf[3] = 0x00;

                // The byte sum over offsets 4 to 2052 wraps mod 256, and the checksum is its two's
                // complement, making sum plus checksum 0 mod 256. For example, a sum of 0x37 gives
                // 255 - 0x37 + 1 = 0xC9, and 0x37 + 0xC9 = 0x100. A zero sum keeps 0.
                for (int i = 4; i < 2048 + 5; i++)
                {
                    checksum += Buf[i];
                }
                if (Convert.ToInt16(checksum) != 0)
                {
                    checksum = Convert.ToByte(255 - checksum + 1);
                }
                Buf[3] = checksum;
                Boolean sendOk = MainPage.Functions.SetFeature(Buf, DevicePath);
                // A failed send leaves the index unchanged so the same block is retried on the
                // next tick. FailCount counts failures over the whole update, not per block, and
                // the tenth failure ends it.
                if (sendOk == false)
                {
                    FailCount++;
                    if (FailCount == 10)
                    {
                        UpdateFirmwareTimer.Stop();
                        GetCommandStatus.Stop();
                        close.Visibility = Visibility.Visible;
                        close.IsEnabled = true;
                        ResultText.Text = MainPage.Language.Text05;
                        return;
                    }
                    return;
                }
                // The index advances and control passes to GetCommandStatus only after a
                // successful send; the 1.5 s interval leaves room for its 500 ms checks.
                FwUpdateStatus[0]++;
                GetCommandStatus.Start();
                CheckCMDOK = false;
                UpdateFirmwareTimer.Interval = new System.TimeSpan(0, 0, 0, 1, 500);
            }
        }
        #endregion

        #region window funcion
        /// <summary>
        /// Sends a command to the status path, waits, then reads its report. Byte 1 of 0xB0 with
        /// byte 4 unlike appver shows the prompt and waits for ok. Byte 1 of 0xB0 with a matching
        /// byte 4 sets DialogResult true, which closes the dialog, and 0xB2 starts at once. Any
        /// other byte 1 leaves close and ok showing with no text set.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetWinFormControl();
            MainPage.Language.LanguageSelect();
            Lan.Language.LanguageSelect(MainPage.Language.Lan, false);
            close.Content = MainPage.Language.Text_11;
            ok.Content = MainPage.Language.Text09;
            this.Finish.Content = MainPage.Language.Text08;
            ResultText_Copy.Text = Lan.Language.Text223;
            close.Visibility = Visibility.Visible;
            ok.Visibility = Visibility.Visible;
            this.Finish.Visibility = Visibility.Hidden;
            close.IsEnabled = true;
            ok.IsEnabled = true;
            MainPage.Functions.SetFeature(new byte[] { 0x00, 0xc4, 0x08, 0x00, 0x00, 0x00 }, this.DevicePath2);
            // Gives the device time before the report is read back.
            MainPage.Functions.DelayTime(100);
            FWVersion = MainPage.Functions.GetFeature(0, DevicePath2, 9);
            FWFILE = new byte[SPATHAReceiverFirmwareUpdate.Properties.Resources.Firmware.Length];
            for (int i = 0; i < SPATHAReceiverFirmwareUpdate.Properties.Resources.Firmware.Length; i++)
            {
                FWFILE[i] = SPATHAReceiverFirmwareUpdate.Properties.Resources.Firmware[i];
            }
            if (FWVersion[4] != appver && FWVersion[1] == 0xB0)
            {
                ok.Content = MainPage.Language.Text09;
                ResultText.Text = MainPage.Language.Text_12;
            }
            else if (FWVersion[4] == appver && FWVersion[1] == 0xB0)
            {
                ResultText.Text = MainPage.Language.Text06;
                DialogResult = true;
            }
            else if (FWVersion[1] == 0xB2)
            {
                CheckFW.Visibility = Visibility.Hidden;
                ResultText_Copy.Visibility = Visibility.Hidden;
                ResultText.Text = MainPage.Language.Text03;
                close.Visibility = Visibility.Hidden;
                ok.Visibility = Visibility.Hidden;
                start();
            }
        }
        /// <summary>
        /// Sends the extra command only when byte 1 was 0xB0, then hides the buttons and starts the
        /// send timer. Blocks begin at whatever FwUpdateStatus[0] holds, which is 0 on a new
        /// window.
        /// </summary>
        private void start()
        {
            if (FWVersion[1] == 0xB0)
            {
                MainPage.Functions.SetFeature(new byte[] { 0x00, 0xc4, 0x05 }, this.DevicePath2);
            }
            ok.Visibility = Visibility.Hidden;
            close.Visibility = Visibility.Hidden;
            this.Finish.Visibility = Visibility.Hidden;
            ResultText.Text = MainPage.Language.Text03;
            UpdateFirmwareTimer.Start();
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Dragging starts only within the 390 by 35 strip at the top left, using the
                // position saved by the last MouseMove. DragMove throws InvalidOperationException
                // when the button is no longer down, and that exception is ignored.
                if (WindowMouseXY.X < 390 && WindowMouseXY.Y < 35)
                {
                    this.DragMove();
                }
            }
            catch (System.InvalidOperationException)
            {
            }
        }
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            WindowMouseXY = Mouse.GetPosition(this);
        }
        #endregion
        private void ok_Click(object sender, RoutedEventArgs e)
        {
            this.CheckFW.Visibility = Visibility.Hidden;
            this.ResultText_Copy.Visibility = Visibility.Hidden;
            start();
        }

        /// <summary>
        /// Closing sets the dialog result: true at the update prompt (Text_12) or after success
        /// (Text04), and false for any other text, including the failure text shown after ten send
        /// errors.
        /// </summary>
        private void close_Click(object sender, RoutedEventArgs e)
        {
            if (ResultText.Text == MainPage.Language.Text_12)
            {
                DialogResult = true;
            }
            else if (ResultText.Text != MainPage.Language.Text04)
            {
                DialogResult = false;
            }
            else
            {
                DialogResult = true;
            }

        }

        /// <summary>
        /// Checking writes "FALSE", matching the inverted reading in the constructor; on any
        /// exception the stored value stays as it was.
        /// </summary>
        private void CheckFW_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                RegistryKey registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.CreateSubKey("BRIVERIA");

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.CreateSubKey("ROG Armoury");

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.OpenSubKey("ROG Armoury", true);

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.OpenSubKey("ROG Armoury", true);
                registryKey.SetValue("CheckFirmware", "FALSE");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes "TRUE", the stored value that makes the constructor leave CheckFW unchecked.
        /// </summary>
        private void CheckFW_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                RegistryKey registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.CreateSubKey("BRIVERIA");

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.CreateSubKey("ROG Armoury");

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.OpenSubKey("ROG Armoury", true);

                registryKey = Registry.CurrentUser;
                registryKey = registryKey.OpenSubKey("Software", true);
                registryKey = registryKey.OpenSubKey("BRIVERIA", true);
                registryKey = registryKey.OpenSubKey("ROG Armoury", true);
                registryKey.SetValue("CheckFirmware", "TRUE");
            }
            catch (Exception) { }
        }
    }
}
