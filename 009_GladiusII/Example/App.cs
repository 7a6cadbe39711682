using System;
using System.Windows;

namespace GladiusIIExample
{
    /// <summary>
    /// The host's part: a window showing GladiusII.MainPage. The suite's lighting sync is given as
    /// "-sync effect r g b" (effect 1 static, 2 breathing, 3 colour cycle).
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            App app = new App();
            Window window = new Window();
            window.Title = "Gladius II";
            window.Width = 1000;
            window.Height = 700;
            window.Content = GladiusII.MainPage.getInstance();

            if (args.Length == 5 && args[0] == "-sync")
            {
                GladiusII.MainPage.getInstance().bSync = true;
                GladiusII.Lighting.getInstance().SetSyncEffect(int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]), int.Parse(args[4]));
            }

            app.Run(window);
        }
    }
}
