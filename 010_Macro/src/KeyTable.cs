/*
 * Holds fixed lookup data that turns a cell on a 17-by-8 key grid into a printed label and a key
 * code, with one pair of arrays per keyboard layout. Both arrays of a pair are indexed the same
 * way, [column, row], so a label and its code are read with the same two numbers from the matching
 * pair. Columns 11 to 16 are identical in every pair, and most layouts differ only in a few letter
 * and punctuation cells. Nothing here picks a layout or checks indices; callers choose the pair
 * and keep indices inside COL and ROW.
 */
namespace Macro
{
    /// <summary>
    /// Every member is static, so the tables are built once and shared by every reader, and an
    /// instance of the class carries no state of its own. The arrays are internal and not readonly,
    /// so any code in the assembly can read or overwrite an element, and a write is seen by every
    /// later reader. Every layout pair must keep the same shape and cell order, because a label
    /// array and a code array are read with the same two indices.
    /// </summary>
    public class KeyTable
    {
        /// <summary>
        /// Length of the first dimension of every table, the index the "Line" comments count: 17
        /// columns, numbered 0 to 16. For example, KEY_NAME_UK[16, 0] is "Left Click", the first
        /// cell of the last column. If this value no longer matches the arrays, a loop bounded by
        /// it either skips columns or throws IndexOutOfRangeException.
        /// </summary>
        public const int COL = 17;
        /// <summary>
        /// Length of the second dimension: each column has 8 cells, numbered 0 to 7. For example,
        /// KEY_NAME_UK[3, 5] gives "Space" and VIRTUAL_KEY_CODE_UK[3, 5] gives 32. A cell with no
        /// key holds "" in a label table and 0 in a code table. A 0 does not always mean an empty
        /// label, though: "Fn" at [8, 5] also holds 0, so the code alone can't tell an empty cell
        /// from a key that has no code.
        /// </summary>
        public const int ROW = 8;

