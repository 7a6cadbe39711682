using System.Collections;
using System.Globalization;
using System.Windows;

namespace GLADIUS
{
    public partial class App : Application
    {
        /// <summary>
        /// The first window is built in OnStartup, not from StartupUri: AK47 needs the device paths.
        /// </summary>
        public App()
        {
        }

        /// <summary>
        /// Finds the GLADIUS interfaces (vendor 0x0B05, product 0x181B as the main window names them)
        /// and opens the main window on them: the 9-byte feature interface is the Mouse path, the
        /// one with the large (517-byte) reports the HID path. Without a device the no-device
        /// message is shown and the program ends.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            string hid = null;
            string mouse = null;
            ArrayList[] device = MainPage.HIDFunction.ListForHidDevice();
            if (device != null)
            {
                foreach (ArrayList list in new ArrayList[] { device[0], device[6], MainPage.HIDFunction.str })
                {
                    foreach (object path in list)
                    {
                        string p = path.ToString().ToLower();
                        if (!p.Contains("vid_0b05") || !p.Contains("pid_181b"))
                            continue;
                        MainPage.HIDFunction.GetDevice(path, 2);
                        int length = MainPage.HIDFunction.OpenCapabilities.FeatureReportByteLength;
                        if (length == 9 && mouse == null)
                            mouse = path.ToString();
                        else if (length >= 517 && hid == null)
                            hid = path.ToString();
                    }
                }
            }
            if (hid == null || mouse == null)
            {
                ShutdownMode = ShutdownMode.OnExplicitShutdown;
                MainPage.Language.MessageText = MainPage.Language.Text102;
                new GLADIUS.共用視窗.PopMessage().ShowDialog();
                Shutdown();
                return;
            }
            // The main window is named here: every Window constructed first (AK47's own popup fields)
            // would otherwise be MainWindow, and those never-shown windows keep OnLastWindowClose from ending.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow = new AK47(hid, mouse, SystemParameters.WorkArea.Top, SystemParameters.WorkArea.Left, CultureInfo.CurrentUICulture.LCID);
            MainWindow.Show();
        }
    }
}
