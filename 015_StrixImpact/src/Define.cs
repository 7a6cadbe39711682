// Constants and key tables of the StrixImpact pages (Interface, Buttons, KeyAssignment, Macro).
// The keyboard tables are ClaymoreAgent.KeyTable's where the data is the same.
using System;
using System.Linq;

namespace StrixImpact
{
    public class Define
    {
        public const int NOT_FOUND = -1;

        // Interface's progress timer reads RETURN_CODE_DEFAULT as "ISP.exe still running";
        // 0x23 is the block-done code the update tools exit with.
        public const int RETURN_CODE_DEFAULT = -1;
        public const int RETURN_CODE_BUILD_TOOL_ITSELF = 0x23;

        // Key statistics: 16 x 8 keys read by 6 commands of 3 rows each (5 x 24 + 8 = 128).
        public const int KEYTABLE_COL_NUM = 16;
        public const int KEYTABLE_ROW_NUM = 8;
        public const int KEYTABLE_COMMAND_NUM = 6;
        public const int KEYTABLE_TIMES_EACH_COMMAND = 3;
        // Bytes of a key code or a macro delay sent to the mouse.
        public const int KEYTABLE_TIMER_LENGTH = 2;
        public const int FW_LENGTH_SIZE = 4;

        // Macro events flashed per command.
        public const int MACROFLASH_KEY_NUM = 10;
        public const byte MACRO_TYPE_STOP_MACRO_WHEN_KEY_IS_RELEASED = 0;
        public const byte MACRO_TYPE_CONTINUOUS_MACRO_UNTIL_NEXT_PRESSED = 1;
        public const byte MACRO_EVENT_KEY_UP = 0;
        public const byte MACRO_EVENT_KEY_DOWN = 1;
        // Page of the mouse events (clicks, scroll) in a macro.
        public const byte PAGE_11 = 0x11;

        public const int PROGRESS_GENARAL = 0;
        public const int PROGRESS_AFTER_RESET = 3;
        public const int PROGRESS_SEARCH_EXTENION = 10;
        public const int PROGRESS_P_W_CRC_FW = 60;
        public const int PROGRESS_PRIMARY_FW = 100;

        public const int DPI_COLOUR_QUANTITY_SINGLE = 1;
        public const int DPI_COLOUR_QUANTITY_RANDOM = 4;

        public class KeyTable
        {
            public static string[,] KEY_NAME = ClaymoreAgent.KeyTable.KEY_NAME;
            public static int[,] KEY_CODE = ClaymoreAgent.KeyTable.KEY_CODE;
            public static string[] MULTIMEDIA = ClaymoreAgent.KeyTable.MULTIMEDIA;
            public static int[] MULTIMEDIA_KEY_CODE = ClaymoreAgent.KeyTable.MULTIMEDIA_KEY_CODE;
            public static string[] WINDOWS_SHORTCUTS = ClaymoreAgent.KeyTable.WINDOWS_SHORTCUTS;

            // [0..5] are the six buttons' own codes (button 1 to 6); [9] (511) leaves the button
            // to the software: keyboard keys, macro, shortcut.
            public static int[] MOUSE_KEY_CODE = new int[]
            {
                496, 497, 498, 488, 489, 486, 484, 485, 487, 511
            };

            public static string[] MOUSE_NAME = new string[]
            {
                ClaymoreAgent.KeyTable.MOUSE_NAME[0], ClaymoreAgent.KeyTable.MOUSE_NAME[1],
                "Middle Button", "Scroll Up", "Scroll Down", "DPI Switch", "Backward", "Forward", "DPI Down", "Disable"
            };

            // VirtualKeys' mouse codes: 1 left, 2 right, 3 middle, 4/5 wheel up/down, 7/8 side buttons.
            public static int[] VIRTUAL_MOUSE_KEY_CODE = new int[] { 1, 2, 3, 4, 5, 6, 7, 8 };

            // Modifier-like keys KeyAssignment takes up to three of: shown name, WPF Key name, HID code.
            // WPF reports Alt as Key "System" (ParserKey then checks SystemKey for LeftAlt/RightAlt),
            // and Key.Snapshot as "PrintScreen" (.NET's name for that value).
            public static string[] KEY_NAME_SYSTEM_KEY = new string[]
            {
                "L-Ctrl", "R-Ctrl", "L-Shift", "R-Shift", "L-Alt", "R-Alt", "L-Win", "R-Win",
                "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12",
                "Esc", "PrintScreen", "ScrollLock", "Break/Pause", "App"
            };
            public static string[] KEY_NAME_SYSTEM_KEY_S = new string[]
            {
                "LeftCtrl", "RightCtrl", "LeftShift", "RightShift", "System", "RightAlt", "LWin", "RWin",
                "F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12",
                "Escape", "PrintScreen", "Scroll", "Pause", "Apps"
            };
            public static int[] KEY_CODE_SYSTEM_KEY = KEY_NAME_SYSTEM_KEY.Select(s => s == "R-Win" ? 0xE7 : CodeOf(s)).ToArray();

