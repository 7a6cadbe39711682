using System;
using System.Globalization;
using System.Windows;
using StrixImpact;

namespace StrixImpactExample
{
    /// <summary>
    /// The host's part: find the mouse, push its saved settings, and show the StrixImpact page in
    /// the user's language. The suite's lighting sync is given as "-sync effect r g b" (effect as
    /// the mouse numbers it: 0 static, 1 breathing, 2 colour cycle, 4 reactive), and the playing of
    /// a button's macro as "-macro index" (button 1 to 6).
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

            if (args.Length == 5 && args[0] == "-sync")
            {
                Lighting.getInstance().SyncEffectStart(int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]), int.Parse(args[4]));
            }
            else if (args.Length == 2 && args[0] == "-macro")
            {
                // The keys go to the window once it is shown.
                int index = int.Parse(args[1]);
                if (Macro.getInstance().CheckMacroIsExist(index))
                    window.ContentRendered += (sender, e) => Macro.getInstance().ExecuteMacro(index);
            }

            app.Run(window);
        }
    }
}
