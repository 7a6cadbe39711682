/*
 * Declarations part of Macro.Macro: the fields and the nested Macrox that the other parts
 * (Macro.cs, Macro.KeyData.cs, Macro.Layouts.cs, Macros.cs) use. No first-commit file held it; shapes follow
 * the recorder in 005's MainPage/Macro.cs. Nothing here touches WinForms or a native call.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace Macro
{
    public partial class Macro
    {
        // Loads the default layout table once, so GetKeyScanCode, GetVisualKeyCode and
        // RetuenKeyboardHScanCode can run before the first GetKeyData or StartRecord.
        static Macro()
        {
            LanguageSelect(IntPtr.Zero);
        }

        /// <summary>
        /// Key rows set by LanguageSelect(IntPtr): label, position hex, virtual-key code, scan hex
        /// (BE0 to BE7 have no scan entry).
        /// </summary>
        internal static string[] B04, B05, B06, B07, B08, B09, B0A, B0B, B0C, B0D;
        internal static string[] B0E, B0F, B10, B11, B12, B13, B14, B15, B16, B17;
        internal static string[] B18, B19, B1A, B1B, B1C, B1D, B1E, B1F, B20, B21;
        internal static string[] B22, B23, B24, B25, B26, B27, B28, B29, B2A, B2B;
        internal static string[] B2C, B2D, B2E, B2F, B30, B31, B33, B34, B35, B36;
        internal static string[] B37, B38, B39, B3A, B3B, B3C, B3D, B3E, B3F, B40;
        internal static string[] B41, B42, B43, B44, B45, B46, B461, B47, B48, B49;
        internal static string[] B4A, B4B, B4C, B4D, B4E, B4F, B50, B51, B52, B53;
        internal static string[] B54, B55, B56, B57, B58, B59, B5A, B5B, B5C, B5D;
        internal static string[] B5E, B5F, B60, B61, B62, B63, B64, B65, BE0, BE1;
        internal static string[] BE2, BE3, BE4, BE5, BE6, BE7, BE01, BE11, BE21, BE31;
        internal static string[] BE41, BE51, BE61, BE71, BFF1, BFF2, BFF3, BFF4, BFF5, BFF6;
        internal static string[] BFF7;

        public static string S75 = "Press";
        public static string S76 = "Release";
        // Modifier and wheel names: the same texts as BE01[0] to BE71[0], BFF1[0] and BFF2[0].
        public static string S77 = "L-Ctrl";
        public static string S78 = "L-Shift";
        public static string S79 = "L-Alt";
        public static string S80 = "L-Win";
        public static string S81 = "R-Ctrl";
        public static string S82 = "R-Shift";
        public static string S83 = "R-Alt";
        public static string S84 = "R-Win";
        public static string S85 = "Scroll Down";
        public static string S100 = "Scroll Up";
        // Mouse button names for codes 0x78 to 0x7C: the same texts as BFF3[0] to BFF7[0].
        public static string Text001 = "Left Click";
        public static string Text002 = "Right Click";
        public static string Text003 = "Scroll Click";
        public static string Text004 = "Backward";
        public static string Text005 = "Forward";

        /// <summary>
        /// Copy of the previous raw-input frame (list sizes 3/8/6/1/1 after initKeyDatax).
        /// </summary>
        private static ArrayList[] KeyboardDatax = new ArrayList[5];
        private static Stopwatch Watchtime = new Stopwatch();
        private static long Time1 = 0;
        private static long Time2 = 0;
        private static long Time3 = 0;
        /// <summary>
        /// Number given to the next step, starting at 1; callers reset it for a new recording.
        /// </summary>
        public static int MacroCount = 1;
        private static short lan;

        public class Macrox
        {
            public string No
            {
                get; set;
            }
            public string Button
            {
                get; set;
            }
            public string Action
            {
                get; set;
            }
            public string Delay
            {
                get; set;
            }
            public string VisualKcode
            {
                get; set;
            }
            public string Kcode
            {
                get; set;
            }
        }
    }
}
