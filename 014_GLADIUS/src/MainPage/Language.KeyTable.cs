using System;
using System.Collections.Generic;

namespace MainPage
{
    /// <summary>
    /// Every field is internal static and neither const nor readonly, so any code in the assembly
    /// can overwrite a value at run time. A read returns the current text, which may differ from
    /// the initializer shown here. No initializer reads another field, so the order of fields does
    /// not affect static initialization.
    /// </summary>
    partial class Language
    {
        //========================Const==========================//
        #region Const Variable

        //Button type
        internal static string MainMenuItem1 = "Disable";
        internal static string MainMenuItem2 = "Left Click";
        internal static string MainMenuItem3 = "Right Click";
        internal static string MainMenuItem4 = "Scroll Click";

        //BUG_0005, 20121112, INSERT+
        internal static string MainMenuItem5 = "Backward";
        internal static string MainMenuItem6 = "Forward"; 

        //78 DPI Level +
        internal static string MainMenuItem7 = "DPI [+]";
        //79 DPI Level -
        internal static string MainMenuItem8 = "DPI [-]";
        //82 DPI Level cycle +
        internal static string MainMenuItem9 = "DPI cycle [+]";
        //83 DPI Level cycle –
        internal static string MainMenuItem10 = "DPI cycle [-]";

        /// <summary>
        /// Items 11 to 20 are not preceded by numbered comments the way items 7 to 10 and 21 to 27
        /// are, so the numbers in those comments cannot be extended to this block by counting.
        /// </summary>
        internal static string MainMenuItem11 = "Macro";
        internal static string MainMenuItem12 = "Keyboard";
        internal static string MainMenuItem13 = "Multimedia";
        internal static string MainMenuItem14 = "Rapid fire (mouse)";
        internal static string MainMenuItem15 = "Rapid fire (KB)";
        internal static string MainMenuItem16 = "Next profile";
        internal static string MainMenuItem17 = "Default profile";
        internal static string MainMenuItem18 = "Profile 1";
        internal static string MainMenuItem19 = "Profile 2";
        internal static string MainMenuItem20 = "Profile 3";

        //76 DPI level 1
        internal static string MainMenuItem21 = "DPI level 1";
        //77 DPI level 2
        internal static string MainMenuItem22 = "DPI level 2";
        //78 DPI level 3
        internal static string MainMenuItem23 = "DPI level 3";
        //81 DPI level 4
        internal static string MainMenuItem24 = "DPI level 4";

        //86 ProFile cycle +
        internal static string MainMenuItem25 = "Profile cycle [+]";
        //87 ProFile cycle -
        internal static string MainMenuItem26 = "Profile cycle [-]";
        //89 Sensor on/off
        internal static string MainMenuItem27 = "Sensor on/off";

        /// <summary>
        /// These "Button N" labels have the same texts as Text016 to Text023, and S24 to S30 repeat
        /// Button 2 to 8. Each is a separate field, so changing one label leaves the others as they
        /// are.
        /// </summary>
        internal static string MainMenuItem28 = "Button 1";
        internal static string MainMenuItem29 = "Button 2";
        internal static string MainMenuItem30 = "Button 3";
        internal static string MainMenuItem31 = "Button 4";
        internal static string MainMenuItem32 = "Button 5";
        internal static string MainMenuItem33 = "Button 6";
        internal static string MainMenuItem34 = "Button 7";
        internal static string MainMenuItem35 = "Button 8";
        internal static string MainMenuItem36 = "Web browser";
        internal static string MainMenuItem37 = "E-Mail";
        internal static string MainMenuItem38 = "Media player";
        internal static string MainMenuItem39 = "Play/ Pause";
        internal static string MainMenuItem40 = "Stop";
        internal static string MainMenuItem41 = "Next Track";
        internal static string MainMenuItem42 = "Prev Track";
        internal static string MainMenuItem43 = "Volume up";
        internal static string MainMenuItem44 = "Volume down";
        internal static string MainMenuItem45 = "Mute";
        internal static string MainMenuItem46 = "Calculator";
        internal static string MainMenuItem47 = "My Computer";


