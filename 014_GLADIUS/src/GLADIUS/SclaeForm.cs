using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

namespace MainPage
{
    /// <summary>
    /// Keeps the GLADIUS windows at their designed pixel size when Windows scales the desktop
    /// (e.g. 125 %): Scale() gives the system scale, the others undo it on a window or element.
    /// </summary>
    static class SclaeForm
    {
        // The system scale, read once: each read makes (and drops) a native window.
        private static Matrix? m_scale;

        internal static Matrix Scale()
        {
            if (m_scale == null)
            {
                using (HwndSource source = new HwndSource(new HwndSourceParameters()))
                {
                    m_scale = source.CompositionTarget.TransformToDevice;
                }
            }
            return m_scale.Value;
        }

        internal static void ScaleWindow(Window window)
        {
            Matrix m = Scale();
            if (!double.IsNaN(window.Width)) window.Width = window.Width / m.M11;
            if (!double.IsNaN(window.Height)) window.Height = window.Height / m.M22;
        }

        internal static void ScaleGrid(Grid grid)
        {
            ScaleElement(grid);
        }

        internal static void ScaleLabel(Label label)
        {
            ScaleElement(label);
        }

        internal static void ScaleTextBlock(TextBlock textBlock)
        {
            ScaleElement(textBlock);
        }

        private static void ScaleElement(FrameworkElement element)
        {
            Matrix m = Scale();
            Thickness t = element.Margin;
            element.Margin = new Thickness(t.Left / m.M11, t.Top / m.M22, t.Right / m.M11, t.Bottom / m.M22);
            element.LayoutTransform = new ScaleTransform(1 / m.M11, 1 / m.M22);
        }
    }
}
