using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security;

namespace MainPage
{
    /// <summary>
    /// This class holds UI texts as static fields. Most are fixed labels. Only the update dialog
    /// strings from Text01 to Text_12 are reassigned at run time, by LanguageSelect.
    /// </summary>
    class Language
    {
        static internal string MainMenuItem1 = "Disable";
        static internal string MainMenuItem2 = "Left Click";
        static internal string MainMenuItem3 = "Right Click";
        static internal string MainMenuItem4 = "Scroll Click";
        static internal string MainMenuItem5 = "Button 4";
        static internal string MainMenuItem6 = "Button 5";
        static internal string MainMenuItem7 = "DPI [+]";
        static internal string MainMenuItem8 = "DPI [-]";
        static internal string MainMenuItem9 = "DPI cycle [+]";
        static internal string MainMenuItem10 = "DPI cycle [-]";
        static internal string MainMenuItem11 = "Macro";
        static internal string MainMenuItem12 = "Keyboard";
        static internal string MainMenuItem13 = "Multimedia";
        static internal string MainMenuItem14 = "Rapid fire (mouse)";
        static internal string MainMenuItem15 = "Rapid fire (KB)";
        static internal string MainMenuItem16 = "Next profile";
        static internal string MainMenuItem17 = "Default profile";
        static internal string MainMenuItem18 = "Profile 1";
        static internal string MainMenuItem19 = "Profile 2";
        static internal string MainMenuItem20 = "Profile 3";
        static internal string MainMenuItem21 = "DPI level 1";
        static internal string MainMenuItem22 = "DPI level 2";
        static internal string MainMenuItem23 = "DPI level 3";
        static internal string MainMenuItem24 = "DPI level 4";
        static internal string MainMenuItem25 = "Profile cycle [+]";
        static internal string MainMenuItem26 = "Profile cycle [-]";
        static internal string MainMenuItem27 = "Sensor on/off";
        static internal string MainMenuItem28 = "Button 1";
        static internal string MainMenuItem29 = "Button 2";
        static internal string MainMenuItem30 = "Button 3";
        static internal string MainMenuItem31 = "Button 4";
        static internal string MainMenuItem32 = "Button 5";
        static internal string MainMenuItem33 = "Button 6";
        static internal string MainMenuItem34 = "Button 7";
        static internal string MainMenuItem35 = "Button 8";
        static internal string MainMenuItem36 = "Web browser";
        static internal string MainMenuItem37 = "E-Mail";
        static internal string MainMenuItem38 = "Media player";
        static internal string MainMenuItem39 = "Play/ Pause";
        static internal string MainMenuItem40 = "Stop";
        static internal string MainMenuItem41 = "Next Track";
        static internal string MainMenuItem42 = "Prev Track";
        static internal string MainMenuItem43 = "Volume up";
        static internal string MainMenuItem44 = "Volume down";
        static internal string MainMenuItem45 = "Mute";
        static internal string MainMenuItem46 = "Calculator";
        static internal string MainMenuItem47 = "My Computer";

        static internal string S1 = "Button Assignment";
        static internal string S2 = "Apply";
        /// <summary>
        /// Same message as S61 but on a single line. S61 breaks the text with \r\n for display.
        /// </summary>
        static internal string S3 = "Windows and most games require a Left Click function to be assigned to at least one button.Without this function, you will not be able to use this Mouse Profile properly.To assign a different function to this mouse button, please first assign the Left Click function to another button.";
        static internal string S4 = "DPI Level 1";
        static internal string S5 = "DPI Level 2";
        static internal string S6 = "DPI Level 3";
        static internal string S7 = "DPI Level 4";
        static internal string S8 = "USB";
        static internal string S9 = "LED Mode";
        static internal string S10 = "Always On";
        static internal string S11 = "Always Off";
        static internal string S12 = "Breathing";
        static internal string S13 = "Rapid Fire";
        static internal string S14 = "LED brightness";
        static internal string S15 = "OS sensitivity";
        static internal string S16 = "OS double click speed";
        static internal string S17 = "Button response time";
        static internal string S18 = "Double click test area";
        static internal string S19 = "Lock OS setting";
        static internal string S20 = "Angle Snapping";
        static internal string S21 = "Profile 1";
        static internal string S22 = "Profile 2";
        static internal string S23 = "Profile 3";
        static internal string S24 = "Button 2";
        static internal string S25 = "Button 3";
        static internal string S26 = "Button 4";
        static internal string S27 = "Button 5";
        static internal string S28 = "Button 6";
        static internal string S29 = "Button 7";
        static internal string S30 = "Button 8";
        static internal string S31 = "Press to run once";
        static internal string S32 = "Release to run once";
        static internal string S34 = "Press to loop";
        static internal string S35 = "Release to loop";
        static internal string S36 = "Hold to loop";
        static internal string S37 = "Macro name";
        static internal string S38 = "With time";
        static internal string S39 = "Insert";
        static internal string S40 = "Cycle:";
        static internal string S41 = "Record";
        static internal string S42 = "Stop";
        static internal string S43 = "New";
        static internal string S44 = "Load";
        static internal string S45 = "Delete";
        static internal string S46 = "Save";
        static internal string S47 = "Online support";
        static internal string S48 = "Version info";
        static internal string S49 = "Support / Update";
        static internal string S50 = "The Nordvale online support is your portal to any inquiry you may have in regards to your Nordvale gaming products.\r\nAt Nordvale we always aim to ensure prompt updates, and provide optimal drivers for your unique system configuration.\r\nShould you encounter any difficulties, you may always get your support by using the Nordvale support forum.\r\nAdd any inquires you may have and a dedicated support representative will reply with a prompt and applicable solution.\r\n";
        static internal string S51 = "Import";
        static internal string S52 = "Export";
        static internal string S53 = "LED Color";
        static internal string S54 = "DPI - Mouse Sensitivity";
        static internal string S55 = "Library View";
        static internal string S56 = "On-Board Memory View";
        static internal string S57 = "Select Macro";
        static internal string S58 = "Macro Library";
        static internal string S59 = "Profile";
        static internal string S60 = "NORDVALE";
        static internal string S61 = "\r\nWindows and most games require a Left Click function \r\nto be assigned to at least one button.\r\nWithout this function, you will not be able to use this Mouse Profile properly.\r\nTo assign a different function to this mouse button, \r\nplease first assign the Left Click function to another button.";
        static internal string S62 = "Main";
        static internal string S63 = "Advanced";
        static internal string S64 = "Macro";
        static internal string S65 = "Profiles";
        static internal string S66 = "Library";
        static internal string S67 = "Support";
        /// <summary>
        /// The \r\n splits this label into two lines.
        /// </summary>
        static internal string S68 = "RIGHT CLICK\r\n42*42 PIXELS";
        static internal string S69 = "Excution:";
        static internal string S70 = "No";
        static internal string S71 = "Button";
        static internal string S72 = "Action";
        static internal string S73 = "Delay";
        static internal string S74 = "500ms";
        static internal string S75 = "Press";
        static internal string S76 = "Release";
        static internal string S77 = "L-Ctrl";
        static internal string S78 = "L-Shift";
        static internal string S79 = "L-Alt";
        static internal string S80 = "L-Win";
        static internal string S81 = "R-Ctrl";
        static internal string S82 = "R-Shift";
        static internal string S83 = "R-Alt";
        static internal string S84 = "R-Win";
        static internal string S85 = "Scroll Down";
        static internal string S86 = "12ms";
        static internal string S87 = "24ms";
        static internal string S88 = "36ms";
        static internal string S89 = "48ms";
        static internal string S90 = "60ms";
        static internal string S91 = "72ms";
        static internal string S92 = "84ms";
        static internal string S93 = "96ms";
        static internal string S94 = "192ms";
        static internal string S95 = "240ms";
        static internal string S96 = "396ms";
        static internal string S97 = "ms";
        static internal string S98 = "NO MOUSE";
        static internal string S99 = "PROGRAMMING MOUSE MEMORY";
        static internal string S100 = "Scroll Up";
        
