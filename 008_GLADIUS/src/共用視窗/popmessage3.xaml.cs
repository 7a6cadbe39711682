using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;


namespace GLADIUS.共用視窗
{
    public partial class PopMessage3 : Window
    {
        /// <summary>
        /// Confirmation dialog whose answer is the checkbox state. OK answers true only when
        /// CalONCheck is checked, Cancel always answers false, and the close button assigns no
        /// DialogResult.
        /// </summary>
        public PopMessage3()
        {
            InitializeComponent();
        }

        Matrix m = new Matrix();

        #region[按鈕]

        #region[關閉]
        private void MainClose_MouseEnter(object sender, MouseEventArgs e)
        {
            // OverrideCursor applies to the whole application, so every path that leaves or closes
            // must reset it to null.
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/GLADIUS;component/Resources/close_o.png", UriKind.Absolute));
        }

        private void MainClose_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/GLADIUS;component/Resources/close_n.png", UriKind.Absolute));
        }

        private void MainClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the press handled so MouseDown does not bubble past this label to the Grid and
            // Window.
            e.Handled = true;
        }

        private void MainClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Reset before closing, or the hand cursor would outlive the window.
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/GLADIUS;component/Resources/close_o.png", UriKind.Absolute));
            // Closes without assigning DialogResult, unlike OK and Cancel.
            this.Close();

        }
        private void MainClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/GLADIUS;component/Resources/close_d.png", UriKind.Absolute));
        }

        #endregion

        #region[確定按鈕]
        /// <summary>
        /// Color9, Color10 and Color11 pair with the _n, _o and _d button images for normal, hover
        /// and pressed.
        /// </summary>
        private SolidColorBrush Color1 = new SolidColorBrush(Color.FromRgb(141, 141, 141));
        private SolidColorBrush Color2 = new SolidColorBrush(Color.FromRgb(198, 198, 198));
        private SolidColorBrush Color3 = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        private SolidColorBrush Color4 = new SolidColorBrush(Color.FromRgb(102, 18, 13));
        private SolidColorBrush Color5 = new SolidColorBrush(Color.FromRgb(212, 48, 39));
        private SolidColorBrush Color6 = new SolidColorBrush(Color.FromRgb(212, 48, 39));
        private SolidColorBrush Color7 = new SolidColorBrush(Color.FromRgb(210, 210, 210));
        private SolidColorBrush Color8 = new SolidColorBrush(Color.FromRgb(57, 57, 57));

        private SolidColorBrush Color9 = new SolidColorBrush(Color.FromRgb(184, 48, 39));
        private SolidColorBrush Color10 = new SolidColorBrush(Color.FromRgb(223, 51, 39));
        private SolidColorBrush Color11 = new SolidColorBrush(Color.FromRgb(142, 19, 11));
        private SolidColorBrush Color12 = new SolidColorBrush(Color.FromRgb(64, 11, 7));
        private void OK_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        private void OK_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_o.png", UriKind.Absolute),Color10);
        }

        private void OK_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_n.png", UriKind.Absolute),Color9);
        }

        private void OK_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) 
        {
            MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_d.png", UriKind.Absolute),Color11);
        }

        private void OK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            Mouse.OverrideCursor = null;
            // The pressed look stays because setting DialogResult closes the window right after.
            MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_d.png", UriKind.Absolute),Color11);

            // IsChecked is bool? and the box is two-state by default, so OK answers true when
            // checked and false otherwise, the same as Cancel. Assigning DialogResult closes the
            // window and throws InvalidOperationException unless the window was opened with
            // ShowDialog.
            this.DialogResult = CalONCheck.IsChecked;
        }
        #endregion



        #endregion

        /// <summary>
        /// Captions are assigned from MainPage.Language before SetText walks Main.Children, which
        /// holds these same controls.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.TitleName.Content = MainPage.Language.MessagetitText;
            this.Cancel.Content = MainPage.Language.Text010;
            this.OK.Content = MainPage.Language.Text099;
            this.MessageL.Text = MainPage.Language.Text124;
            this.Opensurface.Content= MainPage.Language.Text125;


            Lan.Language.LanguageSelect(1033, false);
            Lan.Language.PathText();

            Lan.Language.LanguageSelect(0, true);

            Lan.Language.SetText(Main.Children);

            Lan.Language.PathText();
        }
        

        /// <summary>
        /// Unlike OK_MouseDown, this leaves the press unhandled, so MouseDown bubbles on to the
        /// Grid and Window.
        /// </summary>
        private void Cancel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_n.png", UriKind.Absolute), Color9);
        }

        private void Cancel_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_o.png", UriKind.Absolute), Color10);
        }

        private void Cancel_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_n.png", UriKind.Absolute), Color9);
        }

        private void Cancel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_d.png", UriKind.Absolute), Color11);
        }

        private void Cancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/GLADIUS;component/Resources/Mbtm_d.png", UriKind.Absolute), Color11);

            // Cancel always answers false, whatever the checkbox shows.
            this.DialogResult = false;
        }



        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {

        }


        /// <summary>
        /// Hand cursor over the checkbox, reset on leave because the override is application-wide.
        /// </summary>
        private void Arrow_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
        }

        private void Arrow_B_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }
    }
}
