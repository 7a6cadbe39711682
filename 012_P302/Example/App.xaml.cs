using System;
using System.Collections;
using System.Windows;

namespace P302Example
{
    /// <summary>
    /// Does the host's part for the P302 page and no more: hands it the device paths, then shows it.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // [6] holds the col03 paths the page sends its commands to, [0] the mi_00 (mouse) paths,
            // as 005's updater takes them. Like the other starts, no device means no page: shown
            // without paths, the page's one-second poll indexes a one-byte reply and throws.
            ArrayList[] Device = MainPage.HIDFunction.ListForHidDevice();
            if (Device == null || Device[0].Count == 0 || Device[6].Count == 0)
            {
                MessageBox.Show("No P302 device was found.", "P302");
                Shutdown(2);
                return;
            }
            P302.P302U.SetDevicePath((string)Device[6][0], (string)Device[0][0]);
            Window Host = new Window() { Title = "P302", Width = 1000, Height = 700, Content = new P302.P302U() };
            MainWindow = Host;
            Host.Show();
        }
    }
}
