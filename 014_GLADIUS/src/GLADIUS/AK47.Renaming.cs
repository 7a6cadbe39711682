using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.IO;

namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : Window
    {
        /// <summary>
        /// Snaps the acceleration slider to whole steps, stores both slider values in one byte and
        /// updates the arc and thumb images for steps 0 to 10.
        /// </summary>
        private void Accelerationslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //判斷加速度滑桿是否為空白或是value為空白，最後個是優化滑桿運行速度
            if (Accelerationslider != null)
            {
                // ValueChanged is raised only when Value actually changes, so the nested call sees
                // a whole number, changes nothing and ends there.
                Accelerationslider.Value = (int)Accelerationslider.Value;

                // arc1 is null until the window has created it, and ValueChanged can already fire
                // while XAML sets the initial slider value.
                if (arc1 != null)
                {
                    // Both slider handlers rebuild the whole byte from both sliders, so both must
                    // keep the same nibble order.
                    string strBinary1 = Convert.ToString((int)Decelerationslider.Value, 2);
                    while (strBinary1.Length < 4)
                    {
                        strBinary1 = "0" + strBinary1;
                    }
                    string strBinary2 = Convert.ToString((int)Accelerationslider.Value, 2);
                    while (strBinary2.Length < 4)
                    {
                        strBinary2 = "0" + strBinary2;
                    }

                    // Deceleration fills the high four bits and acceleration the low four. For
                    // deceleration 3 and acceleration 10 the string is "0011" + "1010", giving
                    // 0x3A (58). Padding never shortens a string, so a value above 15 would give
                    // more than eight digits and Convert.ToByte would throw.
                    strBinary1 = strBinary1 + strBinary2;
                    EEPROM.EEPROMAddress.Acc = Convert.ToByte(strBinary1, 2);

                    // Steps 0 and 1 share the same arc image. Values outside 0 to 10 leave both
                    // images unchanged.
                    switch ((int)Accelerationslider.Value)
                    {
                        case 0:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-10.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0.png"));
                            break;
                        case 1:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-10.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-1.png"));
                            break;
                        case 2:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-9.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-2.png"));
                            break;
                        case 3:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-8.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-3.png"));
                            break;
                        case 4:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-7.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-4.png"));
                            break;
                        case 5:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-6.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-5.png"));
                            break;
                        case 6:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-5.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-6.png"));
                            break;
                        case 7:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-4.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-7.png"));
                            break;
                        case 8:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-3.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-8.png"));
                            break;
                        case 9:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-2.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-9.png"));
                            break;
                        case 10:
                            MainPage.LabelSet.BackGround(arc1, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc1-1.png"), Color1);
                            MainPage.LabelSet.BackGround(Accelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png"));
                            break;
                    }
                }
                // Changes made while Pagechange is true do not enable the save button.
                if (!Pagechange)
                {
                    SaveButtonEN();
                }
            }
        }

        /// <summary>
        /// Mirrors the acceleration handler for the deceleration slider and arc2.
        /// </summary>
        private void Decelerationslider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //判斷減速度滑桿是否為空白或是value為空白，最後個是優化滑桿運行速度
            if (Decelerationslider != null)
            {
                Decelerationslider.Value = (int)Decelerationslider.Value;

                //arc2不為空白則依滑桿改變狀態
                if (arc2 != null)
                {
                    string strBinary1 = Convert.ToString((int)Decelerationslider.Value, 2);
                    while (strBinary1.Length < 4)
                    {
                        strBinary1 = "0" + strBinary1;
                    }
                    string strBinary2 = Convert.ToString((int)Accelerationslider.Value, 2);
                    while (strBinary2.Length < 4)
                    {
                        strBinary2 = "0" + strBinary2;
                    }

                    strBinary1 = strBinary1 + strBinary2;
                    // Writes the same combined byte as the acceleration handler.
                    EEPROM.EEPROMAddress.Acc = Convert.ToByte(strBinary1, 2);

                    switch ((int)Decelerationslider.Value)
                    {
                        // Here too, steps 0 and 1 share the arc image.
                        case 0:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-10.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0.png"));
                            break;
                        case 1:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-10.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-1.png"));
                            break;
                        case 2:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-9.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-2.png"));
                            break;
                        case 3:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-8.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-3.png"));
                            break;
                        case 4:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-7.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-4.png"));
                            break;
                        case 5:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-6.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-5.png"));
                            break;
                        case 6:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-5.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-6.png"));
                            break;
                        case 7:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-4.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-7.png"));
                            break;
                        case 8:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-3.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-8.png"));
                            break;
                        case 9:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-2.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1-9.png"));
                            break;
                        case 10:
                            MainPage.LabelSet.BackGround(arc2, new Uri("pack://application:,,,/OBSALIX;component/Resources/arc2-1.png"), Color1);
                            MainPage.LabelSet.BackGround(Decelerationslider, new Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png"));
                            break;
                    }
                }
                if (!Pagechange)
                {
                    SaveButtonEN();
                }
            }
        }

        //改變滑鼠設定的檔名
        private void MousePName_MouseDoubleClick(object sender, MouseButtonEventArgs e)//原來的名子轉換成文字輸入
        {
            //獲得窗口上的listbox的元素傳遞的數值
            Rename = new TextBox();
            // A fresh box is built on every double click and laid over the item with its margin,
            // alignment and size. It starts empty, so the whole name has to be retyped.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (Rename.Visibility == Visibility.Visible)
                {
                    Rename.Visibility = Visibility.Hidden;
                }
                // This handler must be attached to ListBoxItem elements only. Any other sender
                // throws InvalidCastException here.
                ReListBoxItem = (ListBoxItem)sender;
                //將listbox的數值傳遞給textbox
                Rename.Margin = ReListBoxItem.Margin;
                Rename.Text = "";
                Rename.FontFamily = new FontFamily(MainPage.Language.FontName);
                Rename.FontSize = 13.5;
                Rename.Padding = new Thickness(13, 11, 0, 0);
                MainPage.LabelSet.BackGround(Rename, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bar.png"), Color1);
                Rename.HorizontalAlignment = ReListBoxItem.HorizontalAlignment;
                Rename.VerticalAlignment = ReListBoxItem.VerticalAlignment;
                Rename.Height = ReListBoxItem.Height;
                Rename.Width = ReListBoxItem.Width;
                Rename.KeyDown += Rename_KeyDown;
                Rename.TextChanged += TextRemove_TextChanged;
                Rename.LostKeyboardFocus += TLost_LostKeyboardFocus;
                Rename.BorderBrush = null;
                Rename.Visibility = Visibility.Visible;
                // Removing first keeps Add from throwing if the box is already in the panel.
                // Removing an element that is not a child does nothing.
                MouseProfile.Children.Remove(Rename);
                MouseProfile.Children.Add(Rename);
                Rename.Focus();
            }
        }
        private void Rename_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits even an empty name, sending length 0 and 47 zero bytes. Only losing
            // focus discards an empty edit.
            if (e.Key == Key.Return)
            {//如果有按下enter則記錄文字顯示
                if (ReListBoxItem != null)
                {
                    ReListBoxItem.Content = Rename.Text;
                    ReListBoxItem.ToolTip = Rename.Text;
                    #region 記錄
                    MouseProfile.Children.Remove(Rename);

                    // The name is sent as UTF-16, two bytes per character. The 23-character limit
                    // keeps this at 46 bytes or less.
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(Rename.Text);
                    byte[] bytes1 = { 0x0C, 0xDE, 0x51, 0x01, 0x00 };
                    // The fifth byte carries the name length in bytes, sent with 0x51 before the
                    // name itself.
                    bytes1[4] = (byte)bytes.Length;
                    MainPage.Functions.SetFeature(bytes1, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(50);
                    // A new zeroed buffer clears any tail left by a longer previous name.
                    EEPROM.EEPROMAddress.ProfileName = new byte[47];
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileName[i] = bytes[i];
                    }
                    // One report is sent per byte. The third byte runs from 0x52 (j = 0) to 0x80
                    // (j = 46), directly after 0x51 used for the length. All 47 bytes are always
                    // sent.
                    for (int j = 0; j < 47; j++)
                    {
                        byte[] forbytes = { 0x0C, 0xDE, 0x00, 0x01, 0x00 };
                        forbytes[2] = (byte)(0x52 + j);
                        forbytes[4] = EEPROM.EEPROMAddress.ProfileName[j];
                        MainPage.Functions.SetFeature(forbytes, MainPage.Define.MouseDevice);
                    }
                    #endregion
                    Rename.Visibility = Visibility.Hidden;
                    Rename = null;//讓edittext隱藏，listbox顯示
                    ReListBoxItem = null;
                }
            }
        }
        //左鍵點選到白色TEXTBOX則失去文字編輯狀態 開始記錄
        private void TLost_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // After Enter has committed, ReListBoxItem and Rename are null, so a later focus loss
            // does nothing here.
            if (ReListBoxItem != null && Rename != null)
            {
                // Empty text on focus loss drops the edit, and both the item and the device name
                // stay as they were.
                if (Rename.Text.Length != 0)
                {
                    ReListBoxItem.Content = Rename.Text;
                    ReListBoxItem.ToolTip = Rename.Text;
                    #region 記錄
                    // Same device write sequence as the Enter path.
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(Rename.Text);

                    byte[] bytes1 = { 0x0C, 0xDE, 0x51, 0x01, 0x00 };
                    bytes1[4] = (byte)bytes.Length;
                    MainPage.Functions.SetFeature(bytes1, MainPage.Define.MouseDevice);
                    MainPage.Functions.DelayTime(50);
                    EEPROM.EEPROMAddress.ProfileName = new byte[47];
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileName[i] = bytes[i];
                    }
                    for (int j = 0; j < 47; j++)
                    {
                        byte[] forbytes = { 0x0C, 0xDE, 0x00, 0x01, 0x00 };
                        forbytes[2] = (byte)(0x52 + j);
                        forbytes[4] = EEPROM.EEPROMAddress.ProfileName[j];
                        MainPage.Functions.SetFeature(forbytes, MainPage.Define.MouseDevice);
                    }
                    MouseProfile.Children.Remove(Rename);
                    #endregion
                    Rename.Visibility = Visibility.Hidden;
                    Rename = null;
                }
                else
                {
                    MouseProfile.Children.Remove(Rename);
                    Rename.Visibility = Visibility.Hidden;
                    Rename = null;
                }
            }
        }
        //防止檔名出現無效字元
        private void TextRemove_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // Only the first kind of forbidden character found is removed in each pass. Assigning
            // Text raises TextChanged again, so each later pass strips one more kind until none
            // remain. For example, pasting "a/b:c" gives "ab:c" on the first pass and "abc" on the
            // second.
            if (textBox.Text.Contains(@"\"))
            {
                textBox.Text = textBox.Text.Replace(@"\", "");
            }
            else if (textBox.Text.Contains(@"/"))
            {
                textBox.Text = textBox.Text.Replace(@"/", "");
            }
            else if (textBox.Text.Contains(@":"))
            {
                textBox.Text = textBox.Text.Replace(@":", "");
            }
            else if (textBox.Text.Contains(@"*"))
            {
                textBox.Text = textBox.Text.Replace(@"*", "");
            }
            else if (textBox.Text.Contains(@"?"))
            {
                textBox.Text = textBox.Text.Replace(@"?", "");
            }
            else if (textBox.Text.Contains(@""""))
            {
                textBox.Text = textBox.Text.Replace(@"""", "");
            }
            else if (textBox.Text.Contains(@"<"))
            {
                textBox.Text = textBox.Text.Replace(@"<", "");
            }
            else if (textBox.Text.Contains(@">"))
            {
                textBox.Text = textBox.Text.Replace(@">", "");
            }
            else if (textBox.Text.Contains(@"|"))
            {
                textBox.Text = textBox.Text.Replace(@"|", "");
            }
            // This keeps the first 23 characters, so a name is at most 23 characters, or 46 bytes
            // in UTF-16. That fits the 47-byte name buffer with the last byte always zero. Both
            // rename boxes share this handler, so profile file names are capped the same way.
            if (textBox.Text.Length >= 24)
            {
                textBox.Text = textBox.Text.Remove(23);
            }
        }

        private void PRename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {//如果有按下enter則記錄文字顯示
                if (RePListBoxItem != null)
                {
                    try
                    {
                        // Empty text cancels the rename: the box is removed and the original item
                        // is shown again, with no file change.
                        if (PRename.Text.Length != 0)
                        {
                            //檔名
                            File.Move(ProfileFolder + RePListBoxItem.ToolTip + ".pof",//來源
                            ProfileFolder + PRename.Text + ".pof"); //目的地

                            RePListBoxItem.Content = PRename.Text;
                            GList.Children.Remove(PRename);
                            PRename.Visibility = Visibility.Hidden;
                            RePListBoxItem.Visibility = Visibility.Visible;
                            RePListBoxItem = null;
                            PSaveTextInFile();

                            ListProfile();
                        }
                        else
                        {
                            PRename.Visibility = Visibility.Hidden;
                            GList.Children.Remove(PRename);
                            RePListBoxItem.Visibility = Visibility.Visible;
                        }
                        PRename = null;
                    }
                    catch (IOException)
                    {
                        // File.Move throws IOException when the target name already exists. The
                        // text is cleared and PRename stays set, so the box remains open for
                        // another try.
                        PRename.Text = "";
                    }
                }
            }
        }
        //更改檔名
        private void ListMDC_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            PRename = new TextBox();
            //獲得窗口上的listbox的元素傳遞的數值
            if (PRename.Visibility == Visibility.Visible)
            {
                PRename.Visibility = Visibility.Hidden;
            }
            // This handler must be attached to RadioButton items only.
            RePListBoxItem = (RadioButton)sender;
            //將listbox的數值傳遞給textbox
            PRename.Margin = RePListBoxItem.Margin;
            PRename.Text = "";
            PRename.FontFamily = new FontFamily(MainPage.Language.FontName);
            PRename.FontSize = 13.5;
            PRename.Padding = new Thickness(13, 11, 0, 0);
            MainPage.LabelSet.BackGround(PRename, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bar.png"), Color1);
            PRename.HorizontalAlignment = RePListBoxItem.HorizontalAlignment;
            PRename.VerticalAlignment = RePListBoxItem.VerticalAlignment;
            PRename.Height = RePListBoxItem.Height;
            PRename.Width = RePListBoxItem.Width;
            PRename.KeyDown += PRename_KeyDown;
            PRename.TextChanged += TextRemove_TextChanged;
            PRename.LostKeyboardFocus += TTLost_LostKeyboardFocus;
            PRename.BorderBrush = null;
            PRename.Visibility = Visibility.Visible;
            GList.Children.Add(PRename);
            // The item is hidden so the box takes its place with the same margin and size.
            RePListBoxItem.Visibility = Visibility.Hidden;
            PRename.Focus();
        }

        //Light Mode option
        private void ListRadio_Checked(object sender, RoutedEventArgs e)
        {
            // LightBR_RADIO is null while the window is still being built, and Checked can already
            // fire then.
            if (LightBR_RADIO != null)
            {
                //light mode List
                SignLight.IsChecked = false;
                DPILight.IsChecked = false;
                WheelLight.IsChecked = false;
                Mode = "";//Mode用來記錄已經有在名字當中的mode種類，避免重複使用，會Mode只會給空白
                RadioButton radio = (RadioButton)sender;
                EEPROM.EEPROMAddress.ProfileData = new byte[63];
                FileStream fs = new FileStream(ProfileFolder + radio.ToolTip + ".pof", FileMode.Open);
                using (BinaryReader binReader = new BinaryReader(fs))
                {
                    byte[] fileBytes = new byte[fs.Length];
                    // A profile file must be exactly 16546 bytes. Any other size is reported and
                    // deleted, and the list is rebuilt.
                    if (fs.Length != 16546)
                    {
                        MainPage.Language.MessageText = MainPage.Language.Text051;
                        openpop();
                        // The stream is closed before deleting, since an open handle on the file
                        // blocks File.Delete.
                        fs.Close();
                        File.Delete(ProfileFolder + radio.ToolTip + ".pof");

                        ListProfile();
                        return;
                    }
                    for (int i = 0; i < fs.Length; i++)//將檔案轉為byte放在陣列裡面
                    {
                        fileBytes[i] = binReader.ReadByte();
                    }
                    binReader.Close();
                    for (int j = 0; j < 63; j++)
                    {
                        // File layout used below (as Save writes it): bytes 0 to 2 hold BSQ, BSM
                        // and BSH; 48 to 110 hold the 63-byte ProfileData; eight 472-byte macros
                        // start at 158; 16542 holds the packed acceleration byte; 16543 to 16545
                        // hold SQ, SM and SH, ending at the last byte of the file.
                        EEPROM.EEPROMAddress.ProfileData[j] = fileBytes[j + 48];
                    }
                    EEPROM.EEPROMAddress.Acc = fileBytes[16542];
                    POFtoMAC(fileBytes);

                    SQ = fileBytes[16543];
                    BSQ = fileBytes[0];
                    SM = fileBytes[16544];
                    BSM = fileBytes[1];
                    SH = fileBytes[16545];
                    BSH = fileBytes[2];

                    //M1~M8
                    for (int i = 0; i < 472; i++)
                    {
                        // Macros sit back to back from offset 158. Macro8, for example, starts at
                        // 158 + 3304 = 3462 and ends at 3933. Each slot is 472 bytes, the same
                        // size a .mac file must have.
                        EEPROM.EEPROMAddress.Macro1[i] = fileBytes[i + 158];
                    }
                    for (int i = 0; i < 472; i++)
                    {
                        EEPROM.EEPROMAddress.Macro2[i] = fileBytes[i + 158 + 472];
                    }
                    for (int i = 0; i < 472; i++)
                    {
                        EEPROM.EEPROMAddress.Macro3[i] = fileBytes[i + 158 + 944];
                    }
                    for (int i = 0; i < 472; i++)
                    {
                        EEPROM.EEPROMAddress.Macro4[i] = fileBytes[i + 158 + 1416];
                    }
                    for (int i = 0; i < 472; i++)
                    {
                        EEPROM.EEPROMAddress.Macro5[i] = fileBytes[i + 158 + 1888];
                    }
                    for (int i = 0; i < 472; i++)
                    {
                        EEPROM.EEPROMAddress.Macro6[i] = fileBytes[i + 158 + 2360];
                    }
                    for (int i = 0; i < 472; i++)
                    {
                        EEPROM.EEPROMAddress.Macro7[i] = fileBytes[i + 158 + 2832];
                    }
                    for (int i = 0; i < 472; i++)
                    {
                        EEPROM.EEPROMAddress.Macro8[i] = fileBytes[i + 158 + 3304];
                    }

                    // An SQ of zero would divide by zero, so the slider falls back to 1.
                    if (SQ != 0)
                    {
                        Liftslider.Value = BSQ / SQ;
                    }
                    else
                        Liftslider.Value = 1;

                    //Load UI Keysetting.
                    if (MainPage.LabelSet.Page1S)
                    {
                        MainPage.LabelSet.Page1S = false;
                        ButtonSet();
                    }
                    else if (MainPage.LabelSet.Page2S)
                    {
                        MainPage.LabelSet.Page2S = false;
                        PerformaceSet();
                    }
                    else if (MainPage.LabelSet.Page3S)
                    {
                        MainPage.LabelSet.Page3S = false;
                        CalibrationSet();
                    }
                    else if (MainPage.LabelSet.Page4S)
                    {
                        MainPage.LabelSet.Page4S = false;
                        Calibration_CopySet();
                    }
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                MousePName.IsSelected = false;
                // Loading a profile leaves the save button disabled, while slider changes enable
                // it.
                SaveButtonDIS();
                MainPage.LabelSet.BackGround(radio, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bar.png"));
            }
        }

        //將檔名套到宏檔上
        private void Msavename(RadioButton Z)
        {
            // Any SystemException, including I/O failures, is swallowed and nothing is reported to
            // the user.
            try
            {
                byte[] SourceFile;

                //從路徑檔案中讀出Byte陣列SourceFile
                FileStream fs = new FileStream(MacroFolder + Z.Content.ToString() + ".mac", FileMode.Open);
                using (BinaryReader binReader = new BinaryReader(fs))
                {
                    SourceFile = new byte[fs.Length];
                    // A macro file must be exactly 472 bytes, one macro slot of a profile file.
                    // Other sizes are reported and the file is deleted.
                    if (fs.Length != 472)
                    {
                        MainPage.Language.MessageText = MainPage.Language.Text051;
                        openpop();
                        fs.Close();
                        File.Delete(MacroFolder + Z.ToolTip + ".mac");
                        ListMacro();
                        return;
                    }
                    for (int i = 0; i < fs.Length; i++)//將檔案轉為byte放在陣列裡面
                    {
                        SourceFile[i] = binReader.ReadByte();
                    }
                    binReader.Close();

                    //更新文字數長度
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(Z.Content.ToString());

                    // Byte 5 holds the name length in bytes.
                    SourceFile[5] = (byte)Math.Min(bytes.Length, 34);

                    //更新文字
                    byte[] forbytes = new byte[34];
                    for (int i = 0; i < Math.Min(bytes.Length, forbytes.Length); i++)
                    {
                        forbytes[i] = bytes[i];
                    }
                    for (int i = 6; i < (forbytes.Length + 6); i++)
                    {
                        SourceFile[i] = forbytes[i - 6];
                    }
                    // binReader.Close has already closed the first stream, so the same path can be
                    // reopened. FileMode.Create truncates the file and all 472 bytes are written
                    // back.
                    fs = new FileStream(MacroFolder + Z.Content.ToString() + ".mac", FileMode.Create);
                    using (BinaryWriter binWriter = new BinaryWriter(fs))
                    {
                        for (int i = 0; i < SourceFile.Length; i++)
                        {
                            binWriter.BaseStream.WriteByte(SourceFile[i]);
                        }
                        binWriter.Close();
                    }
                    fs.Dispose();
                }
            }
            catch (System.SystemException)
            {  }
        }

        //List Mode Change Color
        private void LightBR_RADIO_Unchecked(object sender, RoutedEventArgs e)
        {
            if (LightBR_RADIO != null)
            {
                RadioButton radio = (RadioButton)sender;
                // The image follows the current state, so this handler serves a change either way.
                if (radio.IsChecked.Value)
                {
                    MainPage.LabelSet.BackGround(radio, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bar.png"));
                }
                else
                {
                    MainPage.LabelSet.BackGround(radio, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bg.png"));
                }
            }
        }
        private void LightBR_RADIO_MouseEnter(object sender, MouseEventArgs e)
        {
            // The cursor override is application-wide, and MouseLeave resets it to Arrow.
            Mouse.OverrideCursor = Cursors.Hand;
            if (LightBR_RADIO != null)
            {
                RadioButton radio = (RadioButton)sender;
                // The checked item keeps its list_bar image on hover.
                if (!(bool)radio.IsChecked)
                {
                    MainPage.LabelSet.BackGround(radio, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_dn.png"));
                }
            }
        }
        private void LightBR_RADIO_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            if (LightBR_RADIO != null)
            {
                RadioButton radio = (RadioButton)sender;
                if (!(bool)radio.IsChecked)
                {
                    MainPage.LabelSet.BackGround(radio, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bg.png"));
                }
            }
        }
    }
}
