// #################################################################################
//       макросы
// #################################################################################

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace MainPage
{
    /// <summary>
    /// Turns raw input reports into numbered macro steps, and converts macro fields between byte
    /// codes and display labels. RecordMacro fetches the report for lParam through
    /// Functions.GetRawData and compares it with the last stored report in KeyboardDatax. It turns
    /// a change into a label and state through Functions.RetuenKeyboardHScanCode and GetKeyData, or
    /// through GetMouseData, then stamps it with the shared step counter MacroCount and the
    /// milliseconds since the previous step from Watchtime. All state is static: initKeyDatax must
    /// run before RecordMacro because the comparison indexes its rows, and StartRecord and
    /// StopRecord bracket a recording by setting the counter and stopwatch. GetKeyScanCode turns a
    /// label and state back into a byte, while GetCycleTime, GetRunType, GetMacroLH and
    /// GetMacroDelay turn single bytes or byte pairs into labels, times and combined numbers.
    /// </summary>
    internal class Macro
    {
        /// <summary>
        /// Rows of the latest raw report. Each RecordMacro call for message 0xFF replaces the whole
        /// array with what GetRawData returns, so the five empty slots allocated here are dropped
        /// at the first call. RecordMacro reads row 0 item 1 to choose a branch, row 1 items 0 to 2
        /// in the button branch, and row 2 items 1 to 5 in the key branch.
        /// </summary>
        private static ArrayList[] KeyboardData = new ArrayList[5];
        /// <summary>
        /// Snapshot of the last report that got past the early checks, used to tell a changed
        /// report from a repeated one. Its rows stay null until initKeyDatax fills them, and
        /// RecordMacro indexes them without a check, so initKeyDatax has to run first. The copy at
        /// the end of RecordMacro writes into existing slots. A raw row longer than its row here
        /// (3, 8, 6, 1 and 1 items) therefore makes the ArrayList indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static ArrayList[] KeyboardDatax = new ArrayList[5];
        private static string Datax;
        /// <summary>
        /// Measures the gaps between recorded steps. StartRecord starts it when a recording
        /// continues at a step number above 1; otherwise RecordMacro starts it on the step numbered
        /// 1. ElapsedMilliseconds is read for each later step, so it holds the time since that
        /// start, not since the previous step.
        /// </summary>
        private static Stopwatch Watchtime = new Stopwatch();
        private static long frequency = Stopwatch.Frequency;
        /// <summary>
        /// Elapsed milliseconds at the previously recorded step. Each new step's Delay is the
        /// current elapsed time minus this value. It is zero after StartRecord, so a resumed
        /// recording measures its first Delay from the StartRecord call.
        /// </summary>
        private static long Time1 = 0;
        /// <summary>
        /// Elapsed milliseconds read for the step being recorded. It is copied into Time1 once the
        /// Delay has been computed, so it becomes the reference for the next step.
        /// </summary>
        private static long Time2 = 0;
        private static long Time3 = 0;
        /// <summary>
        /// Number given to the next recorded step, written into its No as decimal text. It goes up
        /// by one only when a step is produced, so skipped or unchanged reports use up no number.
        /// The value 1 also tells RecordMacro to start Watchtime instead of computing a delay.
        /// </summary>
        internal static int MacroCount = 1;
        internal static string FixMacroTime = "0";
        internal static bool WithDelay = true;
        /// <summary>
        /// Shared list typed for Macrox steps. RecordMacro returns each step to its caller and does
        /// not add it here itself.
        /// </summary>
        internal static List<Macrox> MacroList = new List<Macrox>();
        /// <summary>
        /// 开始
        /// </summary>
        internal static void StartRecord(int Count)
        {
            // Both time marks go back to zero so the first measured delay counts from the moment
            // the stopwatch starts. Count becomes the number of the next recorded step, which lets
            // a recording continue after steps that already exist.
            Time1 = 0;
            Time2 = 0;
            Time3 = 0;
            MacroCount = Count;
            // Reset halts the stopwatch and zeroes it. With Count 1 it stays halted until
            // RecordMacro records the first step; that step starts it and gets no Delay. With
            // Count above 1 it starts below, so the first new step's Delay is the time since this
            // call. Example: StartRecord(4) followed by a key change 250 ms later gives No "4" and
            // Delay "250".
            Watchtime.Reset();
            // A Count of 0 or less leaves the watch halted. Each step before the one numbered 1
            // then takes the else branch in RecordMacro, reads 0 elapsed milliseconds and gets
            // Delay "0". Example: Count 0 gives a first step with No "0" and Delay "0"; the next
            // step is numbered 1 and starts the watch without a Delay.
            if (Count > 1)
            {
                // Starting here rather than at the first step makes the first new step take the
                // else branch in RecordMacro and measure its Delay from this call.
                Watchtime.Start();
            }
        }
        /// <summary>
        /// 停止
        /// </summary>
        internal static void StopRecord()
        {
            // Returns the counters to their idle state: the next RecordMacro step after this is
            // numbered 1 and starts the stopwatch itself. The snapshot in KeyboardDatax is not
            // touched, so the first report after a restart is still compared with the last stored
            // one.
            Time1 = 0;
            Time2 = 0;
            Time3 = 0;
            MacroCount = 1;
            // Reset already halts and zeroes the stopwatch; the Stop call after it leaves it
            // halted at zero.
            Watchtime.Reset();
            Watchtime.Stop();
        }

        /// <summary>
        /// Creates the all-zero comparison snapshot that RecordMacro reads before any report has
        /// been stored. The row lengths of 3, 8, 6, 1 and 1 items set how many items per row the
        /// later copy can write. The key branch compares row 2 items 1 to 5 with these zeros, so a
        /// first key report whose items 1 to 5 are all zero counts as unchanged and produces no
        /// step. Calling this again throws away the stored snapshot, and the next report is
        /// compared with zeros.
        /// </summary>
        internal static void initKeyDatax()
        {
                KeyboardDatax[0] = new ArrayList();
                KeyboardDatax[1] = new ArrayList();
                KeyboardDatax[2] = new ArrayList();
                KeyboardDatax[3] = new ArrayList();
                KeyboardDatax[4] = new ArrayList();
                // Row 0 gets three items. RecordMacro never compares this row with the snapshot,
                // but its copy loop still writes the report's row 0 into it, so the raw row 0 may
                // have at most three items.
                KeyboardDatax[0].Add(0);
                KeyboardDatax[0].Add(0);
                KeyboardDatax[0].Add(0);
                // Row 1 gets eight items. The button branch compares only items 0 to 2, but the
                // copy loop can fill all eight.
                KeyboardDatax[1].Add(0);
                KeyboardDatax[1].Add(0);
                KeyboardDatax[1].Add(0);
                KeyboardDatax[1].Add(0);
                KeyboardDatax[1].Add(0);
                KeyboardDatax[1].Add(0);
                KeyboardDatax[1].Add(0);
                KeyboardDatax[1].Add(0);
                // Row 2 gets six items, so indices 1 to 5, which the key branch compares, exist
                // before the first report arrives.
                KeyboardDatax[2].Add(0);
                KeyboardDatax[2].Add(0);
                KeyboardDatax[2].Add(0);
                KeyboardDatax[2].Add(0);
                KeyboardDatax[2].Add(0);
                KeyboardDatax[2].Add(0);
                KeyboardDatax[3].Add(0);
                KeyboardDatax[4].Add(0);
        }

        /// <summary>
        /// Turns one window message into at most one macro step. The returned Macrox has No, Button
        /// and Action set only when a step was produced, so a null No means nothing was recorded.
        /// Delay can be null even on a real step, namely the one numbered 1. Snapshot, counter and
        /// time marks change only on the paths noted below, and the early returns leave some of
        /// them untouched on purpose.
        /// </summary>
        internal static Macrox RecordMacro(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            // Returned as it is on each early exit; its four properties stay null unless the code
            // below fills them.
            Macrox MacroData = new Macrox();
            if (Msg == 0xFF)
            {
                // GetRawData parses the report addressed by lParam. A null result ends the call
                // before the snapshot, counter or time marks change, so a failed read simply drops
                // the message.
                KeyboardData = Functions.GetRawData(lParam);
                if (KeyboardData == null)
                {
                    return MacroData;
                }

                // Row 0 item 1 selects the branch. A value of 1 decodes row 2 as a key report and
                // 0 decodes row 1 through GetMouseData. Any other value falls through to the empty
                // Macrox returned at the end, without a snapshot update.
                if (Convert.ToInt32(KeyboardData[0][1]) == 1)
                {
                    // This return comes before the snapshot copy, so after such a report the next
                    // one is still compared with the report stored before it, and MacroCount does
                    // not move.
                    if (Convert.ToInt32(KeyboardData[2][5]) == 0xFF && Convert.ToInt32(KeyboardData[2][2]) == 46)
                    {
                        // hdmode
                        return MacroData;
                    }

                    // A step is produced only when one of row 2 items 1 to 5 differs from the
                    // snapshot; item 0 is not compared. A report that matches the previous one in
                    // those five items skips step creation, still reaches the snapshot copy below,
                    // and returns an empty Macrox. This keeps repeated reports of an unchanged
                    // state from being recorded more than once.
                    if (Convert.ToInt32(KeyboardData[2][1]) != Convert.ToInt32(KeyboardDatax[2][1]) ||
                        Convert.ToInt32(KeyboardData[2][2]) != Convert.ToInt32(KeyboardDatax[2][2]) ||
                        Convert.ToInt32(KeyboardData[2][3]) != Convert.ToInt32(KeyboardDatax[2][3]) ||
                        Convert.ToInt32(KeyboardData[2][4]) != Convert.ToInt32(KeyboardDatax[2][4]) ||
                        Convert.ToInt32(KeyboardData[2][5]) != Convert.ToInt32(KeyboardDatax[2][5]))
                    {
                        // RetuenKeyboardHScanCode receives items 5, 2, 1 and 3 in that order. Its
                        // second entry is read below as hexadecimal text, and most of the
                        // following branches replace the whole pair with GetKeyData's label and
                        // state for that code.
                        string[] KeyData = Functions.RetuenKeyboardHScanCode(Convert.ToInt32(KeyboardData[2][5]), Convert.ToInt32(KeyboardData[2][2]), Convert.ToInt32(KeyboardData[2][1]), Convert.ToInt32(KeyboardData[2][3]));

                        // When item 5 is one of 0x10, 0x11, 0x12, 0x5B or 0x2C, the hex code goes
                        // to GetKeyData without an offset, whatever item 1 holds. The text is
                        // parsed to an int first, and Convert.ToByte then throws OverflowException
                        // if that int is above 255.
                        if (Convert.ToInt32(KeyboardData[2][5]) == 0x10 || Convert.ToInt32(KeyboardData[2][5]) == 0x11 || Convert.ToInt32(KeyboardData[2][5]) == 0x12 || Convert.ToInt32(KeyboardData[2][5]) == 0x5B || Convert.ToInt32(KeyboardData[2][5]) == 0x2C)
                        {
                            KeyData = GetKeyData(Convert.ToByte(Convert.ToInt32(KeyData[1], 16)));
                        }
                        else if (Convert.ToInt32(KeyboardData[2][5]) == 0xF3 || Convert.ToInt32(KeyboardData[2][5]) == 0xF4)
                        {
                            // For item 5 equal to 0xF3 or 0xF4 the hex text is parsed straight to
                            // a byte, also without an offset. These two values are tested before
                            // item 1, so they ignore it.
                            KeyData = GetKeyData(Convert.ToByte(KeyData[1], 16));
                        }
                        else if (Convert.ToInt32(KeyboardData[2][1]) == 0)
                        {
                            // Item 1 equal to 0 keeps the code in the 0x00 to 0x7F half, where
                            // GetKeyData pairs each label with Language.S75.
                            KeyData = GetKeyData(Convert.ToByte(KeyData[1], 16));
                        }
                        else if (Convert.ToInt32(KeyboardData[2][1]) == 1)
                        {
                            // Item 1 equal to 1 adds 128, so GetKeyData returns the same label
                            // paired with Language.S76. Example: hex "1E" with item 1 = 1 gives
                            // 0x1E + 0x80 = 0x9E, and GetKeyData(0x9E) returns B1E[0] with S76;
                            // item 1 = 0 gives 0x1E and S75. A parsed value of 128 or more makes
                            // the sum exceed 255, and Convert.ToByte throws OverflowException.
                            KeyData = GetKeyData(Convert.ToByte(Convert.ToInt32(KeyData[1], 16) + 128));
                        }
                        else if (Convert.ToInt32(KeyboardData[2][1]) == 2)
                        {
                            // Item 1 equal to 2 behaves like 0: no offset, so the S75 half of
                            // GetKeyData.
                            KeyData = GetKeyData(Convert.ToByte(KeyData[1], 16));
                        }
                        else if (Convert.ToInt32(KeyboardData[2][1]) == 3)
                        {
                            // Item 1 equal to 3 behaves like 1: 128 is added, so the S76 half,
                            // with the same overflow rule for codes of 128 and above.
                            KeyData = GetKeyData(Convert.ToByte(Convert.ToInt32(KeyData[1], 16) + 128));
                        }

                        // Reached with GetKeyData's result, or with the unchanged pair from
                        // RetuenKeyboardHScanCode when item 1 is outside 0 to 3 and item 5 is none
                        // of the listed values. GetKeyData returns an empty label for codes it has
                        // no case for (0x00 to 0x03, 0x7F to 0x83, 0xFF). Such a report returns
                        // here before the snapshot copy and without using up a step number, so the
                        // next report is compared with the older snapshot.
                        if (KeyData[0] == null || KeyData[0] == "")
                        {
                            return MacroData;
                        }

                        // Button takes the lookup's first entry, the label, and Action takes its
                        // second, the S75 or S76 state. GetKeyScanCode(Key, Status) takes its
                        // arguments in this same order when the step is turned back into a byte.
                        MacroData.Button = KeyData[0];
                        MacroData.Action = KeyData[1];
                        MacroData.No = MacroCount.ToString();
                        // The step numbered 1 starts the stopwatch and leaves Delay null; each
                        // later step gets the milliseconds since the step before it. Example: step
                        // 1 starts the watch, step 2 at 180 ms gives Delay "180" and sets Time1 to
                        // 180, and step 3 at 300 ms gives Delay "120".
                        if (MacroCount == 1)
                        {
                            // Start on a stopwatch that is already running has no effect. With
                            // StartRecord(1) this call is the moment all later delays are measured
                            // from.
                            Watchtime.Start();
                        }
                        else
                        {
                            // ElapsedMilliseconds keeps counting from the first Start, so Time2 is
                            // the time since recording began, and subtracting Time1 gives the gap
                            // to the previous step.
                            Time2 = Watchtime.ElapsedMilliseconds;
                            MacroData.Delay = (Time2 - Time1).ToString();
                            Time1 = Time2;
                        }
                        // Incremented only after a step is filled in, so skipped reports leave no
                        // gaps in the numbering.
                        MacroCount++;

                    }

                    // The whole report is copied into the snapshot, including rows the key branch
                    // never compares, and this happens for unchanged reports too. The loop writes
                    // into existing ArrayList slots, so the report may have at most five rows and
                    // each raw row may be no longer than its snapshot row.
                    for (int i = 0; i < KeyboardData.Length; i++)
                    {
                        for (int j = 0; j < KeyboardData[i].Count; j++)
                        {
                            KeyboardDatax[i][j] = KeyboardData[i][j];
                        }
                    }

                    // Returns the filled step, or an empty Macrox when row 2 items 1 to 5 matched
                    // the snapshot.
                    return MacroData;
                }
                else if (Convert.ToInt32(KeyboardData[0][1]) == 0)
                {
                    // A row 1 item 1 of zero ends the call before the snapshot copy, so the
                    // snapshot keeps the last non-zero flag value and the next non-zero report is
                    // compared with that.
                    if (Convert.ToInt32(KeyboardData[1][1]) == 0)
                    {
                        return MacroData;
                    }

                    // A step is produced when item 1 or item 2 of row 1 differs from the snapshot,
                    // or whenever item 0 is non-zero. Item 0 is the value GetMouseData uses for
                    // the 0x400 flag, so consecutive reports with the same item 1 and a non-zero
                    // item 0 each become a step. Item 2 is compared but not passed on, so a change
                    // only in item 2 repeats item 1's label and state as a new step.
                    if (Convert.ToInt32(KeyboardData[1][1]) != Convert.ToInt32(KeyboardDatax[1][1]) ||
                        Convert.ToInt32(KeyboardData[1][2]) != Convert.ToInt32(KeyboardDatax[1][2]) ||
                        Convert.ToInt32(KeyboardData[1][0]) != 0)
                    {
                        // Item 1 is the flag value GetMouseData switches on, and item 0 is its
                        // second argument, read only for the 0x400 flag.
                        string[] MouseData = GetMouseData(Convert.ToInt32(KeyboardData[1][1]), Convert.ToInt32(KeyboardData[1][0]));
                        // GetMouseData leaves the state empty for flag values without a case,
                        // including combinations of several flags, and for 0x400 with an item 0
                        // other than -120 or 120. Those reports return here without a step and
                        // without a snapshot update.
                        if (MouseData[1] == "")
                        {
                            return MacroData;
                        }

                        // Same layout as key steps: Button holds the label and Action the S75 or
                        // S76 state. MainMenuItem2 to MainMenuItem6 and BFF1[0]/BFF2[0] are also
                        // labels in GetKeyScanCode, so these steps convert back to bytes;
                        // MainMenuItem2 with S75 gives 0x78.
                        MacroData.Button = MouseData[0];
                        MacroData.Action = MouseData[1];
                        MacroData.No = MacroCount.ToString();
                        // Same numbering and delay rule as the key branch. MacroCount, Time1 and
                        // Watchtime are shared, so key and button steps form one sequence, with
                        // each Delay measured from the previous step of either kind.
                        if (MacroCount == 1)
                        {
                            Watchtime.Start();
                        }
                        else
                        {
                            Time2 = Watchtime.ElapsedMilliseconds;
                            MacroData.Delay = (Time2 - Time1).ToString();
                            Time1 = Time2;
                        }
                        MacroCount++;
                    }

                    // Snapshot update for the button branch. Once row 1 item 1 is non-zero it runs
                    // for changed and unchanged reports alike, with the same row-length limits as
                    // the key branch copy.
                    for (int i = 0; i < KeyboardData.Length; i++)
                    {
                        for (int j = 0; j < KeyboardData[i].Count; j++)
                        {
                            KeyboardDatax[i][j] = KeyboardData[i][j];
                        }
                    }
                    // Returns the button step, or an empty Macrox when row 1 items 1 and 2 matched
                    // the snapshot and item 0 was zero.
                    return MacroData;

                }

            }

            // Reached for any Msg other than 0xFF and for a row 0 item 1 that is neither 0 nor 1.
            // The snapshot and counters stay as they were.
            return new Macrox();
        }

        /// <summary>
        /// Turns the low hexadecimal digit of Data into a label; the high digit is thrown away. The
        /// byte is written as two hex digits and the second digit parsed back, which equals Data
        /// &amp; 0x0F. Example: 0x25 gives "25", then "5", then Language.S31. 0x07 gives "7", is
        /// padded to "07", then "7" and Language.S36. 0x31 and 0x01 both give Language.S32.
        /// </summary>
        internal static string GetRunType(byte Data)
        {
            string cycletime = string.Empty;
            string KeyData = Convert.ToString(Data, 16);
            // Convert.ToString(byte, 16) drops the leading zero for values under 0x10. Without
            // this padding, Substring(1, 1) on a one-character string would throw
            // ArgumentOutOfRangeException.
            if (KeyData.Length < 2)
            {
                KeyData = "0" + KeyData;
            }
            // The second character is the low digit; it replaces Data, so the switch only sees
            // values 0 to 15.
            Data = Convert.ToByte(KeyData.Substring(1, 1), 16);
            switch (Data)
            {
                case 0:
                    cycletime = Language.S35;
                    break;
                case 1:
                    cycletime = Language.S32;
                    break;
                case 4:
                    cycletime = Language.S34;
                    break;
                case 5:
                    cycletime = Language.S31;
                    break;
                case 7:
                    cycletime = Language.S36;
                    break;
              
            }
            
            // Low digits without a case (2, 3, 6 and 8 to F) leave cycletime as string.Empty.
            return cycletime;
        }


        /// <summary>
        /// Turns a cycle code into its label. Codes 1 to 8 become 12 ms times the code, four
        /// further codes map to language strings, and every other value, including 0 and 0x09 to
        /// 0x0F, falls back to "12ms". Examples: 0x05 gives "60ms", 0x10 gives Language.S94, and
        /// 0x30 gives "12ms".
        /// </summary>
        internal static string GetCycleTime(byte Data)
        {
            string cycletime = string.Empty;
            // The padded hex text is parsed straight back, giving the same byte value, so the
            // switch sees Data unchanged.
            string KeyData = Convert.ToString(Data, 16);
            if (KeyData.Length < 2)
            {
                KeyData = "0" + KeyData;
            }
            Data = Convert.ToByte(KeyData, 16);
            switch (Data)
            {
                // Codes 1 to 8 form a series of 12 ms steps: 0x03 gives 3 × 12 = "36ms" and 0x08
                // gives "96ms".
                case 0x01:
                    cycletime = "12ms";
                    break;
                case 0x02:
                    cycletime = "24ms";
                    break;
                case 0x03:
                    cycletime = "36ms";
                    break;
                case 0x04:
                    cycletime = "48ms";
                    break;
                case 0x05:
                    cycletime = "60ms";
                    break;
                case 0x06:
                    cycletime = "72ms";
                    break;
                case 0x07:
                    cycletime = "84ms";
                    break;
                case 0x08:
                    cycletime = "96ms";
                    break;
                // These four codes are outside the 12 ms series and take translated labels instead
                // of a time.
                case 0x10:
                    cycletime = Language.S94;
                    break;
                case 0x14:
                    cycletime = Language.S95;
                    break;
                case 0x21:
                    cycletime = Language.S96;
                    break;
                case 0x29:
                    cycletime = Language.S74;
                    break;
                case 0x09:
                case 0x0A:
                case 0x0B:
                case 0x0C:
                case 0x0D:
                case 0x0E:
                case 0x0F:
                // The listed codes 0x09 to 0x0F share the default branch, so they read as "12ms"
                // like any code without a case.
                default:
                    cycletime = "12ms";
                    break;
            }
            return cycletime;
        }

        /// <summary>
        /// Inverse of the byte overload. Provided the four language labels differ from each other
        /// and from the millisecond strings, GetCycleTime(GetCycleTime(b)) returns b for b in 1 to
        /// 8, 0x10, 0x14, 0x21 and 0x29. Text matching none of the labels gives 1. The tests run in
        /// order, so if two labels were equal, the earlier code would win.
        /// </summary>
        internal static int GetCycleTime(string Data)
        {
            // Default for unmatched text. It equals the code whose label is "12ms", the same
            // fallback the byte overload uses.
            int cycletime = 1;
            if (Data == "12ms")
            {
                cycletime = 0x01;
            }
            else if (Data == "24ms")
            {
                cycletime = 0x02;
            }
            else if (Data == "36ms")
            {
                cycletime = 0x03;
            }
            else if (Data == "48ms")
            {
                cycletime = 0x04;
            }
            else if (Data == "60ms")
            {
                cycletime = 0x05;
            }
            else if (Data == "72ms")
            {
                cycletime = 0x06;
            }
            else if (Data == "84ms")
            {
                cycletime = 0x07;
            }
            else if (Data == "96ms")
            {
                cycletime = 0x08;
            }
            else if (Data == Language.S94)
            {
                cycletime = 0x10;
            }
            else if (Data == Language.S95)
            {
                cycletime = 0x14;
            }
            else if (Data == Language.S96)
            {
                cycletime = 0x21;
            }
            else if (Data == Language.S74)
            {
                cycletime = 0x29;
            }
            return cycletime;
        }

        /// <summary>
        /// Combines a low byte with the upper hex digit of HData into one number: LData plus that
        /// digit times 256. The lower hex digit of HData is ignored. Example: LData 0x34 (52) and
        /// HData 0x25 give "25", digit "2", so 2 × 256 + 52 = 564.
        /// </summary>
        internal static int GetMacroLH(int LData, int HData)
        {
            string KeyData = string.Format("{0:X2}", HData);
            // Convert.ToInt16(string) parses decimal text, so the upper hex digit has to be 0 to
            // 9. For HData from 0xA0 to 0xFF the first character is a letter and the call throws
            // FormatException. For HData of 0x100 or more, the format gives three or more digits
            // and only the first is used.
            return LData + Convert.ToInt16(KeyData.Substring(0, 1)) * 256;
        }

        /// <summary>
        /// Multiplies the count Delay by TimeBase × 12, the same 12-per-unit scale GetCycleTime
        /// shows for codes 1 to 8. Example: Delay 10 with TimeBase 2 gives 10 × 24 = 240; with
        /// TimeBase 5 (the "60ms" code) it gives 600. Both factors are converted to Int16 and
        /// multiplied as int. The largest inputs, 255 and 255 × 12 = 3060, give 780300, which fits
        /// without overflow.
        /// </summary>
        internal static int GetMacroDelay(byte Delay, byte TimeBase)
        {
            return Convert.ToInt16(Delay) * Convert.ToInt16(TimeBase * 12);
        }

        //取得键值数据
        internal static string[] GetKeyData(byte Data)
        {
            // Returns the pair {label, state}. Codes 0x04 to 0x7D pair a label with Language.S75,
            // and the codes 128 higher (0x84 to 0xFD) pair the same label with Language.S76. Codes
            // without a case (0x00 to 0x03, 0x7F to 0x83, 0xFF) return two empty strings, which
            // RecordMacro reads as nothing to record.
            string Action = string.Empty, Type = string.Empty;
            // From 0x04 to 0x6F the label is the first entry of the Language.Bxx array whose
            // suffix is the code in hex; 0x2C, for example, reads B2C[0]. From 0x70 on the label
            // sources change, as the later cases show.
            switch (Data)
            {
                case 0x04:
                    Action = Language.B04[0];
                    Type = Language.S75;
                    break;
                case 0x05:
                    Action = Language.B05[0];
                    Type = Language.S75;
                    break;
                case 0x06:
                    Action = Language.B06[0];
                    Type = Language.S75;
                    break;
                case 0x07:
                    Action = Language.B07[0];
                    Type = Language.S75;
                    break;
                case 0x08:
                    Action = Language.B08[0];
                    Type = Language.S75;
                    break;
                case 0x09:
                    Action = Language.B09[0];
                    Type = Language.S75;
                    break;
                case 0x0A:
                    Action = Language.B0A[0];
                    Type = Language.S75;
                    break;

                case 0x0B:
                    Action = Language.B0B[0];
                    Type = Language.S75;
                    break;

                case 0x0C:
                    Action = Language.B0C[0];
                    Type = Language.S75;
                    break;

                case 0x0D:
                    Action = Language.B0D[0];
                    Type = Language.S75;
                    break;

                case 0x0E:
                    Action = Language.B0E[0];
                    Type = Language.S75;
                    break;


                case 0x0F:
                    Action = Language.B0F[0];
                    Type = Language.S75;
                    break;



                case 0x10:
                    Action = Language.B10[0];
                    Type = Language.S75;
                    break;


                case 0x11:
                    Action = Language.B11[0];
                    Type = Language.S75;
                    break;

                case 0x12:
                    Action = Language.B12[0];
                    Type = Language.S75;
                    break;

                case 0x13:
                    Action = Language.B13[0];
                    Type = Language.S75;
                    break;

                case 0x14:
                    Action = Language.B14[0];
                    Type = Language.S75;
                    break;

                case 0x15:
                    Action = Language.B15[0];
                    Type = Language.S75;
                    break;

                case 0x16:
                    Action = Language.B16[0];
                    Type = Language.S75;
                    break;

                case 0x17:
                    Action = Language.B17[0];
                    Type = Language.S75;
                    break;

                case 0x18:
                    Action = Language.B18[0];
                    Type = Language.S75;
                    break;

                case 0x19:
                    Action = Language.B19[0];
                    Type = Language.S75;
                    break;

                case 0x1A:
                    Action = Language.B1A[0];
                    Type = Language.S75;
                    break;

                case 0x1B:
                    Action = Language.B1B[0];
                    Type = Language.S75;
                    break;

                case 0x1C:
                    // For Language.Lan 1031, 2055, 3079, 4103 and 5127, codes 0x1C and 0x1D swap
                    // labels B1C and B1D. GetKeyScanCode applies the same swap, so a label
                    // recorded under one of these settings converts back to the code it came from,
                    // as long as Lan has not changed in between.
                    switch (Language.Lan)
                    {
                        case 1031:
                        case 2055:
                        case 3079:
                        case 4103:
                        case 5127:
                            Action = Language.B1D[0];
                            break;
                        default:
                            Action = Language.B1C[0]; 
                            break;
                    }
                    Type = Language.S75;
                    break;
                case 0x1D:
                    // The other half of the Lan-dependent swap: under the five listed Lan values,
                    // 0x1D reads B1C[0] instead of B1D[0].
                    switch (Language.Lan)
                    {
                        case 1031:
                        case 2055:
                        case 3079:
                        case 4103:
                        case 5127:
                            Action = Language.B1C[0];
                            break;
                        default:
                            Action = Language.B1D[0];
                            break;
                    }
                    Type = Language.S75;
                    break;

                case 0x1E:
                    Action = Language.B1E[0];
                    Type = Language.S75;
                    break;

                case 0x1F:
                    Action = Language.B1F[0];
                    Type = Language.S75;
                    break;

                case 0x20:
                    Action = Language.B20[0];
                    Type = Language.S75;
                    break;

                case 0x21:
                    Action = Language.B21[0];
                    Type = Language.S75;
                    break;

                case 0x22:
                    Action = Language.B22[0];
                    Type = Language.S75;
                    break;

                case 0x23:
                    Action = Language.B23[0];
                    Type = Language.S75;
                    break;

                case 0x24:
                    Action = Language.B24[0];
                    Type = Language.S75;
                    break;

                case 0x25:
                    Action = Language.B25[0];
                    Type = Language.S75;
                    break;

                case 0x26:
                    Action = Language.B26[0];
                    Type = Language.S75;
                    break;

                case 0x27:
                    Action = Language.B27[0];
                    Type = Language.S75;
                    break;

                case 0x28:
                    Action = Language.B28[0];
                    Type = Language.S75;
                    break;

                case 0x29:
                    Action = Language.B29[0];
                    Type = Language.S75;
                    break;

                case 0x2A:
                    Action = Language.B2A[0];
                    Type = Language.S75;
                    break;

                case 0x2B:
                    Action = Language.B2B[0];
                    Type = Language.S75;
                    break;

                case 0x2C:
                    Action = Language.B2C[0];
                    Type = Language.S75;
                    break;

                case 0x2D:
                    Action = Language.B2D[0];
                    Type = Language.S75;
                    break;

                case 0x2E:
                    Action = Language.B2E[0];
                    Type = Language.S75;
                    break;

                case 0x2F:
                    Action = Language.B2F[0];
                    Type = Language.S75;
                    break;

                case 0x30:
                    Action = Language.B30[0];
                    Type = Language.S75;
                    break;

                case 0x31:
                    Action = Language.B31[0];
                    Type = Language.S75;
                    break;

                case 0x32:
                    Action = Language.B32[0];
                    Type = Language.S75;
                    break;

                case 0x33:
                    Action = Language.B33[0];
                    Type = Language.S75;
                    break;

                case 0x34:
                    Action = Language.B34[0];
                    Type = Language.S75;
                    break;

                case 0x35:
                    Action = Language.B35[0];
                    Type = Language.S75;
                    break;

                case 0x36:
                    Action = Language.B36[0];
                    Type = Language.S75;
                    break;

                case 0x37:
                    Action = Language.B37[0];
                    Type = Language.S75;
                    break;

                case 0x38:
                    Action = Language.B38[0];
                    Type = Language.S75;
                    break;

                case 0x39:
                    Action = Language.B39[0];
                    Type = Language.S75;
                    break;

                case 0x3A:
                    Action = Language.B3A[0];
                    Type = Language.S75;
                    break;

                case 0x3B:
                    Action = Language.B3B[0];
                    Type = Language.S75;
                    break;

                case 0x3C:
                    Action = Language.B3C[0];
                    Type = Language.S75;
                    break;

                case 0x3D:
                    Action = Language.B3D[0];
                    Type = Language.S75;
                    break;

                case 0x3E:
                    Action = Language.B3E[0];
                    Type = Language.S75;
                    break;

                case 0x3F:
                    Action = Language.B3F[0];
                    Type = Language.S75;
                    break;

                case 0x40:
                    Action = Language.B40[0];
                    Type = Language.S75;
                    break;

                case 0x41:
                    Action = Language.B41[0];
                    Type = Language.S75;
                    break;

                case 0x42:
                    Action = Language.B42[0];
                    Type = Language.S75;
                    break;

                case 0x43:
                    Action = Language.B43[0];
                    Type = Language.S75;
                    break;

                case 0x44:
                    Action = Language.B44[0];
                    Type = Language.S75;
                    break;

                case 0x45:
                    Action = Language.B45[0];
                    Type = Language.S75;
                    break;

                case 0x46:
                    Action = Language.B46[0];
                    Type = Language.S75;
                    break;

                case 0x47:
                    Action = Language.B47[0];
                    Type = Language.S75;
                    break;

                case 0x48:
                    Action = Language.B48[0];
                    Type = Language.S75;
                    break;

                case 0x49:
                    Action = Language.B49[0];
                    Type = Language.S75;
                    break;

                case 0x4A:
                    Action = Language.B4A[0];
                    Type = Language.S75;
                    break;

                case 0x4B:
                    Action = Language.B4B[0];
                    Type = Language.S75;
                    break;

                case 0x4C:
                    Action = Language.B4C[0];
                    Type = Language.S75;
                    break;

                case 0x4D:
                    Action = Language.B4D[0];
                    Type = Language.S75;
                    break;

                case 0x4E:
                    Action = Language.B4E[0];
                    Type = Language.S75;
                    break;

                case 0x4F:
                    Action = Language.B4F[0];
                    Type = Language.S75;
                    break;

                case 0x50:
                    Action = Language.B50[0];
                    Type = Language.S75;
                    break;

                case 0x51:
                    Action = Language.B51[0];
                    Type = Language.S75;
                    break;

                case 0x52:
                    Action = Language.B52[0];
                    Type = Language.S75;
                    break;

                case 0x53:
                    Action = Language.B53[0];
                    Type = Language.S75;
                    break;

                case 0x54:
                    Action = Language.B54[0];
                    Type = Language.S75;
                    break;

                case 0x55:
                    Action = Language.B55[0];
                    Type = Language.S75;
                    break;

                case 0x56:
                    Action = Language.B56[0];
                    Type = Language.S75;
                    break;

                case 0x57:
                    Action = Language.B57[0];
                    Type = Language.S75;
                    break;

                case 0x58:
                    Action = Language.B58[0];
                    Type = Language.S75;
                    break;

                case 0x59:
                    Action = Language.B59[0];
                    Type = Language.S75;
                    break;

                case 0x5A:
                    Action = Language.B5A[0];
                    Type = Language.S75;
                    break;

                case 0x5B:
                    Action = Language.B5B[0];
                    Type = Language.S75;
                    break;

                case 0x5C:
                    Action = Language.B5C[0];
                    Type = Language.S75;
                    break;

                case 0x5D:
                    Action = Language.B5D[0];
                    Type = Language.S75;
                    break;

                case 0x5E:
                    Action = Language.B5E[0];
                    Type = Language.S75;
                    break;

                case 0x5F:
                    Action = Language.B5F[0];
                    Type = Language.S75;
                    break;

                case 0x60:
                    Action = Language.B60[0];
                    Type = Language.S75;
                    break;

                case 0x61:
                    Action = Language.B61[0];
                    Type = Language.S75;
                    break;

                case 0x62:
                    Action = Language.B62[0];
                    Type = Language.S75;
                    break;

                case 0x63:
                    Action = Language.B63[0];
                    Type = Language.S75;
                    break;

                case 0x64:
                    Action = Language.B64[0];
                    Type = Language.S75;
                    break;

                case 0x65:
                    Action = Language.B65[0];
                    Type = Language.S75;
                    break;

                case 0x66:
                    Action = Language.B66[0];
                    Type = Language.S75;
                    break;

                case 0x67:
                    Action = Language.B67[0];
                    Type = Language.S75;
                    break;

                case 0x68:
                    Action = Language.B68[0];
                    Type = Language.S75;
                    break;

                case 0x69:
                    Action = Language.B69[0];
                    Type = Language.S75;
                    break;

                case 0x6A:
                    Action = Language.B6A[0];
                    Type = Language.S75;
                    break;

                case 0x6B:
                    Action = Language.B6B[0];
                    Type = Language.S75;
                    break;

                case 0x6c:
                    Action = Language.B6C[0];
                    Type = Language.S75;
                    break;

                case 0x6D:
                    Action = Language.B6D[0];
                    Type = Language.S75;
                    break;

                case 0x6E:
                    Action = Language.B6E[0];
                    Type = Language.S75;
                    break;

                case 0x6F:
                    Action = Language.B6F[0];
                    Type = Language.S75;
                    break;

                // Codes 0x70 to 0x77 take their labels from the single strings S77 to S84 rather
                // than from a Bxx array; GetKeyScanCode maps those strings back to the same codes.
                case 0x70:
                    Action = Language.S77;
                    Type = Language.S75;
                    break;

                case 0x71:
                    Action = Language.S78;
                    Type = Language.S75;
                    break;

                case 0x72:
                    Action = Language.S79;
                    Type = Language.S75;
                    break;

                case 0x73:
                    Action = Language.S80;
                    Type = Language.S75;
                    break;

                case 0x74:
                    Action = Language.S81;
                    Type = Language.S75;
                    break;

                case 0x75:
                    Action = Language.S82;
                    Type = Language.S75;
                    break;

                case 0x76:
                    Action = Language.S83;
                    Type = Language.S75;
                    break;

                case 0x77:
                    Action = Language.S84;
                    Type = Language.S75;
                    break;

                // Codes 0x78 to 0x7C use MainMenuItem2 to MainMenuItem6, the labels GetMouseData
                // gives to button flags. Key codes and button steps therefore share these names,
                // and GetKeyScanCode maps both to 0x78 to 0x7C, or to 0xF8 to 0xFC with S76.
                case 0x78:
                    Action = Language.MainMenuItem2;
                    Type = Language.S75;
                    break;

                case 0x79:
                    Action = Language.MainMenuItem3;
                    Type = Language.S75;
                    break;

                case 0x7A:
                    Action = Language.MainMenuItem4;
                    Type = Language.S75;
                    break;

                case 0x7B:
                    Action = Language.MainMenuItem5;
                    Type = Language.S75;
                    break;

                case 0x7C:
                    Action = Language.MainMenuItem6;
                    Type = Language.S75;
                    break;

                // 0x7D reads B73[0], so here the Bxx suffix no longer matches the code;
                // GetKeyScanCode maps B73[0] back to 0x7D and 0xFD.
                case 0x7D:
                    Action = Language.B73[0];
                    Type = Language.S75;
                    break;

                case 0x7E:
                    Action = Language.S85;
                    Type = Language.S76;
                    break;




                // Start of the upper half. Each code from 0x84 to 0xFD is its lower counterpart
                // plus 0x80 and returns the same label with Language.S76. RecordMacro reaches
                // these cases by adding 128 when row 2 item 1 is 1 or 3.
                case 0x84:
                    Action = Language.B04[0];
                    Type = Language.S76;
                    break;

                case 0x85:
                    Action = Language.B05[0];
                    Type = Language.S76;
                    break;

                case 0x86:
                    Action = Language.B06[0];
                    Type = Language.S76;
                    break;

                case 0x87:
                    Action = Language.B07[0];
                    Type = Language.S76;
                    break;

                case 0x88:
                    Action = Language.B08[0];
                    Type = Language.S76;
                    break;

                case 0x89:
                    Action = Language.B09[0];
                    Type = Language.S76;
                    break;

                case 0x8A:
                    Action = Language.B0A[0];
                    Type = Language.S76;
                    break;

                case 0x8B:
                    Action = Language.B0B[0];
                    Type = Language.S76;
                    break;

                case 0x8C:
                    Action = Language.B0C[0];
                    Type = Language.S76;
                    break;

                case 0x8D:
                    Action = Language.B0D[0];
                    Type = Language.S76;
                    break;

                case 0x8E:
                    Action = Language.B0E[0];
                    Type = Language.S76;
                    break;

                case 0x8F:
                    Action = Language.B0F[0];
                    Type = Language.S76;
                    break;

                case 0x90:
                    Action = Language.B10[0];
                    Type = Language.S76;
                    break;

                case 0x91:
                    Action = Language.B11[0];
                    Type = Language.S76;
                    break;

                case 0x92:
                    Action = Language.B12[0];
                    Type = Language.S76;
                    break;

                case 0x93:
                    Action = Language.B13[0];
                    Type = Language.S76;
                    break;

                case 0x94:
                    Action = Language.B14[0];
                    Type = Language.S76;
                    break;

                case 0x95:
                    Action = Language.B15[0];
                    Type = Language.S76;
                    break;

                case 0x96:
                    Action = Language.B16[0];
                    Type = Language.S76;
                    break;

                case 0x97:
                    Action = Language.B17[0];
                    Type = Language.S76;
                    break;

                case 0x98:
                    Action = Language.B18[0];
                    Type = Language.S76;
                    break;

                case 0x99:
                    Action = Language.B19[0];
                    Type = Language.S76;
                    break;

                case 0x9A:
                    Action = Language.B1A[0];
                    Type = Language.S76;
                    break;

                case 0x9B:
                    Action = Language.B1B[0];
                    Type = Language.S76;
                    break;

                // Same Lan-dependent swap of B1C and B1D as codes 0x1C and 0x1D, now paired with
                // S76.
                case 0x9C:
                    switch (Language.Lan)
                    {
                        case 1031:
                        case 2055:
                        case 3079:
                        case 4103:
                        case 5127:
                            Action = Language.B1D[0];
                            break;
                        default:
                            Action = Language.B1C[0];
                            break;
                    }
                    Type = Language.S76;
                    break;

                case 0x9D:
                    switch (Language.Lan)
                    {
                        case 1031:
                        case 2055:
                        case 3079:
                        case 4103:
                        case 5127:
                            Action = Language.B1C[0];
                            break;
                        default:
                            Action = Language.B1D[0];
                            break;
                    }
                    Type = Language.S76;
                    break;

                case 0x9E:
                    Action = Language.B1E[0];
                    Type = Language.S76;
                    break;

                case 0x9F:
                    Action = Language.B1F[0];
                    Type = Language.S76;
                    break;

                case 0xA0:
                    Action = Language.B20[0];
                    Type = Language.S76;
                    break;

                case 0xA1:
                    Action = Language.B21[0];
                    Type = Language.S76;
                    break;

                case 0xA2:
                    Action = Language.B22[0];
                    Type = Language.S76;
                    break;

                case 0xA3:
                    Action = Language.B23[0];
                    Type = Language.S76;
                    break;

                case 0xA4:
                    Action = Language.B24[0];
                    Type = Language.S76;
                    break;

                case 0xA5:
                    Action = Language.B25[0];
                    Type = Language.S76;
                    break;

                case 0xA6:
                    Action = Language.B26[0];
                    Type = Language.S76;
                    break;

                case 0xA7:
                    Action = Language.B27[0];
                    Type = Language.S76;
                    break;

                case 0xA8:
                    Action = Language.B28[0];
                    Type = Language.S76;
                    break;

                case 0xA9:
                    Action = Language.B29[0];
                    Type = Language.S76;
                    break;

                case 0xAA:
                    Action = Language.B2A[0];
                    Type = Language.S76;
                    break;

                case 0xAB:
                    Action = Language.B2B[0];
                    Type = Language.S76;
                    break;

                case 0xAC:
                    Action = Language.B2C[0];
                    Type = Language.S76;
                    break;

                case 0xAD:
                    Action = Language.B2D[0];
                    Type = Language.S76;
                    break;

                case 0xAE:
                    Action = Language.B2E[0];
                    Type = Language.S76;
                    break;

                case 0xAF:
                    Action = Language.B2F[0];
                    Type = Language.S76;
                    break;

                case 0xB0:
                    Action = Language.B30[0];
                    Type = Language.S76;
                    break;

                case 0xB1:
                    Action = Language.B31[0];
                    Type = Language.S76;
                    break;

                case 0xB2:
                    Action = Language.B32[0];
                    Type = Language.S76;
                    break;

                case 0xB3:
                    Action = Language.B33[0];
                    Type = Language.S76;
                    break;

                case 0xB4:
                    Action = Language.B34[0];
                    Type = Language.S76;
                    break;

                case 0xB5:
                    Action = Language.B35[0];
                    Type = Language.S76;
                    break;

                case 0xB6:
                    Action = Language.B36[0];
                    Type = Language.S76;
                    break;

                case 0xB7:
                    Action = Language.B37[0];
                    Type = Language.S76;
                    break;

                case 0xB8:
                    Action = Language.B38[0];
                    Type = Language.S76;
                    break;

                case 0xB9:
                    Action = Language.B39[0];
                    Type = Language.S76;
                    break;

                case 0xBA:
                    Action = Language.B3A[0];
                    Type = Language.S76;
                    break;

                case 0xBB:
                    Action = Language.B3B[0];
                    Type = Language.S76;
                    break;

                case 0xBC:
                    Action = Language.B3C[0];
                    Type = Language.S76;
                    break;

                case 0xBD:
                    Action = Language.B3D[0];
                    Type = Language.S76;
                    break;

                case 0xBE:
                    Action = Language.B3E[0];
                    Type = Language.S76;
                    break;

                case 0xBF:
                    Action = Language.B3F[0];
                    Type = Language.S76;
                    break;

                case 0xC0:
                    Action = Language.B40[0];
                    Type = Language.S76;
                    break;

                case 0xC1:
                    Action = Language.B41[0];
                    Type = Language.S76;
                    break;

                case 0xC2:
                    Action = Language.B42[0];
                    Type = Language.S76;
                    break;

                case 0xC3:
                    Action = Language.B43[0];
                    Type = Language.S76;
                    break;

                case 0xC4:
                    Action = Language.B44[0];
                    Type = Language.S76;
                    break;

                case 0xC5:
                    Action = Language.B45[0];
                    Type = Language.S76;
                    break;

                case 0xC6:
                    Action = Language.B46[0];
                    Type = Language.S76;
                    break;

                case 0xC7:
                    Action = Language.B47[0];
                    Type = Language.S76;
                    break;

                case 0xC8:
                    Action = Language.B48[0];
                    Type = Language.S76;
                    break;

                case 0xC9:
                    Action = Language.B49[0];
                    Type = Language.S76;
                    break;

                case 0xCA:
                    Action = Language.B4A[0];
                    Type = Language.S76;
                    break;

                case 0xCB:
                    Action = Language.B4B[0];
                    Type = Language.S76;
                    break;

                case 0xCC:
                    Action = Language.B4C[0];
                    Type = Language.S76;
                    break;

                case 0xCD:
                    Action = Language.B4D[0];
                    Type = Language.S76;
                    break;

                case 0xCE:
                    Action = Language.B4E[0];
                    Type = Language.S76;
                    break;

                case 0xCF:
                    Action = Language.B4F[0];
                    Type = Language.S76;
                    break;

                case 0xD0:
                    Action = Language.B50[0];
                    Type = Language.S76;
                    break;

                case 0xD1:
                    Action = Language.B51[0];
                    Type = Language.S76;
                    break;

                case 0xD2:
                    Action = Language.B52[0];
                    Type = Language.S76;
                    break;

                case 0xD3:
                    Action = Language.B53[0];
                    Type = Language.S76;
                    break;

                case 0xD4:
                    Action = Language.B54[0];
                    Type = Language.S76;
                    break;

                case 0xD5:
                    Action = Language.B55[0];
                    Type = Language.S76;
                    break;

                case 0xD6:
                    Action = Language.B56[0];
                    Type = Language.S76;
                    break;

                case 0xD7:
                    Action = Language.B57[0];
                    Type = Language.S76;
                    break;

                case 0xD8:
                    Action = Language.B58[0];
                    Type = Language.S76;
                    break;

                case 0xD9:
                    Action = Language.B59[0];
                    Type = Language.S76;
                    break;

                case 0xDA:
                    Action = Language.B5A[0];
                    Type = Language.S76;
                    break;

                case 0xDB:
                    Action = Language.B5B[0];
                    Type = Language.S76;
                    break;

                case 0xDC:
                    Action = Language.B5C[0];
                    Type = Language.S76;
                    break;

                case 0xDD:
                    Action = Language.B5D[0];
                    Type = Language.S76;
                    break;

                case 0xDE:
                    Action = Language.B5E[0];
                    Type = Language.S76;
                    break;

                case 0xDF:
                    Action = Language.B5F[0];
                    Type = Language.S76;
                    break;

                case 0xE0:
                    Action = Language.B60[0];
                    Type = Language.S76;
                    break;

                case 0xE1:
                    Action = Language.B61[0];
                    Type = Language.S76;
                    break;

                case 0xE2:
                    Action = Language.B62[0];
                    Type = Language.S76;
                    break;

                case 0xE3:
                    Action = Language.B63[0];
                    Type = Language.S76;
                    break;

                case 0xE4:
                    Action = Language.B64[0];
                    Type = Language.S76;
                    break;

                case 0xE5:
                    Action = Language.B65[0];
                    Type = Language.S76;
                    break;

                case 0xE6:
                    Action = Language.B66[0];
                    Type = Language.S76;
                    break;

                case 0xE7:
                    Action = Language.B67[0];
                    Type = Language.S76;
                    break;

                case 0xE8:
                    Action = Language.B68[0];
                    Type = Language.S76;
                    break;

                case 0xE9:
                    Action = Language.B69[0];
                    Type = Language.S76;
                    break;

                case 0xEA:
                    Action = Language.B6A[0];
                    Type = Language.S76;
                    break;

                case 0xEB:
                    Action = Language.B6B[0];
                    Type = Language.S76;
                    break;

                case 0xEC:
                    Action = Language.B6C[0];
                    Type = Language.S76;
                    break;

                case 0xED:
                    Action = Language.B6D[0];
                    Type = Language.S76;
                    break;

                case 0xEE:
                    Action = Language.B6E[0];
                    Type = Language.S76;
                    break;

                case 0xEF:
                    Action = Language.B6F[0];
                    Type = Language.S76;
                    break;

                // 0xF0 to 0xFC mirror 0x70 to 0x7C with the same label sources and state S76.
                case 0xF0:
                    Action = Language.S77;
                    Type = Language.S76;
                    break;

                case 0xF1:
                    Action = Language.S78;
                    Type = Language.S76;
                    break;

                case 0xF2:
                    Action = Language.S79;
                    Type = Language.S76;
                    break;

                case 0xF3:
                    Action = Language.S80;
                    Type = Language.S76;
                    break;

                case 0xF4:
                    Action = Language.S81;
                    Type = Language.S76;
                    break;

                case 0xF5:
                    Action = Language.S82;
                    Type = Language.S76;
                    break;

                case 0xF6:
                    Action = Language.S83;
                    Type = Language.S76;
                    break;

                case 0xF7:
                    Action = Language.S84;
                    Type = Language.S76;
                    break;

                case 0xF8:
                    Action = Language.MainMenuItem2;
                    Type = Language.S76;
                    break;

                case 0xF9:
                    Action = Language.MainMenuItem3;
                    Type = Language.S76;
                    break;

                case 0xFA:
                    Action = Language.MainMenuItem4;
                    Type = Language.S76;
                    break;

                case 0xFB:
                    Action = Language.MainMenuItem5;
                    Type = Language.S76;
                    break;

                case 0xFC:
                    Action = Language.MainMenuItem6;
                    Type = Language.S76;
                    break;

                case 0xFD:
                    Action = Language.B73[0];
                    Type = Language.S76;
                    break;

                case 0xFE:
                    Action = Language.S100;
                    Type = Language.S76;
                    break;
            }
            // Action and Type start as string.Empty, so a code without a case returns two empty
            // strings rather than nulls.
            return new string[] { Action, Type };
        }
        /// <summary>
        /// Maps a single flag value to a button label and state. Flags come in pairs per button:
        /// the lower bit of each pair gives Language.S75 and the next bit gives S76. So 1 and 2
        /// give MainMenuItem2, 4 and 8 give MainMenuItem3, and so on up to 0x100 and 0x200 for
        /// MainMenuItem6. Example: Data 0x10 gives MainMenuItem4 with S75, which GetKeyScanCode
        /// turns into 0x7A. The switch matches exact values only, so two flags at once, such as
        /// 0x03, return two empty strings.
        /// </summary>
        internal static string[] GetMouseData(int Data, int Data2)
        {
            string Action = string.Empty, Type = string.Empty;
            Datax = Convert.ToString(Data, 2);
            switch (Data)
            {
                case 1:
                    Action = Language.MainMenuItem2;
                    Type = Language.S75;
                    break;
                case 2:
                    Action = Language.MainMenuItem2;
                    Type = Language.S76;
                    break;
                case 4:
                    Action = Language.MainMenuItem3;
                    Type = Language.S75;
                    break;
                case 8:
                    Action = Language.MainMenuItem3;
                    Type = Language.S76;
                    break;
                case 0x10:
                    Action = Language.MainMenuItem4;
                    Type = Language.S75;
                    break;
                case 0x20:
                    Action = Language.MainMenuItem4;
                    Type = Language.S76;
                    break;
                case 0x40:
                    Action = Language.MainMenuItem5;
                    Type = Language.S75;
                    break;
                case 0x80:
                    Action = Language.MainMenuItem5;
                    Type = Language.S76;
                    break;
                case 0x100:
                    Action = Language.MainMenuItem6;
                    Type = Language.S75;
                    break;
                case 0x200:
                    Action = Language.MainMenuItem6;
                    Type = Language.S76;
                    break;
                // Flag 0x400 reads Data2: -120 gives BFF1[0] and 120 gives BFF2[0], both with S76.
                // Any other Data2 leaves both strings empty, and RecordMacro then records nothing.
                // GetKeyScanCode turns these two labels into 0x7E and 0xFE whatever the state.
                case 0x400:
                    if (Data2 == -120)
                    {
                        Action = Language.BFF1[0];
                        Type = Language.S76;
                    }
                    else if (Data2 == 120)
                    {
                        Action = Language.BFF2[0];
                        Type = Language.S76;
                    }

                    break;
            }
            // Unmatched flags return string.Empty for both entries; RecordMacro checks the second
            // entry to detect this.
            return new string[] { Action, Type };
        }

        /// <summary>
        /// Inverse of GetKeyData and of GetMouseData's labels. It compares Key with each label in
        /// turn and returns the code for Status S75, or for S76 the same code with 0x80 added.
        /// Example: B22[0] with S75 gives 0x22, and with S76 gives 0xA2. The first label equal to
        /// Key wins, so identical text in two Language entries resolves to the earlier code. It
        /// returns 0 when Key matches no label or Status is neither state.
        /// </summary>
        internal static byte GetKeyScanCode(string Key, string Status)
        {
            //扫描键值
            if (Key == Language.B04[0])//A
            {
                // Status is compared as text, so it has to be exactly the S75 or S76 string that
                // GetKeyData and GetMouseData put into a step's Action. Any other Status leaves
                // the branch and ends at the final return 0.
                if (Status == Language.S75)
                {
                    return 0x04;
                }
                else if (Status == Language.S76)
                {
                    // For every key with both states, the S76 code is the S75 code with the 0x80
                    // bit set, matching the two halves of GetKeyData.
                    return 0x84;
                }
            }
            else if (Key == Language.B05[0])//B
            {
                if (Status == Language.S75)
                {
                    return 0x05;
                }
                else if (Status == Language.S76)
                {
                    return 0x85;
                }
            }
            else if (Key == Language.B06[0])//C
            {
                if (Status == Language.S75)
                {
                    return 0x06;
                }
                else if (Status == Language.S76)
                {
                    return 0x86;
                }
            }
            else if (Key == Language.B07[0])//D
            {
                if (Status == Language.S75)
                {
                    return 0x07;
                }
                else if (Status == Language.S76)
                {
                    return 0x87;
                }
            }
            else if (Key == Language.B08[0])//E 
            {
                if (Status == Language.S75)
                {
                    return 0x08;
                }
                else if (Status == Language.S76)
                {
                    return 0x88;
                }
            }
            else if (Key == Language.B09[0])//F
            {
                if (Status == Language.S75)
                {
                    return 0x09;
                }
                else if (Status == Language.S76)
                {
                    return 0x89;
                }
            }
            else if (Key == Language.B0A[0])//G
            {
                if (Status == Language.S75)
                {
                    return 0x0A;
                }
                else if (Status == Language.S76)
                {
                    return 0x8A;
                }
            }
            else if (Key == Language.B0B[0])//H
            {
                if (Status == Language.S75)
                {
                    return 0x0B;
                }
                else if (Status == Language.S76)
                {
                    return 0x8B;
                }
            }
            else if (Key == Language.B0C[0])//I
            {
                if (Status == Language.S75)
                {
                    return 0x0C;
                }
                else if (Status == Language.S76)
                {
                    return 0x8C;
                }
            }
            else if (Key == Language.B0D[0])//J
            {
                if (Status == Language.S75)
                {
                    return 0x0D;
                }
                else if (Status == Language.S76)
                {
                    return 0x8D;
                }
            }
            else if (Key == Language.B0E[0])//K
            {
                if (Status == Language.S75)
                {
                    return 0x0E;
                }
                else if (Status == Language.S76)
                {
                    return 0x8E;
                }
            }
            else if (Key == Language.B0F[0])//L
            {
                if (Status == Language.S75)
                {
                    return 0x0F;
                }
                else if (Status == Language.S76)
                {
                    return 0x8F;
                }
            }
            else if (Key == Language.B10[0])//M
            {
                if (Status == Language.S75)
                {
                    return 0x10;
                }
                else if (Status == Language.S76)
                {
                    return 0x90;
                }
            }
            else if (Key == Language.B11[0])//N
            {
                if (Status == Language.S75)
                {
                    return 0x11;
                }
                else if (Status == Language.S76)
                {
                    return 0x91;
                }
            }
            else if (Key == Language.B12[0])//O
            {
                if (Status == Language.S75)
                {
                    return 0x12;
                }
                else if (Status == Language.S76)
                {
                    return 0x92;
                }
            }
            else if (Key == Language.B13[0])//P
            {
                if (Status == Language.S75)
                {
                    return 0x13;
                }
                else if (Status == Language.S76)
                {
                    return 0x93;
                }
            }
            else if (Key == Language.B14[0])//Q
            {
                if (Status == Language.S75)
                {
                    return 0x14;
                }
                else if (Status == Language.S76)
                {
                    return 0x94;
                }
            }
            else if (Key == Language.B15[0])//R
            {
                if (Status == Language.S75)
                {
                    return 0x15;
                }
                else if (Status == Language.S76)
                {
                    return 0x95;
                }
            }
            else if (Key == Language.B16[0])//S
            {
                if (Status == Language.S75)
                {
                    return 0x16;
                }
                else if (Status == Language.S76)
                {
                    return 0x96;
                }
            }
            else if (Key == Language.B17[0])//T
            {
                if (Status == Language.S75)
                {
                    return 0x17;
                }
                else if (Status == Language.S76)
                {
                    return 0x97;
                }
            }
            else if (Key == Language.B18[0])//U
            {
                if (Status == Language.S75)
                {
                    return 0x18;
                }
                else if (Status == Language.S76)
                {
                    return 0x98;
                }
            }
            else if (Key == Language.B19[0])//V
            {
                if (Status == Language.S75)
                {
                    return 0x19;
                }
                else if (Status == Language.S76)
                {
                    return 0x99;
                }
            }
            else if (Key == Language.B1A[0])//W
            {
                if (Status == Language.S75)
                {
                    return 0x1A;
                }
                else if (Status == Language.S76)
                {
                    return 0x9A;
                }
            }
            else if (Key == Language.B1B[0])//X
            {
                if (Status == Language.S75)
                {
                    return 0x1B;
                }
                else if (Status == Language.S76)
                {
                    return 0x9B;
                }
            }
            else if (Key == Language.B1C[0])//Y
            {
                // Mirrors the Lan-dependent swap in GetKeyData: for the five listed Lan values
                // B1C[0] encodes as 0x1D or 0x9D, otherwise as 0x1C or 0x9C. A step recorded under
                // one Lan setting and converted under another comes back with the other code.
                switch (Language.Lan)
                {
                    case 1031:
                    case 2055:
                    case 3079:
                    case 4103:
                    case 5127:
                        if (Status == Language.S75)
                        {
                            return 0x1D;
                        }
                        else if (Status == Language.S76)
                        {
                            return 0x9D;
                        }
                        // Reached only when Status is neither state; control then drops through to
                        // the final return 0, just like the other key branches.
                        break;
                    default:
                        if (Status == Language.S75)
                        {
                            return 0x1C;
                        }
                        else if (Status == Language.S76)
                        {
                            return 0x9C;
                        }
                        break;
                }
            }
            else if (Key == Language.B1D[0])//Z
            {
                // Same swap for B1D[0]: 0x1C or 0x9C under the five listed Lan values, otherwise
                // 0x1D or 0x9D.
                switch (Language.Lan)
                {
                    case 1031:
                    case 2055:
                    case 3079:
                    case 4103:
                    case 5127:
                        if (Status == Language.S75)
                        {
                            return 0x1C;
                        }
                        else if (Status == Language.S76)
                        {
                            return 0x9C;
                        }
                        break;
                    default:
                        if (Status == Language.S75)
                        {
                            return 0x1D;
                        }
                        else if (Status == Language.S76)
                        {
                            return 0x9D;
                        }
                        break;
                }
            }
            else if (Key == Language.B1E[0])//1
            {
                if (Status == Language.S75)
                {
                    return 0x1E;
                }
                else if (Status == Language.S76)
                {
                    return 0x9E;
                }
            }
            else if (Key == Language.B1F[0])//2
            {
                if (Status == Language.S75)
                {
                    return 0x1F;
                }
                else if (Status == Language.S76)
                {
                    return 0x9F;
                }
            }
            else if (Key == Language.B20[0])//3
            {
                if (Status == Language.S75)
                {
                    return 0x20;
                }
                else if (Status == Language.S76)
                {
                    return 0xA0;
                }
            }
            else if (Key == Language.B21[0])//4
            {
                if (Status == Language.S75)
                {
                    return 0x21;
                }
                else if (Status == Language.S76)
                {
                    return 0xA1;
                }
            }
            else if (Key == Language.B22[0])//5
            {
                if (Status == Language.S75)
                {
                    return 0x22;
                }
                else if (Status == Language.S76)
                {
                    return 0xA2;
                }
            }
            else if (Key == Language.B23[0])//6
            {
                if (Status == Language.S75)
                {
                    return 0x23;
                }
                else if (Status == Language.S76)
                {
                    return 0xA3;
                }
            }
            else if (Key == Language.B24[0])//7
            {
                if (Status == Language.S75)
                {
                    return 0x24;
                }
                else if (Status == Language.S76)
                {
                    return 0xA4;
                }
            }
            else if (Key == Language.B25[0])//8
            {
                if (Status == Language.S75)
                {
                    return 0x25;
                }
                else if (Status == Language.S76)
                {
                    return 0xA5;
                }
            }
            else if (Key == Language.B26[0])//9
            {
                if (Status == Language.S75)
                {
                    return 0x26;
                }
                else if (Status == Language.S76)
                {
                    return 0xA6;
                }
            }
            else if (Key == Language.B27[0])//0
            {
                if (Status == Language.S75)
                {
                    return 0x27;
                }
                else if (Status == Language.S76)
                {
                    return 0xA7;
                }
            }
            else if (Key == Language.B28[0])//Enter
            {
                if (Status == Language.S75)
                {
                    return 0x28;
                }
                else if (Status == Language.S76)
                {
                    return 0xA8;
                }
            }
            else if (Key == Language.B29[0])//Esc
            {
                if (Status == Language.S75)
                {
                    return 0x29;
                }
                else if (Status == Language.S76)
                {
                    return 0xA9;
                }
            }
            else if (Key == Language.B2A[0])//BackSpace
            {
                if (Status == Language.S75)
                {
                    return 0x2A;
                }
                else if (Status == Language.S76)
                {
                    return 0xAA;
                }
            }
            else if (Key == Language.B2B[0])//Tab
            {
                if (Status == Language.S75)
                {
                    return 0x2B;
                }
                else if (Status == Language.S76)
                {
                    return 0xAB;
                }
            }
            else if (Key == Language.B2C[0])//Space
            {
                if (Status == Language.S75)
                {
                    return 0x2C;
                }
                else if (Status == Language.S76)
                {
                    return 0xAC;
                }
            }
            else if (Key == Language.B2D[0])//-
            {
                if (Status == Language.S75)
                {
                    return 0x2D;
                }
                else if (Status == Language.S76)
                {
                    return 0xAD;
                }
            }
            else if (Key == Language.B2E[0])//=
            {
                if (Status == Language.S75)
                {
                    return 0x2E;
                }
                else if (Status == Language.S76)
                {
                    return 0xAE;
                }
            }
            else if (Key == Language.B2F[0])//[
            {
                if (Status == Language.S75)
                {
                    return 0x2F;
                }
                else if (Status == Language.S76)
                {
                    return 0xAF;
                }
            }
            else if (Key == Language.B30[0])//]
            {
                if (Status == Language.S75)
                {
                    return 0x30;
                }
                else if (Status == Language.S76)
                {
                    return 0xB0;
                }
            }
            else if (Key == Language.B31[0])//|
            {
                if (Status == Language.S75)
                {
                    return 0x31;
                }
                else if (Status == Language.S76)
                {
                    return 0xB1;
                }
            }
            else if (Key == Language.B32[0])//补齐
            {
                if (Status == Language.S75)
                {
                    return 0x32;
                }
                else if (Status == Language.S76)
                {
                    return 0xB2;
                }
            }
            else if (Key == Language.B33[0])//;
            {
                if (Status == Language.S75)
                {
                    return 0x33;
                }
                else if (Status == Language.S76)
                {
                    return 0xB3;
                }
            }
            else if (Key == Language.B34[0])//'
            {
                if (Status == Language.S75)
                {
                    return 0x34;
                }
                else if (Status == Language.S76)
                {
                    return 0xB4;
                }
            }
            else if (Key == Language.B35[0])//`
            {
                if (Status == Language.S75)
                {
                    return 0x35;
                }
                else if (Status == Language.S76)
                {
                    return 0xB5;
                }
            }
            else if (Key == Language.B36[0])//,
            {
                if (Status == Language.S75)
                {
                    return 0x36;
                }
                else if (Status == Language.S76)
                {
                    return 0xB6;
                }
            }
            else if (Key == Language.B37[0])//.
            {
                if (Status == Language.S75)
                {
                    return 0x37;
                }
                else if (Status == Language.S76)
                {
                    return 0xB7;
                }
            }
            else if (Key == Language.B38[0])//'\'
            {
                if (Status == Language.S75)
                {
                    return 0x38;
                }
                else if (Status == Language.S76)
                {
                    return 0xB8;
                }
            }
            else if (Key == Language.B39[0])//CapsLock
            {
                if (Status == Language.S75)
                {
                    return 0x39;
                }
                else if (Status == Language.S76)
                {
                    return 0xB9;
                }
            }
            else if (Key == Language.B3A[0])//F1
            {
                if (Status == Language.S75)
                {
                    return 0x3A;
                }
                else if (Status == Language.S76)
                {
                    return 0xBA;
                }
            }
            else if (Key == Language.B3B[0])//F2
            {
                if (Status == Language.S75)
                {
                    return 0x3B;
                }
                else if (Status == Language.S76)
                {
                    return 0xBB;
                }
            }
            else if (Key == Language.B3C[0])//F3
            {
                if (Status == Language.S75)
                {
                    return 0x3C;
                }
                else if (Status == Language.S76)
                {
                    return 0xBC;
                }
            }
            else if (Key == Language.B3D[0])//F4
            {
                if (Status == Language.S75)
                {
                    return 0x3D;
                }
                else if (Status == Language.S76)
                {
                    return 0xBD;
                }
            }
            else if (Key == Language.B3E[0])//F5
            {
                if (Status == Language.S75)
                {
                    return 0x3E;
                }
                else if (Status == Language.S76)
                {
                    return 0xBE;
                }
            }
            else if (Key == Language.B3F[0])//F6
            {
                if (Status == Language.S75)
                {
                    return 0x3F;
                }
                else if (Status == Language.S76)
                {
                    return 0xBF;
                }
            }
            else if (Key == Language.B40[0])//F7
            {
                if (Status == Language.S75)
                {
                    return 0x40;
                }
                else if (Status == Language.S76)
                {
                    return 0xC0;
                }
            }
            else if (Key == Language.B41[0])//F8
            {
                if (Status == Language.S75)
                {
                    return 0x41;
                }
                else if (Status == Language.S76)
                {
                    return 0xC1;
                }
            }
            else if (Key == Language.B42[0])//F9
            {
                if (Status == Language.S75)
                {
                    return 0x42;
                }
                else if (Status == Language.S76)
                {
                    return 0xC2;
                }
            }
            else if (Key == Language.B43[0])//F10
            {
                if (Status == Language.S75)
                {
                    return 0x43;
                }
                else if (Status == Language.S76)
                {
                    return 0xC3;
                }
            }
            else if (Key == Language.B44[0])//F11
            {
                if (Status == Language.S75)
                {
                    return 0x44;
                }
                else if (Status == Language.S76)
                {
                    return 0xC4;
                }
            }
            else if (Key == Language.B45[0])//F12
            {
                if (Status == Language.S75)
                {
                    return 0x45;
                }
                else if (Status == Language.S76)
                {
                    return 0xC5;
                }
            }
            else if (Key == Language.B46[0])//PrintScreen
            {
                if (Status == Language.S75)
                {
                    return 0x46;
                }
                else if (Status == Language.S76)
                {
                    return 0xC6;
                }
            }
            else if (Key == Language.B47[0])//ScrollLock
            {
                if (Status == Language.S75)
                {
                    return 0x47;
                }
                else if (Status == Language.S76)
                {
                    return 0xC7;
                }
            }
            else if (Key == Language.B48[0])//Pause
            {
                if (Status == Language.S75)
                {
                    return 0x48;
                }
                else if (Status == Language.S76)
                {
                    return 0xC8;
                }
            }
            else if (Key == Language.B49[0])//Insert
            {
                if (Status == Language.S75)
                {
                    return 0x49;
                }
                else if (Status == Language.S76)
                {
                    return 0xC9;
                }
            }
            else if (Key == Language.B4A[0])//Home
            {
                if (Status == Language.S75)
                {
                    return 0x4A;
                }
                else if (Status == Language.S76)
                {
                    return 0xCA;
                }
            }
            else if (Key == Language.B4B[0])//PageUp
            {
                if (Status == Language.S75)
                {
                    return 0x4B;
                }
                else if (Status == Language.S76)
                {
                    return 0xCB;
                }
            }
            else if (Key == Language.B4C[0])//Delete
            {
                if (Status == Language.S75)
                {
                    return 0x4C;
                }
                else if (Status == Language.S76)
                {
                    return 0xCC;
                }
            }
            else if (Key == Language.B4D[0])//End
            {
                if (Status == Language.S75)
                {
                    return 0x4D;
                }
                else if (Status == Language.S76)
                {
                    return 0xCD;
                }
            }
            else if (Key == Language.B4E[0])//PageDown
            {
                if (Status == Language.S75)
                {
                    return 0x4E;
                }
                else if (Status == Language.S76)
                {
                    return 0xCE;
                }
            }
            else if (Key == Language.B4F[0])//Right
            {
                if (Status == Language.S75)
                {
                    return 0x4F;
                }
                else if (Status == Language.S76)
                {
                    return 0xCF;
                }
            }
            else if (Key == Language.B50[0])//Left
            {
                if (Status == Language.S75)
                {
                    return 0x50;
                }
                else if (Status == Language.S76)
                {
                    return 0xD0;
                }
            }
            else if (Key == Language.B51[0])//Down
            {
                if (Status == Language.S75)
                {
                    return 0x51;
                }
                else if (Status == Language.S76)
                {
                    return 0xD1;
                }
            }
            else if (Key == Language.B52[0])//Upve
            {
                if (Status == Language.S75)
                {
                    return 0x52;
                }
                else if (Status == Language.S76)
                {
                    return 0xD2;
                }
            }
            else if (Key == Language.B53[0])//NumLock
            {
                if (Status == Language.S75)
                {
                    return 0x53;
                }
                else if (Status == Language.S76)
                {
                    return 0xD3;
                }
            }
            else if (Key == Language.B54[0])// NumPad /
            {
                if (Status == Language.S75)
                {
                    return 0x54;
                }
                else if (Status == Language.S76)
                {
                    return 0xD4;
                }
            }
            else if (Key == Language.B55[0])// NumPad *
            {
                if (Status == Language.S75)
                {
                    return 0x55;
                }
                else if (Status == Language.S76)
                {
                    return 0xD5;
                }
            }
            else if (Key == Language.B56[0])// NumPad -
            {
                if (Status == Language.S75)
                {
                    return 0x56;
                }
                else if (Status == Language.S76)
                {
                    return 0xD6;
                }
            }
            else if (Key == Language.B57[0])//NumPad +
            {
                if (Status == Language.S75)
                {
                    return 0x57;
                }
                else if (Status == Language.S76)
                {
                    return 0xD7;
                }
            }
            else if (Key == Language.B58[0])//No\
            {
                if (Status == Language.S75)
                {
                    return 0x58;
                }
                else if (Status == Language.S76)
                {
                    return 0xD8;
                }
            }
            else if (Key == Language.B59[0])// No1
            {
                if (Status == Language.S75)
                {
                    return 0x59;
                }
                else if (Status == Language.S76)
                {
                    return 0xD9;
                }
            }
            else if (Key == Language.B5A[0])// No2
            {
                if (Status == Language.S75)
                {
                    return 0x5A;
                }
                else if (Status == Language.S76)
                {
                    return 0xDA;
                }
            }
            else if (Key == Language.B5B[0])// No3
            {
                if (Status == Language.S75)
                {
                    return 0x5B;
                }
                else if (Status == Language.S76)
                {
                    return 0xDB;
                }
            }
            else if (Key == Language.B5C[0])// No4
            {
                if (Status == Language.S75)
                {
                    return 0x5C;
                }
                else if (Status == Language.S76)
                {
                    return 0xDC;
                }
            }
            else if (Key == Language.B5D[0])// No5
            {
                if (Status == Language.S75)
                {
                    return 0x5D;
                }
                else if (Status == Language.S76)
                {
                    return 0xDD;
                }
            }
            else if (Key == Language.B5E[0])// No6
            {
                if (Status == Language.S75)
                {
                    return 0x5E;
                }
                else if (Status == Language.S76)
                {
                    return 0xDE;
                }
            }
            else if (Key == Language.B5F[0])// No7
            {
                if (Status == Language.S75)
                {
                    return 0x5F;
                }
                else if (Status == Language.S76)
                {
                    return 0xDF;
                }
            }
            else if (Key == Language.B60[0])// No8
            {
                if (Status == Language.S75)
                {
                    return 0x60;
                }
                else if (Status == Language.S76)
                {
                    return 0xE0;
                }
            }
            else if (Key == Language.B61[0])// No9
            {
                if (Status == Language.S75)
                {
                    return 0x61;
                }
                else if (Status == Language.S76)
                {
                    return 0xE1;
                }
            }
            else if (Key == Language.B62[0])//No0
            {
                if (Status == Language.S75)
                {
                    return 0x62;
                }
                else if (Status == Language.S76)
                {
                    return 0xE2;
                }
            }
            else if (Key == Language.B63[0])//No.
            {
                if (Status == Language.S75)
                {
                    return 0x63;
                }
                else if (Status == Language.S76)
                {
                    return 0xE3;
                }
            }
            else if (Key == Language.B64[0])//NonUS \|
            {
                if (Status == Language.S75)
                {
                    return 0x64;
                }
                else if (Status == Language.S76)
                {
                    return 0xE4;
                }
            }
            else if (Key == Language.B65[0])//Menu
            {
                if (Status == Language.S75)
                {
                    return 0x65;
                }
                else if (Status == Language.S76)
                {
                    return 0xE5;
                }
            }
            else if (Key == Language.B66[0])//Power
            {
                if (Status == Language.S75)
                {
                    return 0x66;
                }
                else if (Status == Language.S76)
                {
                    return 0xE6;
                }
            }
            else if (Key == Language.B67[0])//No=
            {
                if (Status == Language.S75)
                {
                    return 0x67;
                }
                else if (Status == Language.S76)
                {
                    return 0xE7;
                }
            }
            else if (Key == Language.B68[0])//F13
            {
                if (Status == Language.S75)
                {
                    return 0x68;
                }
                else if (Status == Language.S76)
                {
                    return 0xE8;
                }
            }
            else if (Key == Language.B69[0])//F14
            {
                if (Status == Language.S75)
                {
                    return 0x69;
                }
                else if (Status == Language.S76)
                {
                    return 0xE9;
                }
            }
            else if (Key == Language.B6A[0])//F15
            {
                if (Status == Language.S75)
                {
                    return 0x6A;
                }
                else if (Status == Language.S76)
                {
                    return 0xEA;
                }
            }
            else if (Key == Language.B6B[0])//F16
            {
                if (Status == Language.S75)
                {
                    return 0x6B;
                }
                else if (Status == Language.S76)
                {
                    return 0xEB;
                }
            }
            else if (Key == Language.B6C[0])//F17
            {
                if (Status == Language.S75)
                {
                    return 0x6C;
                }
                else if (Status == Language.S76)
                {
                    return 0xEC;
                }
            }
            else if (Key == Language.B6D[0])//F18
            {
                if (Status == Language.S75)
                {
                    return 0x6D;
                }
                else if (Status == Language.S76)
                {
                    return 0xED;
                }
            }
            else if (Key == Language.B6E[0])//F19
            {
                if (Status == Language.S75)
                {
                    return 0x6E;
                }
                else if (Status == Language.S76)
                {
                    return 0xEE;
                }
            }
            else if (Key == Language.B6F[0])//F20
            {
                if (Status == Language.S75)
                {
                    return 0x6F;
                }
                else if (Status == Language.S76)
                {
                    return 0xEF;
                }
            }
            else if (Key == Language.S77)//F19
            {
                // The S77 to S84 labels encode as 0x70 to 0x77 with S75 and 0xF0 to 0xF7 with S76,
                // the codes GetKeyData reads them from.
                if (Status == Language.S75)
                {
                    return 0x70;
                }
                else if (Status == Language.S76)
                {
                    return 0xF0;
                }
            }
            else if (Key == Language.S78)//F20
            {
                if (Status == Language.S75)
                {
                    return 0x71;
                }
                else if (Status == Language.S76)
                {
                    return 0xF1;
                }
            }
            else if (Key == Language.S79)//F21
            {
                if (Status == Language.S75)
                {
                    return 0x72;
                }
                else if (Status == Language.S76)
                {
                    return 0xF2;
                }
            }
            else if (Key == Language.S80)//F22
            {
                if (Status == Language.S75)
                {
                    return 0x73;
                }
                else if (Status == Language.S76)
                {
                    return 0xF3;
                }
            }
            else if (Key == Language.S81)//F23
            {
                if (Status == Language.S75)
                {
                    return 0x74;
                }
                else if (Status == Language.S76)
                {
                    return 0xF4;
                }
            }
            else if (Key == Language.S82)//F24
            {
                if (Status == Language.S75)
                {
                    return 0x75;
                }
                else if (Status == Language.S76)
                {
                    return 0xF5;
                }
            }
            else if (Key == Language.S83)//Execute
            {
                if (Status == Language.S75)
                {
                    return 0x76;
                }
                else if (Status == Language.S76)
                {
                    return 0xF6;
                }
            }
            else if (Key == Language.S84)//Tools
            {
                if (Status == Language.S75)
                {
                    return 0x77;
                }
                else if (Status == Language.S76)
                {
                    return 0xF7;
                }
            }
            else if (Key == Language.MainMenuItem2)//Left Button
            {
                // Button labels. A step recorded from GetMouseData flag 1 (MainMenuItem2 with S75)
                // encodes as 0x78, and flag 2 (MainMenuItem2 with S76) as 0xF8.
                if (Status == Language.S75)
                {
                    return 0x78;
                }
                else if (Status == Language.S76)
                {
                    return 0xF8;
                }
            }
            else if (Key == Language.MainMenuItem3)//Right Button
            {
                if (Status == Language.S75)
                {
                    return 0x79;
                }
                else if (Status == Language.S76)
                {
                    return 0xF9;
                }
            }
            else if (Key == Language.MainMenuItem4)//Middle Button
            {
                if (Status == Language.S75)
                {
                    return 0x7A;
                }
                else if (Status == Language.S76)
                {
                    return 0xFA;
                }
            }
            else if (Key == Language.MainMenuItem5)//Backward Button
            {
                if (Status == Language.S75)
                {
                    return 0x7B;
                }
                else if (Status == Language.S76)
                {
                    return 0xFB;
                }
            }
            else if (Key == Language.MainMenuItem6)//Forward Button
            {
                if (Status == Language.S75)
                {
                    return 0x7C;
                }
                else if (Status == Language.S76)
                {
                    return 0xFC;
                }
            }
            else if (Key == Language.B73[0])//F24, the name GetKeyData gives 0x7D
            {
                if (Status == Language.S75)
                {
                    return 0x7D;
                }
                else if (Status == Language.S76)
                {
                    return 0xFD;
                }

            }
            else if (Key == Language.BFF1[0])//Wheel Up
            {
                // The labels GetMouseData gives for flag 0x400 accept either state and each encode
                // to a single code, BFF1[0] to 0x7E and BFF2[0] to 0xFE. Here the state does not
                // add 0x80.
                if (Status == Language.S76 || Status == Language.S75)
                {
                    return 0x7E;
                }
            }
            else if (Key == Language.BFF2[0])//Wheel Down
            {
                if (Status == Language.S76 || Status == Language.S75)
                {
                    return 0xFE;
                }
            }
            // 0 marks an unknown label or state. GetKeyData has no case for 0, so feeding this
            // result back into it yields two empty strings.
            return 0;
        }
        /// <summary>
        /// One recorded step as RecordMacro produces it. All four values are strings that start as
        /// null. RecordMacro sets No, Button and Action together or not at all, and sets Delay on a
        /// real step unless it is the one numbered 1.
        /// </summary>
        public class Macrox
        {
            /// <summary>
            /// Step number taken from MacroCount, as decimal text. After StartRecord(Count), the
            /// first new step carries Count.
            /// </summary>
            public string No
            {
                get; set;
            }
            /// <summary>
            /// Label of the key or button: the first entry of the GetKeyData or GetMouseData
            /// lookup, passed as Key to GetKeyScanCode.
            /// </summary>
            public string Button
            {
                get; set;
            }
            /// <summary>
            /// Second entry of the lookup, which for GetKeyData and GetMouseData is Language.S75 or
            /// Language.S76; passed as Status to GetKeyScanCode.
            /// </summary>
            public string Action
            {
                get; set;
            }
            /// <summary>
            /// Milliseconds since the previous step, as decimal text measured by Watchtime. It is
            /// null on the step numbered 1, and "0" for steps recorded while the watch has not yet
            /// been started.
            /// </summary>
            public string Delay
            {
                get; set;
            }
        }
    }
}
