/*
 * Finds the HID interfaces to update and returns them as parallel lists. ListForHidDevice
 * enumerates every present HID interface path through SetupDi into the shared str list and then
 * narrows it in stages. It first drops paths whose feature report length reads as zero, then paths
 * matching no ShareCode.VIDAry or PIDAry entry. After splitting the rest by the mi_00 and col03
 * markers, it drops entries whose version number is not in ShareCode.SNAry. GetDevice opens a
 * path, fills the shared Attributes and OpenCapabilities fields through GetDeviceCapabilities,
 * and, depending on its mode, records names and closes the handle. All state is static, so calls
 * must not overlap and each call overwrites the previous results.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace MainPage
{
    class HIDFunction
    {
        static Guid MHID_GUID = new Guid("{0x378DE44C, 0x56EF, 0x11D1, { 0xBC, 0x8C, 0x00, 0xA0, 0xC9, 0x14, 0x05, 0xDD}}");
        static Guid KBHID_GUID = new Guid("{0x884b96c3, 0x56EF, 0x11D1, { 0xBC, 0x8C, 0x00, 0xA0, 0xC9, 0x14, 0x05, 0xDD}}");
        static Guid HID_GUID = new Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");
        /// <summary>
        /// Paths of the enumerated HID interfaces; ListForHidDevice clears and refills it on each
        /// call and removes entries in place as they fail a filter.
        /// </summary>
        internal static ArrayList str = new ArrayList();          //device path
        internal static ArrayList KBstr = new ArrayList();          //device path
        /// <summary>
        /// Handle from the latest GetDevice call, which GetDeviceCapabilities reads, so GetDevice
        /// must set it first; modes 1 and 2 close it, mode 0 leaves it open.
        /// </summary>
        internal static IntPtr OpenHIDHandle = IntPtr.Zero;
        /// <summary>
        /// Capabilities of the last opened device; GetDevice resets it to zero before each read, so
        /// a failed read leaves FeatureReportByteLength at 0.
        /// </summary>
        internal static NativeMethods.HidCaps OpenCapabilities;
        internal static NativeMethods.HIDD_ATTRIBUTES Attributes;

        /// <summary>
        /// DeviceVID through DeviceMName run parallel to the mi_00 path list built in
        /// ListForHidDevice, so index n in each refers to the same device.
        /// </summary>
        internal static ArrayList DeviceVID = new ArrayList();
        internal static ArrayList DevicePID = new ArrayList();
        internal static ArrayList DeviceSN = new ArrayList();
        internal static ArrayList DeviceName = new ArrayList();
        internal static ArrayList DeviceMName = new ArrayList();
        private static IntPtr PreparsedData2 = IntPtr.Zero;


        /// <summary>
        /// Returns seven lists: [0] mi_00 paths, [1] GetPName results, [2] GetMName results, [3]
        /// vendor IDs, [4] product IDs, [5] version numbers and [6] col03 paths. Lists 0 to 5 stay
        /// index-aligned, while [6] is paired with [0] only by position. Returns null when the
        /// pointer size is neither 4 nor 8.
        /// </summary>
        internal static ArrayList[] ListForHidDevice()
        {
            uint MemberIndex = 0;
            string DevicePath = "";
            bool Result;
            IntPtr hInfoSet;
            int Count = 0;
            IntPtr PreparsedData = IntPtr.Zero;
            NativeMethods.DeviceInterfaceData oInterface = new NativeMethods.DeviceInterfaceData();
            DevicePath = "";
            IntPtr hDevInfo = IntPtr.Zero;
            Result = false;
            hInfoSet = System.IntPtr.Zero;
            Count = 0;
            IntPtr Data = IntPtr.Zero;
            oInterface = new NativeMethods.DeviceInterfaceData();
            // Only interfaces of currently present devices are listed; the info set is destroyed
            // once enumeration ends.
            hInfoSet = NativeMethods.SetupDiGetClassDevs(ref HID_GUID, null, IntPtr.Zero, NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);
            // The interface data size field must match the native structure for the process
            // bitness: 32 bytes on 64-bit, 28 on 32-bit.
            if (IntPtr.Size == 8)
            {
                oInterface.Size = 32;
            }
            else if (IntPtr.Size == 4)
            {
                oInterface.Size = 28;
            }
            else
            {
                return null;
            }
            // Enumeration walks index 0, 1, 2 and so on until the call returns false, which marks
            // the end of the list; if the first call fails, str ends up empty.
            Result = NativeMethods.SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref HID_GUID, (uint)Count, ref oInterface);
            str.Clear();
            do
            {
                if (Result == false)
                {
                    break;
                }
                str.Add(GetDevicePath(hInfoSet, ref oInterface));
                Count = Count + 1;
                Result = NativeMethods.SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref HID_GUID, (uint)Count, ref oInterface);
                DevicePath = "";
            } while (Result == true);
            NativeMethods.SetupDiDestroyDeviceInfoList(hInfoSet);
            for (int i = 0; i < str.Count; i++)
            {
                // Mode 2 opens the path, reads its capabilities and closes it. An interface that
                // cannot be opened keeps zeroed capabilities, so it is dropped here together with
                // those that report no feature reports.
                Define.CompareDevice = GetDevice(str[i], 2);
                if (OpenCapabilities.FeatureReportByteLength == 0)
                {
                    str.RemoveAt(i);
                    if (i == 0)
                    {
                        // Both branches step i back by one, so after the loop's i++ the element
                        // that slid into slot i is examined next.
                        i = -1;
                    }
                    else
                    {
                        i--;
                    }
                }
            }
            for (int i = 0; i < str.Count; i++)
            {
                // A path is kept when it contains any VIDAry string, compared case-sensitively;
                // removal happens only after the last entry has failed. An empty VIDAry keeps
                // every path, since the inner loop never runs.
                for (int j = 0; j < ShareCode.VIDAry.Length; j++)
                {
                    if (str[i].ToString().Contains(ShareCode.VIDAry[j]))
                    {
                        break;
                    }
                    if (j + 1 == ShareCode.VIDAry.Length)
                    {
                        str.RemoveAt(i); i--;
                        break;
                    }
                }
            }

            for (int i = 0; i < str.Count; i++)
            {
                // Same rule for product IDs against PIDAry, including keeping everything when
                // PIDAry is empty.
                for (int j = 0; j < ShareCode.PIDAry.Length; j++)
                {
                    if (str[i].ToString().Contains(ShareCode.PIDAry[j]))
                    {
                        break;
                    }
                    if (j + 1 == ShareCode.PIDAry.Length)
                    {
                        str.RemoveAt(i); i--;
                        break;
                    }
                }
            }

            DeviceVID.Clear();
            DevicePID.Clear();
            DeviceSN.Clear();
            DeviceName.Clear();
            DeviceMName.Clear();
            ArrayList TemptArry = new ArrayList();
            ArrayList TemptArry2 = new ArrayList();
            ArrayList TemptArry3 = new ArrayList();
            // Paths containing mi_00 move to TemptArry and paths containing col03 move to
            // TemptArry3, both in enumeration order; paths matching neither stay in str and are
            // not returned.
            for (int i = 0; i < str.Count; i++)
            {
                if (str[i].ToString().Contains("mi_00"))
                {
                    Attributes = GetDevice(str[i], 2);
                    TemptArry.Add(str[i]);
                    str.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < str.Count; i++)
            {
                if (str[i].ToString().Contains("col03"))
                {
                    TemptArry3.Add(str[i]);
                    str.RemoveAt(i);
                    i--;
                }
            }
            // Mode 1 appends the GetPName and GetMName results to DeviceName and DeviceMName, and
            // VID, PID and version are appended here, so all five lists grow by one per mi_00 path
            // in step.
            for (int j = 0; j < TemptArry.Count; j++)
            {
               
                Define.CompareDevice = GetDevice(TemptArry[j], 1);
                DeviceVID.Add(Define.CompareDevice.VendorID);
                DevicePID.Add(Define.CompareDevice.ProductID);
                DeviceSN.Add(Define.CompareDevice.VersionNumber);
                
            }
            // An entry whose version matches no SNAry value is removed at the same index from
            // every list, and the col03 entry at that index only if one exists. For example, with
            // SNAry {0x0100} and versions {0x0100, 0x0200}, index 1 is removed and j-- re-examines
            // slot 1, now past the end. An empty SNAry keeps every entry.
            for (int j = 0; j < TemptArry.Count; j++)
            {
                
                for (int i = 0; i < ShareCode.SNAry.Length; i++)
                {
                    if (Convert.ToInt32(DeviceSN[j]) == ShareCode.SNAry[i])
                    {
                        break;
                    }
                    if (i + 1 == ShareCode.SNAry.Length)
                    {
                        TemptArry.RemoveAt(j);
                        DeviceName.RemoveAt(j);
                        DeviceMName.RemoveAt(j);
                        DeviceVID.RemoveAt(j);
                        DevicePID.RemoveAt(j);
                        DeviceSN.RemoveAt(j);
                        if (j < TemptArry3.Count)
                        {
                            TemptArry3.RemoveAt(j);
                        }
                        j--;
                        break;
                    }
                }
                
            }

            return new ArrayList[] { TemptArry, DeviceName, DeviceMName, DeviceVID, DevicePID, DeviceSN ,TemptArry3};
        }

        /// <summary>
        /// Uses the two-call SetupDi pattern: the first call has no buffer, is expected to fail and
        /// sets ReqSize, and the second fills oDetail. Returns null if the first call succeeds or
        /// the second fails.
        /// </summary>
        internal static string GetDevicePath(IntPtr hInfoSet, ref NativeMethods.DeviceInterfaceData oInterface)
        {
            uint ReqSize = 0;
            NativeMethods.DeviceInterfaceDetailData oDetail = new NativeMethods.DeviceInterfaceDetailData();
            // The size field must be the fixed header size of the native detail structure for this
            // bitness: 5 on 32-bit, 8 on 64-bit.
            if (IntPtr.Size == 4)
            {
                oDetail.Size = 5;
            }
            else if (IntPtr.Size == 8)
            {
                oDetail.Size = 8;
            }
            //Step 1 get the buffer size
            Boolean result = NativeMethods.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref ReqSize, IntPtr.Zero);
            //Step 2 get the device detail
            Boolean result2 = !result && NativeMethods.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetail, ReqSize, ref ReqSize, IntPtr.Zero);
            if (result2 == true)
            {
                return oDetail.DevicePath;
            }
          
            return null;
        }

        /// <summary>
        /// Opens DevicePath and returns its attributes, also storing them in the shared Attributes
        /// field. FunctionNum 0 reads capabilities and keeps the handle open in OpenHIDHandle, 1
        /// also records names and then closes, and 2 reads capabilities and closes. Any other value
        /// reads no capabilities and leaves the handle open. An empty path returns zeroed
        /// attributes without opening anything.
        /// </summary>
        internal static NativeMethods.HIDD_ATTRIBUTES GetDevice(Object DevicePath, int FunctionNum)
        {
            Attributes = new NativeMethods.HIDD_ATTRIBUTES();
            if (DevicePath.ToString().Length > 0)
            {
                // The handle is opened with no access rights requested and with shared read/write;
                // all attribute and capability queries in this class go through it.
                OpenHIDHandle = NativeMethods.CreateFile(DevicePath.ToString(), 0,
                           NativeMethods.FILE_SHARE_READ | NativeMethods.FILE_SHARE_WRITE,
                           IntPtr.Zero, NativeMethods.OPEN_EXISTING, 0xC0000000, IntPtr.Zero);
                // Size must be set before the attributes query fills the structure.
                Attributes.Size = (ushort)Marshal.SizeOf(Attributes);
                NativeMethods.HidD_GetAttributes(OpenHIDHandle, out Attributes);
                MainPage.Functions.VersionSelect(Attributes.VendorID, Attributes.ProductID, Attributes.VersionNumber);
                switch (FunctionNum)
                {
                    case 0:
                        OpenCapabilities = new NativeMethods.HidCaps();
                        GetDeviceCapabilities(OpenHIDHandle);
                        break;
                    case 1: //Finfo
                        OpenCapabilities = new NativeMethods.HidCaps();
                        GetDeviceCapabilities(OpenHIDHandle);
                        DeviceName.Add(Functions.GetPName());
                        DeviceMName.Add(Functions.GetMName());
                        Functions.CloseHandle(OpenHIDHandle);
                        break;
                    case 2:
                        OpenCapabilities = new NativeMethods.HidCaps();
                        GetDeviceCapabilities(OpenHIDHandle);
                        Functions.CloseHandle(OpenHIDHandle);
                        break;
                }

                return Attributes;

            }


            return new NativeMethods.HIDD_ATTRIBUTES();
        }

        /// <summary>
        /// Fills OpenCapabilities from OpenHIDHandle as GetDevice left it. An invalid handle (-1,
        /// the CreateFile failure value) skips the queries, so the capabilities stay as the caller
        /// reset them.
        /// </summary>
        internal static void GetDeviceCapabilities(IntPtr DeviceHandle)
        {
            PreparsedData2 = IntPtr.Zero;
            try
            {
                if ((int)OpenHIDHandle != -1)
                {

                    NativeMethods.HidD_GetPreparsedData(OpenHIDHandle, ref PreparsedData2);

                    // The preparsed data is freed right after the capabilities are copied out, so
                    // it must not be used past this point.
                    NativeMethods.HidP_GetCaps(PreparsedData2, ref OpenCapabilities);

                    NativeMethods.HidD_FreePreparsedData(PreparsedData2);
                }
            }
            catch (AccessViolationException)
            {
            }

        }

        /// <summary>
        /// Removes one index from str and from the five parallel device lists together so they stay
        /// aligned; the index must be valid in all six.
        /// </summary>
        private static void RemoveAtDevice(int Address)
        {
            str.RemoveAt(Address);
            DeviceName.RemoveAt(Address);
            DeviceMName.RemoveAt(Address);
            DeviceVID.RemoveAt(Address);
            DevicePID.RemoveAt(Address);
            DeviceSN.RemoveAt(Address);

        }
    }
}