        /// <summary>
        /// This holds a Windows LANGID. It stays 0 until LanguageSelect runs. Zero matches no case,
        /// so it would pick the English default.
        /// </summary>
        static internal int Lan = 0;
        static internal string ASUSAPName = "BRIVERIA GAMING MOUSE";
        static internal string ButtonName = "按鍵";

        static internal string KeyFunction1 = "Wheel Function";
        static internal string KeyFunction1_1 = "Scroll Up";
        static internal string KeyFunction1_2 = "Scroll Down";

        static internal string KeyFunction2 = "Mouse Function";
        static internal string KeyFunction2_1 = "Left Click";
        static internal string KeyFunction2_2 = "Right Click";
        static internal string KeyFunction2_3 = "Scroll Click";
        static internal string KeyFunction2_4 = "Mouse Button 4";
        static internal string KeyFunction2_5 = "Mouse Button 5";

        static internal string KeyFunction3 = "Keyboard Function";

        static internal string KeyFunction4 = "Consumer Device";

        static internal string KeyFunction5 = "Keep Shot(Mouse)";
        static internal string KeyFunction5_1 = "Double-Click";

        static internal string KeyFunction6 = "Keep Shot(Keyboard)";

        static internal string KeyFunction7 = "Macro";

        static internal string KeyFunction8 = "Scroll Left";
        static internal string KeyFunction9 = "Scroll Right";

        static internal string KeyFunction10 = "DPI+";
        static internal string KeyFunction11 = "DPI-";
        static internal string KeyFunction12 = "Cyclic DPI+";
        static internal string KeyFunction12_1 = "Sensitivity";

        static internal string KeyFunction13 = "Cyclic DPI-";

        static internal string KeyFunction14 = "Profile Switch";

        static internal string KeyFunction15 = "Reserved";
        
        static internal string KeyFunction16 = "Lanuch AP";

        static internal string KeyFunction17 = "Aim";

        static internal string KeyFunction18 = "Reserved";

        static internal string KeyFunction19 = "Reserved";

        static internal string KeyFunction20 = "V/H Scroll Switch";

        static internal string KeyFunction21 = "Direct Script";

        static internal string KeyFunction22 = "Disable";

        static internal string KeyFunction23 = "DPI Adjustment";

        static internal string KeyFunction24 = "Dynamic Sensor placement";

        static internal string KeyFunction25 = "Close Apps";

        static internal string KeyFunction26 = "Show Desktop";

        static internal string KeyFunction27 = "Return to original size";

        static internal string KeyFunction28 = "Cut";

        static internal string KeyFunction29 = "Copy";

        static internal string KeyFunction30 = "Paste";

        static internal string KeyFunction31 = "Undo";

        static internal string KeyFunction32 = "Re-act";

        static internal string KeyFunction33 = "Volume Up";

        static internal string KeyFunction34 = "Volume Down";

        static internal string KeyFunction35 = "Mute";

        static internal string KeyFunction36 = "Mic Volume Up";

        static internal string KeyFunction37 = "Mic Volume Down";

        static internal string KeyFunction38 = "Mute Mic";

        static internal string KeyFunction39 = "Mute All";

        static internal string KeyFunction40 = "Play/ Pause";

        static internal string KeyFunction41 = "Previous Track";

