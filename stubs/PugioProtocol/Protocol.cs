// Stand-in for the Pugio device layer (the mouse's HID protocol, not in the repo).
// It keeps the button map in memory: ChangeKey writes the working map that GetKeyInfo reads,
// SetProfile stores it as the given profile. Only the members the Pugio Buttons page calls.
using System;
using System.Collections.Generic;
using StrixImpact;

namespace Pugio
{
    public class Protocol
    {
        // The ten buttons' own codes: left, right, middle, scroll up/down, DPI, back, forward, right back/forward.
        private static readonly int[] BUTTON_CODES = { 0x01F0, 0x01F1, 0x01F2, 0x01E8, 0x01E9, 0x01E6, 0x01E4, 0x01E5, 0x01E1, 0x01E2 };

        private static Protocol m_instance;
        private Dictionary<int, int> m_keys = new Dictionary<int, int>();
        private readonly Dictionary<int, Dictionary<int, int>> m_profiles = new Dictionary<int, Dictionary<int, int>>();

        private int m_iMode = -1;

        public static Protocol getInstance()
        {
            if (m_instance == null)
                m_instance = new Protocol();
            return m_instance;
        }

        public Protocol()
        {
            foreach (int code in BUTTON_CODES)
                m_keys[code] = code;
        }

        public void ChangeKey(int iKeyCode, int iNewCode)
        {
            m_keys[iKeyCode] = iNewCode;
        }

        public KeyCode GetKeyInfo()
        {
            return new KeyCode
            {
                iLeftButton = m_keys[0x01F0], iRightButton = m_keys[0x01F1], iMiddleButton = m_keys[0x01F2],
                iScrollUp = m_keys[0x01E8], iScrollDown = m_keys[0x01E9], iDPI1 = m_keys[0x01E6],
                iButton4 = m_keys[0x01E4], iButton5 = m_keys[0x01E5], ibutton6 = m_keys[0x01E1], ibutton7 = m_keys[0x01E2]
            };
        }

        public void SetProfile(int iMode, int iProfile)
        {
            m_iMode = iMode;
            m_profiles[iProfile] = new Dictionary<int, int>(m_keys);
        }
    }
}
