/*
 * Looks up translated interface text in per-language INI files stored beside the running assembly.
 * A language code picks the file and the section, and the English text itself is the key. Windows'
 * GetPrivateProfileString reads the entry, and when nothing is found the English text comes back
 * unchanged. One shared instance is used through getInstance.
 */
using System;
using System.Text;
using System.Windows.Controls;

using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using System.Windows;
using System.Runtime.InteropServices;
using System.IO;


namespace StrixImpact
{
    /// <summary>
    /// getLanguageString keeps no state. Every call builds the path and calls
    /// GetPrivateProfileString again, and nothing is cached here.
    /// </summary>
    public class MultiLang
    {
        // Lang Information Variable
        int m_iLanguage;

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(String section, String key, String val, String filePath);
        /// <summary>
        /// Reads one key from one section. def is returned when the key, section or file is
        /// missing, and the result is cut to fit size characters, including the terminator.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, String filePath);


        private static MultiLang m_instance;

        /// <summary>
        /// Creates the instance on the first call, and later calls return the same one.
        /// </summary>
        public static MultiLang getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new MultiLang();
            }
            return m_instance;
        }

        /// <summary>
        /// Also stores itself as the shared instance, so any later new MultiLang() replaces the one
        /// getInstance returns.
        /// </summary>
        public MultiLang()
        {
            m_instance = this;         
        }

        // Function
        public string getLanguageString(int iLanguage, string strOriginalString)
        {
            // Holds up to 511 characters plus the terminator, so a longer translation comes back
            // cut short.
            StringBuilder saveLangStr1 = new StringBuilder(512);
            // In each case the section name and the file name use the same word, and the section
            // inside the file must match it. Turkish and the default case read from the
            // MultiLang_StrixImpact_P303 folder, every other case from MultiLang_P502_P303.
            switch (iLanguage)
            {
                case 1028: //TraditionalChinese
                    // Passing strOriginalString as the default means a missing file or key yields
                    // the English text. For example, key SAVE with no entry returns SAVE.
                    GetPrivateProfileString("Traditional Chinese", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Traditional Chinese.ini");
                    break;
                case 1033:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\English.ini");
                    break;
                case 1036: //fr
                    GetPrivateProfileString("French", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\French.ini");
                    break;
                case 1041: //Japanese
                    GetPrivateProfileString("Japanese", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Japanese.ini");
                    break;
                case 1031: //Germany
                    GetPrivateProfileString("Geman", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Geman.ini");
                    break;
                case 1040: //Italian
                    GetPrivateProfileString("Italian", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Italian.ini");
                    break;
                case 1042: //Korean
                    GetPrivateProfileString("Korean", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Korean.ini");
                    break;
                case 1046: //Portugues
                    GetPrivateProfileString("Portuguese", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Portuguese.ini");
                    break;
                case 2052://SimplifiedChinese
                    GetPrivateProfileString("Simplified Chinese", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Simplified Chinese.ini");
                    break;
                case 1049: //Russian
                    GetPrivateProfileString("Russian", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Russian.ini");
                    break;
                case 3082: //Spanish
                    GetPrivateProfileString("Spanish", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_P502_P303\Spanish.ini");
                    break;
                case 1055://Turkish
                    GetPrivateProfileString("Turkish", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_StrixImpact_P303\Turkish.ini");
                    break;

                // Any code not listed, including 0 (the starting LANGUAGE_CODE), reads the English
                // file.
                default:
                    GetPrivateProfileString("English", strOriginalString, strOriginalString, saveLangStr1, 512, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\MultiLang_StrixImpact_P303\English.ini");
                    break;
            }

            // An entry that exists but is empty gives an empty result, which also falls back to
            // the original text. Callers therefore never receive an empty string.
            if(saveLangStr1.ToString().Equals(""))
                return strOriginalString;

            return saveLangStr1.ToString();
        }
    }
}
