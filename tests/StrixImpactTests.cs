using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Claymore;
using StrixImpact;
using Xunit;

namespace Tests
{
    // 015 StrixImpact: Interface's device requests, run against the Protocol stand-in (a fresh
    // simulated mouse per test), the key names ParserKey matches, and the pages' XAML read as text.
    public class StrixImpactTests
    {
        static Protocol Mouse()
        {
            Protocol p = new Protocol();
            typeof(Protocol).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, p);
            return p;
        }

        [Fact]
        public void SetMacroFlashesEventsWithTheirDelays()
        {
            Protocol p = Mouse();
            string[] macro = { "Press,A", "Delay,50", "Release,A", "Delay,300", "Press,Left Click", "Release,KeyPad-", "0" };
            Assert.True(Interface.getInstance().setMacro(3, 2, 6, macro));
            Assert.Equal(Define.MACRO_TYPE_STOP_MACRO_WHEN_KEY_IS_RELEASED, p.m_macroChoose.strMacroType);
            Assert.Equal(3, p.m_macroChoose.iMacroIndex);
            Assert.Equal(0x04, p.m_macroChoose.byteMacroKeyByte);
            Assert.Equal(4, p.m_macro.Count);
            Assert.Equal(new byte[] { 0x04, 0x04, 0xF0, 0x56 }, p.m_macro.Select(m => m.byteKeyByte));
            Assert.Equal(new byte[] { 1, 0, 1, 0 }, p.m_macro.Select(m => m.strKeyEvent));
            Assert.Equal(Define.PAGE_11, p.m_macro[2].strKeyPage);
            Assert.Equal(new byte[] { 50, 0 }, p.m_macro[0].byteTimer.Take(2));
            Assert.Equal(new byte[] { 0x2C, 0x01 }, p.m_macro[1].byteTimer.Take(2));
        }

        [Fact]
        public void SetMacroFlashesLongMacrosInChunks()
        {
            Protocol p = Mouse();
            string[] macro = Enumerable.Range(0, 25).Select(i => i % 2 == 0 ? "Press,B" : "Release,B").Append("1").ToArray();
            Assert.True(Interface.getInstance().setMacro(0, 2, 6, macro));
            Assert.Equal(Define.MACRO_TYPE_CONTINUOUS_MACRO_UNTIL_NEXT_PRESSED, p.m_macroChoose.strMacroType);
            Assert.Equal(3, p.m_iMacroFlashes);
            Assert.Equal(25, p.m_macro.Count);
            Assert.All(p.m_macro, m => Assert.Equal(0x05, m.byteKeyByte));
        }

        [Fact]
        public void KeyStatsComeBackAsSixteenColumnsOfEight()
        {
            Protocol p = Mouse();
            for (int i = 0; i < 128; i++) p.m_iKeyCount[i] = i + 1;
            int[,] counts;
            Assert.True(Interface.getInstance().getKeyStats(out counts));
            for (int col = 0; col < 16; col++)
                for (int row = 0; row < 8; row++)
                    Assert.Equal(col * 8 + row + 1, counts[col, row]);
        }

        [Fact]
        public void TheFirmwareVersionIsEmptyWithNoMouse()
        {
            Mouse();
            Assert.Equal(string.Empty, Interface.getInstance().getFwVersion());
        }

        [Fact]
        public void ChangeKeyRemapsTheButton()
        {
            Protocol p = Mouse();
            Assert.True(Interface.getInstance().changeKey(496, 0x1E));
            Assert.Equal(0x1E, p.GetKeyInfo().iLeftButton);
            Assert.Equal(497, p.GetKeyInfo().iRightButton);
        }

        [Fact]
        public void LightingRequestsReachTheMouse()
        {
            Protocol p = Mouse();
            ProtocolInfo info = new ProtocolInfo();
            info.effectChoose.byteSelectedEffect = 2;
            Assert.True(Interface.getInstance().setMultiStatic(info));
            Assert.Equal(new[] { (int)CommandDef.W_RAM, (int)CommandDef.W_ROGMODE_SETTING, (int)CommandDef.W_WIN7_LIGHTING_EFFECT }, p.m_commands);
            Assert.Equal(0, p.m_byteSelectedEffect);

            EffectModeData effect = new EffectModeData { byteSelectedEffect = 1, byteColorG = 200 };
            Assert.True(Interface.getInstance().setEffect(1, effect));
            Assert.Equal(1, p.m_byteSelectedEffect);
            Assert.Equal(200, p.m_effect.byteColorG);
        }

        [Theory]
        [InlineData("KeyPad5", "Num 5")]
        [InlineData("NumLock", "Num Lock")]
        [InlineData("A", "A")]
        public void MacroKeyNamesMapToKeyTableNames(string macroName, string tableName)
        {
            Assert.Equal(tableName, Interface.getInstance().ConvertMacroKeyNameToKeyTableName(macroName));
        }

