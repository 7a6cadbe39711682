using Xunit;

namespace Tests
{
    // 007 program: each scan copies Resources.Firmware into the 0x8000-byte FWFILE and sends 12 blocks of 2048 bytes.
    public class X10FirmwareUpdateTests
    {
        [Fact]
        public void FirmwareResourceFitsTheImageBuffer()
        {
            int length = X10_Firmware_Update_WPF.Properties.Resources.Firmware.Length;
            Assert.InRange(length, 12 * 2048, 0x8000);
        }
    }
}
