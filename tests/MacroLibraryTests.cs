using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Xunit;
using M = Macro.Macro;

namespace Tests
{
    // 010 Macro.Macro (layout tables, name/status/scan -> device code, recorder mouse path) and Macro.KeyTable.
    // GetKeyData(byte) and the recorder's key path call kernel32 and WinForms, so they can't run here.
    public class MacroLibraryTests
    {
        static string[][] Rows()
        {
            return typeof(M).GetFields(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string[])).Select(f => (string[])f.GetValue(null)).ToArray();
        }

        static string[] SharedCodes(string[][] rows)
        {
            return rows.Where(r => r.Length > 2).GroupBy(r => r[2]).Where(g => g.Count() > 1).Select(g => g.Key).OrderBy(k => k).ToArray();
        }

        [Theory]
        [InlineData(0x0407, "B1C", "Z")]
        [InlineData(0x0407, "B2D", "ß")]
        [InlineData(0x040C, "B04", "Q")]
        [InlineData(0x0809, "B31", "#")]
        [InlineData(0, "B31", "\\")]
        [InlineData(0x0816, "B30", "´")]
        public void LanguageSelectLoadsTheLayoutKeepingPositionsAndScanCodes(int hkl, string field, string label)
        {
            M.LanguageSelect(IntPtr.Zero);
            string[][] def = Rows();
            M.LanguageSelect((IntPtr)hkl);
            string[][] now = Rows();
            Assert.Equal(121, now.Length);
            // Only the rows that share a virtual-key code in the default layout may share one.
            Assert.Equal(SharedCodes(def), SharedCodes(now));
            Assert.Equal(label, ((string[])typeof(M).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))[0]);
            for (int i = 0; i < now.Length; i++)
            {
                Assert.Equal(def[i][1], now[i][1]);
                Assert.Equal(def[i].ElementAtOrDefault(3), now[i].ElementAtOrDefault(3));
            }
            M.LanguageSelect(IntPtr.Zero);
        }

        // Every key row's name and scan code give its position code on press and position + 0x80 on
        // release (KeyPad Enter shares scan code 1C with Enter).
        [Fact]
        public void GetKeyScanCodeGivesEachRowsPositionOnPressAndRelease()
        {
            M.LanguageSelect(IntPtr.Zero);
            foreach (string[] r in Rows().Where(r => r.Length == 4 && r[1] != "C6" && r[1] != "7E" && r[1] != "FE"))
            {
                int scan = Convert.ToInt32(r[3], 16), pos = Convert.ToInt32(r[1], 16);
                Assert.True(pos == M.GetKeyScanCode(r[0], M.S75, scan), r[0]);
                Assert.True(pos + 0x80 == M.GetKeyScanCode(r[0], M.S76, scan), r[0]);
            }
        }

        [Theory]
        [InlineData("Scroll Down", "Press", 0x132, 126)]
        [InlineData("Scroll Down", "Release", 0x132, 126)]
        [InlineData("Scroll Up", "Press", 0x133, 254)]
        [InlineData("A", "Down", 0x1E, 0)]
        [InlineData("A", "Press", 0x999, 0)]
        public void GetKeyScanCodeWheelRowsAndMisses(string key, string status, int scan, int expected)
        {
            Assert.Equal(expected, M.GetKeyScanCode(key, status, scan));
        }

        static ArrayList[] MouseFrame(int flags, int wheel)
        {
            return new[] { new ArrayList { 0, 0, 0 }, new ArrayList { wheel, flags, 0, 0, 0, 0, 0, 0 },
                new ArrayList { 0, 0, 0, 0, 0, 0 }, new ArrayList { 0 }, new ArrayList { 0 } };
        }

        [Fact]
        public void RecordMacroTurnsMouseFramesIntoNumberedSteps()
        {
            M.initKeyDatax();
            M.MacroCount = 1;
            M.Macrox a = M.RecordMacro(MouseFrame(1, 0));
            M.Macrox b = M.RecordMacro(MouseFrame(2, 0));
            M.Macrox c = M.RecordMacro(MouseFrame(0x400, -120));
            M.StopRecord();
            Assert.Equal(new[] { "1", "Left Click", "Press", null, "301", "12D" }, new[] { a.No, a.Button, a.Action, a.Delay, a.VisualKcode, a.Kcode });
            Assert.Equal(new[] { "2", "Left Click", "Release" }, new[] { b.No, b.Button, b.Action });
            Assert.NotNull(b.Delay);
            Assert.Equal(new[] { "3", "Scroll Down", "Release" }, new[] { c.No, c.Button, c.Action });
        }

        [Fact]
        public void RecordMacroDropsAFrameOfTwoMouseButtonsAtOnce()
        {
            M.initKeyDatax();
            M.MacroCount = 1;
            M.Macrox both = M.RecordMacro(MouseFrame(1 | 4, 0));
            M.StopRecord();
            Assert.Null(both.No);
            Assert.Equal(1, M.MacroCount);
        }

        [Fact]
        public void KeyTablesAreGridsWithANameExactlyWhereAKeyCodeIs()
        {
            var fields = typeof(Macro.KeyTable).GetFields(BindingFlags.Static | BindingFlags.NonPublic);
            Assert.Equal(18, fields.Length);
            foreach (var f in fields.Where(f => f.Name.StartsWith("KEY_NAME_")))
            {
                var names = (string[,])f.GetValue(null);
                var codes = (int[,])typeof(Macro.KeyTable).GetField("VIRTUAL_KEY_CODE_" + f.Name.Substring(9), BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                Assert.Equal(new[] { Macro.KeyTable.COL, Macro.KeyTable.ROW }, new[] { names.GetLength(0), names.GetLength(1) });
                Assert.Equal(new[] { Macro.KeyTable.COL, Macro.KeyTable.ROW }, new[] { codes.GetLength(0), codes.GetLength(1) });
                for (int c = 0; c < Macro.KeyTable.COL; c++)
                    for (int r = 0; r < Macro.KeyTable.ROW; r++)
                        Assert.True(names[c, r] == "Fn" || (names[c, r] == "") == (codes[c, r] == 0), f.Name + " " + c + "," + r);
            }
        }
    }
}