        static internal string KeyFunction42 = "Next Track";

        static internal string KeyFunction43 = "Calculator";

        static internal string KeyFunction44 = "My Computer";

        static internal string KeyFunction45 = "Web Browser";

        static internal string KeyFunction46 = "E-mail";

        static internal string KeyFunction47 = "Media Player";

        static internal string KeyFunction48 = "Play";

        static internal string KeyFunction49 = "Stop";

        static internal string qustionText = "Sensitivity,or CPI (Counts per Inch) indicates how far your mouse cursor moves\nin relation to the physical movement of the mouse,Setting a higher CPI value\nwill make the mouse cursor move farther across the screen, requiring less\nphysical movement.";

        static internal string AngelText = "Angel Snapping";

        static internal string PollingText = "Polling Rate";

        static internal string EffectText = "Light Effect";

        static internal string SwitchText = "Light Switch";

        static internal string SurfaceText = "Surface List";

        static internal string ACCELERATIONText = "ACCELERATION / DECELERATION";

        static internal string DLoadStText = "Disable load on startup";

        static internal string ELoadStText = "Enable load on startup";

        static internal string MessagetitText = "Warning";

        static internal string MessageText = "";

        static internal string NoLeftKey = "滑鼠沒有左鍵";

        static internal string MacroFull = "巨集儲存空間已滿";

        static internal string NoFunction = "您的按鍵尚未設定任何功能";

        static internal string EXIT = "Exit";

        static internal string ShowAPP = "Config Mouse";

        static internal string Text1 = "隨錄製的時間秒數";

        static internal string Text2 = "固定延遲";

        static internal string Text3 = "無延遲";

        static internal string Text4 = "ms";

        static internal string Text5 = "OK";

        static internal string Text6 = "請將";

        static internal string Text7 = "功能置換成";

        static internal string Text8 = "按鍵1";

        static internal string Text9 = "按鍵2";

        static internal string Text10 = "按鍵3";

        static internal string Text11 = "按鍵4";

        static internal string Text12 = "按鍵5";

        static internal string Text13 = "按鍵6";

        static internal string Text14 = "按鍵7";

        static internal string Text15 = "按鍵8";

        static internal string Text16 = "File is bad";

        static internal string Text17 = "Cancel";

        static internal string Text18 = "MouseButtons";

        static internal string Text19 = "Windows Shortcuts";

        static internal string Text20 = "Multimedia";

        static internal string Text21 = "Macro";

        static internal string Text22 = "Delete";

        static internal string Text23 = "Edit";

        static internal string Text24 = "If you experience problems right track,\npress  and hold the left mouse button\nand scroll wheel to manually reset";

        static internal string Text25 = "至少需有一個設定檔";
        
        static internal string Text26 = "沒有選擇LED模式";

        static internal string Text27 = "AK47 Mouse pad";

        static internal string Text28 = "Other Mouse pad";

        static internal string Text29 = " Reduction";

        static internal string Text30 = "選擇檔案";

        static internal string Text31 = "按鍵設定";

        static internal string Text32 = "性能";

        static internal string Text33 = "背光";

        static internal string Text34 = "校準";

        static internal string Text35 = "滑鼠端設定";

        static internal string Text36 = "電腦端設定";

        static internal string Text37 = "SENSITIVITY1 (DPI1)";

        static internal string Text38 = "SENSITIVITY2 (DPI2)";

        static internal string Text39 = "DPI";

        static internal string Text40 = "ACCELERATION / DECELERATION";

        static internal string Text41 = "Sensitivity";

        static internal string Text42 = "Speed of hand movement";

        static internal string Text43 = "Acceleration";

        static internal string Text44 = "Deceleration";

        static internal string Text45 = "ANGLE  SNAPPING";

        static internal string Text46 = " POLLING RATE";

        static internal string Text47 = "LIGHTING EFFECTS";

        static internal string Text48 = "Breathing";

        static internal string Text49 = "Steady";

        static internal string Text50 = "LIGHTING SWITCH";

        static internal string Text51 = "Wheel";

        static internal string Text52 = "Sign";

        static internal string Text53 = "Open surface calibration";

        /// <summary>
        /// Each key entry is a pair of display label and two-digit hex code. The codes follow the
        /// USB HID keyboard usage numbering: A is 04, Z is 1D, 1 is 1E, and Enter is 28. Index 0 is
        /// the text shown, and index 1 is the code string.
        /// </summary>
        static internal string[] B04 = { "A", "04" };

        static internal string[] B05 = { "B", "05" };

        static internal string[] B06 = { "C", "06" };

        static internal string[] B07 = { "D", "07" };

        static internal string[] B08 = { "E", "08" };

        static internal string[] B09 = { "F", "09" };

        static internal string[] B0A = { "G", "0A" };

        static internal string[] B0B = { "H", "0B" };

        static internal string[] B0C = { "I", "0C" };

        static internal string[] B0D = { "J", "0D" };

        static internal string[] B0E = { "K", "0E" };

        static internal string[] B0F = { "L", "0F" };

        static internal string[] B10 = { "M", "10" };

        static internal string[] B11 = { "N", "11" };

        static internal string[] B12 = { "O", "12" };

        static internal string[] B13 = { "P", "13" };

        static internal string[] B14 = { "Q", "14" };

        static internal string[] B15 = { "R", "15" };

        static internal string[] B16 = { "S", "16" };

        static internal string[] B17 = { "T", "17" };

        static internal string[] B18 = { "U", "18" };

        static internal string[] B19 = { "V", "19" };

        static internal string[] B1A = { "W", "1A" };

        static internal string[] B1B = { "X", "1B" };

        static internal string[] B1C = { "Y", "1C" };

