/*
 * Paints WPF elements with an image background and holds two groups of static selection flags.
 * Each BackGround overload builds an ImageBrush from a BitmapImage loaded from the given Uri and
 * assigns it to the element's Background. The Label overload and the three-argument TextBox
 * overload also set Foreground. A null Uri is reported in a message box instead of throwing, while
 * other exceptions reach the caller. Page_Select and Button_Select overwrite all their flags in
 * one call, so callers pass the whole new state each time.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows;

namespace MainPage
{
    static class LabelSet
    {
        /// <summary>
        /// Six page flags, written together by Page_Select; nothing here keeps exactly one of them
        /// true.
        /// </summary>
        internal static bool Page1S;
        internal static bool Page2S;
        internal static bool Page3S;
        internal static bool Page4S;
        internal static bool Page5S;
        internal static bool Page6S;
        /// <summary>
        /// Eight button flags, written together by Button_Select, again with no rule that only one
        /// is true.
        /// </summary>
        internal static bool B1C;
        internal static bool B2C;
        internal static bool B3C;
        internal static bool B4C;
        internal static bool B5C;
        internal static bool B6C;
        internal static bool B7C;
        internal static bool B8C;
        /// <summary>
        /// Foreground is assigned only after the background succeeds, so a null Source leaves both
        /// unchanged. Label derives from Control, so a Label call without a brush binds to the
        /// two-argument Control overload.
        /// </summary>
        internal static void BackGround(Label Control, System.Uri Source, SolidColorBrush LC)
        {
            ImageBrush ControllerLabel = new ImageBrush();
            try
            {
                // BitmapImage throws ArgumentNullException for a null Uri, and that is the only
                // exception caught, so a null Control or any other load failure propagates.
                ControllerLabel.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerLabel;
                Control.Foreground = LC;
                // Clearing the local does not detach the brush, because the control keeps its own
                // reference.
                ControllerLabel = null;
            }
            catch (ArgumentNullException)
            {
                // Shows the text "Error" with the caption "Test", then returns normally with the
                // background untouched.
                MessageBox.Show("Error", "Test");
            }
        }
        // Labels, and the Buttons (P302) and list items (GLADIUS) that are painted the same way.
        internal static void BackGround(Control Control, System.Uri Source)
        {
            // Overload resolution picks this only when no more specific overload matches the
            // argument's static type, so Slider, ComboBox, RadioButton, TextBox and Window
            // arguments go to their own overloads.
            ImageBrush ControllerLabel = new ImageBrush();
            try
            {
                ControllerLabel.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerLabel;
                ControllerLabel = null;
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Error", "Test");
            }
        }
        /// <summary>
        /// Window derives from ContentControl, so this overload is chosen by static type, and its
        /// body matches the Control version.
        /// </summary>
        internal static void BackGround(Window Control, System.Uri Source)
        {
            ImageBrush ControllerLabel = new ImageBrush();
            try
            {
                ControllerLabel.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerLabel;
                ControllerLabel = null;
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Error", "Test");
            }
        }
        internal static void BackGround(Slider Control, System.Uri Source)
        {
            ImageBrush ControllerButton = new ImageBrush();
            try
            {
                ControllerButton.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerButton;
                ControllerButton = null;
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Error", "Test");
            }
        }
        internal static void BackGround(ComboBox Control, System.Uri Source)
        {
            ImageBrush ControllerButton = new ImageBrush();
            try
            {
                ControllerButton.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerButton;
                ControllerButton = null;
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Error", "Test");
            }
        }
        internal static void BackGround(RadioButton Control, System.Uri Source)
        {
            ImageBrush ControllerButton = new ImageBrush();
            try
            {
                ControllerButton.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerButton;
                ControllerButton = null;
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Error", "Test");
            }
        }
        /// <summary>
        /// As in the Label version, the foreground is set only after the brush is applied.
        /// </summary>
        internal static void BackGround(TextBox Control, System.Uri Source, SolidColorBrush LC)
        {
            ImageBrush ControllerLabel = new ImageBrush();
            try
            {
                ControllerLabel.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerLabel;
                Control.Foreground = LC;
                ControllerLabel = null;
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Error", "Test");
            }
        }
        internal static void BackGround(TextBox Control, System.Uri Source)
        {
            ImageBrush ControllerLabel = new ImageBrush();
            try
            {
                ControllerLabel.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerLabel;
                ControllerLabel = null;
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Error", "Test");
            }
        }
        /// <summary>
        /// TextBlock is not a Control, so the Control overload cannot take it.
        /// </summary>
        internal static void BackGround(TextBlock Control, System.Uri Source)
        {
            ImageBrush ControllerBlock = new ImageBrush();
            try
            {
                ControllerBlock.ImageSource = new BitmapImage(Source);
                Control.Background = ControllerBlock;
                ControllerBlock = null;
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("Error", "Test");
            }
        }
        /// <summary>
        /// Copies each argument to the matching flag. For example, (false, true, false, false,
        /// false, false) leaves only Page2S true and clears any page set earlier.
        /// </summary>
        internal static void Page_Select(bool P1, bool P2, bool P3, bool P4, bool P5, bool P6)
        {
            Page1S = P1;
            Page2S = P2;
            Page3S = P3;
            Page4S = P4;
            Page5S = P5;
            Page6S = P6;
        }
        /// <summary>
        /// Same pattern for the button flags: P1 goes to B1C through P8 to B8C, replacing all
        /// earlier values.
        /// </summary>
        internal static void Button_Select(bool P1, bool P2, bool P3, bool P4, bool P5, bool P6, bool P7, bool P8)
        {
            B1C = P1;
            B2C = P2;
            B3C = P3;
            B4C = P4;
            B5C = P5;
            B6C = P6;
            B7C = P7;
            B8C = P8;
        }
    }
}
