using System;
using System.Collections;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;

namespace MainPage
{
    internal partial class Functions
    {
        /// <summary>
        /// GetMName/GetPName decode with BIG5, which .NET offers only once the code-page provider
        /// is registered.
        /// </summary>
        static Functions()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Reads the WM_INPUT frame behind lParam and returns it in the layout RecordMacro and the
        /// GLADIUS window read; null when the frame cannot be read.
        /// </summary>
        internal static ArrayList[] GetRawData(IntPtr lParam)
        {
            uint HeaderSize = (uint)(8 + 2 * IntPtr.Size);
            uint Size = 0;
            RawHIDInput.GetRawInputData(lParam, RawHIDInput.RID_INPUT, null, ref Size, HeaderSize);
            if (Size == 0) return null;
            byte[] Raw = new byte[Size];
            if (RawHIDInput.GetRawInputData(lParam, RawHIDInput.RID_INPUT, Raw, ref Size, HeaderSize) != Size) return null;
            return ParseRawData(Raw);
        }

        /// <summary>
        /// Splits a RAWINPUT block into five lists (at most 3/8/6/1/1 entries, the sizes of
        /// Macro.initKeyDatax). [0] header: size, type (0 mouse, 1 keyboard, 2 HID), hDevice.
        /// Only the list of the frame's type is filled: [1] mouse: wheel delta (signed),
        /// usButtonFlags, usFlags, ulButtons, ulRawButtons, lLastX, lLastY, extra information;
        /// [2] keyboard: reserved, Flags, MakeCode, Message, extra information, VKey; [3] HID: the
        /// first (up to) four report bytes as a little-endian number; [4] HID: report size.
        /// </summary>
        internal static ArrayList[] ParseRawData(byte[] Raw)
        {
            int H = 8 + 2 * IntPtr.Size;
            if (Raw == null || Raw.Length < H) return null;
            ArrayList[] Data = new ArrayList[5];
            for (int i = 0; i < Data.Length; i++) Data[i] = new ArrayList();
            int Type = BitConverter.ToInt32(Raw, 0);
            Data[0].Add(BitConverter.ToInt32(Raw, 4));
            Data[0].Add(Type);
            Data[0].Add(IntPtr.Size == 8 ? new IntPtr(BitConverter.ToInt64(Raw, 8)) : new IntPtr(BitConverter.ToInt32(Raw, 8)));
            if (Type == 0)
            {
                Data[1].Add((int)BitConverter.ToInt16(Raw, H + 6));
                Data[1].Add((int)BitConverter.ToUInt16(Raw, H + 4));
                Data[1].Add((int)BitConverter.ToUInt16(Raw, H));
                Data[1].Add(BitConverter.ToUInt32(Raw, H + 4));
                Data[1].Add(BitConverter.ToUInt32(Raw, H + 8));
                Data[1].Add(BitConverter.ToInt32(Raw, H + 12));
                Data[1].Add(BitConverter.ToInt32(Raw, H + 16));
                Data[1].Add(BitConverter.ToUInt32(Raw, H + 20));
            }
            else if (Type == 1)
            {
                Data[2].Add((int)BitConverter.ToUInt16(Raw, H + 4));
                Data[2].Add((int)BitConverter.ToUInt16(Raw, H + 2));
                Data[2].Add((int)BitConverter.ToUInt16(Raw, H));
                Data[2].Add(BitConverter.ToInt32(Raw, H + 8));
                Data[2].Add(BitConverter.ToUInt32(Raw, H + 12));
                Data[2].Add((int)BitConverter.ToUInt16(Raw, H + 6));
            }
            else if (Type == 2)
            {
                int SizeHid = BitConverter.ToInt32(Raw, H);
                uint Report = 0;
                for (int i = Math.Min(Math.Min(SizeHid, 4), Raw.Length - H - 8) - 1; i >= 0; i--) Report = (Report << 8) | Raw[H + 8 + i];
                Data[3].Add(Report);
                Data[4].Add(SizeHid);
            }
            return Data;
        }

        /// <summary>
        /// Registers the keyboard only (INPUTSINK), so a key pressed while a window waits for one
        /// arrives as WM_INPUT and a mouse click does not.
        /// </summary>
        internal static unsafe void RegRawInput3(IntPtr Handle)
        {
            RawHIDInput.RAWINPUTDEV[] rawInputDevice = new RawHIDInput.RAWINPUTDEV[1];

            rawInputDevice[0].usUsagePage = 0x01;
            rawInputDevice[0].usUsage = 0x06;
            rawInputDevice[0].dwFlags = RawHIDInput.RIDEV.INPUTSINK;
            rawInputDevice[0].hwndTarget = Handle;
            if (!NativeMethods.RegisterRawInputDevices(
                rawInputDevice, 1,
                (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
            {
                throw new System.ComponentModel.Win32Exception(
                 System.Runtime.InteropServices.Marshal.GetLastWin32Error(),
                 "ListeningWindow::RegisterRawInputDevices");
            }
        }

        /// <summary>
        /// Gives every control of a window (walking into panels) the font of Language.FontName.
        /// </summary>
        internal static void SetControl(UIElementCollection Control)
        {
            for (int i = 0; Control.Count > i; i++)
            {
                if (Control[i] is Panel) SetControl(((Panel)Control[i]).Children);
                else if (Control[i] is System.Windows.Controls.Control) ((System.Windows.Controls.Control)Control[i]).FontFamily = new FontFamily(Language.FontName);
                else if (Control[i] is TextBlock) ((TextBlock)Control[i]).FontFamily = new FontFamily(Language.FontName);
            }
        }

        /// <summary>
        /// The version read of the update dialogs: 00 C4 08 asks for the version, and the 9-byte
        /// report 0 comes back with 0xB0 in byte 1 and the firmware version in byte 4. Returns the
        /// reply without its report id (so the version is at [3], where the hosts read it), or an
        /// empty array when the device gave no valid reply.
        /// </summary>
        internal static byte[] GetFirmwareVer(object DevicePath)
        {
            SetFeature(new byte[] { 0x00, 0xc4, 0x08, 0x00, 0x00, 0x00 }, DevicePath);
            DelayTime(100);
            byte[] FWVersion = GetFeature(0, DevicePath, 9);
            if (FWVersion.Length < 9 || FWVersion[1] != 0xB0) return new byte[0];
            byte[] Version = new byte[FWVersion.Length - 1];
            Array.Copy(FWVersion, 1, Version, 0, Version.Length);
            return Version;
        }
    }
}