        // ToolTips 
        internal static string S1 = "Button Assignment";
        internal static string S2 = "Apply";
        /// <summary>
        /// S61 holds the same message with CRLF breaks for a narrow dialog. This copy is one
        /// paragraph with no spaces after the periods. Mirror any wording change in both fields.
        /// </summary>
        internal static string S3 = "Windows and most games require a Left Click function to be assigned to at least one button.Without this function, you will not be able to use this Mouse Profile properly.To assign a different function to this mouse button, please first assign the Left Click function to another button.";
        internal static string S4 = "DPI Level 1";
        internal static string S5 = "DPI Level 2";
        internal static string S6 = "DPI Level 3";
        internal static string S7 = "DPI Level 4";
        internal static string S8 = "USB";
        internal static string S9 = "LED Mode";
        internal static string S10 = "Always On";
        internal static string S11 = "Always Off";
        internal static string S12 = "Breathing";
        internal static string S13 = "Rapid Fire";
        internal static string S14 = "LED brightness";
        internal static string S15 = "OS sensitivity";
        internal static string S16 = "OS double click speed";
        internal static string S17 = "Button response time";
        internal static string S18 = "Double click test area";
        internal static string S19 = "Lock OS setting";
        internal static string S20 = "Angle Snapping";
        internal static string S21 = "Profile 1";
        internal static string S22 = "Profile 2";
        internal static string S23 = "Profile 3";
        internal static string S24 = "Button 2";
        internal static string S25 = "Button 3";
        internal static string S26 = "Button 4";
        internal static string S27 = "Button 5";
        internal static string S28 = "Button 6";
        internal static string S29 = "Button 7";
        internal static string S30 = "Button 8";
        internal static string S31 = "Press to run once";
        internal static string S32 = "Release to run once";
        internal static string S34 = "Press to loop";
        internal static string S35 = "Release to loop";
        internal static string S36 = "Hold to loop";
        internal static string S37 = "Macro name";
        internal static string S38 = "With time";
        internal static string S39 = "Insert";
        internal static string S40 = "Cycle:";
        internal static string S41 = "Record";
        internal static string S42 = "Stop";
        internal static string S43 = "New";
        internal static string S44 = "Load";
        internal static string S45 = "Delete";
        internal static string S46 = "Save";
        internal static string S47 = "Online support";
        internal static string S48 = "Version info";
        internal static string S49 = "Support / Update";
        /// <summary>
        /// The text is built from two literals joined with +. Every sentence ends with CRLF,
        /// including the last, so the value ends in a line break.
        /// </summary>
        internal static string S50 = "The LorriVel online support is your portal to any inquiry you may have in regards to your LorriVel gaming products.\r\nAt LorriVel we always aim to ensure prompt updates, and provide optimal drivers for your unique system configuration.\r\nShould you encounter any difficulties, you may always get your support by using the LorriVel support forum.\r\n" +
            "Add any inquires you may have and a dedicated support representative will reply with a prompt and applicable solution.\r\n";
        internal static string S51 = "Import";
        internal static string S52 = "Export";
        internal static string S53 = "LED Color";
        internal static string S54 = "DPI - Mouse Sensitivity";
        internal static string S55 = "Library View";
        internal static string S56 = "On-Board Memory View";
        internal static string S57 = "Select Macro";
        internal static string S58 = "Macro Library";
        internal static string S59 = "Profile";
        internal static string S60 = "LORRIVEL";
        /// <summary>
        /// This is the line-broken twin of S3. It starts with a CRLF, and each break is CRLF, not a
        /// bare LF, so Windows Forms text controls break the lines as written.
        /// </summary>
        internal static string S61 = "\r\nWindows and most games require a Left Click function \r\nto be assigned to at least one button.\r\nWithout this function, you will not be able to use this Mouse Profile properly.\r\nTo assign a different function to this mouse button, \r\nplease first assign the Left Click function to another button.";
        internal static string S62 = "Main";
        internal static string S63 = "Advanced";
        internal static string S64 = "Macro";
        internal static string S65 = "Profiles";
        internal static string S66 = "Library";
        internal static string S67 = "Support";
        /// <summary>
        /// This is a two-line label: the CRLF splits "RIGHT CLICK" from the size text. The size is
        /// only text here and does not set any control dimension.
        /// </summary>
        internal static string S68 = "RIGHT CLICK\r\n42*42 PIXELS";
        internal static string S69 = "Excution:";
        internal static string S70 = "No";
        internal static string S71 = "Button";
        internal static string S72 = "Action";
        internal static string S73 = "Delay";
        /// <summary>
        /// The delay is fixed inside the string. Changing the number means editing the text, not a
        /// numeric setting.
        /// </summary>
        internal static string S74 = "500ms";
        internal static string S75 = "Press";
        internal static string S76 = "Release";
        internal static string S77 = "L-Ctrl";
        internal static string S78 = "L-Shift";
        internal static string S79 = "L-Alt";
        internal static string S80 = "L-Win";
        internal static string S81 = "R-Ctrl";
        internal static string S82 = "R-Shift";
        internal static string S83 = "R-Alt";
        internal static string S84 = "R-Win";
        internal static string S85 = "Scroll Down";
        /// <summary>
        /// The delay labels S86 to S93 step by 12: 12×1 = 12ms through 12×8 = 96ms. S94 to S96 are
        /// 12×16 = 192, 12×20 = 240 and 12×33 = 396. They are plain text, so a new step needs a new
        /// string.
        /// </summary>
        internal static string S86 = "12ms";
        internal static string S87 = "24ms";
        internal static string S88 = "36ms";
        internal static string S89 = "48ms";
        internal static string S90 = "60ms";
        internal static string S91 = "72ms";
        internal static string S92 = "84ms";
        internal static string S93 = "96ms";
        internal static string S94 = "192ms";
        internal static string S95 = "240ms";
        internal static string S96 = "396ms";
        internal static string S97 = "ms";
        internal static string S98 = "NO MOUSE";
        internal static string S99 = "PROGRAMMING MOUSE MEMORY";
        internal static string S100 = "Scroll Up";

