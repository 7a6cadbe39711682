/*
 * Keeps one agent window per desktop: the constructor looks for a window with a fixed class and
 * title, closes itself if one exists, and otherwise initializes, records itself as the shared
 * instance and registers form messages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace SpathaAgent
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        private static MainWindow m_instance;

        /// <summary>
        /// Creates the window on first call; the constructor also stores itself, so an earlier
        /// window is reused.
        /// </summary>
        public static MainWindow getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MainWindow();
            }
            return m_instance;
        }
        public MainWindow()
        {
            IntPtr existingInstance = FindWindow("SpathaAgentClass", "SpathaAgentName");

            if (existingInstance != IntPtr.Zero )
            {
                // Returning here skips InitializeComponent and message registration.
                Close();
                return;
            }

            InitializeComponent();

            if (m_instance == null)
            {
                m_instance = this;
            }

            Register register = new Register();
            register.RegistFormMessage();
        }
    }
}
