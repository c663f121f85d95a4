// Stands in for Telerik UI for WPF's RadChart (Telerik.Windows.Controls.Charting): a line chart of
// the points in ItemsSource, drawn on the control, with its export to an image.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Telerik.Windows.Controls
{
    public class RadChart : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(RadChart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>The points to draw (System.Windows.Point), joined in order.</summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        protected override void OnRender(DrawingContext dc)
        {
            const double margin = 30;
            var area = new Rect(margin, 8, Math.Max(0, ActualWidth - margin - 8), Math.Max(0, ActualHeight - margin - 8));
            dc.DrawRectangle(Background ?? Brushes.White, null, new Rect(0, 0, ActualWidth, ActualHeight));
            var axisPen = new Pen(Brushes.Gray, 1);
            dc.DrawLine(axisPen, area.BottomLeft, area.TopLeft);
            dc.DrawLine(axisPen, area.BottomLeft, area.BottomRight);
            Point[] points = ItemsSource?.OfType<Point>().ToArray() ?? new Point[0];
            if (points.Length == 0 || area.Width <= 0 || area.Height <= 0) return;

            double minX = points.Min(p => p.X), maxX = points.Max(p => p.X);
            double minY = points.Min(p => p.Y), maxY = points.Max(p => p.Y);
            if (maxX == minX) { minX -= 1; maxX += 1; }
            if (maxY == minY) { minY -= 1; maxY += 1; }
            Func<Point, Point> map = p => new Point(area.Left + (p.X - minX) / (maxX - minX) * area.Width,
                                                    area.Bottom - (p.Y - minY) / (maxY - minY) * area.Height);
            var geometry = new StreamGeometry();
            using (StreamGeometryContext ctx = geometry.Open())
            {
                ctx.BeginFigure(map(points[0]), false, false);
                foreach (Point p in points.Skip(1)) ctx.LineTo(map(p), true, false);
            }
            dc.DrawGeometry(null, new Pen(Foreground ?? Brushes.Blue, 1.5), geometry);
            var typeface = new Typeface("Segoe UI");
            Action<double, Point> label = (value, at) => dc.DrawText(new FormattedText(value.ToString("0.##", CultureInfo.CurrentCulture),
                CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, 9, Brushes.Gray, 1.0), at);
            label(minY, new Point(0, area.Bottom - 10));
            label(maxY, new Point(0, area.Top));
            label(minX, new Point(area.Left, area.Bottom + 2));
            label(maxX, new Point(area.Right - 20, area.Bottom + 2));
        }

        /// <summary>Renders the chart at the given resolution and writes it with the encoder.</summary>
        public void ExportToImage(Stream stream, double dpiX, double dpiY, BitmapEncoder encoder)
        {
            int width = Math.Max(1, (int)Math.Ceiling(ActualWidth * dpiX / 96));
            int height = Math.Max(1, (int)Math.Ceiling(ActualHeight * dpiY / 96));
            var bitmap = new RenderTargetBitmap(width, height, dpiX, dpiY, PixelFormats.Pbgra32);
            bitmap.Render(this);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }
}
