/*
 * Turns a click or drag on a round control into an angle in whole degrees and stores it in
 * SdDpiPicker.Value. The mouse-down handler sets the angle straight away. The move handler does so
 * only while the left button is held and the slider template's ThumbBtn has mouse capture. Both
 * measure clockwise from straight up around (65.5, 65.5) and swallow any exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Shapes;

namespace GladiusII
{
    /// <summary>
    /// DpiPicker.xaml 的交互逻辑
    /// </summary>
    /// 
    /// https://stackoverflow.com/questions/7319452/how-do-i-implement-a-colour-picker-in-wpf
    public partial class DpiPicker : UserControl
    {
        public DpiPicker()
        {
            // Loads the XAML that defines SdDpiPicker, which both handlers need.
            InitializeComponent();
        }

        /// <summary>
        /// 色轮 按钮鼠标帮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorWheelBg_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Ellipse ellipse = sender as Ellipse;
                Point pointParent = e.GetPosition(ellipse);
                /* 
                 * 使用反正切函数换算成角度的原因:
                 * 反余弦: 无法确定象限以及数值(Y轴是以正角度开始),容易被控件2D化,不可使用
                 * 反正弦: 由于角度值的特殊性(两角度复数的值相同),必须先判断复数角度象限,并对其进行一定的处理才能使用(原来的应手工更正是错误的,详见: 小数点的圆周率[http://stackoverflow.com/questions/2676719/atan2-which-270-atan22-1-and-atan21-2])
                 * ---反正切: 最简便有效,点击后可以更正进入象限,并可以随心所欲的更改起止实际,而无需过多考虑内部实现细节,该函数的选取根据下列规则:
                 * 1. 定义域: (–∞, ∞),点击取值范围
                 * 2. 值域: (–π/2 ,π/2),控制象限值的象限
                 * 3. 旋转顺序: 顺时针(坐标系为左手系),原有角度的上半圆的正角度变为下半圆的负角度：
                 * 4. 定义类型: 延展类型,中心原点为ColorWheelBg控件的中心点
                 */
                double xAngle = Math.Atan2(pointParent.X - 65.5, -(pointParent.Y - 65.5));
                // Shifts negative atan2 results by 2π: a click at (0, 65.5) gives −π/2, stored as
                // 270 degrees, and one at (131, 65.5) gives 90.
                if (xAngle < 0) { xAngle += 2 * Math.PI; }
                SdDpiPicker.Value = Math.Round(180 * xAngle / Math.PI, 0) % 360;
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// 色轮 MouseMove事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorWheelBg_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {

                //参数设置到模板中的对象, https://stackoverflow.com/questions/2302772/access-a-control-inside-a-controltemplate
                var thumb = SdDpiPicker.Template.FindName("ThumbBtn", SdDpiPicker) as Button;
                // If the button is down but ThumbBtn isn't found, the null dereference ends in the
                // catch and nothing changes.
                if (e.LeftButton.Equals(MouseButtonState.Pressed) && thumb.IsMouseCaptured)
                {
                    Canvas canvas = sender as Canvas;
                    Point p = e.GetPosition(canvas);
                    double xAngle = Math.Atan2(p.X - 65.5, -(p.Y - 65.5));
                    if (xAngle < 0) { xAngle += 2 * Math.PI; }
                    SdDpiPicker.Value = Math.Round(180 * xAngle / Math.PI, 0) % 360;
                }
                else { return; }
            }
            catch (Exception)
            {

            }
        }

    }
}
