// Stands in for Telerik UI for WPF's map layers: MapLayer.Location, InformationLayer and
// VisualizationLayer (items placed at their locations on the map) and MapPolyline.
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls.Map
{
    /// <summary>The Location attached to an item of a layer.</summary>
    public static class MapLayer
    {
        /// <summary>
        /// Layer items are laid out by MapCanvas, which finds its RadMap when loaded and drops it
        /// again when unloaded. It re-arranges on each ViewChanged and places each child's top-left
        /// corner at the map point of the Location attached to the child or to its templated root.
        /// MapPolyline takes no Location, so it fills the layer and draws itself by converting each
        /// of its Points through the same map on every render.
        /// </summary>
        public static readonly DependencyProperty LocationProperty = DependencyProperty.RegisterAttached(
            "Location", typeof(Location), typeof(MapLayer),
            new FrameworkPropertyMetadata(Location.Empty, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static Location GetLocation(DependencyObject element)
        {
            return (Location)element.GetValue(LocationProperty);
        }

        public static void SetLocation(DependencyObject element, Location value)
        {
            element.SetValue(LocationProperty, value);
        }
    }

    /// <summary>
    /// Places each child at the map position of its MapLayer.Location (or that of the root of its
    /// template); children without one (such as polylines) fill the layer.
    /// </summary>
    public class MapCanvas : Panel
    {
        private RadMap m_Map;

        public MapCanvas()
        {
            Loaded += (s, e) => Attach(this.ParentOfType<RadMap>());
            Unloaded += (s, e) => Attach(null);
        }

        private void Attach(RadMap map)
        {
            if (m_Map != null) m_Map.ViewChanged -= Map_ViewChanged;
            m_Map = map;
            if (m_Map != null) m_Map.ViewChanged += Map_ViewChanged;
            InvalidateArrange();
        }

        private void Map_ViewChanged(object sender, EventArgs e)
        {
            InvalidateArrange();
            foreach (UIElement child in InternalChildren)
                if (child is MapPolyline line) line.InvalidateVisual();
                else if (child is ContentPresenter presenter && VisualTreeHelper.GetChildrenCount(presenter) > 0 && VisualTreeHelper.GetChild(presenter, 0) is MapPolyline inner)
                    inner.InvalidateVisual();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in InternalChildren)
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                            double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                Location location = LocationOf(child);
                if (location.IsEmpty || m_Map == null)
                    child.Arrange(new Rect(finalSize));
                else
                    child.Arrange(new Rect(m_Map.TranslatePoint(m_Map.LocationToPoint(location), this), child.DesiredSize));
            }
            return finalSize;
        }

        private static Location LocationOf(UIElement child)
        {
            Location location = MapLayer.GetLocation(child);
            if (location.IsEmpty && child is ContentPresenter presenter && VisualTreeHelper.GetChildrenCount(presenter) > 0)
                location = MapLayer.GetLocation(VisualTreeHelper.GetChild(presenter, 0));
            return location;
        }
    }

    /// <summary>A layer of items (elements or data shown by the ItemTemplate) over the map.</summary>
    public class InformationLayer : ItemsControl
    {
        public InformationLayer()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(MapCanvas)));
        }
    }

    public class VisualizationLayer : InformationLayer
    {
    }

    /// <summary>A line through Points, drawn with the projection of the map it lies on.</summary>
    public class MapPolyline : FrameworkElement
    {
        public static readonly DependencyProperty PointsProperty = DependencyProperty.Register(
            "Points", typeof(LocationCollection), typeof(MapPolyline), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, (d, e) =>
            {
                var line = (MapPolyline)d;
                if (e.OldValue is LocationCollection oldPoints) oldPoints.CollectionChanged -= line.Points_CollectionChanged;
                if (e.NewValue is LocationCollection newPoints) newPoints.CollectionChanged += line.Points_CollectionChanged;
            }));

        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(
            "Stroke", typeof(Brush), typeof(MapPolyline), new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
            "StrokeThickness", typeof(double), typeof(MapPolyline), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public MapPolyline()
        {
            IsHitTestVisible = false;
        }

        public LocationCollection Points
        {
            get { return (LocationCollection)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        private void Points_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            RadMap map = this.ParentOfType<RadMap>();
            if (map == null || Points == null || Points.Count < 2) return;
            var geometry = new StreamGeometry();
            using (StreamGeometryContext ctx = geometry.Open())
            {
                ctx.BeginFigure(map.TranslatePoint(map.LocationToPoint(Points[0]), this), false, false);
                for (int i = 1; i < Points.Count; i++)
                    ctx.LineTo(map.TranslatePoint(map.LocationToPoint(Points[i]), this), true, false);
            }
            dc.DrawGeometry(null, new Pen(Stroke, StrokeThickness), geometry);
        }
    }
}
