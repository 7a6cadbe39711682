using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ChildUI
{
    /// <summary>
    /// Message dialog with one OK. The text is given to the constructor; OK and the close mark both
    /// just close it.
    /// </summary>
    public partial class PopMessage : Window
    {
        SolidColorBrush Color9 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(184, 48, 39));
        SolidColorBrush Color10 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(223, 51, 39));
        string Message;

        public PopMessage(string Text)
        {
            InitializeComponent();
            Message = Text;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Titles and OK go through the language table; the message arrives already translated.
            Lan.Language.SetText(Main.Children);
            MessageL.Text = Message;
        }

        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
            if (sender == OK) OK.Background = Color10;
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            if (sender == OK) OK.Background = Color9;
        }

        private void MainClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            Close();
        }

        private void OK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            Close();
        }
    }
}