        //UI_0001, 20120725, Use font depend on language
        internal static int Lan = 0;

        //INT_0001, 20120912
        internal static string FontName = "標楷體";

        internal static string ASUSAPName = "Vantor Control Center";

        internal static string ButtonName = "Button";
        internal static string KeyFunction1 = "Wheel Function";
        internal static string KeyFunction1_1 = "Scroll Up";
        internal static string KeyFunction1_2 = "Scroll Down";
        internal static string KeyFunction2 = "Mouse Function";
        internal static string KeyFunction2_1 = "Left Click";
        internal static string KeyFunction2_2 = "Right Click";
        internal static string KeyFunction2_3 = "Scroll Click";
        internal static string KeyFunction2_4 = "Backward";
        internal static string KeyFunction2_5 = "Forward";
        internal static string KeyFunction3 = "Keyboard Function";
        internal static string KeyFunction4 = "Consumer Device";
        internal static string KeyFunction5 = "Keep Shot(Mouse)";
        internal static string KeyFunction5_1 = "Double-Click";
        internal static string KeyFunction6 = "Keep Shot(Keyboard)";
        internal static string KeyFunction7 = "Macro";
        internal static string KeyFunction8 = "Scroll Left";
        internal static string KeyFunction9 = "Scroll Right";
        internal static string KeyFunction10 = "DPI+";
        internal static string KeyFunction11 = "DPI-";
        internal static string KeyFunction12 = "Cyclic DPI+";
        internal static string KeyFunction12_1 = "Sensitivity";       
        internal static string KeyFunction13 = "Cyclic DPI-";
        internal static string KeyFunction14 = "Profile Switch";
        /// <summary>
        /// KeyFunction15, KeyFunction18 and KeyFunction19 all hold "Reserved". Finding a field by
        /// its text cannot tell these three apart.
        /// </summary>
        internal static string KeyFunction15 = "Reserved";
        internal static string KeyFunction16 = "Lanuch AP";
        internal static string KeyFunction17 = "Aim";
        internal static string KeyFunction18 = "Reserved";
        internal static string KeyFunction19 = "Reserved";
        internal static string KeyFunction20 = "V/H Scroll Switch";
        internal static string KeyFunction21 = "Direct Script";
        internal static string KeyFunction22 = "Disable";
        internal static string KeyFunction23 = "DPI Adjustment";
        internal static string KeyFunction24 = "Dynamic Sensor placement";
        internal static string KeyFunction25 = "Close Apps";
        internal static string KeyFunction26 = "Show Desktop";
        internal static string KeyFunction27 = "Return to original size";
        internal static string KeyFunction28 = "Cut";
        internal static string KeyFunction29 = "Copy";
        internal static string KeyFunction30 = "Paste";
        internal static string KeyFunction31 = "Undo";
        internal static string KeyFunction32 = "Re-act";
        internal static string KeyFunction33 = "Volume Up";
        internal static string KeyFunction34 = "Volume Down";
        internal static string KeyFunction35 = "Mute";
        internal static string KeyFunction36 = "Mic Volume Up";
        internal static string KeyFunction37 = "Mic Volume Down";
        internal static string KeyFunction38 = "Mute Mic";
        internal static string KeyFunction39 = "Mute All";
        internal static string KeyFunction40 = "Play/ Pause";
        internal static string KeyFunction41 = "Previous Track";
        internal static string KeyFunction42 = "Next Track";
        internal static string KeyFunction43 = "Calculator";
        internal static string KeyFunction44 = "My Computer";
        internal static string KeyFunction45 = "Web Browser";
        internal static string KeyFunction46 = "E-mail";
        internal static string KeyFunction47 = "Media Player";
        internal static string KeyFunction48 = "Play";
        internal static string KeyFunction49 = "Stop";
        internal static string qustionText = "Sensitivity,or CPI (Counts per Inch) indicates how far your mouse cursor moves in relation to the physical movement of the mouse," +
                                              "Setting a higher CPI value will make the mouse cursor move farther across the screen, requiring less physical movement.";
        internal static string AngelText = "Angle Snapping";
        internal static string PollingText = "Polling Rate";
        internal static string EffectText = "LOGO LIGHTING EFFECTS";
        internal static string SwitchText = "LIGHTING SWITCH";
        internal static string SurfaceText = "Surface List";
        internal static string ACCELERATIONText = "ACCELERATION / DECELERATION";
        internal static string DLoadStText = "Disable load on startup";
        internal static string ELoadStText = "Enable load on startup";
        internal static string MessagetitText = "Warning";
        internal static string MessageText = "";

