using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Windows.Controls;
using HIDDLL;
using GLADIUS.Lan;
using SPATHAHID;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Macro;
using GLADIUS.ChildUI;

namespace GLADIUS
{
    public partial class AK47 : Window
    {
        #region Normal
        private void CalibrationSet()
        {
            // Pagechange is raised while controls are set from stored profile bytes and lowered
            // once they are done.
            Pagechange = true;
            // "!x == true" parses as "(!x) == true", so the body runs only when Page3S is false.
            if (!MainPage.LabelSet.Page3S == true)
            {

                MainPage.LabelSet.Page_Select(false, false, true, false, false, false);
                // A stored value of 1 selects LightBR_ST. A value of 2, and any other value,
                // selects LightBR_RADIO, so unexpected bytes fall back to the radio option.
                if (EEPROM.EEPROMAddress.ProfileData[12] == 1)
                {
                    LightBR_RADIO.IsChecked = false;
                    LightBR_ST.IsChecked = true;
                }
                else if (EEPROM.EEPROMAddress.ProfileData[12] == 2)
                {
                    LightBR_ST.IsChecked = false;
                    LightBR_RADIO.IsChecked = true;
                }
                else
                {
                    LightBR_ST.IsChecked = false;
                    LightBR_RADIO.IsChecked = true;
                }
                // Any nonzero byte counts as on. Only 0 leaves the box unchecked.
                if (EEPROM.EEPROMAddress.ProfileData[19] != 0)
                {
                    WheelLight.IsChecked = true;
                }
                else
                {
                    WheelLight.IsChecked = false;
                }
                if (EEPROM.EEPROMAddress.ProfileData[17] != 0)
                {
                    DPILight.IsChecked = true;
                }
                else
                {
                    DPILight.IsChecked = false;
                }
                if (EEPROM.EEPROMAddress.ProfileData[13] != 0)
                {
                    SignLight.IsChecked = true;
                }
                else
                {
                    SignLight.IsChecked = false;
                }
                Pagechange = false;
                ButtonAss.IsEnabled = false;
                Performace_G.IsEnabled = false;
                Surface_G.IsEnabled = true;
                Page4.IsEnabled = false;
                ButtonAss.Visibility = Visibility.Hidden;
                Performace_G.Visibility = Visibility.Hidden;
                Surface_G.Visibility = Visibility.Visible;
                Page4.Visibility = Visibility.Hidden;
                // Clears any application-wide cursor override, such as the hand cursor set by the
                // label hover handlers.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Marks the preset mouse-pad entry that matches the stored BSQ/BSM/BSH triple, and shows
        /// the preset list.
        /// </summary>
        private void SelectPAD()
        {
            // Each preset is recognised only by an exact match of all three stored bytes. Several
            // presets differ in a single byte: S3 and S5 differ only in BSM (53 vs 52), and S1, S6
            // and S7 share BSQ 23 and BSH 0. Any triple not listed changes nothing here.
            if ((BSQ == 23) && (BSM == 70) && (BSH == 0))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S1.IsSelected = true;
            }
            else if ((BSQ == 26) && (BSM == 41) && (BSH == 1))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S2.IsSelected = true;
            }
            else if ((BSQ == 30) && (BSM == 53) && (BSH == 2))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S3.IsSelected = true;
            }
            else if ((BSQ == 78) && (BSM == 108) && (BSH == 7))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S4.IsSelected = true;
            }
            else if ((BSQ == 30) && (BSM == 52) && (BSH == 2))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S5.IsSelected = true;
            }
            else if ((BSQ == 23) && (BSM == 68) && (BSH == 0))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S6.IsSelected = true;
            }
            else if ((BSQ == 23) && (BSM == 67) && (BSH == 0))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S7.IsSelected = true;
            }
        }

        private void Calibration_CopySet()
        {
            Pagechange = true;
            // Parsed as "(!Page4S) == true", so the body runs only when Page4S is false.
            if (!MainPage.LabelSet.Page4S == true)
            {

                PPP.Background = null;

                // The list selection is cleared first so that, when SelectPAD finds no matching
                // preset, no earlier choice is left highlighted.
                SURList.SelectedIndex = -1;

                // The six calibration fields are reloaded only in Profile1. In any other mode SQ,
                // SM, SH, BSQ, BSM and BSH keep the values they already held, and SelectPAD below
                // matches against those.
                if (Mode == "Profile1")
                {
                    SQ = EEPROM.EEPROMAddress.MouseSQ;
                    SM = EEPROM.EEPROMAddress.MouseSM;
                    SH = EEPROM.EEPROMAddress.MouseSH;
                    BSQ = EEPROM.EEPROMAddress.MouseBSQ;
                    BSM = EEPROM.EEPROMAddress.MouseBSM;
                    BSH = EEPROM.EEPROMAddress.MouseBSH;
                    LightBR_RADIO_Copy.Visibility = Visibility.Visible;
                    Other_Mouse_pad.Visibility = Visibility.Visible;
                    // SQ values of 0 and 255 both count as "no calibration stored". That case
                    // shows the default slider position and hides the inner calibration panel, and
                    // the division above is never reached with SQ 0.
                    if ((SQ != 0) && (SQ != 255))
                    {
                        // The casts force floating-point division, so a BSQ that is not a whole
                        // multiple of SQ keeps its fraction. For example, BSQ 30 and SQ 10 give
                        // 3.0, and the slider is set to 6 below.
                        double hm1 = (double)BSQ / (double)SQ;

                        // Each stored distance is a 16-bit value split into a low byte (M) and a
                        // high byte (H), so value = M + H * 256. For example, BSM 41 with BSH 1
                        // gives 297. Slider positions 1 to 3 are used only when SQ itself is 1, 2
                        // or 3 and the B pair is larger than the S pair.
                        if (SQ == 1 && (BSM + (BSH * 256)) > (SM + (SH * 256)))
                        {
                            Liftslider.Value = 1;
                        }
                        else if (SQ == 2 && (BSM + (BSH * 256)) > (SM + (SH * 256)))
                        {
                            Liftslider.Value = 2;
                        }
                        else if (SQ == 3 && (BSM + (BSH * 256)) > (SM + (SH * 256)))
                        {
                            Liftslider.Value = 3;
                        }
                        else if (hm1 >= 1)
                        {
                            try
                            {
                                // Ratios of 1 or more map onto slider positions from 4 upward, so
                                // a ratio of 1.0 gives 4 and 2.5 gives 5.5.
                                Liftslider.Value = hm1 + 3;
                            }
                            catch (System.SystemException)
                            {
                                Liftslider.Value = 13;
                            }

                        }
                        Page4_inside.IsEnabled = true;
                        CalONCheck.IsChecked = true;
                        Page4_inside.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Liftslider.Value = 4;
                        Page4_inside.IsEnabled = false;
                        CalONCheck.IsChecked = false;
                        Page4_inside.Visibility = Visibility.Hidden;
                    }
                }

                // SelectPAD must run after the BS fields are loaded, because it reads them.
                SelectPAD();
                Pagechange = false;
                MainPage.LabelSet.Page_Select(false, false, false, true, false, false);
                ButtonAss.IsEnabled = false;
                Performace_G.IsEnabled = false;
                Surface_G.IsEnabled = false;
                Page4.IsEnabled = true;
                ButtonAss.Visibility = Visibility.Hidden;
                Performace_G.Visibility = Visibility.Hidden;
                Surface_G.Visibility = Visibility.Hidden;
                Page4.Visibility = Visibility.Visible;
                Mouse.OverrideCursor = null;
            }
        }




        #endregion

        #region Key Mouse Down by Mouse Events
        private void B1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Leaving Handled false lets the mouse event keep routing to other handlers.
            e.Handled = false;
        }

        private void B1_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover artwork changes only while B1C is false. While it is true, enter and leave
            // leave the label's look alone.
            if (MainPage.LabelSet.B1C == false)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B1P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line01_d.png", UriKind.Absolute), Color2);
            }
        }

        private void B1_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B1C == false)
            {
                // OverrideCursor applies to the whole application, so it has to be reset here or
                // the hand cursor would stay after the pointer leaves.
                Mouse.OverrideCursor = null;
                MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                B1P.Background = null;
            }
        }

        private void B1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// B2 to B8 below repeat this pattern. Each uses its own flag position, text entry and
        /// underline image.
        /// </summary>
        private void B1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            // Only the first of the eight flags is set while the key settings load, and all eight
            // are cleared again afterwards. ButtonName is assigned before LoadUIKeySetting so that
            // call sees this button's label text.
            MainPage.LabelSet.Button_Select(true, false, false, false, false, false, false, false);
            MainPage.Language.ButtonName = MainPage.Language.Text016;
            MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            B1P.Background = null;
            // Reloads the key-assignment UI from the current ProfileData each time a label is
            // clicked.
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void B2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void B2_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B2C == false)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B2P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line02_d.png", UriKind.Absolute), Color2);
            }
        }

        private void B2_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B2C == false)
            {
                Mouse.OverrideCursor = null;
                MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                B2P.Background = null;
            }
        }

        private void B2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void B2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.Button_Select(false, true, false, false, false, false, false, false);
            MainPage.Language.ButtonName = MainPage.Language.Text017;
            MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            B2P.Background = null;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void B3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void B3_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B3C == false)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B3P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line03_d.png", UriKind.Absolute), Color2);
            }
        }

        private void B3_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B3C == false)
            {
                Mouse.OverrideCursor = null;
                MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                B3P.Background = null;
            }
        }

        private void B3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void B3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.Button_Select(false, false, true, false, false, false, false, false);
            MainPage.Language.ButtonName = MainPage.Language.Text018;
            MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            B3P.Background = null;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void B4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void B4_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B4C == false)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B4P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line04_d.png", UriKind.Absolute), Color2);
            }
        }

        private void B4_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B4C == false)
            {
                Mouse.OverrideCursor = null;
                MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                B4P.Background = null;
            }
        }

        private void B4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void B4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.Button_Select(false, false, false, true, false, false, false, false);
            MainPage.Language.ButtonName = MainPage.Language.Text019;
            MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            B4P.Background = null;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void B5_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void B5_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B5C == false)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B5P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line05_d.png", UriKind.Absolute), Color2);
            }
        }

        private void B5_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B5C == false)
            {
                Mouse.OverrideCursor = null;
                MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                B5P.Background = null;
            }
        }

        private void B5_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void B5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.Button_Select(false, false, false, false, true, false, false, false);
            MainPage.Language.ButtonName = MainPage.Language.Text020;
            MainPage.LabelSet.BackGround(B5_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            B5P.Background = null;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void B6_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void B6_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B6C == false)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B6P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line06_d.png", UriKind.Absolute), Color2);
            }
        }

        private void B6_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B6C == false)
            {
                Mouse.OverrideCursor = null;
                MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                B6P.Background = null;
            }
        }

        private void B6_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void B6_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.Button_Select(false, false, false, false, false, true, false, false);
            MainPage.Language.ButtonName = MainPage.Language.Text021;
            MainPage.LabelSet.BackGround(B6_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            B6P.Background = null;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void B7_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void B7_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B7C == false)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B7P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line07_d.png", UriKind.Absolute), Color2);
            }
        }

        private void B7_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B7C == false)
            {
                Mouse.OverrideCursor = null;
                MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                B7P.Background = null;
            }
        }

        private void B7_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void B7_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, true, false);
            MainPage.Language.ButtonName = MainPage.Language.Text022;
            MainPage.LabelSet.BackGround(B7_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            B7P.Background = null;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void B8_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void B8_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B8C == false)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B8P, new Uri("pack://application:,,,/GLADIUS;component/Resources/Down_line08_d.png", UriKind.Absolute), Color2);
            }
        }

        private void B8_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B8C == false)
            {
                Mouse.OverrideCursor = null;
                MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                B8P.Background = null;
            }
        }

        private void B8_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void B8_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, true);
            MainPage.Language.ButtonName = MainPage.Language.Text023;
            MainPage.LabelSet.BackGround(B8_M, new Uri("pack://application:,,,/GLADIUS;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            B8P.Background = null;
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false);
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // While Alt is down, WPF reports Alt and the keys pressed with it through SystemKey
            // rather than Key, which is why both are read from SystemKey here.
            if (e.SystemKey == System.Windows.Input.Key.LeftAlt || e.SystemKey == System.Windows.Input.Key.RightAlt)
            {
                ALT = e.SystemKey;
            }
            else if (e.SystemKey == System.Windows.Input.Key.F4)
            {
                F4 = e.SystemKey;
            }
        }

        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.SystemKey == System.Windows.Input.Key.LeftAlt || e.SystemKey == System.Windows.Input.Key.RightAlt)
            {
                ALT = Key.None;
            }
            if (e.Key == System.Windows.Input.Key.F4 || e.SystemKey == System.Windows.Input.Key.F4)
            {
                F4 = Key.None;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.Cursor = null;
            // A close is cancelled only while both Alt and F4 are recorded as held, so Alt+F4 does
            // not shut this window. Closing by any other route continues to the cleanup below.
            if (ALT == Key.LeftAlt || ALT == Key.RightAlt)
            {
                if (F4 == Key.F4)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Every owned window is closed, then PopWindow and ButtonAssigment are closed if they
            // exist, so none of them outlives this window.
            System.Windows.WindowCollection daleh = this.OwnedWindows;
            for (int i = 0; daleh.Count > i; i++)
            {
                daleh[i].Close();
            }
            if (PopWindow != null)
            {
                PopWindow.Close();
            }
            if (this.ButtonAssigment != null)
            {
                this.ButtonAssigment.Close();
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Turns a stored key assignment into display text. Data1 selects the category, and Data2
        /// and Data3 refine it within categories 0x00 to 0x03. A combination that is not listed
        /// returns an empty string, except for a Data1 above 0x15, which returns Text656.
        /// </summary>
        private string LoadKey(byte Data1, byte Data2, byte Data3, byte Data4, byte Data5)
        {
            string KeyReturn = "";
            switch (Data1)
            {
                case (0x00):
                    // Only Data2 values 0 and 1 are named. Any other value returns an empty
                    // string.
                    switch (Data2)
                    {
                        case (0x00):
                            KeyReturn = Lan.Language.Text627;
                            break;
                        case (0x01):
                            KeyReturn = Lan.Language.Text628;
                            break;
                    }
                    break;
                case (0x01):
                    switch (Data2)
                    {
                        case (0x01):
                            KeyReturn = Lan.Language.Text630;
                            break;
                        case (0x02):
                            KeyReturn = Lan.Language.Text631;
                            break;
                        case (0x04):
                            KeyReturn = Lan.Language.Text632;
                            break;
                        case (0x08):
                            KeyReturn = Lan.Language.Text633;
                            break;
                        case (0x10):
                            KeyReturn = Lan.Language.Text634;
                            break;
                        case (0x03):
                            break;
                    }
                    break;
                // In this category Data2 acts as a modifier bitmask: 1 is Ctrl, 2 is Shift, 4 is
                // Alt and 8 is Win. For example, 0x0d = 8 + 4 + 1 gives "Ctrl+Alt+Win+", and Data3
                // is the key code passed to GetKeyData.
                case (0x02):
                    switch (Data2)
                    {
                        case (0x00):
                            // A Data2 of 0 means no modifiers, so the key name is used on its own.
                            // It comes from the first element of the array that GetKeyData
                            // returns.
                            KeyReturn = Macro.Macro.GetKeyData(Data3)[0];
                            break;

                        case (0x01):
                            // With Ctrl alone, a few Data3 codes have their own localized names.
                            // Every other code is composed as "Ctrl+" followed by the key name.
                            switch (Data3)
                            {
                                case 0x1b:
                                    KeyReturn = Lan.Language.Text662;
                                    break;
                                case 0x06:
                                    KeyReturn = Lan.Language.Text663;
                                    break;
                                case 0x19:
                                    KeyReturn = Lan.Language.Text664;
                                    break;
                                case 0x1d:
                                    KeyReturn = Lan.Language.Text665;
                                    break;
                                default:
                                    KeyReturn = "Ctrl+" + Macro.Macro.GetKeyData(Data3)[0];
                                    break;
                            }
                            break;
                        case (0x02):
                            KeyReturn = "Shift+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x03):
                            KeyReturn = "Ctrl+Shift+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x04):
                            // With Alt alone, only Data3 61 is named. Every other code returns an
                            // empty string.
                            switch (Data3)
                            {
                                case 61:
                                    KeyReturn = Lan.Language.Text659;
                                    break;
                            }
                            break;
                        case (0x05):
                            KeyReturn = "Ctrl+Alt+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x06):
                            KeyReturn = "Shift+Alt+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x07):
                            KeyReturn = "Ctrl+Shift+Alt+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;

                        case (0x08):
                            // With Win alone, two Data3 codes have their own localized names. The
                            // rest are composed as "Win+" followed by the key name.
                            switch (Data3)
                            {
                                case 0x07:
                                    KeyReturn = Lan.Language.Text660;
                                    break;
                                case 0x51:
                                    KeyReturn = Lan.Language.Text661;
                                    break;
                                default:
                                    KeyReturn = "Win+" + Macro.Macro.GetKeyData(Data3)[0];
                                    break;
                            }
                            break;
                        case (0x09):
                            KeyReturn = "Ctrl+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x0a):
                            KeyReturn = "Shift+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x0b):
                            KeyReturn = "Ctrl+Shift+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;

                        case (0x0c):
                            KeyReturn = "Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x0d):
                            KeyReturn = "Ctrl+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x0e):
                            KeyReturn = "Shift+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                        case (0x0f):
                            KeyReturn = "Ctrl+Shift+Alt+Win+" + Macro.Macro.GetKeyData(Data3)[0];
                            break;
                    }
                    break;
                case (0x03):
                    // Data2 values not listed here return an empty string.
                    switch (Data2)
                    {
                        case (0xe9):
                            KeyReturn = Lan.Language.Text667;
                            break;
                        case (0xea):
                            KeyReturn = Lan.Language.Text668;
                            break;
                        case (0xe2):
                            KeyReturn = Lan.Language.Text669;
                            break;
                        case (0xcd):
                            KeyReturn = Lan.Language.Text674;
                            break;
                        case (0xb6):
                            KeyReturn = Lan.Language.Text675;
                            break;
                        case (0xb5):
                            KeyReturn = Lan.Language.Text676;
                            break;
                        case (0xb0):
                            KeyReturn = Lan.Language.Text682;
                            break;
                        case (0xb7):
                            KeyReturn = Lan.Language.Text683;
                            break;
                        case (0x92):
                            // These Data2 entries are named only when Data3 has the single listed
                            // value. Any other Data3 gives an empty string.
                            switch (Data3)
                            {
                                case 0x01:
                                    KeyReturn = Lan.Language.Text677;
                                    break;
                                default:
                                    KeyReturn = "";
                                    break;
                            }
                            break;
                        case (0x94):
                            switch (Data3)
                            {
                                case 0x01:
                                    KeyReturn = Lan.Language.Text678;
                                    break;
                                default:
                                    KeyReturn = "";
                                    break;
                            }
                            break;
                        case (0x8a):
                            switch (Data3)
                            {
                                case 0x01:
                                    KeyReturn = Lan.Language.Text680;
                                    break;
                                default:
                                    KeyReturn = "";
                                    break;
                            }
                            break;
                        case (0x83):
                            switch (Data3)
                            {
                                case 0x01:
                                    KeyReturn = Lan.Language.Text681;
                                    break;
                                default:
                                    KeyReturn = "";
                                    break;
                            }
                            break;
                        case (0x23):
                            switch (Data3)
                            {
                                case 0x02:
                                    KeyReturn = Lan.Language.Text679;
                                    break;
                                default:
                                    KeyReturn = "";
                                    break;
                            }
                            break;
                    }
                    break;
                case (0x04):
                    KeyReturn = Lan.Language.Text638;
                    break;
                // These categories deliberately return an empty string, which is distinct from the
                // Text656 returned for values above 0x15.
                case (0x05):
                    break;
                case (0x06):
                    break;
                case (0x07):
                    KeyReturn = Lan.Language.Text641;
                    break;
                case (0x08):
                    KeyReturn = Lan.Language.Text642;
                    break;
                case (0x09):
                    break;
                case (0x0a):
                    break;
                case (0x0b):
                    KeyReturn = Lan.Language.Text646;
                    break;
                case (0x0c):
                    break;
                case (0x0d):
                    break;
                case (0x0e):
                    break;
                case (0x0f):
                    break;
                case (0x10):
                    break;
                case (0x11):
                    break;
                case (0x12):
                    break;
                case (0x13):
                    break;
                case (0x14):
                    break;
                case (0x15):
                    break;
                default:
                    KeyReturn = Lan.Language.Text656;
                    break;
            }
            return KeyReturn;
        }




    }
}
