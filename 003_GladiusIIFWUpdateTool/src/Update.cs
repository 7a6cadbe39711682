/*
 * Updates a HID device's firmware through a native transfer library loaded at run time. LoadDll
 * binds the library's exports to delegates and registers a callback that receives each 64-byte
 * input report. That callback sets shared flags for version received, erase done, write
 * acknowledged and error. The sending methods clear the flags, write a packet, then poll them in
 * 10 ms steps for up to 3 s. Run switches the device to bootloader mode and waits for a handle
 * under BOOTLOADER_PID. It updates the bootloader block only when version.ini lists a higher
 * version than the device reports, then always erases and rewrites the app block from Intel HEX
 * records.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows;
using System.Reflection;

namespace Gladius_II_FW_Update_Tool
{
    public class Update
    {
        #region Comm. Api

        /// <summary>
        /// Signatures must match the native exports exactly; LoadDll turns each export address into
        /// one of these with Marshal.GetDelegateForFunctionPointer.
        /// </summary>
        private delegate bool GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage);
        private delegate bool InterruptTransferDelegate_Write(byte[] byteOut, int nLength);
        private delegate bool InterruptTransferDelegate_Read(byte[] byteIn, int nLength);
        private delegate bool CloseHidHandleDelegate();

        /// <summary>
        /// Registers a callback that the library invokes with a pointer to each received report and
        /// its length.
        /// </summary>
        private delegate bool SetInterruptTransferReadEventDelegate(
                            int nLength,
                            [MarshalAs(UnmanagedType.FunctionPtr)]InterruptTransferDelegate_Read_CBfunc CallBackFun);

        private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, int nLength);

        private GetHidHandleDelegate m_GetHidHandle;
        private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
        private InterruptTransferDelegate_Read m_InterruptTransfer_Read;
        private CloseHidHandleDelegate m_CloseHidHandle;
        private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
        /// <summary>
        /// Kept in a field so the delegate stays reachable by the garbage collector for as long as
        /// the native library holds its function pointer.
        /// </summary>
        private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
                                string section,
                                string key,
                                string def,
                                StringBuilder retVal,
                                int size,
                                string filePath);
        #endregion

        #region Constants
        /// <summary>
        /// VID with PID opens the device in normal mode; after the 0x51 packet, Run opens it with
        /// BOOTLOADER_PID instead.
        /// </summary>
        public const int VID = 0x0b05;
        public const int PID = 0x1845;
        public const int BOOTLOADER_PID = 0x1860;
        /// <summary>
        /// USAGE and USAGEPAGE go unchanged to every GetHidHandle call.
        /// </summary>
        private const int USAGE = 0x0001;

        private const int USAGEPAGE = 0xff01;
        
        private const int PACKET_SIZE = 64;

        /// <summary>
        /// With WAIT_TIME 10, a 3000 ms wait is about 300 polls; only time spent sleeping is
        /// counted.
        /// </summary>
        private const int TIME_OUT = 3000;

        private const int WAIT_TIME = 10;

        /// <summary>
        /// Compared with m_iVersion, which is built by concatenating major, two-digit minor and
        /// two-digit revision, so 10001 means major 1, minor 00, revision 01.
        /// </summary>
        private const int ORIGINAL_VERSION = 10001; // original version 1.0.1
        #endregion

        #region Functions

        private string m_strVersion = string.Empty;
        private IntPtr m_handle = IntPtr.Zero;
        private string m_strDllPath = string.Empty;
        /// <summary>
        /// These flags are set by the callback on the library's thread and cleared by the sending
        /// method just before it writes.
        /// </summary>
        private bool m_bGetFwVersion = false;
        private bool m_bEraseFlash = false;
        private bool m_bWriteToFlash = false;
        private int m_iVersion = 0;
        private bool m_bError = false;
        /// <summary>
        /// Copy of the last packet written; firmware newer than ORIGINAL_VERSION must echo it byte
        /// for byte for a write to count as acknowledged.
        /// </summary>
        private byte[] m_byteOutTemp;

        private static Update m_instance = null;
        /// <summary>
        /// Lazily creates the single instance on first call.
        /// </summary>
        public static Update getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Update();
            }
            return m_instance;
        }
        public Update()
        {
            // Any later new Update() replaces the instance that getInstance hands out.
            m_instance = this;
        }

        public void LoadDll()
        {
            // Every export below is looked up in this one module handle.
            m_handle = LoadLibrary("InterruptTransfer.dll");

            IntPtr ipGetHidHandle = GetProcAddress(m_handle, "GetHidHandle");
            m_GetHidHandle = (GetHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                                                             ipGetHidHandle,
                                                             typeof(GetHidHandleDelegate));

            IntPtr ipInterrupt_Write = GetProcAddress(m_handle, "InterruptTransfer_Write");
            m_InterruptTransfer_Write = (InterruptTransferDelegate_Write)Marshal.GetDelegateForFunctionPointer(
                                                                                     ipInterrupt_Write,
                                                                                     typeof(InterruptTransferDelegate_Write));


            IntPtr ipInterruptTransfer_Read = GetProcAddress(m_handle, "InterruptTransfer_Read");
            m_InterruptTransfer_Read = (InterruptTransferDelegate_Read)Marshal.GetDelegateForFunctionPointer(
                                                                                   ipInterruptTransfer_Read,
                                                                                   typeof(InterruptTransferDelegate_Read));

            IntPtr ipCloseHidHandle = GetProcAddress(m_handle, "CloseHidHandle");
            m_CloseHidHandle = (CloseHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(
                                                                   ipCloseHidHandle,
                                                                   typeof(CloseHidHandleDelegate));

            IntPtr ipSetInterruptTransferReadEvent = GetProcAddress(m_handle, "SetInterruptTransferReadEvent");
            m_SetInterruptTransferReadEvent = (SetInterruptTransferReadEventDelegate)Marshal.GetDelegateForFunctionPointer(
                                                                                                      ipSetInterruptTransferReadEvent,
                                                                                                      typeof(SetInterruptTransferReadEventDelegate));


            // The callback delegate is stored first, then registered from a separate thread via
            // InterruptInCBFuncThread.
            m_InterruptTransfer_Read_CBfunc = InterruptTransfer_Read_CBFunc;
            Thread p = new Thread(InterruptInCBFuncThread);
            p.Start();
        }

        public bool GetHandle(int iVid, int iPid)
        {
            // Run treats true as the device being present under the given product ID.
            return m_GetHidHandle(iVid, iPid, USAGE, USAGEPAGE);
        }

        // 當外部有Interrupt IN, EP2 IN
        // Device發送給Host時驅動 DllPath 底層會自動呼叫。
        private void InterruptInCBFuncThread()
        {
            m_SetInterruptTransferReadEvent(PACKET_SIZE, m_InterruptTransfer_Read_CBfunc);
        }

        // 當外部有 Interrupt IN, EP2 IN 時會自動呼叫此函式
        private void InterruptTransfer_Read_CBFunc(IntPtr pByteIn, int nLength)
        {
            try
            {
                byte[] byteIn = new byte[nLength];
                // Copied to a managed array before dispatch; a report shorter than the indexes
                // read below raises an exception, the catch drops it, and the waiting sender times
                // out.
                Marshal.Copy(pByteIn, byteIn, 0, nLength);

                // Get Firmware Version
                if ((byteIn[0] == 0x41) && (byteIn[1] == 0x00))
                {
                    // The version is stored before the flag is raised, so GetDeviceFwVersion reads
                    // a complete m_iVersion once it sees the flag.
                    GetDeviceFwVersion_CBFunc(byteIn);
                    m_bGetFwVersion = true;
                }
                // Erase Flash
                else if ((byteIn[0] == 0x52) && (byteIn[1] == 0x00))
                {
                    m_bEraseFlash = true;
                }
                // Write To Flash (Device bypass)
                else if ((byteIn[0] == 0x53) && (byteIn[1] == 0x00))
                {
                    // Newer firmware echoes the whole write packet, so any byte differing from
                    // m_byteOutTemp leaves the write unacknowledged.
                    if (m_iVersion > ORIGINAL_VERSION)
                    {
                        for (int i = 0; i < PACKET_SIZE; i++)
                            if (byteIn[i] != m_byteOutTemp[i])
                            {
                                m_bWriteToFlash = false;
                                return;
                            }
                    }
                    else
                    {
                        // Older firmware signals a rejected write with 0xff 0xaa in bytes 4 and 5,
                        // the first payload bytes.
                        if ((byteIn[4] == 0xff) && (byteIn[5] == 0xaa))
                        {
                            m_bWriteToFlash = false;
                            return;
                        }
                    }
                    m_bWriteToFlash = true;
                }
                // fail
                else if ((byteIn[0] == 0xff) && (byteIn[1] == 0xaa))
                {
                    // An error report sets m_bError, which lets callers tell a command error from
                    // a plain timeout.
                    m_bError = true;
                }
                else if ((byteIn[4] == 0xff) && (byteIn[5] == 0xaa))
                {
                    m_bError = true;
                }
            }
            catch (Exception)
            {

            }
        }

        private bool CheckSentPackets(bool bFlag)
        {
            int iTimeout = 0;

            while (!bFlag)
            {
                if (iTimeout >= TIME_OUT)
                {
                    return false;
                }
                Thread.Sleep(WAIT_TIME);
                iTimeout = iTimeout + WAIT_TIME;
            }
            return true;
        }

        private void GetDeviceFwVersion_CBFunc(byte[] byteIn)
        {
            // Each byte is rendered as hex digits and then parsed as decimal, so 0x12 reads as 12.
            // A byte with a hex letter, such as 0x1a, makes Convert.ToInt32 throw; the callback's
            // catch swallows it and the version wait times out.
            string strMajor = Convert.ToString(byteIn[5], 16);
            string strMinor = Convert.ToString(byteIn[6], 16);
            string strRevision = Convert.ToString(byteIn[7], 16);

            if (Convert.ToInt32(strMajor) == 0)
            {
                strMajor = "0";
            }
            else if (Convert.ToInt32(strMajor) < 10)
            {
                strMajor = Convert.ToInt32(strMajor).ToString();
            }

            // Minor and revision are padded to two digits so concatenation keeps fixed places;
            // major is not padded.
            if (Convert.ToInt32(strMinor) == 0)
            {
                strMinor = "00";
            }
            else if (Convert.ToInt32(strMinor) < 10)
            {
                strMinor = "0" + Convert.ToInt32(strMinor);
            }

            if (Convert.ToInt32(strRevision) == 0)
            {
                strRevision = "00";
            }
            else if (Convert.ToInt32(strRevision) < 10)
            {
                strRevision = "0" + Convert.ToInt32(strRevision);
            }

            m_strVersion = strMajor + "." + strMinor + "." + strRevision;
            // Example: bytes 5 to 7 of 0x01, 0x02, 0x10 give "1.02.10" and m_iVersion 10210.
            m_iVersion = Convert.ToInt32(strMajor + strMinor + strRevision);
        }

        private bool EnableBootloaderMode()
        {
            // Sends the 0x51 packet and returns without waiting for any reply; Run ignores the
            // result.
            m_bError = false;

            byte[] byteOut = new byte[PACKET_SIZE];

            /////////////////////////////////
            // Set Report ID
            // Byte 0 : 0x51
            byteOut[0] = 0x51;

            // fill simulated data
            for (int i = 1; i < PACKET_SIZE; i++)
            {
                byteOut[i] = 0x00;
            }

            ////////////////////////////////
            // Set temporay buffer
            m_byteOutTemp = new byte[PACKET_SIZE];
            Array.Copy(byteOut, 0, m_byteOutTemp, 0, byteOut.Length);

            bool isOk = m_InterruptTransfer_Write(byteOut, PACKET_SIZE);

            return isOk;
        }

        /// <summary>
        /// Returns 0 if no version report arrives within TIME_OUT, so in Run any positive file
        /// version then counts as newer.
        /// </summary>
        private int GetDeviceFwVersion()
        {
            m_bError = false;
            m_bGetFwVersion = false;

            byte[] byteOut = new byte[PACKET_SIZE];

            // Set Report ID
            // Byte 0 : 0x41
            byteOut[0] = 0x41;

            // fill simulated data
            for (int i = 1; i < PACKET_SIZE; i++)
            {
                byteOut[i] = 0x00;
            }

            ////////////////////////////////
            // Set temporay buffer
            m_byteOutTemp = new byte[PACKET_SIZE];
            Array.Copy(byteOut, 0, m_byteOutTemp, 0, byteOut.Length);

            m_InterruptTransfer_Write(byteOut, PACKET_SIZE);


            int iTimeout = 0;
            while (!m_bGetFwVersion)
            {
                if (iTimeout >= TIME_OUT)
                {
                    return 0;
                }

                Thread.Sleep(WAIT_TIME);
                iTimeout = iTimeout + WAIT_TIME;
            }

            return m_iVersion;            
        }

        private int GetFileFwVersion()
        {
            string strFilePath = Path.GetDirectoryName(
                               Assembly.GetExecutingAssembly().Location)
                               + "\\Upgrade_GladiusII\\";

            StringBuilder strReturn = new StringBuilder(512);
            // Reads Version from section Bootloader of Upgrade_GladiusII\version.ini next to the
            // executable, defaulting to "0".
            GetPrivateProfileString("Bootloader", "Version", "0", strReturn, 512, strFilePath + "version.ini");

            // A non-numeric Version value makes Convert.ToInt32 throw out of Run.
            return Convert.ToInt32(strReturn.ToString());
        }


        /// <summary>
        /// The same 0x52 packet is used for both the bootloader and the app block; the packet
        /// carries no block selector.
        /// </summary>
        private bool EraseFlash()
        {
            m_bError = false;
            m_bEraseFlash = false;

            byte[] byteOut = new byte[PACKET_SIZE];
            
            // Set Report ID
            // Byte 0 : 0x52
            byteOut[0] = 0x52;

            // fill simulated data
            for (int i = 1; i < PACKET_SIZE; i++)
            {
                byteOut[i] = 0x00;
            }

            ////////////////////////////////
            // Set temporay buffer
            m_byteOutTemp = new byte[PACKET_SIZE];
            Array.Copy(byteOut, 0, m_byteOutTemp, 0, byteOut.Length);

            bool isOk = m_InterruptTransfer_Write(byteOut, PACKET_SIZE);

            // wait erase finish
            int iTimeout = 0;
            // Waits for the 0x52 reply; a timeout returns false even if the write call succeeded.
            while (!m_bEraseFlash)
            {
                if (iTimeout >= TIME_OUT)
                {
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                iTimeout = iTimeout + WAIT_TIME;
            }

            return isOk;
        }

        /// <summary>
        /// Returns APP_BLOCK_OK, CAN_NOT_GET_HANDLE, or the first failing code from the bootloader
        /// or app update.
        /// </summary>
        public int Run()
        {
            int iResult = 0;

            // The result is ignored; this opens the normal-mode device so the following 0x51
            // packet reaches it.
            GetHandle(VID, PID);
            EnableBootloaderMode();

            int iTimeout = 0;
            while (true)
            {
                if (GetHandle(VID, BOOTLOADER_PID))
                {
                    break;
                }
                else
                {
                    // The check uses ">", so the wait can last up to 15010 ms before giving up.
                    if (iTimeout > 15 * 1000)
                    {
                        return ReturnCodes.CAN_NOT_GET_HANDLE;
                    }

                    Thread.Sleep(WAIT_TIME);
                    iTimeout = iTimeout + WAIT_TIME;
                }
            }

            int iDeviceFwVersion = GetDeviceFwVersion();
            int iFileFwVersion = GetFileFwVersion();

            // Upgrade Bootloader
            if (iFileFwVersion > iDeviceFwVersion)
            {
                iResult = UpdateBootloaderBlock();

                if (iResult != ReturnCodes.BOOTLOADER_BLOCK_OK)
                {
                    return iResult;
                }

                // After a bootloader update the handle is acquired again under BOOTLOADER_PID with
                // the same 15 s limit before the app block is written.
                iTimeout = 0;
                while (true)
                {
                    if (GetHandle(VID, BOOTLOADER_PID))
                    {
                        break;
                    }
                    else
                    {
                        if (iTimeout > 15 * 1000)
                        {
                            return ReturnCodes.CAN_NOT_GET_HANDLE;
                        }

                        Thread.Sleep(WAIT_TIME);
                        iTimeout = iTimeout + WAIT_TIME;
                    }
                }
            }

            // Upgrade App
            iResult = UpdateAppBlock();

            if (iResult != ReturnCodes.APP_BLOCK_OK)
            {
                return iResult;
            }

            return ReturnCodes.APP_BLOCK_OK;
        }

        private bool WriteToFlash(byte[] byteData)
        {
            m_bError = false;
            m_bWriteToFlash = false;

            // Packet layout: byte 0 is 0x53, bytes 1 to 3 are zero, and the record bytes start at
            // offset 4, so at most 60 bytes fit.
            byte[] byteOut = new byte[PACKET_SIZE];

            // Set Report ID
            // Byte 0 : 0x53
            byteOut[0] = 0x53;

            // fill simulated data
            for (int i = 1; i < PACKET_SIZE; i++)
            {
                byteOut[i] = 0x00;
            }

            ////////////////////////////////
            // Set output buffer
            Array.Copy(byteData, 0, byteOut, 4, byteData.Length);

            ////////////////////////////////
            // Set temporay buffer
            m_byteOutTemp = new byte[PACKET_SIZE];
            // Saved for the echo comparison in InterruptTransfer_Read_CBFunc.
            Array.Copy(byteOut, 0, m_byteOutTemp, 0, byteOut.Length);

            bool isOk = m_InterruptTransfer_Write(byteOut, PACKET_SIZE);

            // wait write ok
            int iTimeout = 0;
            // Returns false on timeout; otherwise it returns the native write's own result.
            while (!m_bWriteToFlash)
            {
                if (iTimeout >= TIME_OUT)
                {
                    return false;
                }

                Thread.Sleep(WAIT_TIME);
                iTimeout = iTimeout + WAIT_TIME;
            }

            return isOk;
        }

        private byte[] HexStringToByteArray(string hex)
        {
            // Reads two characters per byte, so "00000001FF" gives 00 00 00 01 FF; an odd-length
            // string makes the last Substring throw.
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }

            return bytes;
        }

        private int HexStringToInt(string value)
        {
            // Accepts an optional "0x" or "0X" prefix before parsing as hex.
            if (value.ToUpper().StartsWith("0X"))
            {
                value = value.Substring(2);
            }

            return int.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }

        private string IntToHexString(int value)
        {
            // Uppercase hex without padding, so 5 gives "5"; callers pad or trim the result
            // themselves.
            return string.Format("{0:X}", value);
        }

        /// <summary>
        /// Builds an extra record with length 00, a 16-bit value from the record three from the
        /// end, type 06, and an Intel HEX style checksum. Example: "10FF00..." gives 0x10 + 0xFF00
        /// = 0xFF10. Then 0xFF + 0x10 + 6 = 0x115, trimmed to 0x15, whose complement is 0xEB, so
        /// the result is "00FF1006EB". Its bytes sum to 0x200, low byte zero.
        /// </summary>
        private string CalculateCheckSum(string[] strDataArray)
        {
            // Needs at least three records and a record of at least six characters, or indexing
            // and Substring throw.
            string strStep = strDataArray[strDataArray.Length - 3];

            // Step
            string strStepHigh = strStep.Substring(2, 4);
            // Characters 2 to 5 are the 16-bit address field of the record and characters 0 to 1
            // its byte count.
            int iStepHigh = HexStringToInt(strStepHigh);

            string strStepLow = strStep.Substring(0, 2);
            int iStepLow = HexStringToInt(strStepLow);

            string strTemp = IntToHexString(iStepHigh + iStepLow);

            if (strTemp.Length < 4)
            {
                if (strTemp.Length == 1)
                {
                    strTemp = "000" + strTemp;
                }
                else if (strTemp.Length == 2)
                {
                    strTemp = "00" + strTemp;
                }
                else if (strTemp.Length == 3)
                {
                    strTemp = "0" + strTemp;
                }
            }
            else
            {
                // Keeps only the low 16 bits, so a carry past 0xFFFF is dropped.
                strTemp = strTemp.Substring(strTemp.Length - 4, 4);
            }

            int iTemp = HexStringToInt(strTemp);



            string strTempHigh = strTemp.Substring(0, 2);
            int iTempHigh = HexStringToInt(strTempHigh);

            string strTempLow = strTemp.Substring(2, 2);
            int iTempLow = HexStringToInt(strTempLow);

            string strCheckSum = IntToHexString(iTempHigh + iTempLow + 0x06);

            if (strCheckSum.Length < 2)
            {
                strCheckSum = "0" + strCheckSum;
            }
            else
            {
                // Keeps the low byte of the sum.
                strCheckSum = strCheckSum.Substring(strCheckSum.Length - 2, 2);
            }

            int iCheckSum = HexStringToInt(strCheckSum);
            // The two's complement makes all bytes of the record sum to zero mod 256; a sum of 00
            // gives 256, "100", trimmed to "00".
            string strComplement = IntToHexString(Math.Abs(256 - iCheckSum));

            if (strComplement.Length < 2)
            {
                strComplement = "0" + strComplement;
            }
            else
            {
                strComplement = strComplement.Substring(strComplement.Length - 2, 2);
            }

            string strResult = "00" + strTemp + "06" + strComplement;

            return strResult;
        }

        // strBlock is Bootloader or App
        private string[] ReadHexData(string strBlock)
        {
            // Looks up the HEX file name under section strBlock, key Name, in
            // Upgrade_GladiusII\version.ini, then opens Upgrade_GladiusII\<strBlock>\<Name>.hex.
            string strFilePath = Path.GetDirectoryName(
                               Assembly.GetExecutingAssembly().Location)
                               + "\\Upgrade_GladiusII\\";

            StringBuilder strReturn = new StringBuilder(512);
            GetPrivateProfileString(strBlock, "Name", "", strReturn, 512, strFilePath + "version.ini");

            strFilePath = Path.GetDirectoryName(
                               Assembly.GetExecutingAssembly().Location)
                               + "\\Upgrade_GladiusII\\" + strBlock + "\\";

            StreamReader sr = new StreamReader(strFilePath + strReturn.ToString() + ".hex");

            List<string> strData = new List<string>();
            string strLine = string.Empty;

            while ((strLine = sr.ReadLine()) != null)
            {
                // Blank lines are skipped so they never become empty records.
                if (strLine.Equals(""))
                {
                    continue;
                }
                else
                {
                    // Drops the first character of each line, with no check that it is really a
                    // colon.
                    strLine = strLine.Substring(1);  // Ignore 0x3A(:)
                    strData.Add(strLine);
                }
            }

            sr.Close();

            string[] strDatas = strData.ToArray();

            return strDatas;
        }

        /// <summary>
        /// Erases, then sends every record of the Bootloader HEX file in order, one packet each.
        /// </summary>
        private int UpdateBootloaderBlock()
        {
            bool bResult = false;

            // Erase bootloader block

            bResult = EraseFlash();

            if (!bResult)
            {
                // m_bError set means the device replied with an error report; otherwise the wait
                // simply timed out.
                if (m_bError)
                {
                    return ReturnCodes.BOOTLOADER_BLOCK_ERASE_CMD_ERROR;
                }

                return ReturnCodes.BOOTLOADER_BLOCK_ERASE_FAILED;
            }


            // Write bootloader block data to device
            ////////////////////////////////////////

            // read hex data from file
            string[] strData = ReadHexData("Bootloader");

            for (int i = 0; i < strData.Length; i++)
            {
                byte[] tempData = HexStringToByteArray(strData[i]);
                bResult = WriteToFlash(tempData);

                if (!bResult)
                {
                    if (m_bError)
                    {
                        return ReturnCodes.BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                    }

                    // A failed write of the end-of-file record still counts as success and ends
                    // the loop; a failure on any other record aborts.
                    if (strData[i].Equals("00000001FF"))
                    {
                        break;
                    }
                    else
                    {
                        return ReturnCodes.BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED;
                    }
                }
            }

            return ReturnCodes.BOOTLOADER_BLOCK_OK;
        }

        /// <summary>
        /// Erases, then sends App records in order. At the end-of-file record it sends a
        /// CalculateCheckSum record, then the end-of-file record itself, and returns; records after
        /// it are never sent.
        /// </summary>
        private int UpdateAppBlock()
        {
            bool bResult = false;

            // Erase app block

            bResult = EraseFlash();

            if (!bResult)
            {
                if (m_bError)
                {
                    return ReturnCodes.APP_BLOCK_ERASE_CMD_ERROR;
                }

                return ReturnCodes.APP_BLOCK_ERASE_FAILED;
            }

            // Write app fw data to device
            ////////////////////////////////////////
            string[] strData = ReadHexData("App");

            for (int i = 0; i < strData.Length; i++)
            {
                byte[] tempData = HexStringToByteArray(strData[i]);

                // This step is check sum process
                if (strData[i].Equals("00000001FF"))
                {
                    // The checksum record is derived from the record three from the end of the
                    // file.
                    string strCheckSumRecord = CalculateCheckSum(strData);

                    tempData = HexStringToByteArray(strCheckSumRecord);

                    bResult = WriteToFlash(tempData);

                    if (!bResult)
                    {
                        if (m_bError)
                        {
                            return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                        }

                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED;
                    }

                    // Send last package
                    tempData = HexStringToByteArray("00000001FF");

                    bResult = WriteToFlash(tempData);

                    // Only a device error report fails this final write; a timeout on it still
                    // returns APP_BLOCK_OK.
                    if (m_bError)
                    {
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                    }

                    return ReturnCodes.APP_BLOCK_OK;
                }

                // Ordinary data records; any timeout or error report here aborts the whole update.
                bResult = WriteToFlash(tempData);

                if (!bResult)
                {
                    if (m_bError)
                    {
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                    }

                    return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED;
                }
            }
            ////////////////////////////////////////

            return ReturnCodes.APP_BLOCK_OK;
        }

        #endregion
    }
}
