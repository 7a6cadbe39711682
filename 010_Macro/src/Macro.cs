/*
 * Turns low-level keyboard and mouse reports into Macrox entries for a recorded macro, and maps
 * between scan codes, virtual-key codes and string-array key tables. RecordMacro takes one event
 * as an array of ArrayLists. For a keyboard event it looks up a table row with
 * RetuenKeyboardHScanCode and then an action with GetKeyData; for a mouse event it uses
 * GetMouseData. It skips events that repeat the snapshot kept in KeyboardDatax, and stamps each
 * entry with a sequence number and a delay taken from a shared stopwatch. Call initKeyDatax before
 * the first RecordMacro, and bracket a recording with StartRecord and StopRecord, because those
 * two reset the timing state that RecordMacro reads.
 */
namespace Macro
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class Macro
    {
        /// <summary>
        /// Raw-input import: when pData is null, the Win32 call writes the needed buffer size to
        /// pcbSize instead of copying data, and cbSizeHeader must be the size of a RAWINPUTHEADER.
        /// SetLastError lets a failure code be read through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("User32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
        private static extern unsafe int GetRawInputData(void* hRawInput, uint uiCommand, byte* pData, uint* pcbSize, uint cbSizeHeader);
        /// <summary>
        /// Returns the language identifier of the system locale as a 16-bit value.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern ushort GetSystemDefaultLangID();
        /// <summary>
        /// Returns the current input language as a short by truncating its handle: the IntPtr is
        /// narrowed to int and then to short, so only the low 16 bits survive. On a 64-bit process,
        /// the IntPtr-to-int step throws OverflowException if the handle does not fit in 32 bits.
        /// </summary>
        public static short GetIMELan()
        {
            InputLanguageCollection installedInputLanguages = InputLanguage.InstalledInputLanguages;
            return (short) ((int) InputLanguage.CurrentInputLanguage.Handle);
        }

        /// <summary>
        /// Reverse lookup from a code to a virtual-key number. Each key table is a four-string row:
        /// field 3 is parsed as hex and compared with ScanCode, and field 2 is parsed as decimal
        /// and returned. The tables are tried in a fixed order and the first match wins, so
        /// reordering the checks can change results whenever two rows share the same field 3.
        /// </summary>
        public static int GetVisualKeyCode(int ScanCode, string C)
        {
            // B04 is tried first and unconditionally, so it shadows any later row that has the
            // same hex field 3.
            if (ScanCode == Convert.ToInt32(B04[3], 0x10))
            {
                return Convert.ToInt32(B04[2]);
            }
            // The rows B59 through B62 match only if C also equals the row's field 0. A matching C
            // therefore wins over later unconditional rows that have the same code, and a
            // different C falls through to them.
            if ((ScanCode == Convert.ToInt32(B59[3], 0x10)) && (C == B59[0]))
            {
                return Convert.ToInt32(B59[2]);
            }
            if ((ScanCode == Convert.ToInt32(B5A[3], 0x10)) && (C == B5A[0]))
            {
                return Convert.ToInt32(B5A[2]);
            }
            if ((ScanCode == Convert.ToInt32(B5B[3], 0x10)) && (C == B5B[0]))
            {
                return Convert.ToInt32(B5B[2]);
            }
            if ((ScanCode == Convert.ToInt32(B5C[3], 0x10)) && (C == B5C[0]))
            {
                return Convert.ToInt32(B5C[2]);
            }
            if ((ScanCode == Convert.ToInt32(B5D[3], 0x10)) && (C == B5D[0]))
            {
                return Convert.ToInt32(B5D[2]);
            }
            if ((ScanCode == Convert.ToInt32(B5E[3], 0x10)) && (C == B5E[0]))
            {
                return Convert.ToInt32(B5E[2]);
            }
            if ((ScanCode == Convert.ToInt32(B5F[3], 0x10)) && (C == B5F[0]))
            {
                return Convert.ToInt32(B5F[2]);
            }
            if ((ScanCode == Convert.ToInt32(B60[3], 0x10)) && (C == B60[0]))
            {
                return Convert.ToInt32(B60[2]);
            }
            if ((ScanCode == Convert.ToInt32(B61[3], 0x10)) && (C == B61[0]))
            {
                return Convert.ToInt32(B61[2]);
            }
            if ((ScanCode == Convert.ToInt32(B62[3], 0x10)) && (C == B62[0]))
            {
                return Convert.ToInt32(B62[2]);
            }
            // From here on, rows match on the code alone, whatever C is.
            if (ScanCode == Convert.ToInt32(B05[3], 0x10))
            {
                return Convert.ToInt32(B05[2]);
            }
            if (ScanCode == Convert.ToInt32(B06[3], 0x10))
            {
                return Convert.ToInt32(B06[2]);
            }
            if (ScanCode == Convert.ToInt32(B07[3], 0x10))
            {
                return Convert.ToInt32(B07[2]);
            }
            if (ScanCode == Convert.ToInt32(B08[3], 0x10))
            {
                return Convert.ToInt32(B08[2]);
            }
            if (ScanCode == Convert.ToInt32(B09[3], 0x10))
            {
                return Convert.ToInt32(B09[2]);
            }
            if (ScanCode == Convert.ToInt32(B0A[3], 0x10))
            {
                return Convert.ToInt32(B0A[2]);
            }
            if (ScanCode == Convert.ToInt32(B0B[3], 0x10))
            {
                return Convert.ToInt32(B0B[2]);
            }
            if (ScanCode == Convert.ToInt32(B0C[3], 0x10))
            {
                return Convert.ToInt32(B0C[2]);
            }
            if (ScanCode == Convert.ToInt32(B0D[3], 0x10))
            {
                return Convert.ToInt32(B0D[2]);
            }
            if (ScanCode == Convert.ToInt32(B0E[3], 0x10))
            {
                return Convert.ToInt32(B0E[2]);
            }
            if (ScanCode == Convert.ToInt32(B0F[3], 0x10))
            {
                return Convert.ToInt32(B0F[2]);
            }
            if (ScanCode == Convert.ToInt32(B10[3], 0x10))
            {
                return Convert.ToInt32(B10[2]);
            }
            if (ScanCode == Convert.ToInt32(B11[3], 0x10))
            {
                return Convert.ToInt32(B11[2]);
            }
            if (ScanCode == Convert.ToInt32(B12[3], 0x10))
            {
                return Convert.ToInt32(B12[2]);
            }
            if (ScanCode == Convert.ToInt32(B13[3], 0x10))
            {
                return Convert.ToInt32(B13[2]);
            }
            if (ScanCode == Convert.ToInt32(B14[3], 0x10))
            {
                return Convert.ToInt32(B14[2]);
            }
            if (ScanCode == Convert.ToInt32(B15[3], 0x10))
            {
                return Convert.ToInt32(B15[2]);
            }
            if (ScanCode == Convert.ToInt32(B16[3], 0x10))
            {
                return Convert.ToInt32(B16[2]);
            }
            if (ScanCode == Convert.ToInt32(B17[3], 0x10))
            {
                return Convert.ToInt32(B17[2]);
            }
            if (ScanCode == Convert.ToInt32(B18[3], 0x10))
            {
                return Convert.ToInt32(B18[2]);
            }
            if (ScanCode == Convert.ToInt32(B19[3], 0x10))
            {
                return Convert.ToInt32(B19[2]);
            }
            if (ScanCode == Convert.ToInt32(B1A[3], 0x10))
            {
                return Convert.ToInt32(B1A[2]);
            }
            if (ScanCode == Convert.ToInt32(B1B[3], 0x10))
            {
                return Convert.ToInt32(B1B[2]);
            }
            if (ScanCode == Convert.ToInt32(B1C[3], 0x10))
            {
                return Convert.ToInt32(B1C[2]);
            }
            if (ScanCode == Convert.ToInt32(B1D[3], 0x10))
            {
                return Convert.ToInt32(B1D[2]);
            }
            if (ScanCode == Convert.ToInt32(B1E[3], 0x10))
            {
                return Convert.ToInt32(B1E[2]);
            }
            if (ScanCode == Convert.ToInt32(B1F[3], 0x10))
            {
                return Convert.ToInt32(B1F[2]);
            }
            if (ScanCode == Convert.ToInt32(B20[3], 0x10))
            {
                return Convert.ToInt32(B20[2]);
            }
            if (ScanCode == Convert.ToInt32(B21[3], 0x10))
            {
                return Convert.ToInt32(B21[2]);
            }
            if (ScanCode == Convert.ToInt32(B22[3], 0x10))
            {
                return Convert.ToInt32(B22[2]);
            }
            if (ScanCode == Convert.ToInt32(B23[3], 0x10))
            {
                return Convert.ToInt32(B23[2]);
            }
            if (ScanCode == Convert.ToInt32(B24[3], 0x10))
            {
                return Convert.ToInt32(B24[2]);
            }
            if (ScanCode == Convert.ToInt32(B25[3], 0x10))
            {
                return Convert.ToInt32(B25[2]);
            }
            if (ScanCode == Convert.ToInt32(B26[3], 0x10))
            {
                return Convert.ToInt32(B26[2]);
            }
            if (ScanCode == Convert.ToInt32(B27[3], 0x10))
            {
                return Convert.ToInt32(B27[2]);
            }
            if (ScanCode == Convert.ToInt32(B28[3], 0x10))
            {
                return Convert.ToInt32(B28[2]);
            }
            if (ScanCode == Convert.ToInt32(B29[3], 0x10))
            {
                return Convert.ToInt32(B29[2]);
            }
            if (ScanCode == Convert.ToInt32(B2A[3], 0x10))
            {
                return Convert.ToInt32(B2A[2]);
            }
            if (ScanCode == Convert.ToInt32(B2B[3], 0x10))
            {
                return Convert.ToInt32(B2B[2]);
            }
            if (ScanCode == Convert.ToInt32(B2C[3], 0x10))
            {
                return Convert.ToInt32(B2C[2]);
            }
            if (ScanCode == Convert.ToInt32(B2D[3], 0x10))
            {
                return Convert.ToInt32(B2D[2]);
            }
            if (ScanCode == Convert.ToInt32(B2E[3], 0x10))
            {
                return Convert.ToInt32(B2E[2]);
            }
            if (ScanCode == Convert.ToInt32(B2F[3], 0x10))
            {
                return Convert.ToInt32(B2F[2]);
            }
            if (ScanCode == Convert.ToInt32(B30[3], 0x10))
            {
                return Convert.ToInt32(B30[2]);
            }
            if (ScanCode == Convert.ToInt32(B31[3], 0x10))
            {
                return Convert.ToInt32(B31[2]);
            }
            if (ScanCode == Convert.ToInt32(B33[3], 0x10))
            {
                return Convert.ToInt32(B33[2]);
            }
            if (ScanCode == Convert.ToInt32(B34[3], 0x10))
            {
                return Convert.ToInt32(B34[2]);
            }
            if (ScanCode == Convert.ToInt32(B35[3], 0x10))
            {
                return Convert.ToInt32(B35[2]);
            }
            if (ScanCode == Convert.ToInt32(B36[3], 0x10))
            {
                return Convert.ToInt32(B36[2]);
            }
            if (ScanCode == Convert.ToInt32(B37[3], 0x10))
            {
                return Convert.ToInt32(B37[2]);
            }
            if (ScanCode == Convert.ToInt32(B38[3], 0x10))
            {
                return Convert.ToInt32(B38[2]);
            }
            if (ScanCode == Convert.ToInt32(B39[3], 0x10))
            {
                return Convert.ToInt32(B39[2]);
            }
            if (ScanCode == Convert.ToInt32(B3A[3], 0x10))
            {
                return Convert.ToInt32(B3A[2]);
            }
            if (ScanCode == Convert.ToInt32(B3B[3], 0x10))
            {
                return Convert.ToInt32(B3B[2]);
            }
            if (ScanCode == Convert.ToInt32(B3C[3], 0x10))
            {
                return Convert.ToInt32(B3C[2]);
            }
            if (ScanCode == Convert.ToInt32(B3D[3], 0x10))
            {
                return Convert.ToInt32(B3D[2]);
            }
            if (ScanCode == Convert.ToInt32(B3E[3], 0x10))
            {
                return Convert.ToInt32(B3E[2]);
            }
            if (ScanCode == Convert.ToInt32(B3F[3], 0x10))
            {
                return Convert.ToInt32(B3F[2]);
            }
            if (ScanCode == Convert.ToInt32(B40[3], 0x10))
            {
                return Convert.ToInt32(B40[2]);
            }
            if (ScanCode == Convert.ToInt32(B41[3], 0x10))
            {
                return Convert.ToInt32(B41[2]);
            }
            if (ScanCode == Convert.ToInt32(B42[3], 0x10))
            {
                return Convert.ToInt32(B42[2]);
            }
            if (ScanCode == Convert.ToInt32(B43[3], 0x10))
            {
                return Convert.ToInt32(B43[2]);
            }
            if (ScanCode == Convert.ToInt32(B44[3], 0x10))
            {
                return Convert.ToInt32(B44[2]);
            }
            if (ScanCode == Convert.ToInt32(B45[3], 0x10))
            {
                return Convert.ToInt32(B45[2]);
            }
            if (ScanCode == Convert.ToInt32(B46[3], 0x10))
            {
                return Convert.ToInt32(B46[2]);
            }
            if (ScanCode == Convert.ToInt32(B47[3], 0x10))
            {
                return Convert.ToInt32(B47[2]);
            }
            if (ScanCode == Convert.ToInt32(B48[3], 0x10))
            {
                return Convert.ToInt32(B48[2]);
            }
            if (ScanCode == Convert.ToInt32(B49[3], 0x10))
            {
                return Convert.ToInt32(B49[2]);
            }
            if (ScanCode == Convert.ToInt32(B4A[3], 0x10))
            {
                return Convert.ToInt32(B4A[2]);
            }
            if (ScanCode == Convert.ToInt32(B4B[3], 0x10))
            {
                return Convert.ToInt32(B4B[2]);
            }
            if (ScanCode == Convert.ToInt32(B4C[3], 0x10))
            {
                return Convert.ToInt32(B4C[2]);
            }
            if (ScanCode == Convert.ToInt32(B4D[3], 0x10))
            {
                return Convert.ToInt32(B4D[2]);
            }
            if (ScanCode == Convert.ToInt32(B4E[3], 0x10))
            {
                return Convert.ToInt32(B4E[2]);
            }
            if (ScanCode == Convert.ToInt32(B4F[3], 0x10))
            {
                return Convert.ToInt32(B4F[2]);
            }
            if (ScanCode == Convert.ToInt32(B50[3], 0x10))
            {
                return Convert.ToInt32(B50[2]);
            }
            if (ScanCode == Convert.ToInt32(B51[3], 0x10))
            {
                return Convert.ToInt32(B51[2]);
            }
            if (ScanCode == Convert.ToInt32(B52[3], 0x10))
            {
                return Convert.ToInt32(B52[2]);
            }
            if (ScanCode == Convert.ToInt32(B53[3], 0x10))
            {
                return Convert.ToInt32(B53[2]);
            }
            if (ScanCode == Convert.ToInt32(B54[3], 0x10))
            {
                return Convert.ToInt32(B54[2]);
            }
            if (ScanCode == Convert.ToInt32(B55[3], 0x10))
            {
                return Convert.ToInt32(B55[2]);
            }
            if (ScanCode == Convert.ToInt32(B56[3], 0x10))
            {
                return Convert.ToInt32(B56[2]);
            }
            if (ScanCode == Convert.ToInt32(B57[3], 0x10))
            {
                return Convert.ToInt32(B57[2]);
            }
            if (ScanCode == Convert.ToInt32(B58[3], 0x10))
            {
                return Convert.ToInt32(B58[2]);
            }
            if (ScanCode == Convert.ToInt32(B63[3], 0x10))
            {
                return Convert.ToInt32(B63[2]);
            }
            if (ScanCode == Convert.ToInt32(B64[3], 0x10))
            {
                return Convert.ToInt32(B64[2]);
            }
            if (ScanCode == Convert.ToInt32(B65[3], 0x10))
            {
                return Convert.ToInt32(B65[2]);
            }
            if (ScanCode == Convert.ToInt32(BE01[3], 0x10))
            {
                return Convert.ToInt32(BE01[2]);
            }
            if (ScanCode == Convert.ToInt32(BE11[3], 0x10))
            {
                return Convert.ToInt32(BE11[2]);
            }
            if (ScanCode == Convert.ToInt32(BE21[3], 0x10))
            {
                return Convert.ToInt32(BE21[2]);
            }
            if (ScanCode == Convert.ToInt32(BE31[3], 0x10))
            {
                return Convert.ToInt32(BE31[2]);
            }
            if (ScanCode == Convert.ToInt32(BE41[3], 0x10))
            {
                return Convert.ToInt32(BE41[2]);
            }
            if (ScanCode == Convert.ToInt32(BE51[3], 0x10))
            {
                return Convert.ToInt32(BE51[2]);
            }
            if (ScanCode == Convert.ToInt32(BE61[3], 0x10))
            {
                return Convert.ToInt32(BE61[2]);
            }
            if (ScanCode == Convert.ToInt32(BE71[3], 0x10))
            {
                return Convert.ToInt32(BE71[2]);
            }
            if (ScanCode == Convert.ToInt32(BFF3[3], 0x10))
            {
                return Convert.ToInt32(BFF3[2]);
            }
            if (ScanCode == Convert.ToInt32(BFF4[3], 0x10))
            {
                return Convert.ToInt32(BFF4[2]);
            }
            if (ScanCode == Convert.ToInt32(BFF5[3], 0x10))
            {
                return Convert.ToInt32(BFF5[2]);
            }
            if (ScanCode == Convert.ToInt32(BFF6[3], 0x10))
            {
                return Convert.ToInt32(BFF6[2]);
            }
            if (ScanCode == Convert.ToInt32(BFF7[3], 0x10))
            {
                return Convert.ToInt32(BFF7[2]);
            }
            if (ScanCode == Convert.ToInt32(BFF1[3], 0x10))
            {
                return Convert.ToInt32(BFF1[2]);
            }
            if (ScanCode == Convert.ToInt32(BFF2[3], 0x10))
            {
                return Convert.ToInt32(BFF2[2]);
            }
            // No row matched. Callers get 0 rather than an exception, although a row whose fields
            // do not parse as numbers would still throw FormatException above.
            return 0;
        }

        /// <summary>
        /// Allocates the previous-event snapshot that RecordMacro compares against and overwrites.
        /// The five lists hold 3, 8, 6, 1 and 1 zeros. RecordMacro copies through the ArrayList
        /// indexer, which cannot grow a list, so every incoming list must be no longer than the one
        /// allocated here. Calling RecordMacro before this leaves the slots null, and the
        /// comparison then throws.
        /// </summary>
        public static void initKeyDatax()
        {
            // Fresh lists also discard any snapshot left by an earlier recording, so the first
            // event after this call is compared against zeros.
            KeyboardDatax[0] = new ArrayList();
            KeyboardDatax[1] = new ArrayList();
            KeyboardDatax[2] = new ArrayList();
            KeyboardDatax[3] = new ArrayList();
            KeyboardDatax[4] = new ArrayList();
            // Slot 0 gets three items. RecordMacro reads index 1 of this slot to pick the keyboard
            // or mouse path.
            KeyboardDatax[0].Add(0);
            KeyboardDatax[0].Add(0);
            KeyboardDatax[0].Add(0);
            // Slot 1 gets eight items. The mouse path compares indexes 1 and 2 and reads index 0.
            KeyboardDatax[1].Add(0);
            KeyboardDatax[1].Add(0);
            KeyboardDatax[1].Add(0);
            KeyboardDatax[1].Add(0);
            KeyboardDatax[1].Add(0);
            KeyboardDatax[1].Add(0);
            KeyboardDatax[1].Add(0);
            KeyboardDatax[1].Add(0);
            // Slot 2 gets six items. The keyboard path compares indexes 1 to 5, so its incoming
            // list needs at least six entries.
            KeyboardDatax[2].Add(0);
            KeyboardDatax[2].Add(0);
            KeyboardDatax[2].Add(0);
            KeyboardDatax[2].Add(0);
            KeyboardDatax[2].Add(0);
            KeyboardDatax[2].Add(0);
            // Slots 3 and 4 hold one item each and only take part in the copy loop.
            KeyboardDatax[3].Add(0);
            KeyboardDatax[4].Add(0);
        }

        /// <summary>
        /// Maps a mouse-button label to a numeric code in 0x12D to 0x133 (301 to 307). These are
        /// exactly the codes RetuenKeyboardHScanCode turns back into the BFF rows. For example, a
        /// Key equal to Text003 gives 0x12F, and passing 0x12F back as KeyScanCode returns BFF5.
        /// </summary>
        public static int RetuenMouseUserDefineCode(string Key)
        {
            ushort systemDefaultLangID = GetSystemDefaultLangID();
            // Labels are matched by exact, case-sensitive string equality in this order, so if two
            // labels were equal the earlier code would win.
            if (Text001 == Key)
            {
                return 0x12d;
            }
            if (Text002 == Key)
            {
                return 0x12e;
            }
            if (Text003 == Key)
            {
                return 0x12f;
            }
            if (Text004 == Key)
            {
                return 0x130;
            }
            if (Text005 == Key)
            {
                return 0x131;
            }
            // For BFF1 and BFF2, the label compared is the row's own field 0, and the code
            // returned selects that same row in RetuenKeyboardHScanCode.
            if (BFF1[0] == Key)
            {
                return 0x132;
            }
            if (BFF2[0] == Key)
            {
                return 0x133;
            }
            // An unknown label gives 300. RetuenKeyboardHScanCode has no case for 300, so it would
            // return an empty four-element array.
            return 300;
        }

        /// <summary>
        /// Picks the key-table row for a scan code. Code1 (index 1 of the event's keyboard list)
        /// and VirtualKeyCode choose between two rows for codes that are shared. Code2 is accepted
        /// but not read. Any path that reaches break falls through to a new string[4] with all
        /// fields null, which callers must handle.
        /// </summary>
        public static string[] RetuenKeyboardHScanCode(int VirtualKeyCode, int KeyScanCode, int Code1, int Code2)
        {
            // Most cases return one row regardless of the other arguments. Only the cases that
            // test Code1 or VirtualKeyCode can end in the empty array.
            switch (KeyScanCode)
            {
                case 1:
                    return B29;

                case 2:
                    return B1E;

                case 3:
                    return B1F;

                case 4:
                    return B20;

                case 5:
                    return B21;

                case 6:
                    return B22;

                case 7:
                    return B23;

                case 8:
                    return B24;

                case 9:
                    return B25;

                case 10:
                    return B26;

                case 11:
                    return B27;

                case 12:
                    return B2D;

                case 13:
                    return B2E;

                case 14:
                    return B2A;

                case 15:
                    return B2B;

                case 0x10:
                    return B14;

                case 17:
                    return B1A;

                case 0x12:
                    return B08;

                case 0x13:
                    return B15;

                case 20:
                    return B17;

                case 0x15:
                    return B1C;

                case 0x16:
                    return B18;

                case 0x17:
                    return B0C;

                case 0x18:
                    return B12;

                case 0x19:
                    return B13;

                case 0x1a:
                    return B2F;

                case 0x1b:
                    return B30;

                // In the cases written this way, Code1 0 or 1 selects the first row and 2 or 3 the
                // second. Any other value, for example 4, breaks out and yields the empty array.
                case 0x1c:
                    if ((Code1 != 0) && (Code1 != 1))
                    {
                        if ((Code1 == 2) || (Code1 == 3))
                        {
                            return B58;
                        }
                        break;
                    }
                    return B28;

                // For this code, Code1 0 or 1 gives BE01 and 2 or 3 gives BE41. Code1 4 or 5 gives
                // B48 only together with virtual key 0x13, and anything else yields the empty
                // array.
                case 0x1d:
                    switch (Code1)
                    {
                        case 0:
                        case 1:
                            return BE01;

                        case 2:
                        case 3:
                            return BE41;

                        case 4:
                        case 5:
                            if (VirtualKeyCode == 0x13)
                            {
                                return B48;
                            }
                            break;
                    }
                    break;

                case 30:
                    return B04;

                case 0x1f:
                    return B16;

                case 0x20:
                    return B07;

                case 0x21:
                    return B09;

                case 0x22:
                    return B0A;

                case 0x23:
                    return B0B;

                case 0x24:
                    return B0D;

                case 0x25:
                    return B0E;

                case 0x26:
                    return B0F;

                case 0x27:
                    return B33;

                case 40:
                    return B34;

                case 0x29:
                    return B35;

                case 0x2a:
                    if ((Code1 != 0) && (Code1 != 1))
                    {
                        if ((Code1 == 2) || (Code1 == 3))
                        {
                            return B46;
                        }
                        break;
                    }
                    return BE11;

                case 0x2b:
                    return B31;

                case 0x2c:
                    return B1D;

                case 0x2d:
                    return B1B;

                case 0x2e:
                    return B06;

                case 0x2f:
                    return B19;

                case 0x30:
                    return B05;

                case 0x31:
                    return B11;

                case 50:
                    return B10;

                case 0x33:
                    return B36;

                case 0x34:
                    return B37;

                case 0x35:
                    if ((Code1 != 0) && (Code1 != 1))
                    {
                        if ((Code1 == 2) || (Code1 == 3))
                        {
                            return B54;
                        }
                        break;
                    }
                    return B38;

                case 0x36:
                    return BE51;

                // This code has a row only for Code1 0 or 1; for any other value the method
                // returns the empty array.
                case 0x37:
                    if ((Code1 == 0) || (Code1 == 1))
                    {
                        return B55;
                    }
                    break;

                case 0x38:
                    if ((Code1 != 0) && (Code1 != 1))
                    {
                        if ((Code1 == 2) || (Code1 == 3))
                        {
                            return BE61;
                        }
                        break;
                    }
                    return BE21;

                case 0x39:
                    return B2C;

                case 0x3a:
                    return B39;

                case 0x3b:
                    return B3A;

                case 60:
                    return B3B;

                case 0x3d:
                    return B3C;

                case 0x3e:
                    return B3D;

                case 0x3f:
                    return B3E;

                case 0x40:
                    return B3F;

                case 0x41:
                    return B40;

                case 0x42:
                    return B41;

                case 0x43:
                    return B42;

                case 0x44:
                    return B43;

                // Besides Code1 being 0 or 1, this code also requires the virtual key not to be
                // 0xFF; virtual key 0xFF yields the empty array.
                case 0x45:
                    if (((Code1 == 0) || (Code1 == 1)) && (VirtualKeyCode != 0xff))
                    {
                        return B53;
                    }
                    break;

                case 70:
                    return B47;

                // For 0x47 and 0x49, Code1 must first lie in 0 to 3, and then the virtual key
                // picks the row. For example, scan 0x47 with virtual key 0x67 and Code1 2 gives
                // B5F, and with Code1 4 it gives the empty array.
                case 0x47:
                    if ((Code1 >= 0) && (Code1 <= 3))
                    {
                        switch (VirtualKeyCode)
                        {
                            case 0x24:
                                return B4A;

                            case 0x67:
                                return B5F;
                        }
                    }
                    break;

                // From here to 0x53, one scan code serves two rows told apart only by the virtual
                // key, with no Code1 check (except 0x4C, which has a single row). A virtual key
                // matching neither listed value yields the empty array.
                case 0x48:
                    switch (VirtualKeyCode)
                    {
                        case 0x26:
                            return B52;

                        case 0x68:
                            return B60;
                    }
                    break;

                case 0x49:
                    if ((Code1 >= 0) && (Code1 <= 3))
                    {
                        switch (VirtualKeyCode)
                        {
                            case 0x21:
                                return B4B;

                            case 0x69:
                                return B61;
                        }
                    }
                    break;

                case 0x4a:
                    return B56;

                case 0x4b:
                    switch (VirtualKeyCode)
                    {
                        case 0x25:
                            return B50;

                        case 100:
                            return B5C;
                    }
                    break;

                case 0x4c:
                    if (VirtualKeyCode == 0x65)
                    {
                        return B5D;
                    }
                    break;

                case 0x4d:
                    switch (VirtualKeyCode)
                    {
                        case 0x27:
                            return B4F;

                        case 0x66:
                            return B5E;
                    }
                    break;

                case 0x4e:
                    return B57;

                case 0x4f:
                    switch (VirtualKeyCode)
                    {
                        case 0x23:
                            return B4D;

                        case 0x61:
                            return B59;
                    }
                    break;

                case 80:
                    switch (VirtualKeyCode)
                    {
                        case 40:
                            return B51;

                        case 0x62:
                            return B5A;
                    }
                    break;

                case 0x51:
                    switch (VirtualKeyCode)
                    {
                        case 0x22:
                            return B4E;

                        case 0x63:
                            return B5B;
                    }
                    break;

                case 0x52:
                    switch (VirtualKeyCode)
                    {
                        case 0x2d:
                            return B49;

                        case 0x60:
                            return B62;
                    }
                    break;

                case 0x53:
                    switch (VirtualKeyCode)
                    {
                        case 0x2e:
                            return B4C;

                        case 110:
                            return B63;
                    }
                    break;

                case 0x56:
                    return B64;

                case 0x57:
                    return B44;

                case 0x58:
                    return B45;

                case 0x5b:
                    return BE31;

                case 0x5c:
                    return BE71;

                case 0x5d:
                    return B65;

                // These seven cases are the reverse of RetuenMouseUserDefineCode, covering codes
                // 0x12D through 0x133.
                case 0x12d:
                    return BFF3;

                case 0x12e:
                    return BFF4;

                case 0x12f:
                    return BFF5;

                case 0x130:
                    return BFF6;

                case 0x131:
                    return BFF7;

                case 0x132:
                    return BFF1;

                case 0x133:
                    return BFF2;
            }
            // Fallback for unknown codes and for the break paths: four null fields. RecordMacro
            // then tests field 0 for null or empty.
            return new string[4];
        }

        /// <summary>
        /// Builds one Macrox from one input event. Index 1 of list 0 selects the path: 1 for
        /// keyboard, 0 for mouse, and anything else gives an empty Macrox. A new entry is filled in
        /// only when the event differs from the snapshot in KeyboardDatax. It then gets No from
        /// MacroCount and, after the first entry, a Delay from the stopwatch. MacroCount is never
        /// reset here, so the first entry starts the stopwatch only if MacroCount is 1 when it
        /// arrives.
        /// </summary>
        public static Macrox RecordMacro(ArrayList[] KeyboardData)
        {
            // A null event yields an empty Macrox and leaves the snapshot, the counter and the
            // timers untouched.
            if (KeyboardData == null)
            {
                return new Macrox();
            }
            // Keyboard path. It reads indexes 1 to 5 of list 2, so that list must have at least
            // six items.
            if (Convert.ToInt32(KeyboardData[0][1]) == 1)
            {
                // This one combination of virtual key 0xFF and scan code 46 is dropped before the
                // snapshot copy, so the next event is still compared against the event before it.
                if ((Convert.ToInt32(KeyboardData[2][5]) == 0xff) && (Convert.ToInt32(KeyboardData[2][2]) == 46))
                {
                    return new Macrox();
                }
                // If no field differs, this default Macrox is returned after the snapshot copy,
                // with no number or delay assigned.
                Macrox macrox = new Macrox();
                // Deduplication: an entry is built only if at least one of indexes 1 to 5 of list
                // 2 differs from the stored snapshot. An event identical to the previous one in
                // those five fields gives an empty entry.
                if ((((Convert.ToInt32(KeyboardData[2][1]) != Convert.ToInt32(KeyboardDatax[2][1])) || (Convert.ToInt32(KeyboardData[2][2]) != Convert.ToInt32(KeyboardDatax[2][2]))) || ((Convert.ToInt32(KeyboardData[2][3]) != Convert.ToInt32(KeyboardDatax[2][3])) || (Convert.ToInt32(KeyboardData[2][4]) != Convert.ToInt32(KeyboardDatax[2][4])))) || (Convert.ToInt32(KeyboardData[2][5]) != Convert.ToInt32(KeyboardDatax[2][5])))
                {
                    // The arguments are virtual key (index 5), scan code (index 2), flag (index 1)
                    // and index 3; RetuenKeyboardHScanCode does not read the last one. The
                    // returned row may be the all-null fallback.
                    string[] strArray = RetuenKeyboardHScanCode(Convert.ToInt32(KeyboardData[2][5]), Convert.ToInt32(KeyboardData[2][2]), Convert.ToInt32(KeyboardData[2][1]), Convert.ToInt32(KeyboardData[2][3]));
                    // The entry first takes the reported virtual key as a decimal string; the
                    // checks below may replace it with the row's field 2.
                    macrox.VisualKcode = KeyboardData[2][5].ToString();
                    // Kcode takes the row's hex field 3, and Button takes its label in field 0,
                    // which is null if no row matched.
                    macrox.Kcode = strArray[3];
                    macrox.Button = strArray[0];
                    // For virtual keys 0x11, 0x10 and 0x12, the recorded VisualKcode is replaced
                    // by the row's field 2, whatever the label.
                    if (Convert.ToInt32(KeyboardData[2][5]) == 0x11)
                    {
                        if (macrox.Button == "L-Ctrl")
                        {
                            macrox.VisualKcode = strArray[2];
                        }
                        else
                        {
                            macrox.VisualKcode = strArray[2];
                        }
                    }
                    if (Convert.ToInt32(KeyboardData[2][5]) == 0x10)
                    {
                        if (macrox.Button == "L-Shift")
                        {
                            macrox.VisualKcode = strArray[2];
                        }
                        else
                        {
                            macrox.VisualKcode = strArray[2];
                        }
                    }
                    if (Convert.ToInt32(KeyboardData[2][5]) == 0x12)
                    {
                        if (macrox.Button == "L-Alt")
                        {
                            macrox.VisualKcode = strArray[2];
                        }
                        else
                        {
                            macrox.VisualKcode = strArray[2];
                        }
                    }
                    // From here on strArray is replaced by GetKeyData's result, whose field 0 and
                    // field 1 feed the checks and Action below. Virtual keys 0xF3 and 0xF4 always
                    // use the unmodified byte, whatever the flag is.
                    if ((Convert.ToInt32(KeyboardData[2][5]) == 0xf3) || (Convert.ToInt32(KeyboardData[2][5]) == 0xf4))
                    {
                        strArray = GetKeyData(Convert.ToByte(strArray[1], 0x10));
                    }
                    else if ((Convert.ToInt32(KeyboardData[2][1]) == 0) || (Convert.ToInt32(KeyboardData[2][1]) == 4))
                    {
                        // Flags 0, 4 and 2 look up the byte parsed from the row's hex field 1 as
                        // is. Convert.ToByte returns 0 for a null field and throws if the hex
                        // value is above FF.
                        strArray = GetKeyData(Convert.ToByte(strArray[1], 0x10));
                    }
                    else if ((Convert.ToInt32(KeyboardData[2][1]) == 1) || (Convert.ToInt32(KeyboardData[2][1]) == 5) || (Convert.ToInt32(KeyboardData[2][1]) == 3))
                    {
                        // Flags 1, 3 and 5 set the high bit before the lookup. For example, field
                        // "2A" becomes 0x2A + 0x80 = 0xAA. A field above 7F would push the sum
                        // past 255, and Convert.ToByte would throw OverflowException.
                        strArray = GetKeyData(Convert.ToByte(Convert.ToInt32(strArray[1], 0x10) + 0x80));
                    }
                    else if (Convert.ToInt32(KeyboardData[2][1]) == 2)
                    {
                        // A flag outside 0 to 5 matches none of these branches, so strArray stays
                        // the table row, and field 0 and field 1 below come from the row itself.
                        strArray = GetKeyData(Convert.ToByte(strArray[1], 0x10));
                    }
                    // With no label, the entry is returned with only its key fields set, and
                    // without the snapshot copy or the counter step. The next event is still
                    // compared against the older snapshot.
                    if ((strArray[0] == null) || (strArray[0] == ""))
                    {
                        return macrox;
                    }
                    // Action comes from field 1 of GetKeyData's result, or of the row when no
                    // branch replaced it.
                    macrox.Action = strArray[1];
                    // No is the counter's value before it is incremented, so entries are numbered
                    // in the order they are accepted.
                    macrox.No = MacroCount.ToString();
                    // The first accepted entry starts the stopwatch and gets no Delay. Time1 was
                    // set to 0 by StartRecord, so the second entry's delay is measured from this
                    // moment.
                    if (MacroCount == 1)
                    {
                        Watchtime.Start();
                    }
                    else
                    {
                        // Delay is the milliseconds since the previous accepted entry. For
                        // example, entries at 250 ms and then 400 ms give delays of "250" and then
                        // "150", and Time1 ends at 400.
                        Time2 = Watchtime.ElapsedMilliseconds;
                        macrox.Delay = (Time2 - Time1).ToString();
                        Time1 = Time2;
                    }
                    // The counter advances only for entries that passed the dedupe and label
                    // checks.
                    MacroCount++;
                }
                // Copies this event into the snapshot item by item. This runs for both accepted
                // events and exact repeats, but not for the early returns above. The snapshot
                // lists cannot grow, so a longer incoming list throws ArgumentOutOfRangeException.
                for (int listIndex = 0; KeyboardData.Length > listIndex; listIndex++)
                {
                    for (int itemIndex = 0; KeyboardData[listIndex].Count > itemIndex; itemIndex++)
                    {
                        KeyboardDatax[listIndex][itemIndex] = KeyboardData[listIndex][itemIndex];
                    }
                }
                return macrox;
            }
            // A path flag other than 0 or 1 is ignored without touching the snapshot.
            if (Convert.ToInt32(KeyboardData[0][1]) != 0)
            {
                return new Macrox();
            }
            // A zero at index 1 of list 1 means there is nothing to record, and the snapshot keeps
            // the previous event.
            if (Convert.ToInt32(KeyboardData[1][1]) == 0)
            {
                return new Macrox();
            }
            Macrox macrox2 = new Macrox();
            // Mouse dedupe: an entry is built if index 1 or index 2 of list 1 changed, or whenever
            // index 0 is nonzero, even if the other two match the previous event.
            if (((Convert.ToInt32(KeyboardData[1][1]) != Convert.ToInt32(KeyboardDatax[1][1])) || (Convert.ToInt32(KeyboardData[1][2]) != Convert.ToInt32(KeyboardDatax[1][2]))) || (Convert.ToInt32(KeyboardData[1][0]) != 0))
            {
                // GetMouseData is given index 1 and index 0 of list 1 and returns a four-string
                // row in the same layout as the key tables.
                string[] strArray2 = GetMouseData(Convert.ToInt32(KeyboardData[1][1]), Convert.ToInt32(KeyboardData[1][0]));
                // An empty field 1 means there is no action to record. The entry is returned blank
                // and the snapshot is not updated, just as on the keyboard path.
                if (strArray2[1] == "")
                {
                    return macrox2;
                }
                // Field 2 is stored as the virtual code, field 3 as Kcode, field 0 as the label
                // and field 1 as the action.
                macrox2.VisualKcode = strArray2[2];
                macrox2.Kcode = strArray2[3];
                macrox2.Button = strArray2[0];
                macrox2.Action = strArray2[1];
                macrox2.No = MacroCount.ToString();
                // Timing works exactly as on the keyboard path, so keyboard and mouse entries
                // share one counter and one delay chain.
                if (MacroCount == 1)
                {
                    Watchtime.Start();
                }
                else
                {
                    Time2 = Watchtime.ElapsedMilliseconds;
                    macrox2.Delay = (Time2 - Time1).ToString();
                    Time1 = Time2;
                }
                MacroCount++;
            }
            // Same snapshot copy as the keyboard path, with the same length rule on the incoming
            // lists.
            for (int listIndex = 0; KeyboardData.Length > listIndex; listIndex++)
            {
                for (int itemIndex = 0; KeyboardData[listIndex].Count > itemIndex; itemIndex++)
                {
                    KeyboardDatax[listIndex][itemIndex] = KeyboardData[listIndex][itemIndex];
                }
            }
            return macrox2;
        }

        /// <summary>
        /// Prepares timing for a recording. Time1 is zeroed and the stopwatch is reset. If
        /// MacroCount is already above 1, RecordMacro's start branch will not run, so the stopwatch
        /// is restarted here, and the next entry's delay counts from this call. For example, with
        /// MacroCount at 5, an event 300 ms after this call gets Delay "300".
        /// </summary>
        public static void StartRecord()
        {
            InputLanguageCollection installedInputLanguages = InputLanguage.InstalledInputLanguages;
            InputLanguage currentInputLanguage = InputLanguage.CurrentInputLanguage;
            // LanguageSelect receives the full handle of the current input language before the
            // value is narrowed below.
            LanguageSelect(currentInputLanguage.Handle);
            // lan keeps only the low 16 bits of the handle, computed the same way as in GetIMELan.
            lan = (short) ((int) currentInputLanguage.Handle);
            Time1 = 0L;
            Time2 = 0L;
            Time3 = 0L;
            // Stopwatch.Reset both stops the stopwatch and zeroes it; it stays stopped unless the
            // next line restarts it.
            Watchtime.Reset();
            // When MacroCount is 1, the stopwatch stays stopped until RecordMacro accepts the
            // first entry.
            if (MacroCount > 1)
            {
                Watchtime.Start();
            }
        }

        /// <summary>
        /// Ends a recording by zeroing the stored times and leaving the stopwatch stopped at zero.
        /// MacroCount and the snapshot are left unchanged.
        /// </summary>
        public static void StopRecord()
        {
            Time1 = 0L;
            Time2 = 0L;
            Time3 = 0L;
            Watchtime.Reset();
            // After this, a RecordMacro call with MacroCount above 1 would read
            // ElapsedMilliseconds as 0 until StartRecord runs again.
            Watchtime.Stop();
        }

        /// <summary>
        /// This value is the Windows RID_INPUT command for GetRawInputData, which asks for the
        /// whole input record rather than only its header.
        /// </summary>
        private const int RID_INPUT = 0x10000003;
        private static string Datax;
    }
}
