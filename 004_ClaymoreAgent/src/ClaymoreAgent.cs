/*
 * Steps a stored fan-speed index up or down and applies a matching fan profile through a native
 * DLL, and keeps per-profile and shared settings in INI files beside the program. Each
 * AccelerateFan or DecelerateFan call runs on a new thread that reads the index from the current
 * profile through IniHelper, moves it within 0 to 3, loads the matching profile, launches
 * FanOSD.exe with a matching flag and writes the index back. IniHelper profile reads and writes do
 * nothing until setProfileIndex has chosen a profile file. KeyTable holds fixed name and code
 * tables for a 16 by 8 key grid, and Log keeps the last message per source name.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;
using System.Diagnostics;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Threading;

namespace ClaymoreAgent
{
    /// <summary>
    /// Loads its native entry points once, then serves each speed change on its own thread; a
    /// change only takes effect once IniHelper has a profile index, because otherwise the stored
    /// speed reads as "" and the result is never saved.
    /// </summary>
    public class FanSpeedControl
    {
        /// <summary>
        /// Used to start FanOSD.exe; the last argument 1 asks for a normally shown window.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, System.Text.StringBuilder lpszOp, System.Text.StringBuilder lpszFile, System.Text.StringBuilder lpszParams, System.Text.StringBuilder lpszDir, int FsShowCmd);

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// With no marshaling attributes, these delegates use the platform's default calling
        /// convention and pass each StringBuilder to native code as an ANSI character buffer.
        /// </summary>
        delegate void StartDelegate(StringBuilder strPath);
        delegate void CleanDelegate(StringBuilder strPath);
        delegate void EnterNormalDelegate(StringBuilder strPath);
        delegate void LeaveNormalDelegate(StringBuilder strPath);
        delegate void LoadProfileDelegate(StringBuilder strName);
        /// <summary>
        /// Static, so every instance shares them; a later constructor call overwrites them with
        /// freshly resolved pointers.
        /// </summary>
        private static StartDelegate m_Start;
        private static CleanDelegate m_Clean;
        private static EnterNormalDelegate m_EnterNormal;
        private static LeaveNormalDelegate m_LeaveNormal;
        private static LoadProfileDelegate m_LoadProfile;
        private static string m_strDllPath = string.Empty;
        /// <summary>
        /// iFuncId is written and then read by ThreadProc inside m_lock, so overlapping requests
        /// run one after another and each sees its own function id.
        /// </summary>
        private static Thread m_thread         = null;
        private static int iFuncId  = 0;
        private static readonly object m_lock = new object();
        private static FanSpeedControl m_instance = null;
        /// <summary>
        /// In this file only DECELERATE and ACCELERATE are ever assigned to iFuncId.
        /// </summary>
        private const int START = 1;
        private const int CLEAN = 2;
        private const int DECELERATE = 3;
        private const int ACCELERATE = 4;
        /// <summary>
        /// Set once Startup has been called, so later requests skip it; ThreadProc clears it when
        /// the DLL file is gone, so Startup runs again if the file reappears.
        /// </summary>
        private static bool m_bStart = false;

        /// <summary>
        /// Creates the object on first use; that first construction is what loads the DLL and
        /// resolves its functions.
        /// </summary>
        public static FanSpeedControl getInstance()
        {
            if (m_instance == null)
                m_instance = new FanSpeedControl();
            return m_instance;
        }

        // For loading DLL
        IntPtr m_handle = IntPtr.Zero;

        /// <summary>
        /// When the DLL file is missing the constructor returns before any delegate is set;
        /// ThreadProc checks for the file again before calling any of them. When an export is
        /// missing, GetProcAddress gives IntPtr.Zero and GetDelegateForFunctionPointer throws
        /// ArgumentNullException out of the constructor.
        /// </summary>
        public FanSpeedControl()
        {
            m_strDllPath = getProgramFilesDir() + "\\ASUS\\AI Suite III\\DIP4\\DIPAwayMode\\DIPDLL\\DIP4FanAction.dll";

            if (!System.IO.File.Exists(m_strDllPath))
            {
                m_instance = null;
                return;
            }
            m_handle = LoadLibrary(m_strDllPath);

            IntPtr pStart = GetProcAddress(m_handle, "Startup");
            FanSpeedControl.m_Start = (StartDelegate)(Marshal.GetDelegateForFunctionPointer( pStart, typeof( StartDelegate)));

            IntPtr pClean = GetProcAddress(m_handle, "Cleanup");
            FanSpeedControl.m_Clean = (CleanDelegate)(Marshal.GetDelegateForFunctionPointer( pClean, typeof( CleanDelegate )));

            IntPtr pLoadProfile = GetProcAddress(m_handle, "LoadProfile");
            FanSpeedControl.m_LoadProfile = (LoadProfileDelegate)(Marshal.GetDelegateForFunctionPointer(pLoadProfile, typeof(LoadProfileDelegate)));

            IntPtr pEnter = GetProcAddress(m_handle, "EnterNormalMode");
            FanSpeedControl.m_EnterNormal = (EnterNormalDelegate)(Marshal.GetDelegateForFunctionPointer(pEnter, typeof(EnterNormalDelegate)));

            IntPtr pLeave = GetProcAddress(m_handle, "LeaveNormalMode");
            FanSpeedControl.m_LeaveNormal = (LeaveNormalDelegate)(Marshal.GetDelegateForFunctionPointer( pLeave, typeof( LeaveNormalDelegate)));
        }

        /// <summary>
        /// A 64-bit process (pointer size 8), or a 32-bit one on 64-bit Windows where
        /// PROCESSOR_ARCHITEW6432 is set, gets the ProgramFiles(x86) folder; only a 32-bit process
        /// on 32-bit Windows gets ProgramFiles.
        /// </summary>
        private static string getProgramFilesDir()
        {
            if ((8 == IntPtr.Size) ||
                (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        /// <summary>
        /// Copies the profile name into a StringBuilder because the native LoadProfile delegate
        /// takes one.
        /// </summary>
        private static void LoadProfile( string strName )
        {
            StringBuilder strNameL = new StringBuilder();
            strNameL.Append( strName );
            m_LoadProfile( strNameL );
        }

        /// <summary>
        /// Returns at once; the work happens on a new thread, and m_thread keeps only the most
        /// recently started one.
        /// </summary>
        public void AccelerateFan()
        {
            m_thread = new Thread(() => { lock (m_lock) { iFuncId = ACCELERATE; ThreadProc(); } });
            m_thread.Start();
        }
        public void DecelerateFan()
        {
            m_thread = new Thread(() => { lock (m_lock) { iFuncId = DECELERATE; ThreadProc(); } });
            m_thread.Start();
        }

        /// <summary>
        /// Reads the stored speed index, moves it one step, applies and shows the new level, then
        /// saves it. Example: stored "2" with ACCELERATE becomes 3, loads the fourth profile, runs
        /// FanOSD.exe -full and saves "3". Any exception, including a non-numeric stored value in
        /// Convert.ToInt32, is caught and logged under "FanSpeedControl".
        /// </summary>
        private static void ThreadProc()
        {
            try
            {
                // Guards every native call below: without the file the delegates may never have
                // been resolved.
                if (!System.IO.File.Exists(m_strDllPath))
                {
                    m_bStart = false;
                    return;
                }
                if (!m_bStart)
                {
                    m_Start(null);
                    m_bStart = true;
                }
                // getProfile gives "" when no profile is selected, and "0" when the key is missing
                // from a selected profile.
                string strFanSpeed = IniHelper.getInstance().getProfile("Customize", "Fan Speed");
                // An empty value is treated as level 1, so with no profile selected, ACCELERATE
                // gives 2 and DECELERATE gives 0.
                if(strFanSpeed.Equals(""))
                    strFanSpeed = "1";
                int iSpeedIndex = Convert.ToInt32(strFanSpeed);

                string strFileName;
                // At the ends of the 0 to 3 range the method returns here, so nothing is loaded,
                // shown or saved. Example: stored "0" with DECELERATE stops without changes.
                switch( iFuncId)
                {
                    case DECELERATE:
                        if( iSpeedIndex > 0 ) iSpeedIndex--;
                        else return;
                        break;
                    case ACCELERATE:
                        if( iSpeedIndex < 3 ) iSpeedIndex++;
                        else return;
                        break;
                    default:
                        break;
                }

                // The on-screen display program is expected in a FanOSD folder next to this
                // assembly.
                strFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\FanOSD\\FanOSD.exe";

                // Indexes 0 to 3 map to the four named profiles in order, each with its own
                // display flag. Any other index matches nothing, yet it is still written back.
                // Example: a stored 7 decelerates to 6 and saves "6".
                switch( iSpeedIndex ) 
                {
                    case 0:
                        LoadProfile("Silent (ASUS)");
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strFileName), new StringBuilder("-silent"), new StringBuilder(""), 1);
                        break;
                    case 1:
                        LoadProfile("Standard (ASUS)");
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strFileName), new StringBuilder("-standard"), new StringBuilder(""), 1);
                        break;
                    case 2:
                        LoadProfile("Turbo (ASUS)");
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strFileName), new StringBuilder("-turbo"), new StringBuilder(""), 1);
                        break;
                    case 3:
                        LoadProfile("Full Speed (ASUS)");
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(strFileName), new StringBuilder("-full"), new StringBuilder(""), 1);
                        break;
                    default:
                        break;
                }

                // Save Fan Setting
                IniHelper.getInstance().setProfile("Customize", "Fan Speed", iSpeedIndex.ToString());
            }
            catch( Exception ex ){ Log.getInstance().WriteLog("FanSpeedControl", ex.Message); }
        }
    }
}

namespace ClaymoreAgent
{
    /// <summary>
    /// Reads and writes three INI stores beside the program: config.ini, Common.ini, and one
    /// profileN.ini plus linkN.txt pair per profile index. Values go through the Win32
    /// profile-string API with a 512-character buffer, so longer values come back cut to 511
    /// characters.
    /// </summary>
    public class IniHelper
    {
        /// <summary>
        /// Created on first call to getInstance; all callers in this file share this instance and
        /// its selected profile.
        /// </summary>
        private static IniHelper m_instance;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }


        protected string CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_Claymore\\config.ini";
        private string PROFILE_INI_DIR = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_Claymore\\";
        /// <summary>
        /// Both stay empty until setProfileIndex runs, and getProfile and setProfile do nothing
        /// while PROFILE_INI_PATH is empty.
        /// </summary>
        private string PROFILE_INI_PATH = string.Empty;
        private string LINK_TXT_PATH = string.Empty;
        /// <summary>
        /// -1 means no profile has been selected yet.
        /// </summary>
        int m_iProfileIndex = -1;
        // What getConfig gives for a missing value; the StrixImpact pages read "9999" as unset.
        protected string m_strMissing = "0";

        public IniHelper()
        {
        }

        /// <summary>
        /// A missing section, key or file yields m_strMissing rather than an empty string.
        /// </summary>
        public string getConfig(string strSection, string strKey)
        {
            StringBuilder strBuilder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, m_strMissing, strBuilder, 512, CONFIG_INI_PATH);
            return strBuilder.ToString();
        }

        /// <summary>
        /// WritePrivateProfileString creates the file, section or key as needed and replaces an
        /// existing value.
        /// </summary>
        public void setConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH);
        }

        // Settings shared by the plug-in pages (e.g. "Link Program"), beside the program; "" when unset.
        private string COMMON_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Common.ini";

        /// <summary>
        /// Unlike getConfig, the default for a missing value here is an empty string.
        /// </summary>
        public string getCommonConfig(string strSection, string strKey)
        {
            StringBuilder strBuilder = new StringBuilder(512);
            GetPrivateProfileString(strSection, strKey, "", strBuilder, 512, COMMON_INI_PATH);
            return strBuilder.ToString();
        }

        public void setCommonConfig(string strSection, string strKey, string strValue)
        {
            WritePrivateProfileString(strSection, strKey, strValue, COMMON_INI_PATH);
        }

        public int getProfileIndex()
        {
            return m_iProfileIndex;
        }
        /// <summary>
        /// Builds both per-profile paths from the index. Example: index 2 gives
        /// Config_Claymore\profile2.ini and Config_Claymore\link2.txt.
        /// </summary>
        public void setProfileIndex(int index)
        {
            m_iProfileIndex = index;
            PROFILE_INI_PATH = PROFILE_INI_DIR + "profile" + index.ToString() + ".ini";
            LINK_TXT_PATH    = PROFILE_INI_DIR + "link" + index.ToString() + ".txt";
        }

        /// <summary>
        /// Missing keys in a selected profile read as "0", not "".
        /// </summary>
        public string getProfile(string strSection, string strKey)
        {
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return "";
            StringBuilder strBuilder = new StringBuilder(512);
            // The "Link" key is kept in the link text file instead of the INI, whatever strSection
            // is, and only its first line is returned; a file with no lines gives an empty string.
            // Any exception from opening the file reaches the caller.
            if (strKey.Equals("Link"))
            {
                StreamReader sr = new StreamReader(LINK_TXT_PATH);
                string strPath = sr.ReadLine();
                sr.Close();
                if (strPath == null)
                    strPath = string.Empty;
                return strPath;
            }
            GetPrivateProfileString(strSection, strKey, "0", strBuilder, 512, PROFILE_INI_PATH);
            return strBuilder.ToString();
        }
        /// <summary>
        /// Writes are dropped silently when no profile index has been set.
        /// </summary>
        public void setProfile(string strSection, string strKey, string strValue)
        {
            if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
                return;
            // A "Link" value replaces the whole link text file rather than going into the INI.
            if (strKey.Equals("Link"))
            {
                StreamWriter sw = new StreamWriter(LINK_TXT_PATH);
                sw.Write(strValue);
                sw.Flush();
                sw.Close();
                return;
            }
            WritePrivateProfileString(strSection, strKey, strValue, PROFILE_INI_PATH);
        }

        /// <summary>
        /// Writes to whatever profile file setProfileIndex last selected, so call it first.
        /// Lighting defaults to effect 0 with color 255, 0, 0.
        /// </summary>
        public void CreateDefaultIni()
        {
            WritePrivateProfileString("Lighting", "Effect", "0",    PROFILE_INI_PATH);
            WritePrivateProfileString("Lighting", "ColorR", "255",  PROFILE_INI_PATH);
            WritePrivateProfileString("Lighting", "ColorG", "0",    PROFILE_INI_PATH);
            WritePrivateProfileString("Lighting", "ColorB", "0",    PROFILE_INI_PATH);
            WritePrivateProfileString("Lighting", "Random", "0",    PROFILE_INI_PATH);

            // Sections are named "KeyAssignment-col,row", for example "KeyAssignment-3,5",
            // covering the same 16 by 8 grid as KeyTable; that is 128 sections of 14 keys each.
            // Most numeric fields default to "-1", and "Disable" and "Selected Mode" default to
            // "0".
            for (int col = 0; col < 16; ++col )
            {
                for (int row = 0; row < 8; ++row)
                {
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Keyboard Func", "", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Keyboard Func-Key Code", "-1", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Mouse Func", "-1", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Mouse Func-Key Code", "-1", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Assigned Macro", "-1", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Assigned Macro Name", "", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Launch", "-1", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Launch-Program", "", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Launch-Website", "", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Multimedia", "-1", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Multimedia-Key Code", "-1", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Windows Shortcuts", "-1", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Disable", "0", PROFILE_INI_PATH);
                    WritePrivateProfileString("KeyAssignment-" + col + "," + row, "Selected Mode", "0", PROFILE_INI_PATH);
                }
            }
        }
    }
}

namespace ClaymoreAgent
{
    /// <summary>
    /// Read-only lookup tables, filled once by the static constructor before first use.
    /// </summary>
    public class KeyTable
    {
        /// <summary>
        /// Grid size shared by the three 2-D tables; the first index is the column and the second
        /// the row, matching the KeyAssignment section names in IniHelper.
        /// </summary>
        private const int COL = 16;
        private const int ROW = 8;

        /// <summary>
        /// KEY_NAME, KEY_CODE and VIRTUAL_KEY_CODE are parallel: the same [col, row] gives a key's
        /// label and its two codes.
        /// </summary>
        public static string[,] KEY_NAME;
        public static int[,] KEY_CODE;
        public static int[,] VIRTUAL_KEY_CODE;
        public static string[] MOUSE_NAME;
        public static int[] MOUSE_KEY_CODE;
        public static string[] MULTIMEDIA;
        public static int[] MULTIMEDIA_KEY_CODE;
        public static string[] KEY_ASSIGNMENT_MODE;
        public static string[] WINDOWS_SHORTCUTS;

        public KeyTable()
        {
        }

        static KeyTable()
        {
            // Empty strings mark grid slots with no key.
            KEY_NAME = new string[COL, ROW]
            { 
                { "Esc", "`", "Tab", "CapsLock", "L-Shift", "L-Ctrl", "1", "2" },
                { "F1", "3", "E", "D", "X", "C", "Q", "W" },
                { "F2", "4", "R", "F", "V", "CODE131", "A", "S" },
                { "F3", "5", "T", "G", "B", "Space", "CODE45", "Z"},
                { "F4", "6", "Y", "H", "N", "CODE132", "L-Win", "L-Alt"},
                { "F5", "7", "U", "J", "M", "CODE133", "F11", "F12"},
                { "F6", "8", "I", "K", ",", "L-SP4", "CODE14", "Backspace"},
                { "F7", "9", "O", "L", ".", "R-Alt", "\\", "Enter"},
                { "F8", "0", "P", ";", "/", "Fn", "Insert", "Delete"},
                { "F9", "-", "[", "'", "CODE56", "App", "Home", "End"},
                { "F10", "=", "]", "CODE42", "R-Shift", "R-Ctrl", "Left Arrow", "Up Arrow"},
                { "PrintScreen", "ScrollLock", "Break/Pause", "", "Right Arrow", "Down Arrow", "PageUp", "PageDown"},
                { "Num 7", "Num 4", "Num 1", "Mute", "Num Lock", "", "L-CAP", ""},
                { "Num 8", "Num 5", "Num 2", "Num 0", "Num /", "", "", ""},
                { "Num 9", "Num 6", "Num 3", "Num .", "Num *", "", "", ""},
                { "Num +", "", "Num Enter", "", "Num -", "Vol -", "Vol +", ""}
            };
            // A zero entry marks a slot without a code in this table; it occurs for empty slots
            // and for some named ones such as Fn and Mute.
            KEY_CODE = new int[COL, ROW]
            {
                { 0x29, 0x35, 0x2B, 0x39, 0xE1, 0xE0, 0x1E, 0x1F},
                { 0x3A, 0x20, 0x08, 0x07, 0x1B, 0x06, 0x14, 0x1A},
                { 0x3B, 0x21, 0x15, 0x09, 0x19, 0x00, 0x04, 0x16},
                { 0x3C, 0x22, 0x17, 0x0A, 0x05, 0x2C, 0x00, 0x1D},
                { 0x3D, 0x23, 0x1C, 0x0B, 0x11, 0x00, 0xE3, 0xE2},
                { 0x3E, 0x24, 0x18, 0x0D, 0x10, 0x00, 0x44, 0x45},
                { 0x3F, 0x25, 0x0C, 0x0E, 0x36, 0x00, 0x00, 0x2A},
                { 0x40, 0x26, 0x12, 0x0F, 0x37, 0xE6, 0x31, 0x28},
                { 0x41, 0x27, 0x13, 0x33, 0x38, 0x00, 0x49, 0x4C},
                { 0x42, 0x2D, 0x2F, 0x34, 0x00, 0x65, 0x4A, 0x4D},
                { 0x43, 0x2E, 0x30, 0x00, 0xE5, 0xE4, 0x50, 0x52},
                { 0x46, 0x47, 0x48, 0x00, 0x4F, 0x51, 0x4B, 0x4E},
                { 0x5F, 0x5C, 0x59, 0x00, 0x53, 0x00, 0x00, 0x00},
                { 0x60, 0x5D, 0x5A, 0x62, 0x54, 0x00, 0x00, 0x00},
                { 0x61, 0x5E, 0x5B, 0x63, 0x55, 0x00, 0x00, 0x00},
                { 0x57, 0x00, 0x58, 0x00, 0x56, 0x00, 0x00, 0x00},
            };
            // Indexed like KEY_CODE, with zero again marking slots without a code in this table.
            VIRTUAL_KEY_CODE = new int[COL, ROW]
            {
                { 0x1B, 0xC0, 0x09, 0x14, 0xA0, 0xA2, 0x31, 0x32},
                { 0x70, 0x33, 0x45, 0x44, 0x58, 0x43, 0x51, 0x57},
                { 0x71, 0x34, 0x52, 0x46, 0x56, 0x00, 0x41, 0x53},
                { 0x72, 0x35, 0x54, 0x47, 0x42, 0x20, 0x00, 0x5A},
                { 0x73, 0x36, 0x59, 0x48, 0x4E, 0x00, 0x5B, 0xA4},
                { 0x74, 0x37, 0x55, 0x4A, 0x4D, 0x00, 0x7A, 0x7B},
                { 0x75, 0x38, 0x49, 0x4B, 0xBC, 0x00, 0x00, 0x08},
                { 0x76, 0x39, 0x4F, 0x4C, 0xBE, 0xA5, 0xDC, 0x0D},
                { 0x77, 0x30, 0x50, 0xBA, 0xBF, 0x00, 0x2D, 0x2E},
                { 0x78, 0xBD, 0xDB, 0xDE, 0x00, 0x5D, 0x24, 0x23},
                { 0x79, 0xBB, 0xDD, 0x00, 0xA1, 0xA3, 0x25, 0x26},
                { 0x2C, 0x91, 0x13, 0x00, 0x27, 0x28, 0x21, 0x22},
                { 0x67, 0x64, 0x61, 0x00, 0x90, 0x00, 0x00, 0x00},
                { 0x68, 0x65, 0x62, 0x60, 0x6F, 0x00, 0x00, 0x00},
                { 0x69, 0x66, 0x63, 0x6E, 0x6A, 0x00, 0x00, 0x00},
                { 0x6B, 0x00, 0x0D, 0x00, 0x6D, 0x00, 0x00, 0x00},
            };
            // MOUSE_NAME and MOUSE_KEY_CODE pair by position: entry i of one matches entry i of
            // the other.
            MOUSE_NAME = new string[]
            {
                    "Left Button", 
                    "Right Button"
            };
            MOUSE_KEY_CODE = new int[]
            {   // KEY_LEFTBUTTON, KEY_RIGHTBUTTON
                    496, 497
            };

            // Parallel to MULTIMEDIA_KEY_CODE below, seven entries each, so a name's index also
            // selects its code.
            MULTIMEDIA = new string[] 
            { 
                    "Volume Mute", 
                    "Volume Down", 
                    "Volume Up", 
                    "Next Track", 
                    "Previous Track", 
                    "Stop", 
                    "Play/Pause" 
            };
            MULTIMEDIA_KEY_CODE = new int[]
            { 
                    244, 245, 246, 243, 242, 241, 240
            };

            // Eight modes; position 0 is "Default" and the last is "Disable".
            KEY_ASSIGNMENT_MODE = new string[]
            { 
                    "Default", 
                    "Keyboard Function", 
                    "Mouse Function", 
                    "Macro", 
                    "Launch Program", 
                    "Multi-media", 
                    "Windows Shortcuts",
                    "Disable"
            };
            // Six shortcut names, referred to by position.
            WINDOWS_SHORTCUTS = new string[] 
            {  
                    "Show desktop", 
                    "Switch Apps", 
                    "Close Apps", 
                    "Cut",
                    "Copy",
                    "Paste"
            };
        }
    }
}

namespace ClaymoreAgent
{
	/// <summary>
	/// Writes each message as a key named after its source in the "Log" section of an INI file
	/// beside the assembly.
	/// </summary>
	public class Log
	{
		private static Log m_instance;

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		public static Log getInstance()
		{
			if (m_instance == null)
				m_instance = new Log();
			return m_instance;
		}

		private string LOG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Claymore Log.ini";

		public Log()
		{
		}

		/// <summary>
		/// A later message with the same strFunc replaces the earlier value, so the file keeps only
		/// the most recent message for each source.
		/// </summary>
		public void WriteLog(string strFunc, string strLog)
		{
			WritePrivateProfileString("Log", strFunc, strLog, LOG_INI_PATH);
		}
	}
}