        /// <summary>
        /// These three texts match Text053, Text054 and Text055 word for word but are separate
        /// fields. Updating one wording does not update its twin.
        /// </summary>
        internal static string NoLeftKey = "Must have left-click button";
        internal static string MacroFull = "No room for macro profiles";
        internal static string NoFunction = "No function assigned to the button";
        internal static string EXIT = "Exit";
        internal static string ShowAPP = "Open Vantor Control Center";

        //Version1.0.1, Address code can't mapping texts.

        internal static string Text001 = "BUTTONS";
        internal static string Text002 = "PERFORMANCE";
        internal static string Text003 = "LIGHTING";
        internal static string Text004 = "CALIBRATION";
        internal static string Text005 = "MACRO";
        internal static string Text006 = "Profile on Mouse";
        internal static string Text007 = "Profile on PC";
        internal static string Text008 = "DEFAULT";
        internal static string Text009 = "SAVE";
        internal static string Text010 = "CANCEL";
        internal static string Text011 = "Mouse Function";
        internal static string Text012 = "Delete";
        internal static string Text013 = "Edit";
        internal static string Text014 = "Windows Shortcut";
        internal static string Text015 = "change to be:";
        internal static string Text016 = "Button 1";
        internal static string Text017 = "Button 2";
        internal static string Text018 = "Button 3";
        internal static string Text019 = "Button 4";
        internal static string Text020 = "Button 5";
        internal static string Text021 = "Button 6";
        internal static string Text022 = "Button 7";
        internal static string Text023 = "Button 8";
        internal static string Text024 = "ANGLE SNAPPING";
        internal static string Text025 = "POLLING RATE";
        internal static string Text026 = "ACCELERATION / DECELERATION";
        internal static string Text027 = "Launch at startup";
        internal static string Text028 = "SENSITIVITY (LIGHT OFF)";
        internal static string Text029 = "SENSITIVITY (LIGHT ON)";
        /// <summary>
        /// Text126 sits between Text029 and Text030 only in file position. Since no field depends
        /// on another, its place has no effect.
        /// </summary>
        internal static string Text126 = "SENSITIVITY";
        internal static string Text030 = "Sensitivity";
        internal static string Text031 = "mouse movement";
        internal static string Text032 = "LOGO LIGHTING EFFECTS";
        internal static string Text033 = "Breathing";
        internal static string Text034 = "Steady";
        internal static string Text035 = "LIGHTING SWITCH";
        internal static string Text036 = "Vantor Logo";
        internal static string Text037 = "Surface List";
        internal static string Text038 = "Config Mouse";
        internal static string Text039 = "Open surface calibration";
        internal static string Text040 = "Preset Surfaces";
        internal static string Text041 = "Manual Calibration";
        internal static string Text042 = "Cloth mousepad";
        internal static string Text043 = "Metal mousepad";
        internal static string Text044 = "Plastic mousepad";
        internal static string Text045 = "Glass mousepad";
        internal static string Text046 = "Wood skin";
        internal static string Text047 = "For mousepad calibration, keep moving your mouse until the mouse cursor starts to move.";
        
