using System;

namespace Pugio
{
    /// <summary>
    /// Key tables of the 013 Buttons page. MOUSE_KEY_CODE[0..9] are the ten buttons' own codes in
    /// button order (the codes ResetKeyChange restores; buttons 9 and 10 are the right-side
    /// backward/forward pair); [11] is sent for a keyboard assignment. The shared KeyAssignment
    /// panel lists GladiusII's mouse functions, so MOUSE_KEY_CODE_ITEAM is that list's codes, and the
    /// other tables are the ones that panel shows.
    /// </summary>
    public class Define
    {
        public class KeyTable
        {
            public static int[] MOUSE_KEY_CODE = new int[]
            {
                0x01F0, 0x01F1, 0x01F2, 0x01E8, 0x01E9, 0x01E6, 0x01E4, 0x01E5, 0x01E1, 0x01E2, 511, 511
            };

            public static string[] MOUSE_NAME = new string[]
            {
                GladiusII.Define.KeyTable.MOUSE_NAME[0], GladiusII.Define.KeyTable.MOUSE_NAME[1],
                GladiusII.Define.KeyTable.MOUSE_NAME[2], GladiusII.Define.KeyTable.MOUSE_NAME[3],
                GladiusII.Define.KeyTable.MOUSE_NAME[4], GladiusII.Define.KeyTable.MOUSE_NAME[5],
                GladiusII.Define.KeyTable.MOUSE_NAME[6], GladiusII.Define.KeyTable.MOUSE_NAME[7],
                GladiusII.Define.KeyTable.MOUSE_NAME[6], GladiusII.Define.KeyTable.MOUSE_NAME[7],
                "Disable", "Disable"
            };

            public static int[] MOUSE_KEY_CODE_ITEAM = GladiusII.Define.KeyTable.MOUSE_KEY_CODE;

            public static string[] MULTIMEDIA = GladiusII.Define.KeyTable.MULTIMEDIA;
            public static int[] MULTIMEDIA_KEY_CODE = GladiusII.Define.KeyTable.MULTIMEDIA_KEY_CODE;
            public static string[] WINDOWS_SHORTCUTS = GladiusII.Define.KeyTable.WINDOWS_SHORTCUTS;
        }
    }
}
