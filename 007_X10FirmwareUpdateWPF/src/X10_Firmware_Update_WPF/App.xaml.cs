using System;
using System.Windows;

namespace X10_Firmware_Update_WPF
{
    /// <summary>
    /// Keeps the command-line arguments in the static Args (null when there are none) before the
    /// main window is created; MainWindow reads it to choose silent mode (-f).
    /// </summary>
    public partial class App : Application
    {
        public static string[] Args;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (e.Args.Length > 0)
            {
                App.Args = e.Args;
            }
        }
    }
}