        static internal string[] B1D = { "Z", "1D" };

        /// <summary>
        /// The digits run 1 to 9 and then 0, matching the HID order: 1 is 1E, 9 is 26, and 0 is 27.
        /// </summary>
        static internal string[] B1E = { "1", "1E" };

        static internal string[] B1F = { "2", "1F" };

        static internal string[] B20 = { "3", "20" };

        static internal string[] B21 = { "4", "21" };

        static internal string[] B22 = { "5", "22" };

        static internal string[] B23 = { "6", "23" };

        static internal string[] B24 = { "7", "24" };

        static internal string[] B25 = { "8", "25" };

        static internal string[] B26 = { "9", "26" };

        static internal string[] B27 = { "0", "27" };

        static internal string[] B28 = { "Enter", "28" };

        static internal string[] B29 = { "Esc", "29" };

        static internal string[] B2A = { "Backspace", "2A" };

        static internal string[] B2B = { "Tab", "2B" };

        static internal string[] B2C = { "Space", "2C" };

        static internal string[] B2D = { "-", "2D" };

        static internal string[] B2E = { "=", "2E" };

        static internal string[] B2F = { "[", "2F" };

        static internal string[] B30 = { "]", "30" };

        static internal string[] B31 = { "\\", "31" };

        static internal string[] B32 = { "Europe 1", "32" };

        static internal string[] B33 = { ";", "33" };

        static internal string[] B34 = { "'", "34" };

        static internal string[] B35 = { "`", "35" };

        static internal string[] B36 = { ",", "36" };

        static internal string[] B37 = { ".", "37" };

        static internal string[] B38 = { "/", "38" };

        static internal string[] B39 = { "CapsLock", "39" };

        static internal string[] B3A = { "F1", "3A" };

        static internal string[] B3B = { "F2", "3B" };

        static internal string[] B3C = { "F3", "3C" };

        static internal string[] B3D = { "F4", "3D" };

        static internal string[] B3E = { "F5", "3E" };

        static internal string[] B3F = { "F6", "3F" };

        static internal string[] B40 = { "F7", "40" };

        static internal string[] B41 = { "F8", "41" };

        static internal string[] B42 = { "F9", "42" };

        static internal string[] B43 = { "F10", "43" };

        static internal string[] B44 = { "F11", "44" };

        static internal string[] B45 = { "F12", "45" };

        static internal string[] B46 = { "PrintScreen", "46" };

        /// <summary>
        /// This entry has the same label as B46, but its code is C6, which is 46 with the high bit
        /// set (0x46 | 0x80 = 0xC6). A lookup by label alone cannot tell the two apart.
        /// </summary>
        static internal string[] B461 = { "PrintScreen", "C6" };

        static internal string[] B47 = { "ScrollLock", "47" };

        static internal string[] B48 = { "Break/Pause", "48" };

        static internal string[] B49 = { "Insert", "49" };

        static internal string[] B4A = { "Home", "4A" };

        static internal string[] B4B = { "PageUp", "4B" };

        static internal string[] B4C = { "Delete", "4C" };

        static internal string[] B4D = { "End", "4D" };

        static internal string[] B4E = { "PageDown", "4E" };

        static internal string[] B4F = { "Right Arrow", "4F" };

        static internal string[] B50 = { "Left Arrow", "50" };

        static internal string[] B51 = { "Down Arrow", "51" };

        static internal string[] B52 = { "Up Arrow", "52" };

        static internal string[] B53 = { "NumLock", "53" };

        static internal string[] B54 = { "KeyPad/", "54" };

        static internal string[] B55 = { "KeyPad*", "55" };

        static internal string[] B56 = { "KeyPad-", "56" };

        static internal string[] B57 = { "KeyPad+", "57" };

        static internal string[] B58 = { "KeyPad Enter", "58" };

        static internal string[] B59 = { "KeyPad1", "59" };

        static internal string[] B5A = { "KeyPad2", "5A" };

        static internal string[] B5B = { "KeyPad3", "5B" };

        static internal string[] B5C = { "KeyPad4", "5C" };

        static internal string[] B5D = { "KeyPad5", "5D" };

        static internal string[] B5E = { "KeyPad6", "5E" };

        static internal string[] B5F = { "KeyPad7", "5F" };

        static internal string[] B60 = { "KeyPad8", "60" };

        static internal string[] B61 = { "KeyPad9", "61" };

        static internal string[] B62 = { "KeyPad0", "62" };

        static internal string[] B63 = { "KeyPad.", "63" };

        static internal string[] B64 = { "Europe 2", "64" };

        static internal string[] B65 = { "App", "65" };

        static internal string[] B66 = { "Keyboard Power", "66" };

        static internal string[] B67 = { "KeyPad=", "67" };

        static internal string[] B68 = { "F13", "68" };

        static internal string[] B69 = { "F14", "69" };

        static internal string[] B6A = { "F15", "6A" };

        static internal string[] B6B = { "F16", "6B" };

        static internal string[] B6C = { "F17", "6C" };

        static internal string[] B6D = { "F18", "6D" };

        static internal string[] B6E = { "F19", "6E" };

        static internal string[] B6F = { "F20", "6F" };

        static internal string[] B70 = { "F21", "70" };

        static internal string[] B71 = { "F22", "71" };

        static internal string[] B72 = { "F23", "72" };

        static internal string[] B73 = { "F24", "73" };

        static internal string[] B74 = { "Keyboard Execute", "74" };

        static internal string[] B75 = { "Keyboard Help", "75" };

        static internal string[] B76 = { "Keyboard Menu", "76" };

        static internal string[] B77 = { "Keyboard Select", "77" };

        static internal string[] B78 = { "Keyboard Stop", "78" };

