using Xunit;

namespace Tests
{
    /// <summary>
    /// 012 P302 page. The page and its dialogs are WPF types, which do not load here; what runs is
    /// the resource class the page reads (without it, creating the page throws).
    /// </summary>
    public class P302Tests
    {
        // Default copies the tab's bytes of profile 1-3 (block offsets 0-128 of 256-byte blocks)
        // from Resources.EEPROM, and showing the page re-copies block 0 from it.
        [Fact]
        public void Default_image_covers_block_0_and_the_three_profile_blocks()
        {
            Assert.True(P302.Properties.Resources.EEPROM.Length >= 4 * 256);
        }
    }
}
