using Microsoft.Win32;

namespace MainPage
{
    partial class Language
    {
        /// <summary>
        /// Static, so every Language instance shares one handle; null until assigned.
        /// </summary>
        private static RegistryKey Regkey;
    }
}