        static internal string[] B79 = { "Keyboard Again", "79" };

        static internal string[] B7A = { "Keyboard Undo", "7A" };

        static internal string[] B7B = { "Keyboard Cut", "7B" };

        static internal string[] B7C = { "Keyboard Copy", "7C" };

        static internal string[] B7D = { "Keyboard Paste", "7D" };

        static internal string[] B7E = { "Keyboard Find", "7E" };

        static internal string[] B7F = { "Keyboard Mute", "7F" };

        static internal string[] B80 = { "Keyboard VolumeUp", "80" };

        static internal string[] B81 = { "Keyboard VolumeDown", "81" };

        static internal string[] B82 = { "Keyboard Locking Caps Lock", "82" };

        static internal string[] B83 = { "Keyboard Locking Num Lock", "83" };

        static internal string[] B84 = { "Keyboard Locking Scroll Lock", "84" };

        static internal string[] B85 = { "Keypad(Brazilian Keypad.)", "85" };

        static internal string[] B86 = { "Keyboard Equal Sign", "86" };

        static internal string[] B87 = { "Keyboard Int'l 1", "87" };

        static internal string[] B88 = { "Keyboard Intl'2", "88" };

        static internal string[] B89 = { "Keyboard Int'l 2", "89" };

        static internal string[] B8A = { "Keyboard Int'l 4", "8A" };

        static internal string[] B8B = { "Keyboard Int'l 5", "8B" };

        static internal string[] B8C = { "Keyboard Int'l 6", "8C" };

        static internal string[] B8D = { "Keyboard Int'l 7", "8D" };

        static internal string[] B8E = { "Keyboard Int'l 8", "8E" };

        static internal string[] B8F = { "Keyboard Int'l 9", "8F" };

        static internal string[] B90 = { "Keyboard Lang 1", "90" };

        static internal string[] B91 = { "Keyboard Lang 2", "91" };

        static internal string[] B92 = { "Keyboard Lang 3", "92" };

        static internal string[] B93 = { "Keyboard Lang 4", "93" };

        static internal string[] B94 = { "Keyboard Lang 5", "94" };

        static internal string[] B95 = { "Keyboard Lang 6", "95" };

        static internal string[] B96 = { "Keyboard Lang 7", "96" };

        static internal string[] B97 = { "Keyboard Lang 8", "97" };

        static internal string[] B98 = { "Keyboard Lang 9", "98" };

        static internal string[] B99 = { "Keyboard Alternate Erase", "99" };

        static internal string[] B9A = { "Keyboard SysReq/Attention", "9A" };

        static internal string[] B9B = { "Keyboard Cancel", "9B" };

        static internal string[] B9C = { "Keyboard Clear", "9C" };

        static internal string[] B9D = { "Keyboard Prior", "9D" };

        static internal string[] B9E = { "Keyboard Return", "9E" };

        static internal string[] B9F = { "Keyboard Separator", "9F" };

        static internal string[] BA0 = { "Keyboard Out", "A0" };

        static internal string[] BA1 = { "Keyboard Oper", "A1" };

        static internal string[] BA2 = { "Keyboard Clear/Again", "A2" };

        static internal string[] BA3 = { "Keyboard CrSel/Props", "A3" };

        static internal string[] BA4 = { "Keyboard ExSel", "A4" };

        /// <summary>
        /// These modifier entries use codes 70 to 77, not their HID usage values. The codes 70 to
        /// 77 also appear in B70 to B77 (F21 to F24 and the Keyboard Execute to Select keys), so a
        /// lookup by code alone would hit two entries.
        /// </summary>
        static internal string[] BE0 = { "L-Ctrl", "70" };

        static internal string[] BE1 = { "L-Shift", "71" };

        static internal string[] BE2 = { "L-Alt", "72" };

        static internal string[] BE3 = { "L-Win", "73" };

        static internal string[] BE4 = { "R-Ctrl", "74" };

        static internal string[] BE5 = { "R-Shift", "75" };

        static internal string[] BE6 = { "R-Alt", "76" };

        static internal string[] BE7 = { "R-Win", "77" };

        /// <summary>
        /// These are the same eight modifier labels as BE0 to BE7, each with the high bit set on
        /// the code. For example, L-Ctrl changes from 70 to F0 (0x70 | 0x80).
        /// </summary>
        static internal string[] BE01 = { "L-Ctrl", "F0" };

        static internal string[] BE11 = { "L-Shift", "F1" };

        static internal string[] BE21 = { "L-Alt", "F2" };

        static internal string[] BE31 = { "L-Win", "F3" };

        static internal string[] BE41 = { "R-Ctrl", "F4" };

        static internal string[] BE51 = { "R-Shift", "F5" };

        static internal string[] BE61 = { "R-Alt", "F6" };

        static internal string[] BE71 = { "R-Win", "F7" };

        /// <summary>
        /// The two wheel entries use paired codes: Scroll Up's FE is Scroll Down's 7E with the high
        /// bit set (0x7E | 0x80). The code 7E is also the one used by B7E (Keyboard Find).
        /// </summary>
        static internal string[] BFF1 = { "Scroll Down", "7E" };

        static internal string[] BFF2 = { "Scroll Up", "FE" };

        /// <summary>
        /// This field is shared by every call to LanguageSelect. After a call it points at the ROG
        /// Armoury subkey.
        /// </summary>
        private static Microsoft.Win32.RegistryKey Regkey = null;

