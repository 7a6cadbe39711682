/*
 * Static helpers for driving a HID mouse or keyboard through feature reports, plus a few
 * conversion and lookup utilities. VersionSelect fills the shared static command strings, delays
 * and byte offsets for a firmware version range. Send turns comma-separated hex text into bytes
 * for SetFeature, and ReadWriteByte builds address read or write reports from RBuffer or WBuffer
 * headers, the offsets and WRByte-parsed addresses. SetFeature and GetFeature each open the device
 * through HIDFunction.GetDevice, transfer one report, spin in DelayTime for Define.CommandDelay
 * and close the handle again, so transfers are self-contained and run strictly one after another.
 * Other helpers register raw input, convert between .bin and .dat files, and map virtual key codes
 * to Language entries.
 */
namespace MainPage
{
    using Microsoft.Win32.SafeHandles;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Every member is static, so the settings VersionSelect writes and the HIDFunction handle
    /// these methods open and close are shared by all callers in the process.
    /// </summary>
    internal class Functions
    {
        /// <summary>
        /// Holds the return value of the latest HidD_SetFeature call made by SetFeature or
        /// HIDSetFeature.
        /// </summary>
        private static bool result;
        /// <summary>
        /// One Stopwatch shared by all DelayTime calls. It is stopped and restarted but never
        /// reset, so its elapsed count keeps growing and each delay is measured from the current
        /// reading.
        /// </summary>
        private static Stopwatch WatchTime = new Stopwatch();
        private static long WatchTemp = 0L;
        /// <summary>
        /// Filled by VersionSelect only for matching versions; both stay null until such a call.
        /// </summary>
        internal static string[] str;
        internal static string[] FeatureArr;
        /// <summary>
        /// 0x4000 is 16384, the value VersionSelect assigns.
        /// </summary>
        internal static int eepromlength;
        /// <summary>
        /// FlashLED alternates between FlashCommand and FlashCommand_2, then sends LEDReset once
        /// its counter reaches 6.
        /// </summary>
        internal static string FlashCommand;
        internal static string FlashCommand_2;
        internal static string LEDReset;
        internal static string UpFirmware;
        internal static string ChipName;
        /// <summary>
        /// VersionSelect copies -1 into both from NoneRAMHiByte and NoneRAMLowByte.
        /// </summary>
        internal static int RAMHiByte;
        internal static int RAMLowByte;
        /// <summary>
        /// Byte offsets into feature report buffers used by ReadWriteByte: MReadL holds the address
        /// low byte, MWriteH the address high byte, MRWRD the data byte of a write, MDataADD the
        /// data byte of a read reply, and SDataADD the data byte of a mode 2 reply.
        /// </summary>
        internal static int MDataADD = 2;
        internal static int SDataADD = 2;
        internal static int MWriteH = 4;
        internal static int MReadL = 2;
        internal static int MRWRD = 3;
        private static int NoneRAMHiByte = -1;
        private static int NoneRAMLowByte = -1;
        /// <summary>
        /// Reused 0x7f-byte (127) receive buffer for GetMName and GetPName; length is the size
        /// passed with it to the HID string calls.
        /// </summary>
        private static byte[] Pstr = new byte[0x7f];
        private static string ShowPStr = "";
        private static uint length = 0x7f;
        internal static int CreateCount = 0;
        internal static int MainVersion = 0;
        /// <summary>
        /// Number of FlashLED calls since the last reset, running from 0 to 6.
        /// </summary>
        internal static int FlashLEDTIMES = 0;
        internal static int ProgressValue = 0;
        internal static int EvvezoUpdateStatus = 0;
        internal static bool PlugDevice = false;
        /// <summary>
        /// Report id placed in the first byte of the GetFeature reads in ReadWriteByte; it is 0 by
        /// default and after VersionSelect.
        /// </summary>
        internal static byte ReportID;
        private static bool Result;

        /// <summary>
        /// Loads the command set and report layout for versions 0x1800 to 0x1899 and 0x2000 to
        /// 0x2099. VID and PID do not affect the result. For example, 0x1805 matches, but 0x1900
        /// leaves every static setting exactly as it was.
        /// </summary>
        internal static void VersionSelect(int VID, int PID, int Version)
        {
            if (((Version >= 0x1800) && (Version <= 0x1899)) || ((Version >= 0x2000) && (Version <= 0x2099)))
            {
                // str and FeatureArr both hold eleven entries. FlashCommand, FlashCommand_2 and
                // LEDReset below are the same strings as FeatureArr[5], FeatureArr[6] and
                // FeatureArr[9].
                str = new string[] { "重新啟動滑鼠", "載入新設定值", "停止執行Script", "進入功能測試模式", "退出功能測試模式", "關閉所有LED燈號", "開啟所有LED燈號", "關閉單一LED燈號", "開啟單一LED燈號", "重新讀取LED設定", "切換滑鼠組態設定" };
                // The single-LED entries and the last entry end in "," and take one more argument
                // byte added by the caller.
                FeatureArr = new string[] { "00,C4,01", "00,C4,00", "00,C4,02", "00,C4,06,01", "00,C4,06,00", "00,C4,03,03,00", "00,C4,03,03,01", "00,C4,03,00,", "00,C4,03,01,", "00,C4,03,03,03", "00,C4,07," };
                ReportID = 0;
                // 0x4000 bytes, which is 16 KB.
                eepromlength = 0x4000;
                FlashCommand = "00,C4,03,03,00";
                FlashCommand_2 = "00,C4,03,03,01";
                LEDReset = "00,C4,03,03,03";
                UpFirmware = "00,C4,05";
                // Takes the first name in UpdateFirmware.UpFirmwareNArr.
                ChipName = UpdateFirmware.UpFirmwareNArr[0];
                RAMHiByte = NoneRAMHiByte;
                RAMLowByte = NoneRAMLowByte;
                MainVersion = 1;
                // SetFeature and GetFeature then wait 4 ms with the handle open before closing it.
                Define.CommandDelay = 4L;
                // With these values, a read report has address low at [2] and high at [4], with
                // the reply data at [2]. A write report has low at [2], data at [3] and high at
                // [4].
                MDataADD = 2;
                SDataADD = 2;
                MWriteH = 4;
                MReadL = 2;
                MRWRD = 3;
            }
        }

        /// <summary>
        /// Returns a zeroed buffer of Length with a read header chosen by version number SN. Listed
        /// versions get [0]=0 and [1]=0xDF, version 0x0E gets [0]=1 and [1]=0x80, and any other
        /// version sets only [0]. A Length of 0 returns the empty array untouched. A Length of 1
        /// with a listed version throws IndexOutOfRangeException at buffer[1], which ReadWriteByte
        /// catches.
        /// </summary>
        internal static byte[] RBuffer(int SN, int Length)
        {
            byte[] buffer = new byte[Length];
            if (buffer.LongLength > 0L)
            {
                // WBuffer carries the same list of versions, so a version added here also needs
                // adding there to get matching read and write headers.
                switch (SN)
                {
                    case 1:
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
                        buffer[0] = 0;
                        buffer[1] = 0xdf;
                        break;

                    case 0x0e:
                        buffer[0] = 1;
                        buffer[1] = 0x80;
                        break;

                    default:
                        buffer[0] = 0;
                        break;
                }
            }
            return buffer;
        }

