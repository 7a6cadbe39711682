// Stand-in for the Strix Impact device layer (Protocol: the mouse's HID protocol through a vendor
// DLL that is not in the repo). It keeps one simulated mouse in memory: button map, effect,
// performance, DPI LED, profile, key statistics, the flashed macro and the firmware version, so
// what is written is what is read back. Only the members the StrixImpact pages call.
using System;
using System.Collections.Generic;
using Claymore;

namespace StrixImpact
{
    public class Protocol
    {
        public static class Setstat_flag
        {
            // bSetstat: the key log is set; bSetstat_1: settings were pushed again, set it once more.
            public static bool bSetstat;
            public static bool bSetstat_1;
        }

        private static Protocol m_instance;

        public static Protocol getInstance()
        {
            if (m_instance == null)
                m_instance = new Protocol();
            return m_instance;
        }

        internal bool m_bLibraryLoaded;
        internal bool m_bOpen;
        internal bool m_bLoader;                       // after RESET_CHIP, until the main flash is written
        internal byte[] m_byteVersion = { 0x00, 0x00, 0x01, 0x00 };
        internal Dictionary<int, int> m_keyMap = new Dictionary<int, int>();
        internal List<int> m_commands = new List<int>();   // setWritableData commands, in order
        internal EffectModeData m_effect = new EffectModeData();
        internal byte m_byteSelectedEffect;
        internal PerformanceModeData m_performance = new PerformanceModeData();
        internal int m_iDpiColourQuantity;
        internal int m_iProfileIndex;
        internal MacroChoose m_macroChoose = new MacroChoose();
        internal List<MacroSettings> m_macro = new List<MacroSettings>();
        internal int m_iMacroFlashes;
        internal bool m_bKeyLog;
        internal int[] m_iKeyCount = new int[Define.KEYTABLE_COL_NUM * Define.KEYTABLE_ROW_NUM];

        public bool LoadStrixImpactLibraryAP()
        {
            m_bLibraryLoaded = true;
            return true;
        }

        public bool getHidHandle()
        {
            return getHidHandle(PidVid.VID, PidVid.PID, PidVid.USAGE_PAGE_EXTENION, PidVid.USAGE_EXTENION);
        }

        // The mouse answers under its normal ids, or under the loader's product id (0x7900) after a reset.
        public bool getHidHandle(int iVid, int iPid, int iUsagePage, int iUsage)
        {
            m_bOpen = iVid == PidVid.VID && iPid == (m_bLoader ? 0x7900 : PidVid.PID)
                && iUsagePage == PidVid.USAGE_PAGE_EXTENION && iUsage == PidVid.USAGE_EXTENION;
            return m_bOpen;
        }

        public bool getHidHandle_IAP()
        {
            m_bOpen = m_bLoader;
            return m_bOpen;
        }

        public DeviceState GetDeviceInfo()
        {
            if (!m_bOpen)
                return null;
            DeviceState ds = new DeviceState();
            ds.byteVersion = (byte[])m_byteVersion.Clone();
            ds.strVersion = Tools.getInstance().BytesToString(m_byteVersion);
            ds.iCurrentProfileIndex = m_iProfileIndex;
            return ds;
        }

        public bool ChangeKey(int iSourceKey, int iTargetKey)
        {
            m_keyMap[iSourceKey] = iTargetKey;
            return true;
        }

        private int Target(int iKey)
        {
            int iTarget;
            return m_keyMap.TryGetValue(iKey, out iTarget) ? iTarget : iKey;
        }

        public KeyCode GetKeyInfo()
        {
            KeyCode keyCode = new KeyCode();
            keyCode.iLeftButton = Target(496);
            keyCode.iRightButton = Target(497);
            keyCode.iMiddleButton = Target(498);
            keyCode.iScrollUp = Target(488);
            keyCode.iScrollDown = Target(489);
            keyCode.iDPI1 = Target(486);
            return keyCode;
        }

        public bool SetKeyLog(int iCount, bool bEnable)
        {
            m_bKeyLog = bEnable;
            for (int i = 0; i < m_iKeyCount.Length; i++)
                m_iKeyCount[i] = iCount;
            Setstat_flag.bSetstat = true;
            return true;
        }

        public bool WriteKeyLog2Device(bool bEnable, bool bClear)
        {
            m_bKeyLog = bEnable;
            if (bClear)
                Array.Clear(m_iKeyCount, 0, m_iKeyCount.Length);
            Setstat_flag.bSetstat_1 = true;
            return true;
        }

