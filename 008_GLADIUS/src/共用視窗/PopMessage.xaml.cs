using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GLADIUS.共用視窗
{
    /// <summary>
    /// PopMessage.xaml 的互動邏輯
    /// </summary>
    public partial class PopMessage : Window
    {  
        /// <summary>
        /// Plain message dialog. Both OK and the close icon only close the window; nothing is sent
        /// to the device.
        /// </summary>
        SolidColorBrush Color1 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(141, 141, 141));
        SolidColorBrush Color2 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(198, 198, 198));
        SolidColorBrush Color3 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        SolidColorBrush Color4 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(102, 18, 13));
        SolidColorBrush Color5 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(212, 48, 39));
        SolidColorBrush Color6 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(212, 48, 39));
        SolidColorBrush Color7 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(210, 210, 210));
        SolidColorBrush Color8 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(57, 57, 57));

        SolidColorBrush Color9 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(184, 48, 39));
        SolidColorBrush Color10 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(223, 51, 39));
        SolidColorBrush Color11 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(142, 19, 11));
        SolidColorBrush Color12 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(64, 11, 7));

        System.Windows.Media.Matrix m;

        public PopMessage()
        {
            InitializeComponent();
        }

        private void MainClose_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
            
            // The close icon is drawn by its image alone, so no brush is passed.
            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/close_o.png", UriKind.Absolute), null);
        }

        private void MainClose_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;

            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/close_n.png", UriKind.Absolute), null);        }

        private void MainClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it bubbling further up to the Grid and the window.
            e.Handled = true;
        }

        private void MainClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;

            // On release the icon goes back to the hover image, since the pointer is still over it
            // when the window closes.
            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/close_o.png", UriKind.Absolute), null);
            
            Close();
        }

        private void MainClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/close_d.png", UriKind.Absolute), null);
        }

        private void OK_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void OK_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
            
            // There is no IsEnabled check here because this class never disables OK.
            MainPage.LabelSet.BackGround(OK, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_o.png", UriKind.Absolute), Color10);
        }

        private void OK_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;

            MainPage.LabelSet.BackGround(OK, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_n.png", UriKind.Absolute), Color9);
        }

        private void OK_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(OK, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
        }

        private void OK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // OverrideCursor applies to the whole application, so it is reset before Close() to
            // avoid leaving the hand cursor behind.
            Mouse.OverrideCursor = null;

            MainPage.LabelSet.BackGround(OK, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png", UriKind.Absolute), Color11);

            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            OK.Content = MainPage.Language.Text099;
            TitleName.Content = MainPage.Language.Text052;
            // The message is read once, on Loaded, so MainPage.Language.MessageText must be set
            // before the window is shown.
            MessageL.Text = MainPage.Language.MessageText;


            //for English Text
            Lan.Language.LanguageSelect(1033, false);
            Lan.Language.PathText();

            //for Product Text
            Lan.Language.LanguageSelect(0, true);
            Lan.Language.SetText(Main.Children);
            Lan.Language.PathText();
        }
    }
}
