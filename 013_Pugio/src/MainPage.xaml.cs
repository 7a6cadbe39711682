using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace Pugio
{
    /// <summary>
    /// The page a host shows for this mouse: it holds the Buttons page and the language code its
    /// texts are looked up with.
    /// </summary>
    public partial class MainPage : UserControl
    {
        private static MainPage m_instance;

        //use for language
        public static int LANGUAGE_CODE = 0;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        public static MainPage getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MainPage();
            }
            return m_instance;
        }

        public MainPage()
        {
            try
            {
                m_instance = this;
                InitializeComponent();

                CvFunction.Children.Add(Buttons.getInstance());

                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(_IsVisibleChanged);
            }
            catch (Exception ex)
            {
                OutputDebugString("[Pugio][MainPage] Exception: " + ex.Message.ToString());
            }
        }

        private void _IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                LoadMultiLanguages(LANGUAGE_CODE);
            }
        }

        /// <summary>Stores the code and reloads the Buttons page's text.</summary>
        public void LoadMultiLanguages(int iLanguageCode)
        {
            LANGUAGE_CODE = iLanguageCode;
            // The KeyAssignment panels are GladiusII's and read its code.
            GladiusII.MainPage.LANGUAGE_CODE = iLanguageCode;

            Buttons.getInstance().LoadMultiLanguages();
        }
    }
}