        /// <summary>
        /// Write counterpart of RBuffer with the same version cases. Listed versions get [1]=0xDE
        /// and version 0x0E gets [0]=1 and [1]=0x7F; the other bytes stay zero for ReadWriteByte to
        /// fill.
        /// </summary>
        internal static byte[] WBuffer(int SN, int Length)
        {
            byte[] buffer = new byte[Length];
            if (buffer.LongLength > 0L)
            {
                switch (SN)
                {
                    case 1:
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
                        buffer[0] = 0;
                        buffer[1] = 0xde;
                        break;

                    case 0x0e:
                        buffer[0] = 1;
                        buffer[1] = 0x7f;
                        break;

                    default:
                        buffer[0] = 0;
                        break;
                }
            }
            return buffer;
        }

        /// <summary>
        /// Pass-through to the native close. Every SetFeature, GetFeature and HIDSetFeature
        /// transfer ends with it, because each opens a fresh handle.
        /// </summary>
        internal static void CloseHandle(IntPtr Handle)
        {
            NativeMethods.CloseHandle(Handle);
        }

        /// <summary>
        /// Combines two byte values into one number and renders it as lowercase hex without
        /// padding. For example, (0x34, 0x12) gives "1234" and (5, 0) gives "5". WRByte parses this
        /// form back.
        /// </summary>
        internal static string Calculate32BITToString(object LowAdd, object HighAdd)
        {
            return Convert.ToString((int)(Convert.ToInt32(LowAdd) + (Convert.ToInt32(HighAdd) * 0x100)), 0x10);
        }

        /// <summary>
        /// Returns a bit field of Data, with Start counted from the most significant of eight bits.
        /// For example, Data 5 becomes "00000101", and Start 5 with Length 3 takes "101", which is
        /// 5.
        /// </summary>
        internal static int ConvertToBinary(int Data, int Start, int Length)
        {
            // Only values below 256 are padded to eight digits. Larger values produce longer
            // strings, so Start then counts from the top of that longer string. A negative value
            // gives 32 digits.
            string s = Convert.ToString(Data, 2);
            if (s.Length < 8)
            {
                for (int i = s.Length; i < 8; i++)
                {
                    s = s.Insert(0, "0");
                }
            }
            Data = Convert.ToInt32(s.Substring(Start, Length), 2);
            return Data;
        }

