namespace MainPage
{
    /// <summary>
    /// State shared by the library and the windows that use it: the two device paths the
    /// programs talk to, the delay after each feature report, the last dialog result and the
    /// attributes of the device looked at last.
    /// </summary>
    internal static class Define
    {
        internal static string HIDDevice = "";
        internal static string MouseDevice = "";
        /// <summary>
        /// Milliseconds waited after each SetFeature/GetFeature; VersionSelect sets 4 and the
        /// GLADIUS window 15.
        /// </summary>
        internal static long CommandDelay = 4;
        internal static bool ButtonOKCancel = false;
        /// <summary>
        /// The name GetMName/GetPName give a device that reports none.
        /// </summary>
        internal static string BasicMouse = "";
        internal static NativeMethods.HIDD_ATTRIBUTES CompareDevice;
    }
}
