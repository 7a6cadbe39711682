// The StrixImpact pages' settings: 004's IniHelper with the pages' own file, where a missing value
// reads "9999", the value every page here takes as unset (009/013 keep 004's "0").
using System.IO;
using System.Reflection;

namespace StrixImpact
{
    public class IniHelper : ClaymoreAgent.IniHelper
    {
        private static IniHelper m_instance;

        public static new IniHelper getInstance()
        {
            if (m_instance == null)
                m_instance = new IniHelper();
            return m_instance;
        }

        public IniHelper()
        {
            m_strMissing = "9999";
            CONFIG_INI_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config_StrixImpact\\config.ini";
            Directory.CreateDirectory(Path.GetDirectoryName(CONFIG_INI_PATH));
        }
    }
}
