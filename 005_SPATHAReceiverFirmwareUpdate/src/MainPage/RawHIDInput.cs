using System;
using System.Runtime.InteropServices;

namespace MainPage
{
    /// <summary>
    /// user32 raw-input declarations: the registration entry that Functions.RegRawInput* fill,
    /// the device-name query of the GLADIUS window, and the frame read behind Functions.GetRawData.
    /// </summary>
    internal static class RawHIDInput
    {
        internal const uint RIDI_DEVICENAME = 0x20000007;
        internal const uint RID_INPUT = 0x10000003;

        [Flags]
        internal enum RIDEV : uint
        {
            REMOVE = 0x00000001,
            INPUTSINK = 0x00000100
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct RAWINPUTDEV
        {
            public ushort usUsagePage;
            public ushort usUsage;
            public RIDEV dwFlags;
            public IntPtr hwndTarget;
        }

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern uint GetRawInputDeviceInfo(IntPtr hDevice, uint uiCommand, IntPtr pData, ref uint pcbSize);

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern uint GetRawInputData(IntPtr hRawInput, uint uiCommand, byte[] pData, ref uint pcbSize, uint cbSizeHeader);
    }
}
