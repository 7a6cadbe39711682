using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GLADIUS;
using MainPage;
using System.Windows.Threading;

namespace GLADIUS
{
    /// <summary>
    /// AK47.xaml 的互動當式
    /// </summary>

    public partial class AK47 : Window
    {
        #region "Enginering Mode" & "WriteUsb"
        #region 判斷寫入USB狀態-由Optical Mouse Tool提供
        /// <summary>
        /// Reads register 0x1A, and only if it reports 207 rewrites a fixed list of registers. Each
        /// one is written with 0xDE, read back with 0xDF, and the pair is repeated until byte 4 of
        /// the 9-byte reply equals the value written.
        /// </summary>
        private void rewriteusbinfo()
        {

            Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1A, 0x00, 0x00 }, Define.HIDDevice);
            byte[] PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);

            if (PingMsg[4] == 207)
            {

                // In each loop the 0xDE report carries the register index in byte 2 and the value
                // in byte 4. The 0xDF report with the same index asks for that value back.
                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x1A, 0x00, 0x05 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1A, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x05);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x1B, 0x00, 0x0B }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1B, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x0B);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x1C, 0x00, 0x1A }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1C, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x1A);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x1D, 0x00, 0x18 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x1D, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x18);


                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x4F, 0x00, 0x0B }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x4F, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x0B);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x50, 0x00, 0x52 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x50, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x52);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x51, 0x00, 0x4F }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x51, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x4F);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x52, 0x00, 0x47 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x52, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x47);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x53, 0x00, 0x20 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x53, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x20);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x54, 0x00, 0x47 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x54, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x47);


                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x55, 0x00, 0x4C }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x55, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C,Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x4C);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x56, 0x00, 0x41 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x56, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x41);


                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x57, 0x00, 0x44 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x57, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x44);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x58, 0x00, 0x49 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x58, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x49);


                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x59, 0x00, 0x55 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x59, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x55);

                do
                {
                    Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x5A, 0x00, 0x53 }, Define.HIDDevice);//1A,B,C,W,H,VID,PID
                    Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x5A, 0x00, 0x00 }, Define.HIDDevice);
                    PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                } while (PingMsg[4] != 0x53);
                Functions.DelayTime(100);
            }

        }
        #endregion
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Opacity = 0d;
            UIStart.Start();
        }

        #region UI Elements
        #region 存檔
        private void Save_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Save_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Write, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        private void Save_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            // A disabled Write button keeps its current image instead of the normal one.
            if (Write.IsEnabled)
            {
                MainPage.LabelSet.BackGround(Write, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_n.png", UriKind.Absolute), Color7);
            }
        }

        private void Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Write, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }
        #endregion
		#region Macro
        /// <summary>
        /// Sends one macro as a single 2053-byte feature report with report id 0x04. Byte 2 is the
        /// macro number, byte 3 is the checksum, and the macro bytes start at byte 4. A readback
        /// that differs from the macro sends it again, up to five writes in all.
        /// </summary>
        private void WriteMacro(byte MacroNum, byte[] MacroData, int Retry = 0)
	    {
	        byte[] SendtoMouse = new byte[2053];
            SendtoMouse[0] = 0x04;SendtoMouse[2] = MacroNum;byte sum = 0x00;
            byte[] RePingMsg;
            // MacroData must not exceed 2049 bytes, or this copy runs past the buffer. Bytes it
            // does not fill stay zero but still count in the checksum.
            for (int i = 4; MacroData.Length + 4 > i; i++)
            {
                SendtoMouse[i] = MacroData[i - 4];
            }
            // The checksum is the two's complement of the byte sum over bytes 4..2052, so payload
            // plus checksum comes to 0 mod 256. For example, a sum of 0x37 gives 0xC9, and 0x37 +
            // 0xC9 = 0x100.
            for (int i = 4; i < 2053; i++)
            {
                sum = (byte)(sum + SendtoMouse[i]);
            }
            if (Convert.ToInt16(sum) != 0x00)
            {
                // Without this guard a payload sum of zero would give 0xff - 0 + 1 = 256, and
                // Convert.ToByte throws OverflowException for that. A zero sum keeps a zero
                // checksum instead.
                sum = Convert.ToByte(0xff - sum + 1);
            }
            SendtoMouse[3] = sum;
 
            // The 0xC4 0x0B report with 0x01 comes before the data and the one with 0x00 after it.
            // Each step is followed by a 250 ms wait before the next report.
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, MacroNum, 0x01, 0x00, 0x00 }, Define.HIDDevice);
            Functions.DelayTime(250); // Delay 250ms
            Functions.SetFeature(SendtoMouse, Define.HIDDevice);
            Functions.DelayTime(250); // Delay 250ms
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0B, MacroNum, 0x00, 0x00, 0x00 }, Define.HIDDevice);
            Functions.DelayTime(250); // Delay 250ms
            RePingMsg = Functions.GetFeature(0x04, Define.HIDDevice, 2053);
            for (int i = 0; MacroData.Length > i; i++)
            {
                if (MacroData[i] != RePingMsg[i + 4])
                {
                    if (Retry < 4)
                    {
                        WriteMacro(MacroNum, MacroData, Retry + 1);
                    }
                    return;
                }
            }
            
	    }
 
        #endregion

        #endregion

        /// <summary>
        /// Mirrors the working profile, name, acceleration and sniper values into the Mouse*
        /// fields, then writes macros, sniper registers, the profile, and the button-speed
        /// registers to the device.
        /// </summary>
        private void savemousedata()
        { 
        
            //Into Profile1
            for (int p = 0; p < EEPROM.EEPROMAddress.ProfileData.Length; p++)
            {
                EEPROM.EEPROMAddress.MouseProfileData[p] = EEPROM.EEPROMAddress.ProfileData[p];
            }
            for (int p = 0; p < EEPROM.EEPROMAddress.ProfileName.Length; p++)
            {
                EEPROM.EEPROMAddress.MouseProfileName[p] = EEPROM.EEPROMAddress.ProfileName[p];
            }
            EEPROM.EEPROMAddress.MouseAcc = EEPROM.EEPROMAddress.Acc; EEPROM.EEPROMAddress.MouseSQ = SQ;
            EEPROM.EEPROMAddress.MouseSM = SM; EEPROM.EEPROMAddress.MouseSH = SH;
            EEPROM.EEPROMAddress.MouseBSQ = BSQ; EEPROM.EEPROMAddress.MouseBSM = BSM; EEPROM.EEPROMAddress.MouseBSH = BSH; 

            Functions.SetFeature(new byte[] { 0x0C, 0xDF, 0x03, 0x01 }, Define.HIDDevice);
            byte[] PingMsg = Functions.GetFeature(0x0C, Define.HIDDevice, 9);
                // The two tests run in this order, so the byte always ends as exactly 0x20
                // (anything up to 0x20) or 0x21 (anything above).
                if (PingMsg[4] <= 0x20) { PingMsg[4] = 0x20; }
                if (PingMsg[4] >= 0x21) { PingMsg[4] = 0x21; }


            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x0C, 0x00, 0x01 }, Define.HIDDevice);
            byte[] WritetoMouse = new byte[68];
            // This must be set before the copy below, so the clamped byte goes out at
            // WritetoMouse[7] and is counted in the checksum.
            EEPROM.EEPROMAddress.ProfileData[3] = PingMsg[4];
            
            // Bytes 4..66 carry ProfileData[0..62], and byte 67 stays zero. ProfileData needs at
            // least 63 entries.
            for (int i = 4; i < 67; i++)
            {
                WritetoMouse[i] = EEPROM.EEPROMAddress.ProfileData[i - 4];
            }
            WritetoMouse[0] = 0x05;
            WritetoMouse[1] = 0x1A;
            WritetoMouse[2] = 0x00;
            byte sum = 0;
            // Same checksum rule as WriteMacro, but only over bytes 4..66. For example, a sum of
            // 0x05 gives 0xFB. Byte 3 is filled in later, so it is not part of the sum.
            for (int i = 4; i < 67; i++) { sum = (byte)(sum + WritetoMouse[i]); }//計算CheckSum
            if (Convert.ToInt16(sum) != 0x00)
            {
                sum = Convert.ToByte(0xff - sum + 1);
            }

            // Button entries are 5 bytes apart, starting at ProfileData[23]. Macro n is written
            // only when the first byte of entry n (23 + 5n) is 0x06.
            if (EEPROM.EEPROMAddress.ProfileData[23] == 0x06)
            {
                WriteMacro(0x00, EEPROM.EEPROMAddress.Macro1);
            }
            if (EEPROM.EEPROMAddress.ProfileData[28] == 0x06)
            {
                WriteMacro(0x01, EEPROM.EEPROMAddress.Macro2);
            }
            if (EEPROM.EEPROMAddress.ProfileData[33] == 0x06)
            {
                WriteMacro(0x02, EEPROM.EEPROMAddress.Macro3);
            }
            if (EEPROM.EEPROMAddress.ProfileData[38] == 0x06)
            {
                WriteMacro(0x03, EEPROM.EEPROMAddress.Macro4);
            }
            if (EEPROM.EEPROMAddress.ProfileData[43] == 0x06)
            {
                WriteMacro(0x04, EEPROM.EEPROMAddress.Macro5);
            }
            if (EEPROM.EEPROMAddress.ProfileData[48] == 0x06)
            {
                WriteMacro(0x05, EEPROM.EEPROMAddress.Macro6);
            }
            if (EEPROM.EEPROMAddress.ProfileData[53] == 0x06)
            {
                WriteMacro(0x06, EEPROM.EEPROMAddress.Macro7);
            }
            if (EEPROM.EEPROMAddress.ProfileData[58] == 0x06)
            {
                WriteMacro(0x07, EEPROM.EEPROMAddress.Macro8);
            }
            
            WritetoMouse[3] = sum;
            // Sniper mode is switched on through register 0x0E = 0x80 only when both SQ and SM are
            // neither 0 nor 255. Otherwise only 0x0E is cleared and the values are not sent.
            if (SQ != 0 && SQ != 255 && SM != 0 && SM != 255)
            {
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x0E, 0x00, 0x80 }, Define.HIDDevice);
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x90, 0x00, (byte)SQ }, Define.HIDDevice);
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x91, 0x00, (byte)SM }, Define.HIDDevice);
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x92, 0x00, (byte)SH }, Define.HIDDevice);
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x13, 0x00, (byte)BSQ }, Define.HIDDevice);
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x14, 0x00, (byte)BSM }, Define.HIDDevice);
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x15, 0x00, (byte)BSH }, Define.HIDDevice);
            }
            else
            {
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x0E, 0x00, 0x00 }, Define.HIDDevice);
            }
            // With SQ at 0 the values are sent anyway, and 0x0E is cleared again after them, so
            // the mode ends off.
            if (SQ == 0)
            {
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x90, 0x00, (byte)SQ }, Define.HIDDevice);
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x91, 0x00, (byte)SM }, Define.HIDDevice);
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x92, 0x00, (byte)SH }, Define.HIDDevice);
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x13, 0x00, (byte)BSQ }, Define.HIDDevice);
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x14, 0x00, (byte)BSM }, Define.HIDDevice);
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x15, 0x00, (byte)BSH }, Define.HIDDevice);
                Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x0E, 0x00, 0x00 }, Define.HIDDevice);

            }
            // The shown DPI is the raw byte times 50. For example, 32 gives 1600, and the byte
            // range caps it at 12750.
            DPIV.Text = ((int)EEPROM.EEPROMAddress.ProfileData[4] * 50).ToString();
            DPIV1.Text = ((int)EEPROM.EEPROMAddress.ProfileData[6] * 50).ToString();
            
            //First Mode
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x12, 0x00, EEPROM.EEPROMAddress.Acc }, Define.HIDDevice);
            Functions.DelayTime(50); // Delay 50ms
            // The profile report goes out after the acceleration register 0x12 and a 50 ms pause.
            // The 300 ms wait after it comes before the button-speed registers.
            Functions.HIDSetFeature(WritetoMouse, Define.HIDDevice, Define.HIDDevice, 9, 0x0C, 0x00);

            Functions.DelayTime(300); // Delay 300ms
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x16, 0x00, EEPROM.EEPROMAddress.ButtonSpeed }, Define.HIDDevice);
            Functions.DelayTime(50); // Delay 50ms
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x17, 0x00, EEPROM.EEPROMAddress.ButtonSpeed }, Define.HIDDevice);
            Functions.DelayTime(50); // Delay 50ms
            Functions.SetFeature(new byte[] { 0x0C, 0xDE, 0x19, 0x00, 0x10 }, Define.HIDDevice);
            Functions.DelayTime(50); // Delay 50ms
            Functions.SetFeature(new byte[] { 0x0C, 0xC4, 0x00, 0x01 }, Define.HIDDevice);
        }

        private void Save_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only Profile1 writes to the device. In other modes the Save button is still
            // disabled.
            if (Mode == "Profile1")
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Macro1's length bounds all eight copies, so every Macro and MouseMacro array
                // must be at least that long.
                for (int i = 0; i <  EEPROM.EEPROMAddress.Macro1.Length; i++)
                {
                    EEPROM.EEPROMAddress.MouseMacro1[i] = EEPROM.EEPROMAddress.Macro1[i];
                    EEPROM.EEPROMAddress.MouseMacro2[i] = EEPROM.EEPROMAddress.Macro2[i];
                    EEPROM.EEPROMAddress.MouseMacro3[i] = EEPROM.EEPROMAddress.Macro3[i];
                    EEPROM.EEPROMAddress.MouseMacro4[i] = EEPROM.EEPROMAddress.Macro4[i];
                    EEPROM.EEPROMAddress.MouseMacro5[i] = EEPROM.EEPROMAddress.Macro5[i];
                    EEPROM.EEPROMAddress.MouseMacro6[i] = EEPROM.EEPROMAddress.Macro6[i];
                    EEPROM.EEPROMAddress.MouseMacro7[i] = EEPROM.EEPROMAddress.Macro7[i];
                    EEPROM.EEPROMAddress.MouseMacro8[i] = EEPROM.EEPROMAddress.Macro8[i];
                }
                savemousedata();
                Mouse.OverrideCursor = null;
            }
            SaveButtonDIS();
        }

        private void Apply_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Apply_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Apply, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        private void Apply_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(Apply, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_n.png", UriKind.Absolute), Color7);
        }

        private void Apply_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Apply, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        private void Apply_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Apply, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_un.png", UriKind.Absolute), Color7);
        }

        private void Default_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = false;
        }

        private void Default_MouseEnter(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Hand;
            MainPage.LabelSet.BackGround(Default, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_o.png", UriKind.Absolute), Color7);
        }

        private void Default_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainPage.LabelSet.BackGround(Default, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_n.png", UriKind.Absolute), Color7);
        }

        private void Default_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainPage.LabelSet.BackGround(Default, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_d.png", UriKind.Absolute), Color7);
        }

        private void Default_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Mode == "Profile1")
            {
                if (MainPage.LabelSet.Page1S == true)
                {
                    // Every defaults page copies Default[j + 48] into ProfileData[j]. Here j runs
                    // over 23..62, the button entries.
                    for (int i = 27; i < 67; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i - 4] = Properties.Resources.Default[i + 44];
                        EEPROM.EEPROMAddress.MouseProfileData[i - 4] = Properties.Resources.Default[i + 44];
                    }
                    LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, true, Mode);
                }
                else if (MainPage.LabelSet.Page2S == true)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = Properties.Resources.Default[i + 48];
                        EEPROM.EEPROMAddress.MouseProfileData[i] = Properties.Resources.Default[i + 48];
                    }
                    // The Default resource must hold at least 0x409F bytes for this read.
                    EEPROM.EEPROMAddress.Acc = Properties.Resources.Default[0x409E];
                    EEPROM.EEPROMAddress.ButtonSpeed = 0x10;
                    // PerformaceSet only refreshes while Page2S is false, so the flag is cleared
                    // first to make it reload the restored values.
                    MainPage.LabelSet.Page2S = false;
                    PerformaceSet();
                }
                else if (MainPage.LabelSet.Page3S == true)
                {
                    for (int i = 12; i < 0x17; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = Properties.Resources.Default[i + 48];
                        EEPROM.EEPROMAddress.MouseProfileData[i] = Properties.Resources.Default[i + 48];
                    }
                    MainPage.LabelSet.Page3S = false;
                    CalibrationSet();
                }
                else if (MainPage.LabelSet.Page4S == true)
                {
                    // Zeroed sniper values make the next save take the SQ == 0 path, which sends
                    // them and leaves 0x0E cleared.
                    SQ = 0; SM = 0; SH = 0; BSQ = 0; BSM = 0; BSH = 0;
                    CalONCheck.IsChecked = false;
                }
            }
            else
            {
                // Outside Profile1 only the working ProfileData is restored. The Mouse* mirrors
                // are left as they were.
                if (MainPage.LabelSet.Page1S == true)
                {
                    for (int i = 0x1B; i < 67; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i - 4] = Properties.Resources.Default[i + 44];
                    }
                   LoadUIKeySetting(EEPROM.EEPROMAddress.ProfileData, false, null);
                }
                else if (MainPage.LabelSet.Page2S == true)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = Properties.Resources.Default[i + 48];
                    }
                    MainPage.LabelSet.Page2S = false;
                    PerformaceSet();
                }
                else if (MainPage.LabelSet.Page3S == true)
                {
                    for (int i = 12; i < 0x17; i++)
                    {
                        EEPROM.EEPROMAddress.ProfileData[i] = Properties.Resources.Default[i + 48];
                    }
                    MainPage.LabelSet.Page3S = false;
                    CalibrationSet();
                }
                else if (MainPage.LabelSet.Page4S == true)
                {
                    SQ = 0; SM = 0; SH = 0; BSQ = 0; BSM = 0; BSH = 0;CalONCheck.IsChecked = false;
                }
            }
            // Defaults change only memory, so Save is re-enabled for writing them to the device.
            SaveButtonEN();
            MainPage.LabelSet.BackGround(Default, new Uri("pack://application:,,,/GLADIUS;component/Resources/btm_un.png", UriKind.Absolute), Color3);
        }

        private void ButtonSet()
        {
            Pagechange = true;
            // Nothing is switched when page 1 is already the selected page.
            if (MainPage.LabelSet.Page1S == false)
            {
                MainPage.LabelSet.Page_Select(true, false, false, false, false, false);

                ButtonAss.IsEnabled = true;
                Performace_G.IsEnabled = false;
                Surface_G.IsEnabled = false;
                Page4.IsEnabled = false;

                ButtonAss.Visibility = Visibility.Visible;
                Performace_G.Visibility = Visibility.Hidden;
                Surface_G.Visibility = Visibility.Hidden;
                Page4.Visibility = Visibility.Hidden;
Mouse.OverrideCursor = null;
            }
            Pagechange = false;
        }

        private void PerformaceSet()
        {
            Pagechange = true;
            if (MainPage.LabelSet.Page2S == false)
            {
                try
                {
                    // Acc holds deceleration in its high hex digit and acceleration in its low
                    // one. For example, 0x3A gives acceleration 10 and deceleration 3. Values
                    // below 0x10 have one digit and give deceleration 0.
                    if (Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Length < 2)
                    {
                        Accelerationslider.Value = EEPROM.EEPROMAddress.Acc; Decelerationslider.Value = 0;
                    }
                    else
                    {
                        string ACCH = Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Substring(1, 1);//Layer A & Speed
                        string DECH = Convert.ToString(EEPROM.EEPROMAddress.Acc, 16).Substring(0, 1);
                        Accelerationslider.Value = Convert.ToInt16(ACCH, 16); Decelerationslider.Value = Convert.ToInt16(DECH, 16);
                    }
                }
                catch (SystemException)
                {
                    // Any failure while converting or assigning resets both sliders to 0.
                    Accelerationslider.Value = 0; Decelerationslider.Value = 0;
                }
                // Stored speeds run from 0x08 to 0x20 in steps of 4, giving slider = (speed - 4) /
                // 4. For example, 0x10 gives 3. Unknown codes show as 1.
                switch (EEPROM.EEPROMAddress.ButtonSpeed)
                {
                    case 0x08:
                        BSlider.Value = 1;
                        break;
                    case 0x0C:
                        BSlider.Value = 2;
                        break;
                    case 0x10:
                        BSlider.Value = 3;
                        break;
                    case 0x14:
                        BSlider.Value = 4;
                        break;
                    case 0x18:
                        BSlider.Value = 5;
                        break;
                    case 0x1C:
                        BSlider.Value = 6;
                        break;
                    case 0x20:
                        BSlider.Value = 7;
                        break;
                    default:
                        BSlider.Value = 1;
                        break;
                }
                // Unknown polling codes show as 4, the same as 0x01.
                switch (EEPROM.EEPROMAddress.ProfileData[0])
                {
                    case 0x00:
                        Pollslider.Value = 6;
                        break;
                    case 0x01:
                        Pollslider.Value = 4;
                        break;
                    case 0x02:
                        Pollslider.Value = 3;
                        break;
                    case 0x04:
                        Pollslider.Value = 2;
                        break;
                    case 0x08:
                        Pollslider.Value = 1;
                        break;
                    case 0x10:
                        Pollslider.Value = 5;
                        break;
                    default:
                        Pollslider.Value = 4;
                        break;
                }
                // The angle byte carries the high bit, so 0x81..0x8A map to 1..10. Anything else,
                // including bytes below 0x80 which give negative ints here, shows as 1.
                switch (EEPROM.EEPROMAddress.ProfileData[1]-128 )
                {
                    case 0x01:
                        Angelslider.Value = 1;
                        break;
                    case 0x02:
                        Angelslider.Value = 2;
                        break;
                    case 0x03:
                        Angelslider.Value = 3;
                        break;
                    case 0x04:
                        Angelslider.Value = 4;
                        break;
                    case 0x05:
                        Angelslider.Value = 5;
                        break;
                    case 0x06:
                        Angelslider.Value = 6;
                        break;
                    case 0x07:
                        Angelslider.Value = 7;
                        break;
                    case 0x08:
                        Angelslider.Value = 8;
                        break;
                    case 0x09:
                        Angelslider.Value = 9;
                        break;
                    case 0x0A:
                        Angelslider.Value = 10;
                        break;
                    default:
                        Angelslider.Value = 1;
                        break;
                }
                //Set textbox Value
                DPIV.Text = ((int)EEPROM.EEPROMAddress.ProfileData[4] * 50).ToString();
                DPIV1.Text = ((int)EEPROM.EEPROMAddress.ProfileData[6] * 50).ToString();
                //Set DPI Btn.
                double DefaultStep = (double)(360 - (R2 - R1)) / (double)128;
                // DefaultStep spreads 128 raw DPI units over the part of the circle outside
                // R1..R2. Raw 0 sits at R2 and raw 128 lands at R2 + 360 - (R2 - R1) = R1 + 360.
                // For example, with R2 - R1 = 40 the step is 320 / 128 = 2.5 degrees per unit.
                RotateTransform RotateD = new RotateTransform((double)EEPROM.EEPROMAddress.ProfileData[4] * DefaultStep + R2);

                // Angles past 360 are wrapped back by 360 and drawn by Cycle1; the rest go to
                // Cycle2. The RotateTransform keeps the unwrapped angle.
                if ((double)EEPROM.EEPROMAddress.ProfileData[4] * DefaultStep + R2 > 360)
                {
                    Cycle1(DPIC1, (double)EEPROM.EEPROMAddress.ProfileData[4] * DefaultStep + R2 - 360);
                }
                else
                {
                    Cycle2(DPIC1, (double)EEPROM.EEPROMAddress.ProfileData[4] * DefaultStep + R2);
                }

                asd.RenderTransform = RotateD;
                RotateD = new RotateTransform((double)EEPROM.EEPROMAddress.ProfileData[6] * DefaultStep + R2);
                if ((double)EEPROM.EEPROMAddress.ProfileData[6] * DefaultStep + R2 > 360)
                {
                    Cycle1(DPIC2, (double)EEPROM.EEPROMAddress.ProfileData[6] * DefaultStep + R2 - 360);
                }
                else
                {
                    Cycle2(DPIC2, (double)EEPROM.EEPROMAddress.ProfileData[6] * DefaultStep + R2);
                }

                asd1.RenderTransform = RotateD;
                RotateD = null;
                Pagechange = false;
                ButtonAss.IsEnabled = false;
                Performace_G.IsEnabled = true;
                Surface_G.IsEnabled = false;
                Page4.IsEnabled = false;
                ButtonAss.Visibility = Visibility.Hidden;
                Performace_G.Visibility = Visibility.Visible;
                Surface_G.Visibility = Visibility.Hidden;
                Page4.Visibility = Visibility.Hidden;
                MainPage.LabelSet.Page_Select(false, true, false, false, false, false);
                Mouse.OverrideCursor = null;
            }

           
        }
    }
}
