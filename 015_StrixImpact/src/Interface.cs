/*
 * Acts as the single entry point through which the UI drives the device, turning each request into
 * Protocol calls and returning their success flags. Firmware work runs in a fixed order: first set
 * upgradeCallback, then call CheckLocalUpdate or ExecuteFwUpdate, then call upgrade. The check
 * methods compare a version read from LocalVersion.ini with the version the device reports, and
 * they store their decision in m_bCheckUpdate and the package details in m_upgradeInfo.
 * upgrade_thread then runs ISP.exe silently, while a 100 ms timer feeds progress to
 * upgradeCallback until the process exit code arrives. Lighting, DPI, performance, profile, macro,
 * key-remap and key-statistics methods each fill a fresh ProtocolInfo request and hand it to
 * Protocol.
 */
namespace StrixImpact
{
    using System.Diagnostics;
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Reflection;
    using System.Linq;
    using System.IO;
    using System.Timers;
    using Claymore;


    /**
     * Singelton class
     */
    public class Interface
    {
        private const uint WM_CLOSE = 0x0010;
        /// <summary>
        /// Key tables are scanned as 16 columns by 8 rows, 128 cells, in setMacro and getKeyStats.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;

        /// <summary>
        /// Rebuilt by CheckLocalUpdate and ExecuteFwUpdate. upgrade_thread reads strExePath from it
        /// whenever m_bCheckUpdate is true, so one of those two methods must have run before
        /// upgrade.
        /// </summary>
        private UpgradeInfo m_upgradeInfo;
        /// <summary>
        /// Gate for upgrade_thread: ISP.exe runs only when this is true. Every check method first
        /// sets it to false and then stores its own outcome, and setUpdateFlag can override it.
        /// </summary>
        private bool m_bCheckUpdate;
        public bool bLocalUpgrade = false;
        /// <summary>
        /// Called without a null check from the upgrade worker thread and from timer threads, never
        /// from the UI thread. It must be assigned before upgrade, and WPF handlers must marshal
        /// any UI updates they make.
        /// </summary>
        public UpgradeCallback upgradeCallback;
        static Interface m_instance;
        /// <summary>
        /// Set to true just before ISP.exe starts. The progress timer clears it once an exit code
        /// arrives.
        /// </summary>
        public bool bUpdating = false;
        /// <summary>
        /// Created on the first upgrade and reused for later ones. It fires every 100 ms while
        /// ISP.exe runs.
        /// </summary>
        private System.Timers.Timer m_tFwUpdateProgress;
        /// <summary>
        /// Fake progress value that the timer raises by one per tick while no exit code is known.
        /// </summary>
        private int m_nCountFwUpdateProgress;
        /// <summary>
        /// The timer treats -1 as meaning ISP.exe is still running. upgrade_thread sets this to
        /// Define.RETURN_CODE_DEFAULT before the launch and to the process exit code afterwards.
        /// </summary>
        private int m_iReturnCode = Define.RETURN_CODE_DEFAULT;

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section,
                                                            string key, string val, string filePath);