        // One key-statistics read: command R_KEY_TABLE + 3n returns keys 24n .. 24n + 23.
        public bool getKeyLog(int iCommand, out int[] iLog)
        {
            iLog = new int[Define.KEYTABLE_TIMES_EACH_COMMAND * Define.KEYTABLE_ROW_NUM];
            int iStart = (iCommand - (int)CommandDef.R_KEY_TABLE) / Define.KEYTABLE_TIMES_EACH_COMMAND * iLog.Length;
            if (iStart < 0 || iStart >= m_iKeyCount.Length)
                return false;
            Array.Copy(m_iKeyCount, iStart, iLog, 0, Math.Min(iLog.Length, m_iKeyCount.Length - iStart));
            return true;
        }

        public bool setWritableData(byte byteCommand, ProtocolInfo protocolInfo)
        {
            m_commands.Add(byteCommand);
            switch ((CommandDef)byteCommand)
            {
                case CommandDef.W_PROFILE:
                    m_iProfileIndex = protocolInfo.profile.iProfileIndex;
                    return true;
                case CommandDef.W_MACRO:
                    m_macroChoose = protocolInfo.macroChoose;
                    m_macro.Clear();
                    m_iMacroFlashes = 0;
                    return true;
                case CommandDef.CANCEL_MACRO:
                    if (m_macroChoose.iMacroIndex == protocolInfo.macroChoose.iMacroIndex)
                        m_macro.Clear();
                    return true;
                case CommandDef.W_CHANGE_KEY:
                    return ChangeKey(BitConverter.ToUInt16(protocolInfo.keyChange.byteSourceKey, 0), BitConverter.ToUInt16(protocolInfo.keyChange.byteTargetKey, 0));
                case CommandDef.W_RAM:
                case CommandDef.W_ROGMODE_SETTING:
                case CommandDef.W_WIN7_LIGHTING_EFFECT:
                    m_byteSelectedEffect = protocolInfo.effectChoose.byteSelectedEffect;
                    if (protocolInfo.effectModeData != null && protocolInfo.effectModeData.Length > 0)
                        m_effect = protocolInfo.effectModeData[0];
                    return true;
                default:
                    return false;
            }
        }

        public bool getWritableData(byte byteCommand, out ProtocolInfo protocolInfo)
        {
            protocolInfo = new ProtocolInfo();
            protocolInfo.profile.iProfileIndex = m_iProfileIndex;
            return byteCommand == (byte)CommandDef.R_PROFILE || byteCommand == (byte)CommandDef.R_LOCK_STATUS;
        }

        public bool WriteDpiData2Device(int iColourQuantity)
        {
            m_iDpiColourQuantity = iColourQuantity;
            return true;
        }

        public bool WritePerformanceData2Device(ProtocolInfo protocolInfo)
        {
            m_performance = protocolInfo.performanceModeData;
            return true;
        }

        // KEY_NORMAL starts the macro's event list, KEY_LAST adds to it.
        public bool executeMacroFlash(int iCommand, ProtocolInfo protocolInfo)
        {
            if (iCommand == (int)CommandDef.KEY_NORMAL)
                m_macro.Clear();
            else if (iCommand != (int)CommandDef.KEY_LAST)
                return false;
            for (int i = 0; i < protocolInfo.macroFlash.nLength; i++)
                m_macro.Add(protocolInfo.macroFlash.macroSettings[i]);
            m_iMacroFlashes++;
            return true;
        }

        // Firmware steps of Interface.onlyUpgrade: the chip restarts in its loader.
        public bool reset(byte byteCommand)
        {
            m_bLoader = byteCommand == (byte)CommandDef.RESET_CHIP;
            return m_bLoader;
        }

        public bool addressCommand(byte byteCommand, ProtocolInfo protocolInfoReq, out ProtocolInfo protocolInfoRes)
        {
            protocolInfoRes = new ProtocolInfo();
            Array.Copy(protocolInfoReq.addressCmd.byteAddressStart, protocolInfoRes.addressCmd.byteAddressStart, 4);
            Array.Copy(protocolInfoReq.addressCmd.byteLength, protocolInfoRes.addressCmd.byteLength, 4);
            return m_bLoader;
        }

        public bool setFlashWritePoint(byte byteCommand, ProtocolInfo protocolInfo)
        {
            if (!m_bLoader)
                return false;
            if (byteCommand == (byte)CommandDef.ADDRESS_MAIN_FLASH)
                m_bLoader = false;
            return true;
        }
    }
}
