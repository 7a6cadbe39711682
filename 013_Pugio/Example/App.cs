using System;
using System.Windows;

namespace PugioExample
{
    /// <summary>The host's part: a window showing Pugio.MainPage.</summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            App app = new App();
            Window window = new Window();
            window.Title = "Pugio";
            window.Width = 900;
            window.Height = 600;
            window.Content = Pugio.MainPage.getInstance();
            app.Run(window);
        }
    }
}
