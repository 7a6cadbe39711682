using System;
using System.Linq;
using System.Windows;

namespace Gladius_II_FW_Update_Tool
{
    public class App : Application
    {
        public static string[] Args;

        protected override void OnStartup(StartupEventArgs e)  
        {  
            base.OnStartup(e);

            if (e.Args.Count() > 0)
            {
                Args = new string[e.Args.Count()];

                for (int i = 0; (e.Args.Count() > i); i++)
                {
                    Args[i] = e.Args[i];
                }
            }
            else
            {
                Args = null;
            }

            Application.Current.StartupUri = new System.Uri("MainWindow.xaml", UriKind.RelativeOrAbsolute);
        } 
        
        // Application Entry Point.
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }
        
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main() {
            Gladius_II_FW_Update_Tool.App app = new Gladius_II_FW_Update_Tool.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
