/*
 * Shows a warning window whose title and text come from the shared MultiLang instance in
 * MainPage's language, lets the user drag it, and closes with a true result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using StrixImpact;

namespace Pugio
{
    /// <summary>
    /// Left_Warning.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Left_Warning : Window
    {
        public Left_Warning()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the named label and text block already exist.
            lblTitle.Content = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Warning");
            tbContent.Text = MultiLang.getInstance().getLanguageString(MainPage.LANGUAGE_CODE, "Must have left-click button");
        }

        private void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            this.DragMove();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and hands true back to
            // the caller.
            DialogResult = true;
        }
    }
}