            // The one normal key of a combination; ParserKey reads the first 79. Each entry is the
            // one name Key.ToString() gives a key (Enter, not Return; Capital, not CapsLock; Prior
            // and Next for PageUp and PageDown), so every entry can match. Clear is Num 5 with
            // NumLock off.
            public static string[] KEY_NAME_COMBINE_KEY_NORMAL = new string[]
            {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
                "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z",
                "1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
                "Enter", "Backspace", "Tab", "Space", "CapsLock",
                "-", "=", "[", "]", "\\", ";", "'", "`", ",", ".", "/",
                "Insert", "Delete", "Home", "End", "PageUp", "PageDown",
                "Left Arrow", "Up Arrow", "Right Arrow", "Down Arrow",
                "Num 0", "Num 1", "Num 2", "Num 3", "Num 4", "Num 5", "Num 6", "Num 7", "Num 8", "Num 9",
                "Num *", "Num +", "Num -", "Num .", "Num /", "Num Lock", "Num 5"
            };
            public static string[] KEY_NAME_COMBINE_KEY_NORMAL_S = new string[]
            {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
                "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z",
                "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D0",
                "Enter", "Back", "Tab", "Space", "Capital",
                "OemMinus", "OemPlus", "OemOpenBrackets", "Oem6", "Oem5", "Oem1", "OemQuotes", "Oem3", "OemComma", "OemPeriod", "OemQuestion",
                "Insert", "Delete", "Home", "End", "Prior", "Next",
                "Left", "Up", "Right", "Down",
                "NumPad0", "NumPad1", "NumPad2", "NumPad3", "NumPad4", "NumPad5", "NumPad6", "NumPad7", "NumPad8", "NumPad9",
                "Multiply", "Add", "Subtract", "Decimal", "Divide", "NumLock", "Clear"
            };
            public static int[] KEY_CODE_COMBINE_KEY_NORMAL = KEY_NAME_COMBINE_KEY_NORMAL.Select(CodeOf).ToArray();

            // HID code of a name in the 16 x 8 table (Win/Shift/Ctrl/Alt right keys included).
            private static int CodeOf(string strName)
            {
                for (int col = 0; col < KEY_NAME.GetLength(0); col++)
                    for (int row = 0; row < KEY_NAME.GetLength(1); row++)
                        if (KEY_NAME[col, row] == strName)
                            return KEY_CODE[col, row];
                return 0;
            }
        }
    }

    public enum CommandDef
    {
        KEY_NORMAL = 0x01,
        KEY_LAST = 0x02,
        W_RAM = 0x10,
        W_PROFILE = 0x11,
        W_MACRO = 0x12,
        W_CHANGE_KEY = 0x13,
        W_WIN7_LIGHTING_EFFECT = 0x14,
        W_ROGMODE_SETTING = 0x15,
        CANCEL_MACRO = 0x16,
        R_PROFILE = 0x20,
        R_LOCK_STATUS = 0x21,
        // R_KEY_TABLE .. R_KEY_TABLE + 15: the key-statistics reads.
        R_KEY_TABLE = 0x30,
        RESET_CHIP = 0x50,
        ADDRESS_CHIP = 0x51,
        ADDRESS_MAIN_FLASH = 0x52,
        CLEAR_F68 = 0x68
    }

    // Upgrade status passed to Interface.upgradeCallback: UPGRADE_COMPLETE, the failures
    // (UPGRADE_UPGRADE_FAILED .. UPGRADE_SEARCH_PRIMARY_DEVICE_FAILED), or a step in progress.
    public class StatusDef
    {
        public const int UPGRADE_COMPLETE = 1040;
        public const int UPGRADE_FW_DOWNLOAD = 1041;
        public const int UPGRADE_RESET_CHIP = 1042;
        public const int UPGRADE_W_CRC_FLASH = 1043;
        public const int UPGRADE_UPGRADE_FAILED = 1044;
        public const int UPGRADE_RESET_CHIP_FAILED = 1045;
        public const int UPGRADE_SEARCH_EXTENION_DEVICE_FAILED = 1046;
        public const int UPGRADE_FW_SECURITY_FAILED = 1047;
        public const int UPGRADE_BOOT_FLASH_FAILED = 1048;
        public const int UPGRADE_W_CRC_BOOT_FAILED = 1049;
        public const int UPGRADE_SEARCH_PRIMARY_DEVICE_FAILED = 1050;
    }

    public class PidVid
    {
        public const int VID = 0x0B05;
        public const int PID = 0x1847;
        public const int USAGE_PAGE_EXTENION = 0xFF01;
        public const int USAGE_EXTENION = 0x01;
    }

    public enum EffectDef
    {
        EFFECT_CHOOSE_STATIC = 0
    }

    // Mouse events in a flashed macro (page PAGE_11): low bytes of the buttons' codes.
    public enum KEY_MAP_TABLE
    {
        KEY_MAP_LEFT_CLICK = 0xF0,
        KEY_MAP_RIGHT_CLICK = 0xF1,
        KEY_MAP_SCROLL_CLICK = 0xF2,
        KEY_MAP_SCROLL_UP = 0xE8,
        KEY_MAP_SCROLL_DOWN = 0xE9
    }
}
