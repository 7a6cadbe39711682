/*
 * Updates the firmware of a single HID device from a WPF window. On load it hooks Windows
 * device-change messages and runs a one-shot scan timer. The scan finds the device, reads a 9-byte
 * feature report and then offers an update, reports the device current, or resumes writing at
 * once. Pressing ok calls start(), which may first send a command and then arms a 15-second
 * DelayTimer that hands off to UpdateFirmwareTimer. That timer's tick is a state machine indexed
 * by FwUpdateStatus: it sends the embedded firmware as twelve 2048-byte feature reports, checks a
 * status byte after each one and moves the progress bar. The three timers share Device, FWVersion,
 * FWFILE and the button flags, and WndProc checks their IsEnabled states to decide what a plug
 * event does; a -f argument keeps the window hidden unless the scan needs the user.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace X10_Firmware_Update_WPF
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Filled by ListForHidDevice on each scan. Slot 0 must hold exactly one entry before an
        /// update is offered; that entry receives control commands and gives status reads.
        /// </summary>
        ArrayList[] Device;
        /// <summary>
        /// Nine-byte feature report read during the scan: byte 1 is compared with 0xb0 and 0xb2 to
        /// choose a branch, and byte 4 is compared with appver. start() reads byte 1 again, so this
        /// is only valid after a scan that found one device.
        /// </summary>
        byte[] FWVersion;
        byte[] databuffer = new byte[6];

        /// <summary>
        /// 32768 bytes filled from the embedded Firmware resource. The twelve blocks sent by
        /// UpdateFirmwareTimer_Tick cover only the first 0x6000 (24576) bytes, and bytes past the
        /// resource length stay zero.
        /// </summary>
        byte[] FWFILE = new byte[0x08000];

        /// <summary>
        /// One-shot device scan: each tick disables it. It runs again only when WndProc, a failed
        /// block, or the PlugDevice check at the end of a tick starts it.
        /// </summary>
        DispatcherTimer StartListDevice = new DispatcherTimer();
        /// <summary>
        /// Writes one firmware block per tick. The tick rewrites its own interval to 1 ms, so only
        /// the first tick of the first run waits 1 second; the interval is not restored for a later
        /// run.
        /// </summary>
        DispatcherTimer UpdateFirmwareTimer = new DispatcherTimer();
        /// <summary>
        /// 15-second one-shot wait between start() and the first block write.
        /// </summary>
        DispatcherTimer DelayTimer = new DispatcherTimer();

        /// <summary>
        /// Written to GLADIUS.txt at startup and compared with FWVersion[4] to decide whether the
        /// device is older than, equal to or newer than this firmware.
        /// </summary>
        int appver = 29;

        ArrayList filetemp = new ArrayList();

        /// <summary>
        /// Holds "-f" when that argument was passed, otherwise stays empty. The scan checks it to
        /// shut down silently or to reveal the hidden window.
        /// </summary>
        string AppArgs = "";

        /// <summary>
        /// Milliseconds passed to DelayTime after each block write, before the status report is
        /// read back.
        /// </summary>
        int FWupdatedelay = 1500;
        /// <summary>
        /// Gates the ok button: the hover and pressed images and the start() logic act only while
        /// this is true.
        /// </summary>
        bool buttonisenable;

        /// <summary>
        /// Index of the next block, 0 to 11. The update tick increments it at the end of every tick
        /// and sets -1 on completion, so the increment leaves it at 0.
        /// </summary>
        int FwUpdateStatus;

        /// <summary>
        /// Last mouse position relative to the window, recorded on every move and used to limit
        /// dragging to the top strip.
        /// </summary>
        Point WindowMouseXY = new Point(0, 0);

        /// <summary>
        /// Color1 goes with the normal button image btm_n, Color2 with the hover and pressed
        /// images, and Color3 with the inert-looking btm_un image.
        /// </summary>
        SolidColorBrush Color1 = new SolidColorBrush(Color.FromRgb(198, 198, 198));
        SolidColorBrush Color2 = new SolidColorBrush(Color.FromRgb(210, 210, 210));
        SolidColorBrush Color3 = new SolidColorBrush(Color.FromRgb(141, 141, 141));
        /// <summary>
        /// Cleared by every scan. When true, the ok button shuts the app down on press instead of
        /// starting an update.
        /// </summary>
        bool updateSuccess;

        public MainWindow()
        {
            // Keeps GLADIUS.txt in the startup folder holding appver on its first line. It
            // rewrites the file when the file is missing or empty, when its first line is not a
            // number, or when that number differs from appver. It then scans the arguments for -f.
            InitializeComponent();
            //check confog file
            if (!File.Exists(Forms.Application.StartupPath + @"\" + "GLADIUS.txt"))
            {
                File.WriteAllLines(Forms.Application.StartupPath + @"\" + "GLADIUS.txt", new string[] { appver.ToString() });
            }
            else
            {
                string[] Config = File.ReadAllLines(Forms.Application.StartupPath + @"\" + "GLADIUS.txt");
                if (Config.Length > 0)
                {
                    try
                    {
                        // Example: a file holding "28" gives 28 != 29 and is rewritten as "29".
                        // Text that is not an integer makes Convert.ToInt32 throw, and the catch
                        // below rewrites the file instead.
                        if (Convert.ToInt32(Config[0]) != appver)
                        {
                            File.WriteAllLines(Forms.Application.StartupPath + @"\" + "GLADIUS.txt", new string[] { appver.ToString() });
                        }
                    }
                    catch (SystemException)
                    {
                        File.WriteAllLines(Forms.Application.StartupPath + @"\" + "GLADIUS.txt", new string[] { appver.ToString() });
                    }
                }
                else
                {
                    File.WriteAllLines(Forms.Application.StartupPath + @"\" + "GLADIUS.txt", new string[] { appver.ToString() });
                }
            }
            if (App.Args != null)
            { 
                // Only the first "-f" matters and the loop stops there. With no taskbar button and
                // opacity 0, the window keeps running unseen until the scan decides whether to
                // show it.
                for (int i = 0; i < App.Args.Count(); i++)
                {
                    //update mode
                    if (App.Args[i] == "-f")
                    {
                        AppArgs = App.Args[i];
                        // hide program from taskbar
                        this.ShowInTaskbar = false;
                        //window invisible
                        this.Opacity = 0;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Hook added in Window_Loaded for every message to the window. It reacts only to
        /// WM_DEVICECHANGE with DBT_DEVNODES_CHANGED, never sets handled, and returns zero on every
        /// path, so messages still get their default processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // WM_DEVICECHANGE
            if (Msg == 0x0219)
            {
                switch (wParam.ToInt32())
                {
                    // DBT_DEVNODES_CHANGED
                    case 0x0007:
                        // Device has been added or removed.
                        if (StartListDevice.IsEnabled == true)
                        {
                            PlugDevice = true;
                        }
                        else if (UpdateFirmwareTimer.IsEnabled == true)
                        {
                            return IntPtr.Zero;
                        }
                        else
                        {
                            StartListDevice.Start();
                        }
                        break;
                    default:
                        break;
                }
            }
            return IntPtr.Zero;
        }

        //timer setting
        private void SetWinFormControl()
        {
            // Must run before any timer starts because it attaches the Tick handlers; each call
            // adds handlers again. The 1 ms scan interval makes the first scan run almost at once,
            // and the scan's tick then switches to 1 second for later runs.
            StartListDevice.Interval = new TimeSpan(0, 0, 0, 0, 1);
            StartListDevice.Tick += StartListDevice_Tick;

            UpdateFirmwareTimer.Interval = new TimeSpan(0, 0, 0, 1, 0);
            UpdateFirmwareTimer.Tick += UpdateFirmwareTimer_Tick;

            DelayTimer.Interval = new TimeSpan(0, 0, 0, 15, 0);
            DelayTimer.Tick += DelayTimer_Tick;
        }

        /// <summary>
        /// Makes DelayTimer a one-shot hand-off: after 15 seconds it starts the block writer and
        /// never ticks again until start() arms it.
        /// </summary>
        private void DelayTimer_Tick(object sender, EventArgs e)
        {
            UpdateFirmwareTimer.Start();
            DelayTimer.Stop();
        }

        /// <summary>
        /// Rescans HID devices, resets both buttons and the progress bar, and classifies a single
        /// device by FWVersion. If byte 1 is 0xb0 and byte 4 is below appver, it sends the
        /// update-mode sequence and offers an update. If byte 1 is 0xb0 and byte 4 equals appver,
        /// it reports the device current. If byte 1 is 0xb2, writing resumes at once. Anything
        /// else, including 0xb0 with byte 4 above appver, is also offered an update.
        /// </summary>
        private void StartListDevice_Tick(object sender, EventArgs e)
        {
            PlugDevice = false;
            close.Visibility = Visibility.Visible;
            ok.Visibility = Visibility.Visible;
            Finish.Visibility = Visibility.Hidden;
            // Disabling here makes each Start yield exactly one tick. Later restarts wait 1 second
            // instead of the initial 1 ms.
            StartListDevice.Interval = new TimeSpan(0, 0, 0, 1, 0);
            StartListDevice.IsEnabled = false;
            Device = MainPage.HIDFunction.ListForHidDevice();
            // Resetting the block index here means a rescan after a failed write restarts the
            // transfer from block 0.
            FwUpdateStatus = 0;

            progress.Width = 0;
            progress.Height = 11;
            buttonisenable = false;
            updateSuccess = false;
            close.IsEnabled = true;
            ok.IsEnabled = true;
            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
            // The count in Device[0] decides the branch: exactly one runs the version logic, zero
            // shows Text02, and more than one shows Text07. In the last two cases ok is disabled.
            if (Device[0].Count == 1)
            {
                // Sent before the version read, and to the same Device[0][0] entry that the report
                // is read from next.
                byte[] setDFU = new byte[4] { 0, 196, 8, 0 };
                MainPage.Functions.SetFeature(setDFU, Device[0][0]);

                FWVersion = MainPage.Functions.GetFeature(0, Device[0][0], 9);

                // Re-copies the embedded firmware into FWFILE on every scan that finds one device.
                // FWFILE has 0x8000 slots, so a resource longer than that cannot be copied by this
                // loop.
                for (int i = 0; i < X10_Firmware_Update_WPF.Properties.Resources.Firmware.Count(); i++)
                {
                    FWFILE[i] = X10_Firmware_Update_WPF.Properties.Resources.Firmware[i];
                }

                //update fireware
                if (FWVersion[4] < appver && FWVersion[1] == 0xb0)
                {
                    //ststus
                    byte[] clearStatus = new byte[5] { 0x00, 0xDE, 0x86, 0x00, 0x03 };
                    MainPage.Functions.SetFeature(clearStatus, Device[0][0]);
                    MainPage.Functions.DelayTime(100);

                    //error bit
                    byte[] clearerrorbit = new byte[5] { 0x00, 0xDE, 0x87, 0x00, 0x00 };
                    MainPage.Functions.SetFeature(clearerrorbit, Device[0][0]);
                    MainPage.Functions.DelayTime(100);

                    //packet size
                    byte[] packetsize = new byte[5] { 0x00, 0xDE, 0x88, 0x00, 0x50 };
                    MainPage.Functions.SetFeature(packetsize, Device[0][0]);
                    MainPage.Functions.DelayTime(100);

                    //Vcc Trim value
                    byte[] VccValue = new byte[5] { 0x00, 0xDE, 0x16, 0x00, 0x2a };
                    MainPage.Functions.SetFeature(VccValue, Device[0][0]);
                    MainPage.Functions.DelayTime(100);

                    //Fosc Trim value
                    byte[] FoscValue = new byte[5] { 0x00, 0xDE, 0x17, 0x00, 0x2a };
                    MainPage.Functions.SetFeature(FoscValue, Device[0][0]);
                    MainPage.Functions.DelayTime(100);

                    byte[] updateMode = new byte[5] { 0x00, 0xDE, 0x18, 0x00, 0xb0 };
                    MainPage.Functions.SetFeature(updateMode, Device[0][0]);

                    // In -f mode the app exits right after the update-mode write and the window is
                    // never shown.
                    if (AppArgs == "-f")
                    {
                        System.Windows.Application.Current.Shutdown();
                        return;
                    }

                    // Otherwise the ok button is armed. Releasing it calls start(), which sends
                    // the 00 C4 05 command because byte 1 is 0xb0.
                    ok.Content = MainPage.Language.Text09;
                    buttonisenable = true;
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
                    ResultText.Text = MainPage.Language.Text_12;
                }
                else if (FWVersion[4] == appver && FWVersion[1] == 0xb0)
                {
                    // The device already matches appver, so the ok button gets the inert image and
                    // stays inert because buttonisenable is false.
                    buttonisenable = false;
                    updateSuccess = false;

                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), Color3);
                    ResultText.Text = MainPage.Language.Text06;
                }
                else if (FWVersion[1] == 0xb2)
                {
                    // Status 0xb2 skips both the ok press and the 15-second DelayTimer wait. The
                    // buttons are hidden and writing begins on UpdateFirmwareTimer's next tick,
                    // with FwUpdateStatus already reset to 0 above.
                    close.Visibility = Visibility.Hidden;
                    ok.Visibility = Visibility.Hidden;
                    buttonisenable = true;
                    ResultText.Text = MainPage.Language.Text03;

                    // Stopping DelayTimer keeps a wait armed earlier by start() from firing during
                    // this run.
                    DelayTimer.Stop();
                    UpdateFirmwareTimer.Start();

                }
                else
                {
                    // With -f, the hidden window is revealed and given a taskbar button so the
                    // update can be started by hand.
                    if (AppArgs == "-f")
                    {
                        this.ShowInTaskbar = true;
                        this.Opacity = 100;
                    }
                    ResultText.Text = MainPage.Language.Text_12;
                    ok.Content = MainPage.Language.Text09;
                    buttonisenable = true;
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
                    progress.Width = 0;
                    // The bar starts empty; UpdateFirmwareTimer_Tick widens it block by block.
                    MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                }


            }
            else if (Device[0].Count == 0)
            {
                // With no device found, a hidden -f window is made visible so the Text02 message
                // can be seen.
                if (AppArgs == "-f")
                {
                    this.ShowInTaskbar = true;
                    this.Opacity = 100;
                }
                ResultText.Text = MainPage.Language.Text02;
                ok.IsEnabled = false;
                // close keeps its normal look so the app can still be exited, while ok gets the
                // inert image.
                MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), Color3);
            }
            else
            {
                // More than one device: Text07 is shown and ok is disabled, so start() cannot run.
                ResultText.Text = MainPage.Language.Text07;
                ok.IsEnabled = false;
                MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), Color3);
            }

            // A device change that WndProc flagged while this scan was pending triggers one more
            // scan, so the result reflects the latest set of devices.
            if (PlugDevice == true)
            {
                PlugDevice = false;
                StartListDevice.Start();
            }
        }
        /// <summary>
        /// Set by WndProc when a device change arrives while a scan is scheduled; cleared at the
        /// start of each scan tick.
        /// </summary>
        bool PlugDevice;

        /// <summary>
        /// Sends one block per tick as a 2053-byte feature report: 0x0A, 0x10, the block number, a
        /// checksum, data in bytes 4 to 2051, and byte 2052 left zero. Block n covers
        /// FWFILE[n*2048] to FWFILE[n*2048+2047]. After each write it calls DelayTime with
        /// FWupdatedelay and reads status from Device[0][0], whose byte 1 must be 0xB0 to go on.
        /// Every failure path disables the timer.
        /// </summary>
        private void UpdateFirmwareTimer_Tick(object sender, EventArgs e)
        {
            byte[] OutputReport = new byte[2053];
            byte checkSum = 0;

            // Rewritten every tick, so only the first tick of the first run waits the full second
            // from SetWinFormControl.
            UpdateFirmwareTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);

            switch (FwUpdateStatus)
            {
                // Block 0 differs from the later blocks: if the write fails, it shows Text01,
                // hides both buttons and does not rescan.
                case 0:

                    for (int i = 0; i < 2048; i++)
                    {
                        OutputReport[i + 4] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x00;
                    OutputReport[3] = 0x00;

                    // The checksum adds bytes 4 to 2052 as a byte, wrapping mod 256, then stores
                    // 256 minus the sum, so data plus checksum total 0 mod 256. Example: a sum of
                    // 0x37 gives 0xC9, and 0x37 + 0xC9 = 0x100; a sum of 0 stays 0.
                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte) (255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    // Blocks are written to the path in Device[6], while status is read back
                    // from Device[0] after each block.
                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text01;
                        close.Visibility = Visibility.Hidden;
                        ok.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);

                        // Only byte 1 of the 9-byte status report is checked.
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            // A status other than 0xB0 shows Text05 and re-arms ok. Pressing it
                            // again runs start(), which resets FwUpdateStatus to 0 and repeats the
                            // 15-second wait.
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            // Bar widths are fixed pixel values per block: 0, 30, 60 and so on up
                            // to 270, then 310 and finally 348. They are not computed from the
                            // block count.
                            progress.Width = 0;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                // Blocks 1 to 10 follow one pattern. A failed write shows Text05 and starts a
                // rescan, and the rescan resets the buttons and FwUpdateStatus.
                case 1:

                    for (int i = 2048; i < 4096; i++)
                    {
                        OutputReport[i + 4 - 2048] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x01;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();

                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            // For block 1 a bad status also triggers a rescan, while blocks 2 to
                            // 10 re-arm ok instead.
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            StartListDevice.Start();

                        }
                        else
                        {
                            progress.Width = 30;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 2:

                    for (int i = 4096; i < 6144; i++)
                    {
                        OutputReport[i + 4 - 4096] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x02;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 60;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 3:

                    for (int i = 6144; i < 8192; i++)
                    {
                        OutputReport[i + 4 - 6144] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x03;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 90;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 4:

                    // 0x2800 is 10240, which is 5 * 2048, so this loop copies bytes 8192 to 10239,
                    // still exactly 2048 of them. From here on the bounds are written in hex.
                    for (int i = 8192; i < 0x2800; i++)
                    {
                        OutputReport[i + 4 - 8192] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x04;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);

                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 120;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 5:

                    // Block 5 covers 0x2800 to 0x2FFF; each later case shifts both bounds by
                    // 0x800.
                    for (int i = 0x2800; i < 0x3000; i++)
                    {
                        OutputReport[i + 4 - 0x2800] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x05;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 150;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 6:

                    for (int i = 0x3000; i < 0x3800; i++)
                    {
                        OutputReport[i + 4 - 0x3000] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x06;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);

                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 180;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 7:
                    for (int i = 0x3800; i < 0x4000; i++)
                    {
                        OutputReport[i + 4 - 0x3800] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x07;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 210;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 8:

                    for (int i = 0x4000; i < 0x4800; i++)
                    {
                        OutputReport[i + 4 - 0x4000] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x08;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 240;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 9:

                    for (int i = 0x4800; i < 0x5000; i++)
                    {
                        OutputReport[i + 4 - 0x4800] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x09;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 270;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                case 10:

                    for (int i = 0x5000; i < 0x5800; i++)
                    {
                        OutputReport[i + 4 - 0x5000] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x0A;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        if (Convert.ToInt16(temp[1]) != 0xB0)
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png"), Color1);
                        }
                        else
                        {
                            progress.Width = 310;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                        }
                    }

                    break;
                // The last block covers 0x5800 to 0x5FFF, so the transfer ends at 0x6000 bytes of
                // FWFILE.
                case 11:

                    for (int i = 0x5800; i < 0x6000; i++)
                    {
                        OutputReport[i + 4 - 0x5800] = FWFILE[i];
                    }
                    OutputReport[0] = 0x0A;
                    OutputReport[1] = 0x10;
                    OutputReport[2] = 0x0B;
                    OutputReport[3] = 0x00;

                    for (int i = 4; i < 2053; i++)
                        checkSum += OutputReport[i];
                    if (Convert.ToInt16(checkSum) != 0)
                    {
                        checkSum = (byte)(255 - checkSum + 1);
                    }
                    OutputReport[3] = checkSum;

                    if (MainPage.Functions.SetFeature(OutputReport, Device[6][0]) == false)
                    {
                        UpdateFirmwareTimer.IsEnabled = false;
                        ResultText.Text = MainPage.Language.Text05; ;
                        StartListDevice.Start();
                    }
                    else
                    {
                        MainPage.Functions.DelayTime(FWupdatedelay);
                        byte[] temp = MainPage.Functions.GetFeature(0, Device[0][0], 9);
                        // Here the test is inverted. A good status fills the bar, sends 00 C4 01
                        // to Device[0][0], shows Text04, stops the timer and sets FwUpdateStatus
                        // to -1 so the increment below leaves it at 0. A bad status shows Text05
                        // without rescanning or re-arming ok.
                        if (Convert.ToInt16(temp[1]) == 0xB0)
                        {

                            progress.Width = 348;
                            progress.Height = 11;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                            byte[] FinishCommand = new byte[3] { 0x00, 0xC4, 0x01 };
                            MainPage.Functions.SetFeature(FinishCommand, Device[0][0]);
                            ResultText.Text = MainPage.Language.Text04;
                            UpdateFirmwareTimer.IsEnabled = false;
                            FwUpdateStatus = -1;
                        }
                        else
                        {
                            UpdateFirmwareTimer.IsEnabled = false;
                            ResultText.Text = MainPage.Language.Text05;
                        }
                    }
                    break;
                // Reached only if FwUpdateStatus is outside 0 to 11 when the timer ticks. It stops
                // the timer, and -1 plus the trailing increment leaves the index at 0.
                default:
                    UpdateFirmwareTimer.IsEnabled = false;
                    FwUpdateStatus = -1;
                    break;
            }
            // The outcome is detected by comparing the displayed text with language strings. On
            // success, the scan handler is detached, so later Start calls from WndProc give ticks
            // that do nothing, and Finish replaces the close and ok labels.
            if (ResultText.Text.ToString() == MainPage.Language.Text04)
            {
                StartListDevice.Tick -= StartListDevice_Tick;
                close.IsEnabled = true;
                close.Visibility = Visibility.Hidden;
                ok.Visibility = Visibility.Hidden;
                Finish.Visibility = Visibility.Visible;
                MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
            }
            // After Text05, close is re-enabled with its normal image so the app can be exited.
            if (ResultText.Text.ToString() == MainPage.Language.Text05)
            {
                close.IsEnabled = true;
                MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
            }

            // Runs after every case, including failures, so a failed block leaves the index one
            // past it until start() or a scan resets it to 0.
            FwUpdateStatus++;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers must be attached before anything can start a timer, and the language
            // strings must be loaded before the labels below read them.
            SetWinFormControl();
            MainPage.Language.LanguageSelect();

            Title.Content = MainPage.Language.Text_10;
            close.Content = MainPage.Language.Text_11;
            ok.Content = MainPage.Language.Text09;
            Finish.Content = MainPage.Language.Text08;

            // The handle exists once the window has loaded, so the device-change hook is attached
            // here. Enabling StartListDevice last runs the first scan after 1 ms.
            IntPtr Hwnd = new WindowInteropHelper(this).Handle;
            HwndSource.FromHwnd(Hwnd).AddHook(new HwndSourceHook(WndProc));
            StartListDevice.IsEnabled = true;
        }

        private void ok_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the press as handled so it stops bubbling to parent elements such as the
            // window.
            e.Handled = true;
        }
        private void ok_MouseEnter(object sender, MouseEventArgs e)
        {
            // Both branches act the same way: the hover image appears only while buttonisenable is
            // true, so the inert btm_un image stays put otherwise.
            if (updateSuccess == true)
            {
                if (buttonisenable == true)
                {
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), Color2);
                }
            }
            else
            {
                if (buttonisenable == true)
                {
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), Color2);
                }
            }
        }

        private void ok_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the normal image on leave under the same buttonisenable rule.
            if (updateSuccess == true)
            {
                if (buttonisenable == true)
                {
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
                }
            }
            else
            {
                if (buttonisenable == true)
                {
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
                }
            }
        }

        private void ok_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Press shows the pressed image. Only when updateSuccess is true does it also shut the
            // app down; the update itself starts on release in ok_MouseLeftButtonUp.
            if (updateSuccess == true)
            {
                if (buttonisenable == true)
                {
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), Color2);
                    System.Windows.Application.Current.Shutdown();
                }
            }
            else
            {
                if (buttonisenable == true)
                {
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), Color2);
                }
            }
        }
        private void start()
        {
            // Stops any pending scan first. If ok is armed and the device reported 0xb0, it sends
            // 00 C4 05 to Device[0][0]; devices with any other byte 1 skip that command. It then
            // arms DelayTimer so writing starts 15 seconds later. It relies on Device and
            // FWVersion from the last scan, which buttonisenable being true implies found exactly
            // one device.
            StartListDevice.Stop();
            if (updateSuccess == true)
            {
                if (buttonisenable == true)
                {
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), Color3);
                    System.Windows.Application.Current.Shutdown();
                }
            }
            else
            {
                if (buttonisenable == true)
                {
                    if (FWVersion[1] == 0xb0)
                    {
                        byte[] Bootloader = new byte[3] { 0x00, 0xc4, 0x05 };

                        if (MainPage.Functions.SetFeature(Bootloader, Device[0][0]) == false)
                        {
                            // A failed command leaves both buttons armed and shows Text05, so the
                            // user can retry.
                            ResultText.Text = MainPage.Language.Text05;
                            MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                            buttonisenable = true;
                            MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
                            close.IsEnabled = true;
                            MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
                            return;
                        }
                    }

                    // The transfer begins at block 0 regardless of where an earlier attempt
                    // stopped.
                    FwUpdateStatus = 0;
                    DelayTimer.Start();


                    MainPage.LabelSet.BackGround(progress, new Uri(@"pack://application:,,,/Resources/progrssbar_bar.png"));
                    // Both buttons become inert during the wait and transfer. close stays disabled
                    // until a rescan or a block outcome re-enables it.
                    buttonisenable = false;
                    MainPage.LabelSet.BackGround(ok, new Uri(@"pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), Color3);
                    close.IsEnabled = false;
                    MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), Color3);
                    ResultText.Text = MainPage.Language.Text03;

                }
            }

        }

        private void ok_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the left button on ok starts the update flow; the press handler only
            // changes the image.
            start();
        }

        private void close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the press as handled so it stops bubbling to parent elements, the same as for
            // ok.
            e.Handled = true;
        }
        private void close_MouseEnter(object sender, MouseEventArgs e)
        {
            // These handlers are shared by the close and Finish labels. The sender's Name picks
            // which label to repaint, and any label not named "close" is treated as Finish.
            Label temp = (Label)sender;
            if (temp.Name == "close")
            {
                MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), Color2);
            }
            else
            {
                MainPage.LabelSet.BackGround(Finish, new Uri(@"pack://application:,,,/Resources/btm_o.png", UriKind.Absolute), Color2);
            }
        }

        private void close_MouseLeave(object sender, MouseEventArgs e)
        {
            Label temp = (Label)sender;
            if (temp.Name == "close")
            {
                MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
            }
            else
            {
                MainPage.LabelSet.BackGround(Finish, new Uri(@"pack://application:,,,/Resources/btm_n.png", UriKind.Absolute), Color1);
            }
        }

        private void close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Label temp = (Label)sender;
            if (temp.Name == "close")
            {
                MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), Color2);
            }
            else
            {
                MainPage.LabelSet.BackGround(Finish, new Uri(@"pack://application:,,,/Resources/btm_d.png", UriKind.Absolute), Color2);
            }
        }

        private void close_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Label temp = (Label)sender;
            if (temp.Name == "close")
            {
                MainPage.LabelSet.BackGround(close, new Uri(@"pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), Color3);
            }
            else
            {
                MainPage.LabelSet.BackGround(Finish, new Uri(@"pack://application:,,,/Resources/btm_un.png", UriKind.Absolute), Color3);
            }
            // Release exits the app only while UpdateFirmwareTimer is not enabled.
            if (UpdateFirmwareTimer.IsEnabled == false)
            {
                System.Windows.Application.Current.Shutdown();
            }

        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Dragging starts only from the strip x < 390, y < 35, using the position last
                // recorded by Window_MouseMove. DragMove throws InvalidOperationException when the
                // left button is no longer down, and that exception is swallowed.
                if (WindowMouseXY.X < 390 && WindowMouseXY.Y < 35)
                {
                    this.DragMove();
                }
            }
            catch (InvalidOperationException) { }
        }
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            // Feeds the drag test in Window_MouseLeftButtonDown, which has no position of its own.
            WindowMouseXY = Mouse.GetPosition(this);
        }
    }
}
