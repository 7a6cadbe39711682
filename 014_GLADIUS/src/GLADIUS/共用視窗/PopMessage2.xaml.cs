using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GLADIUS.共用視窗
{
    /// <summary>
    /// PopMessage2.xaml 的互動邏輯
    /// </summary>
    public partial class PopMessage2 : Window
    {
        /// <summary>
        /// PopMessage
        ///啟動時 Display
        /// </summary>
        public PopMessage2()
        {
            InitializeComponent();
        }

         private SolidColorBrush Color1 = new SolidColorBrush(Color.FromRgb(141, 141, 141));
         private SolidColorBrush Color2 = new SolidColorBrush(Color.FromRgb(198, 198, 198));
         private SolidColorBrush Color3 = new SolidColorBrush(Color.FromRgb(255, 255, 255));
         private SolidColorBrush Color4 = new SolidColorBrush(Color.FromRgb(102,18, 13));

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
         private SolidColorBrush Color12 = new SolidColorBrush(Color.FromRgb(64, 11, 7));
         private Matrix m;

        private void MainClose_MouseEnter(object sender, MouseEventArgs e)
        {
            // Mouse.OverrideCursor applies to the whole application, so every hand set on enter
            // has to be cleared to null on leave or release. Otherwise the hand stays over other
            // windows too.
            Mouse.OverrideCursor = Cursors.Hand;
             MainPage.LabelSet.BackGround(MainClose,new Uri("pack://application:,,,/OBSALIX;component/Resources/close_o.png"));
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
            // The cursor is cleared before Close, because a label in a closing window may get no
            // MouseLeave to clear it.
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/OBSALIX;component/Resources/close_o.png"));
            Close();

        }

        private void MainClose_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The _n, _o and _d image suffixes are used for the normal, hover and pressed states
            // throughout.
            MainPage.LabelSet.BackGround(MainClose, new Uri("pack://application:,,,/OBSALIX;component/Resources/close_d.png"));

        }

        private void OK_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void OK_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround( OK, new Uri("pack://application:,,,/OBSALIX;component/Resources/Mbtm_o.png"),Color10);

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
            // Setting DialogResult closes the window and becomes the ShowDialog return value. It
            // throws if the window was opened with Show instead of ShowDialog. This label returns
            // false.
            this.DialogResult = false;

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // Captions come from MainPage.Language before the Lan.Language pass runs.
            TitleName.Content = MainPage.Language.MessagetitText;
            Cancel.Content = MainPage.Language.Text010;
            OK.Content = MainPage.Language.Text099;
            MessageL.Text = MainPage.Language.MessageText;
            
            // SetText gets only the direct children of Main. A control nested inside another panel
            // is not reached by it.
            Lan.Language.LanguageSelect(1033, false);
            Lan.Language.PathText();
            Lan.Language.LanguageSelect(0, true);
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
             // This label closes the dialog with a true result.
             this.DialogResult = true;
         }
        
    }   
}
