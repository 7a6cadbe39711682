using System;
using Xunit;

namespace Tests
{
    using KeyTable = Pugio.Define.KeyTable;

    // 013 Pugio: its key tables against the GladiusII KeyAssignment panel it shares.
    public class PugioTests
    {
        [Fact]
        public void MouseTablesFitTheTenButtonsAndTheSharedPanel()
        {
            // ResetKeyChange's codes, button order 1 to 10; [11] is sent for a keyboard assignment.
            Assert.Equal(new[] { 0x1F0, 0x1F1, 0x1F2, 0x1E8, 0x1E9, 0x1E6, 0x1E4, 0x1E5, 0x1E1, 0x1E2 }, KeyTable.MOUSE_KEY_CODE[..10]);
            Assert.True(KeyTable.MOUSE_KEY_CODE.Length >= 12);
            Assert.True(KeyTable.MOUSE_NAME.Length >= KeyTable.MOUSE_KEY_CODE.Length);
            // SaveChanged looks up the panel's mouse-combo index (GladiusII's MOUSE_NAME list).
            Assert.True(KeyTable.MOUSE_KEY_CODE_ITEAM.Length >= GladiusII.Define.KeyTable.MOUSE_NAME.Length);
            // After DEFAULT, buttons 9 and 10 take entries 6 and 7: same names as their own codes.
            Assert.Equal(KeyTable.MOUSE_NAME[6], KeyTable.MOUSE_NAME[8]);
            Assert.Equal(KeyTable.MOUSE_NAME[7], KeyTable.MOUSE_NAME[9]);
        }
    }
}
