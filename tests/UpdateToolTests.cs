using System;
using System.Runtime.InteropServices;
using Xunit;
using Update003 = Gladius_II_FW_Update_Tool.Update;
using Update011 = FW_Upgrde_503.Update;

namespace Tests
{
    // 003 and 011: the hex-record checksum, the hex conversions and the parse of the device's version reply.
    public class UpdateToolTests
    {
        const string DataLine = "0E1FF0000C94";

        static void Reply(object update, params byte[] report)
        {
            byte[] packet = new byte[64];
            Array.Copy(report, packet, report.Length);
            IntPtr p = Marshal.AllocHGlobal(64);
            try
            {
                Marshal.Copy(packet, 0, p, 64);
                Private.Call(update, "InterruptTransfer_Read_CBFunc", p, 64);
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        [Fact]
        public void Gladius2ToolChecksumTakesTheLineThreeFromTheEnd()
        {
            string[] lines = { DataLine, "rest1", "rest2" };
            Assert.Equal("001FFE06DD", Private.Call(new Update003(), "CalculateCheckSum", new object[] { lines }));
        }

        [Theory]
        [InlineData(1, "001FFE06DD")]
        [InlineData(2, "001FFE07DC")]
        public void Upgrade503ChecksumFollowsTheHexIndex(int hexIndex, string expected)
        {
            Update011 update = new Update011();
            Private.Set(update, "iHexIndex", hexIndex);
            Assert.Equal(expected, Private.Call(update, "CalculateCheckSum", new string[] { DataLine, "020000040001F9" }, 1));
        }

        [Fact]
        public void HexConversionsAcceptThePrefixAndKeepUpperCase()
        {
            foreach (object update in new object[] { new Update003(), new Update011() })
            {
                Assert.Equal(0x1F, Private.Call(update, "HexStringToInt", "0x1f"));
                Assert.Equal(0x1FF0, Private.Call(update, "HexStringToInt", "1FF0"));
                Assert.Equal("3E", Private.Call(update, "IntToHexString", 0x3E));
                Assert.Equal(new byte[] { 0x0E, 0x1F, 0xF0 }, (byte[])Private.Call(update, "HexStringToByteArray", "0E1FF0"));
            }
        }

        [Fact]
        public void Gladius2ToolReadsTheVersionFromBytesFiveToSeven()
        {
            Update003 update = new Update003();
            Reply(update, 0x41, 0x00, 0, 0, 0, 0x01, 0x00, 0x02);
            Assert.Equal("1.00.02", Private.Get(update, "m_strVersion"));
            Assert.Equal(10002, Private.Get(update, "m_iVersion"));
            Assert.True((bool)Private.Get(update, "m_bGetFwVersion"));
        }

        [Fact]
        public void Upgrade503ReadsTheVersionAfterSkippingByteFour()
        {
            Update011 update = new Update011();
            Reply(update, 0x41, 0x00, 0, 0, 0x00, 0x05, 0x03, 0x00);
            Assert.Equal("5.03.00", Private.Get(update, "m_strVersion"));
            Assert.Equal(50300, Private.Get(update, "m_iVersion"));
        }

        [Fact]
        public void RepliesSetTheFlagOfTheirCommandAndErrorsSetTheErrorFlag()
        {
            foreach (object update in new object[] { new Update003(), new Update011() })
            {
                Reply(update, 0x52, 0x00);
                Assert.True((bool)Private.Get(update, "m_bEraseFlash"));
                Assert.False((bool)Private.Get(update, "m_bError"));
                Reply(update, 0x10, 0x00, 0, 0, 0xFF, 0xAA);
                Assert.True((bool)Private.Get(update, "m_bError"));
            }
        }
    }
}
