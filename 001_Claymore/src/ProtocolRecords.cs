// The records ProtocolInfo carries. Fields are those the StrixImpact pages read and write
// (015 Interface, Lighting, Performance); records nothing reads are empty.
namespace Claymore
{
    public partial class ProtocolInfo
    {
        public PerformanceModeData performanceModeData = new PerformanceModeData();
    }

    public class EffectModeData
    {
        public byte byteSelectedEffect;
        public byte byteBrightness;
        public byte byteColorR;
        public byte byteColorG;
        public byte byteColorB;
    }

    public class PerformanceModeData
    {
        public byte byteDpi1;
        public byte byteDpi2;
        public byte byteAcceleration;
        public byte byteDeceleration;
        public byte bytePollingRate;
        public byte byteButtonResponse;
    }

    public class MacroSettings
    {
        public byte strKeyEvent;
        public byte strKeyPage;
        public byte byteKeyByte;
        public byte[] byteTimer = new byte[4];
    }

    public class MacroFlash
    {
        public int nLength;
        public MacroSettings[] macroSettings;
    }

    public class MacroChoose
    {
        public int iMacroIndex;
        public byte byteMacroKeyByte;
        public byte strMacroType;
    }

    public class EffectChoose
    {
        public byte byteSelectedEffect;
    }

    public class Profile
    {
        public int iProfileIndex;
    }

    public class KeyChange
    {
        public byte[] byteSourceKey = new byte[4];
        public byte[] byteTargetKey = new byte[4];
    }

    public class AddressCmd
    {
        public byte[] byteAddressStart = new byte[4];
        public byte[] byteLength = new byte[4];
    }

    public class FwInfo
    {
        public byte[] byteVerDataSize = new byte[4];
    }

    public class UpgradeInfo
    {
        public string strName;
        public int iRelease;
        public int iDef;
        public int iVersion;
        public string strExePath;
        public byte[] byteBin = new byte[0];
    }

    public class Macro { }
    public class Target { }
    public class ConstantValue { }
    public class FunctionSet { }
    public class FullColor { }
    public class SingleColor { }
    public class Flush { }
    public class ColorRange { }
    public class FlashWritePoint { }
    public class GroupMap { }
    public class MenuOrder { }
    public class MultiStatic { }
    public class Frame { }
}