        internal static string Text048 = "Record delay";
        internal static string Text049 = "Default delay";
        internal static string Text050 = "No delay";
        internal static string Text051 = "File is bad";
        /// <summary>
        /// Text052, Text076 and MessagetitText all hold "Warning" as independent fields.
        /// </summary>
        internal static string Text052 = "Warning";
        internal static string Text053 = "Must have left-click button";
        internal static string Text054 = "No room for macro profiles";
        internal static string Text055 = "No function assigned to the button";
        internal static string Text056 = "One profile needed at least";     
        internal static string Text057 = "New";
        internal static string Text058 = "Delete";
        internal static string Text059 = "DPI";
        internal static string Text060 = "Speed of hand movement";
        internal static string Text061 = "Acceleration";
        internal static string Text062 = "Deceleration";
        internal static string Text063 = "Scroll Wheel";
        internal static string Text064 = "ON";
        internal static string Text065 = "OFF";

        internal static string Text066 = "Enable surface calibration";

        internal static string Text067 = "LIFT OFF DISTANCE";
        internal static string Text068 = "If you're experiencing tracking issues, please manually reset your mouse by holding the left and scroll wheel buttons for 5 seconds.";

        internal static string Text069 = "Settings";

        internal static string Text070 = "Firmware Version";
        internal static string Text071 = "Software Version";
        internal static string Text072 = "CHECK FOR UPDATES";
        internal static string Text073 = "CLOSE";
        internal static string Text074 = "File not Found!";
        internal static string Text075 = "Please install PDF Reader";
        internal static string Text076 = "Warning";
        internal static string Text077 = "Your software is up to date.";
        internal static string Text078 = "There is a critical update for your Vantor devices.";
        internal static string Text079 = "UPDATE";
        internal static string Text080 = "NO";
        internal static string Text081 = "We are unble to update your software. Please check if your internet is connected, then click TRY AGAIN.";
        internal static string Text082 = "There is no enough space in your storage for software downloading. Please reserve at least 100MB.";
        internal static string Text083 = "START";
        internal static string Text084 = "Calibration done.";
        internal static string Text085 = "Calibration failed.";
        internal static string Text086 = "RECORD";
        internal static string Text087 = "STOP";
        internal static string Text088 = "Checking";
        internal static string Text089 = "Checking for updates";
        internal static string Text090 = "TRY AGAIN";
        internal static string Text091 = "Vantor Update Tool";
        internal static string Text092 = "We're going to update your firmware. Press Next to start.";
        internal static string Text093 = "NEXT";
        internal static string Text094 = "EXIT";

        internal static string Text095 = "Calibration reset finished.";

        //Remark down left of Profiles page
        internal static string Text096 = "Create unlimited profiles in your PC and save them on the mouse by dragging them to Profile on Mouse. Alternatively, you can edit them in the Profile on Mouse section.";
        /// <summary>
        /// This text and Text098 and Text124 quote the section names from Text006 and Text007 by
        /// their wording. Renaming those labels leaves these sentences pointing at the old names.
        /// Text124 uses curly quotes where this one uses straight ones.
        /// </summary>
        internal static string Text097 = "Profiles in the 'Profile on Mouse' section are saved in the mouse's flash memory. Press 'SAVE' to apply your changes to mouse.";
        internal static string Text098 = "Profiles in the 'Profile on PC' section are saved in your PC's storage. Apply the profile to mouse by dragging it to the 'Profile on Mouse' section.";

        internal static string Text099 = "OK";
        internal static string Text100 = "Multimedia";
        internal static string Text101 = "ms";
        /// <summary>
        /// Text109 holds the same sentence in its own field. Edit both to keep the prompts alike.
        /// </summary>
        internal static string Text102 = "Please connect Vantor Control Center compatible device";
        internal static string Text103 = "DPI Switch";
        internal static string Text104 = "CLEAR";

        internal static string Text109 = "Please connect Vantor Control Center compatible device";

        //Firmware update hint
        internal static string Text110 = "Your device needs a firmware update.";

        internal static string Text111 = "English";
        internal static string Text112 = "French";
        internal static string Text113 = "German";
        internal static string Text114 = "Italian";
        internal static string Text115 = "Spanish";
        internal static string Text116 = "Portuguesee";
        internal static string Text117 = "Russian";
        internal static string Text118 = "Chinese (Traditional)";
        internal static string Text119 = "Chinese (Simplified)";
        internal static string Text120 = "Japanese";
        internal static string Text121 = "Korean";

