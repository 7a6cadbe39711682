using System;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    using Functions = MainPage.Functions;
    using Lang = MainPage.Language;
    using KeyMacro = MainPage.Macro;

    // 005 MainPage library: the macro code tables, the conversions of Functions and the raw-input frame parse.
    public class MainPageLibraryTests
    {
        [Fact]
        public void EveryCodeGetKeyDataNamesMapsBack()
        {
            var wrong = new List<string>();
            for (int code = 0; code < 256; code++)
            {
                string[] key = KeyMacro.GetKeyData((byte)code);
                if (key[0] != "" && KeyMacro.GetKeyScanCode(key[0], key[1]) != code) wrong.Add(code.ToString("X2"));
            }
            Assert.Empty(wrong);
        }

        [Theory]
        [InlineData(0x1, 0, "Left Click", "Press")]
        [InlineData(0x200, 0, "Forward", "Release")]
        [InlineData(0x400, -120, "Scroll Down", "Release")]
        [InlineData(0x400, 120, "Scroll Up", "Release")]
        [InlineData(0x400, 240, "", "")]
        [InlineData(0x3, 0, "", "")]
        public void GetMouseDataNamesSingleFlagsAndOneWheelNotch(int flags, int wheel, string name, string type)
        {
            Assert.Equal(new[] { name, type }, KeyMacro.GetMouseData(flags, wheel));
        }

        [Theory]
        [InlineData(0x03, "36ms", 0x03)]
        [InlineData(0x21, "396ms", 0x21)]
        [InlineData(0x00, "12ms", 0x01)]
        [InlineData(0x0C, "12ms", 0x01)]
        public void CycleTimeTextAndBackToCode(byte code, string text, int back)
        {
            Assert.Equal(text, KeyMacro.GetCycleTime(code));
            Assert.Equal(back, KeyMacro.GetCycleTime(text));
        }

        [Theory]
        [InlineData(0x05, "Press to run once")]
        [InlineData(0x35, "Press to run once")]
        [InlineData(0x14, "Press to loop")]
        [InlineData(0x02, "")]
        public void GetRunTypeReadsTheLowDigit(byte mode, string text)
        {
            Assert.Equal(text, KeyMacro.GetRunType(mode));
        }

        [Fact]
        public void MacroLengthAndDelay()
        {
            Assert.Equal(288, KeyMacro.GetMacroLH(32, 0x15));
            Assert.Equal(240, KeyMacro.GetMacroDelay(10, 2));
        }

        [Theory]
        [InlineData("1A2B", 0x1A2B)]
        [InlineData("5", 5)]
        [InlineData("zz", -1)]
        public void WRByteParsesHexAddresses(string text, int address)
        {
            Assert.Equal(address, Functions.WRByte(text));
        }

        [Fact]
        public void BitFieldsAndShortenedNames()
        {
            Assert.Equal(5, Functions.ConvertToBinary(0x2C, 2, 3));
            Assert.Equal("00101100", Functions.WPF16TOBinary("2C"));
            Assert.Equal("abc", Functions.SmallerString("abc", 6));
            Assert.Equal("abcd...", Functions.SmallerString("abcdefgh", 8));
        }

        [Theory]
        [InlineData(0x1801, 0x00, 0xDF, 0xDE)]
        [InlineData(0xE, 0x01, 0x80, 0x7F)]
        [InlineData(0x9999, 0x00, 0x00, 0x00)]
        public void ReadAndWriteHeadersFollowTheVersion(int version, byte id, byte read, byte write)
        {
            Assert.Equal(new byte[] { id, read, 0 }, Functions.RBuffer(version, 3));
            Assert.Equal(new byte[] { id, write, 0 }, Functions.WBuffer(version, 3));
        }

        [Fact]
        public void RawFramesSplitIntoTheRecorderLayout()
        {
            int h = 8 + 2 * IntPtr.Size;
            byte[] key = new byte[h + 16];
            key[0] = 1;
            key[h] = 0x1E; key[h + 2] = 1; key[h + 6] = 0x41; key[h + 8] = 0x01; key[h + 9] = 0x01;
            var k = Functions.ParseRawData(key);
            Assert.Equal(new object[] { 0, 1, 0x1E, 0x101, 0u, 0x41 }, k[2].ToArray());
            byte[] mouse = new byte[h + 24];
            mouse[h + 4] = 0x00; mouse[h + 5] = 0x04; mouse[h + 6] = 0x88; mouse[h + 7] = 0xFF;
            var m = Functions.ParseRawData(mouse);
            Assert.Equal(new[] { -120, 0x400 }, new[] { (int)m[1][0], (int)m[1][1] });
            byte[] hid = new byte[h + 12];
            hid[0] = 2; hid[h] = 4; hid[h + 8] = 0x03; hid[h + 9] = 0xA8; hid[h + 10] = 0x02;
            Assert.Equal("02A803", string.Format("{0:X6}", Functions.ParseRawData(hid)[3][0]));
        }
    }
}
