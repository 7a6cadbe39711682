/*
 * Drives the whole upgrade over USB HID through functions bound from a native DLL. LoadDll binds
 * the exports and registers a read callback. Run then asks the device to enter bootloader mode,
 * waits for it to answer under the bootloader product ID and compares its firmware version with
 * version.ini. It writes the bootloader block only when the file is newer, and writes the
 * application block every time. Each command sends one 64-byte packet, keeps a copy in
 * m_byteOutTemp, clears a flag and polls until the callback sets that flag or the timeout passes;
 * LoadDll must run before Run, since every delegate is null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;         //因為要取得目錄位置
using System.Runtime.InteropServices;
using System.Threading;

namespace FW_Upgrde_503
{
    /// <summary>
    /// Shared through getInstance; all upgrade state lives in instance fields and persists between
    /// Run calls.
    /// </summary>
    public class Update
    {        
        /*Product ID*/
        public const int VID = 0xb15;
        public const int PID = 0x1856;
        /// <summary>
        /// Run opens the device under PID first, then polls GetHandle with BOOTLOADER_PID after the
        /// enable command; both flash blocks are written only after that second handle is found.
        /// </summary>
        public const int BOOTLOADER_PID = 0x1861;
        /************/

        /* For get handle */
        private const int USAGE = 1;
        /// <summary>
        /// USAGE and USAGEPAGE are passed unchanged to every GetHidHandle call, alongside the VID
        /// and PID.
        /// </summary>
        private const int USAGEPAGE = 0xFF01;
        /******************/

        /* InterruptTransfer Length */
        private const int PACKET_SIZE = 64;
        /****************************/

        /* For CheckSentPackets delay time */
        private const int TIME_OUT = 5000;
        /// <summary>
        /// Each reply wait sleeps WAIT_TIME ms at a time until TIME_OUT ms have been counted, so at
        /// most 500 sleeps; the count adds nominal sleep times, so the real wait can run longer.
        /// </summary>
        private const int WAIT_TIME = 10;
        /// <summary>
        /// Threshold in the joined integer form built by GetDeviceFwVersion_CBFunc, e.g. 1.00.01
        /// gives 10001: above it a write reply must echo the whole packet, at or below it 0xFF 0xAA
        /// in bytes 4–5 marks a failed write.
        /// </summary>
        private const int ORIGINAL_VERSION = 10001;
        /***********************************/

        /* Delegate */
        private Boolean m_bGetFwVersion = false;
        /// <summary>
        /// These flags and m_bGetFwVersion are set by the read callback and polled by the sending
        /// methods, which clear them right before writing so an earlier reply can't count as the
        /// answer to the new command.
        /// </summary>
        private Boolean m_bEraseFlash = false;
        private Boolean m_bWriteToFlash = false;

        private String m_strVersion = String.Empty;
        /// <summary>
        /// Joined integer version from the last version reply; the callback reads it to pick how
        /// write replies are checked, so GetDeviceFwVersion must run before any block is written.
        /// It starts at 0, which counts as the older rule.
        /// </summary>
        private int m_iVersion = 0;

        /// <summary>
        /// State of the application hex walk: 0 before the first ordinary line and after the
        /// "00000001FF" line, 1 after an ordinary line, 2 after the "04000005000100C135" line. It
        /// selects the type and offset used by CalculateCheckSum and carries over into the next
        /// Run.
        /// </summary>
        private int iHexIndex = 0;
        /// <summary>
        /// Set only by the callback on an error report and cleared at the start of each command;
        /// after a failed wait, callers check it to return a command-error code instead of a plain
        /// failure code.
        /// </summary>
        private Boolean m_bError = false;
        private Boolean m_bLastIndex = false;

        private delegate Boolean CloseHidHandleDelegate();
        private delegate Boolean GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage);       //UsagePage Hid at "0xFF01"
        private delegate Boolean InterruptTransferDelegate_Read(Byte[] byteIn, int nLength);
        private delegate Boolean InterruptTransferDelegate_Write(Byte[] byteOut, int nLength);
        private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, int nLength);
        private delegate Boolean SetInterruptTransferReadEventDelegate(int nLength, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfunc CallBackFun);

        private GetHidHandleDelegate m_GetHidHandle;
        private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
        private InterruptTransferDelegate_Read m_InterruptTransfer_Read;
        private CloseHidHandleDelegate m_CloseHidHandle;
        private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable and isn't
        /// collected while the DLL can still call it.
        /// </summary>
        private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;
        /**********/

        /* For check last Packet */
        private Byte[] m_byteOutTemp = null;
        /*************************/

        static Update m_instance;

        /* DLL dir */
        private IntPtr m_handle = IntPtr.Zero;
        private String m_strDllPath = String.Empty;
        /***********/

        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        public static extern void OutputDebugString(string message);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary( IntPtr hModule);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, String filePath);
        /// <summary>
        /// Registers the newest instance as the shared one, so a later getInstance returns it
        /// instead of creating another.
        /// </summary>
        public Update()
        {
            m_instance = this;
        }
        /// <summary>
        /// Creates the instance on first use; MainWindow reaches Update only through this method.
        /// </summary>
        public static Update getInstance()
        {
            if (m_instance == null)
                m_instance = new Update();

            return m_instance;
        }

        /// <summary>
        /// Loads the DLL by name through the normal DLL search path and binds five exports to
        /// delegates; a missing export gives IntPtr.Zero, for which GetDelegateForFunctionPointer
        /// throws. It ends by registering the read callback.
        /// </summary>
        public void LoadDll()
        {

            m_handle = LoadLibrary("InterruptTransfer_503.dll");

            IntPtr funcaddr_GetHidHandle = GetProcAddress(m_handle, "GetHidHandle");
            m_GetHidHandle = (GetHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(funcaddr_GetHidHandle, typeof(GetHidHandleDelegate));

            IntPtr funcaddr_InterruptTransfer_Write = GetProcAddress(m_handle, "InterruptTransfer_Write");
            m_InterruptTransfer_Write = (InterruptTransferDelegate_Write)Marshal.GetDelegateForFunctionPointer(funcaddr_InterruptTransfer_Write, typeof(InterruptTransferDelegate_Write));

            IntPtr funcaddr_InterruptTransfer_Read = GetProcAddress(m_handle, "InterruptTransfer_Read");
            m_InterruptTransfer_Read = (InterruptTransferDelegate_Read)Marshal.GetDelegateForFunctionPointer(funcaddr_InterruptTransfer_Read, typeof(InterruptTransferDelegate_Read));

            IntPtr funcaddr_CloseHidHandle = GetProcAddress(m_handle, "CloseHidHandle");
            m_CloseHidHandle = (CloseHidHandleDelegate)Marshal.GetDelegateForFunctionPointer(funcaddr_CloseHidHandle, typeof(CloseHidHandleDelegate));

            IntPtr funcaddr_SetInterruptTransferReadEvent = GetProcAddress(m_handle, "SetInterruptTransferReadEvent");
            m_SetInterruptTransferReadEvent = (SetInterruptTransferReadEventDelegate)Marshal.GetDelegateForFunctionPointer(funcaddr_SetInterruptTransferReadEvent, typeof(SetInterruptTransferReadEventDelegate));

            m_InterruptTransfer_Read_CBfunc = new InterruptTransferDelegate_Read_CBfunc(InterruptTransfer_Read_CBFunc);         
            // The registration call runs on its own thread, and LoadDll returns without waiting
            // for it.
            Thread th2 = new Thread(InterruptInCBFuncThread);
            th2.Start();
        }

        /// <summary>
        /// Returns the DLL's result for opening the device with the given IDs; Run polls it with
        /// BOOTLOADER_PID to detect the device in bootloader mode.
        /// </summary>
        public Boolean GetHandle(int iVid, int iPid)
        {
            return m_GetHidHandle(iVid, iPid, USAGE, USAGEPAGE);
        }

        void InterruptInCBFuncThread()
        {
            // Registers the callback for reads of PACKET_SIZE bytes.
            m_SetInterruptTransferReadEvent(PACKET_SIZE, m_InterruptTransfer_Read_CBfunc);
        }

        /// <summary>
        /// Routes each report by its first two bytes: 0x41 00 stores the version, 0x52 00
        /// acknowledges an erase, 0x53 00 checks a write, and any other report with 0xFF 0xAA at
        /// bytes 0–1 or 4–5 sets m_bError. Every exception is swallowed, so a short or malformed
        /// report leaves the flags unset and the waiting command times out.
        /// </summary>
        private void InterruptTransfer_Read_CBFunc(IntPtr pByteIn, int nLength)
        {
            try
            {
                Byte[] byteData = new Byte[nLength];
                Marshal.Copy(pByteIn, byteData, 0, nLength);

                // GetFwVersion.
                if ((byteData[0] == 0x41) && (byteData[1] == 0x00))
                {
                    // The version is stored before the flag is set, so GetDeviceFwVersion reads a
                    // complete m_iVersion once it sees the flag.
                    GetDeviceFwVersion_CBFunc(byteData);
                    m_bGetFwVersion = true;
                }
                // EraseFlash.
                else if ((byteData[0] == 0x52) && (byteData[1] == 0x00))
                {               
                    m_bEraseFlash = true;
                }
                // WriteToFlash.
                else if ((byteData[0] == 0x53) && (byteData[1] == 0x00))
                {
                    // Here the reply must match all 64 bytes of m_byteOutTemp; on any difference
                    // m_bWriteToFlash stays false and WriteToFlash times out.
                    if (m_iVersion > ORIGINAL_VERSION)
                    {
                        // Check last packet.
                        for (int i = 0; i < PACKET_SIZE; i++)
                        {
                            if (byteData[i] != m_byteOutTemp[i])
                            {
                                m_bWriteToFlash = false;
                                return;
                            }
                        }
                    }                
                    else
                    {
                        //End Error.
                        if ((byteData[4] == 0xFF) && (byteData[5] == 0xAA))
                        {
                            // This leaves m_bError false, so after the timeout the caller reports
                            // the plain write-failed code, not the command-error code.
                            m_bWriteToFlash = false;
                            return;
                        }
                    }
                    m_bWriteToFlash = true;
                }
                // Error.
                else if ((byteData[0] == 0xFF) && (byteData[1] == 0xAA) || ((byteData[4] == 0xFF) && (byteData[5] == 0xAA)))
                {       
                    // && binds tighter than ||, so this matches 0xFF 0xAA at bytes 0–1 or at bytes
                    // 4–5; only reports whose first two bytes match no command reach this test.
                    m_bError = true;
                }
            }
            catch (System.Exception)
            {

            }
        }

        private Boolean CheckSentPackets(Boolean bFlag)
        {
            int nTotalTime = 0;
            while (bFlag == false)
            {
                if (nTotalTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                nTotalTime += WAIT_TIME;
            }
            return true;
        }

        /// <summary>
        /// Reads bytes 5–7 as two hex digits each and parses those digits again as decimal, so 0x12
        /// counts as 12; byte 4 is converted but not used. Revision and internal are padded to two
        /// digits, so bytes 0x01 0x00 0x02 give "1.00.02" and 10002. A byte holding a digit a–f
        /// makes Convert.ToInt32 throw; the callback swallows it, the flag stays unset and
        /// GetDeviceFwVersion returns 0.
        /// </summary>
        private void GetDeviceFwVersion_CBFunc(Byte[] byteIn)
        {
            String strMajor = Convert.ToString(byteIn[4], 16);
            String strMinor = Convert.ToString(byteIn[5], 16);
            String strRevision = Convert.ToString(byteIn[6], 16);
            String strInternal = Convert.ToString(byteIn[7], 16);

            if(Convert.ToInt32(strMinor) == 0)
                strMinor = "0";
            else if (Convert.ToInt32(strMinor) < 10)
                strMinor = Convert.ToInt32(strMinor).ToString();

            if (Convert.ToInt32(strRevision) == 0)
                strRevision = "00";
            else if (Convert.ToInt32(strRevision) < 10)
                strRevision = "0" + Convert.ToInt32(strRevision).ToString();

            if (Convert.ToInt32(strInternal) == 0)
                strInternal = "00";
            else if (Convert.ToInt32(strInternal) < 10)
                strInternal = "0" + Convert.ToInt32(strInternal).ToString();

            m_strVersion = strMinor + "." + strRevision + "." + strInternal;
            // The parts are joined without dots, so a minor part of 0 drops out as a leading zero:
            // 0.05.03 gives 503.
            m_iVersion = Convert.ToInt32(strMinor + strRevision + strInternal);
        }

        /*  Command PC --> device
         *  0x51 for "Enable Cypress BootloaderMode"
         */
        private Boolean EnableBootloaderMode()
        {
            m_bError = false;
        
            Byte[] byteOut = new Byte[PACKET_SIZE];
            byteOut[0] = 0x51;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            // Every command keeps a copy of its packet here; only the write-reply check in the
            // callback reads it.
            m_byteOutTemp = new byte[PACKET_SIZE];
            System.Array.Copy(byteOut, 0, m_byteOutTemp, 0, byteOut.Length);

            // Returns only whether the write succeeded, and no reply is awaited; Run instead waits
            // for the device to answer under BOOTLOADER_PID.
            return m_InterruptTransfer_Write(byteOut, PACKET_SIZE);
        }

        /*  Command PC --> device
         *  0x41 for "Get Device Firmware Version"
         */
        private int GetDeviceFwVersion()
        {
            m_bError = false;
            m_bGetFwVersion = false;

            Byte[] byteOut = new Byte[PACKET_SIZE];
            byteOut[0] = 0x41;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;

            m_byteOutTemp = new byte[PACKET_SIZE];
            System.Array.Copy(byteOut, 0, m_byteOutTemp, 0, byteOut.Length);

            Boolean bRet = m_InterruptTransfer_Write(byteOut, PACKET_SIZE);

            int nTotalTime = 0;
            // A timeout returns 0, and any positive file version is greater than that, so Run then
            // rewrites the bootloader block.
            while (m_bGetFwVersion == false)
            {
                if (nTotalTime >= TIME_OUT)
                    return 0;
                Thread.Sleep(WAIT_TIME);
                nTotalTime += WAIT_TIME;
            }

            return m_iVersion;
        }

        /*  Parse Version.ini
         *  Parse device firmware version from file.
         */
        private int GetFileFwVersion()
        {
            // Reads the Version key of the Bootloader section from version.ini in a fixed
            // subfolder of the executable's directory. The value must be in the joined integer
            // form, e.g. 10002. A missing file or key gives the default "0", which never exceeds
            // the device version, so the bootloader block is skipped; a non-numeric value makes
            // Convert.ToInt32 throw.
            string strDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Upgrade_Pugio\";          

            StringBuilder returnString = new StringBuilder(512);
            GetPrivateProfileString("Bootloader", "Version", "0", returnString, 512, strDir + @"version.ini");

            return Convert.ToInt32(returnString.ToString());
        }

        /*  Command PC --> device
         *  0x52 for "Erase Cypress Bootloader Block"
         */
        private bool EraseFlash()
        {
            // UpdateBootloaderBlock and UpdateAppBlock both send this same erase packet.
            m_bError = false;
            m_bEraseFlash = false;

            Byte[] byteOut = new Byte[PACKET_SIZE];
            byteOut[0] = 0x52;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;        

            m_byteOutTemp = new byte[PACKET_SIZE];
            System.Array.Copy(byteOut, 0, m_byteOutTemp, 0, byteOut.Length);

            Boolean bRet = m_InterruptTransfer_Write(byteOut, PACKET_SIZE);

            int nTotalTime = 0;
            while (m_bEraseFlash == false)
            {
                if (nTotalTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                nTotalTime += WAIT_TIME;
            }

            // Reached only after the erase reply has arrived; the result is then the write call's
            // own result.
            return bRet;
        }

        /*  Command PC --> device
         *  0x53 for "Write To Cypress Bootloader Block"
         */
        private Boolean WriteToFlash(byte[] byteData)
        {
            m_bError = false;
            m_bWriteToFlash = false;

            Byte[] byteOut = new Byte[PACKET_SIZE];
            byteOut[0] = 0x53;
            byteOut[1] = 0x00;
            byteOut[2] = 0x00;
            byteOut[3] = 0x00;
            // The record bytes start at offset 4, after the 0x53 header, and the rest of the
            // packet stays zero; a record longer than 60 bytes makes Array.Copy throw.
            System.Array.Copy(byteData, 0, byteOut, 4, byteData.Length);

            m_byteOutTemp = new byte[PACKET_SIZE];
            System.Array.Copy(byteOut, 0, m_byteOutTemp, 0, byteOut.Length);

            Boolean bRet = m_InterruptTransfer_Write(byteOut, PACKET_SIZE);

            int nTotalTime = 0;
            while (m_bWriteToFlash == false)
            {
                if (nTotalTime >= TIME_OUT)
                    return false;
                Thread.Sleep(WAIT_TIME);
                nTotalTime += WAIT_TIME;
            }

            return bRet;
        }

        /*  Parse 
         *  Transform string to byte[] hex data.
         */
        private byte[] HexStringToByteArray(String hex)
        {
            // Takes two characters per byte, so "0C94" gives 0x0C 0x94; an odd length makes the
            // last Substring throw, and a non-hex pair makes Convert.ToByte throw.
            int iNumberChars = hex.Length;
            byte[] bytes = new byte[iNumberChars / 2];
            for (int i = 0; i < iNumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
        /*  Convert string to int.
         */
        private int HexStringToInt( String value )
        {
            // Accepts an optional 0x prefix in either case, so "0x1F" and "1F" both give 31.
            if(value.ToUpper().StartsWith("0X"))
                value = value.Substring(2);
            return int.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }

        /*  Convert int to string.
         */
        private String IntToHexString(int value)
        {
            // The result is uppercase and unpadded, so 10 gives "A"; callers pad or trim it
            // themselves.
            return String.Format("{0:X}", value);
        }

        /*  Calculate Check sum data.
         *  
         *  ex:
         *  ":0E1FF0000C94030791000C9443000C947A00251124BEE0"
         *  This check sum data is in the left-most of the whole string in last sequence. (E0)
         *  Length + Database + E0 = Sum of this sequence.
         *  0E + 1FF0 + 00 + 0C94030791000C9443000C947A00251124BE = E0
         *  
         *  The data will end with a newline character (ASCII character LF; 0x0A)
         * 
         *  Different with last address.
         *  
         *  ex:
         *  ":020000040001F9"
         *  Use firmware to upgrade that will got wrong check sum data
         *  20 + 00 + 00 = Sum of this sequence.
         *  
         *  Fix with left-most of the whole string + 6 for the case.
         *  20 + 00 + 00 + 6 = 26  --> -26 = E6 --> 256-26 = 230 = E6
        */
        private String CalculateCheckSum(String[] strDataArray, int iIndex)
        {
            // Works on the line before iIndex, so iIndex must be at least 1 or this index throws.
            String strData = strDataArray[iIndex - 1];

            // Characters 2–5 and 0–1 of that line are read as hex and added; for the example line
            // above, 0x1FF0 + 0x0E = 0x1FFE.
            String strLength = strData.Substring(2, 4);
            int iLength = HexStringToInt(strLength);

            String strSequence = strData.Substring(0, 2);
            int iSequence = HexStringToInt(strSequence);

            String strResult = IntToHexString(iLength + iSequence);

            // Keeps exactly four hex digits: a carry past 0xFFFF is cut off, and short results get
            // leading zeros, so 0x3E becomes "003E".
            if (strResult.Length >= 4)
                strResult = strResult.Substring(strResult.Length - 4, 4);
            else
            {
                if (strResult.Length == 1)
                    strResult = "000" + strResult;
                else if (strResult.Length == 2)
                    strResult = "00" + strResult;
                else if (strResult.Length == 3)
                    strResult = "0" + strResult;
            }

            int intData = HexStringToInt(strResult);

            // The four digits split into two bytes, 0x1F and 0xFE in the example.
            String strHighBit = strResult.Substring(0, 2);
            int iHighBit = HexStringToInt(strHighBit);

            String strLowBit = strResult.Substring(2, 2);
            int iLowBit = HexStringToInt(strLowBit);

            String strAnswer = null;

            // The added constant follows iHexIndex (6 for 1, 7 for 2) and matches the type placed
            // in the returned line; in the example 0x1F + 0xFE + 6 = 0x123, trimmed below to 0x23.
            // Any other iHexIndex leaves strAnswer null, and UpdateAppBlock calls this method only
            // with 1 or 2.
            if (iHexIndex == 1)
                strAnswer = IntToHexString(iHighBit + iLowBit + 6);
            if(iHexIndex == 2)
                strAnswer = IntToHexString(iHighBit + iLowBit + 7);

            if (strAnswer.Length >= 2)
                strAnswer = strAnswer.Substring(strAnswer.Length - 2, 2);
            else
                strAnswer = "0" + strAnswer;

            int intAnswer = HexStringToInt(strAnswer);

            // Takes 256 minus that byte and keeps two digits, so 0 gives "00" instead of "100"; in
            // the example 256 − 0x23 = 0xDD.
            String strResult2 = IntToHexString(Math.Abs(256 - intAnswer));

            if (strResult2.Length >= 2)
                strResult2 = strResult2.Substring(strResult2.Length - 2, 2);
            else
                strResult2 = "0" + strResult2;

            String strReturn = null;

            // Builds a five-byte line: 00, the four-digit sum, 06 or 07, then the checksum byte.
            // The example gives "001FFE06DD", or "001FFE07DC" when iHexIndex is 2.
            if (iHexIndex == 1)
                strReturn = "00" + strResult + "06" + strResult2;
            if (iHexIndex == 2)
                strReturn = "00" + strResult + "07" + strResult2;

            return strReturn;
        }

        /*  Parse hex file.
         *  
         *  Read from filename.hex file.
         */
        private String[] ReadHexData(String strBlock)
        {
            // Looks up the Name key of the strBlock section in version.ini and opens <Name>.hex
            // from the strBlock subfolder. A missing Name gives an empty file name; a missing file
            // makes StreamReader throw, and Run lets that exception through.
            string strDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Upgrade_Pugio\";          

            StringBuilder returnString = new StringBuilder(512);
            GetPrivateProfileString(strBlock, "Name", "", returnString, 512, strDir + @"version.ini");

            String strDir2 =  System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Upgrade_Pugio\"+ strBlock + @"\";

            StreamReader sr = new StreamReader(strDir2 + returnString.ToString() + ".hex");
            List<String> strList = new List<String>();
            String line = String.Empty;

            // Empty lines are skipped and every other line loses its first character, so
            // ":00000001FF" becomes "00000001FF", the form the update loops compare against.
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Equals(""))
                    continue;
                line = line.Substring(1);
                strList.Add(line);
            }
            sr.Close();

            return strList.ToArray();
        }

        /*  Update bootloader block.
         *  
         *  ex:
         *  ":02000412001FE5";"1FC00";"0C941A10";"0C946510""0C946510";"0C946510";"0C946510""0C946510";"0C946510";"0C946510";"0C946510""0C946510"
         */
        private int UpdateBootloaderBlock()
        {
            Boolean bRet = false;

            //Erase flash.
            bRet = EraseFlash();
            // When the erase wait fails, the command-error code is returned if the device sent an
            // error report, otherwise the plain erase-failed code.
            if (bRet == false)
            {
                if (m_bError == true)
                    return ReturnCodes.BOOTLOADER_BLOCK_ERASE_CMD_ERROR;
                return ReturnCodes.BOOTLOADER_BLOCK_ERASE_FAILED;
            }

            //[02000000AF4F"
            String[] strHexData = ReadHexData("Bootloader");

            // Each hex line is sent as-is, one packet per line, in file order.
            for (int i = 0; i < strHexData.Length; i++)
            {
                //[AF4F00020120C20C93340420C20C933404"
                byte[] byteData = HexStringToByteArray(strHexData[i]);
                bRet = WriteToFlash(byteData);
                if (bRet == false)                       
                {
                    if (m_bError == true)
                        return ReturnCodes.BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                    // A failed reply to the "00000001FF" line still ends the loop with
                    // BOOTLOADER_BLOCK_OK; a failure on any other line aborts the block.
                    if (strHexData[i].Equals("00000001FF"))
                        break;
                    return ReturnCodes.BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED;
                }
            }         

            return ReturnCodes.BOOTLOADER_BLOCK_OK;
        }

        /*  Update application block.
         * 
         *  According to Hex files to determine the structure.
         */
        private int UpdateAppBlock()
        {
            Boolean bRet = false;
            Boolean bRet2 = false;
            // byteTemp carries the record computed at a "020000040001F9" line until a later
            // "04000005000100C135" line sends it; it is still null if that second line comes
            // first.
            Byte[] byteTemp = null;

            //Erase flash.
            bRet2 = EraseFlash();
            if (bRet2 == false)
            {
                if (m_bError == true)
                    return ReturnCodes.APP_BLOCK_ERASE_CMD_ERROR;
                return ReturnCodes.APP_BLOCK_ERASE_FAILED;
            }

            //[:020000040000FA";":100000000C9446010C945F010C945F010C945F010C945F01E4"]//hex
            String[] strHexData = ReadHexData("App");

            // Ordinary lines are sent raw and set iHexIndex to 1; the two fixed lines add computed
            // records, and the "00000001FF" line ends the block.
            for (int i = 0; i < strHexData.Length; i++)
            {
                //[020000040000FA101F91900D92108D92902D9210EF91E091FC91088F80
                byte[] byteData = HexStringToByteArray(strHexData[i]);

                // This runs only after an ordinary line (iHexIndex not 0). The computed record for
                // the previous line is built now but held in byteTemp, and only the fixed line
                // itself is sent here.
                if (strHexData[i].Equals("020000040001F9")  && iHexIndex != 0)
                {
                    String strAnswer = CalculateCheckSum(strHexData, i);
                    byteData = HexStringToByteArray(strAnswer);
                    byteTemp = byteData;

                    byteData = HexStringToByteArray("020000040001F9");
                    bRet2 = WriteToFlash(byteData);
                    if (bRet2 == false)
                    {
                        if (m_bError == true)
                            return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED;
                    }
                }
                else if (strHexData[i].Equals("04000005000100C135"))
                {
                    // Sends this line, then the record held since the "020000040001F9" line, then
                    // a second computed record of type 07 built from the line before this one.
                    byteData = HexStringToByteArray("04000005000100C135");
                    bRet2 = WriteToFlash(byteData);
                    if (bRet2 == false)
                    {
                        if (m_bError == true)
                            return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED;
                    }

                    byteData = byteTemp;
                    bRet = WriteToFlash(byteData);
                    if (bRet == false)
                    {
                        if (m_bError == true)
                            return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED;
                    }

                    // Setting 2 before CalculateCheckSum selects type 07 and offset 7; the next
                    // ordinary line sets it back to 1.
                    iHexIndex = 2;
                    String strAnswer = CalculateCheckSum(strHexData, i);
                    byteData = HexStringToByteArray(strAnswer);

                    bRet2 = WriteToFlash(byteData);
                    if (bRet2 == false)
                    {
                        if (m_bError == true)
                            return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED;
                    }

                    // If this line is the last in the file, the result is a command error even
                    // when all three writes succeeded.
                    if (strHexData.Length - 1 == i)
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                }
                else if (strHexData[i].Equals("00000001FF"))
                {
                    // Resets iHexIndex for the next run and ends the block here, so any lines
                    // after it are never sent. The write's own result isn't checked; only m_bError
                    // can turn this into a failure code.
                    iHexIndex = 0;
                    byteData = HexStringToByteArray("00000001FF");
                    bRet = WriteToFlash(byteData);
                    if (m_bError == true)
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                    return ReturnCodes.APP_BLOCK_OK;
                }                              
                else
                {
                    iHexIndex = 1;

                    bRet = WriteToFlash(byteData);
                    if (bRet == false)
                    {
                        if (m_bError == true)
                            return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR;
                        return ReturnCodes.APP_BLOCK_WRITE_TO_FLASH_FAILED;
                    }
                }
            }

            // Reached only when the file has no "00000001FF" line.
            return ReturnCodes.APP_BLOCK_OK;
        }

        public int Run()
        {
            Boolean bRet = false;

            int iReturn = 0;

            // Both results are discarded: the enable command is sent regardless, and success is
            // judged only by the device later answering under BOOTLOADER_PID.
            bRet = GetHandle(VID, PID);
            bRet = EnableBootloaderMode();      


            int nTotalTime = 0;
            // Polls for about 25 s, 2501 checks because the limit uses <=, before giving up with
            // CAN_NOT_GET_HANDLE.
            while (GetHandle(VID, BOOTLOADER_PID) == false)
            {
                if (nTotalTime <= 25000)
                {
                    Thread.Sleep(WAIT_TIME);
                    nTotalTime += WAIT_TIME;
                }
                else  //time out   
                    return ReturnCodes.CAN_NOT_GET_HANDLE;
            }

            // Must come before any block write, because it sets m_iVersion, which decides how the
            // callback checks write replies.
            int iDeviceVersion = GetDeviceFwVersion();

            int iFileVersion = GetFileFwVersion();

            // Both values are in the joined integer form: file 10002 against device 10001 rewrites
            // the bootloader block, while an equal or older file skips to the application block.
            if (iFileVersion > iDeviceVersion)
            {
                iReturn = UpdateBootloaderBlock();
                if (iReturn != ReturnCodes.BOOTLOADER_BLOCK_OK)
                    return iReturn;

                nTotalTime = 0;
                // After the bootloader block, waits again for the bootloader handle with the same
                // limit before writing the application block.
                while (GetHandle(VID, BOOTLOADER_PID) == false)
                {
                    if (nTotalTime <= 25000)
                    {
                        Thread.Sleep(WAIT_TIME);
                        nTotalTime += WAIT_TIME;
                    }
                    else  //time out   
                        return ReturnCodes.CAN_NOT_GET_HANDLE;
                }
            }

            // The application block is written on every run, whether or not the bootloader block
            // was.
            iReturn = UpdateAppBlock();
            if (iReturn != ReturnCodes.APP_BLOCK_OK)
                return iReturn;
            else
                return ReturnCodes.APP_BLOCK_OK;
        }
    }
}
