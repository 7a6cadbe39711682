// Stand-in for Microsoft.Expression.Shapes.RegularPolygon (Microsoft.Expression.Drawing, Blend SDK),
// which is not served by NuGet. Only what 012's P302.xaml sets is kept: PointCount, plus the Shape
// members (Width, Height, Fill, mouse events) WPF already has.
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/drawing", "Microsoft.Expression.Shapes")]

namespace Microsoft.Expression.Shapes
{
    /// <summary>
    /// A regular polygon with PointCount corners, the first one at the top centre, stretched to fill
    /// the shape's box (PointCount 3 gives a triangle with its base along the bottom edge).
    /// </summary>
    public sealed class RegularPolygon : Shape
    {
        public static readonly DependencyProperty PointCountProperty = DependencyProperty.Register(
            "PointCount", typeof(double), typeof(RegularPolygon),
            new FrameworkPropertyMetadata(6.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        static RegularPolygon()
        {
            // Fill the box by default, so an ImageBrush on Fill maps one to one onto Width x Height.
            StretchProperty.OverrideMetadata(typeof(RegularPolygon), new FrameworkPropertyMetadata(Stretch.Fill));
        }

        public double PointCount
        {
            get { return (double)GetValue(PointCountProperty); }
            set { SetValue(PointCountProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                int n = Math.Max(3, (int)Math.Round(PointCount));
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    for (int i = 0; i < n; i++)
                    {
                        double angle = -Math.PI / 2 + 2 * Math.PI * i / n;
                        Point p = new Point(Math.Cos(angle), Math.Sin(angle));
                        if (i == 0) context.BeginFigure(p, true, true);
                        else context.LineTo(p, true, false);
                    }
                }
                geometry.Freeze();
                return geometry;
            }
        }
    }
}