        /// <summary>
        /// Converts between a flat .bin image and the .dat form of address/data triples, writing
        /// beside the input with the other extension. DatorBin 0 goes from .dat to .bin and 1 goes
        /// from .bin to .dat. Returns a status message string rather than throwing for the cases
        /// handled below.
        /// </summary>
        internal static string ConvertToBin(string FileAddress, int DatorBin)
        {
            ArrayList list = new ArrayList();
            FileStream output;
            ArrayList list2 = new ArrayList();
            if (FileAddress != "")
            {
                try
                {
                    // The whole file is read into list before any conversion, so the output may
                    // safely replace a file in the same folder.
                    FileStream input = new FileStream(FileAddress, FileMode.Open);
                    if (File.Exists(FileAddress))
                    {
                        int num2;
                        using (BinaryReader reader = new BinaryReader(input))
                        {
                            int num = Convert.ToInt32(reader.BaseStream.Length);
                            byte item = 0;
                            for (num2 = 0; num2 < num; num2++)
                            {
                                item = reader.ReadByte();
                                list.Add(item);
                            }
                            reader.Close();
                        }
                        input.Close();
                        switch (DatorBin)
                        {
                            // .dat layout: two header bytes, then triples of address low, address
                            // high and data. The header is skipped, and list2 gets (Count-2)/3
                            // zero slots. For example, a 8-byte file gives 2 slots, filled from
                            // the triples at offsets 2 and 5.
                            case 0:
                                for (num2 = 0; num2 < ((list.Count - 2) / 3); num2++)
                                {
                                    list2.Add(0);
                                }
                                for (num2 = 0; num2 < (list.Count - 2); num2 += 3)
                                {
                                    int index = Convert.ToInt32(list[2 + num2]);
                                    int num4 = Convert.ToInt32(list[3 + num2]);
                                    // Each address must be below the number of triples, because
                                    // list2 has exactly that many slots. A larger address throws
                                    // ArgumentOutOfRangeException, which the IOException handler
                                    // does not catch.
                                    list2[index + (num4 * 0x100)] = list[4 + num2];
                                }
                                // Same folder and base name with a .bin extension; FileMode.Create
                                // overwrites an existing file.
                                FileAddress = Path.GetDirectoryName(FileAddress) + @"\" + Path.GetFileNameWithoutExtension(FileAddress);
                                output = new FileStream(FileAddress + ".bin", FileMode.Create);
                                using (BinaryWriter writer = new BinaryWriter(output))
                                {
                                    for (num2 = 0; num2 < list2.Count; num2++)
                                    {
                                        output.WriteByte(Convert.ToByte(list2[num2]));
                                    }
                                }
                                output.Close();
                                list2.Clear();
                                list.Clear();
                                return "轉換成BIN檔成功";

                            // Writes a two-byte little-endian count, then one low/high/data triple
                            // per input byte. For example, 300 bytes give the header 0x2C,0x01,
                            // and the byte at index 257 becomes 0x01,0x01,data.
                            case 1:
                            {
                                // Convert.ToByte requires the count and addresses to fit in two
                                // bytes. An input of 65536 bytes or more makes the high part
                                // exceed 255, and the resulting OverflowException is not caught
                                // here.
                                byte countLow = Convert.ToByte(list.Count % 0x100);
                                byte countHigh = Convert.ToByte(list.Count / 0x100);
                                list2.Add(countLow);
                                list2.Add(countHigh);
                                for (num2 = 0; num2 < list.Count; num2++)
                                {
                                    byte addressLow = Convert.ToByte(num2 % 0x100);
                                    byte addressHigh = Convert.ToByte(num2 / 0x100);
                                    list2.Add(addressLow);
                                    list2.Add(addressHigh);
                                    list2.Add(list[num2]);
                                }
                                output = new FileStream(Path.GetDirectoryName(FileAddress) + @"\" + Path.GetFileNameWithoutExtension(FileAddress) + ".dat", FileMode.Create);
                                using (BinaryWriter writer2 = new BinaryWriter(output))
                                {
                                    for (num2 = 0; num2 < list2.Count; num2++)
                                    {
                                        writer2.BaseStream.WriteByte(Convert.ToByte(list2[num2]));
                                    }
                                    writer2.Flush();
                                    writer2.Close();
                                }
                                output.Close();
                                list2.Clear();
                                list.Clear();
                                return "轉換成DAT檔成功";
                            }
                        }
                        // Any DatorBin other than 0 or 1 returns the parameter-error message after
                        // the file has been read.
                        return "參數錯誤!";
                    }
                    return "檔案不存在!";
                }
                catch (IOException)
                {
                    return "I/0錯誤!";
                }
            }
            // An empty path returns without touching the file system.
            return "沒有選擇檔案!";
        }

        /// <summary>
        /// Blocks the calling thread in a spin loop for Delay milliseconds, keeping a CPU busy
        /// throughout. A Delay of zero or less returns after a single check.
        /// </summary>
        internal static void DelayTime(long Delay)
        {
            WatchTemp = 0L;
            // Stop followed by Start resumes without resetting, so the target is the current
            // reading plus Delay. For example, an elapsed time of 1200 with Delay 4 spins until
            // 1204.
            WatchTime.Stop();
            WatchTime.Start();
            WatchTemp = WatchTime.ElapsedMilliseconds;
            WatchTemp += Delay;
            do
            {
            }
            while (WatchTemp > WatchTime.ElapsedMilliseconds);
        }

        /// <summary>
        /// Drives one step of an LED blink and returns whether the caller should keep going. Calls
        /// 1 to 6 send FlashCommand and FlashCommand_2 alternately. Call 7 sends LEDReset, resets
        /// the counter and returns false, so a timer calling this until false gets three blinks.
        /// </summary>
        internal static bool FlashLED(object DevicePath)
        {
            if (FlashLEDTIMES >= 6)
            {
                Send(LEDReset, DevicePath);
                FlashLEDTIMES = 0;
                return false;
            }
            // DevicePath must not be null, since ToString is called on it. An empty path resets
            // the counter without sending anything.
            if (DevicePath.ToString().Length == 0)
            {
                FlashLEDTIMES = 0;
                return false;
            }
            if ((FlashLEDTIMES % 2) == 0)
            {
                Send(FlashCommand, DevicePath);
            }
            else
            {
                Send(FlashCommand_2, DevicePath);
            }
            FlashLEDTIMES++;
            return true;
        }

        /// <summary>
        /// Reads feature report ID from the device into a ByteLength buffer. Success returns the
        /// buffer as filled; failure returns it with [0] set to 0xFF. An empty path or zero length
        /// returns a one-byte {0xFF}.
        /// </summary>
        internal static byte[] GetFeature(byte ID, object DevicePath, int ByteLength)
        {
            if (DevicePath.ToString().Length > 0)
            {
                // Opens the device into HIDFunction.OpenHIDHandle. The handle is closed again
                // below, so no handle outlives the call.
                HIDFunction.GetDevice(DevicePath, 0);
                byte[] buffer = new byte[ByteLength];
                if (buffer.Length != 0)
                {
                    // The first byte selects which feature report HidD_GetFeature fetches.
                    buffer[0] = ID;
                    bool flag = NativeMethods.HidD_GetFeature(HIDFunction.OpenHIDHandle, buffer, (uint)ByteLength);
                    DelayTime(Define.CommandDelay);
                    CloseHandle(HIDFunction.OpenHIDHandle);
                    if (flag)
                    {
                        return buffer;
                    }
                    // Failure is marked by 0xFF in the first byte. ReadWriteByte tests for it, and
                    // the retry loops compare that byte with 0xB0.
                    buffer[0] = 0xff;
                    return buffer;
                }
            }
            // Callers that look beyond index 0 must test index 0 first, as ReadKeyboardGuid does,
            // because this array has only one element.
            return new byte[] { 0xff };
        }

        /// <summary>
        /// Returns the manufacturer string of the device currently in HIDFunction.OpenHIDHandle.
        /// Unlike GetFeature, it neither opens nor closes the handle, so the caller must have it
        /// open.
        /// </summary>
        internal static string GetMName()
        {
            Pstr = new byte[Pstr.Length];
            NativeMethods.HidD_GetManufacturerString(HIDFunction.OpenHIDHandle, Pstr, length);
            ShowPStr = string.Empty;
            // Scans all bytes except the last and drops zero bytes, so two-byte text such as
            // 'M',0,'o',0 collapses to single bytes. Each remaining byte is then decoded on its
            // own with BIG5.
            for (int i = 0; i < (Pstr.Length - 1); i++)
            {
                if (Convert.ToInt32(Pstr[i]) != 0)
                {
                    ShowPStr = ShowPStr + Encoding.GetEncoding("BIG5").GetString(Pstr, i, 1);
                }
            }
            // Empty text and one fixed two-character value are both replaced by Define.BasicMouse.
            if (ShowPStr.Length > 0)
            {
                if (ShowPStr.CompareTo("\t\x0004") != 0)
                {
                    return ShowPStr;
                }
                return Define.BasicMouse;
            }
            return Define.BasicMouse;
        }

        /// <summary>
        /// Same steps as GetMName, applied to the product string of the handle already open in
        /// HIDFunction.
        /// </summary>
        internal static string GetPName()
        {
            Pstr = new byte[Pstr.Length];
            NativeMethods.HidD_GetProductString(HIDFunction.OpenHIDHandle, Pstr, length);
            ShowPStr = string.Empty;
            for (int i = 0; i < (Pstr.Length - 1); i++)
            {
                if (Convert.ToInt32(Pstr[i]) != 0)
                {
                    ShowPStr = ShowPStr + Encoding.GetEncoding("BIG5").GetString(Pstr, i, 1);
                }
            }
            if (ShowPStr.Length > 0)
            {
                if (ShowPStr.CompareTo("\t\x0004") != 0)
                {
                    return ShowPStr;
                }
                return Define.BasicMouse;
            }
            return Define.BasicMouse;
        }

        /// <summary>
        /// Makes sure a file exists at Define.ISPDLL, creating an empty one if needed. An
        /// IOException is shown in a message box and then swallowed.
        /// </summary>
        internal static void ISPDLLLoad()
        {
            try
            {
                if (!File.Exists(Define.ISPDLL))
                {
                    new FileStream(Define.ISPDLL, FileMode.OpenOrCreate).Close();
                    File.Exists(Define.ISPDLL);
                }
            }
            catch (IOException exception)
            {
                MessageBox.Show("錯誤訊息:" + exception.Message, "IOException例外");
            }
        }

        /// <summary>
        /// Registers the window Handle for raw input from the mouse (usage page 1, usage 2), the
        /// keyboard (page 1, usage 6) and an entry on the LED usage page 8. On failure it throws
        /// Win32Exception with the last Win32 error, and the catch rethrows it unchanged.
        /// </summary>
        internal static unsafe void RegRawInput(IntPtr Handle)
        {
            try
            {
                RawHIDInput.RAWINPUTDEV[] rAWINPUTDEVs3 = new RawHIDInput.RAWINPUTDEV[3];
                rAWINPUTDEVs3[0].usUsagePage = 1;
                rAWINPUTDEVs3[0].usUsage = 2;
                // Parses to 0x100, which is RIDEV_INPUTSINK, so input is delivered to the window
                // even when it is not in the foreground.
                rAWINPUTDEVs3[0].dwFlags = uint.Parse("100", System.Globalization.NumberStyles.HexNumber);
                rAWINPUTDEVs3[0].hwndTarget = Handle;
                rAWINPUTDEVs3[1].usUsagePage = 1;
                rAWINPUTDEVs3[1].usUsage = 6;
                rAWINPUTDEVs3[1].dwFlags = uint.Parse("100", System.Globalization.NumberStyles.HexNumber);
                rAWINPUTDEVs3[1].hwndTarget = Handle;
                rAWINPUTDEVs3[2].usUsagePage = 8;
                rAWINPUTDEVs3[2].usUsage = 0x4b;
                rAWINPUTDEVs3[2].dwFlags = uint.Parse("100", System.Globalization.NumberStyles.HexNumber);
                rAWINPUTDEVs3[2].hwndTarget = Handle;
                RawHIDInput.RAWINPUTDEV[] pRawInputDevices = rAWINPUTDEVs3;
                // The size argument is the struct size in bytes, which is why the method is
                // unsafe.
                if (!NativeMethods.RegisterRawInputDevices(pRawInputDevices, 3, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    int lastWin32Error = Marshal.GetLastWin32Error();
                    throw new Win32Exception(lastWin32Error, "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same registration as RegRawInput but for the mouse and keyboard only, without the LED
        /// usage page entry.
        /// </summary>
        internal static unsafe void RegRawInput2(IntPtr Handle)
        {
            try
            {
                RawHIDInput.RAWINPUTDEV[] rAWINPUTDEVs2 = new RawHIDInput.RAWINPUTDEV[2];
                rAWINPUTDEVs2[0].usUsagePage = 1;
                rAWINPUTDEVs2[0].usUsage = 2;
                rAWINPUTDEVs2[0].dwFlags = uint.Parse("100", System.Globalization.NumberStyles.HexNumber);
                rAWINPUTDEVs2[0].hwndTarget = Handle;
                rAWINPUTDEVs2[1].usUsagePage = 1;
                rAWINPUTDEVs2[1].usUsage = 6;
                rAWINPUTDEVs2[1].dwFlags = uint.Parse("100", System.Globalization.NumberStyles.HexNumber);
                rAWINPUTDEVs2[1].hwndTarget = Handle;
                RawHIDInput.RAWINPUTDEV[] pRawInputDevices = rAWINPUTDEVs2;
                if (!NativeMethods.RegisterRawInputDevices(pRawInputDevices, 2, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    int lastWin32Error = Marshal.GetLastWin32Error();
                    throw new Win32Exception(lastWin32Error, "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends SFBuffer to DevicePath, then reads report ReturnID back from HIDDevicePath, which
        /// can be a different interface. The reply is accepted once byte Checkbyte equals 0xB0. The
        /// last reply is returned whether or not it was accepted.
        /// </summary>
        internal static byte[] HIDSetFeature(byte[] SFBuffer, object DevicePath, object HIDDevicePath, int ReturnLength, byte ReturnID, int Checkbyte)
        {
            int num = 0;
            byte[] buffer = new byte[ReturnLength];
            if (DevicePath.ToString().Length > 0)
            {
                do
                {
                    num++;
                    HIDFunction.GetDevice(DevicePath, 0);
                    // Passes the full FeatureReportByteLength of the opened device without
                    // padding, unlike SetFeature, so callers must supply a buffer at least that
                    // long.
                    result = NativeMethods.HidD_SetFeature(HIDFunction.OpenHIDHandle, SFBuffer, (uint)HIDFunction.OpenCapabilities.FeatureReportByteLength);
                    CloseHandle(HIDFunction.OpenHIDHandle);
                    // Waits 150 ms, much longer than CommandDelay, to give the device time to
                    // prepare its reply.
                    DelayTime(150L);
                    buffer = GetFeature(ReturnID, HIDDevicePath, ReturnLength);
                }
                while ((num != 5) && (buffer[Checkbyte] != 0xb0));
                return buffer;
            }
            // An empty DevicePath returns a zero-filled array of ReturnLength without touching the
            // device.
            return buffer;
        }

        /// <summary>
        /// Reads bytes LowAdd to HighAdd inclusive, one ReadWriteByte read each with no address
        /// shift, and joins their two-digit hex values. If HighAdd is below LowAdd, the result is
        /// empty.
        /// </summary>
        internal static string ReadMouseGuid(int LowAdd, int HighAdd, object DevicePath)
        {
            string str = string.Empty;
            string[] strArray = new string[4];
            for (int i = 0; i < ((HighAdd - LowAdd) + 1); i++)
            {
                int address = i + LowAdd;
                // The address is rendered as hex and parsed back by WRByte. For example, 0x1A3
                // becomes "1a3", which WRByte reads as low A3 and high 1, giving 0x1A3 again.
                strArray = ReadWriteByte(Calculate32BITToString(address % 0x100, address / 0x100), "00", DevicePath, 0, 2);
                // A failed GetFeature leaves entry 0 null, which adds nothing to the string, while
                // a failed SetFeature adds "00".
                str = str + strArray[0];
            }
            return str;
        }

        /// <summary>
        /// Reads a 19-byte (0x13) feature report, retrying until it begins with 0xB0 followed by
        /// the id. Returns bytes 2 to 17 as 32 uppercase hex characters, or an empty string if no
        /// valid reply came.
        /// </summary>
        internal static string ReadKeyboardGuid(object DevicePath)
        {
            string str = string.Empty;
            byte id = 0;
            // The report id depends on the version range. The second range is 0x2200 through
            // 0x2299. If neither range matches, id stays 0.
            if ((HIDFunction.Attributes.VersionNumber >= 0x2301) && (HIDFunction.Attributes.VersionNumber <= 0x2399))
            {
                id = 6;
            }
            else if ((HIDFunction.Attributes.VersionNumber >= 0x2200) && (HIDFunction.Attributes.VersionNumber <= 0x2299))
            {
                id = 7;
            }
            byte[] dataBuf;
            int num2 = 0;
            do
            {
                dataBuf = GetFeature(id, DevicePath, 0x13);
                num2++;
            }
            while ((num2 <= 5) && ((dataBuf[0] != 0xb0) || (dataBuf[1] != id)));
            if ((dataBuf[0] == 0xb0) && (dataBuf[1] == id))
            {
                // Indexes 2 to 0x11 are sixteen bytes, each formatted as two uppercase hex digits.
                for (int i = 2; i <= 0x11; i++)
                {
                    str = str + string.Format("{0:X2}", dataBuf[i]);
                }
                return str;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads or writes one byte at a hex Address. ReadorWrite 0 and 1 use the RBuffer or
        /// WBuffer layouts with a 16-bit address; 2 and 3 use a 0xC5 command with an 8-bit address.
        /// Returns [0] data, [1] address and [3] status ("00" ok, "FF" send failed); [2] is never
        /// set. Entries left unset stay null.
        /// </summary>
        internal static string[] ReadWriteByte(string Address, string AddData, object DevicePath, int ReadorWrite, int BackorForward)
        {
            string[] strArray2;
            string[] strArray = new string[4];
            int num2;
            // A device with a zero feature report length gets four null entries back and nothing
            // is sent.
            byte[] dataBuf = new byte[HIDFunction.OpenCapabilities.FeatureReportByteLength];
            if (dataBuf.Length == 0)
            {
                return strArray;
            }
            try
            {
                // 0 steps to the next address, 1 to the previous one, and 2 or anything else keeps
                // it. For example, "0100" with 1 gives 0xFF.
                if (BackorForward == 0)
                {
                    num2 = WRByte(Address) + 1;
                }
                else if (BackorForward == 1)
                {
                    num2 = WRByte(Address) - 1;
                }
                else if (BackorForward == 2)
                {
                    num2 = WRByte(Address);
                }
                else
                {
                    num2 = WRByte(Address);
                }
                // Only the top is clamped, so "FFFF" stepped forward becomes 0xFFFF. An unparsable
                // Address gives -1 from WRByte: stepped forward it reads address 0, and otherwise
                // Convert.ToByte throws OverflowException, which is caught below.
                if (num2 > 0xffff)
                {
                    num2 = 0xffff;
                }
                if (ReadorWrite == 0)
                {
                    // Example with the VersionSelect offsets: address 0x1A3 puts 0xA3 at [2] and
                    // 0x01 at [4] after the 0x00,0xDF header.
                    dataBuf = RBuffer(HIDFunction.Attributes.VersionNumber, dataBuf.Length);
                    dataBuf[MReadL] = Convert.ToByte((int)(num2 % 0x100));
                    dataBuf[MWriteH] = Convert.ToByte((int)(num2 / 0x100));
                    bool flag3 = SetFeature(dataBuf, DevicePath);
                    if (!flag3)
                    {
                        return new string[] { "00", "00", "00", "FF" };
                    }
                    dataBuf = GetFeature(ReportID, DevicePath, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                    // A failed GetFeature leaves [0], [1] and [3] null instead of returning the
                    // "FF" marker.
                    if (dataBuf[0] != 0xff)
                    {
                        strArray[0] = Convert.ToString(string.Format("{0:X2}", dataBuf[MDataADD]));
                        strArray[1] = Convert.ToString(string.Format("{0:X4}", num2));
                        strArray[3] = "00";
                    }
                }
                else if (ReadorWrite == 1)
                {
                    // Write layout: the same address bytes as a read, with the data byte at MRWRD.
                    dataBuf = WBuffer(HIDFunction.Attributes.VersionNumber, dataBuf.Length);
                    dataBuf[MReadL] = Convert.ToByte((int)(num2 % 0x100));
                    dataBuf[MWriteH] = Convert.ToByte((int)(num2 / 0x100));
                    // AddData is parsed by WRByte. An empty string yields 0, because
                    // Convert.ToByte on a null string returns 0. A value above 0xFF, such as
                    // "1FF", overflows Convert.ToByte and ends in the ArithmeticException handler
                    // with nulls returned.
                    dataBuf[MRWRD] = Convert.ToByte(WRByte(AddData));
                    bool flag2 = SetFeature(dataBuf, DevicePath);
                    if (!flag2)
                    {
                        return strArray;
                    }
                    // Versions 0x2200 to 0x2301 inclusive get one extra read after a write; its
                    // reply is discarded.
                    if ((HIDFunction.Attributes.VersionNumber >= 0x2200) && (HIDFunction.Attributes.VersionNumber <= 0x2301))
                    {
                        GetFeature(ReportID, DevicePath, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                    }
                    // The write result does not set [3], unlike a successful read.
                    strArray[1] = Convert.ToString(string.Format("{0:X4}", num2));
                    if (AddData.CompareTo("") == 0)
                    {
                        strArray[0] = "00";
                    }
                    else
                    {
                        strArray[0] = AddData;
                    }
                }
                else if (ReadorWrite == 2)
                {
                    // Built on the zeroed buffer rather than RBuffer, so [0] is report 0; [2]=1
                    // selects the read form. Only the low address byte is sent, but X2 is a
                    // minimum width, so address 0x1A3 still reports as "1A3" in [1] although only
                    // A3 was sent.
                    dataBuf[1] = 0xc5;
                    dataBuf[2] = 1;
                    dataBuf[3] = Convert.ToByte((int)(num2 % 0x100));
                    bool flag4 = SetFeature(dataBuf, DevicePath);
                    if (!flag4)
                    {
                        return strArray;
                    }
                    dataBuf = GetFeature(ReportID, DevicePath, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                    strArray[0] = Convert.ToString(string.Format("{0:X2}", dataBuf[SDataADD]));
                    strArray[1] = Convert.ToString(string.Format("{0:X2}", num2));
                    strArray[3] = "00";
                }
                else if (ReadorWrite == 3)
                {
                    // Write form of the 0xC5 command: [2]=0, with the address low byte at [3] and
                    // data at [4].
                    dataBuf[1] = 0xc5;
                    dataBuf[2] = 0;
                    dataBuf[3] = Convert.ToByte((int)(num2 % 0x100));
                    dataBuf[4] = Convert.ToByte(WRByte(AddData));
                    bool flag5 = SetFeature(dataBuf, DevicePath);
                    if (!flag5)
                    {
                        return new string[] { "00", "00", "00", "FF" };
                    }
                    if ((HIDFunction.Attributes.VersionNumber >= 0x2200) && (HIDFunction.Attributes.VersionNumber <= 0x2301))
                    {
                        GetFeature(ReportID, DevicePath, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                    }
                    strArray[1] = Convert.ToString(string.Format("{0:X2}", num2));
                    if (AddData.CompareTo("") == 0)
                    {
                        strArray[0] = "00";
                    }
                    else
                    {
                        strArray[0] = AddData;
                    }
                }
                strArray2 = strArray;
            }
            catch (IndexOutOfRangeException)
            {
                strArray2 = strArray;
            }
            catch (ArgumentException)
            {
                strArray2 = strArray;
            }
            catch (FormatException)
            {
                strArray2 = strArray;
            }
            catch (ArithmeticException)
            {
                strArray2 = strArray;
            }
            return strArray2;
        }

        /// <summary>
        /// Sends a comma-separated hex command such as "00,C4,05" as one feature report. Returns a
        /// status message string on success or failure, and an empty string when there is nothing
        /// to send.
        /// </summary>
        internal static string Send(string FeatureBData, object DevicePath)
        {
            string[] strArray2;
            char[] separator;
            int num;
            bool flag;
            string str;
            try
            {
                if ((FeatureBData != null) && (FeatureBData.Length != 0))
                {
                    strArray2 = new string[HIDFunction.OpenCapabilities.FeatureReportByteLength];
                    separator = new char[] { ',' };
                    // At most FeatureReportByteLength pieces; the last piece keeps any remainder
                    // with its commas and then fails hex parsing. Empty entries are dropped, so
                    // "00,,C4," gives two bytes.
                    strArray2 = FeatureBData.Split(separator, strArray2.Length, StringSplitOptions.RemoveEmptyEntries);
                    // One extra trailing zero byte; SetFeature pads to the full report length
                    // anyway. "00,C4,05" becomes {0x00,0xC4,0x05,0x00}.
                    byte[] buffer = new byte[strArray2.Length + 1];
                    if (strArray2.Length > 0)
                    {
                        for (num = 0; num < strArray2.Length; num++)
                        {
                            try
                            {
                                // "C4" parses as 0xC4. A non-hex piece like "G1" raises
                                // FormatException, and a too-large one like "1FF" raises
                                // OverflowException; each returns its own message.
                                buffer[num] = Convert.ToByte(strArray2[num], 0x10);
                            }
                            catch (FormatException)
                            {
                                return "命令格式錯誤!";
                            }
                            catch (ArithmeticException)
                            {
                                return "參數錯誤!參數只接受16進制!";
                            }
                        }
                        // An empty path counts as a failed send and the device is not touched.
                        if (DevicePath.ToString().Length > 0)
                        {
                            flag = SetFeature(buffer, DevicePath);
                        }
                        else
                        {
                            flag = false;
                        }
                        if (flag)
                        {
                            return "命令成功!";
                        }
                        return "命令失敗!";
                    }
                }
                // Reached for null or empty input, or for input with no entries such as ",".
                str = "";
            }
            catch (IndexOutOfRangeException)
            {
                str = "命令失敗!";
            }
            return str;
        }

        /// <summary>
        /// Sends one feature report: opens the device, pads, calls HidD_SetFeature, waits
        /// CommandDelay and closes the handle. Returns the HidD_SetFeature result, or false for an
        /// empty path.
        /// </summary>
        internal static bool SetFeature(byte[] SFBuffer, object DevicePath)
        {
            if (DevicePath.ToString().Length > 0)
            {
                HIDFunction.GetDevice(DevicePath, 0);
                // The length passed is always the FeatureReportByteLength of the device; a shorter
                // SFBuffer is padded with zeros to that length.
                if (SFBuffer.Length < HIDFunction.OpenCapabilities.FeatureReportByteLength)
                {
                    // Array.Resize allocates a new padded array and copies into it; the caller's
                    // array keeps its original length.
                    Array.Resize(ref SFBuffer, HIDFunction.OpenCapabilities.FeatureReportByteLength);
                }
                result = NativeMethods.HidD_SetFeature(HIDFunction.OpenHIDHandle, SFBuffer, (uint)HIDFunction.OpenCapabilities.FeatureReportByteLength);
                // The wait comes before the close, so the device gets CommandDelay milliseconds to
                // act before the next transfer can start.
                DelayTime(Define.CommandDelay);
                CloseHandle(HIDFunction.OpenHIDHandle);
                return result;
            }
            // Also stores false in Result, which is separate from result above.
            return Result = false;
        }

        /// <summary>
        /// Shortens Data one character at a time until its UTF-16 byte count is at most
        /// SmallerLength, then appends "...". Text that already fits is returned unchanged. For
        /// example, "ABCDEFG" with 10 is 14 bytes, cut to "ABCDE" (10 bytes), giving "ABCDE...".
        /// </summary>
        internal static string SmallerString(string Data, int SmallerLength)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(Data);
            if (bytes.Length <= SmallerLength)
            {
                return Data;
            }
            while (bytes.Length > SmallerLength)
            {
                Data = Data.Remove(Data.Length - 1);
                bytes = Encoding.Unicode.GetBytes(Data);
            }
            return (Data + "...");
        }

        /// <summary>
        /// Uses flag 1, which is RIDEV_REMOVE, for the same mouse and keyboard usages that
        /// RegRawInput2 registers.
        /// </summary>
        internal static unsafe void unRegRawInput(IntPtr Handle)
        {
            try
            {
                RawHIDInput.RAWINPUTDEV[] rAWINPUTDEVs2 = new RawHIDInput.RAWINPUTDEV[2];
                rAWINPUTDEVs2[0].usUsagePage = 1;
                rAWINPUTDEVs2[0].usUsage = 2;
                rAWINPUTDEVs2[0].dwFlags = (uint)Int32.Parse("1", System.Globalization.NumberStyles.HexNumber);
                rAWINPUTDEVs2[0].hwndTarget = Handle;
                rAWINPUTDEVs2[1].usUsagePage = 1;
                rAWINPUTDEVs2[1].usUsage = 6;
                rAWINPUTDEVs2[1].dwFlags = (uint)Int32.Parse("1", System.Globalization.NumberStyles.HexNumber);
                rAWINPUTDEVs2[1].hwndTarget = Handle;
                RawHIDInput.RAWINPUTDEV[] pRawInputDevices = rAWINPUTDEVs2;
                if (!NativeMethods.RegisterRawInputDevices(pRawInputDevices, 2, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    int lastWin32Error = Marshal.GetLastWin32Error();
                    throw new Win32Exception(lastWin32Error, "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parses a hex address of up to four characters. The last two characters are the low byte,
        /// and for lengths 3 or 4 the first one or two are the high byte. For example, "1A3" gives
        /// 0x1A3, "7F" gives 0x7F, and "12345" uses only "45". Lowercase digits are accepted.
        /// </summary>
        internal static int WRByte(string Address)
        {
            try
            {
                string[] strArray = new string[2];
                if (Address.Length == 1)
                {
                    strArray[0] = Address.Substring(Address.Length - 1);
                }
                else if (Address.Length >= 2)
                {
                    strArray[0] = Address.Substring(Address.Length - 2);
                }
                // An empty Address leaves strArray[0] null, and Convert.ToByte on a null string
                // returns 0, so the result is 0.
                byte b = Convert.ToByte(strArray[0], 0x10);
                byte num = 0;
                if (Address.Length == 3)
                {
                    strArray[1] = Address.Substring(0, 1);
                    num = Convert.ToByte(strArray[1], 0x10);
                }
                else if (Address.Length == 4)
                {
                    strArray[1] = Address.Substring(0, 2);
                    num = Convert.ToByte(strArray[1], 0x10);
                }
                return (Convert.ToInt32(b) + (Convert.ToInt32(num) * 0x100));
            }
            catch (ArithmeticException)
            {
                return -1;
            }
            catch (FormatException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Turns the first two uppercase hex characters of Data into eight binary digits. For
        /// example, "A5" gives "10100101". A character outside 0 to 9 or A to F, including
        /// lowercase, adds nothing for its nibble, so "a5" gives "0101". Data shorter than two
        /// characters throws ArgumentOutOfRangeException.
        /// </summary>
        internal static string WPF16TOBinary(string Data)
        {
            string str = string.Empty;
            if (Data.Substring(0, 1) == "0")
            {
                str = str + "0000";
            }
            else if (Data.Substring(0, 1) == "1")
            {
                str = str + "0001";
            }
            else if (Data.Substring(0, 1) == "2")
            {
                str = str + "0010";
            }
            else if (Data.Substring(0, 1) == "3")
            {
                str = str + "0011";
            }
            else if (Data.Substring(0, 1) == "4")
            {
                str = str + "0100";
            }
            else if (Data.Substring(0, 1) == "5")
            {
                str = str + "0101";
            }
            else if (Data.Substring(0, 1) == "6")
            {
                str = str + "0110";
            }
            else if (Data.Substring(0, 1) == "7")
            {
                str = str + "0111";
            }
            else if (Data.Substring(0, 1) == "8")
            {
                str = str + "1000";
            }
            else if (Data.Substring(0, 1) == "9")
            {
                str = str + "1001";
            }
            else if (Data.Substring(0, 1) == "A")
            {
                str = str + "1010";
            }
            else if (Data.Substring(0, 1) == "B")
            {
                str = str + "1011";
            }
            else if (Data.Substring(0, 1) == "C")
            {
                str = str + "1100";
            }
            else if (Data.Substring(0, 1) == "D")
            {
                str = str + "1101";
            }
            else if (Data.Substring(0, 1) == "E")
            {
                str = str + "1110";
            }
            else if (Data.Substring(0, 1) == "F")
            {
                str = str + "1111";
            }
            // Returning early for "0" gives the same text as appending "0000" and falling through.
            if (Data.Substring(1, 1) == "0")
            {
                return (str + "0000");
            }
            if (Data.Substring(1, 1) == "1")
            {
                str = str + "0001";
            }
            else if (Data.Substring(1, 1) == "2")
            {
                str = str + "0010";
            }
            else if (Data.Substring(1, 1) == "3")
            {
                str = str + "0011";
            }
            else if (Data.Substring(1, 1) == "4")
            {
                str = str + "0100";
            }
            else if (Data.Substring(1, 1) == "5")
            {
                str = str + "0101";
            }
            else if (Data.Substring(1, 1) == "6")
            {
                str = str + "0110";
            }
            else if (Data.Substring(1, 1) == "7")
            {
                str = str + "0111";
            }
            else if (Data.Substring(1, 1) == "8")
            {
                str = str + "1000";
            }
            else if (Data.Substring(1, 1) == "9")
            {
                str = str + "1001";
            }
            else if (Data.Substring(1, 1) == "A")
            {
                str = str + "1010";
            }
            else if (Data.Substring(1, 1) == "B")
            {
                str = str + "1011";
            }
            else if (Data.Substring(1, 1) == "C")
            {
                str = str + "1100";
            }
            else if (Data.Substring(1, 1) == "D")
            {
                str = str + "1101";
            }
            else if (Data.Substring(1, 1) == "E")
            {
                str = str + "1110";
            }
            else if (Data.Substring(1, 1) == "F")
            {
                str = str + "1111";
            }
            return str;
        }

        /// <summary>
        /// Maps a Windows virtual key code to a two-element string array from Language. Code1,
        /// Code2 and Code3 pick between variants for some keys, and the layout depends on
        /// Language.Lan. Any unmatched key or variant returns an array of two nulls.
        /// </summary>
        internal static string[] RetuenKeyboardHScanCode(int VirtualKeyCode, int Code1, int Code2, int Code3)
        {
            switch (VirtualKeyCode)
            {
                case 0x08:
                    return Language.B2A;
                case 0x09:
                    return Language.B2B;
                case 0x0c:
                    return Language.B67;
                case 0x0d:
                    return Language.B28;
                // VK_SHIFT: Code1 0x2A or 0x36, the left and right shift scan codes, picks the
                // side, and Code2 0 or 1 picks one of two entries.
                case 0x10:
                    if (Convert.ToInt16(Code1) == 0x2a)
                    {
                        if (Convert.ToInt16(Code2) == 0)
                        {
                            return Language.BE1;
                        }
                        if (Convert.ToInt16(Code2) == 1)
                        {
                            return Language.BE11;
                        }
                    }
                    else if (Convert.ToInt16(Code1) == 0x36)
                    {
                        if (Convert.ToInt16(Code2) == 0)
                        {
                            return Language.BE5;
                        }
                        if (Convert.ToInt16(Code2) == 1)
                        {
                            return Language.BE51;
                        }
                    }
                    break;
                // VK_CONTROL and VK_MENU (0x12) each choose among four entries by Code2 values 0
                // to 3.
                case 0x11:
                    if (Convert.ToInt16(Code2) == 0)
                    {
                        return Language.BE0;
                    }
                    if (Convert.ToInt16(Code2) == 1)
                    {
                        return Language.BE01;
                    }
                    if (Convert.ToInt16(Code2) == 2)
                    {
                        return Language.BE4;
                    }
                    if (Convert.ToInt16(Code2) == 3)
                    {
                        return Language.BE41;
                    }
                    break;
                case 0x12:
                    if (Convert.ToInt16(Code2) == 0)
                    {
                        return Language.BE2;
                    }
                    if (Convert.ToInt16(Code2) == 1)
                    {
                        return Language.BE21;
                    }
                    if (Convert.ToInt16(Code2) == 2)
                    {
                        return Language.BE6;
                    }
                    if (Convert.ToInt16(Code2) == 3)
                    {
                        return Language.BE61;
                    }
                    break;
                case 0x14:
                    return Language.B39;
                case 0x1b:
                    return Language.B29;
                case 0x20:
                    return Language.B2C;
                case 0x21:
                    return Language.B4B;
                case 0x22:
                    return Language.B4E;
                case 0x23:
                    return Language.B4D;
                case 0x24:
                    return Language.B4A;
                case 0x25:
                    return Language.B50;
                case 0x26:
                    return Language.B52;
                case 0x27:
                    return Language.B4F;
                case 0x28:
                    return Language.B51;
                // 0x2C (VK_SNAPSHOT) matches only Code2 values 2 and 3; other values fall through
                // to the null pair.
                case 0x2c:
                    if (Code2 == 2)
                    {
                        return Language.B46;
                    }
                    if (Code2 == 3)
                    {
                        return Language.B461;
                    }
                    break;
                case 0x2d:
                    return Language.B49;
                case 0x2e:
                    return Language.B4C;
                case 0x30:
                    return Language.B27;
                case 0x31:
                    return Language.B1E;
                case 0x32:
                    return Language.B1F;
                case 0x33:
                    return Language.B20;
                case 0x34:
                    return Language.B21;
                case 0x35:
                    return Language.B22;
                case 0x36:
                    return Language.B23;
                case 0x37:
                    return Language.B24;
                case 0x38:
                    return Language.B25;
                case 0x39:
                    return Language.B26;
                case 0x41:
                    return Language.B04;
                case 0x42:
                    return Language.B05;
                case 0x43:
                    return Language.B06;
                case 0x44:
                    return Language.B07;
                case 0x45:
                    return Language.B08;
                case 0x46:
                    return Language.B09;
                case 0x47:
                    return Language.B0A;
                case 0x48:
                    return Language.B0B;
                case 0x49:
                    return Language.B0C;
                case 0x4a:
                    return Language.B0D;
                case 0x4b:
                    return Language.B0E;
                case 0x4c:
                    return Language.B0F;
                case 0x4d:
                    return Language.B10;
                case 0x4e:
                    return Language.B11;
                case 0x4f:
                    return Language.B12;
                case 0x50:
                    return Language.B13;
                case 0x51:
                    return Language.B14;
                case 0x52:
                    return Language.B15;
                case 0x53:
                    return Language.B16;
                case 0x54:
                    return Language.B17;
                case 0x55:
                    return Language.B18;
                case 0x56:
                    return Language.B19;
                case 0x57:
                    return Language.B1A;
                case 0x58:
                    return Language.B1B;
                // Y (0x59) and Z (0x5A) swap their entries for the German LCIDs 1031, 2055, 3079,
                // 4103 and 5127, matching the swapped keys of those layouts.
                case 0x59:
                    switch (Language.Lan)
                    {
                        case 1031:
                        case 2055:
                        case 3079:
                        case 4103:
                        case 5127:
                            return Language.B1D;
                        default:
                            return Language.B1C;
                    }
                case 0x5a:
                    switch (Language.Lan)
                    {
                        case 1031:
                        case 2055:
                        case 3079:
                        case 4103:
                        case 5127:
                            return Language.B1C;
                        default:
                            return Language.B1D;
                    }
                // VK_LWIN checks Code2 in the order 2, 3, 0, 1; each value maps to its own entry.
                case 0x5b:
                    if (Convert.ToInt16(Code2) == 2)
                    {
                        return Language.BE3;
                    }
                    if (Convert.ToInt16(Code2) == 3)
                    {
                        return Language.BE31;
                    }
                    if (Convert.ToInt16(Code2) == 0)
                    {
                        return Language.BE7;
                    }
                    if (Convert.ToInt16(Code2) == 1)
                    {
                        return Language.BE71;
                    }
                    break;
                case 0x5d:
                    return Language.B65;
                case 0x60:
                    return Language.B62;
                case 0x61:
                    return Language.B59;
                case 0x62:
                    return Language.B5A;
                case 0x63:
                    return Language.B5B;
                case 0x64:
                    return Language.B5C;
                case 0x65:
                    return Language.B5D;
                case 0x66:
                    return Language.B5E;
                case 0x67:
                    return Language.B5F;
                case 0x68:
                    return Language.B60;
                case 0x69:
                    return Language.B61;
                case 0x6a:
                    return Language.B55;
                case 0x6b:
                    return Language.B57;
                case 0x6d:
                    return Language.B56;
                case 0x6e:
                    return Language.B63;
                case 0x6f:
                    return Language.B54;
                case 0x70:
                    return Language.B3A;
                case 0x71:
                    return Language.B3B;
                case 0x72:
                    return Language.B3C;
                case 0x73:
                    return Language.B3D;
                case 0x74:
                    return Language.B3E;
                case 0x75:
                    return Language.B3F;
                case 0x76:
                    return Language.B40;
                case 0x77:
                    return Language.B41;
                case 0x78:
                    return Language.B42;
                case 0x79:
                    return Language.B43;
                case 0x7a:
                    return Language.B44;
                case 0x7b:
                    return Language.B45;
                case 0x7c:
                    return Language.B68;
                case 0x7d:
                    return Language.B69;
                case 0x7e:
                    return Language.B6A;
                case 0x7f:
                    return Language.B6B;
                case 0x80:
                    return Language.B6C;
                case 0x81:
                    return Language.B6D;
                case 0x82:
                    return Language.B6E;
                case 0x83:
                    return Language.B6F;
                case 0x84:
                    return Language.B70;
                case 0x85:
                    return Language.B71;
                case 0x86:
                    return Language.B72;
                case 0x87:
                    return Language.B73;
                case 0x90:
                    return Language.B53;
                case 0x91:
                    return Language.B47;
                // From here the OEM punctuation keys use different entries when Language.Lan is
                // 1041 (Japanese). For 0xDC and 0xE2, Japanese returns the null pair.
                case 0xba:
                    if (Language.Lan == 1041)
                    {
                        return Language.B34;
                    }
                    return Language.B33;
                case 0xbb:
                    if (Language.Lan == 1041)
                    {
                        return Language.B33;
                    }
                    return Language.B2E;
                case 0xbc:
                    return Language.B36;
                case 0xbd:
                    return Language.B2D;
                case 0xbe:
                    return Language.B37;
                case 0xbf:
                    return Language.B38;
                case 0xc0:
                    if (Language.Lan == 1041)
                    {
                        return Language.B2F;
                    }
                    return Language.B35;
                case 0xdb:
                    if (Language.Lan == 1041)
                    {
                        return Language.B30;
                    }
                    return Language.B2F;
                case 0xdc:
                    if (Language.Lan == 1041)
                    {
                        return new string[2];
                    }
                    return Language.B31;
                case 0xdd:
                    if (Language.Lan == 1041)
                    {
                        return Language.B31;
                    }
                    return Language.B30;
                case 0xde:
                    if (Language.Lan == 1041)
                    {
                        return Language.B2E;
                    }
                    return Language.B34;
                case 0xe2:
                    if (Language.Lan == 1041)
                    {
                        return new string[2];
                    }
                    return Language.B64;
                // Only for Japanese: Code3 0x101 returns the shared entry as is, and any other
                // value returns a copy with 0x80 added to its second element.
                case 0xf3:
                case 0xf4:
                    if (Language.Lan == 1041)
                    {
                        if (Code3 == 0x101)
                        {
                            return Language.B35;
                        }
                        string[] strArray = new string[2];
                        strArray[0] = Language.B35[0];
                        // The second element is parsed as hex, raised by 0x80 and formatted back.
                        // For example, "2A" would become "AA".
                        strArray[1] = string.Format("{0:X2}", Convert.ToInt16(Language.B35[1], 0x10) + 0x80);
                        return strArray;
                    }
                    return new string[2];
                // Virtual key 0xFF is resolved by Code1 alone, with 0x45 and 0x5E mapping to two
                // different entries.
                case 0xff:
                    if (Code1 == 0x45)
                    {
                        return Language.B48;
                    }
                    if (Code1 == 0x5e)
                    {
                        return Language.B66;
                    }
                    break;
            }
            // Both elements are null, so callers must handle a null pair.
            return new string[2];
        }
    }
}
