using System;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests
{
    using KeyTable = GladiusII.Define.KeyTable;

    // 009 GladiusII: what runs without WPF — SendInput's record layout, the keyboard key tables and
    // the calibration overlay's XAML, read as text.
    public class GladiusIITests
    {
        [Fact]
        public void SendInputRecordHasTheUnionAtPointerAlignment()
        {
            // 64-bit Windows reads the union at offset 8 of a 40-byte INPUT record.
            Assert.Equal(8, (int)Marshal.OffsetOf<GladiusII.VirtualKeys.Input>("ki"));
            Assert.Equal(8, (int)Marshal.OffsetOf<GladiusII.VirtualKeys.Input>("mi"));
            Assert.Equal(40, Marshal.SizeOf<GladiusII.VirtualKeys.Input>());
        }

        [Fact]
        public void EveryKeyParserKeyAcceptsHasAHidCodeForTheSave()
        {
            // Buttons.SaveChanged maps a single key's virtual-key code through VIRTUAL_KEY_CODE to
            // KEY_CODE; ParserKey reads the first 25 system and 79 normal keys.
            int[] codes = new int[25 + 79];
            Array.Copy(KeyTable.KEY_CODE_SYSTEM_KEY, codes, 25);
            Array.Copy(KeyTable.KEY_CODE_COMBINE_KEY_NORMAL, 0, codes, 25, 79);
            foreach (int vk in codes)
            {
                int hid = 0;
                for (int r = 0; r < 16; r++)
                    for (int c = 0; c < 8; c++)
                        if (KeyTable.VIRTUAL_KEY_CODE[r, c] == vk) hid = KeyTable.KEY_CODE[r, c];
                Assert.True(hid != 0, "no HID code for VK 0x" + vk.ToString("X2"));
            }
            Assert.True(KeyTable.KEY_NAME_SYSTEM_KEY.Length >= 25 && KeyTable.KEY_NAME_SYSTEM_KEY_S.Length >= 25);
            Assert.True(KeyTable.KEY_NAME_COMBINE_KEY_NORMAL.Length >= 79 && KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S.Length >= 79);
        }

        // The calibration overlay lies over the profile list; only ShowAnimation shows it.
        [Fact]
        public void TheCalibrationOverlayStartsHidden()
        {
            var page = StrixImpactTests.Xaml(System.IO.Path.Combine("009_GladiusII", "src", "Animation.xaml"));
            Assert.Equal("Hidden", StrixImpactTests.VisibilityOf(page, "CvMain"));
        }

        [Fact]
        public void MouseTablesCoverTheNineButtonsAndTheKeyboardCode()
        {
            // SaveChanged reads MOUSE_KEY_CODE[i] for button i and [10] for a key combination;
            // CheckMouseOptions names a match by MOUSE_NAME at the same index.
            Assert.Equal(new[] { 496, 497, 498, 488, 489, 486, 484, 485, 487 }, KeyTable.MOUSE_KEY_CODE[..9]);
            Assert.True(KeyTable.MOUSE_KEY_CODE.Length >= 11);
            Assert.Equal(KeyTable.MOUSE_KEY_CODE.Length, KeyTable.MOUSE_NAME.Length);
            Assert.Equal(KeyTable.MULTIMEDIA.Length, KeyTable.MULTIMEDIA_KEY_CODE.Length);
        }
    }
}
