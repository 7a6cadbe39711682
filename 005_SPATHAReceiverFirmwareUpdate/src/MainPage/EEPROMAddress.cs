namespace EEPROM
{
    /// <summary>
    /// In-memory image of the mouse settings shared by the GLADIUS and P302 windows: the working
    /// profile and macros, and the Mouse* copies of what is on the device. The arrays are made at
    /// the sizes the callers index before they load anything (the GLADIUS window later swaps
    /// ProfileData for a 63- or 77-byte array).
    /// </summary>
    internal static class EEPROMAddress
    {
        internal static byte[] ProfileData = new byte[77];
        internal static byte[] MouseProfileData = new byte[77];
        internal static byte[] ProfileName = new byte[47];
        internal static byte[] MouseProfileName = new byte[47];
        internal static byte[] Macro1 = new byte[512];
        internal static byte[] Macro2 = new byte[512];
        internal static byte[] Macro3 = new byte[512];
        internal static byte[] Macro4 = new byte[512];
        internal static byte[] Macro5 = new byte[512];
        internal static byte[] Macro6 = new byte[512];
        internal static byte[] Macro7 = new byte[512];
        internal static byte[] Macro8 = new byte[512];
        internal static byte[] MouseMacro1 = new byte[512];
        internal static byte[] MouseMacro2 = new byte[512];
        internal static byte[] MouseMacro3 = new byte[512];
        internal static byte[] MouseMacro4 = new byte[512];
        internal static byte[] MouseMacro5 = new byte[512];
        internal static byte[] MouseMacro6 = new byte[512];
        internal static byte[] MouseMacro7 = new byte[512];
        internal static byte[] MouseMacro8 = new byte[512];
        internal static byte Acc;
        internal static byte MouseAcc;
        internal static byte ButtonSpeed;
        internal static int MouseSQ, MouseSM, MouseSH, MouseBSQ, MouseBSM, MouseBSH;
        /// <summary>
        /// P302's program links per profile: [0] path, [1] name.
        /// </summary>
        internal static string[] Profile1Link = new string[2];
        internal static string[] Profile2Link = new string[2];
        internal static string[] Profile3Link = new string[2];
    }
}
