using System;
using System.Text;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;


namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動邏輯
    /// </summary>
    public partial class AK47 : Window
    {
        #region 【 分頁物件 】
        void changeUIMode()
        {
            Macro.Visibility = Visibility.Hidden;
            ButtonAss.Visibility = Visibility.Hidden;
            Performace_G.Visibility = Visibility.Hidden;
            Surface_G.Visibility = Visibility.Hidden;
            Page4.Visibility = Visibility.Hidden;
            MainButton.Visibility = Visibility.Hidden;
            Save.Visibility = Visibility.Hidden;
            MSave.Visibility = Visibility.Hidden;
            qustion.Visibility = Visibility.Hidden;
            Default.Visibility = Visibility.Hidden;
            MClear.Visibility = Visibility.Hidden;
            Reduction.Visibility = Visibility.Hidden;

            // Working buffers are recreated and refilled from the device copies on every page
            // switch, so unsaved edits on the previous page are discarded. The Mouse- arrays must
            // be at least as long as these.
            EEPROM.EEPROMAddress.ProfileData = new byte[63];
            EEPROM.EEPROMAddress.ProfileName = new byte[47];

            //MACRO資料
            for (int i = 0; EEPROM.EEPROMAddress.Macro1.Length > i; i++)
            {
                EEPROM.EEPROMAddress.Macro1[i] = EEPROM.EEPROMAddress.MouseMacro1[i];
                EEPROM.EEPROMAddress.Macro2[i] = EEPROM.EEPROMAddress.MouseMacro2[i];
                EEPROM.EEPROMAddress.Macro3[i] = EEPROM.EEPROMAddress.MouseMacro3[i];
                EEPROM.EEPROMAddress.Macro4[i] = EEPROM.EEPROMAddress.MouseMacro4[i];
                EEPROM.EEPROMAddress.Macro5[i] = EEPROM.EEPROMAddress.MouseMacro5[i];
                EEPROM.EEPROMAddress.Macro6[i] = EEPROM.EEPROMAddress.MouseMacro6[i];
                EEPROM.EEPROMAddress.Macro7[i] = EEPROM.EEPROMAddress.MouseMacro7[i];
                EEPROM.EEPROMAddress.Macro8[i] = EEPROM.EEPROMAddress.MouseMacro8[i];
            }

            for (int i = 0; i < EEPROM.EEPROMAddress.ProfileData.Length; i++)
                EEPROM.EEPROMAddress.ProfileData[i] = EEPROM.EEPROMAddress.MouseProfileData[i];

            for (int i = 0; EEPROM.EEPROMAddress.ProfileName.Length > i; i++)
                EEPROM.EEPROMAddress.ProfileName[i] = EEPROM.EEPROMAddress.MouseProfileName[i];

            MousePName.Content = string.Empty;
            MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x51, 0x01 }, MainPage.Define.MouseDevice);
            byte[] buffer = MainPage.Functions.GetFeature(0x0C, MainPage.Define.MouseDevice, 9);
            // A reported length of 0 or 255 is treated as no stored name, and the label stays
            // empty.
            if (buffer[4] != 0 && buffer[4] != 255)
                try
                {
                    // Byte 4 of the reply is used as the name length in bytes. Each UTF-16
                    // character takes two bytes, so halving it gives the character count: 10 keeps
                    // 5 characters. A count past the decoded text throws, and the catch leaves the
                    // label empty.
                    MousePName.Content = Encoding.Unicode.GetString(EEPROM.EEPROMAddress.ProfileName).Remove(buffer[4] / 2);
                    MousePName.ToolTip = MousePName.Content;
                }
                catch (SystemException)
                {
                    MousePName.Content = "";
                }
            //Acc
            EEPROM.EEPROMAddress.Acc = EEPROM.EEPROMAddress.MouseAcc;
            //Surface
            SQ = EEPROM.EEPROMAddress.MouseSQ;
            SM = EEPROM.EEPROMAddress.MouseSM;
            SH = EEPROM.EEPROMAddress.MouseSH;
            //Button Setup
            BSQ = EEPROM.EEPROMAddress.MouseBSQ;
            BSM = EEPROM.EEPROMAddress.MouseBSM;
            BSH = EEPROM.EEPROMAddress.MouseBSH;

            // Only one page branch runs. Pages 2–4 clear their flag after building, while Page1S
            // is left set.
            if (MainPage.LabelSet.Page1S)
            {//【 Page1 切換 】
                MouseProfile.Visibility = Visibility.Visible;
                ButtonAss.Visibility = Visibility.Visible;
                MainButton.Visibility = Visibility.Visible;
                LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, true, "");
            }
            else if (MainPage.LabelSet.Page2S)
            {//【 Page2 切換 】
                MainPage.LabelSet.Page2S = false;
                PerformaceSet();
                MouseProfile.Visibility = Visibility.Visible;
                Performace.Visibility = Visibility.Visible;
                MainButton.Visibility = Visibility.Visible;
                qustion.Visibility = Visibility.Visible;
            }
            else if (MainPage.LabelSet.Page3S)
            {//【 Page3 切換 】
                MainPage.LabelSet.Page3S = false;
                CalibrationSet();
                MouseProfile.Visibility = Visibility.Visible;
                MainButton.Visibility = Visibility.Visible;
            }
            else if (MainPage.LabelSet.Page4S)
            {//【 Page4 切換 】
                MainPage.LabelSet.Page4S = false;
                Calibration_CopySet();
                Page4.Visibility = Visibility.Visible;
                MouseProfile.Visibility = Visibility.Visible;
                MainButton.Visibility = Visibility.Visible;
            }
            // Save and Default are shown for every page, including when no page flag is set.
            Save.Visibility = Visibility.Visible;
            Default.Visibility = Visibility.Visible;
        }
        #endregion
        #region 【 存檔到滑鼠上 】
        void savetomouse(string Name)
        {
            // The wait cursor is restored at the end of the method.
            Mouse.OverrideCursor = Cursors.Wait;
            // An empty name skips the file load, but the current page is still rebuilt and
            // savemousedata still runs.
            if (Name != string.Empty)//為空就不存
            {
                // An exception at any step is swallowed. Whatever was already sent or copied
                // before it stays in place, and the page refresh and savemousedata below still
                // run.
                try
                {
                    #region 讀檔
                    byte[] buffer1;
                    FileStream fs1 = new FileStream(ProfileFolder + Name + ".pof", FileMode.Open);
                    using (BinaryReader br1 = new BinaryReader(fs1))
                    {
                        buffer1 = new byte[fs1.Length];
                        // A profile file must be exactly 16546 bytes, so every fixed offset read
                        // below (up to 16545) lies inside the buffer. Any other size shows the
                        // error text and stops without touching the device.
                        if (fs1.Length != 16546)
                        {  //檔案大小不對
                            MainPage.Language.MessageText = MainPage.Language.Text051;
                            openpop();
                            return;
                        }
                        else
                        {
                            for (int f1 = 0; f1 < fs1.Length; f1++)
                                buffer1[f1] = br1.ReadByte();

                            br1.Close();

                            // Profile data sits at file offsets 48..110. It goes into both the
                            // working copy and the device copy, so changeUIMode later reloads the
                            // same values.
                            for (int v1 = 0; v1 < 63; v1++)
                            {
                                //讀出data資料
                                EEPROM.EEPROMAddress.ProfileData[v1] = buffer1[v1 + 48];
                                EEPROM.EEPROMAddress.MouseProfileData[v1] = buffer1[v1 + 48];
                            }
                        }
                    }

                    // Acc is only stored here. Unlike the surface values, it is not sent with its
                    // own SetFeature in this method.
                    EEPROM.EEPROMAddress.Acc = buffer1[16542];

                    for (int f1 = 0; 47 > f1; f1++)
                    {//讀出ProfileName資料
                        byte[] buffer1_1 = new byte[] { 0x0C, 0xDE, 0x00, 0x01, 0x00 };
                        // Address runs 81..127 as f1 runs 0..46. File byte 111 goes only to
                        // address 81. File bytes 112..157 are also copied into ProfileName[0..45],
                        // so ProfileName[46] is not rewritten here.
                        buffer1_1[2] = (byte)(81 + f1); buffer1_1[4] = buffer1[f1 + 111];
                        MainPage.Functions.SetFeature(buffer1_1, MainPage.Define.MouseDevice);
                        if (f1 >= 1)
                        {
                            EEPROM.EEPROMAddress.ProfileName[f1 - 1] = buffer1[f1 + 111];
                            EEPROM.EEPROMAddress.MouseProfileName[f1 - 1] = buffer1[f1 + 111];
                        }
                    }

                    // Address 0x0E only gets 0x80 or 0x00, depending on whether the first GPower
                    // byte is zero. The full byte is sent separately to 0x90 below.
                    if (buffer1[16543] != 0)
                        MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x0E, 0x00, 0x80 }, MainPage.Define.MouseDevice);
                    else
                        MainPage.Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x0E, 0x00, 0x00 }, MainPage.Define.MouseDevice);

                    //Surface
                    byte[] surfaceQ = new byte[] { 0x0C, 0xDE, 0x13, 0x00, 0x00 };
                    // Surface bytes 0, 1 and 2 go to addresses 0x13, 0x14 and 0x15. Each also
                    // updates the live, backup (B-) and device (Mouse-) copies, which must stay
                    // equal.
                    surfaceQ[4] = buffer1[0];
                    MainPage.Functions.SetFeature(surfaceQ, MainPage.Define.MouseDevice);
                    SQ = buffer1[0];
                    BSQ = buffer1[0];
                    EEPROM.EEPROMAddress.MouseSQ = buffer1[0];
                    EEPROM.EEPROMAddress.MouseBSQ = buffer1[0];
                    byte[] surfaceM = new byte[] { 0x0C, 0xDE, 0x14, 0x00, 0x00 };
                    surfaceM[4] = buffer1[1];
                    MainPage.Functions.SetFeature(surfaceM, MainPage.Define.MouseDevice);
                    SM = buffer1[1];
                    BSM = buffer1[1];
                    EEPROM.EEPROMAddress.MouseSM = buffer1[1];
                    EEPROM.EEPROMAddress.MouseBSM = buffer1[1];
                    byte[] surfaceH = new byte[] { 0x0C, 0xDE, 0x15, 0x00, 0x00 };
                    surfaceH[4] = buffer1[2];
                    MainPage.Functions.SetFeature(surfaceH, MainPage.Define.MouseDevice);
                    SH = buffer1[2];
                    BSH = buffer1[2];
                    EEPROM.EEPROMAddress.MouseSH = buffer1[2];
                    EEPROM.EEPROMAddress.MouseBSH = buffer1[2];

                    //GPower
                    byte[] power1 = new byte[] { 0x0C, 0xDE, 0x90, 0x00, 0x00 };
                    power1[4] = buffer1[16543];
                    MainPage.Functions.SetFeature(power1, MainPage.Define.MouseDevice);
                    byte[] power2 = new byte[] { 0x0C, 0xDE, 0x91, 0x00, 0x00 };
                    power2[4] = buffer1[16544];
                    MainPage.Functions.SetFeature(power2, MainPage.Define.MouseDevice);
                    byte[] power3 = new byte[] { 0x0C, 0xDE, 0x92, 0x00, 0x00 };
                    power3[4] = buffer1[16545];
                    MainPage.Functions.SetFeature(power3, MainPage.Define.MouseDevice);
                    POFtoMAC(buffer1);
                    MousePName.Content = Name; MousePName.ToolTip = Name;
                }
                catch (SystemException)
                {
                }
            }
            #endregion
            if (MainPage.LabelSet.Page1S)
            {//【 Page1 切換 】
                LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
            }
            else if (MainPage.LabelSet.Page2S)
            {//【 Page2 切換 】
                MainPage.LabelSet.Page2S = false;
                PerformaceSet();
            }
            else if (MainPage.LabelSet.Page3S)
            {//【 Page3 切換 】
                MainPage.LabelSet.Page3S = false;
                CalibrationSet();
            }
            else if (MainPage.LabelSet.Page4S)
            {//【 Page4 切換 】
                MainPage.LabelSet.Page4S = false;
                Calibration_CopySet();
            }
            savemousedata();
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion
        private void MousePName_Drop(object sender, System.Windows.DragEventArgs e)
        {
            Drag = true;
            // The profile file name comes from the dragged RadioButton's tooltip, not its content.
            RadioButton POFName = (e.Data.GetData(typeof(RadioButton))) as RadioButton;
            savetomouse(POFName.ToolTip.ToString());
        }
        private void MousePName_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region【 Mtab剩下顯示狀態 】
            for (int f1 = 0; ProfileList.Children.Count > f1; f1++) ProfileList.Children[f1].AllowDrop = true;
            SC.AllowDrop = true;
            MousePName.AllowDrop = false;
            var item = e.Source as ListBoxItem;
            var data = new DataObject(typeof(ListBoxItem), item);
            // DoDragDrop blocks until the drag ends. Drop targets are enabled on the profile list
            // and SC first, and this label refuses drops onto itself.
            DragDrop.DoDragDrop(item, data, DragDropEffects.Copy);
            // If no drag happened, the press is a click: select this entry and switch to its page.
            // If a drag did happen, the flag is reset for next time.
            if (MDrag == false)//沒重新拖動
            {
                MousePName.IsSelected = true;
                // The page is rebuilt only when the mode actually changes. Otherwise, repeated
                // clicks would discard edits through changeUIMode.
                if (Mode != "MousePName")
                {
                    RadioButton RB = new RadioButton();
                    for (int i = 0; GList.Children.Count > i; i++)
                    {
                        RB = null;
                        try
                        {
                            // Children of GList that are not RadioButtons throw on the cast and
                            // are skipped.
                            RB = (RadioButton)GList.Children[i];
                            if (RB.IsChecked.Value)
                                RB.IsChecked = false;
                        }
                        catch (InvalidCastException)
                        {

                        }
                    }
                    Mode = "MousePName";
                    changeUIMode();
                }
            }
            else
                MDrag = false;
            #endregion
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(MousePName, new Uri("pack://application:,,,/OBSALIX;component/Resources/list_bar.png", UriKind.Absolute));
        }
        private void L4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Label label = (Label)sender; //qustion變南色                               
            // L9 and L10 use a separate icon set and also force the help panel visible.
            if (label.Name == "L9" || label.Name == "L10")
            {
                qustion.Visibility = Visibility.Visible;
                MainPage.LabelSet.BackGround(label, new Uri("pack://application:,,,/OBSALIX;component/Resources/Q_1_d.png", UriKind.Absolute), Color1);
            }
            else
                MainPage.LabelSet.BackGround(label, new Uri("pack://application:,,,/OBSALIX;component/Resources/Q_d.png", UriKind.Absolute), Color1);
            MainPage.LabelSet.BackGround(qustion, new Uri("pack://application:,,,/OBSALIX;component/Resources/qustion2.png", UriKind.Absolute));
            if (label.Name == "L1")//qustion更換
                qustion.Text = MainPage.Language.SurfaceText;
            else if (label.Name == "L2")
                qustion.Text = MainPage.Language.EffectText;
            else if (label.Name == "L3")
                qustion.Text = MainPage.Language.SwitchText;
            else if (label.Name == "L4")
                qustion.Text = MainPage.Language.qustionText;
            else if (label.Name == "L5")
                qustion.Text = MainPage.Language.qustionText;
            else if (label.Name == "L6")
                qustion.Text = MainPage.Language.AngelText;
            else if (label.Name == "L7")
                qustion.Text = MainPage.Language.PollingText;
            else if (label.Name == "L8")
                qustion.Text = MainPage.Language.ACCELERATIONText;
            else if (label.Name == "L9")
                qustion.Text = MainPage.Language.Text097;
            else if (label.Name == "L10")
                qustion.Text = MainPage.Language.Text098;
        }
        private void L4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Label label = (Label)sender; //qustion變灰色
            // Restores the icon set chosen on press. The help text set there is left as is.
            if (label.Name == "L9" || label.Name == "L10")
            {
                qustion.Visibility = Visibility.Visible;
                MainPage.LabelSet.BackGround(label, new Uri("pack://application:,,,/OBSALIX;component/Resources/Q_1_o.png", UriKind.Absolute), Color1);
            }
            else
                MainPage.LabelSet.BackGround(label, new Uri("pack://application:,,,/OBSALIX;component/Resources/Q_o.png", UriKind.Absolute), Color1);
        }
        #region 【 編輯巨集 】
        private void Macro_B_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }
        private void Macro_B_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Macro_B, new Uri("pack://application:,,,/OBSALIX;component/Resources/macro_b_o.png", UriKind.Absolute), Color10);
        }
        private void Macro_B_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
            MainPage.LabelSet.BackGround(Macro_B, new Uri("pack://application:,,,/OBSALIX;component/Resources/macro_b_n.png", UriKind.Absolute), Color9);
        }
        private void Macro_B_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Macro_B, new Uri("pack://application:,,,/OBSALIX;component/Resources/macro_b_d.png", UriKind.Absolute), Color11);
        }
        private void Macro_B_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Macro_B, new Uri("pack://application:,,,/OBSALIX;component/Resources/macro_b_un.png", UriKind.Absolute), Color12);
            // A new dialog is built each time. ShowDialog blocks until it closes, and Owner keeps
            // it above this window.
            MacroPage = null;
            MacroPage = new Macro();
            MacroPage.Owner = this;
            MacroPage.ShowDialog();
        }
        #endregion
        #region 【 鼠標表面2 】
        private void LightBR_RADIO_Copy1_Checked(object sender, RoutedEventArgs e)
        {
            PresetSurfaces.Visibility = Visibility.Visible;
        }
        private void Selectsurface_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)//鼠標表面2
        {
            ListBoxItem ListBox = (ListBoxItem)sender;
            // Presets are matched by displayed text, so list items must show exactly the current
            // language strings. Each preset sets the live, backup and device copies to the same
            // three values.
            if (ListBox.Content.ToString() == MainPage.Language.Text042)//布料
            { SQ = 23; SM = 70; SH = 0; BSQ = 23; BSM = 70; BSH = 0; EEPROM.EEPROMAddress.MouseSQ = 23; EEPROM.EEPROMAddress.MouseSM = 70; EEPROM.EEPROMAddress.MouseSH = 0; EEPROM.EEPROMAddress.MouseBSQ = 23; EEPROM.EEPROMAddress.MouseBSM = 70; EEPROM.EEPROMAddress.MouseBSH = 0; }
            else if (ListBox.Content.ToString() == MainPage.Language.Text043)//玻璃
            { SQ = 26; SM = 41; SH = 1; BSQ = 26; BSM = 41; BSH = 1; EEPROM.EEPROMAddress.MouseSQ = 26; EEPROM.EEPROMAddress.MouseSM = 41; EEPROM.EEPROMAddress.MouseSH = 1; EEPROM.EEPROMAddress.MouseBSQ = 26; EEPROM.EEPROMAddress.MouseBSM = 41; EEPROM.EEPROMAddress.MouseBSH = 1; }
            else if (ListBox.Content.ToString() == MainPage.Language.Text044)//塑膠
            { SQ = 30; SM = 53; SH = 2; BSQ = 30; BSM = 53; BSH = 2; EEPROM.EEPROMAddress.MouseSQ = 30; EEPROM.EEPROMAddress.MouseSM = 53; EEPROM.EEPROMAddress.MouseSH = 2; EEPROM.EEPROMAddress.MouseBSQ = 30; EEPROM.EEPROMAddress.MouseBSM = 53; EEPROM.EEPROMAddress.MouseBSH = 2; }
            else if (ListBox.Content.ToString() == MainPage.Language.Text045)//金屬
            { SQ = 78; SM = 108; SH = 7; BSQ = 78; BSM = 108; BSH = 7; EEPROM.EEPROMAddress.MouseSQ = 78; EEPROM.EEPROMAddress.MouseSM = 108; EEPROM.EEPROMAddress.MouseSH = 7; EEPROM.EEPROMAddress.MouseBSQ = 78; EEPROM.EEPROMAddress.MouseBSM = 108; EEPROM.EEPROMAddress.MouseBSH = 7; }
            else if (ListBox.Content.ToString() == MainPage.Language.Text046)//木頭
            { SQ = 30; SM = 52; SH = 2; BSQ = 30; BSM = 52; BSH = 2; EEPROM.EEPROMAddress.MouseSQ = 30; EEPROM.EEPROMAddress.MouseSM = 52; EEPROM.EEPROMAddress.MouseSH = 2; EEPROM.EEPROMAddress.MouseBSQ = 30; EEPROM.EEPROMAddress.MouseBSM = 52; EEPROM.EEPROMAddress.MouseBSH = 2; }
            else if (ListBox.Content.ToString() == "Test")//Test
            { SQ = 0x2C; SM = 0x40; SH = 0; BSQ = 0x2C; BSM = 0x40; BSH = 0; EEPROM.EEPROMAddress.MouseSQ = 0x2C; EEPROM.EEPROMAddress.MouseSM = 0x40; EEPROM.EEPROMAddress.MouseSH = 0; EEPROM.EEPROMAddress.MouseBSQ = 0x2C; EEPROM.EEPROMAddress.MouseBSM = 0x40; EEPROM.EEPROMAddress.MouseBSH = 0; }
            // Choosing a preset resets the lift slider to 1 and enables Save.
            Liftslider.Value = 1;
            SaveButtonEN();
        }
        #endregion
        #region【 閃光顯示器 】
        private void WL_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // IsChecked is nullable. An indeterminate state is not "false", so it becomes
            // unchecked.
            if (WheelLight.IsChecked == false) { WheelLight.IsChecked = true; } else { WheelLight.IsChecked = false; }
        }
        private void DL_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (DPILight.IsChecked == false) { DPILight.IsChecked = true; } else { DPILight.IsChecked = false; }
        }
        private void RL_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (SignLight.IsChecked == false) { SignLight.IsChecked = true; } else { SignLight.IsChecked = false; }
        }
        #endregion
        #region 【 Arrow_B顯示器 】
        private void Arrow_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender.GetType().Name == "Label")
            {
                Label L2 = (Label)sender;
                // Hover pairs are WL with WL1 and DL with DL1, but RL1 highlights RL.
                if (L2.Name == WL.Name) { MainPage.LabelSet.BackGround(WL1, new Uri("pack://application:,,,/OBSALIX;component/Resources/on_o.png", UriKind.Absolute)); }
                else if (L2.Name == DL.Name) { MainPage.LabelSet.BackGround(DL1, new Uri("pack://application:,,,/OBSALIX;component/Resources/on_o.png", UriKind.Absolute)); }
                else if (L2.Name == RL1.Name) { MainPage.LabelSet.BackGround(RL, new Uri("pack://application:,,,/OBSALIX;component/Resources/on_o.png", UriKind.Absolute)); }
            }
            Mouse.OverrideCursor = Cursors.Hand;
        }
        private void Arrow_B_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender.GetType().Name == "Label") //Label， Lable無BackGround
            {
                Label L2 = (Label)sender;
                // Pairs must match Arrow_MouseEnter so each highlight is cleared on leave.
                if (L2.Name == WL.Name) { WL1.Background = null; }
                else if (L2.Name == DL.Name) { DL1.Background = null; }
                else if (L2.Name == RL1.Name) { RL.Background = null; }
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion
        #region 【 鼠標表面 】
        private void ListBoxItem_Selected(object sender, RoutedEventArgs e)
        {
            ListBoxItem ListBox = (ListBoxItem)sender;
            // Only chooses the preview image. The tracking values are set in
            // Selectsurface_PreviewMouseLeftButtonUp.
            if (ListBox.Content.ToString() == MainPage.Language.Text042)//布料
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/OBSALIX;component/Resources/cloth.png", UriKind.Absolute));
            else if (ListBox.Content.ToString() == MainPage.Language.Text043)//玻璃
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/OBSALIX;component/Resources/plastic.png", UriKind.Absolute));
            else if (ListBox.Content.ToString() == MainPage.Language.Text044)//塑膠
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/OBSALIX;component/Resources/glass.png", UriKind.Absolute));
            else if (ListBox.Content.ToString() == MainPage.Language.Text045)//金屬
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/OBSALIX;component/Resources/iron.png", UriKind.Absolute));
            else if (ListBox.Content.ToString() == MainPage.Language.Text046)//木頭
                MainPage.LabelSet.BackGround(PPP, new Uri("pack://application:,,,/OBSALIX;component/Resources/wood.png", UriKind.Absolute));
            else if (ListBox.Content.ToString() == "Test")//Test
                PPP.Background = null;
        }
        #endregion
        #region 【 效能頁面 】
        private void DPIV_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DPI1mouseisdown = false;
        }
        void DPIVVa()
        {
            if (DPIV.Text.Length == 0)
            { DPIV.Text = "50"; }
            if (Convert.ToInt32(DPIV.Text) < 50)
            { DPIV.Text = "50"; }
            if (Convert.ToInt32(DPIV.Text) > 6400)
            { DPIV.Text = "6400"; }
            // Integer division rounds down to a multiple of 50 after clamping to 50..6400. For
            // example, 1234 becomes 1200 and is stored as step 24. 6400 gives 128, which still
            // fits in a byte.
            DPIV.Text = (((Convert.ToInt32(DPIV.Text) / 50) * 50).ToString());
            // Setting the slider raises DPISlider_ValueChanged, which writes the same step to
            // bytes 4 and 5 and rewrites DPIV.Text.
            DPISlider.Value = Convert.ToInt32(DPIV.Text) / 50;
            EEPROM.EEPROMAddress.ProfileData[4] = (byte)(Convert.ToInt32(DPIV.Text) / 50);
            EEPROM.EEPROMAddress.ProfileData[5] = (byte)(Convert.ToInt32(DPIV.Text) / 50);
            SaveButtonEN();
        }
        private void DPIV_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DPIV.Text.Length > 0)
            {
                // Non-numeric text is replaced with "50", so the Convert calls in DPIVVa only see
                // digits.
                try { Convert.ToInt32(DPIV.Text); }
                catch (SystemException) { DPIV.Text = "50"; }
                // Text longer than four characters keeps only its first three: "12345" becomes
                // "123". Assigning Text here re-enters this handler, and it stops once the text is
                // numeric and short.
                if (DPIV.Text.Length > 4)
                    DPIV.Text = DPIV.Text.Remove(3);
            }
        }
        private void DPIV1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DPIV1.Text.Length > 0)
            {
                try { Convert.ToInt32(DPIV1.Text); }
                catch (SystemException) { DPIV1.Text = "50"; }
                if (DPIV1.Text.Length > 4)
                    DPIV1.Text = DPIV1.Text.Remove(3);
            }
        }
        void DPIV1Va()
        {
            if (DPIV1.Text.Length == 0)
            { DPIV1.Text = "50"; }
            if (Convert.ToInt32(DPIV1.Text) < 50)
            { DPIV1.Text = "50"; }
            if (Convert.ToInt32(DPIV1.Text) > 5000)
            { DPIV1.Text = "5000"; }
            // Same rounding with a 5000 ceiling, so the stored step is at most 100. There is no
            // slider for this value, only bytes 6 and 7.
            DPIV1.Text = (((Convert.ToInt32(DPIV1.Text) / 50) * 50).ToString());
            EEPROM.EEPROMAddress.ProfileData[6] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
            EEPROM.EEPROMAddress.ProfileData[7] = (byte)(Convert.ToInt32(DPIV1.Text) / 50);
            SaveButtonEN();
        }

        private void DPIV1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 ||
                e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7
                || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.Return)
            {
                // Return commits the typed value through DPIV1Va. Digit keys only type.
                if (e.Key == Key.Return)
                {
                    DPIV1Va();
                }
            }
            else
                e.Handled = false;
        }

        private void DPIV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 ||
                e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7
                || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.Return)
            {
                // Return commits the typed value through DPIVVa.
                if (e.Key == Key.Return)
                {
                    DPIVVa();
                }
            }
            else
                e.Handled = false;
        }
        private void DPIV_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Applying on focus loss would rewrite ProfileData bytes 4 and 5, so it is skipped
            // while Save is disabled.
            if (Save.IsEnabled) //Lock的話不能跟著更改
                DPIVVa();
        }
        private void DPIV1_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (Save.IsEnabled) //Lock的話不能跟著更改
                DPIV1Va();
        }
        void PathDPISliderBar()
        {
            // This works out to Value * 2.5: step 24 gives a height of 60 and a top of 237. The
            // bottom edge stays at 297 while the bar grows upward. At 0, 100/0 is infinity, so the
            // height is 0.
            DPISliderBG.Height = 250 / (100 / DPISlider.Value);
            DPISliderBG.Margin = new Thickness(104, 297 - (DPISlider.Value * 2.5), 0, 0);
        }
        private void DPISlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            // ValueChanged can fire while the XAML is still loading, before the DPISlider field is
            // assigned.
            if (DPISlider != null)
            {
                // The slider value is the DPI step (DPI / 50). The cast truncates any fraction.
                EEPROM.EEPROMAddress.ProfileData[4] = (byte)DPISlider.Value;
                EEPROM.EEPROMAddress.ProfileData[5] = (byte)DPISlider.Value;
                DPIV.Text = ((Convert.ToInt16(DPISlider.Value)) * 50).ToString();
                // When Pagechange is set, the value is being loaded rather than edited, so Save is
                // not enabled.
                if (Pagechange == false)
                    SaveButtonEN();
                PathDPISliderBar();
            }
        }
        void PathBRIGHTNESSSliderBar()
        {
            // Levels 1–3 scale by 138 per step. Level 0 keeps a thin sliver, and any other value
            // leaves the width unchanged.
            switch ((int)BRIGHTNESSSlider.Value)
            {
                case 0: BRIGHTNESSSliderBG.Width = 1.6235294117647059; break;
                case 1: BRIGHTNESSSliderBG.Width = 138; break;
                case 2: BRIGHTNESSSliderBG.Width = 276; break;
                case 3: BRIGHTNESSSliderBG.Width = 414; break;
            }
        }
        #endregion
    }
}
