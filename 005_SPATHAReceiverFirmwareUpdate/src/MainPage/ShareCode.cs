namespace MainPage
{
    /// <summary>
    /// Filters of HIDFunction.ListForHidDevice: a device path is kept when it holds one of the
    /// VIDAry and one of the PIDAry texts (SetupDi gives the paths in lower case), and a device
    /// when its version number is in SNAry.
    /// </summary>
    internal static class ShareCode
    {
        // 0b05: the vendor id the GLADIUS window checks (AK47.ListsAndSettings.cs, "VID_0B05") and writes back in
        // rewriteusbinfo; 12cf: the ISP receiver path the 005 update dialog tests for.
        internal static string[] VIDAry = { "vid_0b05", "vid_12cf" };
        // 181a: the product id rewriteusbinfo writes; 181b: the one the GLADIUS window checks;
        // 0036: the ISP receiver path of the 005 update dialog.
        internal static string[] PIDAry = { "pid_181a", "pid_181b", "pid_0036" };
        // The firmware versions Functions.RBuffer/WBuffer build requests for.
        internal static int[] SNAry = { 0x1, 0x603, 0x604, 0x704, 0x705, 0x706, 0x707, 0x708, 0x709, 0x710, 0x711, 0x801, 0x901, 0x1001,
            0x1202, 0x1203, 0x1204, 0x1205, 0x1206, 0x1207, 0x1208, 0x1301, 0x1401, 0x1402, 0x1501, 0x1502, 0x1503, 0x1504,
            0x1701, 0x1801, 0x1802, 0x1901, 0x2001, 0x2002, 0x2200, 0x2301 };
    }
}
