using System;
using System.Runtime.InteropServices;

namespace GladiusII
{
    public class VirtualKeys
    {

        #region VirtualKeys's getInstance
        private static VirtualKeys m_instance = null;

        public static VirtualKeys getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new VirtualKeys();
            }

            return m_instance;
        }
        #endregion

        #region - constructor

        public VirtualKeys()
        {
            m_instance = this;
        }

        #endregion

        #region - - - - - - - - INPUT - - - - - - - - - - - - - - - - - - - - - -

        [StructLayout(LayoutKind.Explicit)]
        internal struct Input
        {
            [FieldOffset(0)]
            public int type;
            // The union follows type at pointer alignment: offset 8 on 64-bit Windows.
            [FieldOffset(8)]
            public MOUSEINPUT mi;
            [FieldOffset(8)]
            public KEYBDINPUT ki;
            [FieldOffset(8)]
            public HARDWAREINPUT hi;
        }

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern uint SendInput(uint nInputs, Input[] pInputs, int cbSize);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetTickCount();


        internal class INPUT
        {
            public const int MOUSE = 0;
            public const int KEYBOARD = 1;
            public const int HARDWARE = 2;
        }

        internal struct MOUSEINPUT
        {
            public Int32 dx;
            public Int32 dy;
            public Int32 mouseData;
            public Int32 dwFlags;
            public Int32 time;
            public IntPtr dwExtraInfo;
        }

        internal struct KEYBDINPUT
        {
            public Int16 wVk;
            public Int16 wScan;
            public Int32 dwFlags;
            public Int32 time;
            public IntPtr dwExtraInfo;
        }

        internal struct HARDWAREINPUT
        {
            public Int32 uMsg;
            public Int16 wParamL;
            public Int16 wParamH;
        }

        private class KEYBOARDFLAG
        {
            public const int EXTENDEDKEY = 0x0001;
            public const int KEYUP = 0x0002;
            public const int UNICODE = 0x0004;
            public const int SCANCODE = 0x0008;
        }

        private class MOUSEFLAG
        {
            public const int MOVE = 0x0001;
            public const int LEFTDOWN = 0x0002;
            public const int LEFTUP = 0x0004;
            public const int RIGHTDOWN = 0x0008;
            public const int RIGHTUP = 0x0010;
            public const int MIDDLEDOWN = 0x0020;
            public const int MIDDLEUP = 0x0040;
            public const int XDOWN = 0x0080;
            public const int XUP = 0x0100;
            public const int VIRTUALDESK = 0x0400;
            public const int WHEEL = 0x0800;
            public const int ABSOLUTE = 0x8000;

        }

        #endregion


        public void SendKbKeyDown(Int16 key)
        {
            Input[] inputs = new Input[1];

            inputs[0].type = INPUT.KEYBOARD;
            inputs[0].ki.wVk = key;
            inputs[0].ki.time = GetTickCount();
            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(inputs[0]));
        }

        public void SendKbKeyUp(Int16 key)
        {
            Input[] inputs = new Input[1];

            inputs[0].type = INPUT.KEYBOARD;
            inputs[0].ki.wVk = key;
            inputs[0].ki.dwFlags = KEYBOARDFLAG.KEYUP;
            inputs[0].ki.time = GetTickCount();

            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(inputs[0]));
        }

        public void SendMsKeyDown(Int16 key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.MOUSE;
            inputs[0].mi.dx = 0;//value:-65535~65535, >0, right/up; <0 left/down, big->fast
            inputs[0].mi.dy = 0;//value:-65535~65535, >0, right/up; <0 left/down, big->fast
            inputs[0].mi.dwExtraInfo = new System.IntPtr(0); //clear
            inputs[0].mi.time = 0; //時戳, 0:表示由系統來產生時戳

            inputs[0].mi.mouseData = 0;
            if (key == 1)//lmb
            {
                inputs[0].mi.dwFlags = MOUSEFLAG.LEFTDOWN;
            }
            else if (key == 2)//rmb
            {
                inputs[0].mi.dwFlags = MOUSEFLAG.RIGHTDOWN;
            }
            else if (key == 3)//mbtn
            {
                inputs[0].mi.dwFlags = MOUSEFLAG.MIDDLEDOWN;
            }
            else if (key == 4)//roll up
            {
                inputs[0].mi.mouseData = 60;
                inputs[0].mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == 5)
            {// roll down
                inputs[0].mi.mouseData = -60;
                inputs[0].mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == 7)//x1
            {
                inputs[0].mi.mouseData = 1;
                inputs[0].mi.dwFlags = MOUSEFLAG.XDOWN;
            }
            else if (key == 8)//x2
            {
                inputs[0].mi.mouseData = 2;
                inputs[0].mi.dwFlags = MOUSEFLAG.XDOWN;
            }

            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(inputs[0]));
        }

        public void SendMsKeyUp(Int16 key)
        {
            Input[] inputs = new Input[1];

            inputs[0].type = INPUT.MOUSE;
            inputs[0].mi = new MOUSEINPUT();
            inputs[0].mi.dx = 0;//value:-65535~65535, >0, right/up; <0 left/down, big->fast
            inputs[0].mi.dy = 0;//value:-65535~65535, >0, right/up; <0 left/down, big->fast
            inputs[0].mi.dwExtraInfo = new System.IntPtr(0); //清除
            inputs[0].mi.time = 0; //時戳, 0:表示由系統來產生時戳

            inputs[0].mi.mouseData = 0;
            if (key == 1)//lmb
            {
                inputs[0].mi.dwFlags = MOUSEFLAG.LEFTUP;
            }
            else if (key == 2)//rmb
            {
                inputs[0].mi.dwFlags = MOUSEFLAG.RIGHTUP;
            }
            else if (key == 3)//mbtn
            {
                inputs[0].mi.dwFlags = MOUSEFLAG.MIDDLEUP;
            }
            else if (key == 4)//roll up
            {
                inputs[0].mi.mouseData = 30;
                inputs[0].mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == 5)
            {//roll down
                inputs[0].mi.mouseData = -30;
                inputs[0].mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == 7)//x1
            {
                inputs[0].mi.mouseData = 1;
                inputs[0].mi.dwFlags = MOUSEFLAG.XUP;
            }
            else if (key == 8)//x2
            {
                inputs[0].mi.mouseData = 2;
                inputs[0].mi.dwFlags = MOUSEFLAG.XUP;
            }

            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(inputs[0]));
        }
    }
}
