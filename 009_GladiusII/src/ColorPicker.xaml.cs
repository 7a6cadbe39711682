/*
 * Lets the user pick a color from a hue wheel and an inner triangle, converting between RGB
 * channels and a hue, saturation and lightness position. RGBtoHSL takes 0–255 channels and
 * computes hue, lightness and saturation from them. It then rotates ColorWheelSlider to the hue,
 * samples the wheel image at that angle to tint ColorTrianglePath, and moves InnerSelector to a
 * point derived from lightness and saturation. In the other direction, the mouse handlers place
 * the wheel thumb or InnerSelector, and HSLtoRGB reads the selector position and slider value back
 * into RGB. ValueAngleConverter turns a ranged value into degrees for bindings, and ColorElements
 * carries one RGB triple between these methods.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GladiusII
{
    /// <summary>
    /// ColorPicker.xaml 的交互逻辑
    /// </summary>
    public partial class ColorPicker : UserControl
    {
        /// <summary>
        /// Half the selector's size: writers subtract it so InnerSelector's center, not its
        /// top-left corner, lands on the chosen point, and HSLtoRGB adds it back when reading the
        /// point.
        /// </summary>
        private const double INNER_BUTTON_RADIUS = 8;
        /// <summary>
        /// Last color sampled from the wheel by the wheel mouse handlers; starts as all-zero bytes.
        /// </summary>
        private ColorElements wheelColor = new ColorElements();
        /// <summary>
        /// Last color computed by HSLtoRGB from the triangle mouse handlers.
        /// </summary>
        private ColorElements triangleColor = new ColorElements();
        public ColorPicker()
        {
            // Must run first: every named element used below, such as ColorWheelSlider,
            // TriangleGrid and InnerSelector, comes from the XAML it loads.
            InitializeComponent();
        }


        /// <summary>
        /// Classifies the channels for the hue formula. It returns 0 when all three are equal,
        /// since ties resolve to the first channel and only then do the max and min names match. It
        /// returns 1 or 2 when R is largest (R wins ties), split by G against B, 3 when G is
        /// strictly above R and at least B, and 4 when B is strictly largest. For example (1, 0.5,
        /// 0) gives 1 and (0.2, 0.9, 0.9) gives 3.
        /// </summary>
        private int analyzeConditions(double dbColorR, double dbColorG, double dbColorB)
        {
            if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals(getMinColor(dbColorR, dbColorG, dbColorB)))
            {
                return 0;
            }


            if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("R") && dbColorG >= dbColorB)
            {
                return 1;
            }


            if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("R") && dbColorG < dbColorB)
            {
                return 2;
            }


            if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("G"))
            {
                return 3;
            }


            if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("B"))
            {
                return 4;
            }

            // Reached only if getMaxColor returns none of the three letters.
            return -1;

        }

        /// <summary>
        /// Returns the name of the smallest channel; on ties the earliest of R, G, B wins, so (0.3,
        /// 0.3, 0.8) gives "R". The empty string comes back only when no channel compares equal to
        /// the minimum.
        /// </summary>
        private string getMinColor(double dbColorR, double dbColorG, double dbColorB)
        {
            double[] tmp = new double[3] { dbColorR, dbColorG, dbColorB };
            double minValue = tmp[0];
            for (int i = 0; i < tmp.Length; i++)
            {
                if (minValue > tmp[i])
                {
                    minValue = tmp[i];
                }
            }

            if (minValue == tmp[0])
            {
                return "R";
            }
            else if (minValue == tmp[1])
            {
                return "G";
            }
            else if (minValue == tmp[2])
            {
                return "B";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Numeric counterpart of getMinColor, used for the saturation numerator.
        /// </summary>
        private double getMinColorValue(double dbColorR, double dbColorG, double dbColorB)
        {
            double[] tmp = new double[3] { dbColorR, dbColorG, dbColorB };
            double minValue = tmp[0];
            for (int i = 0; i < tmp.Length; i++)
            {
                if (minValue > tmp[i])
                {
                    minValue = tmp[i];
                }
            }
            return minValue;
        }

        /// <summary>
        /// Same tie rule as getMinColor but for the largest channel: (0.8, 0.8, 0.1) gives "R".
        /// analyzeConditions and the lightness branches rely on this order.
        /// </summary>
        private string getMaxColor(double dbColorR, double dbColorG, double dbColorB)
        {
            double[] tmp = new double[3] { dbColorR, dbColorG, dbColorB };
            double maxValue = tmp[0];
            for (int i = 0; i < tmp.Length; i++)
            {
                if (maxValue < tmp[i])
                {
                    maxValue = tmp[i];
                }
            }

            if (maxValue == tmp[0])
            {
                return "R";
            }
            else if (maxValue == tmp[1])
            {
                return "G";
            }
            else if (maxValue == tmp[2])
            {
                return "B";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Largest channel value, paired with getMinColorValue to form max minus min for
        /// saturation.
        /// </summary>
        private double getMaxColorValue(double dbColorR, double dbColorG, double dbColorB)
        {
            double[] tmp = new double[3] { dbColorR, dbColorG, dbColorB };
            double maxValue = tmp[0];
            for (int i = 0; i < tmp.Length; i++)
            {
                if (maxValue < tmp[i])
                {
                    maxValue = tmp[i];
                }
            }
            return maxValue;
        }


        
        /// <summary>
        /// Takes channels in 0–255, since Convert.ToByte throws outside that range, and sets the
        /// triangle fill from them. It then derives hue in degrees and lightness and saturation in
        /// 0–1, and uses them to rotate the wheel and place InnerSelector. Returns the selector's
        /// center point after clamping it to TriangleGrid's size.
        /// </summary>
        public Point RGBtoHSL(double dbColorR, double dbColorG, double dbColorB)
        {
            // This fill is replaced when GetWheelColorElements succeeds below, because that method
            // also sets ColorTrianglePath.Fill.
            ColorTrianglePath.Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(dbColorR), Convert.ToByte(dbColorG), Convert.ToByte(dbColorB)));

            //归一化
            dbColorR /= 255;
            dbColorG /= 255;
            dbColorB /= 255;

            double h = 0;
            int nFlag = analyzeConditions(dbColorR, dbColorG, dbColorB);
            if (nFlag == 0)
            {
                h = 0;
            }
            else if (nFlag == 1)
            {
                // G equal to B with R largest means hue 0.
                if (dbColorG - dbColorB == 0)
                {
                    h = 0;
                }
                else
                {
                    // R is max and B the min, so hue = 60·(G−B)/(R−B); for (1, 0.5, 0) that is 30.
                    h = 60 * ((dbColorG - dbColorB) / (dbColorR - dbColorB)) + 0;
                }
            }
            else if (nFlag == 2)
            {
                if (dbColorG - dbColorB == 0)
                {
                    h = 360;
                }
                else
                {
                    // G is the minimum here, so the divisor is R−G and the negative result is
                    // lifted by 360: (1, 0, 0.5) gives 60·(−0.5)/1 + 360 = 330.
                    h = 60 * ((dbColorG - dbColorB) / (dbColorR - dbColorG)) + 360;
                }
            }
            else if (nFlag == 3)
            {
                // With G largest, equal R and B sit exactly on 120; otherwise the smaller of R and
                // B is subtracted in the divisor.
                if (dbColorB - dbColorR == 0)
                {
                    h = 120;
                }
                else if (dbColorR > dbColorB)
                {
                    // For example (0.5, 1, 0) gives 60·(−0.5)/1 + 120 = 90.
                    h = 60 * ((dbColorB - dbColorR) / (dbColorG - dbColorB)) + 120;
                }
                else if (dbColorR < dbColorB)
                {
                    h = 60 * ((dbColorB - dbColorR) / (dbColorG - dbColorR)) + 120;
                }


            }
            else if (nFlag == 4)
            {
                // B largest follows the same pattern around 240, with G or R as the minimum: (0.5,
                // 0, 1) gives 60·0.5/1 + 240 = 270.
                if (dbColorR - dbColorG == 0)
                {
                    h = 240;
                }
                else if (dbColorR > dbColorG)
                {
                    h = 60 * ((dbColorR - dbColorG) / (dbColorB - dbColorG)) + 240;
                }
                else if (dbColorR < dbColorG)
                {
                    h = 60 * ((dbColorR - dbColorG) / (dbColorB - dbColorR)) + 240;
                }
            }
            // Every branch works out to half of max plus min, and for gray all three are equal, so
            // l is that value; (1, 0.5, 0) gives 0.5. The final else covers names that match no
            // channel.
            double l = 0;
            if (getMinColor(dbColorR, dbColorG, dbColorB).Equals("R"))
            {
                if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("G"))
                {
                    l = 0.5 * (dbColorG + dbColorR);
                }
                else if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("B"))
                {
                    l = 0.5 * (dbColorB + dbColorR);
                }
                else
                {
                    l = 0.5 * (dbColorR + dbColorR);
                }
            }
            else if (getMinColor(dbColorR, dbColorG, dbColorB).Equals("G"))
            {
                if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("R"))
                {
                    l = 0.5 * (dbColorR + dbColorG);
                }
                else if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("B"))
                {
                    l = 0.5 * (dbColorB + dbColorG);
                }
                else
                {
                    l = 0.5 * (dbColorG + dbColorG);
                }
            }
            else if (getMinColor(dbColorR, dbColorG, dbColorB).Equals("B"))
            {
                if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("R"))
                {
                    l = 0.5 * (dbColorR + dbColorB);
                }
                else if (getMaxColor(dbColorR, dbColorG, dbColorB).Equals("G"))
                {
                    l = 0.5 * (dbColorG + dbColorB);
                }
                else
                {
                    l = 0.5 * (dbColorB + dbColorB);
                }
            }
            else
            {
                l = 0;
            }

            double s = 0;
            // Gray or black has zero saturation. Otherwise the split on l ≤ 0.5 picks 2l or 2−2l
            // as the divisor, so (1, 0.5, 0) gives (1−0)/(2·0.5) = 1.
            if (l == 0 || getMaxColor(dbColorR, dbColorG, dbColorB).Equals(getMinColor(dbColorR, dbColorG, dbColorB)))
            {
                s = 0;
            }
            else if (l > 0 && l <= 0.5)
            {
                s = (getMaxColorValue(dbColorR, dbColorG, dbColorB) - getMinColorValue(dbColorR, dbColorG, dbColorB)) / (2 * l);
            }
            else if (l > 0.5)
            {
                s = (getMaxColorValue(dbColorR, dbColorG, dbColorB) - getMinColorValue(dbColorR, dbColorG, dbColorB)) / (2 - 2 * l);
            }
            else
            {
                s = 0;
            }

            //纯白色时 F[dbR,dbG,dbB]=F[1,1,1] 为恒等值,与角度无关,因此保持色轮原有角度
            if (!dbColorR.Equals(dbColorG) || !dbColorR.Equals(dbColorB) || !dbColorR.Equals(1))
            {
                // Rotates the wheel thumb to the hue and tints the triangle with the wheel pixel
                // at that angle.
                ColorWheelSlider.Value = h;
                GetWheelColorElements(h * Math.PI / 180);
            }
            else
            {
                //旋转至之前的角度,只更新传递三角的颜色值
                GetWheelColorElements(ColorWheelSlider.Value * Math.PI / 180);
            }




            // Y is computed first because the X formula depends on it. With l = 0.5 and s = 1, Y =
            // 185.163/2.275, rounded to 81.4, and X = 47 + 93.989 − 140.985, rounded to 0.
            Point pointT = new Point();

            //求得内部三角顶点的Y坐标,与笛卡尔坐标正好相反,因此需要先进行变换
            pointT.Y = Math.Round((-5.913 + 187.978 * l + 97.087 * s) / 2.275, 1, MidpointRounding.AwayFromZero);

            // Clamped to the grid's height; pure white is forced to the bottom edge here and to
            // the right edge below.
            if (pointT.Y > TriangleGrid.Height || (dbColorR.Equals(dbColorG) && dbColorR.Equals(dbColorB) && dbColorR.Equals(1)))
            {
                pointT.Y = TriangleGrid.Height;
            }
            else if (pointT.Y < 0)
            {
                pointT.Y = 0;
            }

            //求得内部三角顶点的X坐标
            pointT.X = Math.Round(47 + 187.978 * l - 1.732 * pointT.Y, 0, MidpointRounding.AwayFromZero);
            if (pointT.X > TriangleGrid.Width || (dbColorR.Equals(dbColorG) && dbColorR.Equals(dbColorB) && dbColorR.Equals(1)))
            {
                pointT.X = TriangleGrid.Width;
            }
            else if (pointT.X < 0)
            {
                pointT.X = 0;
            }
            // Offsets by the radius so the selector's center sits on pointT.
            InnerSelector.SetValue(Canvas.LeftProperty, pointT.X - INNER_BUTTON_RADIUS);
            InnerSelector.SetValue(Canvas.TopProperty, pointT.Y - INNER_BUTTON_RADIUS);

            return pointT;
        }




        /// <summary>
        /// Wraps a hue offset back into 0–1 by one shift, enough for inputs within one unit of that
        /// range: 1.2333 becomes 0.2333 and −0.1 becomes 0.9.
        /// </summary>
        private double transfrom_t_C(double t_C)
        {
            if (t_C < 0) { return t_C + 1; }
            else if (t_C > 1) { return t_C - 1; }
            else { return t_C; }
        }

        /// <summary>
        /// Channel value from a hue offset: it ramps from p to q over the first sixth, holds q
        /// until one half, ramps back to p by two thirds, then stays at p. With p = 0.125, q =
        /// 0.375 and t_C = 0.1 it returns 0.125 + 1.5·0.1 = 0.275.
        /// </summary>
        private double transfrom_t_C_to_Color_C(double p, double q, double t_C)
        {
            if (t_C < 0.16666666666666666)
            {
                return p + ((q - p) * 6) * t_C;
            }
            if (t_C >= 0.16666666666666666 && t_C < 0.5)
            {
                return q;
            }
            if (t_C >= 0.5 && t_C < 0.66666666666666663)
            {
                return p + ((q - p) * 6) * (0.66666666666666663 - t_C);
            }
            return p;
        }

        /// <summary>
        /// Clamps to 0–255 before converting, so unclamped L or S results cannot make
        /// Convert.ToByte throw; the conversion then rounds to the nearest integer.
        /// </summary>
        private static byte ToColorByte(double value)
        {
            return Convert.ToByte(Math.Max(0, Math.Min(255, value)));
        }

        /// <summary>
        /// Reads the color back from the current UI. The selector's center, translated into
        /// TriangleGrid coordinates, gives saturation and lightness, and ColorWheelSlider.Value
        /// gives hue. Only the final channels are clamped, by ToColorByte.
        /// </summary>
        public ColorElements HSLtoRGB()
        {
            ColorElements wT_Color = new ColorElements();

            double tmp_X = Canvas.GetLeft(InnerSelector) + INNER_BUTTON_RADIUS;
            double tmp_Y = Canvas.GetTop(InnerSelector) + INNER_BUTTON_RADIUS;
            Point pointT = new Point(tmp_X, tmp_Y);
            pointT = InnerSelectCanvas.TranslatePoint(pointT, TriangleGrid);


            // Hue as a fraction of a turn, with the three channel offsets a third apart: H = 0.9
            // gives 0.2333, 0.9 and 0.5667 after wrapping.
            double H = (ColorWheelSlider.Value % 360) / 360;
            double t_C1 = transfrom_t_C(H + 0.3333333333333333);
            double t_C2 = transfrom_t_C(H);
            double t_C3 = transfrom_t_C(H - 0.3333333333333333);


            // yK and xK are intermediate terms of fixed linear formulas over TriangleGrid's Width
            // and Height and the constant 75. They feed S and L below, which are not clamped.
            double yK = (TriangleGrid.Height / 2 * pointT.X + 75 * pointT.Y - TriangleGrid.Height * 75) / (-(TriangleGrid.Height / 2 * (TriangleGrid.Height / 2) + 5625));
            double xK = (TriangleGrid.Width / 2 * pointT.Y - TriangleGrid.Height * pointT.X + (TriangleGrid.Width / 2) * TriangleGrid.Height) / (TriangleGrid.Height * TriangleGrid.Height + TriangleGrid.Width / 2 * (TriangleGrid.Width / 2));
            //获得选择点的饱和度
            double S = (75 - pointT.X - TriangleGrid.Height / 2 * yK) / 75;
            //获得选择点的亮度
            double L = (pointT.Y - TriangleGrid.Width / 2 * xK) / TriangleGrid.Height;


            // Here p holds the larger HSL bound and q the smaller (q = 2L − p), so the calls below
            // pass (q, p) into the helper's (p, q) parameters. With L = 0.25 and S = 0.5, p =
            // 0.375 and q = 0.125.
            double p = 0;
            if (L < 0.5)
            {
                p = L * (1 + S);
            }
            else
            {
                p = L + S - L * S;
            }
            double q = 2 * L - p;
            // Zero saturation is gray: all channels equal L·255.
            if (S == 0)
            {
                wT_Color.R = ToColorByte(L * 255);
                wT_Color.G = ToColorByte(L * 255);
                wT_Color.B = ToColorByte(L * 255);
            }
            else
            {
                wT_Color.R = ToColorByte(transfrom_t_C_to_Color_C(q, p, t_C1) * 255);
                wT_Color.G = ToColorByte(transfrom_t_C_to_Color_C(q, p, t_C2) * 255);
                wT_Color.B = ToColorByte(transfrom_t_C_to_Color_C(q, p, t_C3) * 255);
            }

            return wT_Color;
        }


        /// <summary>
        /// Samples one pixel of the wheel image from the slider template on a circle at 0.9 of the
        /// half size, with angle 0 at the top and growing clockwise. For a 200×200 image, angle 0
        /// reads (100, 10) and π/2 reads (190, 100). If the template isn't applied or there is no
        /// bitmap, the catch leaves zero bytes and the fill unchanged.
        /// </summary>
        public ColorElements GetWheelColorElements(double angle)
        {
            var color = new ColorElements();
            try
            {
                //参数设置到模板中的对象, https://stackoverflow.com/questions/2302772/access-a-control-inside-a-controltemplate
                Image BgImg = ColorWheelSlider.Template.FindName("BgImg", ColorWheelSlider) as Image;
                BitmapSource ThumbImgBMP = BgImg.Source as BitmapSource;
                int x = (int)(0.5 * ThumbImgBMP.PixelWidth * (1 + 0.9 * Math.Sin(angle)));
                int y = (int)(0.5 * ThumbImgBMP.PixelHeight * (1 - 0.9 * Math.Cos(angle)));
                var cb = new CroppedBitmap(ThumbImgBMP, new Int32Rect(x, y, 1, 1));
                Byte[] pixels = new Byte[4];
                // Copies the single pixel as four bytes with a stride of 4; the bytes are read as
                // blue, green, red, so R comes from index 2.
                cb.CopyPixels(pixels, 4, 0);

                color.R = pixels[2];
                color.G = pixels[1];
                color.B = pixels[0];
                ColorTrianglePath.Fill = new SolidColorBrush(Color.FromRgb(pixels[2], pixels[1], pixels[0]));
            }
            catch (Exception)
            {
            }
            
            return color;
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
                double xAngle = Math.Atan2(pointParent.X - 91.5, -(pointParent.Y - 91.5));
                // atan2 returns −π..π; adding 2π maps negatives into π..2π, so the left half reads
                // 180–360 degrees.
                if (xAngle < 0) { xAngle += 2 * Math.PI; }
                // Rounds to whole degrees, and % 360 turns a rounded 360 from angles just below a
                // full turn into 0. A click at (183, 91.5) yields 90.
                ColorWheelSlider.Value = Math.Round(180 * xAngle / Math.PI, 0) % 360;
                // Samples with the unrounded angle, so the color can differ slightly from the
                // pixel at the integer slider value.
                wheelColor = GetWheelColorElements(xAngle);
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
                var thumb = ColorWheelSlider.Template.FindName("ThumbBtn", ColorWheelSlider) as Button;
                // Acts only during a drag: the left button must be down and the template's thumb
                // must hold mouse capture. If the button is down and the thumb isn't found, the
                // null dereference lands in the catch.
                if (e.LeftButton.Equals(MouseButtonState.Pressed) && thumb.IsMouseCaptured)
                {
                    Canvas canvas = sender as Canvas;
                    Point p = e.GetPosition(canvas);
                    // Same angle mapping as the click handler, here around (91, 91) in the canvas
                    // coordinates.
                    double xAngle = Math.Atan2(p.X - 91, -(p.Y - 91));
                    if (xAngle < 0) { xAngle += 2 * Math.PI; }
                    ColorWheelSlider.Value = Math.Round(180 * xAngle / Math.PI, 0) % 360;
                    wheelColor = GetWheelColorElements(xAngle);
                    
                }
                else { return; }
            }
            catch (Exception)
            {
                
            }
        }




        /// <summary>
        /// 将饱和度和亮度都规整到0~1以内
        /// </summary>
        /// <param name="input"> 变换值 </param>
        /// <returns> 返回一个0~1范围内的饱和度或者亮度。 </returns>
        private double HSLtoRGB_Help01(double input)
        {
            // Same single wrap as transfrom_t_C: 1.4 gives 0.4, while values more than one unit
            // outside 0–1 stay out of range.
            if (input < 0)
            {
                return input + 1;
            }

            if (input > 1)
            {
                return input - 1;
            }
            return input;
        }


        /// <summary>
        /// 这里帮助函数计算RGB值。
        /// </summary>
        /// <param name="input"></param>
        /// <param name="p"></param>
        /// <param name="q"></param>
        /// <returns></returns>
        private double HSLtoRGB_Help02(double input, double p, double q)
        {
            // Same piecewise ramp as transfrom_t_C_to_Color_C, with the fractions written as exact
            // divisions.
            if (input < (double)1 / 6)
            {
                return p + ((q - p) * 6) * input;
            }
            if ((double)1 / 6 <= input && input < (double)1 / 2)
            {
                return q;
            }
            if ((double)1 / 2 <= input && input < (double)2 / 3)
            {
                return p + ((q - p) * 6) * ((double)2 / 3 - input);
            }

            return p;
        }




        private void InnerSelect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Maps the click from the grid into InnerSelectCanvas, whose Canvas.Left/Top the
                // selector uses, then recomputes the color from the new position.
                Grid grid = sender as Grid;
                Point pointParent = e.GetPosition(grid);
                pointParent = grid.TranslatePoint(pointParent, InnerSelectCanvas);
                InnerSelector.SetValue(Canvas.LeftProperty, pointParent.X - INNER_BUTTON_RADIUS);
                InnerSelector.SetValue(Canvas.TopProperty, pointParent.Y - INNER_BUTTON_RADIUS);
                triangleColor = HSLtoRGB();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 内部三角 mouse moce事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InnerSelect_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Dragging continues only while the selector holds mouse capture with the left
                // button down.
                if (e.LeftButton.Equals(MouseButtonState.Pressed) && InnerSelector.IsMouseCaptured)
                {
                    Canvas canvas = sender as Canvas;
                    Point p = e.GetPosition(canvas);
                    Point pointTransformed = canvas.TranslatePoint(p, TriangleGrid);
                    // Ignores moves whose point doesn't hit TriangleGrid, so the selector stays on
                    // the grid's hit-testable area and HSLtoRGB keeps reading points from it.
                    if (TriangleGrid.InputHitTest(pointTransformed) == null)
                    {
                        return;
                    }

                    InnerSelector.SetValue(Canvas.LeftProperty, p.X - INNER_BUTTON_RADIUS);
                    InnerSelector.SetValue(Canvas.TopProperty, p.Y - INNER_BUTTON_RADIUS);
                    triangleColor = HSLtoRGB();
                    
                }
                else { return; }
            }
            catch (Exception)
            {
                
            }
        }
    }



    /// <summary>
    /// value基于Minimun,Maximum异常确保 且更新时及时反映到界面
    /// </summary>
    public class ValueAngleConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Maps value linearly onto 0–360 degrees, so value 50 in 0–100 gives 180. A full-range
        /// value is capped at 359.999 so it never equals 360. Equal minimum and maximum divide by
        /// zero in double arithmetic, giving NaN or infinity instead of an exception.
        /// </summary>
        private double GetAngle(double value, double maximum, double minimum)
        {
            double angle = (value - minimum) / (maximum - minimum) * 360;
            if (angle == 360) angle = 359.999;
            return angle;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects values in the order value, minimum, maximum, each boxed as double; any other
            // boxed type throws InvalidCastException.
            double value = (double)values[0];
            double minimum = (double)values[1];
            double maximum = (double)values[2];
            return GetAngle(value, maximum, minimum);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: a binding that writes back through this converter throws.
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// Plain RGB byte triple; a new instance is black, all zero, until set.
    /// </summary>
    public class ColorElements
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }
}
