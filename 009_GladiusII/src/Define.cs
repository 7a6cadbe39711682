using System;

namespace GladiusII
{
    /// <summary>
    /// Key tables of the 009 pages. The first nine entries of MOUSE_KEY_CODE are the
    /// buttons' own codes in button order 1 to 9 (the codes ResetKeyChange restores); the keyboard
    /// tables are the ones of ClaymoreAgent.KeyTable where the data is the same.
    /// </summary>
    public class Define
    {
        public class KeyTable
        {
            // 511 leaves the button to the software (macro, shortcut, key combination).
            public static int[] MOUSE_KEY_CODE = new int[]
            {
                496, 497, 498, 488, 489, 486, 484, 485, 487, 511, 511
            };

            public static string[] MOUSE_NAME = new string[]
            {
                ClaymoreAgent.KeyTable.MOUSE_NAME[0], ClaymoreAgent.KeyTable.MOUSE_NAME[1],
                "Middle Button", "Scroll Up", "Scroll Down", "DPI Up", "Backward", "Forward", "DPI Down",
                "Disable", "Disable"
            };

            public static string[] MULTIMEDIA = ClaymoreAgent.KeyTable.MULTIMEDIA;
            public static int[] MULTIMEDIA_KEY_CODE = ClaymoreAgent.KeyTable.MULTIMEDIA_KEY_CODE;
            public static string[] WINDOWS_SHORTCUTS = ClaymoreAgent.KeyTable.WINDOWS_SHORTCUTS;

            // [16,8]: a virtual-key code and the HID code at the same place.
            public static int[,] VIRTUAL_KEY_CODE = ClaymoreAgent.KeyTable.VIRTUAL_KEY_CODE;
            public static int[,] KEY_CODE = ClaymoreAgent.KeyTable.KEY_CODE;

            // Keys that may be held together (KeyAssignment.ParserKey scans the first 25). _S is the
            // WPF Key name, KEY_CODE_ the virtual-key code; Alt arrives as Key.System.
            public static string[] KEY_NAME_SYSTEM_KEY = new string[]
            {
                "L-Alt", "L-Ctrl", "R-Ctrl", "L-Shift", "R-Shift", "L-Win", "App", "Insert", "Delete",
                "Home", "End", "PageUp", "PageDown", "Left Arrow", "Up Arrow", "Right Arrow", "Down Arrow",
                "PrintScreen", "ScrollLock", "Break/Pause", "CapsLock", "Num Lock", "Esc", "L-Alt", "R-Alt"
            };
            public static string[] KEY_NAME_SYSTEM_KEY_S = new string[]
            {
                "System", "LeftCtrl", "RightCtrl", "LeftShift", "RightShift", "LWin", "Apps", "Insert", "Delete",
                "Home", "End", "Prior", "Next", "Left", "Up", "Right", "Down",
                "PrintScreen", "Scroll", "Pause", "Capital", "NumLock", "Escape", "LeftAlt", "RightAlt"
            };
            public static int[] KEY_CODE_SYSTEM_KEY = new int[]
            {
                0xA4, 0xA2, 0xA3, 0xA0, 0xA1, 0x5B, 0x5D, 0x2D, 0x2E,
                0x24, 0x23, 0x21, 0x22, 0x25, 0x26, 0x27, 0x28,
                0x2C, 0x91, 0x13, 0x14, 0x90, 0x1B, 0xA4, 0xA5
            };

            // The one key that ends a combination (ParserKey scans the first 79).
            public static string[] KEY_NAME_COMBINE_KEY_NORMAL = new string[]
            {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
                "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z",
                "0", "1", "2", "3", "4", "5", "6", "7", "8", "9",
                "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12",
                "Num 0", "Num 1", "Num 2", "Num 3", "Num 4", "Num 5", "Num 6", "Num 7", "Num 8", "Num 9",
                "Num *", "Num +", "Num -", "Num .", "Num /",
                ";", "=", ",", "-", ".", "/", "`", "[", "\\", "]", "'",
                "Space", "Enter", "Backspace", "Tab", "Enter"
            };
            public static string[] KEY_NAME_COMBINE_KEY_NORMAL_S = new string[]
            {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
                "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z",
                "D0", "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9",
                "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12",
                "NumPad0", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9",
                "Multiply", "Add", "Subtract", "Decimal", "Divide",
                "Oem1", "OemPlus", "OemComma", "OemMinus", "OemPeriod", "OemQuestion", "Oem3", "OemOpenBrackets", "Oem5", "Oem6", "OemQuotes",
                "Space", "Enter", "Back", "Tab", "Return"
            };
            public static int[] KEY_CODE_COMBINE_KEY_NORMAL = new int[]
            {
                0x41, 0x42, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4A, 0x4B, 0x4C, 0x4D,
                0x4E, 0x4F, 0x50, 0x51, 0x52, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 0x5A,
                0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39,
                0x70, 0x71, 0x72, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7A, 0x7B,
                0x60, 0x61, 0x62, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69,
                0x6A, 0x6B, 0x6D, 0x6E, 0x6F,
                0xBA, 0xBB, 0xBC, 0xBD, 0xBE, 0xBF, 0xC0, 0xDB, 0xDC, 0xDD, 0xDE,
                0x20, 0x0D, 0x08, 0x09, 0x0D
            };
        }
    }

    /// <summary>Entries of KeyAssignment's function combo, in its order.</summary>
    public enum OPTION_FUNCTIONS
    {
        MOUSE = 0,
        KEYBOARD = 1,
        MACRO = 2,
        WINDOWS_SHORTCUTS = 3,
        MEDIA = 4
    }

    /// <summary>Settings of the Performance page, one per Protocol.SetPerformance call.</summary>
    public enum MouseFunction
    {
        DPI_1,
        DPI_2,
        POLLING_RATE,
        BUTTON_RESPONSE,
        ANGLE_SNAPPING,
        ACCELERATION,
        DECELERATION
    }

    /// <summary>Performance settings as read from the device (slider positions).</summary>
    public class PerformanceInfo
    {
        public int iDPI1;
        public int iDPI2;
        public int iPollingRate;
        public int iButtonResponse;
        public int iSnap;
        public int iAcceleration;
        public int iDeceleration;
    }

    /// <summary>Lighting of the three areas (device effect numbers; brightness 0-4).</summary>
    public class EffectInfo
    {
        public int iLogoEffectIndex;
        public int iMouseWheelEffectIndex;
        public int iBaseEffectIndex;
        public int iLogoBrightness;
        public int iDirection;
        public bool bRandom;
        public int iLogoColorR;
        public int iLogoColorG;
        public int iLogoColorB;
        public int iMouseWheelColorR;
        public int iMouseWheelColorG;
        public int iMouseWheelColorB;
        public int iBaseColorR;
        public int iBaseColorG;
        public int iBaseColorB;
    }

    /// <summary>Surface calibration: type 0 preset, 1 manual; lift-off distance 0-2.</summary>
    public class CalibrationInfo
    {
        public bool bEnable;
        public int iType;
        public int iSurface;
        public int iDistance;
    }
}
