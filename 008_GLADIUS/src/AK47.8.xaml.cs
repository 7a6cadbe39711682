using System.Windows;

namespace GLADIUS
{
    public partial class App : Application
    {
        /// <summary>
        /// The first window comes from StartupUri in App.xaml, not this constructor.
        /// </summary>
        public App()
        {
        }
    }
}
