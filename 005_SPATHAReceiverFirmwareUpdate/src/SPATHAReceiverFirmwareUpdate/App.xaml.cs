using System;
using System.Collections;
using System.Linq;
using System.Windows;

namespace SPATHAReceiverFirmwareUpdate
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        public static string[] Args;
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Args stays null when the program is started without arguments, so readers must check
            // it for null before use.
            if (e.Args.Count() > 0)
            {
                App.Args = new string[e.Args.Count()];
                for (int i = 0; i < e.Args.Count(); i++)
                {
                    App.Args[i] = e.Args[i];
                }
            }
            // MainWindow needs the two device paths and reports through DialogResult, so it is
            // shown here as a dialog (not through StartupUri) and its result becomes the exit code.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
            ArrayList[] Device = MainPage.HIDFunction.ListForHidDevice();
            if (Device[0].Count == 0 || Device[6].Count == 0)
            {
                Shutdown(2);
                return;
            }
            // Blocks are written to the col03 path; status is read from the mi_00 path.
            bool? result = new MainWindow((string)Device[6][0], (string)Device[0][0]).ShowDialog();
            Shutdown(result == true ? 0 : 1);
        }
    }
}
