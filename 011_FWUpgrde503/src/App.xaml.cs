/*
 * Copies the command-line arguments into the static Args before the main window is created, and
 * leaves Args null when there are none; MainWindow reads it to choose silent mode.
 */
using System;
using System.Linq;
using System.Windows;

namespace FW_Upgrde_503
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        public static String[] Args;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            if (e.Args.Count() > 0)
            {
                Args = new String[e.Args.Count()];
                for (int i = 0; i < e.Args.Count(); i++)
                {
                    Args[i] = e.Args[i];
                }
            }
            else
            {
                Args = null;
            }
            Application.Current.StartupUri =
             new Uri("MainWindow.xaml", UriKind.RelativeOrAbsolute);
        }
    }
}