        internal static string Text122 = "You have unsaved changes. Still exit?";
        internal static string Text123 = "Profile";
        internal static string Text124 = "Apply the profile to mouse by dragging it to the “Profile on Mouse” section.";
        internal static string Text125 = "Do not show this message again.";
        /// <summary>
        /// Text131 comes before Text127 to Text130 only by position. The brightness texts are, in
        /// file order: the heading, Off, Dim, Normal, Bright.
        /// </summary>
        internal static string Text131 = "BRIGHTNESS.";
        internal static string Text127 = "Off.";
        internal static string Text128 = "Dim";
        internal static string Text129 = "Normal";
        internal static string Text130 = "Bright";
        internal static string Text132 = "Keyboard Function";
        #endregion

        /// <summary>
        /// Key table. Each array is { display text, code }: index 0 is shown to the user, and index
        /// 1 is the code as two uppercase hex digits without a "0x" prefix. Two digits always fit
        /// one byte, 00 to FF. Apart from B461 and the BE and BFF groups, the field name is "B"
        /// plus the code, and the codes rise in steps of one. Letters run A = 04 to Z = 04 + 25 =
        /// 1D. Each array is a single shared instance, so writing either element changes it for
        /// every reader.
        /// </summary>
        internal static string[] B04 = { "A", "04" };
        internal static string[] B05 = { "B", "05" };
        internal static string[] B06 = { "C", "06" };
        internal static string[] B07 = { "D", "07" };
        internal static string[] B08 = { "E", "08" };
        internal static string[] B09 = { "F", "09" };
        internal static string[] B0A = { "G", "0A" };
        internal static string[] B0B = { "H", "0B" };
        internal static string[] B0C = { "I", "0C" };
        internal static string[] B0D = { "J", "0D" };
        internal static string[] B0E = { "K", "0E" };
        internal static string[] B0F = { "L", "0F" };
        internal static string[] B10 = { "M", "10" };
        internal static string[] B11 = { "N", "11" };
        internal static string[] B12 = { "O", "12" };
        internal static string[] B13 = { "P", "13" };
        internal static string[] B14 = { "Q", "14" };
        internal static string[] B15 = { "R", "15" };
        internal static string[] B16 = { "S", "16" };
        internal static string[] B17 = { "T", "17" };
        internal static string[] B18 = { "U", "18" };
        internal static string[] B19 = { "V", "19" };
        internal static string[] B1A = { "W", "1A" };
        internal static string[] B1B = { "X", "1B" };
        internal static string[] B1C = { "Y", "1C" };
        internal static string[] B1D = { "Z", "1D" };
        /// <summary>
        /// Digits start at 1, not 0: "1" is 1E, and "9" is 1E + 8 = 26. "0" comes after "9" at 27,
        /// so a digit's code is not 1E plus its value.
        /// </summary>
        internal static string[] B1E = { "1", "1E" };
        internal static string[] B1F = { "2", "1F" };
        internal static string[] B20 = { "3", "20" };
        internal static string[] B21 = { "4", "21" };
        internal static string[] B22 = { "5", "22" };
        internal static string[] B23 = { "6", "23" };
        internal static string[] B24 = { "7", "24" };
        internal static string[] B25 = { "8", "25" };
        internal static string[] B26 = { "9", "26" };
        internal static string[] B27 = { "0", "27" };
        internal static string[] B28 = { "Enter", "28" };
        internal static string[] B29 = { "Esc", "29" };
        internal static string[] B2A = { "Backspace", "2A" };
        internal static string[] B2B = { "Tab", "2B" };
        internal static string[] B2C = { "Space", "2C" };
        internal static string[] B2D = { "-", "2D" };
        internal static string[] B2E = { "=", "2E" };
        internal static string[] B2F = { "[", "2F" };
        internal static string[] B30 = { "]", "30" };
        internal static string[] B31 = { "\\", "31" };
        internal static string[] B32 = { "Europe 1", "32" };//non-US # &~ (Typical Europe keyboard)
        internal static string[] B33 = { ";", "33" };
        internal static string[] B34 = { "'", "34" };
        internal static string[] B35 = { "`", "35" };
        internal static string[] B36 = { ",", "36" };
        internal static string[] B37 = { ".", "37" };
        internal static string[] B38 = { "/", "38" };
        internal static string[] B39 = { "CapsLock", "39" };
        internal static string[] B3A = { "F1", "3A" };
        internal static string[] B3B = { "F2", "3B" };
        internal static string[] B3C = { "F3", "3C" };
        internal static string[] B3D = { "F4", "3D" };
        internal static string[] B3E = { "F5", "3E" };
        internal static string[] B3F = { "F6", "3F" };
        internal static string[] B40 = { "F7", "40" };
        internal static string[] B41 = { "F8", "41" };
        internal static string[] B42 = { "F9", "42" };
        internal static string[] B43 = { "F10", "43" };
        internal static string[] B44 = { "F11", "44" };
        internal static string[] B45 = { "F12", "45" };
        internal static string[] B46 = { "PrintScreen", "46", };
        /// <summary>
        /// This is a second PrintScreen entry whose name breaks the B plus code pattern. C6 equals
        /// 46 with bit 7 set: 0x46 + 0x80 = 0xC6. Any lookup by display text finds two PrintScreen
        /// rows and must pick one by code.
        /// </summary>
        internal static string[] B461 = { "PrintScreen", "C6", };
        internal static string[] B47 = { "ScrollLock", "47" };
        internal static string[] B48 = { "Break/Pause", "48" };
        internal static string[] B49 = { "Insert", "49" };
        internal static string[] B4A = { "Home", "4A" };
        internal static string[] B4B = { "PageUp", "4B" };
        internal static string[] B4C = { "Delete", "4C" };
        internal static string[] B4D = { "End", "4D" };
        internal static string[] B4E = { "PageDown", "4E" };
        internal static string[] B4F = { "Right", "4F" };
        internal static string[] B50 = { "Left", "50" };
        internal static string[] B51 = { "Down", "51" };
        internal static string[] B52 = { "Up", "52" };
        internal static string[] B53 = { "NumLock", "53" };
        internal static string[] B54 = { "KeyPad/", "54" };
        internal static string[] B55 = { "KeyPad*", "55" };
        internal static string[] B56 = { "KeyPad-", "56" };
        internal static string[] B57 = { "KeyPad+", "57" };
        internal static string[] B58 = { "KeyPad Enter", "58" };
        internal static string[] B59 = { "KeyPad1", "59" };
        internal static string[] B5A = { "KeyPad2", "5A" };
        internal static string[] B5B = { "KeyPad3", "5B" };
        internal static string[] B5C = { "KeyPad4", "5C" };
        internal static string[] B5D = { "KeyPad5", "5D" };
        internal static string[] B5E = { "KeyPad6", "5E" };
        internal static string[] B5F = { "KeyPad7", "5F" };
        internal static string[] B60 = { "KeyPad8", "60" };
        internal static string[] B61 = { "KeyPad9", "61" };
        internal static string[] B62 = { "KeyPad0", "62" };
        internal static string[] B63 = { "KeyPad.", "63" };
        internal static string[] B64 = { "Europe 2", "64" };//non-US # | (Typical Europe keyboard)
        internal static string[] B65 = { "App", "65" };
        internal static string[] B66 = { "Keyboard Power", "66" };
        internal static string[] B67 = { "KeyPad=", "67" };
        internal static string[] B68 = { "F13", "68" };
        internal static string[] B69 = { "F14", "69" };
        internal static string[] B6A = { "F15", "6A" };
        internal static string[] B6B = { "F16", "6B" };
        internal static string[] B6C = { "F17", "6C" };
        internal static string[] B6D = { "F18", "6D" };
        internal static string[] B6E = { "F19", "6E" };
        internal static string[] B6F = { "F20", "6F" };
        internal static string[] B70 = { "F21", "70" };
        internal static string[] B71 = { "F22", "71" };
        internal static string[] B72 = { "F23", "72" };
        internal static string[] B73 = { "F24", "73" };
        internal static string[] B74 = { "Keyboard Execute", "74" };
        internal static string[] B75 = { "Keyboard Help", "75" };
        internal static string[] B76 = { "Keyboard Menu", "76" };
        internal static string[] B77 = { "Keyboard Select", "77" };
        internal static string[] B78 = { "Keyboard Stop", "78" };
        internal static string[] B79 = { "Keyboard Again", "79" };
        internal static string[] B7A = { "Keyboard Undo", "7A" };
        internal static string[] B7B = { "Keyboard Cut", "7B" };
        internal static string[] B7C = { "Keyboard Copy", "7C" };
        internal static string[] B7D = { "Keyboard Paste", "7D" };
        internal static string[] B7E = { "Keyboard Find", "7E" };
        internal static string[] B7F = { "Keyboard Mute", "7F" };
        internal static string[] B80 = { "Keyboard VolumeUp", "80" };
        internal static string[] B81 = { "Keyboard VolumeDown", "81" };
        internal static string[] B82 = { "Keyboard Locking Caps Lock", "82" };
        internal static string[] B83 = { "Keyboard Locking Num Lock", "83" };
        internal static string[] B84 = { "Keyboard Locking Scroll Lock", "84" };
        internal static string[] B85 = { "Keypad(Brazilian Keypad.)", "85" };
        internal static string[] B86 = { "Keyboard Equal Sign", "86" };
        internal static string[] B87 = { "Keyboard Int'l 1", "87" };
        internal static string[] B88 = { "Keyboard Intl'2", "88" };
        internal static string[] B89 = { "Keyboard Int'l 3", "89" };
        internal static string[] B8A = { "Keyboard Int'l 4", "8A" };
        internal static string[] B8B = { "Keyboard Int'l 5", "8B" };
        internal static string[] B8C = { "Keyboard Int'l 6", "8C" };
        internal static string[] B8D = { "Keyboard Int'l 7", "8D" };
        internal static string[] B8E = { "Keyboard Int'l 8", "8E" };
        internal static string[] B8F = { "Keyboard Int'l 9", "8F" };

