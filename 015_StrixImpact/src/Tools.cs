// Version-text helpers of Interface's firmware checks.
using System;

namespace StrixImpact
{
    public class Tools
    {
        private static Tools m_instance;

        public static Tools getInstance()
        {
            if (m_instance == null)
                m_instance = new Tools();
            return m_instance;
        }

        // "0x000105" or "0105" -> 0x105.
        public int HexStringToInt(string value)
        {
            if (value.ToUpper().StartsWith("0X"))
            {
                value = value.Substring(2);
            }

            return int.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }

        // { 0x00, 0x01, 0x05 } -> "000105".
        public string BytesToString(byte[] bytes)
        {
            return Convert.ToHexString(bytes);
        }
    }
}
