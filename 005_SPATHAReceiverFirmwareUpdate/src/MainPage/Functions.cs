/*
 * Static helpers for talking to a HID device over feature reports, plus a few file and text
 * utilities. VersionSelect fills shared static fields: command strings, report ID, delay and the
 * byte offsets inside a report. SetFeature, GetFeature and Send, and the byte reader/writer
 * ReadWriteByte, then read those fields. Each feature transfer opens the device path through
 * HIDFunction, sends or reads one report, busy-waits with DelayTime and closes the handle. So
 * HIDFunction.OpenCapabilities and Attributes must describe the target device before Send or
 * ReadWriteByte size their buffers from them. The rest converts between raw binary and
 * address-triplet files, registers raw input for a window, maps virtual key codes to Language
 * tables and trims strings.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace MainPage
{
    internal partial class Functions
    {
        #region "Variable"
        /// <summary>
        /// Target value for DelayTime: the stopwatch reading in milliseconds at which the wait
        /// ends. It is shared by every call of DelayTime.
        /// </summary>
        static long WatchTemp = 0;
        /// <summary>
        /// Never reset: DelayTime stops and restarts it, so ElapsedMilliseconds keeps growing
        /// across calls. Waits are therefore measured from the current reading, not from zero.
        /// </summary>
        static Stopwatch WatchTime = new Stopwatch();
        /// <summary>
        /// Buffer for the HID string queries. GetMName and GetPName replace it with a fresh
        /// zero-filled array of the same 127 bytes before each query.
        /// </summary>
        static byte[] Pstr = new byte[127];
        static string ShowPStr = "";
        /// <summary>
        /// Buffer length passed to the HID string calls; it matches Pstr's 127 bytes.
        /// </summary>
        static uint length = 127;

        /// <summary>
        /// str and FeatureArr are parallel: str[i] labels the command text in FeatureArr[i]. Both
        /// stay null until VersionSelect matches a version.
        /// </summary>
        internal static string[] str;
        internal static string[] FeatureArr;
        /// <summary>
        /// Byte offsets used by ReadWriteByte: MReadL and MWriteH receive the low and high address
        /// bytes and MRWRD the data byte to write. MDataADD and SDataADD are the reply indexes read
        /// in modes 0 and 2. The initial values equal the ones VersionSelect sets, and each must be
        /// below the feature report length.
        /// </summary>
        internal static int MDataADD = 2, SDataADD = 2, MWriteH = 4, MReadL = 2, MRWRD = 3;
        /// <summary>
        /// Sentinel -1 that VersionSelect copies into RAMHiByte and RAMLowByte.
        /// </summary>
        static int NoneRAMHiByte = -1, NoneRAMLowByte = -1;
        internal static int eepromlength;
        internal static string FlashCommand, FlashCommand_2, LEDReset, UpFirmware, ChipName;
        internal static int RAMHiByte, RAMLowByte;
        /// <summary>
        /// First byte of the GetFeature requests made by ReadWriteByte; it stays 0 unless set
        /// elsewhere.
        /// </summary>
        internal static byte ReportID;
        internal static int CreateCount = 0;
        internal static int MainVersion = 0;
        /// <summary>
        /// Position in the FlashLED cycle: 0 through 5 while flashing, and back to 0 after the
        /// reset command or an empty path.
        /// </summary>
        internal static int FlashLEDTIMES = 0;
        internal static int ProgressValue = 0;
        internal static int EvvezoUpdateStatus = 0;
        internal static bool PlugDevice = false;
        /// <summary>
        /// result keeps the outcome of the latest HidD_SetFeature call made by SetFeature or
        /// HIDSetFeature. Result is only assigned false, on SetFeature's empty-path branch.
        /// </summary>
        static bool Result, result;
        #endregion

        #region "Function"
        /// <summary>
        /// Loads the command profile only when Version lies in 0x1800–0x1899 or 0x2000–0x2099; VID
        /// and PID are not read. For example 0x1805 loads it, while 0x1900 leaves every field with
        /// its previous value, so FlashCommand and the others can still be null.
        /// </summary>
        internal static void VersionSelect(int VID, int PID, int Version)
        {
            if ((Version >= 0x1800 && Version <= 0x1899) || (Version >= 0x2000 && Version <= 0x2099))
            {
                str = new string[] { "重新啟動滑鼠", "載入新設定值", "停止執行Script", "進入功能測試模式", "退出功能測試模式", "關閉所有LED燈號", "開啟所有LED燈號", "關閉單一LED燈號", "開啟單一LED燈號", "重新讀取LED設定", "切換滑鼠組態設定" };
                // Each entry is comma-separated hex text for Send. Entries ending in a comma need
                // a final byte appended by the caller; Send's RemoveEmptyEntries drops the empty
                // field left by the trailing comma.
                FeatureArr = new string[] { "00,C4,01", "00,C4,00", "00,C4,02", "00,C4,06,01", "00,C4,06,00", "00,C4,03,03,00", "00,C4,03,03,01", "00,C4,03,00,", "00,C4,03,01,", "00,C4,03,03,03", "00,C4,07," };
                ReportID = 0x00;
                // 0x4000 is 16384.
                eepromlength = 0x4000;
                FlashCommand = "00,C4,03,03,00";
                FlashCommand_2 = "00,C4,03,03,01";
                LEDReset = "00,C4,03,03,03";
                UpFirmware = "00,C4,05";
                // The chip name is the first entry of UpdateFirmware.UpFirmwareNArr, so that array
                // must be filled before this runs.
                ChipName = UpdateFirmware.UpFirmwareNArr[0x0];
                RAMHiByte = NoneRAMHiByte;
                RAMLowByte = NoneRAMLowByte;
                MainVersion = 0x1;
                // Milliseconds SetFeature and GetFeature busy-wait after each transfer.
                Define.CommandDelay = 4;
                MDataADD = 2;
                SDataADD = 2;
                MWriteH = 4;
                MReadL = 2;
                MRWRD = 3;
            }
        }
        /// <summary>
        /// Builds a zero-filled request of Length bytes: byte 0 is the report ID and byte 1 a
        /// command byte chosen by SN, the device version number from ReadWriteByte. Listed versions
        /// get 0x00,0xDF, version 0xE gets 0x01,0x80, and any other version only sets byte 0 to 0.
        /// Length 0 returns an empty array; a listed SN or 0xE needs Length of at least 2, or the
        /// index throws IndexOutOfRangeException.
        /// </summary>
        internal static byte[] RBuffer(int SN, int Length)
        {
            var Buffer = new byte[Length];
            if (Buffer.Length > 0x0)
            {
                // WBuffer holds the same version list, so a version that reads through one header
                // byte pair writes through its matching pair.
                switch (SN)
                {
                    case 0x1:
                    case 0x603:
                    case 0x604:
                    case 0x704:
                    case 0x705:
                    case 0x706:
                    case 0x707:
                    case 0x708:
                    case 0x709:
                    case 0x710:
                    case 0x711:
                    case 0x801:
                    case 0x901:
                    case 0x1001:
                    case 0x1202:
                    case 0x1203:
                    case 0x1204:
                    case 0x1205:
                    case 0x1206:
                    case 0x1207:
                    case 0x1208:
                    case 0x1301:
                    case 0x1401:
                    case 0x1402:
                    case 0x1501:
                    case 0x1502:
                    case 0x1503:
                    case 0x1504:
                    case 0x1701:
                    case 0x1801:
                    case 0x1802:
                    case 0x1901:
                    case 0x2001:
                    case 0x2002:
                    case 0x2200:
                    case 0x2301:
                        Buffer[0x0] = 0x0;
                        Buffer[0x1] = 0xdf;
                        break;
                    case 0xe:
                        Buffer[0x0] = 0x1;
                        Buffer[0x1] = 0x80;
                        break;
                    default:
                        Buffer[0x0] = 0x0;
                        break;
                }
            }
            return Buffer;
        }
        /// <summary>
        /// Write-request header, laid out like RBuffer: listed versions get 0x00,0xDE, version 0xE
        /// gets 0x01,0x7F, and any other version only byte 0 = 0. The same Length rules apply.
        /// </summary>
        internal static byte[] WBuffer(int SN, int Length)
        {
            var Buffer = new byte[Length];
            if (Buffer.Length > 0x0)
            {
                switch (SN)
                {
                    case 0x1:
                    case 0x603:
                    case 0x604:
                    case 0x704:
                    case 0x705:
                    case 0x706:
                    case 0x707:
                    case 0x708:
                    case 0x709:
                    case 0x710:
                    case 0x711:
                    case 0x801:
                    case 0x901:
                    case 0x1001:
                    case 0x1202:
                    case 0x1203:
                    case 0x1204:
                    case 0x1205:
                    case 0x1206:
                    case 0x1207:
                    case 0x1208:
                    case 0x1301:
                    case 0x1401:
                    case 0x1402:
                    case 0x1501:
                    case 0x1502:
                    case 0x1503:
                    case 0x1504:
                    case 0x1701:
                    case 0x1801:
                    case 0x1802:
                    case 0x1901:
                    case 0x2001:
                    case 0x2002:
                    case 0x2200:
                    case 0x2301:
                        Buffer[0x0] = 0x0;
                        Buffer[0x1] = 0xde;
                        break;
                    case 0xe:
                        Buffer[0x0] = 0x1;
                        Buffer[0x1] = 0x7f;
                        break;
                    default:
                        Buffer[0x0] = 0x0;
                        break;
                }
            }
            return Buffer;
        }
        /// <summary>
        /// Parses up to four hex digits into an address. The last two digits form the low byte and
        /// any leading one or two digits form the high byte. Example: "1A3" gives low "A3" = 163
        /// and high "1" = 1, so 163 + 256 = 419 (0x1A3). Invalid hex or an overflow returns -1. The
        /// highest possible result is 0xFFFF.
        /// </summary>
        internal static int WRByte(string Address)
        {
            try
            {
                var ReadStr = new string[0x2];
                // An empty string leaves ReadStr[0] null, and Convert.ToByte(null, 16) yields 0,
                // so "" parses to 0.
                if (Address.Length == 0x1) ReadStr[0x0] = Address.Substring(Address.Length - 0x1);
                else if (Address.Length >= 0x2) ReadStr[0x0] = Address.Substring(Address.Length - 0x2);
                var SN = Convert.ToByte(ReadStr[0x0], 0x10);
                byte SN1 = 0x0;
                // Only lengths 3 and 4 add a high byte. For a longer string such as "12345" only
                // the last two digits count, giving 0x45 = 69.
                if (Address.Length == 0x3)
                {
                    ReadStr[0x1] = Address.Substring(0, 0x1);
                    SN1 = Convert.ToByte(ReadStr[0x1], 0x10);
                }
                else if (Address.Length == 0x4)
                {
                    ReadStr[0x1] = Address.Substring(0, 0x2);
                    SN1 = Convert.ToByte(ReadStr[0x1], 0x10);
                }
                return Convert.ToInt32(SN) + 0x100 * Convert.ToInt32(SN1);
            }
            catch (ArithmeticException)
            {
                return -0x1;
            }
            catch (FormatException)
            {
                return -0x1;
            }
        }
        internal static string GetMName()
        {
            // The HID call below reads from HIDFunction.OpenHIDHandle, so a device must already be
            // open. Its return value is ignored; on failure the fresh buffer stays zero and the
            // method falls back to Define.BasicMouse.
            Pstr = new byte[Pstr.Length];
            NativeMethods.HidD_GetManufacturerString(HIDFunction.OpenHIDHandle, Pstr, length);
            ShowPStr = string.Empty;
            // Each nonzero byte is decoded alone with BIG5 and zero bytes are skipped, so the zero
            // high bytes of a UTF-16 string drop out: bytes 'A',0,'B',0 give "AB". The final byte
            // of the buffer is never examined.
            for (var i = 0x0; i < Pstr.Length - 0x1; i++)
            {
                if (Convert.ToInt32(Pstr[i]) != 0x0) ShowPStr += Encoding.GetEncoding("BIG5").GetString(Pstr, i, 0x1);
            }
            if (ShowPStr.Length > 0x0)
            {
                if ((ShowPStr.CompareTo("\t\u0004")) != 0) return ShowPStr;
                else return Define.BasicMouse;
            }
            else return Define.BasicMouse;
        }
        /// <summary>
        /// Same steps as GetMName, but it queries the product string of the open handle.
        /// </summary>
        internal static string GetPName()
        {
            Pstr = new byte[Pstr.Length];
            NativeMethods.HidD_GetProductString(HIDFunction.OpenHIDHandle, Pstr, length);
            ShowPStr = string.Empty;
            for (var i = 0x0; i < Pstr.Length - 0x1; i++)
            {
                // Byte-wise BIG5 decoding as in GetMName; zero bytes are skipped and the last
                // buffer byte is ignored.
                if (Convert.ToInt32(Pstr[i]) != 0x0) ShowPStr += Encoding.GetEncoding("BIG5").GetString(Pstr, i, 0x1);
            }
            if (ShowPStr.Length > 0x0)
            {
                if ((ShowPStr.CompareTo("\t\u0004")) != 0) return ShowPStr;
                else return Define.BasicMouse;
            }
            else return Define.BasicMouse;
        }
        /// <summary>
        /// Busy-waits Delay milliseconds on the calling thread. The end point is the current
        /// elapsed reading plus Delay: with 1000 ms already counted and Delay 4, it spins until
        /// 1004. Delay of zero or less returns at once.
        /// </summary>
        internal static void DelayTime(long Delay)
        {
            WatchTemp = 0;
            // Stop then Start resumes the stopwatch without clearing it, which is why the target
            // is taken relative to the current reading.
            WatchTime.Stop();
            WatchTime.Start();
            WatchTemp = WatchTime.ElapsedMilliseconds;
            WatchTemp += Delay;
            do { } while (WatchTemp > WatchTime.ElapsedMilliseconds);
        }
        /// <summary>
        /// The body is empty; calling it has no effect.
        /// </summary>
        internal static void ISPDLLLoad()
        {

        }
        /// <summary>
        /// Opens DevicePath through HIDFunction.GetDevice, sends one feature report whose byte 0 is
        /// the report ID, waits Define.CommandDelay and closes the handle. It returns the
        /// HidD_SetFeature result. An empty path returns false without opening anything.
        /// </summary>
        internal static bool SetFeature(byte[] SFBuffer, object DevicePath)//送出封包
        {
            if (DevicePath.ToString().Length > 0x0)
            {
                HIDFunction.GetDevice(DevicePath, 0x0);
                // The report length always comes from the capabilities of the device just opened;
                // a shorter SFBuffer is padded with zeros to that length.
                if (SFBuffer.Length < HIDFunction.OpenCapabilities.FeatureReportByteLength)
                {
                    // Array.Resize replaces only this method's reference, so the caller's array
                    // keeps its length and contents.
                    Array.Resize(ref SFBuffer, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                }
                result = NativeMethods.HidD_SetFeature(HIDFunction.OpenHIDHandle, SFBuffer, (uint)HIDFunction.OpenCapabilities.FeatureReportByteLength);
                DelayTime(Define.CommandDelay);
                // The handle is closed on every call; the next transfer opens the path again.
                CloseHandle(HIDFunction.OpenHIDHandle);
                return result;
            }
            else return Result = false;
        }
        /// <summary>
        /// Sends a feature report and polls for a reply of ReturnLength bytes. Checkbyte must be
        /// less than ReturnLength, or the index throws when a short failure buffer comes back.
        /// Delay is the wait in ms before each read (P302 passes it; 150 when left out).
        /// </summary>
        internal static byte[] HIDSetFeature(byte[] SFBuffer, object DevicePath, object HIDDevicePath, int ReturnLength, byte ReturnID, int Checkbyte, long Delay = 0x96)
        {
            // Counts attempts: the loop ends after the fifth send or as soon as
            // FFBuffer[Checkbyte] is 0xB0. If the reply matches on the second attempt, exactly two
            // reports are sent.
            int CountForRetry = 0x0;
            // An empty DevicePath returns this zero-filled array of ReturnLength bytes without any
            // transfer.
            byte[] FFBuffer = new byte[ReturnLength];
            if (DevicePath.ToString().Length > 0x0)
            {
                do
                {
                    CountForRetry++;
                    HIDFunction.GetDevice(DevicePath, 0x0);
                    // Unlike SetFeature, SFBuffer is not padded here. The length passed is still
                    // the report length from the capabilities, so callers pass a buffer of that
                    // full size.
                    result = NativeMethods.HidD_SetFeature(HIDFunction.OpenHIDHandle, SFBuffer, (uint)HIDFunction.OpenCapabilities.FeatureReportByteLength);
                    CloseHandle(HIDFunction.OpenHIDHandle);
                    // The wait (150 ms unless the caller gives another) lets the device prepare the
                    // reply before it is read.
                    DelayTime(Delay);
                    // The reply is read from HIDDevicePath, which may differ from the DevicePath
                    // that received the command.
                    FFBuffer = GetFeature(ReturnID, HIDDevicePath, ReturnLength);
                } while ((CountForRetry != 0x5) && (FFBuffer[Checkbyte] != 0xb0));
                // The last reply is returned whether or not it matched, so callers recheck
                // Checkbyte themselves.
                return FFBuffer;
            }
            else return FFBuffer;
        }
        /// <summary>
        /// Reads one feature report of ByteLength bytes with ID placed in byte 0. Callers treat
        /// byte 0 equal to 0xFF as failure.
        /// </summary>
        internal static byte[] GetFeature(byte ID, object DevicePath, int ByteLength)
        {
            if (DevicePath.ToString().Length > 0x0)
            {
                HIDFunction.GetDevice(DevicePath, 0x0);
                var B = new byte[ByteLength];
                // ByteLength 0 skips the transfer and falls through to the one-byte failure reply
                // at the end.
                if (B.Length != 0x0)
                {
                    B[0x0] = ID;
                    var Result = NativeMethods.HidD_GetFeature(HIDFunction.OpenHIDHandle, B, (uint)ByteLength);
                    DelayTime(Define.CommandDelay);
                    CloseHandle(HIDFunction.OpenHIDHandle);
                    // On success the driver-filled buffer is returned as is; on failure only byte
                    // 0 is overwritten with 0xFF.
                    if (Result) return B;
                    else
                    {
                        B[0x0] = 0xff;
                        return B;
                    }
                }
            }
            // An empty path also ends here. The failure reply is then a single byte, so callers
            // that index past byte 0 must check its length or byte 0 first.
            return new byte[] { 0xff };
        }
        /// <summary>
        /// Parses comma-separated hex text into a report and sends it with SetFeature. It returns
        /// one of the fixed status strings, or "" when the text is null, empty or has no fields.
        /// Example: "00,C4,05" becomes {0x00,0xC4,0x05,0x00}, and SetFeature then pads it with
        /// zeros to the report length.
        /// </summary>
        internal static string Send(string FeatureBData, object DevicePath)
        {
            try
            {
                if (string.Equals(FeatureBData, null) == false && FeatureBData.Length != 0x0)
                {
                    var Data = new string[HIDFunction.OpenCapabilities.FeatureReportByteLength];
                    var Seperator = new[] { ',' };
                    // Split is capped at the report length; when there are more fields, the last
                    // element keeps the rest with its commas. That element then fails hex parsing
                    // and yields the format-error message. A report length of 0 makes Split return
                    // no fields, so the method returns "".
                    Data = FeatureBData.Split(Seperator, Data.Length, StringSplitOptions.RemoveEmptyEntries);
                    // B is one byte longer than the field count, so it always ends with an extra
                    // zero byte.
                    var B = new byte[Data.Length + 0x1];
                    if (Data.Length != 0x0)
                    {
                        for (var i = 0x0; i < Data.Length; i++)
                        {
                            try
                            {
                                // A value above FF, such as "100", overflows (an
                                // ArithmeticException) and returns the first message. Non-hex text
                                // raises FormatException and returns the second.
                                B[i] = Convert.ToByte(Data[i], 0x10);
                            }
                            catch (ArithmeticException)
                            {
                                return "參數錯誤!參數只接受16進制!";
                            }
                            catch (FormatException)
                            {
                                return "命令格式錯誤!";
                            }
                        }
                        bool NoError;
                        // The path is checked again here, so an empty path gives the failure
                        // message rather than "".
                        if (DevicePath.ToString().Length > 0x0) NoError = SetFeature(B, DevicePath); else NoError = false;
                        if (NoError) return "命令成功!";
                        return "命令失敗!";
                    }
                }
                return "";
            }
            catch (IndexOutOfRangeException)
            {
                return "命令失敗!";
            }
        }
        /// <summary>
        /// Meant to be called repeatedly. Counts 0–5 send FlashCommand on even counts and
        /// FlashCommand_2 on odd counts, six sends in all, and return true. The seventh call sends
        /// LEDReset, resets the counter and returns false. Send results are not checked.
        /// </summary>
        internal static bool FlashLED(object DevicePath)
        {
            // An empty path during flashing resets the counter and returns false without sending.
            // In the reset branch below, the path is not checked here and Send rejects an empty
            // path itself.
            if (FlashLEDTIMES < 0x6)
            {
                if (DevicePath.ToString().Length > 0x0)
                {
                    if (FlashLEDTIMES % 0x2 == 0x0) Send(FlashCommand, DevicePath);
                    else Send(FlashCommand_2, DevicePath);
                }
                else
                {
                    FlashLEDTIMES = 0x0;
                    return false;
                }
                FlashLEDTIMES++;
            }
            else
            {
                Send(LEDReset, DevicePath);
                FlashLEDTIMES = 0x0;
                return false;
            }
            return true;
        }
        internal static void CloseHandle(IntPtr Handle)
        {
            NativeMethods.CloseHandle(Handle);
        }
        /// <summary>
        /// Reads or writes one byte at a hex address given as text. It returns four strings: [0]
        /// data in hex and [1] the address, four digits in modes 0–1 and at least two in modes 2–3.
        /// [2] is never set and [3] is "00" after a read. A failed step leaves entries null, and a
        /// failed send in modes 0 and 3 returns {"00","00","00","FF"}.
        /// </summary>
        internal static string[] ReadWriteByte(string Address, string AddData, object DevicePath, int ReadorWrite, int BackorForward)//Read=0,Write=1,AddrL=2,DataL=3,
        {
            var ReData = new string[4];
            int Adr;
            // The buffer size comes from the capabilities of the device last opened through
            // HIDFunction. A zero size returns four nulls.
            var B = new byte[HIDFunction.OpenCapabilities.FeatureReportByteLength];
            if (B.Length != 0x0)
            {
                try
                {
                    // BackorForward 0 moves to the next address and 1 to the previous one; any
                    // other value keeps it. Example: "00FF" with 0 gives 256, so the low byte is 0
                    // and the high byte is 1.
                    if (BackorForward == 0x0) Adr = WRByte(Address) + 0x1;
                    else if (BackorForward == 0x1) Adr = WRByte(Address) - 0x1;
                    else if (BackorForward == 0x2) Adr = WRByte(Address);
                    else Adr = WRByte(Address);
                    // Only the upper end is clamped. An invalid address gives WRByte's -1, so Adr
                    // can be -2, -1 or 0. A negative Adr makes Convert.ToByte overflow, and the
                    // ArithmeticException handler returns the still-empty array.
                    if (Adr > 0xffff) Adr = 0xffff;
                    if (ReadorWrite == 0x0)
                    {
                        // Mode 0: RBuffer supplies the header for the device version before the
                        // address bytes go to the MReadL and MWriteH offsets.
                        B = RBuffer(HIDFunction.Attributes.VersionNumber, B.Length);
                        B[MReadL] = Convert.ToByte(Adr % 0x100);
                        B[MWriteH] = Convert.ToByte(Adr / 0x100);
                        if (!SetFeature(B, DevicePath)) return new[] { "00", "00", "00", "FF" };
                        B = GetFeature(ReportID, DevicePath, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                        // Byte 0 equal to 0xFF is GetFeature's failure mark; in that case the
                        // array comes back with null entries.
                        if (B[0x0] != 0xff)
                        {
                            ReData[0x0] = Convert.ToString(string.Format("{0:X2}", B[MDataADD]));
                            ReData[0x1] = Convert.ToString(string.Format("{0:X4}", Adr));
                            ReData[0x3] = "00";
                        }
                    }
                    else if (ReadorWrite == 0x1)
                    {
                        // Mode 1 uses the write header from WBuffer with the same address offsets.
                        B = WBuffer(HIDFunction.Attributes.VersionNumber, B.Length);
                        B[MReadL] = Convert.ToByte(Adr % 0x100);
                        B[MWriteH] = Convert.ToByte(Adr / 0x100);
                        // AddData must parse to 0–255. Invalid text gives -1 and "1FF" gives 511;
                        // both overflow and end in the handler with an empty array.
                        B[MRWRD] = Convert.ToByte(WRByte(AddData));
                        if (!SetFeature(B, DevicePath)) return ReData;
                        // For versions 0x2200–0x2301 a feature report is read after the write and
                        // its contents are discarded.
                        if ((HIDFunction.Attributes.VersionNumber >= 0x2200) && (HIDFunction.Attributes.VersionNumber <= 0x2301))
                            GetFeature(ReportID, DevicePath, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                        ReData[0x1] = Convert.ToString(string.Format("{0:X4}", Adr));
                        // The data reported back is the caller's own text, or "00" when it was
                        // empty, not a value read from the device.
                        if ((AddData.CompareTo("")) == 0) ReData[0x0] = "00";
                        else ReData[0x0] = AddData;
                    }
                    else if (ReadorWrite == 0x2)
                    {
                        // Modes 2 and 3 start from the zero-filled buffer rather than RBuffer or
                        // WBuffer. Only the low address byte is sent: 0x1A3 goes out as 0xA3.
                        B[0x1] = 0xc5;
                        B[0x2] = 0x1;
                        B[0x3] = Convert.ToByte(Adr % 0x100);
                        if (!SetFeature(B, DevicePath)) return ReData;
                        B = GetFeature(ReportID, DevicePath, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                        // The data byte is taken from the reply whatever its first byte. A
                        // one-byte failure reply makes this index throw, and the
                        // IndexOutOfRangeException handler returns the partly filled array.
                        ReData[0x0] = Convert.ToString(string.Format("{0:X2}", B[SDataADD]));
                        ReData[0x1] = Convert.ToString(string.Format("{0:X2}", Adr));
                        ReData[0x3] = "00";
                    }
                    else if (ReadorWrite == 0x3)
                    {
                        B[0x1] = 0xc5;
                        B[0x2] = 0x0;
                        B[0x3] = Convert.ToByte(Adr % 0x100);
                        B[0x4] = Convert.ToByte(WRByte(AddData));
                        // Mode 3 places the data byte at index 4, right after the low address
                        // byte. AddData follows the same 0–255 rule as mode 1.
                        if (!SetFeature(B, DevicePath)) return new[] { "00", "00", "00", "FF" };
                        if ((HIDFunction.Attributes.VersionNumber >= 0x2200) && (HIDFunction.Attributes.VersionNumber <= 0x2301))
                            GetFeature(ReportID, DevicePath, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                        ReData[0x1] = Convert.ToString(string.Format("{0:X2}", Adr));
                        if ((AddData.CompareTo("")) == 0) ReData[0x0] = "00";
                        else ReData[0x0] = AddData;
                    }
                    // Any other ReadorWrite value sends nothing and returns four nulls.
                    return ReData;
                }
                catch (ArgumentException)
                {
                    return ReData;
                }
                catch (ArithmeticException)
                {
                    return ReData;
                }
                catch (FormatException)
                {
                    return ReData;
                }
                catch (IndexOutOfRangeException)
                {
                    return ReData;
                }
            }
            else return ReData;
        }
        /// <summary>
        /// Converts between a raw binary file and a triplet file, writing the result next to the
        /// input with the same base name. The triplet file has a two-byte little-endian count
        /// followed by address-low, address-high and value triplets. DatorBin 0 turns triplets into
        /// .bin, 1 turns binary into .dat, and any other value returns the parameter-error message
        /// after reading the file. Existing outputs are overwritten.
        /// </summary>
        internal static string ConvertToBin(string FileAddress, int DatorBin)
        {
            var Iarr1 = new ArrayList();
            FileStream Fs;
            var arrBuffe = new ArrayList();
            if (FileAddress != "")
            {
                try
                {
                    // Opening a missing file throws FileNotFoundException, which is an
                    // IOException, so that case gets the I/O message from the handler at the end.
                    var FileStream = new FileStream(FileAddress, FileMode.Open);
                    if (File.Exists(FileAddress))
                    {
                        using (var Reader = new BinaryReader(FileStream))
                        {
                            int FileLength = Convert.ToInt32(Reader.BaseStream.Length);
                            byte ByteRead = 0x0;
                            for (var i = 0x0; i < FileLength; i++)
                            {
                                ByteRead = Reader.ReadByte();
                                Iarr1.Add(ByteRead);
                            }
                            Reader.Close();
                        }
                        FileStream.Close();
                        int addressLow, addressHigh;
                        byte countLow, countHigh;
                        switch (DatorBin)
                        {
                            case 0x0:
                                // The output size comes from the file length, not the header:
                                // (Count − 2) / 3 slots. Every triplet address must be below that
                                // count, and the file must be the header plus whole triplets.
                                for (var i = 0x0; ((Iarr1.Count - 0x2) / 0x3) > i; i++) arrBuffe.Add(0x0);
                                for (var i = 0x0; (Iarr1.Count - 0x2) > i; i += 0x3)
                                {
                                    addressLow = Convert.ToInt32(Iarr1[0x2 + i]);
                                    addressHigh = Convert.ToInt32(Iarr1[0x3 + i]);
                                    // Example: triplets (00,00,AA) and (01,00,BB) give a two-byte
                                    // .bin containing AA BB. A repeated address keeps the later
                                    // value.
                                    arrBuffe[addressLow + addressHigh * 0x100] = Iarr1[0x4 + i];
                                }
                                FileAddress = Path.GetDirectoryName(FileAddress) + "\\" + Path.GetFileNameWithoutExtension(FileAddress);
                                Fs = new FileStream(FileAddress + ".bin", FileMode.Create);
                                using (var BinWriter = new BinaryWriter(Fs))
                                {
                                    // Bytes go straight to Fs; disposing the BinaryWriter at the
                                    // end of the using block closes Fs as well.
                                    for (var i = 0x0; arrBuffe.Count > i; i++) Fs.WriteByte(Convert.ToByte(arrBuffe[i]));
                                }
                                Fs.Close();
                                arrBuffe.Clear();
                                Iarr1.Clear();
                                return "轉換成BIN檔成功";
                            case 0x1:
                                // The input must be under 65536 bytes, because the count and
                                // address high bytes must fit in one byte each. Example: {11,22}
                                // becomes 02 00 00 00 11 01 00 22.
                                countLow = Convert.ToByte((Iarr1.Count) % 0x100);
                                countHigh = Convert.ToByte((Iarr1.Count) / 0x100);
                                arrBuffe.Add(countLow);
                                arrBuffe.Add(countHigh);
                                for (var i = 0x0; Iarr1.Count > i; i++)
                                {
                                    addressLow = Convert.ToByte(i % 0x100);
                                    addressHigh = Convert.ToByte(i / 0x100);
                                    arrBuffe.Add(addressLow);
                                    arrBuffe.Add(addressHigh);
                                    arrBuffe.Add(Iarr1[i]);
                                }
                                Fs = new FileStream(Path.GetDirectoryName(FileAddress) + "\\" + Path.GetFileNameWithoutExtension(FileAddress) + ".dat", FileMode.Create);
                                using (var BinWriter = new BinaryWriter(Fs))
                                {
                                    for (var i = 0x0; arrBuffe.Count > i; i++) BinWriter.BaseStream.WriteByte(Convert.ToByte(arrBuffe[i]));
                                    BinWriter.Flush();
                                    BinWriter.Close();
                                }
                                Fs.Close();
                                arrBuffe.Clear();
                                Iarr1.Clear();
                                return "轉換成DAT檔成功";
                            default:
                                return "參數錯誤!";
                        }
                    }
                    else return "檔案不存在!";
                }
                catch (IOException)
                {
                    return "I/0錯誤!";
                }
            }
            else return "沒有選擇檔案!";
        }
        /// <summary>
        /// Pads the binary form of Data to at least eight digits and returns Length digits starting
        /// at Start, counted from the leftmost digit. Example: 0x2C gives "00101100"; Start 2 with
        /// Length 3 takes "101", which returns 5. Values above 255 make the string longer, so Start
        /// then counts from their own highest bit.
        /// </summary>
        internal static int ConvertToBinary(int Data, int Start, int Length)
        {
            var Binary = Convert.ToString(Data, 0x2);
            if (Binary.Length < 0x8)
            {
                for (var i = Binary.Length; i < 0x8; i++) Binary = Binary.Insert(0x0, "0");
            }
            Data = Convert.ToInt32(Binary.Substring(Start, Length), 0x2);
            return Data;
        }
        internal static unsafe void unRegRawInput(IntPtr Handle)
        {
            try
            {
                // Usage page 1 with usages 2 and 6 are the mouse and keyboard collections of the
                // HID usage tables. This removes both registrations for the window.
                RawHIDInput.RAWINPUTDEV[] rawInputDevice = new RawHIDInput.RAWINPUTDEV[2];

                rawInputDevice[0].usUsagePage = 0x01;
                rawInputDevice[0].usUsage = 0x02;
                rawInputDevice[0].dwFlags = RawHIDInput.RIDEV.REMOVE;
                rawInputDevice[0].hwndTarget = Handle;

                rawInputDevice[1].usUsagePage = 0x01;
                rawInputDevice[1].usUsage = 0x06;
                rawInputDevice[1].dwFlags = RawHIDInput.RIDEV.REMOVE;
                rawInputDevice[1].hwndTarget = Handle;

                // sizeof on the struct is why the method is unsafe. On failure the Win32 error
                // code is wrapped in Win32Exception.
                if (!NativeMethods.RegisterRawInputDevices(
                    rawInputDevice, 2,
                    (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    throw new System.ComponentModel.Win32Exception(
                     System.Runtime.InteropServices.Marshal.GetLastWin32Error(),
                     "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                // The catch rethrows the same exception unchanged, so callers see the
                // Win32Exception directly.
                throw;
            }
        }
        internal static unsafe void RegRawInput(IntPtr Handle)
        {
            try
            {
                // Registers mouse, keyboard and a third collection on usage page 8 with INPUTSINK,
                // so the window gets raw input even when it is not in the foreground.
                RawHIDInput.RAWINPUTDEV[] rawInputDevice = new RawHIDInput.RAWINPUTDEV[3];

                rawInputDevice[0].usUsagePage = 0x01;
                rawInputDevice[0].usUsage = 0x02;
                rawInputDevice[0].dwFlags = RawHIDInput.RIDEV.INPUTSINK;
                rawInputDevice[0].hwndTarget = Handle;

                rawInputDevice[1].usUsagePage = 0x01;
                rawInputDevice[1].usUsage = 0x06;
                rawInputDevice[1].dwFlags = RawHIDInput.RIDEV.INPUTSINK;
                rawInputDevice[1].hwndTarget = Handle;

                rawInputDevice[2].usUsagePage = 0x08;
                rawInputDevice[2].usUsage = 0x4b;
                rawInputDevice[2].dwFlags = RawHIDInput.RIDEV.INPUTSINK;
                rawInputDevice[2].hwndTarget = Handle;

                if (!NativeMethods.RegisterRawInputDevices(
                    rawInputDevice, 3,
                    (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    throw new System.ComponentModel.Win32Exception(
                     System.Runtime.InteropServices.Marshal.GetLastWin32Error(),
                     "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same as RegRawInput but without the usage page 8 entry.
        /// </summary>
        internal static unsafe void RegRawInput2(IntPtr Handle)
        {
            try
            {
                RawHIDInput.RAWINPUTDEV[] rawInputDevice = new RawHIDInput.RAWINPUTDEV[2];

                rawInputDevice[0].usUsagePage = 0x01;
                rawInputDevice[0].usUsage = 0x02;
                rawInputDevice[0].dwFlags = RawHIDInput.RIDEV.INPUTSINK;
                rawInputDevice[0].hwndTarget = Handle;

                rawInputDevice[1].usUsagePage = 0x01;
                rawInputDevice[1].usUsage = 0x06;
                rawInputDevice[1].dwFlags = RawHIDInput.RIDEV.INPUTSINK;
                rawInputDevice[1].hwndTarget = Handle;
                if (!NativeMethods.RegisterRawInputDevices(
                    rawInputDevice, 2,
                    (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    throw new System.ComponentModel.Win32Exception(
                     System.Runtime.InteropServices.Marshal.GetLastWin32Error(),
                     "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                throw;
            }
        }
        internal static string Calculate32BITToString(object LowAdd, object HighAdd)
        {
            // Combines low + high·256 and formats it as lowercase hex without padding: (0xA3, 1)
            // gives "1a3" and (5, 0) gives "5". WRByte parses either letter case.
            return Convert.ToString((Convert.ToInt32(LowAdd)) + (Convert.ToInt32(HighAdd) * 0x100), 0x10);
        }
        internal static string ReadMouseGuid(int LowAdd, int HighAdd, object DevicePath)
        {
            string strTemp = string.Empty;
            string[] ReData = new string[4];
            // Reads every address from LowAdd through HighAdd inclusive. Low 0x10 with High 0x13
            // makes four reads and about eight hex characters. HighAdd below LowAdd returns an
            // empty string.
            for (int i = 0; (HighAdd - LowAdd + 1) > i; i++)
            {
                // Each address is split into its low and high byte and rebuilt as a hex string
                // (0x1A3 becomes "1a3"), and mode 2 reads it as is. The hex text is then parsed
                // again by WRByte.
                ReData = ReadWriteByte(Calculate32BITToString((i + LowAdd) % 0x100, (i + LowAdd) / 0x100), "00", DevicePath, 0x0, 0x2);
                // A failed read leaves ReData[0] null, which appends nothing, so the result can be
                // shorter than two characters per address.
                strTemp += ReData[0x0];
            }
            return strTemp;
        }
        internal static string ReadKeyboardGuid(object DevicePath)
        {
            string strTemp = string.Empty;
            // This local shadows the static ReportID field and is used only for this request.
            byte ReportID = 0x0;
            // The second range is 0x2200 through 0x2299. Versions outside both ranges use report
            // ID 0.
            if (HIDFunction.Attributes.VersionNumber >= 0x2301 && HIDFunction.Attributes.VersionNumber <= 0x2399)
                ReportID = 0x6;
            else if (HIDFunction.Attributes.VersionNumber >= 0x2200 && HIDFunction.Attributes.VersionNumber <= 0x2299)
                ReportID = 0x7;
            int CountForRetry = 0x0;
            byte[] FFBuffer;
            // Up to six reads: the loop continues while the attempt count is at most 5 and the
            // reply does not start with 0xB0 followed by the report ID. Each read waits only the
            // CommandDelay inside GetFeature.
            do
            {
                FFBuffer = GetFeature(ReportID, DevicePath, 0x13);
                CountForRetry++;
            }
            while ((CountForRetry <= 0x5) && ((FFBuffer[0x0] != 0xb0) || (FFBuffer[0x1] != ReportID)));
            // With an empty path GetFeature returns {0xFF}. Both checks stop at byte 0 before
            // indexing byte 1, so six attempts end in an empty string.
            if (FFBuffer[0x0] == 0xb0 && FFBuffer[0x1] == ReportID)
            {
                // Bytes 2 through 17 (16 bytes) become 32 uppercase hex characters.
                for (var ByteCount = 0x2; ByteCount <= 0x11; ByteCount++)
                {
                    strTemp += (Convert.ToString(string.Format("{0:X2}", FFBuffer[ByteCount])));
                }
            }
            else
            {
                strTemp = string.Empty;
            }
            return strTemp;
        }
        /// <summary>
        /// Expands the first two characters of a hex string into eight binary digits: "A5" gives
        /// "10100101". Only digits and uppercase A–F match; any other character adds nothing, so
        /// "a5" gives "0101". Data must be at least two characters long, and characters after the
        /// second are ignored.
        /// </summary>
        internal static string WPF16TOBinary(string Data)
        {
            string strTemp = string.Empty;
            if ((Data.Substring(0x0, 0x1) == "0")) strTemp += "0000";
            else if ((Data.Substring(0x0, 0x1) == "1")) strTemp += "0001";
            else if ((Data.Substring(0x0, 0x1) == "2")) strTemp += "0010";
            else if ((Data.Substring(0x0, 0x1) == "3")) strTemp += "0011";
            else if ((Data.Substring(0x0, 0x1) == "4")) strTemp += "0100";
            else if ((Data.Substring(0x0, 0x1) == "5")) strTemp += "0101";
            else if ((Data.Substring(0x0, 0x1) == "6")) strTemp += "0110";
            else if ((Data.Substring(0x0, 0x1) == "7")) strTemp += "0111";
            else if ((Data.Substring(0x0, 0x1) == "8")) strTemp += "1000";
            else if ((Data.Substring(0x0, 0x1) == "9")) strTemp += "1001";
            else if ((Data.Substring(0x0, 0x1) == "A")) strTemp += "1010";
            else if ((Data.Substring(0x0, 0x1) == "B")) strTemp += "1011";
            else if ((Data.Substring(0x0, 0x1) == "C")) strTemp += "1100";
            else if ((Data.Substring(0x0, 0x1) == "D")) strTemp += "1101";
            else if ((Data.Substring(0x0, 0x1) == "E")) strTemp += "1110";
            else if ((Data.Substring(0x0, 0x1) == "F")) strTemp += "1111";

            if ((Data.Substring(0x1, 0x1) == "0")) strTemp += "0000";
            else if ((Data.Substring(0x1, 0x1) == "1")) strTemp += "0001";
            else if ((Data.Substring(0x1, 0x1) == "2")) strTemp += "0010";
            else if ((Data.Substring(0x1, 0x1) == "3")) strTemp += "0011";
            else if ((Data.Substring(0x1, 0x1) == "4")) strTemp += "0100";
            else if ((Data.Substring(0x1, 0x1) == "5")) strTemp += "0101";
            else if ((Data.Substring(0x1, 0x1) == "6")) strTemp += "0110";
            else if ((Data.Substring(0x1, 0x1) == "7")) strTemp += "0111";
            else if ((Data.Substring(0x1, 0x1) == "8")) strTemp += "1000";
            else if ((Data.Substring(0x1, 0x1) == "9")) strTemp += "1001";
            else if ((Data.Substring(0x1, 0x1) == "A")) strTemp += "1010";
            else if ((Data.Substring(0x1, 0x1) == "B")) strTemp += "1011";
            else if ((Data.Substring(0x1, 0x1) == "C")) strTemp += "1100";
            else if ((Data.Substring(0x1, 0x1) == "D")) strTemp += "1101";
            else if ((Data.Substring(0x1, 0x1) == "E")) strTemp += "1110";
            else if ((Data.Substring(0x1, 0x1) == "F")) strTemp += "1111";

            return strTemp;
        }
        internal static string[] RetuenKeyboardHScanCode(int VirtualKeyCode, int Code1, int Code2, int Code3)
        {
            int language;
            // Maps a Windows virtual key code to a two-element string array from Language. Code1
            // tells left from right Shift and selects the 0xFF keys, Code2 picks among variants
            // for modifiers, Print Screen and Win, and Code3 matters only for 0xF3 and 0xF4.
            // Anything unmatched returns new string[2], two nulls, which callers must treat as no
            // mapping.
            switch (VirtualKeyCode)
            {
                case 0x8: return Language.B2A;//BackSpace
                case 0x9: return Language.B2B;//Tab
                case 0xc: return Language.B67;//Clear
                case 0xd: return Language.B28;//Enter
                // Shift needs both Code1 = 0x2A or 0x36 and Code2 = 0 or 1. Any other combination
                // breaks out to the two-null result.
                case 0x10://Shift
                    if (Convert.ToInt16(Code1) == 0x2a)//LShift(42)
                    {
                        if (Convert.ToInt16(Code2) == 0x0) return Language.BE1;
                        else if (Convert.ToInt16(Code2) == 0x1) return Language.BE11;
                    }
                    else if (Convert.ToInt16(Code1) == 0x36)//RShift(54)
                    {
                        if (Convert.ToInt16(Code2) == 0x0) return Language.BE5;
                        else if (Convert.ToInt16(Code2) == 0x1) return Language.BE51;
                    }//End of if (Convert.ToInt16(Code1) == 54)
                    break;//End of case 16

                case 0x11://Ctrl
                    if (Convert.ToInt16(Code2) == 0x0) return Language.BE0;
                    else if (Convert.ToInt16(Code2) == 0x1) return Language.BE01;
                    else if (Convert.ToInt16(Code2) == 0x2) return Language.BE4;
                    else if (Convert.ToInt16(Code2) == 0x3) return Language.BE41;
                    break;//End of case 17

                case 0x12://Alt
                    if (Convert.ToInt16(Code2) == 0x0) return Language.BE2;
                    else if (Convert.ToInt16(Code2) == 0x1) return Language.BE21;
                    else if (Convert.ToInt16(Code2) == 0x2) return Language.BE6;
                    else if (Convert.ToInt16(Code2) == 0x3) return Language.BE61;
                    break;//End of case 18

                case 0x14: return Language.B39;//Caps Lock
                case 0x1b: return Language.B29;//Esc
                case 0x20: return Language.B2C;//Space

                case 0x21: return Language.B4B;//Page Up
                case 0x22: return Language.B4E;//Page Down
                case 0x23: return Language.B4D;//End
                case 0x24: return Language.B4A;//Home
                case 0x25: return Language.B50;//Left
                case 0x26: return Language.B52;//Up
                case 0x27: return Language.B4F;//Right
                case 0x28: return Language.B51;//Down

                // Print Screen accepts only Code2 2 or 3.
                case 0x2c://Print Screen
                    if (Code2 == 0x2) return Language.B46;
                    else if (Code2 == 0x3) return Language.B461;
                    break;//End of case 44

                case 0x2d: return Language.B49;//Insert
                case 0x2e: return Language.B4C;//Delete

                case 0x30: return Language.B27;//0
                case 0x31: return Language.B1E;//1
                case 0x32: return Language.B1F;//2
                case 0x33: return Language.B20;//3
                case 0x34: return Language.B21;//4
                case 0x35: return Language.B22;//5
                case 0x36: return Language.B23;//6
                case 0x37: return Language.B24;//7
                case 0x38: return Language.B25;//8
                case 0x39: return Language.B26;//9

                case 0x41: return Language.B04;//A
                case 0x42: return Language.B05;//B
                case 0x43: return Language.B06;//C
                case 0x44: return Language.B07;//D
                case 0x45: return Language.B08;//E
                case 0x46: return Language.B09;//F
                case 0x47: return Language.B0A;//G
                case 0x48: return Language.B0B;//H
                case 0x49: return Language.B0C;//I
                case 0x4a: return Language.B0D;//J
                case 0x4b: return Language.B0E;//K
                case 0x4c: return Language.B0F;//L
                case 0x4d: return Language.B10;//M
                case 0x4e: return Language.B11;//N
                case 0x4f: return Language.B12;//O
                case 0x50: return Language.B13;//P
                case 0x51: return Language.B14;//Q
                case 0x52: return Language.B15;//R
                case 0x53: return Language.B16;//S
                case 0x54: return Language.B17;//T
                case 0x55: return Language.B18;//U
                case 0x56: return Language.B19;//V
                case 0x57: return Language.B1A;//W
                case 0x58: return Language.B1B;//X
                // When Language.Lan is 0x0407, 0x0807, 0x0C07, 0x1007 or 0x1407, Y and Z swap
                // their entries.
                case 0x59://Y
                    switch (Language.Lan)
                    {
                        case 0x0407:
                        case 0x0807:
                        case 0x0c07:
                        case 0x1007:
                        case 0x1407: return Language.B1D;
                        default: return Language.B1C;
                    }
                case 0x5a://Z
                    switch (Language.Lan)
                    {
                        case 0x0407:
                        case 0x0807:
                        case 0x0c07:
                        case 0x1007:
                        case 0x1407: return Language.B1C;
                        default: return Language.B1D;
                    }
                case 0x5b://Win
                    if (Convert.ToInt16(Code2) == 0x2) return Language.BE3;
                    else if (Convert.ToInt16(Code2) == 0x3) return Language.BE31;
                    else if (Convert.ToInt16(Code2) == 0x0) return Language.BE7;
                    else if (Convert.ToInt16(Code2) == 0x1) return Language.BE71;
                    break;//End of case 91

                case 0x5d: return Language.B65;//Applications
                case 0x60: return Language.B62;//Num 0
                case 0x61: return Language.B59;
                case 0x62: return Language.B5A;
                case 0x63: return Language.B5B;
                case 0x64: return Language.B5C;
                case 0x65: return Language.B5D;
                case 0x66: return Language.B5E;
                case 0x67: return Language.B5F;
                case 0x68: return Language.B60;
                case 0x69: return Language.B61;//Num 9
                case 0x6a: return Language.B55;//Num *
                case 0x6b: return Language.B57;//Num +
                case 0x6d: return Language.B56;//Num -
                case 0x6e: return Language.B63;//Num .
                case 0x6f: return Language.B54;//Num /
                case 0x70: return Language.B3A;//F1
                case 0x71: return Language.B3B;
                case 0x72: return Language.B3C;
                case 0x73: return Language.B3D;
                case 0x74: return Language.B3E;
                case 0x75: return Language.B3F;
                case 0x76: return Language.B40;
                case 0x77: return Language.B41;
                case 0x78: return Language.B42;
                case 0x79: return Language.B43;
                case 0x7a: return Language.B44;
                case 0x7b: return Language.B45;//F12
                case 0x7c: return Language.B68;//F13
                case 0x7d: return Language.B69;//F14
                case 0x7e: return Language.B6A;//F15
                case 0x7f: return Language.B6B;//F16
                case 0x80: return Language.B6C;//F17
                case 0x81: return Language.B6D;//F18
                case 0x82: return Language.B6E;//F19
                case 0x83: return Language.B6F;//F20
                case 0x84: return Language.B70;//F21
                case 0x85: return Language.B71;//F22
                case 0x86: return Language.B72;//F23
                case 0x87: return Language.B73;//F24
                case 0x90: return Language.B53;//Num Lock
                case 0x91: return Language.B47;//Scroll Lock
                // When Language.Lan is 1041, this key and the following punctuation keys take
                // different Language entries; 0xDC and 0xE2 then map to two nulls.
                case 0xba://';:'

                    language = Language.Lan;
                    if (language == 1041) return Language.B34;
                    else return Language.B33;
                case 0xbb://'=+'
                    language = Language.Lan;
                    if (language == 1041) return Language.B33;
                    else return Language.B2E;
                case 0xbc: return Language.B36;//',<'
                case 0xbd: return Language.B2D;//'-_'
                case 0xbe: return Language.B37;//'.>'
                case 0xbf: return Language.B38;//'/?'
                case 0xc0://'`~'
                    language = Language.Lan;
                    if (language == 1041) return Language.B2F;
                    else return Language.B35;
                case 0xdb://'[{'
                    language = Language.Lan;
                    if (language == 1041) return Language.B30;
                    else return Language.B2F;
                case 0xdc://'\|'
                    language = Language.Lan;
                    if (language == 1041) return new string[2];
                    else return Language.B31;
                case 0xdd://']}'
                    language = Language.Lan;
                    if (language == 1041) return Language.B31;
                    else return Language.B30;
                case 0xde://'""'
                    language = Language.Lan;
                    if (language == 1041) return Language.B2E;
                    else return Language.B34;
                case 0xe2://ISO/ 
                    language = Language.Lan;
                    if (language == 1041) return new string[2];
                    else return Language.B64;

                case 0xf3://Nampad_.
                    language = Language.Lan;
                    if (language == 1041)
                    {
                        // When Code3 is 0x101, B35 is returned as is. Otherwise its second element
                        // is parsed as hex, 0x80 is added and it is reformatted as two digits:
                        // "0A" becomes "8A". Other Lan values return two nulls.
                        if (Code3 == 0x101) return Language.B35;
                        else return new[] { Language.B35[0x0], string.Format("{0:X2}", Convert.ToInt16(Language.B35[0x1], 0x10) + 0x80) };
                    }//End of if (Language.Lan == 1041)
                    return new string[2];

                case 0xf4://Nampad_.
                    language = Language.Lan;
                    if (language == 1041)
                    {
                        if (Code3 == 0x101) return Language.B35;
                        else return new[] { Language.B35[0x0], string.Format("{0:X2}", Convert.ToInt16(Language.B35[0x1], 0x10) + 0x80) };
                    }//End of if (Language.Lan == 1041)
                    return new string[2];

                // Code 0xFF is resolved by Code1 alone: 0x45 and 0x5E map, other values return two
                // nulls.
                case 0xff:
                    switch (Code1)
                    {
                        case 0x45://Pause
                            return Language.B48;

                        case 0x5e://App3
                            return Language.B66;

                    }//End of switch (Code1)
                    break;//case 255: break;

                default:
                    break;

            }//End of switch (VirtualKeyCode)
            return new string[2];
        }
        internal static string SmallerString(string Data, int SmallerLength)
        {
            string strTemp = string.Empty;
            // Length is measured in UTF-16 bytes, two per char, so SmallerLength 8 allows four
            // chars.
            var ArrayNomber = Encoding.Unicode.GetBytes(Data);
            if (ArrayNomber.Length <= SmallerLength) return Data;
            else
            {
                var CountForSmaller = 0x0;
                // Removes one char at a time. "ABCDEF" with limit 8 goes from 12 bytes down to
                // "ABCD", and the result is "ABCD...". The ellipsis adds six bytes beyond the
                // limit. A negative SmallerLength is out of range: once Data is empty, Remove(-1)
                // throws.
                while (ArrayNomber.Length > SmallerLength)
                {
                    Data = Data.Remove(Data.Length - 0x1);
                    ArrayNomber = Encoding.Unicode.GetBytes(Data);
                    CountForSmaller++;

                }
                return Data + "...";
            }
        }
        internal static int[] SONIXISP()
        {
            // Returns a new array of 0 and the value of ProgressValue at the time of the call.
            return new[] { 0x0, ProgressValue };
        }
        #endregion
    }
}
