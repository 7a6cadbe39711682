using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO.Ports;
using System.Windows.Threading;

namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : System.Windows.Window
    {
        //Page 1 基本設定 
        private void Button_Set_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a tab whose Page1S flag is false gets the pressed image.
            if (MainPage.LabelSet.Page1S == false)
                MainPage.LabelSet.BackGround(Button_Set, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);
        }
        private void ButtonSet()
        {
            // Pagechange is true only for the duration of this method, whether or not the tab
            // actually switches.
            Pagechange = true;
             if (MainPage.LabelSet.Page1S == false)
             {
                 // This tab shows only the button assignment panel and disables the other three,
                 // so only one panel takes input at a time.
                 MainPage.LabelSet.Page_Select(true, false, false, false, false, false);

                 ButtonAss.IsEnabled = true; //巨集編輯可以顯示
                 Performace_G.IsEnabled = false;
                 Surface_G.IsEnabled = false;
                 Page4.IsEnabled = false;

                ButtonAss.Visibility = Visibility.Visible; //巨集編輯可以顯示
                Performace_G.Visibility = Visibility.Hidden;
                Surface_G.Visibility = Visibility.Hidden;
                Page4.Visibility = Visibility.Hidden;

                MainPage.LabelSet.BackGround(Button_Set, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);
                MainPage.LabelSet.BackGround(Performace, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Calibration, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Calibration_Copy, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);

                // Resets the application-wide cursor override left by hovering over a tab.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            Pagechange = false;
        }
        private void Button_Set_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The question text is cleared and hidden before switching, and ButtonSet checks
            // Page1S again itself.
            if (MainPage.LabelSet.Page1S == false)
            {
                qustion.Text = "";
                qustion.Visibility = Visibility.Hidden;
                ButtonSet();
            }
        }


        //Page 2 效能設定
        private void Performace_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Leaves the routed event unhandled so it keeps travelling along its route.
            e.Handled = false;
        }
        private void Performace_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.Page2S == false)
            {
                Mouse.OverrideCursor = Cursors.Hand;
                // Hover shows the _o image, leave restores _n, and press shows _d. While Page2S is
                // true, hover and leave leave this tab's image alone.
                MainPage.LabelSet.BackGround(Performace, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_o.png", UriKind.Absolute), Color2);
            }
        }
        private void Performace_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.Page2S == false)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                MainPage.LabelSet.BackGround(Performace, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
            }
        }
        private void Performace_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MainPage.LabelSet.Page2S == false)
                MainPage.LabelSet.BackGround(Performace, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);
        }
        private void PerformaceSet()
        {
            // Pagechange is held true while the controls below are written from the profile, so
            // anything that reads it during this reload sees true.
            Pagechange = true;
            if (MainPage.LabelSet.Page2S == false)
            {
                string accelerationDigit;
                string decelerationDigit;
                try{
                    if (Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Length < 2) //因為Format func: x2 = HEX兩位，沒數字補0，所以如果只讀到一格，加速度就是[0-15]
                    {
                        // A single hex digit means Acc is below 16, so the whole value is
                        // acceleration and deceleration is taken as zero.
                        Accelerationslider.Value = EEPROM.EEPROMAddress.Acc;
                        Decelerationslider.Value = 0;
                    }
                    else
                    {
                        // The value is read as two hex digits. The low digit (index 1) is the
                        // acceleration step and the high digit (index 0) is the deceleration step.
                        // For example, Acc = 0x3A gives "3a", so acceleration is 10 and
                        // deceleration is 3.
                        accelerationDigit = Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Substring(1, 1);
                        decelerationDigit = Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Substring(0, 1);
                        Accelerationslider.Value = (double)Convert.ToInt16(accelerationDigit, 16);
                        Decelerationslider.Value = (double)Convert.ToInt16(decelerationDigit, 16);
                    }
                }
                catch (System.SystemException)
                {
                    // Any conversion failure puts both sliders back to zero.
                    Accelerationslider.Value = 0;
                    Decelerationslider.Value = 0;
                }
                
                

                // Maps the code in ProfileData[0] to a slider position. Only codes 0, 2, 4, 8 and
                // 16 have their own positions (6, 3, 2, 1 and 5). Code 1 and every code not
                // listed, including 3, 5, 6 and 7, show as position 4.
                switch (EEPROM.EEPROMAddress.ProfileData[0])
                {
                    case 0:
                        Pollslider.Value = 6;
                        break;
                    case 1:
                        Pollslider.Value = 4;
                        break;
                    case 2:
                        Pollslider.Value = 3;
                        break;
                    case 3:
                        Pollslider.Value = 4;
                        break;
                    case 4:
                        Pollslider.Value = 2;
                        break;
                    case 5:
                        Pollslider.Value = 4;
                        break;
                    case 6:
                        Pollslider.Value = 4;
                        break;
                    case 7:
                        Pollslider.Value = 4;
                        break;
                    case 8:
                        Pollslider.Value = 1;
                        break;

                    case 16:
                        Pollslider.Value = 5;
                        break;
                    default:
                        Pollslider.Value = 4;
                        break;
                }

                //角度的轉換
                int angleStep = EEPROM.EEPROMAddress.ProfileData[1] - 128;

                // angleStep is ProfileData[1] minus 128, so stored bytes 129 to 138 select angle steps 1
                // to 10; for example, 133 gives 5. Any other byte, including 128 itself, falls
                // back to step 1.
                switch (angleStep)
                {
                    case 1:
                        Angelslider.Value = 1;
                        break;
                    case 2:
                        Angelslider.Value = 2;
                        break;
                    case 3:
                        Angelslider.Value = 3;
                        break;
                    case 4:
                        Angelslider.Value = 4;
                        break;
                    case 5:
                        Angelslider.Value = 5;
                        break;
                    case 6:
                        Angelslider.Value = 6;
                        break;
                    case 7:
                        Angelslider.Value = 7;
                        break;
                    case 8:
                        Angelslider.Value = 8;
                        break;
                    case 9:
                        Angelslider.Value = 9;
                        break;
                    case 10:
                        Angelslider.Value = 10;
                        break;
                    default:
                        Angelslider.Value = 1;
                        break;
                }
                // Both DPI fields show the stored byte times 50, so a stored 32 reads as 1600.
                DPIV.Text = (EEPROM.EEPROMAddress.ProfileData[4] * 50).ToString();

                DPIV1.Text = (EEPROM.EEPROMAddress.ProfileData[6] * 50).ToString();

                // The slider takes the raw stored step from ProfileData[4], not the multiplied
                // figure shown in DPIV.
                DPISlider.Value = EEPROM.EEPROMAddress.ProfileData[4];

                // Pagechange is cleared once every value has been loaded and before the panels are
                // swapped.
                Pagechange = false;
                ButtonAss.IsEnabled = false; //巨集編輯不可顯示
                Performace_G.IsEnabled = true;
                Surface_G.IsEnabled = false;
                Page4.IsEnabled = false;

                ButtonAss.Visibility = Visibility.Hidden; //巨集編輯不可顯示
                Performace_G.Visibility = Visibility.Visible;
                Surface_G.Visibility = Visibility.Hidden;
                Page4.Visibility = Visibility.Hidden;

                MainPage.LabelSet.Page_Select(false, true, false, false, false, false);

                MainPage.LabelSet.BackGround(Button_Set, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Performace, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);
                MainPage.LabelSet.BackGround(Calibration, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Calibration_Copy, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);

                // Mouse.OverrideCursor applies to the whole application, so the hand cursor set on
                // hover stays until it is reset here.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        private void Performace_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The question text is cleared but left visible on this tab, whereas the other tabs
            // hide it.
            if (MainPage.LabelSet.Page2S == false)
            {
                qustion.Text = "";
                qustion.Visibility = Visibility.Visible;
                PerformaceSet();
            }
        }


        //Page 3 進階設定
        private void Calibration_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void Calibration_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.Page3S == false)
            {
                Mouse.OverrideCursor = Cursors.Hand;
                MainPage.LabelSet.BackGround(Calibration, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_o.png", UriKind.Absolute), Color2);
            }
        }
        private void Calibration_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.Page3S == false)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                MainPage.LabelSet.BackGround(Calibration, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
            }
        }
        private void Calibration_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MainPage.LabelSet.Page3S == false)
                MainPage.LabelSet.BackGround(Calibration, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);
        }
        private void CalibrationSet()
        {
             Pagechange = true;
             if (MainPage.LabelSet.Page3S == false)
             {
                // Page_Select runs here before the lighting controls are loaded, while the
                // performance tab calls it after its values are loaded.
                MainPage.LabelSet.Page_Select(false, false, true, false, false, false);

                //燈號
                //下方燈號
                if (EEPROM.EEPROMAddress.ProfileData[19] == 1)  //上方+ 雙色
                {
                    // ProfileData[19] equal to 1 selects LightBR_ST. A value of 2, and every other
                    // value including zero, selects LightBR_RADIO.
                    LightBR_RADIO.IsChecked = false;
                    LightBR_ST.IsChecked = true;
                }
                else if (EEPROM.EEPROMAddress.ProfileData[19] == 2) //上方- 單色
                {
                    LightBR_ST.IsChecked = false;
                    LightBR_RADIO.IsChecked = true;
                }
                else
                {
                    LightBR_ST.IsChecked = false;
                    LightBR_RADIO.IsChecked = true;
                }


                // WheelLight reads the same byte and is unchecked only when ProfileData[19] is 0.
                if (EEPROM.EEPROMAddress.ProfileData[19] != 0)
                    WheelLight.IsChecked = true;
                else
                    WheelLight.IsChecked = false;

                //右側燈號
                if (EEPROM.EEPROMAddress.ProfileData[17] != 0)
                    DPILight.IsChecked = true;
                else
                    DPILight.IsChecked = false;

                // ProfileData[20] is banded into three BRIGHTNESSSlider steps: 1 to 85 give 1, 86
                // to 170 give 2, and 171 to 255 give 3, so 128 shows as 2. When the byte is zero,
                // the slider keeps whatever value it already held and only SignLight is unchecked.
                if (EEPROM.EEPROMAddress.ProfileData[20] != 0)
                {
                    if (EEPROM.EEPROMAddress.ProfileData[20] == 0)
                        BRIGHTNESSSlider.Value = 0;
                    else if (EEPROM.EEPROMAddress.ProfileData[20] > 0 && EEPROM.EEPROMAddress.ProfileData[20] <= 85)
                        BRIGHTNESSSlider.Value = 1;
                    else if (EEPROM.EEPROMAddress.ProfileData[20] > 85 && EEPROM.EEPROMAddress.ProfileData[20] <= 170)
                        BRIGHTNESSSlider.Value = 2;
                    else if (EEPROM.EEPROMAddress.ProfileData[20] > 170 && EEPROM.EEPROMAddress.ProfileData[20] <= 255)
                        BRIGHTNESSSlider.Value = 3;

                    SignLight.IsChecked = true;
                }
                else
                    SignLight.IsChecked = false;

                // From this point the remaining steps only swap panels and tab images.
                Pagechange = false;
                
                ButtonAss.IsEnabled = false; //巨集編輯不可顯示
                Performace_G.IsEnabled = false;
                Surface_G.IsEnabled = true;
                Page4.IsEnabled = false;

                ButtonAss.Visibility = Visibility.Hidden; //巨集編輯不可顯示
                Performace_G.Visibility = Visibility.Hidden;
                Surface_G.Visibility = Visibility.Visible;
                Page4.Visibility = Visibility.Hidden;

                MainPage.LabelSet.BackGround(Button_Set, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Performace, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Calibration, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);
                MainPage.LabelSet.BackGround(Calibration_Copy, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);

                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        private void Calibration_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (MainPage.LabelSet.Page3S == false)
            {
                qustion.Text = "";
                qustion.Visibility = Visibility.Hidden;
                CalibrationSet();
            }
        }

        //校正面設定
        private void Calibration_Copy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void Calibration_Copy_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.Page4S == false)
            {
                Mouse.OverrideCursor = Cursors.Hand;
                MainPage.LabelSet.BackGround(Calibration_Copy, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_o.png", UriKind.Absolute), Color2);
            }
        }
        private void Calibration_Copy_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.Page4S == false)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                MainPage.LabelSet.BackGround(Calibration_Copy, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
            }
        }
        private void Calibration_Copy_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MainPage.LabelSet.Page4S == false)
                MainPage.LabelSet.BackGround(Calibration_Copy, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);
        }

        private void SelectPAD()
        {

            //預設值
            if ((BSQ == byte.Parse("23") && BSM == byte.Parse("70") && BSH == byte.Parse("0")))
            {
                // Each preset surface is recognised only by an exact BSQ, BSM and BSH triple. S3
                // and S5 differ only in BSM (53 against 52). When no triple matches, nothing is
                // changed here.
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S1.IsSelected = true;
            }
            else if ((BSQ == byte.Parse("26") && BSM == byte.Parse("41") && BSH == byte.Parse("1")))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S2.IsSelected = true;
            }
            else if ((BSQ == byte.Parse("30") && BSM == byte.Parse("53") && BSH == byte.Parse("2")))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S3.IsSelected = true;
            }
            else if ((BSQ == byte.Parse("78") && BSM == byte.Parse("108") && BSH == byte.Parse("7")))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S4.IsSelected = true;
            }
            else if ((BSQ == byte.Parse("30") && BSM == byte.Parse("52") && BSH == byte.Parse("2")))
            {
                LightBR_RADIO_Copy1.IsChecked = true;
                PresetSurfaces.Visibility = Visibility.Visible;
                S5.IsSelected = true;
            }
        }

        private void Calibration_CopySet()
        {
            Pagechange = true;
            if (MainPage.LabelSet.Page4S == false)
            {
                // Any earlier surface selection is cleared first, so if SelectPAD finds no
                // matching triple, no preset is shown as selected.
                PPP.Background = null;
                SURList.SelectedIndex = -1;

                //顯示混和面數值
                if (Mode == "MousePName")
                {
                    // In "MousePName" mode, all six calibration values are reloaded from EEPROM.
                    // In any other mode, the SQ to BSH values already held by the window are used
                    // as they are.
                    SQ = EEPROM.EEPROMAddress.MouseSQ;
                    SM = EEPROM.EEPROMAddress.MouseSM;
                    SH = EEPROM.EEPROMAddress.MouseSH;
                    BSQ = EEPROM.EEPROMAddress.MouseBSQ;
                    BSM = EEPROM.EEPROMAddress.MouseBSM;
                    BSH = EEPROM.EEPROMAddress.MouseBSH;

                    LightBR_RADIO_Copy.Visibility = Visibility.Visible;
                    Other_Mouse_pad.Visibility = Visibility.Visible;
                    // An SQ of 0 or 255 is treated as no calibration, and this check also keeps
                    // the BSQ / SQ division away from a zero divisor. In that case calibration
                    // shows as off, the lift slider goes to 1, and the inner panel is hidden and
                    // disabled.
                    if (SQ != 0 && SQ != 255)
                    {
                        Liftslider.Value = (BSQ / SQ);
                        Page4_inside.IsEnabled = true;
                        CalONCheck.IsChecked = true;
                        Page4_inside.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Liftslider.Value = 1;
                        Page4_inside.IsEnabled = false;
                        CalONCheck.IsChecked = false;
                        Page4_inside.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    LightBR_RADIO_Copy.Visibility = Visibility.Hidden;
                    Other_Mouse_pad.Visibility = Visibility.Hidden;

                    if (SQ != 0 && SQ != 255)
                    {
                        Liftslider.Value = (BSQ / SQ);
                        Page4_inside.IsEnabled = true;
                        CalONCheck.IsChecked = true;
                        Page4_inside.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Liftslider.Value = 1;
                        Page4_inside.IsEnabled = false;
                        CalONCheck.IsChecked = false;
                        Page4_inside.Visibility = Visibility.Hidden;
                    }
                }

                // SelectPAD has to run after the branch above, because it compares BSQ, BSM and
                // BSH, which that branch may just have reloaded.
                SelectPAD();

                Pagechange = false;

                // Page_Select is called after SelectPAD and after Pagechange is cleared.
                MainPage.LabelSet.Page_Select(false, false, false, true, false, false);

                // The distance label text is taken from the current language strings each time the
                // tab opens.
                MouseDis_2.Text = MainPage.Language.Text068;

                ButtonAss.IsEnabled = false; //巨集編輯不可顯示
                Performace_G.IsEnabled = false;
                Surface_G.IsEnabled = false;
                Page4.IsEnabled = true;

                ButtonAss.Visibility = Visibility.Hidden; //巨集編輯不可顯示
                Performace_G.Visibility = Visibility.Hidden;
                Surface_G.Visibility = Visibility.Hidden;
                Page4.Visibility = Visibility.Visible;

                MainPage.LabelSet.BackGround(Button_Set, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Performace, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Calibration, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_n.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(Calibration_Copy, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftab_d.png", UriKind.Absolute), Color3);

                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
        private void Calibration_Copy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (MainPage.LabelSet.Page4S == false)
            {
                qustion.Text = "";
                qustion.Visibility = Visibility.Hidden;
                Calibration_CopySet();
            }
        }

        //B1-B4
        private void B1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void B1_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B1C == false)
            {
                // Hover sets the hover images on B1_M, on B1 and on its connector line B1P, and
                // colours the number. Leave clears B1P's background instead of restoring an image.
                Mouse.OverrideCursor = Cursors.Hand;
                MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", UriKind.Absolute), Color10);
                MainPage.LabelSet.BackGround(B1P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line01_d.png", UriKind.Absolute), Color2);
                B1_Num.Foreground = Color2;
            }
        }
        private void B1_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B1C == false)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                B1P.Background = null;
                B1_Num.Foreground = Color1;
            }
        }
        private void B1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike enter and leave, the press image is applied without checking B1C.
            MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", UriKind.Absolute), Color2);
        }
        private void B1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Resets the hand cursor set on hover, because MouseLeave may not follow once the
            // window from ShowWindow takes over.
            Mouse.OverrideCursor = Cursors.Arrow;

            // Marks only B1 as selected while it is being edited, and the last line clears all
            // eight flags again.
            MainPage.LabelSet.Button_Select(true, false, false, false, false, false, false, false);
            ButtonUIUpdate(1);
            
            // ButtonName is assigned before ShowWindow is called, so it already holds B1's label
            // text during that call. B1 passes ProfileData[23], while B2 and B3 pass 28 and 43.
            MainPage.Language.ButtonName = MainPage.Language.Text016;
            ShowWindow(B1.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[23]);

            // B1's images and number colour go back to their resting state whatever happened in
            // ShowWindow.
            MainPage.LabelSet.BackGround(B1_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(B1, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
            B1P.Background = null;
            B1_Num.Foreground = Color1;


            // This runs after ShowWindow returns, so it reads ProfileData as that call left it.
            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);

            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false); //將B1,B2,B3,B4 的邊設回無色
        }

        private void B2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void B2_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B2C == false)
            {
                Mouse.OverrideCursor = Cursors.Hand;
                MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", UriKind.Absolute), Color10);
                MainPage.LabelSet.BackGround(B2P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line02_d.png", UriKind.Absolute), Color2);
                B2_Num.Foreground = Color2;
            }
        }
        private void B2_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B2C == false)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                B2P.Background = null;
                B2_Num.Foreground = Color1;
            }
        }
        private void B2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", UriKind.Absolute), Color2);
        }
        private void B2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;

            // Same sequence as B1, using B2's flag, label and ProfileData[28].
            MainPage.LabelSet.Button_Select(false, true, false, false, false, false, false, false);
            ButtonUIUpdate(2);
            MainPage.Language.ButtonName = MainPage.Language.Text017;
            ShowWindow(B2.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[28]);

            MainPage.LabelSet.BackGround(B2_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(B2, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
            B2P.Background = null;
            B2_Num.Foreground = Color1;


            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);

            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false); //將B1,B2,B3,B4 的邊設回無色
        }

        private void B3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void B3_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B3C == false)
            {
                Mouse.OverrideCursor = Cursors.Hand;
                MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", UriKind.Absolute), Color10);
                MainPage.LabelSet.BackGround(B3P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line03_d.png", UriKind.Absolute), Color2);
                B3_Num.Foreground = Color2;
            }
        }
        private void B3_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B3C == false)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
                MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
                B3P.Background = null;
                B3_Num.Foreground = Color1;
            }
        }
        private void B3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", UriKind.Absolute), Color2);
        }
        private void B3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;

            // Same sequence as B1, using B3's flag, label and ProfileData[43].
            MainPage.LabelSet.Button_Select(false, false, true, false, false, false, false, false);
            ButtonUIUpdate(3);
            MainPage.Language.ButtonName = MainPage.Language.Text018;
            ShowWindow(B3.Content.ToString(), EEPROM.EEPROMAddress.ProfileData[43]);

            MainPage.LabelSet.BackGround(B3_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Sn.png", UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(B3, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bn.png", UriKind.Absolute), Color9);
            B3P.Background = null;
            B3_Num.Foreground = Color1;


            LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);

            MainPage.LabelSet.Button_Select(false, false, false, false, false, false, false, false); //將B1,B2,B3,B4 的邊設回無色
        }

        private void B4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void B4_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MainPage.LabelSet.B4C == false)
            {
                // Hover images for B4 mirror B1, with its own connector line image.
                Mouse.OverrideCursor = Cursors.Hand;
                MainPage.LabelSet.BackGround(B4_M, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_So.png", UriKind.Absolute), Color2);
                MainPage.LabelSet.BackGround(B4, new Uri("pack://application:,,,/OBSALIX;component/Resources/Ftext_Bo.png", UriKind.Absolute), Color10);
                MainPage.LabelSet.BackGround(B4P, new Uri("pack://application:,,,/OBSALIX;component/Resources/Down_line04_d.png", UriKind.Absolute), Color2);
                B4_Num.Foreground = Color2;
            }
        }
    }
}
