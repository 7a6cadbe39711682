/*
 * Modal warning window whose title and message come from MultiLang for the current
 * MainPage.LANGUAGE_CODE; both buttons close it with DialogResult true, and a left press anywhere
 * drags it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace StrixImpact
{
    /// <summary>
    /// Left_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Left_Warning : Window
    {
        public Left_Warning()
        {
            InitializeComponent();
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Warning");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button");
        }

        private void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult also closes a window that was opened with ShowDialog.
            DialogResult = true;
        }
    }
}
