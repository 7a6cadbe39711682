using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ChildUI
{
    /// <summary>
    /// Assigns one button of the P302 page. It edits the five-byte slot Number of profile Profile in
    /// P302U.ProfileData (offset 79 + 5 × Number of the profile's 256-byte block) and offers exactly
    /// the functions P302U.LoadKey decodes, so the page shows the new label after OK. Nothing is sent
    /// to the device here; the page's Write does that.
    /// </summary>
    public partial class ButtonAssigment : Window
    {
        SolidColorBrush Color9 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(184, 48, 39));
        SolidColorBrush Color10 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(223, 51, 39));
        SolidColorBrush Color8 = new SolidColorBrush(System.Windows.Media.Color.FromRgb(57, 57, 57));
        /// <summary>
        /// Centre of the host window, where the dialog is placed.
        /// </summary>
        double CenterX;
        double CenterY;
        byte Profile;
        byte Number;
        string ButtonFunction;
        byte FirstByte;
        /// <summary>
        /// Function list per Type index: display text and the leading slot bytes that LoadKey reads
        /// for it (the remaining slot bytes are written as 0). Index 2 (keyboard) is captured instead.
        /// </summary>
        List<KeyValuePair<string, byte[]>>[] Functions = new List<KeyValuePair<string, byte[]>>[6];
        /// <summary>
        /// The key combination captured for the keyboard type: 2, modifier mask, key.
        /// </summary>
        byte[] KeyboardData = null;
        /// <summary>
        /// Windows virtual-key code → HID usage, the key codes LoadKey names through GetKeyData.
        /// </summary>
        static readonly int[,] VKToHID = new int[,] {
            { 0x0D, 0x28 }, { 0x1B, 0x29 }, { 0x08, 0x2A }, { 0x09, 0x2B }, { 0x20, 0x2C }, { 0xBD, 0x2D },
            { 0xBB, 0x2E }, { 0xDB, 0x2F }, { 0xDD, 0x30 }, { 0xDC, 0x31 }, { 0xBA, 0x33 }, { 0xDE, 0x34 },
            { 0xC0, 0x35 }, { 0xBC, 0x36 }, { 0xBE, 0x37 }, { 0xBF, 0x38 }, { 0x14, 0x39 }, { 0x2C, 0x46 },
            { 0x91, 0x47 }, { 0x13, 0x48 }, { 0x2D, 0x49 }, { 0x24, 0x4A }, { 0x21, 0x4B }, { 0x2E, 0x4C },
            { 0x23, 0x4D }, { 0x22, 0x4E }, { 0x27, 0x4F }, { 0x25, 0x50 }, { 0x28, 0x51 }, { 0x26, 0x52 },
            { 0x90, 0x53 }, { 0x6F, 0x54 }, { 0x6A, 0x55 }, { 0x6D, 0x56 }, { 0x6B, 0x57 }, { 0x60, 0x62 },
            { 0x6E, 0x63 }, { 0xE2, 0x64 }, { 0x5D, 0x65 } };

        public ButtonAssigment(double X, double Y, byte Profile, byte Number, string ButtonFunction, byte FirstByte)
        {
            InitializeComponent();
            CenterX = X;
            CenterY = Y;
            this.Profile = Profile;
            this.Number = Number;
            this.ButtonFunction = ButtonFunction;
            this.FirstByte = FirstByte;
        }

        private void ButtonAssigment_P_Loaded(object sender, RoutedEventArgs e)
        {
            Left = CenterX - Width / 2;
            Top = CenterY - Height / 2;
            Lan.Language.SetText(Main.Children);
            Functions[0] = new List<KeyValuePair<string, byte[]>> {
                F(Lan.Language.Text630, 1, 0x01), F(Lan.Language.Text631, 1, 0x02), F(Lan.Language.Text632, 1, 0x04),
                F(Lan.Language.Text633, 1, 0x08), F(Lan.Language.Text634, 1, 0x10), F(Lan.Language.Text638, 4) };
            Functions[1] = new List<KeyValuePair<string, byte[]>> {
                F(Lan.Language.Text627, 0, 0), F(Lan.Language.Text628, 0, 1), F(Lan.Language.Text641, 7), F(Lan.Language.Text642, 8) };
            Functions[2] = new List<KeyValuePair<string, byte[]>>();
            // Shortcuts are keyboard slots (kind 2: modifier mask, key), matched on all five bytes.
            Functions[3] = new List<KeyValuePair<string, byte[]>> {
                F(Lan.Language.Text662, 2, 1, 0x1B, 0, 0), F(Lan.Language.Text663, 2, 1, 0x06, 0, 0),
                F(Lan.Language.Text664, 2, 1, 0x19, 0, 0), F(Lan.Language.Text665, 2, 1, 0x1D, 0, 0),
                F(Lan.Language.Text659, 2, 4, 0x3D, 0, 0), F(Lan.Language.Text660, 2, 8, 0x07, 0, 0),
                F(Lan.Language.Text661, 2, 8, 0x51, 0, 0) };
            // Consumer usages, low byte then high byte.
            Functions[4] = new List<KeyValuePair<string, byte[]>> {
                F(Lan.Language.Text667, 3, 0xE9, 0), F(Lan.Language.Text668, 3, 0xEA, 0), F(Lan.Language.Text669, 3, 0xE2, 0),
                F(Lan.Language.Text674, 3, 0xCD, 0), F(Lan.Language.Text675, 3, 0xB6, 0), F(Lan.Language.Text676, 3, 0xB5, 0),
                F(Lan.Language.Text682, 3, 0xB0, 0), F(Lan.Language.Text683, 3, 0xB7, 0), F(Lan.Language.Text677, 3, 0x92, 1),
                F(Lan.Language.Text678, 3, 0x94, 1), F(Lan.Language.Text680, 3, 0x8A, 1), F(Lan.Language.Text681, 3, 0x83, 1),
                F(Lan.Language.Text679, 3, 0x23, 2) };
            Functions[5] = new List<KeyValuePair<string, byte[]>> {
                F(Lan.Language.Text755, 11), F(Lan.Language.Text740, 13), F(Lan.Language.Text656, 0xFF) };
            // A macro is recorded elsewhere; a slot that already holds one can keep it.
            if (FirstByte == 6) Functions[5].Insert(0, F(ButtonFunction, 6));
            // Preselect the slot's present function from its bytes.
            byte[] Slot = new byte[5];
            Array.Copy(P302.P302U.ProfileData, SlotAddress(), Slot, 0, 5);
            for (int t = 0; t < Functions.Length; t++)
            {
                for (int i = 0; i < Functions[t].Count; i++)
                {
                    if (Matches(Slot, Functions[t][i].Value))
                    {
                        Type.SelectedIndex = t;
                        Function.SelectedIndex = i;
                        OK.IsEnabled = false;
                        return;
                    }
                }
            }
            if (Slot[0] == 2)
            {
                Type.SelectedIndex = 2;
                KeyboardData = Slot;
                KeyboardL.Content = ButtonFunction;
            }
            OK.IsEnabled = false;
        }

        static KeyValuePair<string, byte[]> F(string Text, params byte[] Data)
        {
            return new KeyValuePair<string, byte[]>(Text, Data);
        }

        int SlotAddress()
        {
            return 256 * Profile + 79 + 5 * Number;
        }

        static bool Matches(byte[] Slot, byte[] Data)
        {
            for (int i = 0; i < Data.Length; i++)
            {
                if (Slot[i] != Data[i]) return false;
            }
            return true;
        }

        private void Type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Function.Items.Clear();
            KeyboardData = null;
            KeyboardL.Content = "";
            bool Keyboard = Type.SelectedIndex == 2;
            Function.Visibility = Keyboard ? Visibility.Hidden : Visibility.Visible;
            KeyboardL.Visibility = Keyboard ? Visibility.Visible : Visibility.Hidden;
            if (Type.SelectedIndex >= 0 && !Keyboard)
            {
                foreach (KeyValuePair<string, byte[]> Item in Functions[Type.SelectedIndex])
                    Function.Items.Add(new ComboBoxItem() { Content = Item.Key });
            }
            OK.IsEnabled = false;
        }

        private void Function_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            OK.IsEnabled = Function.SelectedIndex >= 0;
        }

        /// <summary>
        /// With the keyboard type chosen, a key press (with Ctrl, Shift, Alt or Win held) becomes the
        /// slot 2, mask, key; the mask bits are Ctrl 1, Shift 2, Alt 4, Win 8 as LoadKey reads them.
        /// </summary>
        private void ButtonAssigment_P_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (Type.SelectedIndex != 2) return;
            e.Handled = true;
            Key K = e.Key == Key.System ? e.SystemKey : e.Key;
            byte Mask = 0;
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0) Mask |= 1;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0) Mask |= 2;
            if ((Keyboard.Modifiers & ModifierKeys.Alt) != 0) Mask |= 4;
            if ((Keyboard.Modifiers & ModifierKeys.Windows) != 0 || K == Key.LWin || K == Key.RWin) Mask |= 8;
            byte Code = 0;
            if (K != Key.LeftCtrl && K != Key.RightCtrl && K != Key.LeftShift && K != Key.RightShift &&
                K != Key.LeftAlt && K != Key.RightAlt && K != Key.LWin && K != Key.RWin)
            {
                Code = HIDCode(KeyInterop.VirtualKeyFromKey(K));
                // A key the device has no code for is ignored.
                if (Code == 0) return;
            }
            if (Mask == 0 && Code == 0) return;
            KeyboardData = new byte[] { 2, Mask, Code, 0, 0 };
            string Text = "";
            if ((Mask & 1) != 0) Text += "Ctrl+";
            if ((Mask & 2) != 0) Text += "Shift+";
            if ((Mask & 4) != 0) Text += "Alt+";
            if ((Mask & 8) != 0) Text += "Win+";
            if (Code != 0) Text += Macro.Macro.GetKeyData(Code)[0];
            else Text = Text.TrimEnd('+');
            KeyboardL.Content = Text;
            OK.IsEnabled = true;
        }

        /// <summary>
        /// HID usage of a virtual key: A–Z 4–0x1D, 1–9 and 0 0x1E–0x27, F1–F12 0x3A–0x45, F13–F24
        /// 0x68–0x73, keypad 1–9 0x59–0x61, the rest from VKToHID; 0 when the device has none.
        /// </summary>
        static byte HIDCode(int VK)
        {
            if (VK >= 0x41 && VK <= 0x5A) return (byte)(VK - 0x41 + 0x04);
            if (VK >= 0x31 && VK <= 0x39) return (byte)(VK - 0x31 + 0x1E);
            if (VK == 0x30) return 0x27;
            if (VK >= 0x70 && VK <= 0x7B) return (byte)(VK - 0x70 + 0x3A);
            if (VK >= 0x7C && VK <= 0x87) return (byte)(VK - 0x7C + 0x68);
            if (VK >= 0x61 && VK <= 0x69) return (byte)(VK - 0x61 + 0x59);
            for (int i = 0; i < VKToHID.GetLength(0); i++)
            {
                if (VKToHID[i, 0] == VK) return (byte)VKToHID[i, 1];
            }
            return 0;
        }

        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
            if (sender == OK) OK.Background = Color10;
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            if (sender == OK) OK.Background = Color9;
        }

        private void OK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!OK.IsEnabled) return;
            byte[] Data = Type.SelectedIndex == 2 ? KeyboardData : Functions[Type.SelectedIndex][Function.SelectedIndex].Value;
            if (Data == null) return;
            int Address = SlotAddress();
            for (int i = 0; i < 5; i++)
            {
                P302.P302U.ProfileData[Address + i] = i < Data.Length ? Data[i] : (byte)0;
            }
            Mouse.OverrideCursor = null;
            DialogResult = true;
        }

        private void Cancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.OverrideCursor = null;
            DialogResult = false;
        }
    }
}