        internal static string[] B90 = { "Keyboard Lang 1", "90" };//Keyboard LANG1： Hangul/English toggle
        internal static string[] B91 = { "Keyboard Lang 2", "91" };//Keyboard LANG2： Hanja conversion
        internal static string[] B92 = { "Keyboard Lang 3", "92" };//Keyboard LANG3： Katakana
        internal static string[] B93 = { "Keyboard Lang 4", "93" };//Keyboard LANG4： Hiragana
        internal static string[] B94 = { "Keyboard Lang 5", "94" };
        internal static string[] B95 = { "Keyboard Lang 6", "95" };
        internal static string[] B96 = { "Keyboard Lang 7", "96" };
        internal static string[] B97 = { "Keyboard Lang 8", "97" };
        internal static string[] B98 = { "Keyboard Lang 9", "98" };

        internal static string[] B99 = { "Keyboard Alternate Erase", "99" };
        internal static string[] B9A = { "Keyboard SysReq/Attention", "9A" };
        internal static string[] B9B = { "Keyboard Cancel", "9B" };
        internal static string[] B9C = { "Keyboard Clear", "9C" };
        internal static string[] B9D = { "Keyboard Prior", "9D" };
        internal static string[] B9E = { "Keyboard Return", "9E" };
        internal static string[] B9F = { "Keyboard Separator", "9F" };
        internal static string[] BA0 = { "Keyboard Out", "A0" };
        internal static string[] BA1 = { "Keyboard Oper", "A1" };
        internal static string[] BA2 = { "Keyboard Clear/Again", "A2" };
        internal static string[] BA3 = { "Keyboard CrSel/Props", "A3" };
        internal static string[] BA4 = { "Keyboard ExSel", "A4" };

