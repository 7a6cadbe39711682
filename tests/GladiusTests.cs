using Xunit;

namespace Tests
{
    /// <summary>
    /// The GLADIUS program (014_GLADIUS/GLADIUS.csproj). Its jobs live in WPF windows, which do not
    /// run here; what runs is the resource class the windows read their file templates from.
    /// </summary>
    public class GladiusTests
    {
        // Add/ListProfile create a .pof from Resources.Default and Save accepts only 16546-byte
        // files; the macro editor's New copies Resources.Macro and Save accepts only 512 bytes.
        [Fact]
        public void Resources_hold_the_profile_and_macro_file_templates()
        {
            Assert.Equal(16546, GLADIUS.Properties.Resources.Default.Length);
            // Default restores the button slots from offset 48 + 23: button 1 must stay a left click
            // (record 1,1), or the restored profile loses it.
            Assert.Equal(new byte[] { 1, 1 }, GLADIUS.Properties.Resources.Default[71..73]);
            Assert.Equal(512, GLADIUS.Properties.Resources.Macro.Length);
        }
    }
}
