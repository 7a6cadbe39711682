using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using SPATHAHID;
using Microsoft.Win32;
using System.Windows.Resources;
using CP2112I2C;
using TT_BRIVERIA;
using Macro;
namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : Window
    {
        private void Profile1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                if (((RadioButton)sender).Name == "Profile1")
                {

                    // The rename box is laid over the first profile button and takes its current
                    // name. The button's text and tooltip are cleared so nothing shows beneath the
                    // box.
                    Rename.Margin = Profile1.Margin;
                    Rename.Text = Profile1.Content.ToString();
                    Profile1.Content = "";
                    Profile1.ToolTip = null;
                }

                Rename.Visibility = Visibility.Visible;
                Rename.IsEnabled = true;
                SaveButtonEN();


                // The event is marked handled so parent elements do not process the double-click
                // further.
                e.Handled = true;
            }
        }

        private void LightBR_RADIO_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            if (LightBR_RADIO != null)
            {
                RadioButton LightBR_RADIO1 = (RadioButton)sender;
                // A checked radio keeps its look, and only an unchecked one returns to the list
                // background. The null check covers leave events raised before the field is
                // assigned.
                if (!LightBR_RADIO1.IsChecked.Value)
                {
                    MainPage.LabelSet.BackGround(LightBR_RADIO1, new Uri("pack://application:,,,/GLADIUS;component/Resources/list_bg.png", UriKind.Absolute));
                }
            }
        }
        private void Liftslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // ValueChanged can fire while the XAML is still loading, before the Liftslider field
            // is assigned.
            if (Liftslider != null)
            {
                // R joins the base bytes into one 16-bit value, with BSM as the low byte and BSH
                // as the high byte. For example, BSM 68 and BSH 0 give R 68, and BSM 41 and BSH 1
                // give 297.
                int R = BSM + (BSH * 256);
                // Rounding makes the switch see whole positions. Assigning Value here raises
                // ValueChanged once more. The nested call finds the value already whole, so it
                // goes no deeper.
                Liftslider.Value = System.Math.Round(Liftslider.Value, 0);
                // Position 4 gives back the base values unchanged. Above 4, R is multiplied by 2
                // up to 10, and SQ takes 0.9 down to 0.1 of BSQ, truncated. Below 4, SQ is fixed
                // at 3, 2 or 1, and R is scaled by 0.6, 0.4 or 0.2. A position outside 1 to 13
                // leaves SQ, SM and SH as they were, and they are still written below.
                switch ((int)Liftslider.Value)
                {
                    case 13:
                        SQ = (int)(BSQ * 0.1);
                        // SM is the low byte and SH the high byte of the scaled value. For
                        // example, R 68 times 10 is 680, so SM is 168 and SH is 2. SQ for BSQ 23
                        // is 2, because 2.3 truncates.
                        SM = (int)((R * 10) &0xFF);
                        SH = (int)((R * 10) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-1.png", UriKind.Absolute), Color1);
                        break;
                    case 12:
                        SQ = (int)(BSQ * 0.2);
                        SM = (int)((R * 9) &0xFF);
                        SH = (int)((R * 9) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-2.png", UriKind.Absolute), Color1);
                        break;
                    case 11:
                        SQ = (int)(BSQ * 0.3);
                        SM = (int)((R * 8) &0xFF);
                        SH = (int)((R * 8) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-3.png", UriKind.Absolute), Color1);
                        break;
                    case 10:
                        SQ = (int)(BSQ * 0.4);
                        SM = (int)((R * 7) &0xFF);
                        SH = (int)((R * 7) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-4.png", UriKind.Absolute), Color1);
                        break;
                    case 9:
                        SQ = (int)(BSQ * 0.5);
                        SM = (int)((R * 6) &0xFF);
                        SH = (int)((R * 6) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-5.png", UriKind.Absolute), Color1);
                        break;
                    case 8:
                        SQ = (int)(BSQ * 0.6);
                        SM = (int)((R * 5) &0xFF);
                        SH = (int)((R * 5) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-6.png", UriKind.Absolute), Color1);
                        break;
                    case 7:
                        SQ = (int)(BSQ * 0.7);
                        SM = (int)((R * 4) &0xFF);
                        SH = (int)((R * 4) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-7.png", UriKind.Absolute), Color1);
                        break;
                    case 6:
                        SQ = (int)(BSQ * 0.8);
                        SM = (int)((R * 3) &0xFF);
                        SH = (int)((R * 3) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-8.png", UriKind.Absolute), Color1);
                        break;
                    case 5:
                        SQ = (int)(BSQ * 0.9);
                        SM = (int)((R * 2) &0xFF);
                        SH = (int)((R * 2) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-9.png", UriKind.Absolute), Color1);
                        break;
                    case 4:
                        SQ = BSQ;
                        SM = (int)((R) &0xFF);
                        SH = (int)((R) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-10.png", UriKind.Absolute), Color1);
                        break;
                    case 3:
                        SQ = 3;
                        // The cast to int comes before the mask and the shift, because those
                        // operators need an integer. For example, R 297 times 0.6 is 178.2, which
                        // gives SM 178 and SH 0.
                        SM = (int)((int)(R * 0.6) &0xFF);
                        SH = (int)((int)(R * 0.6) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-10.png", UriKind.Absolute), Color1);
                        break;
                    case 2:
                        SQ = 2;
                        SM = (int)((int)(R * 0.4) &0xFF);
                        SH = (int)((int)(R * 0.4) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-10.png", UriKind.Absolute), Color1);
                        break;
                    case 1:
                        SQ = 1;
                        SM = (int)((int)(R * 0.2) &0xFF);
                        SH = (int)((int)(R * 0.2) >>8);
                        MainPage.LabelSet.BackGround(Liftmouse, new Uri("pack://application:,,,/GLADIUS;component/Resources/SMouse-10.png", UriKind.Absolute), Color1);
                        break;
                }


                // The scaled values and the base values go to separate fields. The base therefore
                // survives a slider move, and every position is computed from it rather than from
                // a result that was already scaled.
                EEPROM.EEPROMAddress.MouseSQ = SQ;
                EEPROM.EEPROMAddress.MouseSM = SM;
                EEPROM.EEPROMAddress.MouseSH = SH;


                EEPROM.EEPROMAddress.MouseBSQ = BSQ;
                EEPROM.EEPROMAddress.MouseBSM = BSM;
                EEPROM.EEPROMAddress.MouseBSH = BSH;


                // While Pagechange is set, the slider update does not enable saving.
                if (!Pagechange)
                {
                    SaveButtonEN();
                }
            }
        }
        private void CheckBox_Checked(object sender, RoutedEventArgs e) {            
            if (Mode == "Profile1")
            {
                Page4_inside.IsEnabled = true;
                CalONCheck.IsChecked = true;
                LightBR_RADIO_Copy.IsChecked = false;
                LightBR_RADIO_Copy1.IsChecked = false;
                PresetSurfaces.Visibility = Visibility.Collapsed;
                Liftoffdistance.Visibility = Visibility.Visible;
                Page4_inside.Visibility = Visibility.Visible;
            }
            else
            {
                Page4_inside.IsEnabled = true;
                CalONCheck.IsChecked = true;
                LightBR_RADIO_Copy.IsChecked = false;
                LightBR_RADIO_Copy1.IsChecked = false;
                PresetSurfaces.Visibility = Visibility.Collapsed;
                Liftoffdistance.Visibility = Visibility.Visible;
                Page4_inside.Visibility = Visibility.Visible;
            }
        }
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e) {
            if (Mode == "Profile1")
            {
                Page4_inside.IsEnabled = false;
                CalONCheck.IsChecked = false;

                PresetSurfaces.Visibility = Visibility.Collapsed;
                Liftoffdistance.Visibility = Visibility.Collapsed;
                Page4_inside.Visibility = Visibility.Collapsed;

            }
            else
            {

                Page4_inside.IsEnabled = false;
                CalONCheck.IsChecked = false;
                PresetSurfaces.Visibility = Visibility.Collapsed;
                Liftoffdistance.Visibility = Visibility.Collapsed;
                Page4_inside.Visibility = Visibility.Collapsed;

            }
            if (!Pagechange)
            {
                // An SQ of 0 or 0xFF counts as nothing to clear. In that case unchecking leaves
                // every value alone and does not enable saving.
                if ((SQ != 0) && (SQ != 0xFF))
                {
                    SQ = 0;
                    SM = 0;
                    SH = 0;


                    // The base values are cleared along with the scaled ones, so a later slider
                    // move cannot rebuild the old distance from them.
                    BSQ = 0;
                    BSM = 0;
                    BSH = 0;

                    SaveButtonEN();
                }
            }
        }
        private void LightBR_RADIO_Copy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Any SystemException raised here, including one from openpop3, is swallowed. A
                // failure after the first line leaves the radio checked and the presets hidden.
                LightBR_RADIO_Copy.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Collapsed;
                openpop3();
            }
            catch (SystemException) { }
        }
        private void LightBR_RADIO_Copy1_Checked(object sender, RoutedEventArgs e) {
            PresetSurfaces.Visibility = Visibility.Visible;



            // Clearing the selection first makes the next line raise SelectionChanged even when
            // item 0 was already selected. The first preset is therefore always applied when this
            // option is checked.
            SURList.SelectedIndex = -1;


            SURList.SelectedIndex = 0;
        }
        private void Selectsurface_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {



            ListBoxItem item = (ListBoxItem)sender;


            // Items are matched by their displayed text against the language strings, and the last
            // two are matched by fixed text. An item that matches none of them changes no values,
            // but it still moves the slider to 4 and enables saving.
            if (item.Content.ToString() == MainPage.Language.Text042)
            {
                SQ = 23;
                SM = 70;
                SH = 0;
            EEPROM.EEPROMAddress.MouseSQ = 23;
            EEPROM.EEPROMAddress.MouseSM = 70;
            EEPROM.EEPROMAddress.MouseSH = 0;

                BSQ = 23;
                BSM = 70;
                BSH = 0;

            EEPROM.EEPROMAddress.MouseBSQ = 23;
            EEPROM.EEPROMAddress.MouseBSM = 70;
            EEPROM.EEPROMAddress.MouseBSH = 0;


            }
            else if(item.Content.ToString()== MainPage.Language.Text043)
            {
                SQ = 26;
                SM = 41;
                SH = 1;

            EEPROM.EEPROMAddress.MouseSQ = 26;
            EEPROM.EEPROMAddress.MouseSM = 41;
            EEPROM.EEPROMAddress.MouseSH = 1;


                BSQ = 26;
                BSM = 41;
                BSH = 1;

            EEPROM.EEPROMAddress.MouseBSQ = 26;
            EEPROM.EEPROMAddress.MouseBSM = 41;
            EEPROM.EEPROMAddress.MouseBSH = 1;


            }
            else if (item.Content.ToString() == MainPage.Language.Text044)
            {
                SQ = 30;
                SM = 53;
                SH = 2;


            EEPROM.EEPROMAddress.MouseSQ = 30;
            EEPROM.EEPROMAddress.MouseSM = 53;
            EEPROM.EEPROMAddress.MouseSH = 2;



                BSQ = 30;
                BSM = 53;
                BSH = 2;
            EEPROM.EEPROMAddress.MouseBSQ = 30;
            EEPROM.EEPROMAddress.MouseBSM = 53;
            EEPROM.EEPROMAddress.MouseBSH = 2;

            }
            else if (item.Content.ToString() == MainPage.Language.Text045)
            {
                SQ = 78;
                SM = 108;
                SH = 7;


            EEPROM.EEPROMAddress.MouseSQ = 78;
            EEPROM.EEPROMAddress.MouseSM = 108;
            EEPROM.EEPROMAddress.MouseSH = 7;



                BSQ = 78;
                BSM = 108;
                BSH = 7;

            EEPROM.EEPROMAddress.MouseBSQ = 78;
            EEPROM.EEPROMAddress.MouseBSM = 108;
            EEPROM.EEPROMAddress.MouseBSH = 7;






            }
            else if (item.Content.ToString() == MainPage.Language.Text046)
            {
                SQ = 30;
                SM = 52;
                SH = 2;

            EEPROM.EEPROMAddress.MouseSQ = 30;
            EEPROM.EEPROMAddress.MouseSM = 52;
            EEPROM.EEPROMAddress.MouseSH = 2;



                BSQ = 30;
                BSM = 52;
                BSH = 2;
            EEPROM.EEPROMAddress.MouseBSQ = 30;
            EEPROM.EEPROMAddress.MouseBSM = 52;
            EEPROM.EEPROMAddress.MouseBSH = 2;

            }
            else if (item.Content.ToString() == "ROG Whetstone")
            {
                SQ = 23;
                SM = 68;
                SH = 0;


            EEPROM.EEPROMAddress.MouseSQ = 23;
            EEPROM.EEPROMAddress.MouseSM = 68;
            EEPROM.EEPROMAddress.MouseSH = 0;



                BSQ = 23;
                BSM = 68;
                BSH = 0;

            EEPROM.EEPROMAddress.MouseBSQ = 23;
            EEPROM.EEPROMAddress.MouseBSM = 68;
            EEPROM.EEPROMAddress.MouseBSH = 0;

            }
            else if (item.Content.ToString() == "ROG Sheath")
            {
                SQ = 23;
                SM = 67;
                SH = 0;


            EEPROM.EEPROMAddress.MouseSQ = 23;
            EEPROM.EEPROMAddress.MouseSM = 67;
            EEPROM.EEPROMAddress.MouseSH = 0;

                BSQ = 23;
                BSM = 67;
                BSH = 0;

            EEPROM.EEPROMAddress.MouseBSQ = 23;
            EEPROM.EEPROMAddress.MouseBSM = 67;
            EEPROM.EEPROMAddress.MouseBSH = 0;

            }
        // Position 4 maps the base values straight back to SQ, SM and SH, so the preset just
        // chosen is kept. If the slider already sits at 4, no ValueChanged is raised. That is why
        // the preset is also written to EEPROM directly above.
        Liftslider.Value = 4;

            SaveButtonEN();
        }
        private void SURList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // The index must follow the order of the items in SURList. Index -1, raised while the
            // selection is cleared, matches no case and leaves the values alone, but it still
            // moves the slider to 4 and enables saving.
            int id = SURList.SelectedIndex;
            switch (id)
            {
                case 0:
                    SQ = 23;
                    SM = 68;
                    SH = 0;


                EEPROM.EEPROMAddress.MouseSQ = 23;
                EEPROM.EEPROMAddress.MouseSM = 68;
                EEPROM.EEPROMAddress.MouseSH = 0;



                    BSQ = 23;
                    BSM = 68;
                    BSH = 0;

                EEPROM.EEPROMAddress.MouseBSQ = 23;
                EEPROM.EEPROMAddress.MouseBSM = 68;
                EEPROM.EEPROMAddress.MouseBSH = 0;

                    break;
                case 1:
                    SQ = 23;
                    SM = 67;
                    SH = 0;


                EEPROM.EEPROMAddress.MouseSQ = 23;
                EEPROM.EEPROMAddress.MouseSM = 67;
                EEPROM.EEPROMAddress.MouseSH = 0;

                    BSQ = 23;
                    BSM = 67;
                    BSH = 0;

                EEPROM.EEPROMAddress.MouseBSQ = 23;
                EEPROM.EEPROMAddress.MouseBSM = 67;
                EEPROM.EEPROMAddress.MouseBSH = 0;

                    break;
                case 2:
                    SQ = 23;
                    SM = 70;
                    SH = 0;


                EEPROM.EEPROMAddress.MouseSQ = 23;
                EEPROM.EEPROMAddress.MouseSM = 70;
                EEPROM.EEPROMAddress.MouseSH = 0;



                    BSQ = 23;
                    BSM = 70;
                    BSH = 0;

                EEPROM.EEPROMAddress.MouseBSQ = 23;
                EEPROM.EEPROMAddress.MouseBSM = 70;
                EEPROM.EEPROMAddress.MouseBSH = 0;



                    break;
                case 3:
                    SQ = 26;
                    SM = 41;
                    SH = 1;
                EEPROM.EEPROMAddress.MouseSQ = 26;
                EEPROM.EEPROMAddress.MouseSM = 41;
                EEPROM.EEPROMAddress.MouseSH = 1;


                    BSQ = 26;
                    BSM = 41;
                    BSH = 1;
                EEPROM.EEPROMAddress.MouseBSQ = 26;
                EEPROM.EEPROMAddress.MouseBSM = 41;
                EEPROM.EEPROMAddress.MouseBSH = 1;
                    break;
                case 4:
                    SQ = 30;
                    SM = 53;
                    SH = 2;
                EEPROM.EEPROMAddress.MouseSQ = 30;
                EEPROM.EEPROMAddress.MouseSM = 53;
                EEPROM.EEPROMAddress.MouseSH = 2;


                    BSQ = 30;
                    BSM = 53;
                    BSH = 2;



                EEPROM.EEPROMAddress.MouseBSQ = 30;
                EEPROM.EEPROMAddress.MouseBSM = 53;
                EEPROM.EEPROMAddress.MouseBSH = 2;

                    break;
                case 5:
                    SQ = 78;
                    SM = 108;
                    SH = 7;

                EEPROM.EEPROMAddress.MouseSQ = 78;
                EEPROM.EEPROMAddress.MouseSM = 108;
                EEPROM.EEPROMAddress.MouseSH = 7;



                    BSQ = 78;
                    BSM = 108;
                    BSH = 7;
                EEPROM.EEPROMAddress.MouseBSQ = 78;
                EEPROM.EEPROMAddress.MouseBSM = 108;
                EEPROM.EEPROMAddress.MouseBSH = 7;
                    break;
                case 6:
                    SQ = 30;
                    SM = 52;
                    SH = 2;


                EEPROM.EEPROMAddress.MouseSQ = 30;
                EEPROM.EEPROMAddress.MouseSM = 52;
                EEPROM.EEPROMAddress.MouseSH = 2;




                    BSQ = 30;
                    BSM = 52;
                    BSH = 2;


                EEPROM.EEPROMAddress.MouseBSQ = 30;
                EEPROM.EEPROMAddress.MouseBSM = 52;
                EEPROM.EEPROMAddress.MouseBSH = 2;

                    break;


            }
        // As in the surface click handler, position 4 keeps the preset. The direct EEPROM writes
        // cover the case where the slider is already at 4.
        Liftslider.Value = 4;

            SaveButtonEN();
        }
        private void WL_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {

            // A null IsChecked does not equal false, so an indeterminate box is set to false
            // rather than true.
            if (WheelLight.IsChecked == false)
            {
                WheelLight.IsChecked = true;
            }
            else
            {
                WheelLight.IsChecked = false;
            }
        }
        private void DL_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            if (DPILight.IsChecked == false)
            {
                DPILight.IsChecked = true;
            }
            else
            {
                DPILight.IsChecked = false;
            }
        }
        private void RL_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            if (SignLight.IsChecked == false)
            {
                SignLight.IsChecked = true;
            }
            else
            {
                SignLight.IsChecked = false;
            }
        }
        private void Arrow_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {

            // The type is matched by its exact name, so a subclass of Label gets only the hand
            // cursor.
            if (sender.GetType().Name == "Label")
            {
                Label Arrow = (Label)sender;
                // Each arrow lights a different element: WL lights WL1, DL lights DL1, and RL1
                // lights RL. The leave handler clears the same pairs, and the two handlers must
                // stay in step.
                if (Arrow.Name == WL.Name)
                {
                    MainPage.LabelSet.BackGround(WL1, new Uri("pack://application:,,,/GLADIUS;component/Resources/on_o.png", UriKind.Absolute));
                }
                else if (Arrow.Name == DL.Name)
                {
                    MainPage.LabelSet.BackGround(DL1, new Uri("pack://application:,,,/GLADIUS;component/Resources/on_o.png", UriKind.Absolute));
                }
                else if (Arrow.Name == RL1.Name)
                {
                    MainPage.LabelSet.BackGround(RL, new Uri("pack://application:,,,/GLADIUS;component/Resources/on_o.png", UriKind.Absolute));
                }
            }
            Mouse.OverrideCursor = Cursors.Hand;
        }
        private void Arrow_B_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            if (sender.GetType().Name == "Label")
            {
                Label Arrow = (Label)sender;
                if (Arrow.Name == WL.Name)
                {
                    WL1.Background = null;
                }
                else if (Arrow.Name == DL.Name)
                {
                    DL1.Background = null;
                }
                else if (Arrow.Name == RL1.Name)
                {
                    RL.Background = null;
                }
            }
            Mouse.OverrideCursor = null;
        }
        private void ListBoxItem_Selected(object sender, RoutedEventArgs e) {
            ListBoxItem btn = (ListBoxItem)sender;

            // Images are chosen by item name, S1 to S7, so an item whose name changes in the XAML
            // gets no image.
            if (btn.Name=="S1")
            {

                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/GLADIUS;component/Resources/cloth.png", UriKind.Absolute));

            }
            else if (btn.Name == "S2")
            {
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/GLADIUS;component/Resources/plastic.png", UriKind.Absolute));
            }
            else if (btn.Name == "S3")
            {
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/GLADIUS;component/Resources/glass.png", UriKind.Absolute));
            }
            else if (btn.Name == "S4")
            {
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/GLADIUS;component/Resources/iron.png", UriKind.Absolute));
            }
            else if (btn.Name == "S5")
            {
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/GLADIUS;component/Resources/wood.png", UriKind.Absolute));
            }
            else if (btn.Name == "S6")
            {
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/GLADIUS;component/Resources/Whetstone.png", UriKind.Absolute));
            }
            else if (btn.Name == "S7")
            {
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/GLADIUS;component/Resources/Sheath.png", UriKind.Absolute));
            }

        }
        private void DPIV_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            DPI1mouseisdown = false;
        }
        /// <summary>
        /// This runs on Return and on focus loss. Unlike the TextChanged handler, it also fills
        /// empty text, enforces the lower bound of 50 and snaps the value down to a step of 50.
        /// </summary>
        private void DPIVVa()
        {
            if (DPIV.Text.Length == 0) //避免沒有輸入
            {
                DPIV.Text = "50";
            }
            // Convert.ToInt32 throws on text that is not a number. Text normally reaches this
            // point only after DPIV_TextChanged, which replaces such text with 50.
            if (Convert.ToInt32(DPIV.Text) < 50)
            {
                DPIV.Text = "50";
            }
            if (Convert.ToInt32(DPIV.Text) > 6400)
            {
                DPIV.Text = "6400";
            }


            // Integer division rounds down to a step of 50, so 1234 becomes 1200. After the clamp
            // the step count is 1 to 128, which fits the byte stored below.
            DPIV.Text = ((Convert.ToInt32(DPIV.Text) / 50) * 50).ToString();

            // The dial spreads 128 steps over the arc left outside R1 to R2, starting at R2. With
            // R2 - R1 of 40, each step is 2.5 degrees. Angles past 360 are wrapped before Cycle1
            // is called, and Cycle2 gets the raw angle.
            double degreesPerStep = ((360 - (R2 - R1)) / 128d);

            System.Windows.Media.RotateTransform rt = new System.Windows.Media.RotateTransform((Convert.ToInt32(DPIV.Text) / 50) * degreesPerStep + R2); 
            
            if ((Convert.ToInt32(DPIV.Text) / 50) * degreesPerStep + R2>360)
            {
                Cycle1(DPIC1, (Convert.ToInt32(DPIV.Text) / 50) * degreesPerStep + R2 - 360);
            }
            else
            {
                Cycle2(DPIC1, (Convert.ToInt32(DPIV.Text) / 50) * degreesPerStep + R2);
            }
        // Both bytes of the pair get the same step count, so 1200 stores 24 in each.
        EEPROM.EEPROMAddress.ProfileData[4] = (byte)(Convert.ToInt32(DPIV.Text) / 50);
        EEPROM.EEPROMAddress.ProfileData[5] = (byte)(Convert.ToInt32(DPIV.Text) / 50);
        asd.RenderTransform = rt;

            rt = null;


            SaveButtonEN();
        }
        private void DPIV_TextChanged(object sender, TextChangedEventArgs e) {

        if (DPIV.Text.Length > 0)//判斷字串是否為空

        {

            try
            {
                Convert.ToInt32(this.DPIV.Text);//嘗試轉換

            }
            catch (SystemException)

            {

                // Assigning Text inside its own TextChanged raises the event again with the new
                // text, which then passes the checks. A digit string too long for an int also
                // lands here, because OverflowException is a SystemException.
                DPIV.Text = "50"; //轉換失敗后 填入一個默認值

            }

            // Cutting the text to four characters keeps the number below 10000, so the step count
            // fits a byte even before the 6400 clamp.
            if (this.DPIV.Text.Length > 4) //當文字長度大於輸入最大量的時候
                DPIV.Text = DPIV.Text.Remove(4); //移除後面的字串 存留前4位字串
            if (Convert.ToInt32(DPIV.Text) > 6400)//存留前4位後有可能會大於最大dpi數 因此判斷數值 大於最大同樣填入最大值
                DPIV.Text = "6400";

            // Values are stored only while the window is shown. Text set before the window is
            // visible does not write to the profile or enable saving.
            if (this.IsVisible)
            {
            EEPROM.EEPROMAddress.ProfileData[4] = (byte)(Convert.ToInt32(DPIV.Text) / 50);
            EEPROM.EEPROMAddress.ProfileData[5] = (byte)(Convert.ToInt32(DPIV.Text) / 50);
                // Text below 50 gives step 0, which is raised to 1, the 50 step. No multiple of 50
                // is forced here: 1234 stores 24 while the box still shows 1234.
                if (EEPROM.EEPROMAddress.ProfileData[4] == 0)
                {
                EEPROM.EEPROMAddress.ProfileData[4] = 1;
                EEPROM.EEPROMAddress.ProfileData[5] = 1;
                }

                double degreesPerStep = ((360 - (R2 - R1)) / 128d);

                System.Windows.Media.RotateTransform rt = new System.Windows.Media.RotateTransform((EEPROM.EEPROMAddress.ProfileData[4]) * degreesPerStep + R2);
                if ((EEPROM.EEPROMAddress.ProfileData[4]) * degreesPerStep + R2 > 360)
                {
                    Cycle1(DPIC1, (EEPROM.EEPROMAddress.ProfileData[4]) * degreesPerStep + R2 - 360);
                }
                else
                {
                    Cycle2(DPIC1, (EEPROM.EEPROMAddress.ProfileData[4]) * degreesPerStep + R2);
                }
            asd.RenderTransform = rt;


                rt = null;
                SaveButtonEN();
            }
        }}
        private void DPIV1_TextChanged(object sender, TextChangedEventArgs e) {
            if (DPIV1.Text.Length > 0)//判斷字串是否為空
            {
                try
                {
                    Convert.ToInt32(DPIV1.Text);//嘗試轉換
                }
                catch (SystemException)
                {
                    DPIV1.Text = "50"; //轉換失敗后 填入一個默認值
                }

                // Four characters keep the step count within a byte, as for the first level.
                if (DPIV1.Text.Length > 4) //當文字長度大於輸入最大量的時候
                    DPIV1.Text = DPIV1.Text.Remove(4); //移除後面的字串 存留前4位字串
                if (Convert.ToInt32(DPIV1.Text) > 6400)//存留前4位後有可能會大於最大dpi數 因此判斷數值 大於最大同樣填入最大值
                    DPIV1.Text = "6400";

                if (this.IsVisible)
                {
                    EEPROM.EEPROMAddress.ProfileData[6] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
                    EEPROM.EEPROMAddress.ProfileData[7] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
                    double degreesPerStep = ((360 - (R2 - R1)) / 128d);
                // Step 0, from text below 50, is raised to 1, as for the first level.
                if (EEPROM.EEPROMAddress.ProfileData[6] == 0)
                {
                    EEPROM.EEPROMAddress.ProfileData[6] = 1;
                    EEPROM.EEPROMAddress.ProfileData[7] = 1;
                }
                System.Windows.Media.RotateTransform rt = new System.Windows.Media.RotateTransform((EEPROM.EEPROMAddress.ProfileData[6]) * degreesPerStep + R2);
                    if ((EEPROM.EEPROMAddress.ProfileData[6]) * degreesPerStep + R2 > 360)
                    {
                        Cycle1(DPIC2, (EEPROM.EEPROMAddress.ProfileData[6]) * degreesPerStep + R2 - 360);
                    }
                    else
                    {
                        Cycle2(DPIC2, (EEPROM.EEPROMAddress.ProfileData[6]) * degreesPerStep + R2);
                    }
                    asd1.RenderTransform = rt;

                    rt = null;


                    SaveButtonEN();
                }
            }
        }

        private void DPIV1Va()
        {
            if (DPIV1.Text.Length == 0) //避免沒有輸入
            {
                DPIV1.Text = "50";
            }
            if (Convert.ToInt32(DPIV1.Text) < 50)
            {
                DPIV1.Text = "50";
            }
            if (Convert.ToInt32(DPIV1.Text) > 6400)
            {
                DPIV1.Text = "6400";
            }
            DPIV1.Text = ((Convert.ToInt32(DPIV1.Text) / 50) * 50).ToString();
            double degreesPerStep = ((360 - (R2 - R1)) / 128d);

            System.Windows.Media.RotateTransform rt = new System.Windows.Media.RotateTransform((Convert.ToInt32(DPIV1.Text) / 50) * degreesPerStep + R2);
            if ((Convert.ToInt32(DPIV1.Text) / 50) * degreesPerStep + R2 > 360)
            {
                Cycle1(DPIC2, (Convert.ToInt32(DPIV1.Text) / 50) * degreesPerStep + R2 - 360);
            }
            else
            {
                Cycle2(DPIC2, (Convert.ToInt32(DPIV1.Text) / 50) * degreesPerStep + R2);
            }
        EEPROM.EEPROMAddress.ProfileData[6] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
        EEPROM.EEPROMAddress.ProfileData[7] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);

        asd1.RenderTransform = rt;

            rt = null;

            SaveButtonEN();
        }
        private void DPIV1_KeyDown(object sender, KeyEventArgs e) {
            // Only Return triggers validation. Digits and all other keys pass on to the text box.
            if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.Return)
            {
                if (e.Key == Key.Return)
                {
                    DPIV1Va();
                }
            }
            else
            {
                e.Handled = false;
            }
        }
        private void DPIV_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.Return)
            {
                if (e.Key == Key.Return)
                {
                    DPIVVa();
                }
            }
            else
            {
                e.Handled = false;
            }
        }
        private void DPIV_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // Validation on focus loss runs only while Write is enabled.
            if (Write.IsEnabled)
            {
                DPIVVa();
            }
        }
    }
}
