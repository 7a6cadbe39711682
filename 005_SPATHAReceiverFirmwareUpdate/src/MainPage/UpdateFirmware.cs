namespace MainPage
{
    /// <summary>
    /// Chip names for Functions.VersionSelect, which reads entry 0 into ChipName (nothing reads
    /// ChipName).
    /// </summary>
    internal static class UpdateFirmware
    {
        internal static string[] UpFirmwareNArr = { "" };
    }
}