        /// <summary>
        /// If the key or the file is missing, Win32 copies the given default into retVal, so every
        /// caller below gets "0" in that case.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section,
                                                          string key, string def, StringBuilder retVal,
                                                          int size, string filePath);
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Progress value and status code for one upgrade step. The status is either a StatusDef
        /// constant or a literal number passed by onlyUpgrade.
        /// </summary>
        public delegate void UpgradeCallback(int iPercentage, int iUpgradeStatus);

        /// <summary>
        /// Creates the shared instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static Interface getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Interface();
            }

            return m_instance;
        }

        /// <summary>
        /// Because the constructor is public, new Interface() produces a separate object with its
        /// own upgrade state, not the one that getInstance returns.
        /// </summary>
        public Interface()
        {
            
        }

        //!--------------------------------------------------------------------
        public string getFwVersion()
        {
     
            // Returns the device's version string as it is. The update checks instead parse
            // ds.byteVersion as hex.
            DeviceState ds = Protocol.getInstance().GetDeviceInfo();
            if (null == ds)
            {
                return String.Empty;
            }
            return ds.strVersion;
        }
        //!--------------------------------------------------------------------

        //!--------------------------------------------------------------------
        /// <returns>true/false</returns>
        public bool getLayout()
        {
            /////////////////////////////////////////////////////////////////////
            bool bResult = false;

            // Returns whatever DeviceInfo.Query reports for these two fixed arguments.
            bResult = DeviceInfo.getInstance().Query(2821, 6215);

            return bResult;
        }
        //!--------------------------------------------------------------------
     
        public bool CheckLiveUpdate(string sVersion)
        {
            // Clears the shared gate up front, so a stale true from an earlier check never
            // survives this call.
            m_bCheckUpdate = false;

            String path = String.Empty;
            StringBuilder strVersion = new StringBuilder();

            // The package folder Upgrade_StrixImpact sits beside the running assembly, with
            // LocalVersion.ini inside it.
            path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Upgrade_StrixImpact";
            //!--------------------------------------------------------------------
            path += "\\LocalVersion.ini";

            // 1. Query FW update ini
            GetPrivateProfileString("VER", "Version", "0", strVersion, 512, path);

            // A missing ini gives the string "0" here, which is parsed the same way as the other
            // version strings.
            int localVersion = Tools.getInstance().HexStringToInt(strVersion.ToString());


            // 2. Query FW Version
            int liveVersion = 0;                                // up data to the sever version.
            int deviceVersion = 0;                              // version now in device.

            DeviceState ds = Protocol.getInstance().GetDeviceInfo();
            if (null == ds)
            {
                // With no device state, the local package version stands in for the device
                // version, so an update is reported only when the online version is newer than the
                // local package.
                deviceVersion = localVersion;
            }

            // The online version is passed without a prefix, so "0x00" is added before parsing.
            // For example, "0105" becomes "0x000105".
            liveVersion = Tools.getInstance().HexStringToInt("0x00" + sVersion);

            if (null != ds)
            {
                // The version bytes reported by the device are turned into text and prefixed with
                // "0x", then parsed with the same helper, so both sides are compared as numbers.
                string strFwVersion = Tools.getInstance().BytesToString(ds.byteVersion);
                deviceVersion = Tools.getInstance().HexStringToInt("0x" + strFwVersion);
            }

            // Equal versions count as up to date. Only a strictly newer online version sets true;
            // for example, online 0x0105 against device 0x0104 gives true.
            if (liveVersion <= deviceVersion)
            {
                m_bCheckUpdate = false;
            }
            else
            {
                m_bCheckUpdate = true;
            }


            return m_bCheckUpdate;
        }

        /// <summary>
        /// Passing true skips the device entirely and forces an update. Passing false compares the
        /// device firmware with LocalVersion.ini. In both cases m_upgradeInfo is rebuilt so that
        /// upgrade_thread can find ISP.exe.
        /// </summary>
        public bool CheckLocalUpdate(bool bDontCheckVersion)
        {
            m_bCheckUpdate = false;

            String path = String.Empty;
            String strPath = String.Empty;
            StringBuilder strFilePathName = new StringBuilder();
            StringBuilder strId = new StringBuilder();
            StringBuilder strName = new StringBuilder();
            StringBuilder strVersion = new StringBuilder();
            StringBuilder strDeviceInfo = new StringBuilder();

            path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Upgrade_StrixImpact";

            //!--------------------------------------------------------------------
            path += "\\LocalVersion.ini";
            //!--------------------------------------------------------------------
            // 2. Query FW update ini
            GetPrivateProfileString("VER", "Version", "0", strVersion, 512, path);
          
            // This version is stored in m_upgradeInfo and is also the value the device version is
            // compared against below.
            int localVersion = Tools.getInstance().HexStringToInt(strVersion.ToString());

            m_upgradeInfo = new UpgradeInfo();

            // strName was never filled, so the name stored here is always empty.
            m_upgradeInfo.strName = strName.ToString();
            m_upgradeInfo.iRelease = 0;
            m_upgradeInfo.iDef = 0;
            m_upgradeInfo.iVersion = localVersion;
            // ISP.exe is expected in the same Upgrade_StrixImpact folder as the ini file.
            m_upgradeInfo.strExePath = Path.GetDirectoryName(path) + "\\ISP.exe";

            if (false == bDontCheckVersion)
            {
                // 1. Query FW Version
                int fwVersion = 0;
                
                // The device is queried only on this branch, so forcing the update never talks to
                // the device.
                DeviceState ds1 = Protocol.getInstance().GetDeviceInfo();
                if (null != ds1)
                {
                    int ivVer1 = 0, ivVer2 = 0;
                    int.TryParse(strVersion.ToString(), out ivVer1);
                    int.TryParse(ds1.strVersion, out ivVer2);

                    string strFwVersion = Tools.getInstance().BytesToString(ds1.byteVersion);
                    fwVersion = Tools.getInstance().HexStringToInt("0x" + strFwVersion);

                    // A device version of zero is treated as needing no update. For example, local
                    // 0x0105 with device 0x0104 gives true, while device 0 gives false.
                    if ((fwVersion >= localVersion) || (fwVersion == 0))
                    {
                        m_bCheckUpdate = false;
                    }
                    else
                    {
                        m_bCheckUpdate = true;
                    }
                }
                else
                {
                    // When no device state can be read, an update is assumed to be needed.
                    m_bCheckUpdate = true;
                }
            }
            else
            {
                // This branch is taken only when bDontCheckVersion is true, so the gate always
                // ends up true here.
                m_bCheckUpdate = bDontCheckVersion;
            }

            return m_bCheckUpdate;
        }

        /// <summary>
        /// FwFilePath is a folder that must hold both LocalVersion.ini and ISP.exe. No device
        /// comparison is made, so the method always arms the upgrade and returns true.
        /// </summary>
        public bool ExecuteFwUpdate(string FwFilePath)
        {

            m_bCheckUpdate = false;

            String path;
            StringBuilder strFilePathName = new StringBuilder();
            StringBuilder strId = new StringBuilder();
            StringBuilder strName = new StringBuilder();
            StringBuilder strVersion = new StringBuilder();

            path = String.Empty;
            // Unlike the other checks, the folder comes from the caller rather than from the
            // assembly location.
            path = FwFilePath;
            


            //!--------------------------------------------------------------------
            path += "\\LocalVersion.ini";
            //!--------------------------------------------------------------------
            // 2. Query FW update ini
            GetPrivateProfileString("VER", "Version", "0", strVersion, 512, path);

            int localVersion = Tools.getInstance().HexStringToInt(strVersion.ToString());

            m_upgradeInfo = new UpgradeInfo();

            m_upgradeInfo.strName = strName.ToString();
            m_upgradeInfo.iRelease = 0;
            m_upgradeInfo.iDef = 0;
            m_upgradeInfo.iVersion = localVersion;
            // upgrade_thread launches whatever ISP.exe sits in the caller's folder.
            m_upgradeInfo.strExePath = FwFilePath + "\\ISP.exe";

            

           
            // Arms upgrade_thread unconditionally.
            m_bCheckUpdate =  true;
            return m_bCheckUpdate;
        }

        /// <summary>
        /// Returns at once; results arrive only through upgradeCallback. The new thread is a
        /// foreground thread by default, so the process stays alive until ISP.exe exits and cleanup
        /// finishes.
        /// </summary>
        public void upgrade()
        {
            // Start a thread to upgrade
            Thread thread = new Thread(new ParameterizedThreadStart(upgrade_thread));
            thread.Start();
        }

        /// <summary>
        /// Flashes in-process through Protocol, step by step. It resets the chip, waits for the
        /// device to reappear under another product id, clears the boot flash length, writes boot
        /// flash, and sends the main-flash start address and length. It then writes main flash and
        /// waits for the normal product id to return. Every failure reports a status and returns,
        /// and failures after the boot-flash clear send CLEAR_F68 again first.
        /// </summary>
        private void onlyUpgrade(object obj)
        {
            bool bResult = false;
            DeviceState ds = null;
            ProtocolInfo protocolInfo = new ProtocolInfo();

            // 1s. reset chip
            upgradeCallback(1, StatusDef.UPGRADE_RESET_CHIP);

            // Every later step depends on the chip leaving normal mode, so the method stops here
            // if the reset fails.
            bResult = Protocol.getInstance().reset((byte)CommandDef.RESET_CHIP);
            if (false == bResult)
            {
               upgradeCallback(Define.PROGRESS_GENARAL, StatusDef.UPGRADE_RESET_CHIP_FAILED);
               return;
            }

            upgradeCallback(Define.PROGRESS_AFTER_RESET, StatusDef.UPGRADE_RESET_CHIP);

            // 2s. Re-enumerate by PID for manual firmware download mode
            int i = 0;
            // Polls up to 200 times, 100 ms apart (about 20 seconds), for the device to enumerate
            // under the literal product id. The loop exits early as soon as a handle opens.
            for (i = 0; i < 200; i++)
            {
                if (Protocol.getInstance().getHidHandle(PidVid.VID, 30976, PidVid.USAGE_PAGE_EXTENION, PidVid.USAGE_EXTENION))
                {
                    break;
                }

                Thread.Sleep(100);
            }

            // search for aura hid device.
            if (i >= 200)
            {
                // i reaches 200 only when every poll failed.
                upgradeCallback(5, StatusDef.UPGRADE_SEARCH_EXTENION_DEVICE_FAILED);
                return;
            }

            upgradeCallback(Define.PROGRESS_SEARCH_EXTENION, StatusDef.UPGRADE_RESET_CHIP);

            // FW update must perform FW scercurity check first.
            byte[] byteLength = new byte[4];
            
            // 4. Fliter DeviceInfoTable Hardware ID !
            ds = Protocol.getInstance().GetDeviceInfo();
            // Devices that report "0.00.00" are exempt from this branch.
            if (null != ds && "0.00.00" != ds.strVersion)
            {
                if (false == bResult)
                {
                    upgradeCallback(20, StatusDef.UPGRADE_FW_SECURITY_FAILED);
                    return;
                }
            }

            // 3. Only upgrade primary firmware, so ignore the security code of slave FW.
            Array.Copy(protocolInfo.fwInfo.byteVerDataSize, 0, byteLength, 0, Define.FW_LENGTH_SIZE); 

            //!--------------------------------------------------------------------

            upgradeCallback(25, 1057);

            // 3. clear the length from boot flash (F68)
            ProtocolInfo req = new ProtocolInfo();
            ProtocolInfo res = new ProtocolInfo();
            
            // The second byte of the length field carries the clear command, which empties the
            // stored boot flash length.
            req.addressCmd.byteLength[1] = (byte)CommandDef.CLEAR_F68;

           
            // res receives the device reply but is not inspected. Only the boolean result decides
            // whether to go on.
            bResult = Protocol.getInstance().addressCommand((byte)CommandDef.ADDRESS_CHIP, req, out res);
            if (false == bResult)
            {
                upgradeCallback(25, StatusDef.UPGRADE_BOOT_FLASH_FAILED);
                return;
            }

            upgradeCallback(30, 1057);

            // 4. boot flash(F68)
            bResult = Protocol.getInstance().setFlashWritePoint((byte)CommandDef.ADDRESS_CHIP, protocolInfo);
            if (false == bResult)
            {
                upgradeCallback(30, StatusDef.UPGRADE_W_CRC_BOOT_FAILED);
                // Sends the clear command again before returning, as the later failure branches
                // also do.
                req.addressCmd.byteLength[1] = (byte)CommandDef.CLEAR_F68;
                bResult = Protocol.getInstance().addressCommand((byte)CommandDef.ADDRESS_CHIP, req, out res);
                return;
            }

            upgradeCallback(35, 1057);

            //!--------------------------------------------------------------------
            // 6. firmware(F69) issue a reset next II in boot program and F69 will enumerate

            Array.Copy(byteLength, 0, req.addressCmd.byteAddressStart, 0, Define.FW_LENGTH_SIZE);

            // The firmware image size goes into the length field as four bytes in the machine's
            // byte order, little-endian on Windows. For example, 65536 bytes becomes 00 00 01 00.
            byte[] byteFlashLength = BitConverter.GetBytes(m_upgradeInfo.byteBin.Length);
            Array.Copy(byteFlashLength, 0, req.addressCmd.byteLength, 0, 4);

            // The same req object is reused, so it now carries the start address copied from
            // byteLength together with the image length set above.
            bResult = Protocol.getInstance().addressCommand((byte)CommandDef.ADDRESS_MAIN_FLASH, req, out res);

            if (false == bResult)
            {
                upgradeCallback(45, 1047);
                req.addressCmd.byteLength[1] = (byte)CommandDef.CLEAR_F68;
                bResult = Protocol.getInstance().addressCommand((byte)CommandDef.ADDRESS_CHIP, req, out res);
                return;
            }

            upgradeCallback(50, 1057);

            // Writes main flash using the same ProtocolInfo that was used for the boot write.
            bResult = Protocol.getInstance().setFlashWritePoint((byte)CommandDef.ADDRESS_MAIN_FLASH, protocolInfo);
            if (false == bResult)
            {
                upgradeCallback(50, 1044);
                req.addressCmd.byteLength[1] = (byte)CommandDef.CLEAR_F68;
                bResult = Protocol.getInstance().addressCommand((byte)CommandDef.ADDRESS_CHIP, req, out res);
                return;
            }

            upgradeCallback(55, StatusDef.UPGRADE_W_CRC_FLASH);

            // 7. Re-enumerate by PID for primary FW download mode
            for (i = 0; i < 200; ++i)
            {
                // Waits again, up to about 20 seconds, this time for the normal product id, which
                // marks the end of the flash.
                if (Protocol.getInstance().getHidHandle(PidVid.VID, PidVid.PID, PidVid.USAGE_PAGE_EXTENION, PidVid.USAGE_EXTENION))
                {
                    break;
                }

                Thread.Sleep(100);
            }

            // search for aura device.
            if (i >= 200)
            {
                upgradeCallback(Define.PROGRESS_P_W_CRC_FW, StatusDef.UPGRADE_SEARCH_PRIMARY_DEVICE_FAILED);
                return;
            }

            upgradeCallback(Define.PROGRESS_PRIMARY_FW, StatusDef.UPGRADE_COMPLETE);
        }

        /// <summary>
        /// Runs on a thread-pool thread every 100 ms. While m_iReturnCode is -1, it reports
        /// progress one step higher on each tick, stopping one short of PROGRESS_PRIMARY_FW; after
        /// 30 ticks, or 3 seconds, it has reported 0 through 29. Once an exit code arrives, it
        /// stops the timer and reports either completion or failure.
        /// </summary>
        private void UpdateFwProgressTimer(object sender, ElapsedEventArgs e)
        {
            if (m_iReturnCode == Define.RETURN_CODE_DEFAULT)
            {
                if (m_nCountFwUpdateProgress < Define.PROGRESS_PRIMARY_FW - 1)
                {
                    upgradeCallback(m_nCountFwUpdateProgress++, StatusDef.UPGRADE_FW_DOWNLOAD);
                }
            }
            else if (m_iReturnCode == 0 || m_iReturnCode == Define.RETURN_CODE_BUILD_TOOL_ITSELF)
            {
                // The timer is stopped before the long sleep, so no further ticks report while
                // completion is delayed.
                m_tFwUpdateProgress.Stop();
                bUpdating = false;
                // Blocks this timer callback for 8 seconds before announcing completion.
                Thread.Sleep(8000);
                upgradeCallback(Define.PROGRESS_PRIMARY_FW, StatusDef.UPGRADE_COMPLETE);
            }
            else
            {
                m_tFwUpdateProgress.Stop();
                bUpdating = false;
                // A failure is reported at the last progress value reached, not at zero.
                upgradeCallback(m_nCountFwUpdateProgress, StatusDef.UPGRADE_UPGRADE_FAILED);
            }
        }

        /// <summary>
        /// Lets a caller arm or disarm the gate directly, without running a version check.
        /// </summary>
        public void setUpdateFlag(bool status)
        {
            m_bCheckUpdate = status;
        }
        public void upgrade_thread(object obj)
        {
            // 0. Fw update flag
            bUpdating = false;

            //! --
            // 1. Return code received from ISP which returns when ISP process is killed
            m_iReturnCode = Define.RETURN_CODE_DEFAULT;

            //! --
            // 2. Progress value reported while ISP is running
            m_nCountFwUpdateProgress = 0;

            //!--------------------------------------------------------------------
            // 4. ISP log dir

            string localCache;
            // Personal is the user's Documents folder. The ISP log directory below it is deleted
            // at the end of every run.
            localCache = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            localCache += "\\BRIVERIA\\ELVAVEL\\ELVAVEL Armoury\\StrixImpact";
            DirectoryInfo dirInfo = new DirectoryInfo(localCache);



            //!--------------------------------------------------------------------
            // 8. Progress timer while ISP.exe runs
            if (null != m_tFwUpdateProgress)
            {
                // A reused timer is stopped first, so ticks left over from a previous run halt
                // before the counters are reused.
                m_tFwUpdateProgress.Stop();
            }
            else
            {
                m_tFwUpdateProgress = new System.Timers.Timer();
            }
            m_tFwUpdateProgress.Interval = 100;
            // Removing the handler before adding it keeps exactly one subscription when the timer
            // is reused. Removing a handler that was never attached does nothing.
            m_tFwUpdateProgress.Elapsed -= UpdateFwProgressTimer;
            m_tFwUpdateProgress.Elapsed += UpdateFwProgressTimer;

            // When the gate is false, nothing is launched and no callback fires; only the log
            // directory cleanup runs.
            if (m_bCheckUpdate == true)
            {
                bUpdating = true;
                // Runs ISP.exe with "-silent" and blocks this worker thread until it exits, while
                // the timer reports progress meanwhile.
                Process process = Process.Start(m_upgradeInfo.strExePath, "-silent");
                m_tFwUpdateProgress.Start();
                process.WaitForExit();

                // Completion is reported by the timer on its next tick. An exit code of 0 or
                // RETURN_CODE_BUILD_TOOL_ITSELF counts as success, and any other code counts as
                // failure.
                m_iReturnCode = process.ExitCode;
                process.Dispose();
            }

            if (dirInfo.Exists == true)
            {
                // Deletes the whole tree recursively, whether or not an update ran.
                dirInfo.Delete(true);
            }
        }

   
        public bool setDpi(int iEffectType)
        {
            bool bResult = false;
            // Any positive value selects the random-colour quantity; zero and negative values
            // select the single-colour one.
            if (iEffectType > 0) // 4.58.xx.yy
            {
                bResult = Protocol.getInstance().WriteDpiData2Device(Define.DPI_COLOUR_QUANTITY_RANDOM);
            }
            else        // 4.56.xx.yy
            {
                bResult = Protocol.getInstance().WriteDpiData2Device(Define.DPI_COLOUR_QUANTITY_SINGLE);
            }
            return bResult;
        }

        public bool setEffect(int iEffectType, EffectModeData effectModeData)
        {
            bool bResult = false;
            ProtocolInfo protocolInfo = new ProtocolInfo();
            // The selected effect is copied into effectChoose as well as being carried inside
            // effectModeData, so the request holds both.
            protocolInfo.effectChoose.byteSelectedEffect = effectModeData.byteSelectedEffect;
            protocolInfo.effectModeData = new EffectModeData[] { effectModeData };
            bResult = Protocol.getInstance().setWritableData((byte)CommandDef.W_WIN7_LIGHTING_EFFECT, protocolInfo);

            return bResult;
        }

        //!--------------------------------------------------------------------
        public bool setPerformance(PerformanceModeData performanceModeData)
        {
            bool bResult = false;

            // 1. Init
            ProtocolInfo protocolInfo = new ProtocolInfo();
            // The whole block is assigned first and then each field is copied again, before
            // everything is sent in one write.
            protocolInfo.performanceModeData = performanceModeData;

            /////////////////////////////////////////////////////////////////////
            protocolInfo.performanceModeData.byteDpi1 = performanceModeData.byteDpi1;
            protocolInfo.performanceModeData.byteDpi2 = performanceModeData.byteDpi2;
            protocolInfo.performanceModeData.byteAcceleration = performanceModeData.byteAcceleration;
            protocolInfo.performanceModeData.byteDeceleration = performanceModeData.byteDeceleration;
            protocolInfo.performanceModeData.bytePollingRate = performanceModeData.bytePollingRate;
            protocolInfo.performanceModeData.byteButtonResponse = performanceModeData.byteButtonResponse;

            bResult = Protocol.getInstance().WritePerformanceData2Device(protocolInfo);
            /////////////////////////////////////////////////////////////////////

            return bResult;
        }
        //!--------------------------------------------------------------------

        //!--------------------------------------------------------------------
        public bool applyProfile(int iProfileIndex)
        {
            bool bResult = false;

            // 1. Init
            ProtocolInfo protocolInfoReq = new ProtocolInfo();

            /////////////////////////////////////////////////////////////////////
            protocolInfoReq.profile.iProfileIndex = iProfileIndex;

            // Writes the index and then reads it back. Success requires both calls to succeed and
            // the device to echo the same index.
            bResult = Protocol.getInstance().setWritableData((byte)CommandDef.W_PROFILE, protocolInfoReq);
            if (false == bResult)
            {
                return false;
            }

            // The out argument replaces the request object with the device's reply, so the
            // comparison below reads the reported index.
            bResult = Protocol.getInstance().getWritableData((byte)CommandDef.R_PROFILE, out protocolInfoReq);
            if (false == bResult)
            {
                return false;
            }

            if (protocolInfoReq.profile.iProfileIndex != iProfileIndex)
            {
                return false;
            }
            /////////////////////////////////////////////////////////////////////

            return true;
        }
        //!--------------------------------------------------------------------

        //!--------------------------------------------------------------------
        public bool getProfileInfo(int iType, out ProtocolInfo protocolInfo)
        {
            // The out argument is always assigned, even on the early false return.
            protocolInfo = new ProtocolInfo();
            
            bool bResult = false;

            // Only the lock-status query is supported; any other iType returns false with an empty
            // ProtocolInfo.
            if ((int)CommandDef.R_LOCK_STATUS == iType)
            {
                bResult = Protocol.getInstance().getWritableData((byte)CommandDef.R_LOCK_STATUS, out protocolInfo);
                if (false == bResult)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }
        //!--------------------------------------------------------------------

        //!--------------------------------------------------------------------
        /// <returns>true/false</returns>
        public bool cancelMacro(int iMacroIndex)
        {
            /////////////////////////////////////////////////////////////////////
            bool bResult = false;

            // 1. Init
            ProtocolInfo protocolInfoReq = new ProtocolInfo();

            // 2. Set macro
            protocolInfoReq.macroChoose.iMacroIndex = iMacroIndex;

            // Only the macro index is set, and the device is told to cancel that slot.
            bResult = Protocol.getInstance().setWritableData((byte)CommandDef.CANCEL_MACRO, protocolInfoReq);

            return bResult;
        }
        //!--------------------------------------------------------------------
        
        //!--------------------------------------------------------------------
        /// <summary>
        ///     Special macro key converter between Macrokey name and keytable name.
        /// </summary>
        public string ConvertMacroKeyNameToKeyTableName(string strMacroName)
        {
            // KeyPad is checked first, so "KeyPad1" becomes "Num 1" and "NumLock" becomes "Num
            // Lock". A name containing both has only KeyPad replaced.
            if (strMacroName.Contains("KeyPad"))
            {
                return strMacroName.Replace("KeyPad", "Num ");
            }
            else if (strMacroName.Contains("NumLock"))
            {
                return strMacroName.Replace("Num", "Num ");
            }
            else
            {
                return strMacroName;
            }
        }
        //!--------------------------------------------------------------------
        
        //!--------------------------------------------------------------------
        /// <returns>true/false</returns>
        public bool setMacro(int iMacroIndex, int iCol, int iRow, string[] strMacro)
        {
            /////////////////////////////////////////////////////////////////////
            // 1. Init
            ProtocolInfo protocolInfoReq = new ProtocolInfo();

            protocolInfoReq.macroChoose.iMacroIndex = iMacroIndex;
            // The trigger key code is looked up in KEY_CODE at the given column and row.
            // Convert.ToByte throws if that value does not fit in a byte.
            protocolInfoReq.macroChoose.byteMacroKeyByte = Convert.ToByte(Define.KeyTable.KEY_CODE[iCol, iRow]);

            // A flag of "0" stops the macro when the key is released; "1" or anything else makes
            // it continuous.
            if (strMacro[strMacro.Length - 1].Trim().Equals("0"))
            {
                protocolInfoReq.macroChoose.strMacroType = Define.MACRO_TYPE_STOP_MACRO_WHEN_KEY_IS_RELEASED;
            }
            else if (strMacro[strMacro.Length - 1].Trim().Equals("1"))
            {
                protocolInfoReq.macroChoose.strMacroType = Define.MACRO_TYPE_CONTINUOUS_MACRO_UNTIL_NEXT_PRESSED;
            }
            else
            {
                protocolInfoReq.macroChoose.strMacroType = Define.MACRO_TYPE_CONTINUOUS_MACRO_UNTIL_NEXT_PRESSED;
            }
            /////////////////////////////////////////////////////////////////////

            if (false == Protocol.getInstance().setWritableData((byte)CommandDef.W_MACRO, protocolInfoReq))
            {
                return false;
            }

            /////////////////////////////////////////////////////////////////////

            // 2. Computer the delay
            int iDelayTimes = 0;
            // Counts Delay lines, because delays become timers on the preceding event rather than
            // events of their own.
            for (int i = 0; i < strMacro.Length; i++)
            {
                if (strMacro[i].IndexOf("Delay", 0) > Convert.ToInt16(Define.NOT_FOUND))
                {
                    iDelayTimes++;
                }
            }

            // 3. Fill the parametter
            // The last one not write
            protocolInfoReq.macroFlash.macroSettings = new MacroSettings[strMacro.Length - 1 - iDelayTimes];
            // Event count = all lines minus the mode flag minus the delays. For example, [Press,A;
            // Delay,50; Release,A; Delay,30; 0] gives 5 - 1 - 2 = 2 events.
            protocolInfoReq.macroFlash.nLength = protocolInfoReq.macroFlash.macroSettings.Length;

            for (int i = 0; i < protocolInfoReq.macroFlash.macroSettings.Length; i++)
            {
                protocolInfoReq.macroFlash.macroSettings[i] = new MacroSettings();
            }

            // j indexes the next event slot and advances only on non-Delay lines.
            int j = 0;
            for (int i = 0; i < strMacro.Length - 1; i++)
            {
                strMacro[i] = strMacro[i].Trim();

                if (strMacro[i].IndexOf("Press", 0) > Convert.ToInt16(Define.NOT_FOUND))
                {
                    protocolInfoReq.macroFlash.macroSettings[j].strKeyEvent = Define.MACRO_EVENT_KEY_DOWN;
                }
                else if (strMacro[i].IndexOf("Release", 0) > Convert.ToInt16(Define.NOT_FOUND))
                {
                    protocolInfoReq.macroFlash.macroSettings[j].strKeyEvent = Define.MACRO_EVENT_KEY_UP;
                }

                int iStart = strMacro[i].IndexOf(',', 0);
                // The key name is taken from after the first comma. If there is no comma, iStart
                // is -1 and the whole line is used.
                string strKeyName = strMacro[i].Substring(iStart + 1, strMacro[i].Length - iStart - 1);

                // FOR KEYPAD/NumLock CONVERSION
                strKeyName = ConvertMacroKeyNameToKeyTableName(strKeyName);

                //NOTE: for 16x8 keyboard keytable
                if (strKeyName.Contains("KeyPad"))
                {
                    strKeyName = strKeyName.Replace("KeyPad", "Num ");
                }

                // FOR 16x8 keyboard keytable
                if (strKeyName.Contains("KeyPad"))
                {
                    strKeyName = strKeyName.Replace("KeyPad", "Num ");
                }

                // Scans the 16×8 name table for the key name. break leaves only the inner row
                // loop, and the mouse names (clicks and scroll) are given page PAGE_11 with their
                // own codes instead.
                for (int k = 0; k < COL; k++)
                {
                    for (int l = 0; l < ROW; l++)
                    {
                        if (Define.KeyTable.KEY_NAME[k, l].Equals(strKeyName))
                        {
                            protocolInfoReq.macroFlash.macroSettings[j].byteKeyByte = Convert.ToByte(Define.KeyTable.KEY_CODE[k, l]);
                            break;
                        }
                        else if (strKeyName.Equals("Left Click"))           //!LEFT CLICK
                        {
                            protocolInfoReq.macroFlash.macroSettings[j].strKeyPage = Define.PAGE_11;
                            protocolInfoReq.macroFlash.macroSettings[j].byteKeyByte = (byte)KEY_MAP_TABLE.KEY_MAP_LEFT_CLICK;
                        }
                        else if (strKeyName.Equals("Right Click"))          //!RIGHT CLICK
                        {
                            protocolInfoReq.macroFlash.macroSettings[j].strKeyPage = Define.PAGE_11;
                            protocolInfoReq.macroFlash.macroSettings[j].byteKeyByte = (byte)KEY_MAP_TABLE.KEY_MAP_RIGHT_CLICK;
                        }
                        else if (strKeyName.Equals("Scroll Up"))            //!WHEEL UP
                        {
                            protocolInfoReq.macroFlash.macroSettings[j].strKeyPage = Define.PAGE_11;
                            protocolInfoReq.macroFlash.macroSettings[j].byteKeyByte = (byte)KEY_MAP_TABLE.KEY_MAP_SCROLL_UP;
                        }
                        else if (strKeyName.Equals("Scroll Down"))            //!WHEEL DOWN
                        {
                            protocolInfoReq.macroFlash.macroSettings[j].strKeyPage = Define.PAGE_11;
                            protocolInfoReq.macroFlash.macroSettings[j].byteKeyByte = (byte)KEY_MAP_TABLE.KEY_MAP_SCROLL_DOWN;
                        }
                        else if (strKeyName.Equals("Scroll Click"))           //!MIDDLE CLICK
                        {
                            protocolInfoReq.macroFlash.macroSettings[j].strKeyPage = Define.PAGE_11;
                            protocolInfoReq.macroFlash.macroSettings[j].byteKeyByte = (byte)KEY_MAP_TABLE.KEY_MAP_SCROLL_CLICK;
                        }
                    }
                }

                // A Delay line stores its milliseconds in the previous event's timer, so a Delay
                // must never come first, or j - 1 would be -1. In the example above, event 0 gets
                // 50 and event 1 gets 30.
                if (strMacro[i].IndexOf("Delay", 0) > Convert.ToInt16(Define.NOT_FOUND))
                {
                    iStart = strMacro[i].IndexOf(',', 0);
                    int iTime = Convert.ToInt32(strMacro[i].Substring(iStart + 1, strMacro[i].Length - iStart - 1));

                    // Only the first KEYTABLE_TIMER_LENGTH bytes of the little-endian int are
                    // kept, so larger delays are cut short.
                    byte[] byFlashTimer = BitConverter.GetBytes(iTime);

                    Array.Copy(byFlashTimer, 0, protocolInfoReq.macroFlash.macroSettings[j - 1].byteTimer, 0, Define.KEYTABLE_TIMER_LENGTH);
                }
                // Add operation
                else
                {
                    j++;
                }

            }

            // Holds one chunk of events. The array is reused across chunks, and nLength tells how
            // many entries in it belong to the current chunk.
            MacroSettings[] macroSettingsTmp = new MacroSettings[Define.MACROFLASH_KEY_NUM];
            // Number of chunks = ceiling(events / MACROFLASH_KEY_NUM). For example, 25 events with
            // a chunk size of 10 gives 3 flashes.
            int iFlashTimes = Convert.ToInt32((Math.Ceiling(Convert.ToDouble(protocolInfoReq.macroFlash.macroSettings.Length) / Convert.ToDouble(Define.MACROFLASH_KEY_NUM))));
            bool bResult = false;

            for (int i = 0; i < iFlashTimes; i++)
            {
                ProtocolInfo protocolInfoTmp = new ProtocolInfo();

                for (int k = 0; k < Define.MACROFLASH_KEY_NUM; k++)
                {
                    if (k + (i * Define.MACROFLASH_KEY_NUM) >= protocolInfoReq.macroFlash.macroSettings.Length)
                    {
                        break;
                    }

                    macroSettingsTmp[k] = new MacroSettings();

                    macroSettingsTmp[k] = protocolInfoReq.macroFlash.macroSettings[k + (i * Define.MACROFLASH_KEY_NUM)];

                    // After the inner loop ends, nLength equals the number of events copied into
                    // this chunk.
                    protocolInfoTmp.macroFlash.nLength = k + 1;
                }

                protocolInfoTmp.macroFlash.macroSettings = macroSettingsTmp;

                // The first chunk is sent as KEY_NORMAL and every later chunk as KEY_LAST.
                if (0 == i)
                {
                    bResult = Protocol.getInstance().executeMacroFlash((int)CommandDef.KEY_NORMAL, protocolInfoTmp);
                }
                else
                {
                    bResult = Protocol.getInstance().executeMacroFlash((int)CommandDef.KEY_LAST, protocolInfoTmp);
                }
            }

            // Returns only the last chunk's result. With zero events nothing is flashed and the
            // result is false.
            return bResult;
        }
        //!--------------------------------------------------------------------

        //!--------------------------------------------------------------------
        /// <returns>false/true</returns>
        public bool getKeyStats(out int[,] iKeyCount2D)
        {
            /////////////////////////////////////////////////////////////////////
            bool bResult = false;

            // Flat buffer that the command replies are copied into before it is reshaped into
            // columns and rows.
            int[] iKeyCount = new int[Define.KEYTABLE_COL_NUM * Define.KEYTABLE_ROW_NUM];
            iKeyCount2D = new int[Define.KEYTABLE_COL_NUM, Define.KEYTABLE_ROW_NUM];
            int[] iLog = new int[Define.KEYTABLE_TIMES_EACH_COMMAND * ROW];

            // Each pass issues one read command, stepping the command code by
            // KEYTABLE_TIMES_EACH_COMMAND from R_KEY_TABLE, for KEYTABLE_COMMAND_NUM commands in
            // total.
            for (int i = (int)CommandDef.R_KEY_TABLE; i < ((int)CommandDef.R_KEY_TABLE + (Define.KEYTABLE_COMMAND_NUM * Define.KEYTABLE_TIMES_EACH_COMMAND)); i += Define.KEYTABLE_TIMES_EACH_COMMAND)
            {
                bResult = Protocol.getInstance().getKeyLog(i, out iLog);
                // The first five commands each contribute TIMES_EACH_COMMAND × ROW counts, and
                // later ones only ROW. The offset is the command number × TIMES_EACH_COMMAND ×
                // ROW; with 3 and 8, command 2 starts at 48.
                if ((i - (int)CommandDef.R_KEY_TABLE) / 3 < 5)
                {

                    Array.Copy(iLog, 0, iKeyCount, ((i - (int)CommandDef.R_KEY_TABLE) / Define.KEYTABLE_TIMES_EACH_COMMAND) * Define.KEYTABLE_TIMES_EACH_COMMAND * ROW, Define.KEYTABLE_TIMES_EACH_COMMAND * ROW);
                }
                else
                {
                    Array.Copy(iLog, 0, iKeyCount, ((i - (int)CommandDef.R_KEY_TABLE) / Define.KEYTABLE_TIMES_EACH_COMMAND) * Define.KEYTABLE_TIMES_EACH_COMMAND * ROW, ROW);
                }
            }

            // Fills the grid column by column: cell [i, k] takes flat entry i × 8 + k.
            int j = 0;
            for (int i = 0; i < COL; ++i)
            {
                for (int k = 0; k < ROW; ++k)
                {
                    iKeyCount2D[i, k] = iKeyCount[j++];
                }
            }
            /////////////////////////////////////////////////////////////////////

            return bResult;
        }
        //!--------------------------------------------------------------------

        //!--------------------------------------------------------------------
        /// <summary>
        ///     change single key and the key type must not change
        /// </summary>
        /// <returns>true/false</returns>
        public bool changeKey(int iSourceKeyCode, int iTargetKeyCode)
        {
            /////////////////////////////////////////////////////////////////////
            bool bResult = false;

            // 1. Init
            ProtocolInfo protocolInfoReq = new ProtocolInfo();

            // 2. Use char to change the key
            byte[] byteSourceKey = BitConverter.GetBytes(iSourceKeyCode);
            // Both key codes are written as little-endian ints, and only their first
            // KEYTABLE_TIMER_LENGTH bytes are copied. For example, 0x1E becomes 1E 00 and so on.
            byte[] byteTargetKey = BitConverter.GetBytes(iTargetKeyCode);

            Array.Copy(byteSourceKey, 0, protocolInfoReq.keyChange.byteSourceKey, 0, Define.KEYTABLE_TIMER_LENGTH);
            Array.Copy(byteTargetKey, 0, protocolInfoReq.keyChange.byteTargetKey, 0, Define.KEYTABLE_TIMER_LENGTH);

            bResult = Protocol.getInstance().setWritableData((byte)CommandDef.W_CHANGE_KEY, protocolInfoReq);
            /////////////////////////////////////////////////////////////////////

            return bResult;
        }
        //!--------------------------------------------------------------------

        //!--------------------------------------------------------------------
        // batch setting of static color (set for 4.56.xx.xx compatibility)
        public bool setMultiStatic(ProtocolInfo protocolInfo)
        {
            bool bResult = false;

            // Changes the caller's own object by forcing the static effect before it is sent.
            protocolInfo.effectChoose.byteSelectedEffect = (byte)EffectDef.EFFECT_CHOOSE_STATIC;
            // The same request goes out under three commands in this order. The returned flag
            // reflects only the last write.
            bResult = Protocol.getInstance().setWritableData((byte)CommandDef.W_RAM, protocolInfo);
            bResult = Protocol.getInstance().setWritableData((byte)CommandDef.W_ROGMODE_SETTING, protocolInfo);
            bResult = Protocol.getInstance().setWritableData((byte)CommandDef.W_WIN7_LIGHTING_EFFECT, protocolInfo);

            return bResult;
        }
        //!--------------------------------------------------------------------
         
        public void closeStrixImpactAgent()
        {

        }
    }
}
