using System;
using System.Globalization;
using System.Windows;
using StrixImpact;

namespace StrixImpactExample
{
    /// <summary>
    /// The host's part: find the mouse, push its saved settings, and show the StrixImpact page in
    /// the user's language.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            App app = new App();

            if (DeviceInfo.getInstance().CheckStrixImpactExist() && !DeviceInfo.getInstance().bBootloaderMode)
                DeviceInfo.getInstance().Query();

            Window window = new Window();
            window.Title = "Strix Impact";
            window.Width = 1000;
            window.Height = 700;
            window.Content = MainPage.getInstance();
            MainPage.getInstance().LoadMultiLanguages(CultureInfo.CurrentUICulture.LCID);

            app.Run(window);
        }
    }
}
