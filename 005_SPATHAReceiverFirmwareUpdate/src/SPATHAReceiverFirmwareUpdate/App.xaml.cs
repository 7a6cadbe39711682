using System;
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
            Application.Current.StartupUri = new Uri("MainWindow.xaml", UriKind.RelativeOrAbsolute);
        }
    }
}