        // Each internal array is the description of the key in that position of the keyboard.
        internal static string[,] KEY_NAME_UK = new string[,]
        {
            // Line 0
            {"Esc", "`", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "1", "2"},
            // Line 1
            {"F1", "3", "E", "D", "X", "C", "Q", "W"},
            // Line 2
            {"F2", "4", "R", "F", "V", "", "A", "S"},
            // Line 3
            {"F3", "5", "T", "G", "B", "Space", "\\", "Z"},
            // Line 4
            {"F4", "6", "Y", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "7", "U", "J", "M", "", "F11", "F12"},
            // Line 6
            {"F6", "8", "I", "K", ",", "", "", "Backspace"},
            // Line 7
            {"F7", "9", "O", "L", ".", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "0", "P", ";", "/", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", "-", "[", "'", "", "App", "Home", "End"},
            // Line 10
            {"F10", "=", "]", "#", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };

        // Each internal array is the code of each key.
        // If there is no key in that position, the code is ZERO
        internal static int[,] VIRTUAL_KEY_CODE_UK = new int[,]
        {
            // Line 0
            {27,192,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,81,87},
            // Line 2
            {113,52,82,70,86,0,65,83},
            // Line 3
            {114,53,84,71,66,32,226,90},
            // Line 4
            {115,54,89,72,78,0,91,164},
            // Line 5
            {116,55,85,74,77,0,122,123},
            // Line 6
            {117,56,73,75,188,0,0,8},
            // Line 7
            {118,57,79,76,190,165,0,13},
            // Line 8
            {119,48,80,186,191,0,45,46},
            // Line 9
            {120,189,219,222,0,93,36,35},
            // Line 10
            {121,187,221,220,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };

        // French
        internal static string[,] KEY_NAME_FR = new string[,]
        {
            // Line 0
            {"Esc", "²", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "&", "é"},
            // Line 1
            {"F1", "\"", "E", "D", "X", "C", "A", "Z"},
            // Line 2
            {"F2", "'", "R", "F", "V", "", "Q", "S"},
            // Line 3
            {"F3", "(", "T", "G", "B", "Space", "<", "W"},
            // Line 4
            {"F4", "-", "Y", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "è", "U", "J", ",", "", "F11", "F12"},
            // Line 6
            {"F6", "_", "I", "K", ";", "", "", "Backspace"},
            // Line 7
            {"F7", "ç", "O", "L", ":", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "à", "P", "M", "!", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", ")", "^", "ù", "", "App", "Home", "End"},
            // Line 10
            {"F10", "=", "$", "*", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };

        /// <summary>
        /// Codes for the French labels above. Where a printed letter moves, its code moves with it:
        /// [1, 6] holds "Q" and 81 in the UK pair but "A" and 65 here, and "Q" with 81 sits at [2,
        /// 6] instead. "&amp;" at [0, 6] carries 49, the code the UK pair gives "1" in that cell.
        /// In this table and every other code table, 13 appears at two cells, "Enter" at [7, 7] and
        /// "Num Enter" at [15, 2], so searching by code can't tell those two keys apart.
        /// </summary>
        internal static int[,] VIRTUAL_KEY_CODE_FR = new int[,]
        {
            // Line 0
            {27,222,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,65,90},
            // Line 2
            {113,52,82,70,86,0,81,83},
            // Line 3
            {114,53,84,71,66,32,226,87},
            // Line 4
            {115,54,89,72,78,0,91,164},
            // Line 5
            {116,55,85,74,188,0,122,123},
            // Line 6
            {117,56,73,75,190,0,0,8},
            // Line 7
            {118,57,79,76,191,165,0,13},
            // Line 8
            {119,48,80,77,223,0,45,46},
            // Line 9
            {120,219,221,192,0,93,36,35},
            // Line 10
            {121,187,186,220,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };

        // German
        internal static string[,] KEY_NAME_DE = new string[,]
        {
            // Line 0
            {"Esc", "^", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "1", "2"},
            // Line 1
            {"F1", "3", "E", "D", "X", "C", "Q", "W"},
            // Line 2
            {"F2", "4", "R", "F", "V", "", "A", "S"},
            // Line 3
            {"F3", "5", "T", "G", "B", "Space", "<", "Y"},
            // Line 4
            {"F4", "6", "Z", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "7", "U", "J", "M", "", "F11", "F12"},
            // Line 6
            {"F6", "8", "I", "K", ",", "", "", "Backspace"},
            // Line 7
            {"F7", "9", "O", "L", ".", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "0", "P", "Ö", "-", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", "ß", "Ü", "Ä", "", "App", "Home", "End"},
            // Line 10
            {"F10", "´", "+", "#", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };

        /// <summary>
        /// The German codes match the Spanish and Italian tables below in every cell but two. [3,
        /// 7] "Y" holds 89 and [4, 2] "Z" holds 90, where those tables hold 90 and 89. Letter codes
        /// follow their labels, so swapping two labels means swapping their codes as well;
        /// otherwise the label and code read from one cell would name different letters. The labels
        /// give no order to the codes: "Ö" at [8, 3] is 192 while "Ü" at [9, 2] is 186, so each
        /// value has to be looked up by its cell.
        /// </summary>
        internal static int[,] VIRTUAL_KEY_CODE_DE = new int[,]
        {
            // Line 0
            {27,220,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,81,87},
            // Line 2
            {113,52,82,70,86,0,65,83},
            // Line 3
            {114,53,84,71,66,32,226,89},
            // Line 4
            {115,54,90,72,78,0,91,164},
            // Line 5
            {116,55,85,74,77,0,122,123},
            // Line 6
            {117,56,73,75,188,0,0,8},
            // Line 7
            {118,57,79,76,190,165,0,13},
            // Line 8
            {119,48,80,192,189,0,45,46},
            // Line 9
            {120,219,186,222,0,93,36,35},
            // Line 10
            {121,221,187,191,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };

        // Spanish
        internal static string[,] KEY_NAME_ES = new string[,]
        {
            // Line 0
            {"Esc", "º", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "1", "2"},
            // Line 1
            {"F1", "3", "E", "D", "X", "C", "Q", "W"},
            // Line 2
            {"F2", "4", "R", "F", "V", "", "A", "S"},
            // Line 3
            {"F3", "5", "T", "G", "B", "Space", "<", "Z"},
            // Line 4
            {"F4", "6", "Y", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "7", "U", "J", "M", "", "F11", "F12"},
            // Line 6
            {"F6", "8", "I", "K", ",", "", "", "Backspace"},
            // Line 7
            {"F7", "9", "O", "L", ".", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "0", "P", "Ñ", "-", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", "'", "`", "´", "", "App", "Home", "End"},
            // Line 10
            {"F10", "¡", "+", "Ç", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };

        /// <summary>
        /// The Spanish codes are the same as the Italian table in every cell, so the two layouts
        /// differ only in their labels. For example, [8, 3] is "Ñ" here and "ò" there, and both
        /// hold 192. The two tables are separate arrays that do not refer to each other, so a
        /// change to a shared code has to be made in each copy.
        /// </summary>
        internal static int[,] VIRTUAL_KEY_CODE_ES = new int[,]
        {
            // Line 0
            {27,220,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,81,87},
            // Line 2
            {113,52,82,70,86,0,65,83},
            // Line 3
            {114,53,84,71,66,32,226,90},
            // Line 4
            {115,54,89,72,78,0,91,164},
            // Line 5
            {116,55,85,74,77,0,122,123},
            // Line 6
            {117,56,73,75,188,0,0,8},
            // Line 7
            {118,57,79,76,190,165,0,13},
            // Line 8
            {119,48,80,192,189,0,45,46},
            // Line 9
            {120,219,186,222,0,93,36,35},
            // Line 10
            {121,221,187,191,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };

        // Hungarian
        internal static string[,] KEY_NAME_HU = new string[,]
        {
            // Line 0
            {"Esc", "0", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "1", "2"},
            // Line 1
            {"F1", "3", "E", "D", "X", "C", "Q", "W"},
            // Line 2
            {"F2", "4", "R", "F", "V", "", "A", "S"},
            // Line 3
            {"F3", "5", "T", "G", "B", "Space", "Í", "Y"},
            // Line 4
            {"F4", "6", "Z", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "7", "U", "J", "M", "", "F11", "F12"},
            // Line 6
            {"F6", "8", "I", "K", ",", "", "", "Backspace"},
            // Line 7
            {"F7", "9", "O", "L", ".", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "Ö", "P", "É", "-", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", "Ü", "Ő", "Á", "", "App", "Home", "End"},
            // Line 10
            {"F10", "Ó", "Ú", "Ű", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };

        /// <summary>
        /// Hungarian is the only table where [0, 1] carries a digit: "0" with 48. Its [8, 1] holds
        /// "Ö" with 192, while every other table has 48 at [8, 1]. So a given code can sit at
        /// different cells from one layout to the next. [3, 6] is "Í" with 226, the same code that
        /// the other layouts label "\\" or "&lt;". Like German, this table has "Y" at [3, 7] with
        /// 89 and "Z" at [4, 2] with 90.
        /// </summary>
        internal static int[,] VIRTUAL_KEY_CODE_HU = new int[,]
        {
            // Line 0
            {27,48,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,81,87},
            // Line 2
            {113,52,82,70,86,0,65,83},
            // Line 3
            {114,53,84,71,66,32,226,89},
            // Line 4
            {115,54,90,72,78,0,91,164},
            // Line 5
            {116,55,85,74,77,0,122,123},
            // Line 6
            {117,56,73,75,188,0,0,8},
            // Line 7
            {118,57,79,76,190,165,0,13},
            // Line 8
            {119,192,80,186,189,0,45,46},
            // Line 9
            {120,191,219,222,0,93,36,35},
            // Line 10
            {121,187,221,220,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };

        // Italian
        internal static string[,] KEY_NAME_IT = new string[,]
        {
            // Line 0
            {"Esc", "\\", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "1", "2"},
            // Line 1
            {"F1", "3", "E", "D", "X", "C", "Q", "W"},
            // Line 2
            {"F2", "4", "R", "F", "V", "", "A", "S"},
            // Line 3
            {"F3", "5", "T", "G", "B", "Space", "<", "Z"},
            // Line 4
            {"F4", "6", "Y", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "7", "U", "J", "M", "", "F11", "F12"},
            // Line 6
            {"F6", "8", "I", "K", ",", "", "", "Backspace"},
            // Line 7
            {"F7", "9", "O", "L", ".", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "0", "P", "ò", "-", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", "'", "è", "à", "", "App", "Home", "End"},
            // Line 10
            {"F10", "ì", "+", "ù", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };
        
        /// <summary>
        /// The Italian codes copy the Spanish table cell for cell, and only the labels differ. For
        /// example, [9, 2] is "è" here and "`" in Spanish, both 186, and [10, 1] is "ì" here
        /// against "¡", both 221. As in every table, column 16 holds the mouse entries 301 to 307
        /// followed by a 0. These values are larger than every keyboard code in the tables, the
        /// largest of which is 226, so no mouse entry shares a value with a key.
        /// </summary>
        internal static int[,] VIRTUAL_KEY_CODE_IT = new int[,]
        {
            // Line 0
            {27,220,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,81,87},
            // Line 2
            {113,52,82,70,86,0,65,83},
            // Line 3
            {114,53,84,71,66,32,226,90},
            // Line 4
            {115,54,89,72,78,0,91,164},
            // Line 5
            {116,55,85,74,77,0,122,123},
            // Line 6
            {117,56,73,75,188,0,0,8},
            // Line 7
            {118,57,79,76,190,165,0,13},
            // Line 8
            {119,48,80,192,189,0,45,46},
            // Line 9
            {120,219,186,222,0,93,36,35},
            // Line 10
            {121,221,187,191,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };

        // Portuguese
        internal static string[,] KEY_NAME_PT = new string[,]
        {
            // Line 0
            {"Esc", "\\", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "1", "2"},
            // Line 1
            {"F1", "3", "E", "D", "X", "C", "Q", "W"},
            // Line 2
            {"F2", "4", "R", "F", "V", "", "A", "S"},
            // Line 3
            {"F3", "5", "T", "G", "B", "Space", "<", "Z"},
            // Line 4
            {"F4", "6", "Y", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "7", "U", "J", "M", "", "F11", "F12"},
            // Line 6
            {"F6", "8", "I", "K", ",", "", "", "Backspace"},
            // Line 7
            {"F7", "9", "O", "L", ".", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "0", "P", "Ç", "-", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", "'", "+", "º", "", "App", "Home", "End"},
            // Line 10
            {"F10", "«", "´", "~", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };

        /// <summary>
        /// The Portuguese codes equal the Spanish ones except that two cells trade values. Here "+"
        /// at [9, 2] holds 187 and "´" at [10, 2] holds 186, where the Spanish table has 186 and
        /// 187 in those cells. The cells next to them match Spanish: "º" at [9, 3] is 222 and "~"
        /// at [10, 3] is 191. A label and its code come from the same cell, so a new value has to
        /// go into both arrays of the pair.
        /// </summary>
        internal static int[,] VIRTUAL_KEY_CODE_PT = new int[,]
        {
            // Line 0
            {27,220,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,81,87},
            // Line 2
            {113,52,82,70,86,0,65,83},
            // Line 3
            {114,53,84,71,66,32,226,90},
            // Line 4
            {115,54,89,72,78,0,91,164},
            // Line 5
            {116,55,85,74,77,0,122,123},
            // Line 6
            {117,56,73,75,188,0,0,8},
            // Line 7
            {118,57,79,76,190,165,0,13},
            // Line 8
            {119,48,80,192,189,0,45,46},
            // Line 9
            {120,219,187,222,0,93,36,35},
            // Line 10
            {121,221,186,191,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };

        // Turkish
        internal static string[,] KEY_NAME_TR = new string[,]
        {
            // Line 0
            {"Esc", "\"", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "1", "2"},
            // Line 1
            {"F1", "3", "E", "D", "X", "C", "Q", "W"},
            // Line 2
            {"F2", "4", "R", "F", "V", "", "A", "S"},
            // Line 3
            {"F3", "5", "T", "G", "B", "Space", "<", "Z"},
            // Line 4
            {"F4", "6", "Y", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "7", "U", "J", "M", "", "F11", "F12"},
            // Line 6
            {"F6", "8", "I", "K", "Ö", "", "", "Backspace"},
            // Line 7
            {"F7", "9", "O", "L", "Ç", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "0", "P", "Ş", ".", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", "*", "Ğ", "İ", "", "App", "Home", "End"},
            // Line 10
            {"F10", "-", "Ü", ",", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };

        /// <summary>
        /// Turkish puts punctuation codes under letter labels. "Ö" at [6, 4] holds 191, "Ç" at [7,
        /// 4] holds 220, and "," at [10, 3] holds 188, the code the UK table puts under "," at [6,
        /// 4]. [0, 1] holds 192, the same as the UK "`" in that cell, but it is labelled "\"" here.
        /// What a code means therefore depends on its cell and its layout, not on the number alone.
        /// </summary>
        internal static int[,] VIRTUAL_KEY_CODE_TR = new int[,]
        {
            // Line 0
            {27,192,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,81,87},
            // Line 2
            {113,52,82,70,86,0,65,83},
            // Line 3
            {114,53,84,71,66,32,226,90},
            // Line 4
            {115,54,89,72,78,0,91,164},
            // Line 5
            {116,55,85,74,77,0,122,123},
            // Line 6
            {117,56,73,75,191,0,0,8},
            // Line 7
            {118,57,79,76,220,165,0,13},
            // Line 8
            {119,48,80,186,190,0,45,46},
            // Line 9
            {120,223,219,222,0,93,36,35},
            // Line 10
            {121,189,221,188,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };

        // Norwegian
        internal static string[,] KEY_NAME_NO = new string[,]
        {
            // Line 0
            {"Esc", "§", "Tab", "Caps Lock", "L-Shift", "L-Ctrl", "1", "2"},
            // Line 1
            {"F1", "3", "E", "D", "X", "C", "Q", "W"},
            // Line 2
            {"F2", "4", "R", "F", "V", "", "A", "S"},
            // Line 3
            {"F3", "5", "T", "G", "B", "Space", "<", "Z"},
            // Line 4
            {"F4", "6", "Y", "H", "N", "", "L-Win", "L-Alt"},
            // Line 5
            {"F5", "7", "U", "J", "M", "", "F11", "F12"},
            // Line 6
            {"F6", "8", "I", "K", ",", "", "", "Backspace"},
            // Line 7
            {"F7", "9", "O", "L", ".", "R-Alt", "", "Enter"},
            // Line 8
            {"F8", "0", "P", "Ø", "-", "Fn", "Ins", "Del"},
            // Line 9
            {"F9", "+", "Å", "Æ", "", "App", "Home", "End"},
            // Line 10
            {"F10", "´", "¨", "'", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
            // Line 11
            {"SysRq/PrtSc", "Scroll lock", "Pause/Break", "", "Right Arrow", "Down Arrow", "Page Up", "Page Down"},
            // Line 12
            {"Num 7", "Num 4", "Num 1", "", "Num Lock", "", "", ""},
            // Line 13
            {"Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
            // Line 14
            {"Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
            // Line 15
            {"Num +", "", "Num Enter", "", "Num -", "", "", ""},
            // Line 16
            {"Left Click", "Right Click", "Scroll Click", "Backward", "Forward", "Scroll Down", "Scroll Up", ""}
        };

        /// <summary>
        /// The Norwegian codes differ from the German table around the "0" key. "+" at [9, 1] holds
        /// 187, "Å" at [9, 2] holds 221, "´" at [10, 1] holds 219, and "¨" at [10, 2] holds 186.
        /// "§" at [0, 1] keeps 220, the German value. A new layout needs both a label array and a
        /// code array of 17 rows of 8 entries, matching COL and ROW. The arrays are rectangular, so
        /// a row with a different count will not compile.
        /// </summary>
        internal static int[,] VIRTUAL_KEY_CODE_NO = new int[,]
        {
            // Line 0
            {27,220,9,20,160,162,49,50},
            // Line 1
            {112,51,69,68,88,67,81,87},
            // Line 2
            {113,52,82,70,86,0,65,83},
            // Line 3
            {114,53,84,71,66,32,226,90},
            // Line 4
            {115,54,89,72,78,0,91,164},
            // Line 5
            {116,55,85,74,77,0,122,123},
            // Line 6
            {117,56,73,75,188,0,0,8},
            // Line 7
            {118,57,79,76,190,165,0,13},
            // Line 8
            {119,48,80,192,189,0,45,46},
            // Line 9
            {120,187,221,222,0,93,36,35},
            // Line 10
            {121,219,186,191,161,163,37,38},
            // Line 11
            {44,145,19,0,39,40,33,34},
            // Line 12
            {103,100,97,0,144,0,0,0},
            // Line 13
            {104,101,98,96,111,0,0,0},
            // Line 14
            {105,102,99,110,106,0,0,0},
            // Line 15
            {107,0,13,0,109,0,0,0},
            // Line 16
            {301,302,303,304,305,306,307,0}
        };
    }
}
