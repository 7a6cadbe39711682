using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.ComponentModel;
using System.Windows.Media.Effects;
using Microsoft.Win32;

namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : Window, IComponentConnector
    {
        private void B4_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover styling is skipped while this button's LabelSet flag is set, so a button in
            // that state keeps its current look when the pointer leaves.
            if (!MainPage.LabelSet.B4C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                MainPage.LabelSet.BackGround(B4_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(B4, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
                // Clearing the background removes the underline image that MouseEnter drew on B4P.
                B4P.Background = null;
                B4_Num.Foreground = Color1;
            }
        }
        private void B4_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The pressed look uses Color2 on the label, where hover uses Color10.
            MainPage.LabelSet.BackGround(B4, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color2);
        }
        private void B4_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Resets the Hand cursor from MouseEnter before the dialog opens, because
            // OverrideCursor applies to the whole application.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            // Only the fourth argument is true, matching B4. Each button handler sets the position
            // equal to its own number.
            MainPage.LabelSet.Button_Select(false, false, false, true, false, false, false, false);
            ButtonUIUpdate(4);
            // ButtonName is set before ShowWindow so the dialog is opened with this button's
            // caption.
            MainPage.Language.ButtonName = MainPage.Language.Text020;
            ShowWindow(B4.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[38]);
            // Restores the unhovered look without checking the flag MouseLeave checks, so the
            // button is reset even if the pointer never leaves it.
            MainPage.LabelSet.BackGround(B4_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(B4, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
            B4P.Background = null;
            B4_Num.Foreground = Color1;
            // Reloads every button label from the profile bytes so a change made in the dialog is
            // shown right away. This runs before the selection is cleared.
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            // All eight arguments are false, so no button is left selected after the dialog.
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }
        private void B5_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Leaves the event unhandled so it keeps bubbling to the window, where
            // Window_MouseDown closes any open rename box.
            e.Handled = false;
        }
        private void B5_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Like every button here, the hover look is applied only while this button's LabelSet
            // flag is clear.
            if (!MainPage.LabelSet.B5C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B5_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_So.png", System.UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B5, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color10);
                // The underline image is per button: B5 uses Down_line05_d, B6 uses 06, and so on.
                MainPage.LabelSet.BackGround(B5P, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line05_d.png", System.UriKind.Absolute), Color2);
                B5_Num.Foreground = Color2;
            }
        }
        private void B5_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!MainPage.LabelSet.B5C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                MainPage.LabelSet.BackGround(B5_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(B5, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
                B5P.Background = null;
                B5_Num.Foreground = Color1;
            }
        }
        private void B5_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(B5, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color2);
        }
        private void B5_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            // The fifth argument matches B5. The same pattern holds for B6 to B8.
            MainPage.LabelSet.Button_Select(false, false, false, false, true, false, false, false);
            ButtonUIUpdate(5);
            MainPage.Language.ButtonName = MainPage.Language.Text018;
            ShowWindow(B5.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[43]);
            MainPage.LabelSet.BackGround(B5_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(B5, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
            B5P.Background = null;
            B5_Num.Foreground = Color1;
            // Refreshes the labels from ProfileData after the dialog, as with B4.
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }
        private void B6_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void B6_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!MainPage.LabelSet.B6C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B6_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_So.png", System.UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B6, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color10);
                MainPage.LabelSet.BackGround(B6P, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line06_d.png", System.UriKind.Absolute), Color2);
                B6_Num.Foreground = Color2;
            }
        }
        private void B6_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!MainPage.LabelSet.B6C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                MainPage.LabelSet.BackGround(B6_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(B6, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
                B6P.Background = null;
                B6_Num.Foreground = Color1;
            }
        }
        private void B6_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(B6, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color2);
        }
        private void B6_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            MainPage.LabelSet.Button_Select(false, false, false, false, false, true, false, false);
            ButtonUIUpdate(6);
            MainPage.Language.ButtonName = MainPage.Language.Text019;
            ShowWindow(B6.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[33]);
            MainPage.LabelSet.BackGround(B6_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(B6, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
            B6P.Background = null;
            B6_Num.Foreground = Color1;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }
        private void B7_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void B7_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!MainPage.LabelSet.B7C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B7_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_So.png", System.UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B7, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color10);
                MainPage.LabelSet.BackGround(B7P, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line07_d.png", System.UriKind.Absolute), Color2);
                B7_Num.Foreground = Color2;
            }
        }
        private void B7_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!MainPage.LabelSet.B7C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                MainPage.LabelSet.BackGround(B7_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(B7, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
                B7P.Background = null;
                B7_Num.Foreground = Color1;
            }
        }
        private void B7_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(B7, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color2);
        }
        private void B7_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, true, false);
            ButtonUIUpdate(7);
            MainPage.Language.ButtonName = MainPage.Language.Text020;
            ShowWindow(B7.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[38]);
            MainPage.LabelSet.BackGround(B7_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(B7, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
            B7P.Background = null;
            B7_Num.Foreground = Color1;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }
        private void B8_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void B8_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!MainPage.LabelSet.B8C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B8_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_So.png", System.UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B8, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color10);
                MainPage.LabelSet.BackGround(B8P, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line08_d.png", System.UriKind.Absolute), Color2);
                B8_Num.Foreground = Color2;
            }
        }
        private void B8_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!MainPage.LabelSet.B8C)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                MainPage.LabelSet.BackGround(B8_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(B8, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
                B8P.Background = null;
                B8_Num.Foreground = Color1;

            }
        }
        private void B8_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(B8, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", System.UriKind.Absolute), Color2);
        }
        private void B8_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, true);
            ButtonUIUpdate(8);
            MainPage.Language.ButtonName = MainPage.Language.Text023;
            ShowWindow(B8.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[48]);
            MainPage.LabelSet.BackGround(B8_M, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", System.UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(B8, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", System.UriKind.Absolute), Color9);
            B8P.Background = null;
            B8_Num.Foreground = Color1;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // While Alt is held, Windows reports keys as system keys, so Alt and the F4 pressed
            // with it are read from SystemKey rather than Key.
            if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
            {
                ALT = e.SystemKey;
            }
            if (e.SystemKey == Key.F4)
            {
                // F4 is recorded only when it arrives as a system key, so F4 pressed without Alt
                // does not set this field.
                F4 = e.SystemKey;
            }
        }

        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt)
            {
                // Releasing Alt clears it, so a later close request with only F4 remembered is not
                // cancelled.
                ALT = Key.None;
            }
            if (e.Key == Key.F4 || e.SystemKey == Key.F4)
            {
                F4 = Key.None;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            // The close is cancelled only when both fields still hold a held Alt and F4, which
            // blocks Alt+F4 and nothing else.
            if (ALT == Key.LeftAlt || ALT == Key.RightAlt)
            {
                if (F4 == Key.F4)
                {
                    // Returning here leaves the child windows open, since the main window stays
                    // open too.
                    e.Cancel = true;
                    return;
                }
            }
            // The child windows are closed here so none outlives the main window. Each one is
            // closed only if it exists.
            if (PopWindow != null)
            {
                PopWindow.Close();
            }
            if (ButtonAssigment != null)
            {
                ButtonAssigment.Close();
            }
            if (MacroPage != null)
            {
                MacroPage.Close();
            }
        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A mouse press anywhere in the window ends an inline rename and throws away its typed
            // text.
            if (PRename != null)
            {
                PRename.Text = "";
                PRename.Visibility = Visibility.Hidden;
                // The box is removed from its panel and its field is set to null, so a later press
                // finds nothing to close and a new rename box can be created.
                GList.Children.Remove(PRename);
                PRename = null;
                // The list item was hidden under the rename box and is shown again.
                if (RePListBoxItem != null)
                {
                    RePListBoxItem.Visibility = Visibility.Visible;
                }
            }
            // Same handling for the rename box in MouseProfile. Both boxes are closed if both are
            // open.
            if (Rename != null)
            {
                Rename.Text = "";
                Rename.Visibility = Visibility.Hidden;
                MouseProfile.Children.Remove(Rename);
                Rename = null;
                if (RePListBoxItem != null)
                {
                    RePListBoxItem.Visibility = Visibility.Visible;
                }
            }
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            // The assignment dialog follows the main window: it hides when the main window is
            // minimized and comes back when the window is restored.
            if (ButtonAssigment != null)
            {
                if (this.WindowState == WindowState.Normal)
                {
                    ButtonAssigment.Visibility = Visibility.Visible;
                    // Setting Topmost to true and then false brings the dialog to the front once
                    // without keeping it above other applications.
                    ButtonAssigment.Topmost = true;
                    ButtonAssigment.Topmost = false;
                }
                if (this.WindowState == WindowState.Minimized)
                {
                    ButtonAssigment.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Turns a stored key record into display text. Data1 picks the category, Data2 the code
        /// within it, and Data3 the key or a parameter. The result is an empty string when no case
        /// matches inside a listed category.
        /// </summary>
        private string LoadKey(byte Data1, byte Data2, byte Data3, byte Data4, byte Data5)
        {
            string key = "";
            // Data1 values above 0x15 fall to the default and show KeyFunction22. Values 0x05,
            // 0x09, 0x0A and 0x0C to 0x15 return an empty string.
            switch (Data1)
            {
                case 0x00:
                    // Only Data2 values 0 and 1 have names in this category.
                    switch (Data2)
                    {
                        case 0x00:
                            key = MainPage.Language.KeyFunction1_1;
                            break;

                        case 0x01:
                            key = MainPage.Language.KeyFunction1_2;
                            break;
                    }
                    break;

                case 0x01:
                    // Data2 is a single bit from 0x01 to 0x10. A combined or zero value gives an
                    // empty string.
                    switch (Data2)
                    {
                        case 0x01:
                            key = MainPage.Language.KeyFunction2_1;
                            break;

                        case 0x02:
                            key = MainPage.Language.KeyFunction2_2;
                            break;

                        case 0x04:
                            key = MainPage.Language.KeyFunction2_3;
                            break;

                        case 0x08:
                            key = MainPage.Language.KeyFunction2_4;
                            break;

                        case 0x10:
                            key = MainPage.Language.KeyFunction2_5;
                            break;
                    }
                    break;

                case 0x02:
                    // Data2 holds modifier bits: 0x01 Ctrl, 0x02 Shift, 0x04 Alt, 0x08 Win. For
                    // example, 0x0B = 0x08|0x02|0x01 gives "Ctrl+Shift+Win+" and then the key
                    // name.
                    switch (Data2)
                    {
                        case 0x00:
                            // With no modifier bit, the text is the key name alone, taken from the
                            // first element GetKeyData returns for Data3.
                            key = MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x01:
                            // Some Ctrl combinations show a named function instead of the Ctrl+
                            // text.
                            switch (Data3)
                            {
                                case 0x1B:
                                    key = MainPage.Language.KeyFunction28;
                                    break;

                                case 0x06:
                                    key = MainPage.Language.KeyFunction29;
                                    break;

                                case 0x19:
                                    key = MainPage.Language.KeyFunction30;
                                    break;

                                case 0x1D:
                                    key = MainPage.Language.KeyFunction31;
                                    break;

                                default:
                                    key = "Ctrl+" + MainPage.Macro.GetKeyData(Data3)[0];
                                    break;
                            }
                            break;

                        case 0x02:
                            key = "Shift+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x03:
                            key = "Ctrl+Shift+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x04:
                            // Alt alone has only one named combination. Any other Data3 gives an
                            // empty string, not an "Alt+" label.
                            switch (Data3)
                            {
                                case 0x3D:
                                    key = MainPage.Language.KeyFunction25;
                                    break;
                            }
                            break;

                        case 0x05:
                            key = "Ctrl+Alt+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x06:
                            key = "Shift+Alt+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x07:
                            key = "Ctrl+Shift+Alt+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x08:
                            // Two Win combinations show named functions. Any other key shows as
                            // "Win+" and the key name.
                            switch (Data3)
                            {
                                case 0x07:
                                    key = MainPage.Language.KeyFunction26;
                                    break;

                                case 0x51:
                                    key = MainPage.Language.KeyFunction27;
                                    break;

                                default:
                                    key = "Win+" + MainPage.Macro.GetKeyData(Data3)[0];
                                    break;
                            }
                            break;

                        case 0x09:
                            key = "Ctrl+Win+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x0A:
                            key = "Shift+Win+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x0B:
                            key = "Ctrl+Shift+Win+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x0C:
                            key = "Alt+Win+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;

                        case 0x0D:
                            key = "Ctrl+Alt+Win+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;
                        case 0x0E:
                            key = "Shift+Alt+Win+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;
                        case 0x0F:
                            key = "Ctrl+Shift+Alt+Win+" + MainPage.Macro.GetKeyData(Data3)[0];
                            break;
                    }
                    break;

                case 0x03:
                    // Several codes here are named only when Data3 holds one exact value, and they
                    // give an empty string otherwise. The codes from 0xb0 onward ignore Data3.
                    switch (Data2)
                    {
                        case 0x23:
                            if (Data3 == 2) key = MainPage.Language.KeyFunction45;
                            else key = "";
                            break;

                        case 0x83:
                            if (Data3 == 1) key = MainPage.Language.KeyFunction47;
                            else key = "";
                            break;

                        case 0x8a:
                            if (Data3 == 1) key = MainPage.Language.KeyFunction46;
                            else key = "";
                            break;

                        case 0x92:
                            if (Data3 == 1) key = MainPage.Language.KeyFunction43;
                            else key = "";
                            break;

                        case 0x94:
                            if (Data3 == 1) key = MainPage.Language.KeyFunction44;
                            else key = "";
                            break;

                        case 0xb0:
                            key = MainPage.Language.KeyFunction48;
                            break;

                        case 0xb6:
                            key = MainPage.Language.KeyFunction41;
                            break;

                        case 0xb5:
                            key = MainPage.Language.KeyFunction42;
                            break;

                        case 0xb7:
                            key = MainPage.Language.KeyFunction49;
                            break;

                        case 0xE9:
                            key = MainPage.Language.KeyFunction33;
                            break;

                        case 0xEA:
                            key = MainPage.Language.KeyFunction34;
                            break;

                        case 0xE2:
                            key = MainPage.Language.KeyFunction35;
                            break;

                        case 0xCD:
                            key = MainPage.Language.KeyFunction40;
                            break;
                    }
                    break;

                case 0x04:
                    // This category and 0x06 to 0x08 and 0x0B map to one fixed name and do not
                    // look at Data2 or Data3.
                    key = MainPage.Language.KeyFunction5_1;
                    break;

                case 0x05:
                    break;

                case 0x06:
                    key = MainPage.Language.KeyFunction7;
                    break;

                case 0x07:
                    key = MainPage.Language.KeyFunction8;
                    break;

                case 0x08:
                    key = MainPage.Language.KeyFunction9;
                    break;

                case 0x09:
                    break;

                case 0x0A:
                    break;

                case 0x0B:
                    key = MainPage.Language.KeyFunction12_1;
                    break;

                case 0x0C:
                    break;

                case 0x0D:
                    break;

                case 0x0E:
                    break;

                case 0x0F:
                    break;

                case 0x10:
                    break;

                case 0x11:
                    break;

                case 0x12:
                    break;

                case 0x13:
                    break;

                case 0x14:
                    break;

                case 0x15:
                    break;

                default:
                    key = MainPage.Language.KeyFunction22;
                    break;
            }
            return key;
        }
    }
}