        /// <summary>
        /// These initial values are shown only until LanguageSelect assigns the dialog strings.
        /// Every branch of its switch, default included, sets all twelve of them.
        /// </summary>
        static internal string Text01 = "Unplug your mouse then replug it to continue firmware update.";
        static internal string Text02 = "No mouse detected. Replug your ROG mouse.";
        static internal string Text03 = "Firmware updating!Do not disconnect your mouse during firmware update.";
        static internal string Text04 = "Firmware update completed!";
        static internal string Text05 = "Firmware update failed!";
        static internal string Text06 = "Your firmware is up-to-date.";
        static internal string Text07 = "More than one ROG device is detected! Please remove other devices.";
        static internal string Text08 = "FINISH";
        static internal string Text09 = "NEXT";
        static internal string Text_10 = "ROG Update Tool";
        static internal string Text_11 = "CANCEL";
        static internal string Text_12 = "We're going to update your firmware. To continue, press NEXT.";

        /// <summary>
        /// Picks the language for the update dialog texts and keeps that choice in the current
        /// user's registry. It reads the system language first, then lets a stored per-user value
        /// override it, then rewrites only the dialog strings Text01 to Text09 and Text_10 to
        /// Text_12 for that language. All other fields in this class keep their initial values
        /// whatever language is chosen. Run it before any dialog reads those fields. Until then
        /// they hold the English initial values.
        /// </summary>
        internal static void LanguageSelect()
        {
            
            // This seeds Lan with the system default language ID, a Windows LANGID such as 1041
            // (0x0411). It is the value used when nothing usable is stored yet, and it stays in
            // effect if the registry block below throws before the stored value is read.
            Lan = NativeMethods.GetSystemDefaultLangID();  

            // Each parent key must exist before the child under it can be created. So BRIVERIA is
            // created under Software first, then ROG Armoury under it. CreateSubKey leaves an
            // existing key untouched, so running this on every start does no harm.
            Regkey = Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);               
            Regkey = Regkey.CreateSubKey("BRIVERIA");

            // The chain starts again from HKEY_CURRENT_USER, this time opening BRIVERIA for
            // writing so that ROG Armoury can be created beneath it.
            Regkey = Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("BRIVERIA", true);
            Regkey = Regkey.CreateSubKey("ROG Armoury");

            // This final walk leaves Regkey on the ROG Armoury key, opened for writing. SetValue
            // in the try block needs that write access.
            Regkey = Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("BRIVERIA", true);
            Regkey = Regkey.OpenSubKey("ROG Armoury", true);

      
            // The stored value is written with a leading double quote, so 1041 is stored as the
            // text "1041 with a quote in front. When it is read back, every quote becomes a space,
            // giving " 1041". Convert.ToInt32 skips the surrounding white space and returns 1041.
            // A value that exists but is empty is treated like a missing one and is replaced with
            // the system ID.
            try
            {
                // On a first run the system ID is stored and Lan keeps it. On later runs the
                // stored number wins, even if the system language has changed since. Editing the
                // Language value therefore switches the dialog language for this user only.
                if (Regkey.GetValue("Language") == null)
                    Regkey.SetValue("Language", "\"" + Lan.ToString());
                else if (Regkey.GetValue("Language").ToString() == "")
                    Regkey.SetValue("Language", "\"" + Lan.ToString());
                else
                    Lan = Convert.ToInt32((Regkey.GetValue("Language").ToString()).Replace('"', ' '));
            }
            catch (SecurityException se) { }
            catch (ArgumentNullException anne) { }
            catch (ObjectDisposedException ode) { }
            catch (System.IO.IOException ioe) { }


