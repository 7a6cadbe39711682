using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GLADIUS.共用視窗
{
    /// <summary>
    /// PopMessageSur.xaml 的互動邏輯
    /// </summary>
    public partial class PopMessageSur : Window
    {
        /// <summary>
        /// Confirmation dialog. OK sends one fixed feature report to the device and then locks both
        /// buttons. The close label only dismisses the window.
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

        public PopMessageSur()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The close label has three looks: Mbtm_o with Color10 on hover, Mbtm_n with Color9 at
        /// rest, and Mbtm_d with Color11 while pressed.
        /// </summary>
        private void MainClose_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;

            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_o.png", UriKind.Absolute), Color10);

        }

        private void MainClose_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;

            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_n.png", UriKind.Absolute), Color9);
        }

        private void MainClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it bubbling further up to the Grid and the window.
            e.Handled = true;
        }

        private void MainClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // OverrideCursor applies to the whole application, so it is cleared before Close();
            // otherwise the hand cursor could outlive the dialog.
            Mouse.OverrideCursor = null;

            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png", UriKind.Absolute), Color11);

            Close();
        }

        private void MainClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
        }

        private void OK_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void OK_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;

            // The look only changes while OK is enabled, so once the command has been sent the
            // locked look set below stays.
            if (OK.IsEnabled)
                MainPage.LabelSet.BackGround(OK, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_o.png", UriKind.Absolute), Color10);
        }

        private void OK_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;

            if (OK.IsEnabled)
                MainPage.LabelSet.BackGround(OK, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_n.png", UriKind.Absolute), Color9);
        }

        private void OK_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(OK, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
        }

        private void OK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Both buttons are disabled below and will get no more mouse events, so the hand
            // cursor must be cleared now.
            Mouse.OverrideCursor = null;

            // The report goes to whatever device MainPage.Define.MouseDevice holds when the click is
            // released (the main window sends every 0x0C report there). It is sent before the
            // buttons are locked.
            MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x06, 0x07 }, MainPage.Define.MouseDevice);

            // Disabling both buttons keeps the report from being sent a second time from this
            // dialog.
            OK.IsEnabled = false;
            MainClose.IsEnabled = false;

            // Mbtm_un with Color12 is the locked look, applied to both buttons alike.
            MainPage.LabelSet.BackGround(OK, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_un.png", UriKind.Absolute), Color12);
            MainPage.LabelSet.BackGround(MainClose, new Uri(@"pack://application:,,,/OBSALIX;component/Resources/Mbtm_un.png", UriKind.Absolute), Color12);

          
        }

        private void MessageL_Loaded(object sender, RoutedEventArgs e)
        {
            // These captions are set before SetText runs over Main.Children, so anything SetText
            // writes to these controls wins.
            TitleName.Content = MainPage.Language.Text052 ;
            OK.Content = MainPage.Language.Text083;
            MainClose.Content = MainPage.Language.Text010;
            MessageL.Text = MainPage.Language.Text047;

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