        /// <summary>
        /// The field names BE0 to BE7 do not carry their codes. The codes are 70 to 77, the same
        /// strings used by B70 to B77 (F21 to F24 and Keyboard Execute to Keyboard Select). A code
        /// alone therefore does not say which of the two groups it belongs to; the table it is read
        /// against does.
        /// </summary>
        internal static string[] BE0 = { "L-Ctrl", "70" };
        internal static string[] BE1 = { "L-Shift", "71" };
        internal static string[] BE2 = { "L-Alt", "72" };
        internal static string[] BE3 = { "L-Win", "73" };
        internal static string[] BE4 = { "R-Ctrl", "74" };
        internal static string[] BE5 = { "R-Shift", "75" };
        internal static string[] BE6 = { "R-Alt", "76" };
        internal static string[] BE7 = { "R-Win", "77" };

        /// <summary>
        /// This is the same modifier set as BE0 to BE7 with bit 7 set on each code: 0x70 + 0x80 =
        /// 0xF0 for L-Ctrl, through 0x77 + 0x80 = 0xF7 for R-Win. The labels match the plain group,
        /// so only the code separates the two.
        /// </summary>
        internal static string[] BE01 = { "L-Ctrl", "F0" };
        internal static string[] BE11 = { "L-Shift", "F1" };
        internal static string[] BE21 = { "L-Alt", "F2" };
        internal static string[] BE31 = { "L-Win", "F3" };
        internal static string[] BE41 = { "R-Ctrl", "F4" };
        internal static string[] BE51 = { "R-Shift", "F5" };
        internal static string[] BE61 = { "R-Alt", "F6" };
        internal static string[] BE71 = { "R-Win", "F7" };

        /// <summary>
        /// These two codes differ only in bit 7: 0x7E + 0x80 = 0xFE. "7E" is also the code of B7E,
        /// Keyboard Find, so the meaning of "7E" depends on which table is used.
        /// </summary>
        internal static string[] BFF1 = { "Scroll Down", "7E" };
        internal static string[] BFF2 = { "Scroll Up", "FE" };
    }
}
