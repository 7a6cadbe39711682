/*
 * Holds one instance's protocol settings as public fields, creating most nested setting objects
 * and a zeroed buffer when the object is constructed, with other fields assigned later.
 */
namespace Claymore
{
    public partial class ProtocolInfo
    {
        /// <summary>
        /// Both arrays start as null, unlike the object fields below, so check them before
        /// indexing.
        /// </summary>
        public Macro[] macro;
        public EffectModeData[] effectModeData;
        public bool bEnableLight_20P;
        /// <summary>
        /// From here on, each nested object is created together with its instance, so it is
        /// non-null unless reassigned.
        /// </summary>
        public FwInfo fwInfo = new FwInfo();
        public Target target = new Target();
        public ConstantValue constantValue = new ConstantValue();
        public Profile profile = new Profile();
        public FunctionSet functionSet = new FunctionSet();
        public MacroChoose macroChoose = new MacroChoose();
        public EffectChoose effectChoose = new EffectChoose();
        public FullColor fullColor = new FullColor();
        public SingleColor singleColor = new SingleColor();
        public Flush flush = new Flush();
        public ColorRange colorRange = new ColorRange();
        public MacroFlash macroFlash = new MacroFlash();
        public UpgradeInfo upgradeInfo = new UpgradeInfo();
        public AddressCmd addressCmd = new AddressCmd();
        public FlashWritePoint flashWritePoint = new FlashWritePoint();
        public GroupMap groupMap = new GroupMap();
        public KeyChange keyChange = new KeyChange();
        public MenuOrder menuOrder = new MenuOrder();
        public MultiStatic multiColor = new MultiStatic();
        public Frame frame = new Frame();
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string strLayout = string.Empty;
        /// <summary>
        /// 0x40 is 64 bytes, all zero until written.
        /// </summary>
        public byte[] byteBuff = new byte[0x40];
    }
}
