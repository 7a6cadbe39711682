using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Claymore;
using StrixImpact;
using Xunit;

namespace Tests
{
    // 015 StrixImpact: Interface's device requests, run against the Protocol stand-in (a fresh
    // simulated mouse per test).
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
