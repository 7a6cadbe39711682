/*
 * Finds the mouse by walking every present interface in the gHid class through setupapi. Each
 * interface is opened for query only and its HID vendor and product IDs are compared with two
 * fixed pairs: one for the device running normally and one for its loader. QueryID does this walk
 * and returns a descriptor array or null. Query, CheckFWUpdateNeed and CheckStrixImpactExist call
 * it for one or both pairs and act on which one answered; Query also pushes the saved settings
 * when the normal device is found. The public flags bBootloaderMode and bNoDevice keep the outcome
 * of the last check, one shared instance is reached through getInstance, and KeyCount, KeyCode and
 * DeviceState are plain field holders.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Controls;
using Microsoft.Win32;
using System .Runtime.Serialization;
using System.Security.Cryptography;


namespace StrixImpact
{
    public class DeviceInfo
    {
        /// <summary>
        /// These two flags are OR-ed together in the SetupDiGetClassDevs calls, so the returned
        /// list holds only devices present right now, listed by interface class rather than by
        /// setup class.
        /// </summary>
        protected const int DIGCF_PRESENT         = 0x02;
        protected const int DIGCF_DEVICEINTERFACE = 0x10;
        public const uint FILE_FLAG_OVERLAPPED = 0x40000000;	// overlapped operation
        protected const uint OPEN_EXISTING = 3;
        public const uint FILE_SHARE_WRITE = 0x02;
        public const uint FILE_SHARE_READ = 0x01;

        // Define the structures for calls to setupapi functions.
        public struct DeviceInterfaceData
        {
            /// <summary>
            /// Must hold Marshal.SizeOf of this struct before the first SetupDiEnumDeviceInterfaces
            /// call; the enumeration call writes the other fields.
            /// </summary>
            public int Size;
            public Guid InterfaceClassGuid;
            public int Flags;
            public IntPtr Reserved;
        };
        /// <summary>
        /// Receives the path in the second GetDevicePath call. DevicePath is marshalled inline as
        /// at most 256 characters, and Size must carry the native header size rather than the size
        /// of this whole struct.
        /// </summary>
        public struct DeviceInterfaceDetailData
        {
            public int Size;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string DevicePath;
        };

        // Define the structures used in interop to setupapi and others.
        public struct HIDD_ATTRIBUTES
        {
            /// <summary>
            /// Set to the struct's marshalled size before HidD_GetAttributes; VersionNumber is
            /// where Query(int, int) takes its one-digit version from.
            /// </summary>
            public Int32 Size;
            public UInt16 VendorID;
            public UInt16 ProductID;
            public UInt16 VersionNumber;
        };

        /// <summary>
        /// Field order and the 17-element Reserved array give the layout that HidP_GetCaps writes
        /// into; reordering or resizing any field shifts every value after it.
        /// </summary>
        public struct HidCaps
        {
            public Int16 Usage;
            public Int16 UsagePage;
            public Int16 InputReportByteLength;
            public Int16 OutputReportByteLength;
            public Int16 FeatureReportByteLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public Int16[] Reserved;
            public Int16 NumberLinkCollectionNodes;
            public Int16 NumberInputButtonCaps;
            public Int16 NumberInputValueCaps;
            public Int16 NumberInputDataIndices;
            public Int16 NumberOutputButtonCaps;
            public Int16 NumberOutputValueCaps;
            public Int16 NumberOutputDataIndices;
            public Int16 NumberFeatureButtonCaps;
            public Int16 NumberFeatureValueCaps;
            public Int16 NumberFeatureDataIndices;
        };

        // -----------------------------Dll Import--------------------------------
        [DllImport("setupapi.dll", SetLastError = true)]
        protected static extern IntPtr SetupDiGetClassDevs(
           ref Guid gClass, [MarshalAs(UnmanagedType.LPStr)]string strEnumerator, IntPtr hParent, UInt32 nFlags);

        /// <summary>
        /// Returns false once nIndex runs past the last interface in the list, which is how the
        /// search loops reach their end.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        protected static extern Boolean SetupDiEnumDeviceInterfaces(
           IntPtr lpDeviceInfoSet, UInt32 nDeviceInfoData, ref Guid gClass,
           UInt32 nIndex, ref DeviceInterfaceData oInterfaceData);

        [DllImport("kernel32.dll")]
        public static extern UInt32 GetLastError();

        /// <summary>
        /// Overload with a raw pointer buffer, used only for the size probe: with IntPtr.Zero and
        /// size 0 the call fails and reports the byte count it needs in nRequiredSize.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        protected static extern Boolean SetupDiGetDeviceInterfaceDetail(
            IntPtr lpDeviceInfoSet, ref DeviceInterfaceData oInterfaceData, IntPtr lpDeviceInterfaceDetailData,
            UInt32 nDeviceInterfaceDetailDataSize, ref UInt32 nRequiredSize, IntPtr lpDeviceInfoData);

        [DllImport("hid.dll", SetLastError = true)]
        private static extern int HidD_GetPreparsedData(int hObject, ref int pPHIDP_PREPARSED_DATA);

        /// <summary>
        /// Allocates preparsed data that HidD_FreePreparsedData must release; GetDeviceCapabilities
        /// always calls the two as a pair.
        /// </summary>
        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        public static extern void HidD_GetPreparsedData(IntPtr HidDeviceObject, ref IntPtr PreparsedData);

        /// <summary>
        /// Overload that marshals DeviceInterfaceDetailData directly; it is used for the second
        /// call, which actually returns the path.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        protected static extern Boolean SetupDiGetDeviceInterfaceDetail(
            IntPtr lpDeviceInfoSet, ref DeviceInterfaceData oInterfaceData, ref DeviceInterfaceDetailData
            oDetailData, UInt32 nDeviceInterfaceDetailDataSize, ref UInt32 nRequiredSize, IntPtr lpDeviceInfoData);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern Int32 CloseHandle(IntPtr hFile);

        /// <summary>
        /// Returns INVALID_HANDLE_VALUE, -1, on failure, which the search loops test for before
        /// using the handle.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateFile(
            [MarshalAs(UnmanagedType.LPStr)]string strName, UInt32 nAccess, UInt32 nShareMode, IntPtr lpSecurity,
            UInt32 nCreationFlags, UInt32 nAttributes, IntPtr lpTemplate);

        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        public static extern bool HidD_GetAttributes(IntPtr HidDeviceObject, out HIDD_ATTRIBUTES Attributes);

        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        private static extern Int32 HidP_GetCaps(IntPtr PreparsedData, out HidCaps Capabilities);

        [DllImport("HID.dll", CharSet = CharSet.Auto)]
        private static extern bool HidD_FreePreparsedData(IntPtr PreparsedData);

        [DllImport("setupapi.dll", SetLastError = true)]
        protected static extern int SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet);

        private static DeviceInfo m_instance = null;
        /// <summary>
        /// Creates the shared instance on first use. Because the constructor also stores itself in
        /// m_instance, any later new DeviceInfo() replaces the instance that getInstance returns.
        /// </summary>
        public static DeviceInfo getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new DeviceInfo();
            }
            return m_instance;
        }
        public DeviceInfo()
        {
            m_instance = this;
        }
        /// <summary>
        /// Reads the interface detail in two steps: a probe call with no buffer fails and fills
        /// nLength, then the real call writes into oDetailData. Returns null if the probe succeeds
        /// or the second call fails.
        /// </summary>
        private static string GetDevicePath(IntPtr hInfoSet, ref DeviceInterfaceData oInterface)
        {
            UInt32 nLength = 0;
            DeviceInterfaceDetailData oDetailData = new DeviceInterfaceDetailData();

            // The first call gets the required buffer size. The second call returns the detailed structure.
            if (!SetupDiGetDeviceInterfaceDetail(
                hInfoSet, ref oInterface, IntPtr.Zero, 0, ref nLength, IntPtr.Zero))
            {
                // Fill in structure size (not buffer size!)
                oDetailData.Size = (IntPtr.Size == 8 ? 8 : 5);	// 5 bytes in 32-Bit, 8 in 64-Bit

                int nDetailSize = Marshal.SizeOf(oDetailData);

                // nLength from the probe is passed back as the buffer size, and the same variable
                // receives the required size again.
                if (SetupDiGetDeviceInterfaceDetail(hInfoSet,
                    ref oInterface, ref oDetailData, nLength, ref nLength, IntPtr.Zero))
                {
                    return oDetailData.DevicePath;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the HID capabilities through a preparsed-data buffer that is freed before
        /// returning, so Capabilities is the only result that outlives the call.
        /// </summary>
        private void GetDeviceCapabilities(IntPtr DeviceHandle, ref HidCaps Capabilities)
        {
            IntPtr lpData = IntPtr.Zero;

            HidD_GetPreparsedData(DeviceHandle, ref lpData);
            HidP_GetCaps(lpData, out Capabilities);
            HidD_FreePreparsedData(lpData);
        }

        /// <summary>
        /// Walks the same enumeration as QueryID but returns only whether a matching interface
        /// exists. The list and each opened handle are released on every exit path.
        /// </summary>
        public bool Query(int iVid, int iPid)
        {
            int iVersion = 0;
            bool bResult = false;
            IntPtr nDevicePathFile = IntPtr.Zero;
            IntPtr nDeviceList;
            HidCaps oCaps = new HidCaps();
            HIDD_ATTRIBUTES oAttributes = new HIDD_ATTRIBUTES();
            int nIndex = 0;

            // Passed to both SetupDiGetClassDevs and SetupDiEnumDeviceInterfaces, so the walk
            // covers exactly the interfaces of this class.
            Guid gHid = new Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");

            IntPtr nLastKnownDevice = IntPtr.Zero;
            IntPtr nLastKnownHandle = IntPtr.Zero;
            IntPtr hDeviceObject = IntPtr.Zero;

            nDeviceList = SetupDiGetClassDevs(ref gHid, null, IntPtr.Zero, (DIGCF_PRESENT | DIGCF_DEVICEINTERFACE));

            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);	// Just do it once.
            nIndex = 0;
            // Index-based walk: each pass asks for interface nIndex. The loop stops at the first
            // pass that leaves bResult false, and bResult is set only by the enumeration call.
            do
            {
                bResult = SetupDiEnumDeviceInterfaces
                    (nDeviceList, 0, ref gHid, (UInt32)nIndex, ref oInterface);

                UInt32 nLastError = GetLastError();

                if (bResult)
                {
                    string sPath = GetDevicePath(nDeviceList, ref oInterface);
                    // Zero desired access opens the interface for query only, which lets attribute
                    // reads succeed on HID devices the system already holds open, such as mice.
                    // Sharing read and write keeps the open from conflicting with other handles.
                    nDevicePathFile = CreateFile(sPath, 
                        0, 
                        FILE_SHARE_WRITE | FILE_SHARE_READ, 
                        IntPtr.Zero, 
                        OPEN_EXISTING, 
                        0, 
                        IntPtr.Zero);

                    // next we check the detailed info: Vendor, Device and version ID
                    // that allows us to uniquely identify a device
                    if (nDevicePathFile.ToInt32() != -1) // = INVALID_HANDLE_VALUE ?
                    {
                        // set the structure size to the number of bytes
                        oAttributes.Size = (UInt16)Marshal.SizeOf(oAttributes);

                        if(true == HidD_GetAttributes(nDevicePathFile, out oAttributes))
                        {
                            // Verifies that the hardware is what we are looking for
                            GetDeviceCapabilities(nDevicePathFile, ref oCaps);

                            if(oAttributes.VendorID == iVid && oAttributes.ProductID == iPid)
                            {
                                // Takes the first of four hex digits. VersionNumber 0x2104 gives
                                // "2104", then "2", so iVersion is 2; a leading letter, as in
                                // 0xA104, fails TryParse and leaves 0.
                                string fullVersion = oAttributes.VersionNumber.ToString("X4");
                                string version = fullVersion[0].ToString();
                                Int32.TryParse(version, out iVersion);
                                // Handle and list are released before the early return, since the
                                // cleanup after the loop does not run on this path.
                                CloseHandle(nDevicePathFile);
                                SetupDiDestroyDeviceInfoList(nDeviceList);
                                return true;
                            }
                        }
                        CloseHandle(nDevicePathFile);
                    }
                }
                nIndex += 1;
            } while (bResult);

            SetupDiDestroyDeviceInfoList(nDeviceList);

            return false;
        }

        /// <summary>
        /// Returns an eight-element descriptor for the first interface whose vendor and product IDs
        /// match, or null if none does. The device path sits at both index 0 and index 7, and
        /// entries 1, 2 and 6 are fixed text.
        /// </summary>
        private string[] QueryID(int iVid, int iPid)
        {
            bool bResult = false;
            IntPtr nDevicePathFile = IntPtr.Zero;
            IntPtr nDeviceList;
            HidCaps oCaps = new HidCaps();
            HIDD_ATTRIBUTES oAttributes = new HIDD_ATTRIBUTES();
            int nIndex = 0;

            Guid gHid = new Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");

            IntPtr nLastKnownDevice = IntPtr.Zero;
            IntPtr nLastKnownHandle = IntPtr.Zero;
            IntPtr hDeviceObject = IntPtr.Zero;


            nDeviceList = SetupDiGetClassDevs(ref gHid, null, IntPtr.Zero, (DIGCF_PRESENT | DIGCF_DEVICEINTERFACE));

            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);	// Just do it once.
            nIndex = 0;
            do
            {
                bResult = SetupDiEnumDeviceInterfaces
                    (nDeviceList, 0, ref gHid, (UInt32)nIndex, ref oInterface);

                UInt32 nLastError = GetLastError();

                if (bResult)
                {
                    // fill in the device interface structure of the just found device
                    string sPath = GetDevicePath(nDeviceList, ref oInterface);
                    nDevicePathFile = CreateFile(sPath, 
                      0,	// only query access
                        FILE_SHARE_WRITE | FILE_SHARE_READ,
                        IntPtr.Zero, 
                        OPEN_EXISTING, 
                        0, 
                        IntPtr.Zero);

                    // nex we check the detailed info: Vendor, Device and version ID
                    // that allows us to uniquely identify a device
                    if (nDevicePathFile.ToInt32() != -1) // = INVALID_HANDLE_VALUE ?
                    {
                        // set the structure size to the number of bytes
                        oAttributes.Size = (UInt16)Marshal.SizeOf(oAttributes);

                        if (true == HidD_GetAttributes(nDevicePathFile, out oAttributes))
                        {
                            // find out more about the device, i.e. input/output buffer size and usage page
                            GetDeviceCapabilities(nDevicePathFile, ref oCaps);

                            if (oAttributes.VendorID == iVid && oAttributes.ProductID == iPid)
                            {
                                CloseHandle(nDevicePathFile);
                                SetupDiDestroyDeviceInfoList(nDeviceList);
                                // IDs are compared as numbers but returned as decimal strings:
                                // 0x0B05 and 0x1847 become "2821" and "6215", and element 5 joins
                                // them as "28216215".
                                return new string[] { sPath, "STRIX IMPACT", "BRIVERIA", oAttributes.VendorID.ToString(), oAttributes.ProductID.ToString(), oAttributes.VendorID.ToString() + oAttributes.ProductID.ToString(), "Mouse", sPath };
                            }
                        }
                        CloseHandle(nDevicePathFile);
                    }
                }
                nIndex += 1;
            } while (bResult);

            // release the device information list
            SetupDiDestroyDeviceInfoList(nDeviceList);
            return null;
        }

        /// <summary>
        /// Every call searches both ID pairs, each with a full enumeration. The normal-mode result
        /// takes precedence. If Protocol reports no usable HID handle, null is returned even though
        /// the device was found. A loader-only result is returned without pushing any settings.
        /// </summary>
        public string[] Query()
        { 
            string[] QueryResult = QueryID(0x0B05, 0x1847);
            string[] BootResult = QueryID(0x0C45, 0x7900);
            if (null != QueryResult)
            {
                bool IsOpenDevice = Protocol.getInstance().getHidHandle();
                if (!IsOpenDevice)
                {
                    return null;
                }
                // Settings go out only after the handle check passes, in a fixed order: key log,
                // then buttons, performance and lighting, each through its class's singleton.
                Protocol.getInstance().WriteKeyLog2Device(true, false);
                Buttons.getInstance().SetConfigData2Device();
                Performance.getInstance().SetConfigData2Device();
                Lighting.getInstance().SetConfigData2Device();

                return QueryResult;
            }
            else if (null != BootResult)
            {
                return BootResult;
            }

            return null;
        }

        /// <summary>
        /// The loader wins if both pairs answer. When neither is found, bBootloaderMode keeps its
        /// previous value and false is returned, the same result as a normally running device.
        /// </summary>
        public bool CheckFWUpdateNeed()
        {
            bool isNeedFwUpdate = false;
            string[] QueryResult = QueryID(0x0B05, 0x1847);
            string[] BootResult = QueryID(0x0C45, 0x7900);
            if (null != BootResult)
            {
                bBootloaderMode = true;
                isNeedFwUpdate = true;
            }
            else if (null != QueryResult)
            {
                bBootloaderMode = false;
                isNeedFwUpdate = false;
            }

            return isNeedFwUpdate;
        }

        private Upgrade m_upgrade;

        /// <summary>
        /// Does nothing while Interface reports an update in progress. Otherwise it asks Interface
        /// to start the update with FwPath. Only if that returns true does it build a fresh Upgrade
        /// window, apply its language text and call ShowDialog last.
        /// </summary>
        public void LiveFWUpdateExecute(string FwPath)
        {
            string[] QueryResult = QueryID(0x0B05, 0x1847);
            string[] BootResult = QueryID(0x0C45, 0x7900);

            if (Interface.getInstance().bUpdating == false)
            {
                m_upgrade = null;
                if (Interface.getInstance().ExecuteFwUpdate(FwPath))
                {
                    if (m_upgrade != null && m_upgrade.Visibility == Visibility.Visible)
                        m_upgrade.Visibility = Visibility.Collapsed;

                    m_upgrade = new Upgrade();
                    m_upgrade.ChangeMultiLangUI();
                    m_upgrade.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The version comes from Interface, not from the HID attributes read in this class.
        /// </summary>
        public string GetFWVersion()
        {
            return Interface.getInstance().getFwVersion();
        }

        /// <summary>
        /// Resets both flags, then checks the normal pair and queries the loader pair only if the
        /// normal pair is absent. If the normal device is found, the result is true with both flags
        /// false. A loader-only device gives true with bBootloaderMode set, and no device gives
        /// false with bNoDevice set.
        /// </summary>
        public bool CheckStrixImpactExist()
        {
            bBootloaderMode = false;
            bNoDevice = false;
            if (null != QueryID(0x0B05, 0x1847))
            {
                bBootloaderMode = false;
                return true;
            }
            else if (null != QueryID(0x0C45, 0x7900))
            {
                bBootloaderMode = true;
                return true;
            }
            else
            {
                bBootloaderMode = false;
                bNoDevice = true;
            }

            return false;
        }

        /// <summary>
        /// Public so other code can read the last check's result; only CheckStrixImpactExist ever
        /// sets bNoDevice.
        /// </summary>
        public bool bBootloaderMode = false;
        public bool bNoDevice = false;
    }

    /// <summary>
    /// Plain holder of three integer counts with no behaviour of its own; all start at zero.
    /// </summary>
    public class KeyCount
    {
        public int iLeftButton;
        public int iRightButton;
        public int iDistance;

    }

    /// <summary>
    /// Plain holder of one integer per control named by its fields; all start at zero.
    /// </summary>
    public class KeyCode
    {
        public int iLeftButton;
        public int iRightButton;
        public int iMiddleButton;
        public int iButton4;
        public int iButton5;
        public int iDPI1;
        public int iDPI2;
        public int iScrollUp;
        public int iScrollDown;
        // Two more side buttons, read by 013's Buttons page.
        public int ibutton6;
        public int ibutton7;

    }

    /// <summary>
    /// strVersion starts empty and byteVersion is allocated with four bytes, so readers need no
    /// null checks; every count and index starts at zero.
    /// </summary>
    public class DeviceState
    {
        public string strVersion = string.Empty;
        public byte[] byteVersion = new byte[4];
        public int nProfileSize = 0;
        public int nEffectModeSize = 0;
        public int iCurrentProfileIndex = 0;
        public int iVersion = 0;
        public int iCurrentDPIIndex = 0;
        public int iCurrentDPI = 0;
    }
}
