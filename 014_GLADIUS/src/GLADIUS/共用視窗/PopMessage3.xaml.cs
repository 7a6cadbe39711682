using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GLADIUS.共用視窗
{
    /// <summary>
    /// PopMessage3.xaml 的互動邏輯
    /// </summary>
    public partial class PopMessage3 : System.Windows.Window
    {
       private SolidColorBrush Color1 = new SolidColorBrush(Color.FromRgb(141, 141, 141));
        private SolidColorBrush Color2 = new SolidColorBrush(Color.FromRgb(198, 198, 198));
        private SolidColorBrush Color3 = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        private SolidColorBrush Color4 = new SolidColorBrush(Color.FromRgb(102, 18, 13));
         private SolidColorBrush Color5 = new SolidColorBrush(Color.FromRgb(212, 48, 39));
        private SolidColorBrush Color6 = new SolidColorBrush(Color.FromRgb(212, 48, 39));
        private SolidColorBrush Color7 = new SolidColorBrush(Color.FromRgb(210, 210, 210));
        private SolidColorBrush Color8 = new SolidColorBrush(Color.FromRgb(57, 57, 57));
         /// <summary>
         /// Color9, Color10 and Color11 go with the Mbtm_n, Mbtm_o and Mbtm_d images for the
         /// normal, hover and pressed looks of the OK and Cancel labels.
         /// </summary>
         private SolidColorBrush Color9 = new SolidColorBrush(Color.FromRgb(184, 48, 39));
        private SolidColorBrush Color10 = new SolidColorBrush(Color.FromRgb(223, 51, 39));
         private SolidColorBrush Color11 = new SolidColorBrush(Color.FromRgb(142, 19, 11));
        private SolidColorBrush Color12 = new SolidColorBrush(Color.FromRgb(64,11,7 ));
         private Matrix m;




        /// <summary>
        /// PopMessage
        ///啟動時 Display
        /// </summary>
        public PopMessage3()
        {
            InitializeComponent();
        }



        private void MainClose_MouseEnter(object sender, MouseEventArgs e)
        {
            // Mouse.OverrideCursor applies to the whole application, so each hand set here must be
            // matched by a reset to null on leave or release.
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/OBSALIX;component/Resources/close_o.png"));
        }

        private void MainClose_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/OBSALIX;component/Resources/close_n.png"));
        }

        private void MainClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it from bubbling up to the grid and the window.
            e.Handled = true;
        }

        private void MainClose_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The cursor is cleared before Close, because a closing window may not raise
            // MouseLeave for this label.
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/OBSALIX;component/Resources/close_o.png"));
            Close();

        }

        private void MainClose_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/OBSALIX;component/Resources/close_d.png"));
        }

        private void OK_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void OK_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_o.png"), Color10);
        }

        private void OK_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_n.png"), Color9);
        }

        private void OK_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png"), Color11);


        }

        private void OK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;

            MainPage.LabelSet.BackGround(OK, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png"), Color11);
            // IsChecked is a nullable bool. Checked gives true and unchecked gives false, which is
            // the same value Cancel sets. So the caller sees the box state, not which label was
            // released. Null only comes back if the box is three-state and left indeterminate.
            this.DialogResult = CalONCheck.IsChecked;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Captions come from MainPage.Language before the Lan.Language pass runs. Here the
            // message uses Text124 and the checkbox caption uses Text125.
            TitleName.Content = MainPage.Language.MessagetitText;
            Cancel.Content = MainPage.Language.Text010;
            OK.Content = MainPage.Language.Text099;
            MessageL.Text = MainPage.Language.Text124;
            Opensurface.Content = MainPage.Language.Text125;
            Lan.Language.LanguageSelect(1033, false);
            Lan.Language.PathText();
            Lan.Language.LanguageSelect(0,true);
            // SetText gets only the direct children of Main. A control nested inside another panel
            // is not reached by it.
            Lan.Language.SetText(Main.Children);
            Lan.Language.PathText();
        }

        private void Cancel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_n.png"), Color9);
        }


        private void Cancel_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_o.png"), Color10);
        }

        private void Cancel_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_n.png"), Color9);
        }

        private void Cancel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png"), Color11);
        }

        private void Cancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(Cancel, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_d.png"), Color11);
            // This returns false whatever the checkbox shows.
            this.DialogResult = false;
        }

        /// <summary>
        /// The box is read only when OK is released, so nothing needs tracking here.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void Arrow_MouseEnter(object sender, MouseEventArgs e)
        {
            // The checkbox uses the same application-wide hand cursor as the labels. It is cleared
            // on leave.
            Mouse.OverrideCursor = Cursors.Hand;
        }

        private void Arrow_B_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }
    }
}
