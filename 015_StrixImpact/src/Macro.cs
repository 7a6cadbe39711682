/*
 * Plays back a recorded macro on a background thread by turning each saved line into simulated
 * keyboard or mouse events. ExecuteMacro looks up the macro name for a button in the INI config,
 * reads the matching .GMAC file from a fixed folder under the user's Documents, splits it into
 * lines and reads the repeat count from the last line. MacroThread then walks the other lines in
 * order, handing each to SendVirtualKey and sleeping where a line asks for a delay. The lines, the
 * repeat count and the running thread are instance fields; each thread keeps the lines and repeat
 * count that were there when it started.
 */
using System;
using System.Linq;
using System.Threading;
using System.IO;
using GladiusII;

namespace StrixImpact
{
    public class Macro
    {
        /// <summary>
        /// The playback thread, kept so that a later ExecuteMacro call can stop a macro that
        /// repeats without end.
        /// </summary>
        private Thread m_tdMacro = null;
        private String[] m_strMacroData;
        /// <summary>
        /// Repeat count read from a macro's last line: a positive n plays the steps n times, and 0
        /// (or any negative value) repeats until ExecuteMacro stops it (m_bStop).
        /// </summary>
        private int m_iMacroType = 1;
        // Set to stop a playing macro: MacroThread checks it before every step.
        private volatile bool m_bStop = false;

        private static Macro m_instance = null;

        private const int KEY_UP = 0;
        private const int KEY_DOWN = 1;

        public static Macro getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Macro();
            }

