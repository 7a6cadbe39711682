using System;
using System.Linq;
using System.Windows;

namespace X10_Firmware_Update_WPF
{
    /// <summary>
    /// Copies the command-line arguments into the static Args before the main window is created;
    /// MainWindow reads it to choose silent mode (-f).
    /// </summary>
    public partial class App : Application
    {
        public static string[] Args;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (e.Args.Count() > 0)
            {
                App.Args = new string[e.Args.Count()];
                for (int i = 0; i < e.Args.Count(); i++)
                {
                    App.Args[i] = e.Args[i];
                }
            }
        }
    }
}
