/*
 * Fills a set of shared key descriptors so the rest of the macro program can show key names that
 * match the active keyboard layout language. The one method turns the handle it receives into a
 * 16-bit language identifier and switches on it. Every branch assigns the same list of fields, so
 * after any call they all hold fresh arrays from exactly one table. Each array holds the printed
 * label, a hex position code that echoes the field name, the decimal virtual-key code and, in most
 * rows, a hex scan code. Callers must run the method before reading the fields, and each later
 * call replaces the whole table.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Macro
{
    public partial class Macro
    {
        /// <summary>
        /// Reads a value whose low 16 bits carry a language identifier and rewrites every key field
        /// for that language; it returns nothing, and its only effect is the assignments. The
        /// fields are set from a static method without an instance, so they are static and shared
        /// by the whole program. A repeated call with the same value allocates new arrays with
        /// identical contents, so references taken from an earlier call still hold their old data
        /// but are no longer the fields' current arrays.
        /// </summary>
        public static void LanguageSelect(IntPtr Lan)
        {
            // Converting the IntPtr to int throws OverflowException in a 64-bit process when the
            // handle value lies outside the int range. Narrowing to short then keeps only the low
            // 16 bits in an unchecked context, the C# default. Example: 0x04070407 becomes the int
            // 67568647 and then 0x0407, which is 1031 and selects the table with ß and umlaut
            // labels. An identifier above 32767 would come out negative and reach the default
            // table.
            short languageId = (short)(int)Lan;
            // The switch matches exact values only, with no range tests, so each section lists
            // every identifier that shares its table. In every table a field keeps the same second
            // and fourth entries, its position code and its scan code. Only the label and the
            // virtual-key code change from table to table. The rows from CapsLock downward,
            // covering the function, navigation, keypad, modifier and mouse keys, are identical in
            // all sections.
            switch (languageId)
            {
                // These labels share the section that also holds default, so each of them, like
                // every identifier that matches no other label, receives the table below. C# lets
                // empty case labels run into the next label, and default may sit in the same
                // section as ordinary labels.
                case 1028:
                case 1033:
                case 1041:
                case 1042:
                case 1049:
                case 1066:
                case 2052:
                case 3076:
                case 4100:
                // Writing default in the first section gives it no priority: C# takes default only
                // when no label matches, wherever it appears, so the later sections still win for
                // their own identifiers.
                default:


                            // Letters run in alphabetical order from B04 to B1D. Each virtual-key
                            // code equals the character code of the capital letter, so A is 65 and
                            // Z is 90. Each scan code comes from the key's place on the board
                            // rather than from the alphabet, so A gets 1E while B gets 30.
                            B04 = new string[] { "A", "04", "65", "1E" };
                            B05 = new string[] { "B", "05", "66", "30" };
                            B06 = new string[] { "C", "06", "67", "2E" };
                            B07 = new string[] { "D", "07", "68", "20" };
                            B08 = new string[] { "E", "08", "69", "12" };
                            B09 = new string[] { "F", "09", "70", "21" };
                            B0A = new string[] { "G", "0A", "71", "22" };
                            B0B = new string[] { "H", "0B", "72", "23" };
                            B0C = new string[] { "I", "0C", "73", "17" };
                            B0D = new string[] { "J", "0D", "74", "24" };
                            B0E = new string[] { "K", "0E", "75", "25" };
                            B0F = new string[] { "L", "0F", "76", "26" };
                            B10 = new string[] { "M", "10", "77", "32" };
                            B11 = new string[] { "N", "11", "78", "31" };
                            B12 = new string[] { "O", "12", "79", "18" };
                            B13 = new string[] { "P", "13", "80", "19" };
                            // Q is the letter on scan code 10, the first key of the top letter
                            // row. The French table keeps that scan code on B14 but gives it the
                            // label A and code 65, which shows that a field follows the physical
                            // key, not the letter.
                            B14 = new string[] { "Q", "14", "81", "10" };
                            B15 = new string[] { "R", "15", "82", "13" };
                            B16 = new string[] { "S", "16", "83", "1F" };
                            B17 = new string[] { "T", "17", "84", "14" };
                            B18 = new string[] { "U", "18", "85", "16" };
                            B19 = new string[] { "V", "19", "86", "2F" };
                            B1A = new string[] { "W", "1A", "87", "11" };
                            B1B = new string[] { "X", "1B", "88", "2D" };
                            B1C = new string[] { "Y", "1C", "89", "15" };
                            B1D = new string[] { "Z", "1D", "90", "2C" };
                            // Digit rows run from B1E to B27 with 1 first and 0 last, in the order
                            // of the top row. The virtual-key codes are the character codes of the
                            // digits, so 1 is 49 and 0 is 48. The scan codes climb from 02 to 0B
                            // in the same order.
                            B1E = new string[] { "1", "1E", "49", "02" };
                            B1F = new string[] { "2", "1F", "50", "03" };
                            B20 = new string[] { "3", "20", "51", "04" };
                            B21 = new string[] { "4", "21", "52", "05" };
                            B22 = new string[] { "5", "22", "53", "06" };
                            B23 = new string[] { "6", "23", "54", "07" };
                            B24 = new string[] { "7", "24", "55", "08" };
                            B25 = new string[] { "8", "25", "56", "09" };
                            B26 = new string[] { "9", "26", "57", "0A" };
                            B27 = new string[] { "0", "27", "48", "0B" };
                            // Enter, Esc, Backspace, Tab and Space use small virtual-key codes.
                            // Backspace and Tab are written "08" and "09" with a leading zero, so
                            // as strings they differ from "8" and "9" even though both forms parse
                            // to the same number.
                            B28 = new string[] { "Enter", "28", "13", "1C" };
                            B29 = new string[] { "Esc", "29", "27", "01" };
                            B2A = new string[] { "Backspace", "2A", "08", "0E" };
                            B2B = new string[] { "Tab", "2B", "09", "0F" };
                            B2C = new string[] { "Space", "2C", "32", "39" };
                            // From B2D to B38 this table labels the punctuation keys with their
                            // unshifted characters and uses virtual-key codes between 186 and 222.
                            // These are the rows that the other sections relabel and recode.
                            B2D = new string[] { "-", "2D", "189", "0C" };
                            B2E = new string[] { "=", "2E", "187", "0D" };
                            B2F = new string[] { "[", "2F", "219", "1A" };
                            B30 = new string[] { "]", "30", "221", "1B" };
                            // The numbering jumps from B31 to B33, and no table in this method
                            // assigns a field named B32.
                            B31 = new string[] { "\\", "31", "220", "2B" };
                            B33 = new string[] { ";", "33", "186", "27" };
                            B34 = new string[] { "'", "34", "222", "28" };
                            B35 = new string[] { "`", "35", "192", "29" };
                            B36 = new string[] { ",", "36", "188", "33" };
                            B37 = new string[] { ".", "37", "190", "34" };
                            B38 = new string[] { "/", "38", "191", "35" };
                            // CapsLock and every key below it up to App carry the same entries in
                            // every table, so editing one of these rows means repeating the edit
                            // in each section.
                            B39 = new string[] { "CapsLock", "39", "20", "3A" };
                            // The function-key virtual-key codes climb by one from 112 for F1 to
                            // 123 for F12. Their scan codes run from 3B to 44 for F1 to F10 and
                            // then jump to 57 and 58 for F11 and F12, so no single offset turns
                            // the key number into a scan code.
                            B3A = new string[] { "F1", "3A", "112", "3B" };
                            B3B = new string[] { "F2", "3B", "113", "3C" };
                            B3C = new string[] { "F3", "3C", "114", "3D" };
                            B3D = new string[] { "F4", "3D", "115", "3E" };
                            B3E = new string[] { "F5", "3E", "116", "3F" };
                            B3F = new string[] { "F6", "3F", "117", "40" };
                            B40 = new string[] { "F7", "40", "118", "41" };
                            B41 = new string[] { "F8", "41", "119", "42" };
                            B42 = new string[] { "F9", "42", "120", "43" };
                            B43 = new string[] { "F10", "43", "121", "44" };
                            B44 = new string[] { "F11", "44", "122", "57" };
                            B45 = new string[] { "F12", "45", "123", "58" };
                            // PrintScreen has two descriptors with the same label and virtual-key
                            // code 44. B46 carries position 46 and scan code 2A. B461 carries
                            // position C6, which is 0x46 plus 0x80, and scan code 37. Every table
                            // sets both.
                            B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                            B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                            B47 = new string[] { "ScrollLock", "47", "145", "46" };
                            // Break/Pause uses scan code 1D, the same value as the Ctrl
                            // descriptors BE01 and BE41, so the fourth entry alone does not tell
                            // these keys apart; the position code 48 and the virtual-key code 19
                            // do.
                            B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                            // The navigation keys share scan codes with keypad keys. Home and
                            // KeyPad7 both use 47, and Insert and KeyPad0 both use 52, while their
                            // virtual-key codes differ, 36 against 103 and 45 against 96. Telling
                            // these keys apart therefore needs the second or third entry.
                            B49 = new string[] { "Insert", "49", "45", "52" };
                            B4A = new string[] { "Home", "4A", "36", "47" };
                            B4B = new string[] { "PageUp", "4B", "33", "49" };
                            B4C = new string[] { "Delete", "4C", "46", "53" };
                            B4D = new string[] { "End", "4D", "35", "4F" };
                            B4E = new string[] { "PageDown", "4E", "34", "51" };
                            // The arrow keys take positions 4F to 52 in the order Right, Left,
                            // Down, Up, but their virtual-key codes, 39, 37, 40 and 38, follow a
                            // different order, so neither list can be derived from the other by
                            // position.
                            B4F = new string[] { "Right", "4F", "39", "4D" };
                            B50 = new string[] { "Left", "50", "37", "4B" };
                            B51 = new string[] { "Down", "51", "40", "50" };
                            B52 = new string[] { "Up", "52", "38", "48" };
                            // The keypad block repeats scan codes used elsewhere. KeyPad/ uses 35
                            // like the slash key on B38, and KeyPad* uses 37 like B461, so the
                            // position codes 54 and 55 are what separate them.
                            B53 = new string[] { "NumLock", "53", "144", "45" };
                            B54 = new string[] { "KeyPad/", "54", "111", "35" };
                            B55 = new string[] { "KeyPad*", "55", "106", "37" };
                            B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                            B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                            // KeyPad Enter has the same virtual-key code 13 and scan code 1C as
                            // Enter, so the position code 58, against 28 for Enter, is the only
                            // entry that tells the two apart.
                            B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                            // The keypad digits use virtual-key codes 96 to 105, so KeyPad1 is 97
                            // and KeyPad0 is 96. These differ from the top-row digit codes 48 to
                            // 57, which keeps the two sets of digits apart when only the third
                            // entry is compared.
                            B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                            B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                            B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                            B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                            B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                            B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                            B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                            B60 = new string[] { "KeyPad8", "60", "104", "48" };
                            B61 = new string[] { "KeyPad9", "61", "105", "49" };
                            B62 = new string[] { "KeyPad0", "62", "96", "52" };
                            // KeyPad. shares scan code 53 with Delete on B4C. Its virtual-key code
                            // 110 against Delete's 46, and its position 63 against 4C, separate
                            // the two.
                            B63 = new string[] { "KeyPad.", "63", "110", "53" };
                            // B64 holds the key with virtual-key code 226 and scan code 56. This
                            // table labels it with a backslash, the same text as B31, so in the
                            // default table a label alone does not identify one key.
                            B64 = new string[] { "\\", "64", "226", "56" };
                            B65 = new string[] { "App", "65", "93", "5D" };
                            // BE0 to BE7 hold the eight modifiers with three entries and no scan
                            // code, so reading element 3 of these arrays throws
                            // IndexOutOfRangeException. Their position codes run from 70 to 77,
                            // even though the field names end in E0 to E7.
                            BE0 = new string[] { "L-Ctrl", "70", "162" };
                            BE1 = new string[] { "L-Shift", "71", "160" };
                            BE2 = new string[] { "L-Alt", "72", "164" };
                            BE3 = new string[] { "L-Win", "73", "91" };
                            BE4 = new string[] { "R-Ctrl", "74", "163" };
                            BE5 = new string[] { "R-Shift", "75", "161" };
                            BE6 = new string[] { "R-Alt", "76", "165" };
                            BE7 = new string[] { "R-Win", "77", "92" };
                            // BE01 to BE71 repeat the modifiers with a fourth entry, the scan
                            // code. Left and right Ctrl both get 1D, and left and right Alt both
                            // get 38, so only the virtual-key codes, 162 against 163 and 164
                            // against 165, tell the sides apart. The Shift keys also differ in
                            // scan code, 2A against 36.
                            BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                            BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                            BE21 = new string[] { "L-Alt", "72", "164", "38" };
                            BE31 = new string[] { "L-Win", "73", "91", "5B" };
                            BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                            BE51 = new string[] { "R-Shift", "75", "161", "36" };
                            BE61 = new string[] { "R-Alt", "76", "165", "38" };
                            BE71 = new string[] { "R-Win", "77", "92", "5C" };
                            // The BFF entries describe mouse actions. Their third entries, 301 to
                            // 307, are above 255 and so outside the range a one-byte virtual-key
                            // code can hold. The fourth entries are the same numbers in hex: 0x132
                            // is 1×256 + 3×16 + 2 = 306, matching Scroll Down's third entry. These
                            // rows are identical in every table.
                            BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                            // Scroll Up takes position FE, which is Scroll Down's 7E plus 0x80,
                            // the same offset that separates B461 from B46.
                            BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                            // The three clicks and the two side buttons take positions 78 to 7C in
                            // order, matching third entries 301 to 305 one for one. For example,
                            // 0x12D is 256 + 32 + 13 = 301 for Left Click, so each button can be
                            // found by either number.
                            BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                            BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                            BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                            BFF6 = new string[] { "Backward", "7B", "304", "130" };
                            BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // The break ends the section. C# does not allow a non-empty section to fall
                    // through into the next case label, so leaving it out would not compile.
                    break;
                // This identifier gets a table that matches the default one except for one label.
                // Every other row is repeated verbatim, so any change to a shared row has to be
                // made here as well as in the other sections.
                case 2057:

                            // Letters, digits and the control keys in this table hold the same
                            // values as in the default table.
                            B04 = new string[] { "A", "04", "65", "1E" };
                            B05 = new string[] { "B", "05", "66", "30" };
                            B06 = new string[] { "C", "06", "67", "2E" };
                            B07 = new string[] { "D", "07", "68", "20" };
                            B08 = new string[] { "E", "08", "69", "12" };
                            B09 = new string[] { "F", "09", "70", "21" };
                            B0A = new string[] { "G", "0A", "71", "22" };
                            B0B = new string[] { "H", "0B", "72", "23" };
                            B0C = new string[] { "I", "0C", "73", "17" };
                            B0D = new string[] { "J", "0D", "74", "24" };
                            B0E = new string[] { "K", "0E", "75", "25" };
                            B0F = new string[] { "L", "0F", "76", "26" };
                            B10 = new string[] { "M", "10", "77", "32" };
                            B11 = new string[] { "N", "11", "78", "31" };
                            B12 = new string[] { "O", "12", "79", "18" };
                            B13 = new string[] { "P", "13", "80", "19" };
                            B14 = new string[] { "Q", "14", "81", "10" };
                            B15 = new string[] { "R", "15", "82", "13" };
                            B16 = new string[] { "S", "16", "83", "1F" };
                            B17 = new string[] { "T", "17", "84", "14" };
                            B18 = new string[] { "U", "18", "85", "16" };
                            B19 = new string[] { "V", "19", "86", "2F" };
                            B1A = new string[] { "W", "1A", "87", "11" };
                            B1B = new string[] { "X", "1B", "88", "2D" };
                            B1C = new string[] { "Y", "1C", "89", "15" };
                            B1D = new string[] { "Z", "1D", "90", "2C" };
                            B1E = new string[] { "1", "1E", "49", "02" };
                            B1F = new string[] { "2", "1F", "50", "03" };
                            B20 = new string[] { "3", "20", "51", "04" };
                            B21 = new string[] { "4", "21", "52", "05" };
                            B22 = new string[] { "5", "22", "53", "06" };
                            B23 = new string[] { "6", "23", "54", "07" };
                            B24 = new string[] { "7", "24", "55", "08" };
                            B25 = new string[] { "8", "25", "56", "09" };
                            B26 = new string[] { "9", "26", "57", "0A" };
                            B27 = new string[] { "0", "27", "48", "0B" };
                            B28 = new string[] { "Enter", "28", "13", "1C" };
                            B29 = new string[] { "Esc", "29", "27", "01" };
                            B2A = new string[] { "Backspace", "2A", "08", "0E" };
                            B2B = new string[] { "Tab", "2B", "09", "0F" };
                            B2C = new string[] { "Space", "2C", "32", "39" };
                            B2D = new string[] { "-", "2D", "189", "0C" };
                            B2E = new string[] { "=", "2E", "187", "0D" };
                            B2F = new string[] { "[", "2F", "219", "1A" };
                            B30 = new string[] { "]", "30", "221", "1B" };
                            // Relabelling B31 as # is the only difference from the default table.
                            // The key keeps virtual-key code 220 and scan code 2B, so for this key
                            // only the displayed name changes between the two tables.
                            B31 = new string[] { "#", "31", "220", "2B" };
                            B33 = new string[] { ";", "33", "186", "27" };
                            B34 = new string[] { "'", "34", "222", "28" };
                            B35 = new string[] { "`", "35", "192", "29" };
                            B36 = new string[] { ",", "36", "188", "33" };
                            B37 = new string[] { ".", "37", "190", "34" };
                            B38 = new string[] { "/", "38", "191", "35" };
                            B39 = new string[] { "CapsLock", "39", "20", "3A" };
                            B3A = new string[] { "F1", "3A", "112", "3B" };
                            B3B = new string[] { "F2", "3B", "113", "3C" };
                            B3C = new string[] { "F3", "3C", "114", "3D" };
                            B3D = new string[] { "F4", "3D", "115", "3E" };
                            B3E = new string[] { "F5", "3E", "116", "3F" };
                            B3F = new string[] { "F6", "3F", "117", "40" };
                            B40 = new string[] { "F7", "40", "118", "41" };
                            B41 = new string[] { "F8", "41", "119", "42" };
                            B42 = new string[] { "F9", "42", "120", "43" };
                            B43 = new string[] { "F10", "43", "121", "44" };
                            B44 = new string[] { "F11", "44", "122", "57" };
                            B45 = new string[] { "F12", "45", "123", "58" };
                            B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                            B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                            B47 = new string[] { "ScrollLock", "47", "145", "46" };
                            B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                            B49 = new string[] { "Insert", "49", "45", "52" };
                            B4A = new string[] { "Home", "4A", "36", "47" };
                            B4B = new string[] { "PageUp", "4B", "33", "49" };
                            B4C = new string[] { "Delete", "4C", "46", "53" };
                            B4D = new string[] { "End", "4D", "35", "4F" };
                            B4E = new string[] { "PageDown", "4E", "34", "51" };
                            B4F = new string[] { "Right", "4F", "39", "4D" };
                            B50 = new string[] { "Left", "50", "37", "4B" };
                            B51 = new string[] { "Down", "51", "40", "50" };
                            B52 = new string[] { "Up", "52", "38", "48" };
                            B53 = new string[] { "NumLock", "53", "144", "45" };
                            B54 = new string[] { "KeyPad/", "54", "111", "35" };
                            B55 = new string[] { "KeyPad*", "55", "106", "37" };
                            B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                            B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                            B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                            B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                            B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                            B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                            B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                            B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                            B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                            B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                            B60 = new string[] { "KeyPad8", "60", "104", "48" };
                            B61 = new string[] { "KeyPad9", "61", "105", "49" };
                            B62 = new string[] { "KeyPad0", "62", "96", "52" };
                            B63 = new string[] { "KeyPad.", "63", "110", "53" };
                            // B64 keeps its backslash label here, so the backslash now appears on
                            // one field only, while in the default table B31 and B64 both carry
                            // it.
                            B64 = new string[] { "\\", "64", "226", "56" };
                            B65 = new string[] { "App", "65", "93", "5D" };
                            BE0 = new string[] { "L-Ctrl", "70", "162" };
                            BE1 = new string[] { "L-Shift", "71", "160" };
                            BE2 = new string[] { "L-Alt", "72", "164" };
                            BE3 = new string[] { "L-Win", "73", "91" };
                            BE4 = new string[] { "R-Ctrl", "74", "163" };
                            BE5 = new string[] { "R-Shift", "75", "161" };
                            BE6 = new string[] { "R-Alt", "76", "165" };
                            BE7 = new string[] { "R-Win", "77", "92" };
                            BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                            BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                            BE21 = new string[] { "L-Alt", "72", "164", "38" };
                            BE31 = new string[] { "L-Win", "73", "91", "5B" };
                            BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                            BE51 = new string[] { "R-Shift", "75", "161", "36" };
                            BE61 = new string[] { "R-Alt", "76", "165", "38" };
                            BE71 = new string[] { "R-Win", "77", "92", "5C" };
                            BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                            BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                            BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                            BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                            BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                            BFF6 = new string[] { "Backward", "7B", "304", "130" };
                            BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // Leaving this section, the fields hold the table that differs from the
                    // default only in B31's label.
                    break;
                // All five identifiers get the same table, so nothing set here distinguishes one
                // of them from another. The table swaps Z and Y and gives the punctuation keys the
                // labels ß, ´, Ü, +, #, Ö, Ä, ^ and - in place of the default characters.
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:

                            // Apart from the Y/Z pair, the letter rows of this table match the
                            // default one.
                            B04 = new string[] { "A", "04", "65", "1E" };
                            B05 = new string[] { "B", "05", "66", "30" };
                            B06 = new string[] { "C", "06", "67", "2E" };
                            B07 = new string[] { "D", "07", "68", "20" };
                            B08 = new string[] { "E", "08", "69", "12" };
                            B09 = new string[] { "F", "09", "70", "21" };
                            B0A = new string[] { "G", "0A", "71", "22" };
                            B0B = new string[] { "H", "0B", "72", "23" };
                            B0C = new string[] { "I", "0C", "73", "17" };
                            B0D = new string[] { "J", "0D", "74", "24" };
                            B0E = new string[] { "K", "0E", "75", "25" };
                            B0F = new string[] { "L", "0F", "76", "26" };
                            B10 = new string[] { "M", "10", "77", "32" };
                            B11 = new string[] { "N", "11", "78", "31" };
                            B12 = new string[] { "O", "12", "79", "18" };
                            B13 = new string[] { "P", "13", "80", "19" };
                            B14 = new string[] { "Q", "14", "81", "10" };
                            B15 = new string[] { "R", "15", "82", "13" };
                            B16 = new string[] { "S", "16", "83", "1F" };
                            B17 = new string[] { "T", "17", "84", "14" };
                            B18 = new string[] { "U", "18", "85", "16" };
                            B19 = new string[] { "V", "19", "86", "2F" };
                            B1A = new string[] { "W", "1A", "87", "11" };
                            B1B = new string[] { "X", "1B", "88", "2D" };
                            // Z and Y trade places. B1C, the field with scan code 15, now reads Z
                            // with virtual-key code 90, and B1D, with scan code 2C, reads Y with
                            // 89. Field names and scan codes follow the physical key, while the
                            // label and the virtual-key code follow the printed letter.
                            B1C = new string[] { "Z", "1C", "90", "15" };
                            B1D = new string[] { "Y", "1D", "89", "2C" };
                            B1E = new string[] { "1", "1E", "49", "02" };
                            B1F = new string[] { "2", "1F", "50", "03" };
                            B20 = new string[] { "3", "20", "51", "04" };
                            B21 = new string[] { "4", "21", "52", "05" };
                            B22 = new string[] { "5", "22", "53", "06" };
                            B23 = new string[] { "6", "23", "54", "07" };
                            B24 = new string[] { "7", "24", "55", "08" };
                            B25 = new string[] { "8", "25", "56", "09" };
                            B26 = new string[] { "9", "26", "57", "0A" };
                            B27 = new string[] { "0", "27", "48", "0B" };
                            B28 = new string[] { "Enter", "28", "13", "1C" };
                            B29 = new string[] { "Esc", "29", "27", "01" };
                            B2A = new string[] { "Backspace", "2A", "08", "0E" };
                            B2B = new string[] { "Tab", "2B", "09", "0F" };
                            B2C = new string[] { "Space", "2C", "32", "39" };
                            // The punctuation codes are reshuffled rather than kept by position.
                            // B2D, labelled ß, gets 219, which the default table gives to B2F, and
                            // B2F, labelled Ü, gets 186, which the default table gives to B33. A
                            // search by virtual-key code therefore lands on a different field in
                            // this table than in the default one.
                            B2D = new string[] { "ß", "2D", "219", "0C" };
                            B2E = new string[] { "´", "2E", "221", "0D" };
                            B2F = new string[] { "Ü", "2F", "186", "1A" };
                            B30 = new string[] { "+", "30", "187", "1B" };
                            // # moves to code 191 and ^ to 220, and - sits on B38 with 189. Every
                            // code from the default punctuation block, 186 to 192 and 219 to 222,
                            // still appears exactly once among B2D to B38.
                            B31 = new string[] { "#", "31", "191", "2B" };
                            B33 = new string[] { "Ö", "33", "192", "27" };
                            B34 = new string[] { "Ä", "34", "222", "28" };
                            B35 = new string[] { "^", "35", "220", "29" };
                            B36 = new string[] { ",", "36", "188", "33" };
                            B37 = new string[] { ".", "37", "190", "34" };
                            B38 = new string[] { "-", "38", "189", "35" };
                            B39 = new string[] { "CapsLock", "39", "20", "3A" };
                            B3A = new string[] { "F1", "3A", "112", "3B" };
                            B3B = new string[] { "F2", "3B", "113", "3C" };
                            B3C = new string[] { "F3", "3C", "114", "3D" };
                            B3D = new string[] { "F4", "3D", "115", "3E" };
                            B3E = new string[] { "F5", "3E", "116", "3F" };
                            B3F = new string[] { "F6", "3F", "117", "40" };
                            B40 = new string[] { "F7", "40", "118", "41" };
                            B41 = new string[] { "F8", "41", "119", "42" };
                            B42 = new string[] { "F9", "42", "120", "43" };
                            B43 = new string[] { "F10", "43", "121", "44" };
                            B44 = new string[] { "F11", "44", "122", "57" };
                            B45 = new string[] { "F12", "45", "123", "58" };
                            B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                            B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                            B47 = new string[] { "ScrollLock", "47", "145", "46" };
                            B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                            B49 = new string[] { "Insert", "49", "45", "52" };
                            B4A = new string[] { "Home", "4A", "36", "47" };
                            B4B = new string[] { "PageUp", "4B", "33", "49" };
                            B4C = new string[] { "Delete", "4C", "46", "53" };
                            B4D = new string[] { "End", "4D", "35", "4F" };
                            B4E = new string[] { "PageDown", "4E", "34", "51" };
                            B4F = new string[] { "Right", "4F", "39", "4D" };
                            B50 = new string[] { "Left", "50", "37", "4B" };
                            B51 = new string[] { "Down", "51", "40", "50" };
                            B52 = new string[] { "Up", "52", "38", "48" };
                            B53 = new string[] { "NumLock", "53", "144", "45" };
                            B54 = new string[] { "KeyPad/", "54", "111", "35" };
                            B55 = new string[] { "KeyPad*", "55", "106", "37" };
                            B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                            B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                            B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                            B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                            B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                            B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                            B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                            B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                            B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                            B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                            B60 = new string[] { "KeyPad8", "60", "104", "48" };
                            B61 = new string[] { "KeyPad9", "61", "105", "49" };
                            B62 = new string[] { "KeyPad0", "62", "96", "52" };
                            B63 = new string[] { "KeyPad.", "63", "110", "53" };
                            // B64 reads < here and keeps the virtual-key code 226 and scan code 56
                            // from the default table.
                            B64 = new string[] { "<", "64", "226", "56" };
                            B65 = new string[] { "App", "65", "93", "5D" };
                            BE0 = new string[] { "L-Ctrl", "70", "162" };
                            BE1 = new string[] { "L-Shift", "71", "160" };
                            BE2 = new string[] { "L-Alt", "72", "164" };
                            BE3 = new string[] { "L-Win", "73", "91" };
                            BE4 = new string[] { "R-Ctrl", "74", "163" };
                            BE5 = new string[] { "R-Shift", "75", "161" };
                            BE6 = new string[] { "R-Alt", "76", "165" };
                            BE7 = new string[] { "R-Win", "77", "92" };
                            BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                            BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                            BE21 = new string[] { "L-Alt", "72", "164", "38" };
                            BE31 = new string[] { "L-Win", "73", "91", "5B" };
                            BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                            BE51 = new string[] { "R-Shift", "75", "161", "36" };
                            BE61 = new string[] { "R-Alt", "76", "165", "38" };
                            BE71 = new string[] { "R-Win", "77", "92", "5C" };
                            BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                            BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                            BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                            BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                            BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                            BFF6 = new string[] { "Backward", "7B", "304", "130" };
                            BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // At this point the fields hold the table with the Z/Y swap and the umlaut
                    // labels.
                    break;
                // This group gets the table with the A/Q, Z/W and M moves. Its top row is labelled
                // with symbols and accented letters rather than digits.
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:

                            // B04, the field with scan code 1E, reads Q with virtual-key code 81,
                            // and B14, scan code 10, reads A with 65. Each letter moves together
                            // with its code, while the position stays with the field.
                            B04 = new string[] { "Q", "04", "81", "1E" };
                            B05 = new string[] { "B", "05", "66", "30" };
                            B06 = new string[] { "C", "06", "67", "2E" };
                            B07 = new string[] { "D", "07", "68", "20" };
                            B08 = new string[] { "E", "08", "69", "12" };
                            B09 = new string[] { "F", "09", "70", "21" };
                            B0A = new string[] { "G", "0A", "71", "22" };
                            B0B = new string[] { "H", "0B", "72", "23" };
                            B0C = new string[] { "I", "0C", "73", "17" };
                            B0D = new string[] { "J", "0D", "74", "24" };
                            B0E = new string[] { "K", "0E", "75", "25" };
                            B0F = new string[] { "L", "0F", "76", "26" };
                            // B10, the key with scan code 32 that reads M in the default table, is
                            // labelled with a comma and code 188 here. M moves to B33 with code 77
                            // and scan code 27, so in this table the comma sits in the letter
                            // block and M in the punctuation block.
                            B10 = new string[] { ",", "10", "188", "32" };
                            B11 = new string[] { "N", "11", "78", "31" };
                            B12 = new string[] { "O", "12", "79", "18" };
                            B13 = new string[] { "P", "13", "80", "19" };
                            B14 = new string[] { "A", "14", "65", "10" };
                            B15 = new string[] { "R", "15", "82", "13" };
                            B16 = new string[] { "S", "16", "83", "1F" };
                            B17 = new string[] { "T", "17", "84", "14" };
                            B18 = new string[] { "U", "18", "85", "16" };
                            B19 = new string[] { "V", "19", "86", "2F" };
                            // Z and W swap between B1A and B1D. B1A, scan code 11, reads Z with
                            // code 90, and B1D, scan code 2C, reads W with code 87.
                            B1A = new string[] { "Z", "1A", "90", "11" };
                            B1B = new string[] { "X", "1B", "88", "2D" };
                            B1C = new string[] { "Y", "1C", "89", "15" };
                            B1D = new string[] { "W", "1D", "87", "2C" };
                            // The top-row labels are the unshifted characters &, é, ", ', (, -, è,
                            // _, ç and à. The virtual-key codes stay 49 to 57 and 48, the digit
                            // codes of the default table, so anything that reads the third entry
                            // sees the same numbers as on a digit-labelled row.
                            B1E = new string[] { "&", "1E", "49", "02" };
                            B1F = new string[] { "é", "1F", "50", "03" };
                            B20 = new string[] { "\"", "20", "51", "04" };
                            B21 = new string[] { "'", "21", "52", "05" };
                            B22 = new string[] { "(", "22", "53", "06" };
                            B23 = new string[] { "-", "23", "54", "07" };
                            B24 = new string[] { "è", "24", "55", "08" };
                            B25 = new string[] { "_", "25", "56", "09" };
                            B26 = new string[] { "ç", "26", "57", "0A" };
                            B27 = new string[] { "à", "27", "48", "0B" };
                            B28 = new string[] { "Enter", "28", "13", "1C" };
                            B29 = new string[] { "Esc", "29", "27", "01" };
                            B2A = new string[] { "Backspace", "2A", "08", "0E" };
                            B2B = new string[] { "Tab", "2B", "09", "0F" };
                            B2C = new string[] { "Space", "2C", "32", "39" };
                            // The punctuation rows use a different set of codes. ; and : take 190
                            // and 191, ! takes 223, and ù and ² take 192 and 222. The code 189
                            // appears nowhere in this table, and 188 belongs to the comma on B10
                            // rather than to B36.
                            B2D = new string[] { ")", "2D", "219", "0C" };
                            B2E = new string[] { "=", "2E", "187", "0D" };
                            B2F = new string[] { "^", "2F", "221", "1A" };
                            B30 = new string[] { "$", "30", "186", "1B" };
                            B31 = new string[] { "*", "31", "220", "2B" };
                            B33 = new string[] { "M", "33", "77", "27" };
                            B34 = new string[] { "ù", "34", "192", "28" };
                            B35 = new string[] { "²", "35", "222", "29" };
                            B36 = new string[] { ";", "36", "190", "33" };
                            B37 = new string[] { ":", "37", "191", "34" };
                            B38 = new string[] { "!", "38", "223", "35" };
                            B39 = new string[] { "CapsLock", "39", "20", "3A" };
                            B3A = new string[] { "F1", "3A", "112", "3B" };
                            B3B = new string[] { "F2", "3B", "113", "3C" };
                            B3C = new string[] { "F3", "3C", "114", "3D" };
                            B3D = new string[] { "F4", "3D", "115", "3E" };
                            B3E = new string[] { "F5", "3E", "116", "3F" };
                            B3F = new string[] { "F6", "3F", "117", "40" };
                            B40 = new string[] { "F7", "40", "118", "41" };
                            B41 = new string[] { "F8", "41", "119", "42" };
                            B42 = new string[] { "F9", "42", "120", "43" };
                            B43 = new string[] { "F10", "43", "121", "44" };
                            B44 = new string[] { "F11", "44", "122", "57" };
                            B45 = new string[] { "F12", "45", "123", "58" };
                            B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                            B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                            B47 = new string[] { "ScrollLock", "47", "145", "46" };
                            B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                            B49 = new string[] { "Insert", "49", "45", "52" };
                            B4A = new string[] { "Home", "4A", "36", "47" };
                            B4B = new string[] { "PageUp", "4B", "33", "49" };
                            B4C = new string[] { "Delete", "4C", "46", "53" };
                            B4D = new string[] { "End", "4D", "35", "4F" };
                            B4E = new string[] { "PageDown", "4E", "34", "51" };
                            B4F = new string[] { "Right", "4F", "39", "4D" };
                            B50 = new string[] { "Left", "50", "37", "4B" };
                            B51 = new string[] { "Down", "51", "40", "50" };
                            B52 = new string[] { "Up", "52", "38", "48" };
                            B53 = new string[] { "NumLock", "53", "144", "45" };
                            B54 = new string[] { "KeyPad/", "54", "111", "35" };
                            B55 = new string[] { "KeyPad*", "55", "106", "37" };
                            B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                            B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                            B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                            B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                            B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                            B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                            B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                            B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                            B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                            B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                            B60 = new string[] { "KeyPad8", "60", "104", "48" };
                            B61 = new string[] { "KeyPad9", "61", "105", "49" };
                            B62 = new string[] { "KeyPad0", "62", "96", "52" };
                            B63 = new string[] { "KeyPad.", "63", "110", "53" };
                            // B64 reads < here with the default codes 226 and 56.
                            B64 = new string[] { "<", "64", "226", "56" };
                            B65 = new string[] { "App", "65", "93", "5D" };
                            BE0 = new string[] { "L-Ctrl", "70", "162" };
                            BE1 = new string[] { "L-Shift", "71", "160" };
                            BE2 = new string[] { "L-Alt", "72", "164" };
                            BE3 = new string[] { "L-Win", "73", "91" };
                            BE4 = new string[] { "R-Ctrl", "74", "163" };
                            BE5 = new string[] { "R-Shift", "75", "161" };
                            BE6 = new string[] { "R-Alt", "76", "165" };
                            BE7 = new string[] { "R-Win", "77", "92" };
                            BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                            BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                            BE21 = new string[] { "L-Alt", "72", "164", "38" };
                            BE31 = new string[] { "L-Win", "73", "91", "5B" };
                            BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                            BE51 = new string[] { "R-Shift", "75", "161", "36" };
                            BE61 = new string[] { "R-Alt", "76", "165", "38" };
                            BE71 = new string[] { "R-Win", "77", "92", "5C" };
                            BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                            BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                            BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                            BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                            BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                            BFF6 = new string[] { "Backward", "7B", "304", "130" };
                            BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // Leaving this section, the fields hold the table with moved letters and a
                    // symbol-labelled top row.
                    break;
                // Twenty identifiers share this table and are written out one by one, because the
                // switch matches exact values; an identifier left off the list gets the default
                // table instead.
                case 1034:
                case 2058:
                case 3082:
                case 4106:
                case 5130:
                case 6154:
                case 7178:
                case 8202:
                case 9226:
                case 10250:
                case 11274:
                case 12298:
                case 13322:
                case 14346:
                case 15370:
                case 16394:
                case 17418:
                case 18442:
                case 19466:
                case 20490:

                    // Letters and digits here match the default table row for row; only the
                    // punctuation block from B2D to B38 and the B64 label differ.
                    B04 = new string[] { "A", "04", "65", "1E" };
                    B05 = new string[] { "B", "05", "66", "30" };
                    B06 = new string[] { "C", "06", "67", "2E" };
                    B07 = new string[] { "D", "07", "68", "20" };
                    B08 = new string[] { "E", "08", "69", "12" };
                    B09 = new string[] { "F", "09", "70", "21" };
                    B0A = new string[] { "G", "0A", "71", "22" };
                    B0B = new string[] { "H", "0B", "72", "23" };
                    B0C = new string[] { "I", "0C", "73", "17" };
                    B0D = new string[] { "J", "0D", "74", "24" };
                    B0E = new string[] { "K", "0E", "75", "25" };
                    B0F = new string[] { "L", "0F", "76", "26" };
                    B10 = new string[] { "M", "10", "77", "32" };
                    B11 = new string[] { "N", "11", "78", "31" };
                    B12 = new string[] { "O", "12", "79", "18" };
                    B13 = new string[] { "P", "13", "80", "19" };
                    B14 = new string[] { "Q", "14", "81", "10" };
                    B15 = new string[] { "R", "15", "82", "13" };
                    B16 = new string[] { "S", "16", "83", "1F" };
                    B17 = new string[] { "T", "17", "84", "14" };
                    B18 = new string[] { "U", "18", "85", "16" };
                    B19 = new string[] { "V", "19", "86", "2F" };
                    B1A = new string[] { "W", "1A", "87", "11" };
                    B1B = new string[] { "X", "1B", "88", "2D" };
                    B1C = new string[] { "Y", "1C", "89", "15" };
                    B1D = new string[] { "Z", "1D", "90", "2C" };
                    B1E = new string[] { "1", "1E", "49", "02" };
                    B1F = new string[] { "2", "1F", "50", "03" };
                    B20 = new string[] { "3", "20", "51", "04" };
                    B21 = new string[] { "4", "21", "52", "05" };
                    B22 = new string[] { "5", "22", "53", "06" };
                    B23 = new string[] { "6", "23", "54", "07" };
                    B24 = new string[] { "7", "24", "55", "08" };
                    B25 = new string[] { "8", "25", "56", "09" };
                    B26 = new string[] { "9", "26", "57", "0A" };

                    B27 = new string[] { "0", "27", "48", "0B" };
                    B28 = new string[] { "Enter", "28", "13", "1C" };
                    B29 = new string[] { "Esc", "29", "27", "01" };
                    B2A = new string[] { "Backspace", "2A", "08", "0E" };
                    B2B = new string[] { "Tab", "2B", "09", "0F" };
                    B2C = new string[] { "Space", "2C", "32", "39" };
                    // B2D and B34 both carry the label ', with virtual-key codes 219 and 222, so
                    // in this table a label does not pick out a single key; the position and
                    // virtual-key codes stay distinct.
                    B2D = new string[] { "'", "2D", "219", "0C" };
                    // The remaining punctuation rows carry ¡, `, +, Ç, Ñ and º. From B2D to B38
                    // the third entries match the umlaut table field for field, for example 192 on
                    // B33 and 220 on B35, so only the labels differ between the two.
                    B2E = new string[] { "¡", "2E", "221", "0D" };
                    B2F = new string[] { "`", "2F", "186", "1A" };
                    B30 = new string[] { "+", "30", "187", "1B" };
                    B31 = new string[] { "Ç", "31", "191", "2B" };
                    B33 = new string[] { "Ñ", "33", "192", "27" };
                    B34 = new string[] { "'", "34", "222", "28" };
                    B35 = new string[] { "º", "35", "220", "29" };
                    B36 = new string[] { ",", "36", "188", "33" };
                    B37 = new string[] { ".", "37", "190", "34" };
                    B38 = new string[] { "-", "38", "189", "35" };
                    B39 = new string[] { "CapsLock", "39", "20", "3A" };
                    B3A = new string[] { "F1", "3A", "112", "3B" };
                    B3B = new string[] { "F2", "3B", "113", "3C" };
                    B3C = new string[] { "F3", "3C", "114", "3D" };
                    B3D = new string[] { "F4", "3D", "115", "3E" };
                    B3E = new string[] { "F5", "3E", "116", "3F" };
                    B3F = new string[] { "F6", "3F", "117", "40" };
                    B40 = new string[] { "F7", "40", "118", "41" };
                    B41 = new string[] { "F8", "41", "119", "42" };
                    B42 = new string[] { "F9", "42", "120", "43" };
                    B43 = new string[] { "F10", "43", "121", "44" };
                    B44 = new string[] { "F11", "44", "122", "57" };
                    B45 = new string[] { "F12", "45", "123", "58" };
                    B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                    B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                    B47 = new string[] { "ScrollLock", "47", "145", "46" };
                    B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                    B49 = new string[] { "Insert", "49", "45", "52" };
                    B4A = new string[] { "Home", "4A", "36", "47" };
                    B4B = new string[] { "PageUp", "4B", "33", "49" };
                    B4C = new string[] { "Delete", "4C", "46", "53" };
                    B4D = new string[] { "End", "4D", "35", "4F" };
                    B4E = new string[] { "PageDown", "4E", "34", "51" };
                    B4F = new string[] { "Right", "4F", "39", "4D" };
                    B50 = new string[] { "Left", "50", "37", "4B" };
                    B51 = new string[] { "Down", "51", "40", "50" };
                    B52 = new string[] { "Up", "52", "38", "48" };
                    B53 = new string[] { "NumLock", "53", "144", "45" };
                    B54 = new string[] { "KeyPad/", "54", "111", "35" };
                    B55 = new string[] { "KeyPad*", "55", "106", "37" };
                    B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                    B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                    B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                    B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                    B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                    B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                    B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                    B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                    B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                    B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                    B60 = new string[] { "KeyPad8", "60", "104", "48" };
                    B61 = new string[] { "KeyPad9", "61", "105", "49" };
                    B62 = new string[] { "KeyPad0", "62", "96", "52" };
                    B63 = new string[] { "KeyPad.", "63", "110", "53" };
                    // B64 reads < here with the default codes 226 and 56.
                    B64 = new string[] { "<", "64", "226", "56" };
                    B65 = new string[] { "App", "65", "93", "5D" };
                    BE0 = new string[] { "L-Ctrl", "70", "162" };
                    BE1 = new string[] { "L-Shift", "71", "160" };
                    BE2 = new string[] { "L-Alt", "72", "164" };
                    BE3 = new string[] { "L-Win", "73", "91" };
                    BE4 = new string[] { "R-Ctrl", "74", "163" };
                    BE5 = new string[] { "R-Shift", "75", "161" };
                    BE6 = new string[] { "R-Alt", "76", "165" };
                    BE7 = new string[] { "R-Win", "77", "92" };
                    BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                    BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                    BE21 = new string[] { "L-Alt", "72", "164", "38" };
                    BE31 = new string[] { "L-Win", "73", "91", "5B" };
                    BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                    BE51 = new string[] { "R-Shift", "75", "161", "36" };
                    BE61 = new string[] { "R-Alt", "76", "165", "38" };
                    BE71 = new string[] { "R-Win", "77", "92", "5C" };
                    BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                    BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                    BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                    BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                    BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                    BFF6 = new string[] { "Backward", "7B", "304", "130" };
                    BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // The fields now hold the table with Ñ, Ç and ¡ on the punctuation keys.
                    break;
                // One identifier selects this table. It combines the Z/Y swap with accented vowels
                // on the punctuation keys and moves 0 off the top row.
                case 1038:

                            B04 = new string[] { "A", "04", "65", "1E" };
                            B05 = new string[] { "B", "05", "66", "30" };
                            B06 = new string[] { "C", "06", "67", "2E" };
                            B07 = new string[] { "D", "07", "68", "20" };
                            B08 = new string[] { "E", "08", "69", "12" };
                            B09 = new string[] { "F", "09", "70", "21" };
                            B0A = new string[] { "G", "0A", "71", "22" };
                            B0B = new string[] { "H", "0B", "72", "23" };
                            B0C = new string[] { "I", "0C", "73", "17" };
                            B0D = new string[] { "J", "0D", "74", "24" };
                            B0E = new string[] { "K", "0E", "75", "25" };
                            B0F = new string[] { "L", "0F", "76", "26" };
                            B10 = new string[] { "M", "10", "77", "32" };
                            B11 = new string[] { "N", "11", "78", "31" };
                            B12 = new string[] { "O", "12", "79", "18" };
                            B13 = new string[] { "P", "13", "80", "19" };
                            B14 = new string[] { "Q", "14", "81", "10" };
                            B15 = new string[] { "R", "15", "82", "13" };
                            B16 = new string[] { "S", "16", "83", "1F" };
                            B17 = new string[] { "T", "17", "84", "14" };
                            B18 = new string[] { "U", "18", "85", "16" };
                            B19 = new string[] { "V", "19", "86", "2F" };
                            B1A = new string[] { "W", "1A", "87", "11" };
                            B1B = new string[] { "X", "1B", "88", "2D" };
                            // As in the umlaut table, B1C with scan code 15 reads Z with 90, and
                            // B1D with scan code 2C reads Y with 89.
                            B1C = new string[] { "Z", "1C", "90", "15" };
                            B1D = new string[] { "Y", "1D", "89", "2C" };
                            B1E = new string[] { "1", "1E", "49", "02" };
                            B1F = new string[] { "2", "1F", "50", "03" };
                            B20 = new string[] { "3", "20", "51", "04" };
                            B21 = new string[] { "4", "21", "52", "05" };
                            B22 = new string[] { "5", "22", "53", "06" };
                            B23 = new string[] { "6", "23", "54", "07" };
                            B24 = new string[] { "7", "24", "55", "08" };
                            B25 = new string[] { "8", "25", "56", "09" };
                            B26 = new string[] { "9", "26", "57", "0A" };
                            // B27, the key after 9 with scan code 0B, is labelled Ö with
                            // virtual-key code 192. The label 0 and its code 48 go to B35, scan
                            // code 29, so a search for digit code 48 lands on B35 in this table
                            // rather than on B27.
                            B27 = new string[] { "Ö", "27", "192", "0B" };
                            B28 = new string[] { "Enter", "28", "13", "1C" };
                            B29 = new string[] { "Esc", "29", "27", "01" };
                            B2A = new string[] { "Backspace", "2A", "08", "0E" };
                            B2B = new string[] { "Tab", "2B", "09", "0F" };
                            B2C = new string[] { "Space", "2C", "32", "39" };
                            // The accented rows Ü, Ó, Ő, Ú, Ű, É and Á take codes 191, 187, 219,
                            // 221, 220, 186 and 222. Together with 192 on B27 and 188 to 190 on
                            // B36 to B38, each code from 186 to 192 and 219 to 222 still appears
                            // exactly once.
                            B2D = new string[] { "Ü", "2D", "191", "0C" };
                            B2E = new string[] { "Ó", "2E", "187", "0D" };
                            B2F = new string[] { "Ő", "2F", "219", "1A" };
                            B30 = new string[] { "Ú", "30", "221", "1B" };
                            B31 = new string[] { "Ű", "31", "220", "2B" };
                            B33 = new string[] { "É", "33", "186", "27" };
                            B34 = new string[] { "Á", "34", "222", "28" };
                            B35 = new string[] { "0", "35", "48", "29" };
                            B36 = new string[] { ",", "36", "188", "33" };
                            B37 = new string[] { ".", "37", "190", "34" };
                            B38 = new string[] { "-", "38", "189", "35" };
                            B39 = new string[] { "CapsLock", "39", "20", "3A" };
                            B3A = new string[] { "F1", "3A", "112", "3B" };
                            B3B = new string[] { "F2", "3B", "113", "3C" };
                            B3C = new string[] { "F3", "3C", "114", "3D" };
                            B3D = new string[] { "F4", "3D", "115", "3E" };
                            B3E = new string[] { "F5", "3E", "116", "3F" };
                            B3F = new string[] { "F6", "3F", "117", "40" };
                            B40 = new string[] { "F7", "40", "118", "41" };
                            B41 = new string[] { "F8", "41", "119", "42" };
                            B42 = new string[] { "F9", "42", "120", "43" };
                            B43 = new string[] { "F10", "43", "121", "44" };
                            B44 = new string[] { "F11", "44", "122", "57" };
                            B45 = new string[] { "F12", "45", "123", "58" };
                            B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                            B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                            B47 = new string[] { "ScrollLock", "47", "145", "46" };
                            B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                            B49 = new string[] { "Insert", "49", "45", "52" };
                            B4A = new string[] { "Home", "4A", "36", "47" };
                            B4B = new string[] { "PageUp", "4B", "33", "49" };
                            B4C = new string[] { "Delete", "4C", "46", "53" };
                            B4D = new string[] { "End", "4D", "35", "4F" };
                            B4E = new string[] { "PageDown", "4E", "34", "51" };
                            B4F = new string[] { "Right", "4F", "39", "4D" };
                            B50 = new string[] { "Left", "50", "37", "4B" };
                            B51 = new string[] { "Down", "51", "40", "50" };
                            B52 = new string[] { "Up", "52", "38", "48" };
                            B53 = new string[] { "NumLock", "53", "144", "45" };
                            B54 = new string[] { "KeyPad/", "54", "111", "35" };
                            B55 = new string[] { "KeyPad*", "55", "106", "37" };
                            B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                            B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                            B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                            B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                            B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                            B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                            B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                            B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                            B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                            B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                            B60 = new string[] { "KeyPad8", "60", "104", "48" };
                            B61 = new string[] { "KeyPad9", "61", "105", "49" };
                            B62 = new string[] { "KeyPad0", "62", "96", "52" };
                            B63 = new string[] { "KeyPad.", "63", "110", "53" };
                            // B64 is labelled í and keeps virtual-key code 226 and scan code 56.
                            B64 = new string[] { "í", "64", "226", "56" };
                            B65 = new string[] { "App", "65", "93", "5D" };
                            BE0 = new string[] { "L-Ctrl", "70", "162" };
                            BE1 = new string[] { "L-Shift", "71", "160" };
                            BE2 = new string[] { "L-Alt", "72", "164" };
                            BE3 = new string[] { "L-Win", "73", "91" };
                            BE4 = new string[] { "R-Ctrl", "74", "163" };
                            BE5 = new string[] { "R-Shift", "75", "161" };
                            BE6 = new string[] { "R-Alt", "76", "165" };
                            BE7 = new string[] { "R-Win", "77", "92" };
                            BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                            BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                            BE21 = new string[] { "L-Alt", "72", "164", "38" };
                            BE31 = new string[] { "L-Win", "73", "91", "5B" };
                            BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                            BE51 = new string[] { "R-Shift", "75", "161", "36" };
                            BE61 = new string[] { "R-Alt", "76", "165", "38" };
                            BE71 = new string[] { "R-Win", "77", "92", "5C" };
                            BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                            BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                            BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                            BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                            BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                            BFF6 = new string[] { "Backward", "7B", "304", "130" };
                            BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // Leaving this section, the fields hold the table with accented vowels and 0
                    // on B35.
                    break;
                // Two identifiers select this table. It keeps the default letters and digits and
                // relabels the punctuation keys with ', ì, è, +, ù, ò, à and a backslash.
                case 1040:
                case 2064:

                            B04 = new string[] { "A", "04", "65", "1E" };
                            B05 = new string[] { "B", "05", "66", "30" };
                            B06 = new string[] { "C", "06", "67", "2E" };
                            B07 = new string[] { "D", "07", "68", "20" };
                            B08 = new string[] { "E", "08", "69", "12" };
                            B09 = new string[] { "F", "09", "70", "21" };
                            B0A = new string[] { "G", "0A", "71", "22" };
                            B0B = new string[] { "H", "0B", "72", "23" };
                            B0C = new string[] { "I", "0C", "73", "17" };
                            B0D = new string[] { "J", "0D", "74", "24" };
                            B0E = new string[] { "K", "0E", "75", "25" };
                            B0F = new string[] { "L", "0F", "76", "26" };
                            B10 = new string[] { "M", "10", "77", "32" };
                            B11 = new string[] { "N", "11", "78", "31" };
                            B12 = new string[] { "O", "12", "79", "18" };
                            B13 = new string[] { "P", "13", "80", "19" };
                            B14 = new string[] { "Q", "14", "81", "10" };
                            B15 = new string[] { "R", "15", "82", "13" };
                            B16 = new string[] { "S", "16", "83", "1F" };
                            B17 = new string[] { "T", "17", "84", "14" };
                            B18 = new string[] { "U", "18", "85", "16" };
                            B19 = new string[] { "V", "19", "86", "2F" };
                            B1A = new string[] { "W", "1A", "87", "11" };
                            B1B = new string[] { "X", "1B", "88", "2D" };
                            B1C = new string[] { "Y", "1C", "89", "15" };
                            B1D = new string[] { "Z", "1D", "90", "2C" };
                            B1E = new string[] { "1", "1E", "49", "02" };
                            B1F = new string[] { "2", "1F", "50", "03" };
                            B20 = new string[] { "3", "20", "51", "04" };
                            B21 = new string[] { "4", "21", "52", "05" };
                            B22 = new string[] { "5", "22", "53", "06" };
                            B23 = new string[] { "6", "23", "54", "07" };
                            B24 = new string[] { "7", "24", "55", "08" };
                            B25 = new string[] { "8", "25", "56", "09" };
                            B26 = new string[] { "9", "26", "57", "0A" };
                            B27 = new string[] { "0", "27", "48", "0B" };
                            B28 = new string[] { "Enter", "28", "13", "1C" };
                            B29 = new string[] { "Esc", "29", "27", "01" };
                            B2A = new string[] { "Backspace", "2A", "08", "0E" };
                            B2B = new string[] { "Tab", "2B", "09", "0F" };
                            B2C = new string[] { "Space", "2C", "32", "39" };
                            // From B2D to B38 the third entries equal those of the umlaut and Ñ
                            // tables field for field, so only the first entries distinguish this
                            // table's punctuation rows.
                            B2D = new string[] { "'", "2D", "219", "0C" };
                            B2E = new string[] { "ì", "2E", "221", "0D" };
                            B2F = new string[] { "è", "2F", "186", "1A" };
                            B30 = new string[] { "+", "30", "187", "1B" };
                            B31 = new string[] { "ù", "31", "191", "2B" };
                            B33 = new string[] { "ò", "33", "192", "27" };
                            B34 = new string[] { "à", "34", "222", "28" };
                            // The backslash label sits on B35 with code 220, and B64 reads < with
                            // 226, so in this table the backslash appears on only one field.
                            B35 = new string[] { "\\", "35", "220", "29" };
                            B36 = new string[] { ",", "36", "188", "33" };
                            B37 = new string[] { ".", "37", "190", "34" };
                            B38 = new string[] { "-", "38", "189", "35" };
                            B39 = new string[] { "CapsLock", "39", "20", "3A" };
                            B3A = new string[] { "F1", "3A", "112", "3B" };
                            B3B = new string[] { "F2", "3B", "113", "3C" };
                            B3C = new string[] { "F3", "3C", "114", "3D" };
                            B3D = new string[] { "F4", "3D", "115", "3E" };
                            B3E = new string[] { "F5", "3E", "116", "3F" };
                            B3F = new string[] { "F6", "3F", "117", "40" };
                            B40 = new string[] { "F7", "40", "118", "41" };
                            B41 = new string[] { "F8", "41", "119", "42" };
                            B42 = new string[] { "F9", "42", "120", "43" };
                            B43 = new string[] { "F10", "43", "121", "44" };
                            B44 = new string[] { "F11", "44", "122", "57" };
                            B45 = new string[] { "F12", "45", "123", "58" };
                            B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                            B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                            B47 = new string[] { "ScrollLock", "47", "145", "46" };
                            B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                            B49 = new string[] { "Insert", "49", "45", "52" };
                            B4A = new string[] { "Home", "4A", "36", "47" };
                            B4B = new string[] { "PageUp", "4B", "33", "49" };
                            B4C = new string[] { "Delete", "4C", "46", "53" };
                            B4D = new string[] { "End", "4D", "35", "4F" };
                            B4E = new string[] { "PageDown", "4E", "34", "51" };
                            B4F = new string[] { "Right", "4F", "39", "4D" };
                            B50 = new string[] { "Left", "50", "37", "4B" };
                            B51 = new string[] { "Down", "51", "40", "50" };
                            B52 = new string[] { "Up", "52", "38", "48" };
                            B53 = new string[] { "NumLock", "53", "144", "45" };
                            B54 = new string[] { "KeyPad/", "54", "111", "35" };
                            B55 = new string[] { "KeyPad*", "55", "106", "37" };
                            B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                            B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                            B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                            B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                            B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                            B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                            B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                            B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                            B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                            B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                            B60 = new string[] { "KeyPad8", "60", "104", "48" };
                            B61 = new string[] { "KeyPad9", "61", "105", "49" };
                            B62 = new string[] { "KeyPad0", "62", "96", "52" };
                            B63 = new string[] { "KeyPad.", "63", "110", "53" };
                            B64 = new string[] { "<", "64", "226", "56" };
                            B65 = new string[] { "App", "65", "93", "5D" };
                            BE0 = new string[] { "L-Ctrl", "70", "162" };
                            BE1 = new string[] { "L-Shift", "71", "160" };
                            BE2 = new string[] { "L-Alt", "72", "164" };
                            BE3 = new string[] { "L-Win", "73", "91" };
                            BE4 = new string[] { "R-Ctrl", "74", "163" };
                            BE5 = new string[] { "R-Shift", "75", "161" };
                            BE6 = new string[] { "R-Alt", "76", "165" };
                            BE7 = new string[] { "R-Win", "77", "92" };
                            BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                            BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                            BE21 = new string[] { "L-Alt", "72", "164", "38" };
                            BE31 = new string[] { "L-Win", "73", "91", "5B" };
                            BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                            BE51 = new string[] { "R-Shift", "75", "161", "36" };
                            BE61 = new string[] { "R-Alt", "76", "165", "38" };
                            BE71 = new string[] { "R-Win", "77", "92", "5C" };
                            BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                            BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                            BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                            BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                            BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                            BFF6 = new string[] { "Backward", "7B", "304", "130" };
                            BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // The fields now hold the table with grave-accented vowels on the punctuation
                    // keys.
                    break;
                // Two identifiers select this table. The letters and digits follow the default
                // table, and the punctuation rows carry ', «, +, ´, ~, Ç, º and a backslash.
                case 1046:
                case 2070:
                    B04 = new string[] { "A", "04", "65", "1E" };
                    B05 = new string[] { "B", "05", "66", "30" };
                    B06 = new string[] { "C", "06", "67", "2E" };
                    B07 = new string[] { "D", "07", "68", "20" };
                    B08 = new string[] { "E", "08", "69", "12" };
                    B09 = new string[] { "F", "09", "70", "21" };
                    B0A = new string[] { "G", "0A", "71", "22" };
                    B0B = new string[] { "H", "0B", "72", "23" };
                    B0C = new string[] { "I", "0C", "73", "17" };
                    B0D = new string[] { "J", "0D", "74", "24" };
                    B0E = new string[] { "K", "0E", "75", "25" };
                    B0F = new string[] { "L", "0F", "76", "26" };
                    B10 = new string[] { "M", "10", "77", "32" };
                    B11 = new string[] { "N", "11", "78", "31" };
                    B12 = new string[] { "O", "12", "79", "18" };
                    B13 = new string[] { "P", "13", "80", "19" };
                    B14 = new string[] { "Q", "14", "81", "10" };
                    B15 = new string[] { "R", "15", "82", "13" };
                    B16 = new string[] { "S", "16", "83", "1F" };
                    B17 = new string[] { "T", "17", "84", "14" };
                    B18 = new string[] { "U", "18", "85", "16" };
                    B19 = new string[] { "V", "19", "86", "2F" };
                    B1A = new string[] { "W", "1A", "87", "11" };
                    B1B = new string[] { "X", "1B", "88", "2D" };
                    B1C = new string[] { "Y", "1C", "89", "15" };
                    B1D = new string[] { "Z", "1D", "90", "2C" };
                    B1E = new string[] { "1", "1E", "49", "02" };
                    B1F = new string[] { "2", "1F", "50", "03" };
                    B20 = new string[] { "3", "20", "51", "04" };
                    B21 = new string[] { "4", "21", "52", "05" };
                    B22 = new string[] { "5", "22", "53", "06" };
                    B23 = new string[] { "6", "23", "54", "07" };
                    B24 = new string[] { "7", "24", "55", "08" };
                    B25 = new string[] { "8", "25", "56", "09" };
                    B26 = new string[] { "9", "26", "57", "0A" };
                    B27 = new string[] { "0", "27", "48", "0B" };
                    B28 = new string[] { "Enter", "28", "13", "1C" };
                    B29 = new string[] { "Esc", "29", "27", "01" };
                    B2A = new string[] { "Backspace", "2A", "08", "0E" };
                    B2B = new string[] { "Tab", "2B", "09", "0F" };
                    B2C = new string[] { "Space", "2C", "32", "39" };
                    B2D = new string[] { "'", "2D", "219", "0C" };
                    B2E = new string[] { "«", "2E", "221", "0D" };
                    // + sits on B2F with virtual-key code 187, one field earlier than in the Ñ
                    // table and the grave-accent table, where + is on B30 with the same code.
                    B2F = new string[] { "+", "2F", "187", "1A" };
                    B30 = new string[] { "´", "30", "186", "1B" };
                    // ~ on B31 and Ç on B33 take codes 191 and 192, and º on B34 takes 222. These
                    // fields have the same codes as in the Ñ table, although the labels are
                    // arranged differently.
                    B31 = new string[] { "~", "31", "191", "2B" };
                    B33 = new string[] { "Ç", "33", "192", "27" };
                    B34 = new string[] { "º", "34", "222", "28" };
                    B35 = new string[] { "\\", "35", "220", "29" };
                    B36 = new string[] { ",", "36", "188", "33" };
                    B37 = new string[] { ".", "37", "190", "34" };
                    B38 = new string[] { "-", "38", "189", "35" };
                    B39 = new string[] { "CapsLock", "39", "20", "3A" };
                    B3A = new string[] { "F1", "3A", "112", "3B" };
                    B3B = new string[] { "F2", "3B", "113", "3C" };
                    B3C = new string[] { "F3", "3C", "114", "3D" };
                    B3D = new string[] { "F4", "3D", "115", "3E" };
                    B3E = new string[] { "F5", "3E", "116", "3F" };
                    B3F = new string[] { "F6", "3F", "117", "40" };
                    B40 = new string[] { "F7", "40", "118", "41" };
                    B41 = new string[] { "F8", "41", "119", "42" };
                    B42 = new string[] { "F9", "42", "120", "43" };
                    B43 = new string[] { "F10", "43", "121", "44" };
                    B44 = new string[] { "F11", "44", "122", "57" };
                    B45 = new string[] { "F12", "45", "123", "58" };
                    B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                    B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                    B47 = new string[] { "ScrollLock", "47", "145", "46" };
                    B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                    B49 = new string[] { "Insert", "49", "45", "52" };
                    B4A = new string[] { "Home", "4A", "36", "47" };
                    B4B = new string[] { "PageUp", "4B", "33", "49" };
                    B4C = new string[] { "Delete", "4C", "46", "53" };
                    B4D = new string[] { "End", "4D", "35", "4F" };
                    B4E = new string[] { "PageDown", "4E", "34", "51" };
                    B4F = new string[] { "Right", "4F", "39", "4D" };
                    B50 = new string[] { "Left", "50", "37", "4B" };
                    B51 = new string[] { "Down", "51", "40", "50" };
                    B52 = new string[] { "Up", "52", "38", "48" };
                    B53 = new string[] { "NumLock", "53", "144", "45" };
                    B54 = new string[] { "KeyPad/", "54", "111", "35" };
                    B55 = new string[] { "KeyPad*", "55", "106", "37" };
                    B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                    B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                    B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                    B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                    B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                    B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                    B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                    B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                    B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                    B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                    B60 = new string[] { "KeyPad8", "60", "104", "48" };
                    B61 = new string[] { "KeyPad9", "61", "105", "49" };
                    B62 = new string[] { "KeyPad0", "62", "96", "52" };
                    B63 = new string[] { "KeyPad.", "63", "110", "53" };
                    // B64 reads < here with the default codes 226 and 56.
                    B64 = new string[] { "<", "64", "226", "56" };
                    B65 = new string[] { "App", "65", "93", "5D" };
                    BE0 = new string[] { "L-Ctrl", "70", "162" };
                    BE1 = new string[] { "L-Shift", "71", "160" };
                    BE2 = new string[] { "L-Alt", "72", "164" };
                    BE3 = new string[] { "L-Win", "73", "91" };
                    BE4 = new string[] { "R-Ctrl", "74", "163" };
                    BE5 = new string[] { "R-Shift", "75", "161" };
                    BE6 = new string[] { "R-Alt", "76", "165" };
                    BE7 = new string[] { "R-Win", "77", "92" };
                    BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                    BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                    BE21 = new string[] { "L-Alt", "72", "164", "38" };
                    BE31 = new string[] { "L-Win", "73", "91", "5B" };
                    BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                    BE51 = new string[] { "R-Shift", "75", "161", "36" };
                    BE61 = new string[] { "R-Alt", "76", "165", "38" };
                    BE71 = new string[] { "R-Win", "77", "92", "5C" };
                    BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                    BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                    BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                    BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                    BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                    BFF6 = new string[] { "Backward", "7B", "304", "130" };
                    BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // Leaving this section, the fields hold the table with «, ~ and º labels.
                    break;
                // One identifier selects this table. It keeps the default letter rows and gives
                // the punctuation keys the labels *, -, Ğ, Ü, a comma, ş, İ, ", Ö, Ç and a dot.
                case 1055:
                    B04 = new string[] { "A", "04", "65", "1E" };
                    B05 = new string[] { "B", "05", "66", "30" };
                    B06 = new string[] { "C", "06", "67", "2E" };
                    B07 = new string[] { "D", "07", "68", "20" };
                    B08 = new string[] { "E", "08", "69", "12" };
                    B09 = new string[] { "F", "09", "70", "21" };
                    B0A = new string[] { "G", "0A", "71", "22" };
                    B0B = new string[] { "H", "0B", "72", "23" };
                    B0C = new string[] { "I", "0C", "73", "17" };
                    B0D = new string[] { "J", "0D", "74", "24" };
                    B0E = new string[] { "K", "0E", "75", "25" };
                    B0F = new string[] { "L", "0F", "76", "26" };
                    B10 = new string[] { "M", "10", "77", "32" };
                    B11 = new string[] { "N", "11", "78", "31" };
                    B12 = new string[] { "O", "12", "79", "18" };
                    B13 = new string[] { "P", "13", "80", "19" };
                    B14 = new string[] { "Q", "14", "81", "10" };
                    B15 = new string[] { "R", "15", "82", "13" };
                    B16 = new string[] { "S", "16", "83", "1F" };
                    B17 = new string[] { "T", "17", "84", "14" };
                    B18 = new string[] { "U", "18", "85", "16" };
                    B19 = new string[] { "V", "19", "86", "2F" };
                    B1A = new string[] { "W", "1A", "87", "11" };
                    B1B = new string[] { "X", "1B", "88", "2D" };
                    B1C = new string[] { "Y", "1C", "89", "15" };
                    B1D = new string[] { "Z", "1D", "90", "2C" };
                    B1E = new string[] { "1", "1E", "49", "02" };
                    B1F = new string[] { "2", "1F", "50", "03" };
                    B20 = new string[] { "3", "20", "51", "04" };
                    B21 = new string[] { "4", "21", "52", "05" };
                    B22 = new string[] { "5", "22", "53", "06" };
                    B23 = new string[] { "6", "23", "54", "07" };
                    B24 = new string[] { "7", "24", "55", "08" };
                    B25 = new string[] { "8", "25", "56", "09" };
                    B26 = new string[] { "9", "26", "57", "0A" };
                    B27 = new string[] { "0", "27", "48", "0B" };
                    B28 = new string[] { "Enter", "28", "13", "1C" };
                    B29 = new string[] { "Esc", "29", "27", "01" };
                    B2A = new string[] { "Backspace", "2A", "08", "0E" };
                    B2B = new string[] { "Tab", "2B", "09", "0F" };
                    B2C = new string[] { "Space", "2C", "32", "39" };
                    // The punctuation codes are rearranged more widely here. * takes 223 on B2D, -
                    // takes 189 on B2E, the comma moves to B31 with 188 and the dot to B38 with
                    // 190. B36 and B37 therefore hold Ö and Ç with 191 and 220 instead of the
                    // default comma and dot.
                    B2D = new string[] { "*", "2D", "223", "0C" };
                    B2E = new string[] { "-", "2E", "189", "0D" };
                    // Ğ, Ü, ş and İ take 219, 221, 186 and 222. The code 187 appears nowhere in
                    // this table, while 223, which the default table does not use, appears on B2D.
                    B2F = new string[] { "Ğ", "2F", "219", "1A" };
                    B30 = new string[] { "Ü", "30", "221", "1B" };
                    B31 = new string[] { ",", "31", "188", "2B" };
                    B33 = new string[] { "ş", "33", "186", "27" };
                    B34 = new string[] { "İ", "34", "222", "28" };
                    B35 = new string[] { "\"", "35", "192", "29" };
                    B36 = new string[] { "Ö", "36", "191", "33" };
                    B37 = new string[] { "Ç", "37", "220", "34" };
                    B38 = new string[] { ".", "38", "190", "35" };
                    B39 = new string[] { "CapsLock", "39", "20", "3A" };
                    B3A = new string[] { "F1", "3A", "112", "3B" };
                    B3B = new string[] { "F2", "3B", "113", "3C" };
                    B3C = new string[] { "F3", "3C", "114", "3D" };
                    B3D = new string[] { "F4", "3D", "115", "3E" };
                    B3E = new string[] { "F5", "3E", "116", "3F" };
                    B3F = new string[] { "F6", "3F", "117", "40" };
                    B40 = new string[] { "F7", "40", "118", "41" };
                    B41 = new string[] { "F8", "41", "119", "42" };
                    B42 = new string[] { "F9", "42", "120", "43" };
                    B43 = new string[] { "F10", "43", "121", "44" };
                    B44 = new string[] { "F11", "44", "122", "57" };
                    B45 = new string[] { "F12", "45", "123", "58" };
                    B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                    B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                    B47 = new string[] { "ScrollLock", "47", "145", "46" };
                    B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                    B49 = new string[] { "Insert", "49", "45", "52" };
                    B4A = new string[] { "Home", "4A", "36", "47" };
                    B4B = new string[] { "PageUp", "4B", "33", "49" };
                    B4C = new string[] { "Delete", "4C", "46", "53" };
                    B4D = new string[] { "End", "4D", "35", "4F" };
                    B4E = new string[] { "PageDown", "4E", "34", "51" };
                    B4F = new string[] { "Right", "4F", "39", "4D" };
                    B50 = new string[] { "Left", "50", "37", "4B" };
                    B51 = new string[] { "Down", "51", "40", "50" };
                    B52 = new string[] { "Up", "52", "38", "48" };
                    B53 = new string[] { "NumLock", "53", "144", "45" };
                    B54 = new string[] { "KeyPad/", "54", "111", "35" };
                    B55 = new string[] { "KeyPad*", "55", "106", "37" };
                    B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                    B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                    B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                    B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                    B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                    B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                    B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                    B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                    B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                    B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                    B60 = new string[] { "KeyPad8", "60", "104", "48" };
                    B61 = new string[] { "KeyPad9", "61", "105", "49" };
                    B62 = new string[] { "KeyPad0", "62", "96", "52" };
                    B63 = new string[] { "KeyPad.", "63", "110", "53" };
                    // B64 reads < here with the default codes 226 and 56.
                    B64 = new string[] { "<", "64", "226", "56" };
                    B65 = new string[] { "App", "65", "93", "5D" };
                    BE0 = new string[] { "L-Ctrl", "70", "162" };
                    BE1 = new string[] { "L-Shift", "71", "160" };
                    BE2 = new string[] { "L-Alt", "72", "164" };
                    BE3 = new string[] { "L-Win", "73", "91" };
                    BE4 = new string[] { "R-Ctrl", "74", "163" };
                    BE5 = new string[] { "R-Shift", "75", "161" };
                    BE6 = new string[] { "R-Alt", "76", "165" };
                    BE7 = new string[] { "R-Win", "77", "92" };
                    BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                    BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                    BE21 = new string[] { "L-Alt", "72", "164", "38" };
                    BE31 = new string[] { "L-Win", "73", "91", "5B" };
                    BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                    BE51 = new string[] { "R-Shift", "75", "161", "36" };
                    BE61 = new string[] { "R-Alt", "76", "165", "38" };
                    BE71 = new string[] { "R-Win", "77", "92", "5C" };
                    BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                    BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                    BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                    BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                    BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                    BFF6 = new string[] { "Backward", "7B", "304", "130" };
                    BFF7 = new string[] { "Forward", "7C", "305", "131" };
                    // The fields now hold the table with Ğ, ş and İ labels.
                    break;
                // Two identifiers select the last table. Its letters and digits match the default
                // one, and its punctuation rows carry +, ´, å, ¨, ', Ö, Ä and §.
                case 1053:
                case 2077:
                            B04 = new string[] { "A", "04", "65", "1E" };
                            B05 = new string[] { "B", "05", "66", "30" };
                            B06 = new string[] { "C", "06", "67", "2E" };
                            B07 = new string[] { "D", "07", "68", "20" };
                            B08 = new string[] { "E", "08", "69", "12" };
                            B09 = new string[] { "F", "09", "70", "21" };
                            B0A = new string[] { "G", "0A", "71", "22" };
                            B0B = new string[] { "H", "0B", "72", "23" };
                            B0C = new string[] { "I", "0C", "73", "17" };
                            B0D = new string[] { "J", "0D", "74", "24" };
                            B0E = new string[] { "K", "0E", "75", "25" };
                            B0F = new string[] { "L", "0F", "76", "26" };
                            B10 = new string[] { "M", "10", "77", "32" };
                            B11 = new string[] { "N", "11", "78", "31" };
                            B12 = new string[] { "O", "12", "79", "18" };
                            B13 = new string[] { "P", "13", "80", "19" };
                            B14 = new string[] { "Q", "14", "81", "10" };
                            B15 = new string[] { "R", "15", "82", "13" };
                            B16 = new string[] { "S", "16", "83", "1F" };
                            B17 = new string[] { "T", "17", "84", "14" };
                            B18 = new string[] { "U", "18", "85", "16" };
                            B19 = new string[] { "V", "19", "86", "2F" };
                            B1A = new string[] { "W", "1A", "87", "11" };
                            B1B = new string[] { "X", "1B", "88", "2D" };
                            B1C = new string[] { "Y", "1C", "89", "15" };
                            B1D = new string[] { "Z", "1D", "90", "2C" };
                            B1E = new string[] { "1", "1E", "49", "02" };
                            B1F = new string[] { "2", "1F", "50", "03" };
                            B20 = new string[] { "3", "20", "51", "04" };
                            B21 = new string[] { "4", "21", "52", "05" };
                            B22 = new string[] { "5", "22", "53", "06" };
                            B23 = new string[] { "6", "23", "54", "07" };
                            B24 = new string[] { "7", "24", "55", "08" };
                            B25 = new string[] { "8", "25", "56", "09" };
                            B26 = new string[] { "9", "26", "57", "0A" };
                            B27 = new string[] { "0", "27", "48", "0B" };
                            B28 = new string[] { "Enter", "28", "13", "1C" };
                            B29 = new string[] { "Esc", "29", "27", "01" };
                            B2A = new string[] { "Backspace", "2A", "08", "0E" };
                            B2B = new string[] { "Tab", "2B", "09", "0F" };
                            B2C = new string[] { "Space", "2C", "32", "39" };
                            // + on B2D takes 187 and ´ on B2E takes 219. The umlaut table gives
                            // B2D the code 219 and puts + on B30 with 187, so here the two codes
                            // sit on different fields.
                            B2D = new string[] { "+", "2D", "187", "0C" };
                            B2E = new string[] { "´", "2E", "219", "0D" };
                            B2F = new string[] { "å", "2F", "221", "1A" };
                            B30 = new string[] { "¨", "30", "186", "1B" };
                            B31 = new string[] { "'", "31", "191", "2B" };
                            // Ö, Ä and § on B33 to B35 take 192, 222 and 220, the same codes the
                            // umlaut table gives Ö, Ä and ^ on those fields.
                            B33 = new string[] { "Ö", "33", "192", "27" };
                            B34 = new string[] { "Ä", "34", "222", "28" };
                            B35 = new string[] { "§", "35", "220", "29" };
                            B36 = new string[] { ",", "36", "188", "33" };
                            B37 = new string[] { ".", "37", "190", "34" };
                            B38 = new string[] { "-", "38", "189", "35" };
                            B39 = new string[] { "CapsLock", "39", "20", "3A" };
                            B3A = new string[] { "F1", "3A", "112", "3B" };
                            B3B = new string[] { "F2", "3B", "113", "3C" };
                            B3C = new string[] { "F3", "3C", "114", "3D" };
                            B3D = new string[] { "F4", "3D", "115", "3E" };
                            B3E = new string[] { "F5", "3E", "116", "3F" };
                            B3F = new string[] { "F6", "3F", "117", "40" };
                            B40 = new string[] { "F7", "40", "118", "41" };
                            B41 = new string[] { "F8", "41", "119", "42" };
                            B42 = new string[] { "F9", "42", "120", "43" };
                            B43 = new string[] { "F10", "43", "121", "44" };
                            B44 = new string[] { "F11", "44", "122", "57" };
                            B45 = new string[] { "F12", "45", "123", "58" };
                            B46 = new string[] { "PrintScreen", "46", "44", "2A" };
                            B461 = new string[] { "PrintScreen", "C6", "44", "37" };
                            B47 = new string[] { "ScrollLock", "47", "145", "46" };
                            B48 = new string[] { "Break/Pause", "48", "19", "1D" };
                            B49 = new string[] { "Insert", "49", "45", "52" };
                            B4A = new string[] { "Home", "4A", "36", "47" };
                            B4B = new string[] { "PageUp", "4B", "33", "49" };
                            B4C = new string[] { "Delete", "4C", "46", "53" };
                            B4D = new string[] { "End", "4D", "35", "4F" };
                            B4E = new string[] { "PageDown", "4E", "34", "51" };
                            B4F = new string[] { "Right", "4F", "39", "4D" };
                            B50 = new string[] { "Left", "50", "37", "4B" };
                            B51 = new string[] { "Down", "51", "40", "50" };
                            B52 = new string[] { "Up", "52", "38", "48" };
                            B53 = new string[] { "NumLock", "53", "144", "45" };
                            B54 = new string[] { "KeyPad/", "54", "111", "35" };
                            B55 = new string[] { "KeyPad*", "55", "106", "37" };
                            B56 = new string[] { "KeyPad-", "56", "109", "4A" };
                            B57 = new string[] { "KeyPad+", "57", "107", "4E" };
                            B58 = new string[] { "KeyPad Enter", "58", "13", "1C" };
                            B59 = new string[] { "KeyPad1", "59", "97", "4F" };
                            B5A = new string[] { "KeyPad2", "5A", "98", "50" };
                            B5B = new string[] { "KeyPad3", "5B", "99", "51" };
                            B5C = new string[] { "KeyPad4", "5C", "100", "4B" };
                            B5D = new string[] { "KeyPad5", "5D", "101", "4C" };
                            B5E = new string[] { "KeyPad6", "5E", "102", "4D" };
                            B5F = new string[] { "KeyPad7", "5F", "103", "47" };
                            B60 = new string[] { "KeyPad8", "60", "104", "48" };
                            B61 = new string[] { "KeyPad9", "61", "105", "49" };
                            B62 = new string[] { "KeyPad0", "62", "96", "52" };
                            B63 = new string[] { "KeyPad.", "63", "110", "53" };
                            // B64 keeps a backslash label here, as in the default table and in the
                            // table that differs only in B31, while most other sections label it
                            // <.
                            B64 = new string[] { "\\", "64", "226", "56" };
                            B65 = new string[] { "App", "65", "93", "5D" };
                            BE0 = new string[] { "L-Ctrl", "70", "162" };
                            BE1 = new string[] { "L-Shift", "71", "160" };
                            BE2 = new string[] { "L-Alt", "72", "164" };
                            BE3 = new string[] { "L-Win", "73", "91" };
                            BE4 = new string[] { "R-Ctrl", "74", "163" };
                            BE5 = new string[] { "R-Shift", "75", "161" };
                            BE6 = new string[] { "R-Alt", "76", "165" };
                            BE7 = new string[] { "R-Win", "77", "92" };
                            BE01 = new string[] { "L-Ctrl", "70", "162", "1D" };
                            BE11 = new string[] { "L-Shift", "71", "160", "2A" };
                            BE21 = new string[] { "L-Alt", "72", "164", "38" };
                            BE31 = new string[] { "L-Win", "73", "91", "5B" };
                            BE41 = new string[] { "R-Ctrl", "74", "163", "1D" };
                            BE51 = new string[] { "R-Shift", "75", "161", "36" };
                            BE61 = new string[] { "R-Alt", "76", "165", "38" };
                            BE71 = new string[] { "R-Win", "77", "92", "5C" };
                            BFF1 = new string[] { "Scroll Down", "7E", "306", "132" };
                            BFF2 = new string[] { "Scroll Up", "FE", "307", "133" };
                            BFF3 = new string[] { "Left Click", "78", "301", "12D" };
                            BFF4 = new string[] { "Right Click", "79", "302", "12E" };
                            BFF5 = new string[] { "Scroll Click", "7A", "303", "12F" };
                            BFF6 = new string[] { "Backward", "7B", "304", "130" };
                            BFF7 = new string[] { "Forward", "7C", "305", "131" };

                    // Every section assigns the same set of fields, so whichever path the switch
                    // takes, no field keeps a value from an earlier call.
                    break;
            }
        }
    }
}
