using System;
using System.Runtime.InteropServices;

namespace SpathaAgent
{
    /// <summary>
    /// Registers the agent's hidden message window under the class and title that
    /// MainWindow's single-instance check (FindWindow) looks for, and hooks its messages.
    /// </summary>
    public class Register
    {
        private const string ClassName = "SpathaAgentClass";
        private const string WindowName = "SpathaAgentName";

        private delegate IntPtr WndProcDelegate(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WNDCLASSEX
        {
            public uint cbSize;
            public uint style;
            public IntPtr lpfnWndProc;
            public int cbClsExtra;
            public int cbWndExtra;
            public IntPtr hInstance;
            public IntPtr hIcon;
            public IntPtr hCursor;
            public IntPtr hbrBackground;
            public string lpszMenuName;
            public string lpszClassName;
            public IntPtr hIconSm;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern ushort RegisterClassEx(ref WNDCLASSEX lpwcx);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle,
            int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

        [DllImport("user32.dll")]
        private static extern IntPtr DefWindowProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        // Kept for the life of the process: the native window calls back into it.
        private static WndProcDelegate m_WndProc;
        private static IntPtr m_hWnd = IntPtr.Zero;

        public void RegistFormMessage()
        {
            if (m_hWnd != IntPtr.Zero)
            {
                return;
            }
            m_WndProc = new WndProcDelegate(WndProc);
            IntPtr hInstance = GetModuleHandle(null);

            WNDCLASSEX wc = new WNDCLASSEX();
            wc.cbSize = (uint)Marshal.SizeOf(typeof(WNDCLASSEX));
            wc.lpfnWndProc = Marshal.GetFunctionPointerForDelegate(m_WndProc);
            wc.hInstance = hInstance;
            wc.lpszClassName = ClassName;
            RegisterClassEx(ref wc);

            // A top-level window that is never shown: FindWindow finds it, the user does not see it.
            m_hWnd = CreateWindowEx(0, ClassName, WindowName, 0, 0, 0, 0, 0, IntPtr.Zero, IntPtr.Zero, hInstance, IntPtr.Zero);
        }

        private static IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            return DefWindowProc(hWnd, msg, wParam, lParam);
        }
    }
}