        // ParserKey matches Key.ToString() (or SystemKey's) against the first 25 system keys, then
        // the first 79 normal keys. Of a key WPF gives two names, ToString returns one (by the Key
        // enum's order in WindowsBase): an entry under the other, or a second entry of a name,
        // never matches.
        [Fact]
        public void EveryNormalKeyParserKeyReadsCanMatchAKeyPress()
        {
            string[] neverGiven = { "Return", "CapsLock", "Oem4", "OemCloseBrackets", "OemPipe", "OemSemicolon",
                "Oem7", "OemTilde", "Oem2", "PageUp", "PageDown", "Snapshot" };
            string[] system = Define.KeyTable.KEY_NAME_SYSTEM_KEY_S.Take(25).ToArray();
            string[] normal = Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL_S.Take(79).ToArray();
            Assert.Equal(79, normal.Length);
            Assert.Equal(25 + 79, system.Concat(normal).Distinct().Count());
            Assert.Empty(system.Concat(normal).Intersect(neverGiven));
            Assert.True(Define.KeyTable.KEY_NAME_COMBINE_KEY_NORMAL.Length >= 79);
            foreach (string key in new[] { "NumPad6", "NumPad9", "Multiply", "Add", "Subtract", "Decimal", "Divide" })
                Assert.Contains(key, normal);
        }

        internal static XDocument Xaml(string path)
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "GamingGear.sln")))
                dir = Path.GetDirectoryName(dir);
            Assert.NotNull(dir);
            return XDocument.Load(Path.Combine(dir, path));
        }

        internal static string Name(XElement e)
        {
            return (string)e.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml"));
        }

        internal static string VisibilityOf(XDocument page, string name)
        {
            return (string)page.Descendants().Single(e => Name(e) == name).Attribute("Visibility");
        }

        // The pages' Canvases place their children by Canvas.Left/Top (0 when unset). No two may
        // share a spot, but for the panels the code shows one at a time in CvStatic's and CvLogo's
        // place, and overlays that start hidden.
        [Theory]
        [InlineData("MainPage.xaml")]
        [InlineData("Lighting.xaml")]
        public void NoTwoChildrenOfAPageCanvasShareASpot(string file)
        {
            string[] inPlaceOfAnother = { "CvBreathing", "CvColorCycle", "CvReactive", "CvDpi" };
            XDocument page = Xaml(Path.Combine("015_StrixImpact", "src", file));
            foreach (XElement canvas in page.Descendants().Where(e => e.Name.LocalName == "Canvas"))
            {
                var spots = canvas.Elements()
                    .Where(e => e.Attribute("Visibility") == null && !inPlaceOfAnother.Contains(Name(e)))
                    .Select(e => ((string)e.Attribute("Canvas.Left") ?? "0") + "," + ((string)e.Attribute("Canvas.Top") ?? "0"))
                    .ToList();
                Assert.Equal(spots.Count, spots.Distinct().Count());
            }
        }

        // The sync overlay covers the pages; only setSyncMask(true) shows it.
        [Fact]
        public void TheSyncOverlayStartsHidden()
        {
            Assert.Equal("Hidden", VisibilityOf(Xaml(Path.Combine("015_StrixImpact", "src", "MainPage.xaml")), "CvSyncmask"));
        }
    }

    // 004 ClaymoreAgent.KeyTable, which the StrixImpact key tables reuse.
    public class ClaymoreAgentTests
    {
        [Fact]
        public void KeyTablesAreInStep()
        {
            string[,] names = ClaymoreAgent.KeyTable.KEY_NAME;
            Assert.Equal(0x04, ClaymoreAgent.KeyTable.KEY_CODE[2, 6]);
            Assert.Equal(0x41, ClaymoreAgent.KeyTable.VIRTUAL_KEY_CODE[2, 6]);
            for (int col = 0; col < 16; col++)
                for (int row = 0; row < 8; row++)
                    Assert.Equal(ClaymoreAgent.KeyTable.KEY_CODE[col, row] == 0, ClaymoreAgent.KeyTable.VIRTUAL_KEY_CODE[col, row] == 0);
            string[] named = names.Cast<string>().Where(n => n != "").ToArray();
            Assert.Equal(named.Length, named.Distinct().Count());
            Assert.Equal(ClaymoreAgent.KeyTable.MULTIMEDIA.Length, ClaymoreAgent.KeyTable.MULTIMEDIA_KEY_CODE.Length);
            Assert.Equal(ClaymoreAgent.KeyTable.MOUSE_NAME.Length, ClaymoreAgent.KeyTable.MOUSE_KEY_CODE.Length);
            Assert.Equal(25, Define.KeyTable.KEY_CODE_SYSTEM_KEY.Count(c => c != 0));
            Assert.Equal(79, Define.KeyTable.KEY_CODE_COMBINE_KEY_NORMAL.Count(c => c != 0));
        }
    }
}
