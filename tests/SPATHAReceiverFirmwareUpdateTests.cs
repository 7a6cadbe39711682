using Xunit;

namespace Tests
{
    // 005 program: the update job sends blocks 0..11 of Resources.Firmware (2048 bytes each).
    public class SPATHAReceiverFirmwareUpdateTests
    {
        [Fact]
        public void FirmwareResourceHoldsTwelveBlocks()
        {
            Assert.True(SPATHAReceiverFirmwareUpdate.Properties.Resources.Firmware.Length >= 12 * 2048);
        }
    }
}