            // The case labels are LANGIDs. The low 10 bits hold the primary language and the upper
            // bits hold the sublanguage. For example, 0x0c07 is 3079 = 3 × 1024 + 7, so it has
            // primary language 0x07, the same as 0x0407. Several regional variants therefore share
            // one block of text. Any ID not listed falls through to the English texts in default.
            switch (Lan)
            {
                // These three IDs share primary language 0x04 and get the traditional Chinese
                // texts. The case for 2052 (0x0804) below has the same primary language but gets
                // its own simplified texts.
                case 1028:  //0x404
                case 3076:  //0xc04
                case 4100:  //0x1004
                    Text_10 = "ROG 更新工具";
                    Text01 = "移除並重新接上滑鼠以繼續韌體更新。";
                    Text02 = "未偵測到滑鼠。請重新連接您的 ROG 滑鼠。";
                    Text03 = "韌體更新中，更新過程中請勿移除滑鼠。";
                    Text04 = "韌體更新完成！";
                    Text05 = "韌體更新失敗！";
                    Text06 = "您的韌體已經是最新版。";
                    Text07 = "偵測到多個 ROG 裝置！請移除其他裝置。";
                    Text08 = "完成";
                    Text09 = "下一步";
                    Text_11 = "取消";
                    Text_12 = "準備更新韌體。如要繼續，請按「下一步」。";
                    
                    break;

                // Only the single ID 0x0411 is matched here, with no regional variants.
                case 1041:  //0x0411
                    Text_10 = "ROG更新ツール";
                    Text01 = "ファームウェアの更新を実行するためにマウスを一旦取り外し、再度接続してください。";
                    Text02 = "マウスが検出されません。ROGマウスを一旦取り外し、再度接続してください。";
                    Text03 = "ファームウェアを更新しています。更新中はROGマウスを取り外さないでください。";
                    Text04 = "ファームウェアの更新が完了しました！";
                    Text05 = "ファームウェアの更新に失敗しました！";
                    Text06 = "ファームウェアは最新の状態です。";
                    Text07 = "複数のROGデバイスが検出されました！不要なデバイスを取り外してください。";
                    Text08 = "完了";
                    Text09 = "次へ";
                    Text_11 = "キャンセル";
                    Text_12 = "ファームウェアの更新を実行します。「次へ」をクリックしてください。";
                    
                    break;

                // Here 0x0804 = 2 × 1024 + 4. It is a second sublanguage of primary 0x04 and is
                // handled apart from the three IDs above.
                case 2052:  //0x0804
                    Text_10 = "ROG 更新工具";
                    Text01 = "拔下并重新插上鼠标以继续固件更新。";
                    Text02 = "未检测到鼠标。请重新连接您的 ROG 鼠标。";
                    Text03 = "正在更新固件，更新过程中请勿拔下鼠标。";
                    Text04 = "固件更新完成！";
                    Text05 = "固件更新失败！";
                    Text06 = "您的固件已经是最新版。";
                    Text07 = "检测到多个 ROG 设备！请移除其他设备。";
                    Text08 = "完成";
                    Text09 = "下一步";
                    Text_11 = "取消";
                    Text_12 = "准备更新固件。如要继续，请按“下一步”。";
                    break;

                // Primary language 0x07, sublanguages 1 to 5. For example, 0x1407 = 5 × 1024 + 7 =
                // 5127.
                case 1031:  //0x0407
                case 2055:  //0x0807
                case 3079:  //0x0c07
                case 4103:  //0x1007
                case 5127:  //0x1407
                    Text_10 = "ROG-Aktualisierungswerkzeug";
                    Text01 = "Trennen Sie Ihre Maus und schließen sie dann zum Fortsetzen der Firmware-Aktualisierung wieder an.";
                    Text02 = "Keine Maus erkannt. Schließen Sie Ihre ROG-Maus wieder an.";
                    Text03 = "Firmware wird aktualisiert. Trennen Sie Ihre Maus während der Firmware-Aktualisierung nicht.";
                    Text04 = "Firmware-Aktualisierung abgeschlossen!";
                    Text05 = "Firmware-Aktualisierung fehlgeschlagen!";
                    Text06 = "Ihre Firmware ist auf dem neuesten Stand.";
                    Text07 = "Mehr als ein ROG-Gerät erkannt! Bitte andere Geräte entfernen.";
                    Text08 = "Fertigstellen";
                    Text09 = "Weiter";
                    Text_11 = "ABBRECHEN";
                    Text_12 = "Wir sind dabei, Ihre Firmware zu aktualisieren. Klicken Sie zum Fortfahren auf Weiter.";                    
                    break;

                // Primary language 0x0c, sublanguages 1 to 5. For example, 0x080c = 2 × 1024 + 12
                // = 2060.
                case 1036:  //0x040c
                case 2060:  //0x080c
                case 3084:  //0x0c0c
                case 4108:  //0x100c
                case 5132:  //0x140c
                    Text_10 = "Outil de mise à jour ROG";
                    Text01 = "Débranchez puis rebranchez la souris pour continuer la mise à jour.";
                    Text02 = "Aucune souris détectée. Veuillez brancher votre souris ROG.";
                    Text03 = "Mise à jour du microprogramme. Ne débranchez pas la souris lors du processus de mise à jour.";
                    Text04 = "Mise à jour terminée.";
                    Text05 = "Échec de la mise à jour.";
                    Text06 = "Microprogramme à jour.";
                    Text07 = "Plus d'un dispositif ROG a été détecté. Veuillez débrancher les autres dispositifs ROG.";
                    Text08 = "TERMINÉ";
                    Text09 = "SUIVANT";
                    Text_11 = "ANNULER";
                    Text_12 = "Le processus de mise à jour va démarrer. Pour continuer, cliquez sur SUIVANT.";                    
                    break;

                // Primary language 0x10, sublanguages 1 and 2 only.
                case 1040:  //0x0410
                case 2064:  //0x0810
                    Text_10 = "Strumento di aggiornamento ROG";
                    Text01 = "Scollega il mouse e collegalo nuovamente per continuare con l'aggiornamento del firmware.";
                    Text02 = "Nessun mouse rilevato. Collega il tuo mouse ROG.";
                    Text03 = "Aggiornamento del firmware in corso. Non scollegare il mouse durante l'aggiornamento del firmware.";
                    Text04 = "Aggiornamento del firmware completato!";
                    Text05 = "Aggiornamento del firmware non riuscito!";
                    Text06 = "Il tuo firmware è aggiornato.";
                    Text07 = "Più di un dispositivo ROG rilevato. Rimuovi gli altri dispositivi non necessari.";
                    Text08 = "FINE";
                    Text09 = "AVANTI";
                    Text_11 = "ANNULLA";
                    Text_12 = "Il firmware del dispositivo sta per essere aggiornato. Per continuare clicca su AVANTI.";
                    
                    break;
                // Two unrelated primary languages, 0x12 and 0x2A, share the same block of text
                // here.
                case 1042:  //0x0412
                case 1066:  //0x042A
                    Text_10 = "ROG 업데이트 도구";
                    Text01 = "마우스를 분리한 후 다시 연결하여 펌웨어 업데이트를 계속하십시오.";
                    Text02 = "마우스가 없습니다. ROG 마우스를 다시 연결하십시오.";
                    Text03 = "펌웨어 업데이트 중입니다. 펌웨어를 업데이트 하는 동안 마우스를 분리하지 마십시오.";
                    Text04 = "펌웨어 업데이트가 완료되었습니다!";
                    Text05 = "펌웨어 업데이트에 실패했습니다!";
                    Text06 = "펌웨어가 최신 버전입니다.";
                    Text07 = "한 개 이상의 ROG 장치가 검색되었습니다! 다른 장치를 제거하십시오.";
                    Text08 = "FINISH(마침)";
                    Text09 = "다음";
                    Text_11 = "취소";
                    Text_12 = "펌웨어를 업데이트합니다. 계속하려면 다음을 클릭하십시오.";
                    break;
                // Primary language 0x16, sublanguages 1 and 2.
                case 1046:  //0x0416
                case 2070:  //0x0816

                    Text_10 = "Ferramenta de Atualização de ROG";
                    Text01 = "Desconecte o mouse então reconecte-o para continuar a atualização do firmware.";
                    Text02 = "Nenhum mouse detectado Reconecte o mouse ROG.";
                    Text03 = "Atualizando firmware. Não desconecte o seu mouse enquanto firmware está sendo atualizado.";
                    Text04 = "Atualização de firmware concluída!";
                    Text05 = "Atualização de firmware falhou!";
                    Text06 = "Seu firmware está atualizado.";
                    Text07 = "Mais do que um dispositivo ROG está detectado! Por favor, remova outros dispositivos.";
                    Text08 = "FIM";
                    Text09 = "AVANÇAR";
                    Text_11 = "CANCELAR";
                    Text_12 = "Vamos atualizar o firmware. Para continuar, clique em AVANÇAR.";
                    break;

                // Only 0x0419 is matched. Any other sublanguage of 0x19 falls to the English
                // default.
                case 1049:  //0x0419
                    Text_10 = "Утилита обновления ROG";
                    Text01 = "Отключите мышь затем подключите для продолжения обновления прошивки.";
                    Text02 = "Мышь не обнаружена. Отключите, затем подключите мышь";
                    Text03 = "Обновление прошивки. Не отключайте мышь во время обновления прошивки.";
                    Text04 = "Обновление прошивки завершено!";
                    Text05 = "Ошибка обновления прошивки!";
                    Text06 = "Ваша прошивка обновлена";
                    Text07 = "Обнаружено несколько устройств! Пожалуйста, отключите другие устройства.";
                    Text08 = "ГОТОВО";
                    Text09 = "ДАЛЕЕ";
                    Text_11 = "ОТМЕНА";
                    Text_12 = "Мы собираемся обновить прошивку. Для продолжения нажмите ДАЛЕЕ.";
                    
                    break;

                // Only 0x041f is matched.
                case 1055:  //0x041f
                    Text_10 = "ROG Güncelleme Aracı";
                    Text01 = "Yazılım güncellemesine devam etmek için farenizin bağlantısını çıkarın ve tekrar bağlayın.";
                    Text02 = "Fare algılanamadı. ROG farenizi yeniden bağlayın.";
                    Text03 = "Yazılım güncelleniyor. Yazılım güncellenirken farenizin bağlantısını kesmeyiniz.";
                    Text04 = "Yazılım güncelleme tamamlandı!";
                    Text05 = "Yazılım güncelleme başarısız oldu!";
                    Text06 = "Yazılımınız güncel.";
                    Text07 = "Birden fazla ROG cihazı algılandı. Diğer cihazların bağlantısını kesiniz.";
                    Text08 = "BİTİR";
                    Text09 = "İLERİ";
                    Text_11 = "İPTAL";
                    Text_12 = "Yazılım güncellemesini başlatmak için İleri tuşuna basınız.";
                    
                    break;

                // Primary language 0x0a, sublanguages 1 to 20. Each label grows by 1024, from
                // 0x040a = 1034 up to 0x500a = 20490.
                case 1034:  //0x040a
                case 2058:  //0x080a
                case 3082:  //0x0c0a
                case 4106:  //0x100a
                case 5130:  //0x140a
                case 6154:  //0x180a
                case 7178:  //0x1c0a
                case 8202:  //0x200a
                case 9226:  //0x240a
                case 10250: //0x280a
                case 11274: //0x2c0a
                case 12298: //0x300a
                case 13322: //0x340a
                case 14346: //0x380a
                case 15370: //0x3c0a
                case 16394: //0x400a
                case 17418: //0x440a
                case 18442: //0x480a
                case 19466: //0x4c0a
                case 20490: //0x500a
                    Text_10 = "Herramienta de actualización ROG";
                    Text01 = "Desenchufe el ratón y, a continuación, vuelva a enchufarlo para continuar con la actualización del firmware.";
                    Text02 = "No se ha detectado el ratón. Vuelva a enchufar el ratón ROG.";
                    Text03 = "Actualizando el firmware. No desconecte el ratón mientras se actualiza el firmware.";
                    Text04 = "¡Actualización de firmware completada!";
                    Text05 = "¡Error al actualizar el firmware!";
                    Text06 = "El firmware está actualizado.";
                    Text07 = "¡Se ha detectado más de un dispositivo ROG! Quite otros dispositivos.";
                    Text08 = "FIN";
                    Text09 = "SIGUIENTE";
                    Text_11 = "CANCELAR";
                    Text_12 = "Vamos a actualizar su firmware. Para continuar, presione SIGUIENTE.";
                    break;

                // This is reached for every unlisted ID, including a stored number that parses but
                // matches no case. It sets every dialog string again, so a second call after an
                // earlier non-English call returns all of them to English.
                default:
                    Text_10 = "ROG Update Tool";
                    Text01 = "Unplug your mouse then replug it to continue firmware update.";
                    Text02 = "No mouse detected. Replug your ROG mouse.";
                    Text03 = "Updating firmware. Do not disconnect your mouse while firmware is updating.";
                    Text04 = "Firmware update completed!";
                    Text05 = "Firmware update failed!";
                    Text06 = "Your firmware is up-to-date.";
                    Text07 = "More than one ROG device is detected! Please remove other devices.";
                    Text08 = "FINISH";
                    Text09 = "NEXT";
                    Text_11 = "CANCEL";
                    Text_12 = "We're going to update your firmware. To continue, press NEXT.";
                    break;

            }
        }
    }
}
