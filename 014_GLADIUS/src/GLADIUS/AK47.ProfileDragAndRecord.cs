using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace GLADIUS
{
    // <summary>
    // AK47.xaml에 대한 상호 작용 논리
    // </summary>
    public partial class AK47 : Window, IComponentConnector
    {
        /// <summary>
        /// Reads the mouse's current settings into a profile file named after the dropped list
        /// item. It then rebuilds the profile list and reselects that profile.
        /// </summary>
        private void LightBR_RADIO_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // The wait cursor covers the device exchange, which takes at least two seconds because
            // of the eight 250 ms delays.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            MDrag = true;
            // If the drag data is not a ListBoxItem, listItem is null and the name lookup throws.
            // The profile is then saved under the name "Error".
            ListBoxItem listItem = (e.Data.GetData(typeof(ListBoxItem)) as ListBoxItem);
            string PName;
            try
            {
                System.IO.File.Exists(ProfileFolder + listItem.Content.ToString() + ".pof");
                PName = listItem.Content.ToString();
            }
            catch (System.SystemException)
            {
                PName = "Error";
            }
            // The profile image is always 16546 bytes, the size PSaveTextInFile requires before it
            // accepts a file. Every byte starts as 0xFF, so any offset the reads below do not fill
            // keeps 0xFF.
            byte[] array = new byte[16546];
            for (int j = 0; j < array.Length; j++)
            {
                array[j] = byte.MaxValue;
            }
            byte[] src = MainPage.Functions.HIDSetFeature(new byte[] { 12, 196, 12, 0, 0 }, MainPage.Define.MouseDevice, MainPage.Define.HIDDevice, 78, 5, 0);
            // Bytes 4 to 62 of this reply fill offsets 48 to 106.
            for (int k = 4; k < 63; k++)
            {
                array[48 + k - 4] = src[k];
            }
            // Reads device addresses 82 to 127 one byte at a time into offsets 112 to 157. For
            // example, i = 3 asks for address 85 and stores it at 115. A reply of 0xFF is stored
            // as 0 here, not left as 0xFF.
            for (int i = 0; i < 46; i++)
            {
                byte[] ul = new byte[] { 12, 223, 0, 1 };
                ul[2] = (byte)(82 + i);
                MainPage.Functions.SetFeature(ul, MainPage.Define.MouseDevice);
                byte[] array2 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
                if (array2[4] == byte.MaxValue)
                {
                    array[112 + i] = 0;
                }
                else
                {
                    array[112 + i] = array2[4];
                }
            }
            // Address 81 lands at offset 111. PSaveTextInFile uses that byte for the name length,
            // and the name bytes follow it from offset 112.
            MainPage.Functions.SetFeature(new byte[] { 12, 223, 81, 1 }, MainPage.Define.MouseDevice);
            byte[] array3 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
            array[111] = array3[4];
            // Address 18 fills byte 16542. As Save writes a profile and savetomouse reads it back,
            // S (addresses 144 to 146, 0x90-0x92) goes to 16543 to 16545 and BS (addresses 19 to
            // 21, 0x13-0x15) to offsets 0 to 2.
            MainPage.Functions.SetFeature(new byte[] { 12, 223, 18, 0 }, MainPage.Define.MouseDevice);
            array3 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
            array[16542] = array3[4];
            MainPage.Functions.SetFeature(new byte[] { 12, 223, 144, 0 }, MainPage.Define.MouseDevice);
            array3 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
            array[16543] = array3[4];
            MainPage.Functions.SetFeature(new byte[] { 12, 223, 145, 0 }, MainPage.Define.MouseDevice);
            array3 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
            array[16544] = array3[4];
            MainPage.Functions.SetFeature(new byte[] { 12, 223, 146, 0 }, MainPage.Define.MouseDevice);
            array3 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
            array[16545] = array3[4];
            MainPage.Functions.SetFeature(new byte[] { 12, 223, 19, 0 }, MainPage.Define.MouseDevice);
            array3 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
            array[0] = array3[4];
            MainPage.Functions.SetFeature(new byte[] { 12, 223, 20, 0 }, MainPage.Define.MouseDevice);
            array3 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
            array[1] = array3[4];
            MainPage.Functions.SetFeature(new byte[] { 12, 223, 21, 0 }, MainPage.Define.MouseDevice);
            array3 = MainPage.Functions.GetFeature(12, MainPage.Define.MouseDevice, 9);
            array[2] = array3[4];
            // Each of the eight requests puts a block number from 0 to 7 in its fourth byte. It
            // then waits 250 ms before reading the 517-byte report 4, so the reply belongs to the
            // block just asked for.
            MainPage.Functions.SetFeature(new byte[] { 12, 196, 11, 0, 0, 0, 0 }, MainPage.Define.MouseDevice);
            MainPage.Functions.DelayTime(250L);
            array3 = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
            // Bytes 4 to 515 of the reply (512 bytes) go to offsets starting at 158 + 472 × block.
            // For block 0 that is 158 to 669, and for block 7 it is 3462 to 3973.
            for (int k = 4; k < 516; k++)
            {
                array[k + 158 - 4] = array3[k];
            }
            MainPage.Functions.SetFeature(new byte[] { 12, 196, 11, 1, 0, 0, 0 }, MainPage.Define.MouseDevice);
            MainPage.Functions.DelayTime(250L);
            array3 = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
            for (int k = 4; k < 516; k++)
            {
                array[k + 158 + 472 - 4] = array3[k];
            }
            MainPage.Functions.SetFeature(new byte[] { 12, 196, 11, 2, 0, 0, 0 }, MainPage.Define.MouseDevice);
            MainPage.Functions.DelayTime(250L);
            array3 = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
            for (int k = 4; k < 516; k++)
            {
                array[k + 158 + 944 - 4] = array3[k];
            }
            MainPage.Functions.SetFeature(new byte[] { 12, 196, 11, 3, 0, 0, 0 }, MainPage.Define.MouseDevice);
            MainPage.Functions.DelayTime(250L);
            array3 = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
            for (int k = 4; k < 516; k++)
            {
                array[k + 158 + 1416 - 4] = array3[k];
            }
            MainPage.Functions.SetFeature(new byte[] { 12, 196, 11, 4, 0, 0, 0 }, MainPage.Define.MouseDevice);
            MainPage.Functions.DelayTime(250L);
            array3 = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
            for (int k = 4; k < 516; k++)
            {
                array[k + 158 + 1888 - 4] = array3[k];
            }
            MainPage.Functions.SetFeature(new byte[] { 12, 196, 11, 5, 0, 0, 0 }, MainPage.Define.MouseDevice);
            MainPage.Functions.DelayTime(250L);
            array3 = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
            for (int k = 4; k < 516; k++)
            {
                array[k + 158 + 2360 - 4] = array3[k];
            }
            MainPage.Functions.SetFeature(new byte[] { 12, 196, 11, 6, 0, 0, 0 }, MainPage.Define.MouseDevice);
            MainPage.Functions.DelayTime(250L);
            array3 = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
            for (int k = 4; k < 516; k++)
            {
                array[k + 158 + 2832 - 4] = array3[k];
            }
            MainPage.Functions.SetFeature(new byte[] { 12, 196, 11, 7, 0, 0, 0 }, MainPage.Define.MouseDevice);
            MainPage.Functions.DelayTime(250L);
            array3 = MainPage.Functions.GetFeature(4, MainPage.Define.HIDDevice, 517);
            for (int k = 4; k < 516; k++)
            {
                array[k + 158 + 3304 - 4] = array3[k];
            }
            // FileMode.Create replaces any profile already saved under this name.
            System.IO.FileStream fileStream = new System.IO.FileStream(ProfileFolder + "\\" + PName + ".pof", System.IO.FileMode.Create);
            System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream);
            try
            {
                for (int k = 0; k < array.Length; k++)
                {
                    binaryWriter.BaseStream.WriteByte(array[k]);
                }
                binaryWriter.Close();
            }
            finally
            {
                if (binaryWriter != null)
                {
                    ((System.IDisposable)binaryWriter).Dispose();
                }
            }
            Control control = (Control)sender;
            RadioButton radioButton = new RadioButton();
            // If the sender is not a RadioButton, the fresh button stays unchecked, so no profile
            // is reselected after the save.
            if (control.GetType().Name == "RadioButton")
            {
                radioButton = (RadioButton)(object)control;
            }
            // ListProfile rebuilds GList, so the saved profile's button is found again by its
            // ToolTip, which holds the profile name.
            ListProfile();
            for (int i = 0; i < this.GList.Children.Count; i++)
            {
                UIElement child = this.GList.Children[i];
                if (child.GetType().Name == "RadioButton")
                {
                    RadioButton radioButton2 = (RadioButton)(object)child;
                    if (radioButton2.ToolTip.ToString() == PName && radioButton.IsChecked.GetValueOrDefault() && radioButton.IsChecked.HasValue)
                    {
                        radioButton2.IsChecked = true;
                    }
                }
            }
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
        }

        private void LightBR_RADIO_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void LightBR_RADIO_PreviewMouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            // During the drag only MousePName accepts a drop. The profile entries and SC refuse
            // it.
            for (int i = 0; i < this.ProfileList.Children.Count; i++)
            {
                this.ProfileList.Children[i].AllowDrop = false;
            }
            this.MousePName.AllowDrop = true;
            this.SC.AllowDrop = false;
            RadioButton radioButton = e.Source as RadioButton;
            DataObject dataObject = new DataObject(typeof(RadioButton), radioButton);
            // DoDragDrop returns only when the drag has ended, so Drag is read after any drop
            // handler has run.
            System.Windows.DragDrop.DoDragDrop(radioButton, dataObject, System.Windows.DragDropEffects.Copy);
            // If Drag was not set during the drag, the press counts as a plain click and checks
            // the button. Otherwise Drag is cleared for the next press.
            if (!this.Drag)
            {
                radioButton.IsChecked = true;
                return;
            }
            this.Drag = false;
        }

        /// <summary>
        /// Writes the name in PRename into the profile file of the same name: a length byte at
        /// offset 111, followed by the name's UTF-16 bytes. It opens the file by the new name, so
        /// the file must already have been renamed.
        /// </summary>
        private void PSaveTextInFile()
        {
            try
            {
                byte[] array;
                System.IO.FileStream fileStream = new System.IO.FileStream(ProfileFolder + this.PRename.Text + ".pof", System.IO.FileMode.Open);
                System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fileStream);
                try
                {
                    array = new byte[fileStream.Length];
                    // A file of any other size is not taken as a profile. The user is told, and
                    // the stream is closed so the file can be deleted. The file is then deleted
                    // and the list rebuilt.
                    if (fileStream.Length != 16546L)
                    {
                        MainPage.Language.MessageText = MainPage.Language.Text051;
                        this.openpop();
                        fileStream.Close();
                        System.IO.File.Delete(ProfileFolder + this.PRename.Text + ".pof");
                        this.ListProfile();
                        return;
                    }
                    for (int i = 0; i < fileStream.Length; i++)
                    {
                        array[i] = binaryReader.ReadByte();
                    }
                    // The reader is closed first so the same file can be reopened with
                    // FileMode.Create below.
                    binaryReader.Close();
                    // Encoding.Unicode gives two bytes per character, so "Pro" becomes 6 bytes and
                    // ProfileName[0] is 6.
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(this.PRename.Text);
                    for (int j = 0; j < EEPROM.EEPROMAddress.ProfileName.Length; j++)
                    {
                        EEPROM.EEPROMAddress.ProfileName[j] = 0;
                    }
                    EEPROM.EEPROMAddress.ProfileName[0] = (byte)bytes.Length;
                    array[111] = (byte)bytes.Length;
                    // A name whose byte count plus one exceeds ProfileName.Length throws here. The
                    // exception is caught before the file is reopened, so the file keeps its old
                    // contents.
                    for (int k = 1; k < bytes.Length + 1; k++)
                    {
                        EEPROM.EEPROMAddress.ProfileName[k] = bytes[k - 1];
                    }
                    // The whole ProfileName buffer is copied, so the zeros after the name also
                    // overwrite the bytes of the previous name in the file.
                    for (int l = 0; l < EEPROM.EEPROMAddress.ProfileName.Length; l++)
                    {
                        array[l + 111] = EEPROM.EEPROMAddress.ProfileName[l];
                    }
                    fileStream = new System.IO.FileStream(ProfileFolder + this.PRename.Text + ".pof", System.IO.FileMode.Create);
                    using (System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream))
                    {
                        for (int i = 0; i < array.Length; i++)
                        {
                            binaryWriter.BaseStream.WriteByte(array[i]);
                        }
                        binaryWriter.Close();
                    }
                    fileStream.Dispose();
                }
                finally
                {
                    if (binaryReader != null)
                    {
                        ((System.IDisposable)binaryReader).Dispose();
                    }
                }
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Ends an in-place rename when the edit box loses focus. RePListBoxItem.ToolTip holds the
        /// old profile name.
        /// </summary>
        private void TTLost_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (this.RePListBoxItem != null)
            {
                try
                {
                    if (this.PRename != null)
                    {
                        if (this.PRename.Text.Length != 0)
                        {
                            // The file is moved before PSaveTextInFile runs, because that method
                            // opens the profile by the new name. File.Move throws IOException when
                            // a file with the target name already exists.
                            System.IO.File.Move(ProfileFolder + this.RePListBoxItem.ToolTip + ".pof", ProfileFolder + this.PRename.Text + ".pof");
                            this.RePListBoxItem.Content = this.PRename.Text;
                            this.GList.Children.Remove(this.PRename);
                            this.PRename.Visibility = Visibility.Hidden;
                            this.RePListBoxItem.Visibility = Visibility.Visible;
                            this.RePListBoxItem = null;
                            this.PSaveTextInFile();
                            this.ListProfile();
                        }
                        else
                        {
                            // An empty name cancels the rename. The edit box is removed, the
                            // original entry is shown again, and no file changes.
                            this.PRename.Visibility = Visibility.Hidden;
                            this.GList.Children.Remove(this.PRename);
                            this.PRename = null;
                            this.RePListBoxItem.Visibility = Visibility.Visible;
                        }
                    }
                }
                catch (System.IO.IOException)
                {
                    // On IOException the file keeps its old name. The edit box stays up with its
                    // text cleared so the user can try another name.
                    this.PRename.Text = "";
                }
            }
        }

        /// <summary>
        /// Positions 1 to 10 scale the base values. SQ drops by a tenth of BSQ per step. The 16-bit
        /// value BSM + BSH × 256 is multiplied by the position and split back into a low byte SM
        /// and a high byte SH.
        /// </summary>
        private void Liftslider_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.Liftslider != null)
            {
                int num = this.BSM + this.BSH * 256;
                // Assigning the truncated value raises ValueChanged again from inside this
                // handler. Both passes then work on the same whole-number position.
                this.Liftslider.Value = (double)((int)this.Liftslider.Value);
                // A position outside 1 to 10 leaves SQ, SM and SH as they were.
                switch ((int)this.Liftslider.Value)
                {
                    case 1:
                        this.SQ = this.BSQ;
                        this.SM = num % 256;
                        this.SH = num / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-10.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB0.png"));
                        break;
                    case 2:
                        // Example: BSM = 44 and BSH = 1 give num = 300. At position 2 that becomes
                        // 600, so SM = 88 and SH = 2. With BSQ = 200, SQ = 180.
                        this.SQ = (int)((double)this.BSQ * 0.9);
                        this.SM = num * 2 % 256;
                        this.SH = num * 2 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-9.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB1.png"));
                        break;
                    case 3:
                        this.SQ = (int)((double)this.BSQ * 0.8);
                        this.SM = num * 3 % 256;
                        this.SH = num * 3 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-8.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB2.png"));
                        break;
                    case 4:
                        this.SQ = (int)((double)this.BSQ * 0.7);
                        this.SM = num * 4 % 256;
                        this.SH = num * 4 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-7.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB3.png"));
                        break;
                    case 5:
                        this.SQ = (int)((double)this.BSQ * 0.6);
                        this.SM = num * 5 % 256;
                        this.SH = num * 5 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-6.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB4.png"));
                        break;
                    case 6:
                        this.SQ = (int)((double)this.BSQ * 0.5);
                        this.SM = num * 6 % 256;
                        this.SH = num * 6 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-5.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB5.png"));
                        break;
                    case 7:
                        this.SQ = (int)((double)this.BSQ * 0.4);
                        this.SM = num * 7 % 256;
                        this.SH = num * 7 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-4.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB6.png"));
                        break;
                    case 8:
                        this.SQ = (int)((double)this.BSQ * 0.3);
                        this.SM = num * 8 % 256;
                        this.SH = num * 8 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-3.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB7.png"));
                        break;
                    case 9:
                        this.SQ = (int)((double)this.BSQ * 0.2);
                        this.SM = num * 9 % 256;
                        this.SH = num * 9 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-2.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB8.png"));
                        break;
                    case 10:
                        this.SQ = (int)((double)this.BSQ * 0.1);
                        this.SM = num * 10 % 256;
                        this.SH = num * 10 / 256;
                        MainPage.LabelSet.BackGround(this.Liftmouse, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SMouse-1.png"), this.Color1);
                        MainPage.LabelSet.BackGround(this.Liftslider, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/SLiderTHB9.png"));
                        break;
                }
                // The save button is enabled only when Pagechange is false.
                if (!this.Pagechange)
                {
                    this.SaveButtonEN();
                }
            }
        }

        /// <summary>
        /// Toggles macro recording on button release, and RecordON tells which way. Stopping
        /// re-enables the editing controls and releases raw input.
        /// </summary>
        private void Record_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.RecordON)
            {
                this.MacroTime.IsEnabled = true;
                this.ProfileList.IsEnabled = true;
                this.MSave.IsEnabled = true;
                this.MClear.IsEnabled = true;
                this.Reduction.IsEnabled = true;
                MainPage.LabelSet.BackGround(this.MSave, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png"), this.Color7);
                MainPage.LabelSet.BackGround(this.MClear, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png"), this.Color7);
                MainPage.LabelSet.BackGround(this.Reduction, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/btm_n.png"), this.Color7);
                MainPage.LabelSet.BackGround(this.MacroTime, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/settingM_n.png"), this.Color7);
                this.RecordON = false;
                MainPage.Macro.StopRecord();
                this.MacroScroll.IsEnabled = true;
                MainPage.Functions.unRegRawInput(new System.IntPtr(0));
                MainPage.LabelSet.BackGround(this.Record, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/record_n.png"), this.Color1);
                return;
            }
            // While recording, the profile list and the macro editing buttons are disabled, so the
            // macro list cannot be changed mid-recording.
            this.ProfileList.IsEnabled = false;
            this.MacroTime.IsEnabled = false;
            this.MSave.IsEnabled = false;
            this.MClear.IsEnabled = false;
            this.Reduction.IsEnabled = false;
            MainPage.LabelSet.BackGround(this.MSave, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png"), this.Color8);
            MainPage.LabelSet.BackGround(this.MClear, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png"), this.Color8);
            MainPage.LabelSet.BackGround(this.Reduction, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/btm_un.png"), this.Color8);
            MainPage.LabelSet.BackGround(this.MacroTime, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/settingM_un.png"), this.Color7);
            // ChangeLine restarts at 0 only when the macro list is empty.
            if (this.MacroList.Children.Count == 0)
            {
                this.ChangeLine = 0;
            }
            // Raw input is registered on this window's own handle before recording starts.
            System.IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            MainPage.Functions.RegRawInput2(hwnd);
            // Numbering continues after the existing entries. For example, with 3 entries listed,
            // recording starts at 4.
            MainPage.Macro.StartRecord(this.MacroList.Children.Count + 1);
            this.RecordON = true;
            this.MacroScroll.IsEnabled = false;
            MainPage.LabelSet.BackGround(this.Record, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/record_d.png"), this.Color1);
        }

        /// <summary>
        /// In the Record images, "_d" marks recording, "_o" marks hover, and "_d_o" marks both.
        /// </summary>
        private void Record_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.RecordON)
            {
                MainPage.LabelSet.BackGround(this.Record, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/record_d_o.png"), this.Color1);
                return;
            }
            MainPage.LabelSet.BackGround(this.Record, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/record_o.png"), this.Color1);
        }

        private void Record_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            this.MouseInButton = false;
            if (this.RecordON)
            {
                MainPage.LabelSet.BackGround(this.Record, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/record_d.png"), this.Color1);
                return;
            }
            MainPage.LabelSet.BackGround(this.Record, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/record_n.png"), this.Color1);
        }

        private void Record_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
            this.MouseInButton = true;
            if (this.RecordON)
            {
                MainPage.LabelSet.BackGround(this.Record, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/record_d_o.png"), this.Color1);
                return;
            }
            MainPage.LabelSet.BackGround(this.Record, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/record_o.png"), this.Color1);
        }

        /// <summary>
        /// Leaving Handled false lets the press keep routing to other handlers.
        /// </summary>
        private void Record_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Label_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Label label = (Label)sender;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            // L9 and L10 use the Q_1 image set, and every other label uses Q_. The qustion image
            // is reset on every leave.
            if (label.Name == "L9" || label.Name == "L10")
            {
                this.qustion.Visibility = Visibility.Visible;
                MainPage.LabelSet.BackGround(label, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Q_1_n.png"), this.Color1);
            }
            else
            {
                MainPage.LabelSet.BackGround(label, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Q_n.png"), this.Color1);
            }
            MainPage.LabelSet.BackGround(this.qustion, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/qustion.png"));
        }

        private void Label_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Label label = (Label)sender;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
            if (label.Name == "L9" || label.Name == "L10")
            {
                this.qustion.Visibility = Visibility.Visible;
                MainPage.LabelSet.BackGround(label, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Q_1_o.png"), this.Color1);
                return;
            }
            MainPage.LabelSet.BackGround(label, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/Q_o.png"), this.Color1);
        }

        /// <summary>
        /// Checking turns calibration on. CalONCheck is kept in step, both preset radios are
        /// cleared, and the lift-off panel is shown. Mode makes no difference to the result.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this.Mode == "MousePName")
            {
                this.Page4_inside.IsEnabled = true;
                this.CalONCheck.IsChecked = new bool?(true);
                this.LightBR_RADIO_Copy.IsChecked = new bool?(false);
                this.LightBR_RADIO_Copy1.IsChecked = new bool?(false);
                this.PresetSurfaces.Visibility = Visibility.Hidden;
                this.Liftoffdistance.Visibility = Visibility.Visible;
                this.Page4_inside.Visibility = Visibility.Visible;
                return;
            }
            this.Page4_inside.IsEnabled = true;
            this.CalONCheck.IsChecked = new bool?(true);
            this.LightBR_RADIO_Copy.IsChecked = new bool?(false);
            this.LightBR_RADIO_Copy1.IsChecked = new bool?(false);
            this.PresetSurfaces.Visibility = Visibility.Hidden;
            this.Liftoffdistance.Visibility = Visibility.Visible;
            this.Page4_inside.Visibility = Visibility.Visible;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.Mode == "MousePName")
            {
                this.Page4_inside.IsEnabled = false;
                this.CalONCheck.IsChecked = new bool?(false);
                this.PresetSurfaces.Visibility = Visibility.Hidden;
                this.Liftoffdistance.Visibility = Visibility.Hidden;
                this.Page4_inside.Visibility = Visibility.Hidden;
            }
            else
            {
                this.Page4_inside.IsEnabled = false;
                this.CalONCheck.IsChecked = new bool?(false);
                this.PresetSurfaces.Visibility = Visibility.Hidden;
                this.Liftoffdistance.Visibility = Visibility.Hidden;
                this.Page4_inside.Visibility = Visibility.Hidden;
            }
            // Values are cleared only when Pagechange is false and SQ is neither 0 nor 255. In
            // that case the working and base values are zeroed and the save button is enabled.
            if (!this.Pagechange && this.SQ != 0 && this.SQ != 255)
            {
                this.SQ = (this.SM = (this.SH = 0));
                this.BSQ = (this.BSM = (this.BSH = 0));
                this.SaveButtonEN();
            }
        }

        /// <summary>
        /// Checks this option, hides the preset surfaces and shows Text109 in a popup. Any
        /// SystemException is ignored.
        /// </summary>
        private void LightBR_RADIO_Copy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.LightBR_RADIO_Copy.IsChecked = new bool?(true);
                this.PresetSurfaces.Visibility = Visibility.Hidden;
                MainPage.Language.MessageText = MainPage.Language.Text109;
                this.openpop3();
            }
            catch (System.SystemException)
            {
            }
        }

        private void MousePName_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Hover feedback applies only while MousePName is not the current Mode.
        /// </summary>
        private void MousePName_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.Mode != "MousePName")
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                MainPage.LabelSet.BackGround(this.MousePName, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/list_dn.png"));
            }
        }

        private void MousePName_MouseLeave(object sender, MouseEventArgs e)
        {
            if (Mode != "MousePName")
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                MainPage.LabelSet.BackGround(this.MousePName, new System.Uri("pack://application:,,,/OBSALIX;component/Resources/list_bg.png"));
            }
        }
    }
}