            return m_instance;
        }

        public Macro()
        {
            // Every construction replaces the shared instance, so getInstance returns the most
            // recently created Macro.
            m_instance = this;
        }

        /// <summary>
        /// Rewrites key names: "KeyPad5" becomes "Num 5" and "NumLock" becomes "Num Lock"; a name
        /// containing neither is returned unchanged. KeyPad is checked first, so a name containing
        /// both only gets that rewrite.
        /// </summary>
        private String ConvertMacroKeyNameToKeyTableName(String strMacroName)
        {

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

        /// <summary>
        /// Classifies a line by substring: one containing "Press" gives KEY_DOWN, otherwise one
        /// containing "Release" gives KEY_UP, and anything else gives 2, for which SendVirtualKey
        /// sends no key event.
        /// </summary>
        private int GetKeyEvent(String strMacroData)
        {
            if (strMacroData.IndexOf("Press", 0) > -1)
            {
                return KEY_DOWN;
            }
            else if (strMacroData.IndexOf("Release", 0) > -1)
            {
                return KEY_UP;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// Takes the integer after the last comma as the code. Codes 301 to 307 go out as mouse
        /// buttons through VIRTUAL_MOUSE_KEY_CODE (301→0, 302→1, 303→2, 307→3, 306→4, 304→6,
        /// 305→7), and every other code goes out as a keyboard key. For example, a Press line
        /// ending in ",65" calls SendKbKeyDown(65). A line whose tail is not a number makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        private void SendVirtualKey(String strMacroData)
        {
            int nEvent = GetKeyEvent(strMacroData);
            int nIndex = strMacroData.LastIndexOf(',');
            String strRaw = strMacroData.Substring(nIndex + 1, strMacroData.Length - nIndex - 1);

            int nVK = Convert.ToInt32(strRaw);
            if (nVK.Equals(301))
            {
                if (nEvent == KEY_DOWN)
                {
                    VirtualKeys.getInstance().SendMsKeyDown((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[0]);
                }
                else if (nEvent == KEY_UP)
                {
                    VirtualKeys.getInstance().SendMsKeyUp((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[0]);
                }
            }
            else if (nVK.Equals(302))
            {
                if (nEvent == KEY_DOWN)
                {
                    VirtualKeys.getInstance().SendMsKeyDown((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[1]);
                }
                else if (nEvent == KEY_UP)
                {
                    VirtualKeys.getInstance().SendMsKeyUp((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[1]);
                }
            }
            else if (nVK.Equals(307))
            {
                if (nEvent == KEY_DOWN)
                {
                    VirtualKeys.getInstance().SendMsKeyDown((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[3]);
                }
                else if (nEvent == KEY_UP)
                {
                    VirtualKeys.getInstance().SendMsKeyUp((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[3]);
                }
            }
            else if (nVK.Equals(306))
            {
                if (nEvent == KEY_DOWN)
                {
                    VirtualKeys.getInstance().SendMsKeyDown((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[4]);
                }
                else if (nEvent == KEY_UP)
                {
                    VirtualKeys.getInstance().SendMsKeyUp((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[4]);
                }
            }
            else if (nVK.Equals(304))
            {
                if (nEvent == KEY_DOWN)
                {
                    VirtualKeys.getInstance().SendMsKeyDown((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[6]);
                }
                else if (nEvent == KEY_UP)
                {
                    VirtualKeys.getInstance().SendMsKeyUp((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[6]);
                }
            }
            else if (nVK.Equals(305))
            {
                if (nEvent == KEY_DOWN)
                {
                    VirtualKeys.getInstance().SendMsKeyDown((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[7]);
                }
                else if (nEvent == KEY_UP)
                {
                    VirtualKeys.getInstance().SendMsKeyUp((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[7]);
                }
            }
            else if (nVK.Equals(303))
            {
                if (nEvent == KEY_DOWN)
                {
                    VirtualKeys.getInstance().SendMsKeyDown((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[2]);
                }
                else if (nEvent == KEY_UP)
                {
                    VirtualKeys.getInstance().SendMsKeyUp((Int16)Define.KeyTable.VIRTUAL_MOUSE_KEY_CODE[2]);
                }
            }
            else
            {
                // Keyboard codes are cast to Int16, so values above 32767 wrap.
                if (nEvent == KEY_DOWN)
                {
                    VirtualKeys.getInstance().SendKbKeyDown((Int16)nVK);
                }
                else if (nEvent == KEY_UP)
                {
                    VirtualKeys.getInstance().SendKbKeyUp((Int16)nVK);
                }
            }
        }

        private void MacroThread(object obj)
        {
            int nButtonIndex = (int)obj;
            // The thread plays the lines and repeat count it started with, whatever a later
            // ExecuteMacro puts in the fields.
            String[] strMacroData = m_strMacroData;
            int iMacroType = m_iMacroType;

            int nCnt = 0;

            while (true)
            {
                    // A positive repeat count ends the thread once nCnt passes have run: type 3
                    // plays passes 0, 1 and 2. With 0 this check never applies and the loop runs
                    // until m_bStop is set.
                    if (iMacroType > 0)
                    {
                        if (iMacroType == nCnt)
                        {
                            return;
                        }
                    }

                    // The last entry is the repeat count, not a step, so it is excluded.
                    for (int i = 0; i < (strMacroData.Length - 1); i++)
                    {
                            if (m_bStop) return;
                            // Trim strips the spaces left where ExecuteMacro replaced carriage
                            // returns; the trimmed text is written back into the thread's array.
                            strMacroData[i] = strMacroData[i].Trim();
                            SendVirtualKey(strMacroData[i]);

                            // Delay lines also went through SendVirtualKey, which sends nothing
                            // for them because they contain neither Press nor Release. Here the
                            // number after the first comma is the sleep in milliseconds.
                            if (strMacroData[i].IndexOf("Delay", 0) > -1)
                            {
                                int nPos = strMacroData[i].IndexOf(',', 0);
                                int nDelay = Convert.ToInt32(strMacroData[i].Substring(nPos + 1, strMacroData[i].Length - nPos - 1));
                                Thread.Sleep(nDelay);
                            }

                    }


                    nCnt++;
                    // Short pause between passes.
                    Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Builds the same path as ExecuteMacro from the "Macro Name" entry of the "Button n"
        /// section, so true means ExecuteMacro will find its file.
        /// </summary>
        public bool CheckMacroIsExist(int index)
        {
            String strButton = "Button " + index.ToString();
            String strMacroName = IniHelper.getInstance().getConfig(strButton, "Macro Name");
            String strApplicationPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                "\\BRIVERIA\\ROG\\ROG Armoury\\Common\\Macro\\" + strMacroName + ".GMAC";

            return File.Exists(strApplicationPath);
        }

        public void ExecuteMacro(int index)
        {
            String strButton = "Button " + index.ToString();
            String strMacroName = IniHelper.getInstance().getConfig(strButton, "Macro Name");

            //Get Macro Data
            String strApplicationPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                "\\BRIVERIA\\ROG\\ROG Armoury\\Common\\Macro\\" + strMacroName + ".GMAC";

            // ReadAllText throws if the file is missing; CheckMacroIsExist reports that case
            // beforehand.
            String strContent = File.ReadAllText(strApplicationPath);
            // Carriage returns become spaces so that splitting on newline alone handles both line
            // endings. Trim drops trailing blank lines so that the last entry is the repeat count.
            strContent = strContent.Replace('\r', ' ');
            strContent = strContent.Trim();
            m_strMacroData = strContent.Split('\n');


            //Get Macro Type
            m_iMacroType = Convert.ToInt32(m_strMacroData[m_strMacroData.Length - 1].Trim());

            //Create Thread
            if (m_tdMacro != null && m_iMacroType == 0 && m_tdMacro.IsAlive)
            {
                // A call for a type-0 macro while a playback thread is alive stops that thread
                // instead of starting another, so type-0 macros toggle on and off. Every other
                // call starts a new thread, even if one is still running.
                m_bStop = true;
                m_tdMacro.Join();

            }
            else
            {
                // The button index is passed as the thread argument; m_tdMacro then refers only to
                // the newest thread.
                m_bStop = false;
                m_tdMacro = new Thread(new ParameterizedThreadStart(MacroThread));
                // A background thread ends with the application, even in an endless macro.
                m_tdMacro.IsBackground = true;
                m_tdMacro.Start(index);
            }
        }
    }
}
