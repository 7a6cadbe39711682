// Stand-in for the Gladius II device layer (the mouse's HID protocol, not in the repo).
// It keeps the mouse's state in memory: three profiles, each with its button map, performance,
// lighting and calibration. Writes go to the active profile; SaveProfile commits it, SetProfile
// switches to another committed profile. Only the members the GladiusII pages call.
using System;
using System.Collections.Generic;
using StrixImpact;

namespace GladiusII
{
    public class Protocol
    {
        public const int VID = 0x0B05;
        public const int PID = 0x1845;
        private const int PROFILE_SIZE = 3;
        // The buttons' own codes: left, right, middle, scroll up/down, DPI+, back, forward, DPI-.
        private static readonly int[] BUTTON_CODES = { 496, 497, 498, 488, 489, 486, 484, 485, 487 };

        private class State
        {
            public Dictionary<int, int> keys = new Dictionary<int, int>();
            public int[] performance = { 15, 3, 2, 2, 0, 0, 0 };
            public EffectInfo effect = new EffectInfo();
            public CalibrationInfo calibration = new CalibrationInfo { bEnable = false, iType = 255, iSurface = 255, iDistance = 1 };

            public State Copy()
            {
                State s = (State)MemberwiseClone();
                s.keys = new Dictionary<int, int>(keys);
                s.performance = (int[])performance.Clone();
                s.effect = (EffectInfo)Copy(effect);
                s.calibration = (CalibrationInfo)Copy(calibration);
                return s;
            }

            private static object Copy(object o)
            {
                return typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(o, null);
            }
        }

        private static Protocol m_instance;
        private readonly State[] m_saved = new State[PROFILE_SIZE];
        private State m_current;
        private int m_iProfile = 0;

        public bool bUpdating = false;

        public static Protocol getInstance()
        {
            if (m_instance == null)
                m_instance = new Protocol();
            return m_instance;
        }

        public Protocol()
        {
            // Factory lighting per profile: wave red, colour cycle pink, comet blue.
            int[,] defaults = { { 3, 255, 0, 0 }, { 2, 255, 0, 255 }, { 5, 0, 0, 255 } };
            for (int p = 0; p < PROFILE_SIZE; p++)
            {
                m_saved[p] = new State();
                foreach (int code in BUTTON_CODES)
                    m_saved[p].keys[code] = code;
                m_current = m_saved[p];
                SetEffct(defaults[p, 0], 3, 4, 0, defaults[p, 1], defaults[p, 2], defaults[p, 3], false);
            }
            m_current = m_saved[0].Copy();
        }

        /// <summary>True when the ids are those of the mouse this stand-in plays.</summary>
        public bool GetHandle(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            return iVid == VID && iPid == PID;
        }

        public void SetProfile(int iProfile)
        {
            m_iProfile = iProfile;
            m_current = m_saved[iProfile].Copy();
        }

        public void SaveProfile()
        {
            m_saved[m_iProfile] = m_current.Copy();
        }

        public void ChangeKey(int iKeyCode, int iNewCode)
        {
            m_current.keys[iKeyCode] = iNewCode;
        }

        public KeyCode GetKeyInfo()
        {
            Dictionary<int, int> k = m_current.keys;
            return new KeyCode
            {
                iLeftButton = k[496], iRightButton = k[497], iMiddleButton = k[498],
                iScrollUp = k[488], iScrollDown = k[489], iDPI1 = k[486],
                iButton4 = k[484], iButton5 = k[485], iDPI2 = k[487]
            };
        }

        public void SetPerformance(MouseFunction function, int iValue)
        {
            m_current.performance[(int)function] = iValue;
        }

        public PerformanceInfo GetPerformanceInfo()
        {
            int[] v = m_current.performance;
            return new PerformanceInfo
            {
                iDPI1 = v[(int)MouseFunction.DPI_1], iDPI2 = v[(int)MouseFunction.DPI_2],
                iPollingRate = v[(int)MouseFunction.POLLING_RATE], iButtonResponse = v[(int)MouseFunction.BUTTON_RESPONSE],
                iSnap = v[(int)MouseFunction.ANGLE_SNAPPING], iAcceleration = v[(int)MouseFunction.ACCELERATION],
                iDeceleration = v[(int)MouseFunction.DECELERATION]
            };
        }

        /// <summary>Area 0 logo, 1 wheel, 2 base, 3 all; brightness and direction are shared.</summary>
        public void SetEffct(int iEffect, int iArea, int iBrightness, int iDirection, int iColorR, int iColorG, int iColorB, bool bRandom)
        {
            EffectInfo e = m_current.effect;
            if (iArea == 0 || iArea == 3)
            {
                e.iLogoEffectIndex = iEffect; e.iLogoColorR = iColorR; e.iLogoColorG = iColorG; e.iLogoColorB = iColorB;
            }
            if (iArea == 1 || iArea == 3)
            {
                e.iMouseWheelEffectIndex = iEffect; e.iMouseWheelColorR = iColorR; e.iMouseWheelColorG = iColorG; e.iMouseWheelColorB = iColorB;
            }
            if (iArea == 2 || iArea == 3)
            {
                e.iBaseEffectIndex = iEffect; e.iBaseColorR = iColorR; e.iBaseColorG = iColorG; e.iBaseColorB = iColorB;
            }
            e.iLogoBrightness = iBrightness;
            e.iDirection = iDirection;
            e.bRandom = bRandom;
        }

        public EffectInfo GetEffectInfo()
        {
            return m_current.Copy().effect;
        }

        /// <summary>Type 255 turns calibration off; 0 preset surface, 1 manual.</summary>
        public void SetCalibration(int iType, int iSurface, int iDistance)
        {
            CalibrationInfo c = m_current.calibration;
            c.bEnable = iType != 255;
            c.iType = iType;
            c.iSurface = iSurface;
            c.iDistance = iDistance;
        }

        public CalibrationInfo GetCalibrationInfo()
        {
            return m_current.Copy().calibration;
        }
    }
}
