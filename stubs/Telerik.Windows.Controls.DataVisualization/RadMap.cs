// Stands in for Telerik UI for WPF's RadMap: a Web Mercator map that draws the tiles of its providers
// and lays its layers over them; it pans by dragging, zooms with the wheel, ZoomLevel or SetView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.Map;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Changes to Provider, Providers, ZoomLevel, Center or the control's size all run
    /// OnViewChanged. It rebuilds the tile images in the PART_Tiles canvas for the visible range
    /// and raises ViewChanged so that map layers re-arrange. SetView holds the requested box until
    /// the control has a size, then picks the zoom and centre. Tile bitmaps are cached by Uri, and
    /// the cache is cleared once it holds more than 512.
    /// </summary>
    public class RadMap : ItemsControl, IDisposable
    {
        public static readonly DependencyProperty ProviderProperty = DependencyProperty.Register(
            "Provider", typeof(MapProviderBase), typeof(RadMap), new PropertyMetadata(null, (d, e) => ((RadMap)d).OnViewChanged()));

        public static readonly DependencyProperty ZoomLevelProperty = DependencyProperty.Register(
            "ZoomLevel", typeof(int), typeof(RadMap), new PropertyMetadata(2, (d, e) =>
            {
                var map = (RadMap)d;
                map.OnViewChanged();
                map.ZoomChanged?.Invoke(map, EventArgs.Empty);
            }, (d, value) => Math.Max(((RadMap)d).MinZoomLevel, Math.Min(((RadMap)d).MaxZoomLevel, (int)value))));

        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register(
            "Center", typeof(Location), typeof(RadMap), new PropertyMetadata(new Location(0, 0), (d, e) => ((RadMap)d).OnViewChanged()));

        private readonly Dictionary<Uri, BitmapImage> m_TileCache = new Dictionary<Uri, BitmapImage>();
        private Canvas m_Tiles;
        private LocationRect? m_PendingView;
        private Point? m_DragStart;
        private Location m_DragCenter;

        public RadMap()
        {
            var root = new FrameworkElementFactory(typeof(Grid));
            root.SetValue(ClipToBoundsProperty, true);
            root.SetValue(Panel.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            var tiles = new FrameworkElementFactory(typeof(Canvas), "PART_Tiles");
            root.AppendChild(tiles);
            root.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
            Template = new ControlTemplate(typeof(RadMap)) { VisualTree = root };
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)));
            Background = Brushes.AliceBlue;
            Providers = new ObservableCollection<MapProviderBase>();
            Providers.CollectionChanged += (s, e) => OnViewChanged();
            SizeChanged += (s, e) =>
            {
                if (m_PendingView.HasValue) SetView(m_PendingView.Value, false);
                else OnViewChanged();
            };
        }

        /// <summary>Raised when ZoomLevel changes, by the user or by code.</summary>
        public event EventHandler ZoomChanged;

        /// <summary>Raised when the part of the world shown changes.</summary>
        internal event EventHandler ViewChanged;

        public MapProviderBase Provider
        {
            get { return (MapProviderBase)GetValue(ProviderProperty); }
            set { SetValue(ProviderProperty, value); }
        }

        /// <summary>Further tile providers, drawn over Provider in their order.</summary>
        public ObservableCollection<MapProviderBase> Providers { get; private set; }

        public int ZoomLevel
        {
            get { return (int)GetValue(ZoomLevelProperty); }
            set { SetValue(ZoomLevelProperty, value); }
        }

        public Location Center
        {
            get { return (Location)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        public int MinZoomLevel { get; set; } = 1;

        public int MaxZoomLevel { get; set; } = 20;

        /// <summary>Centres the box and takes the highest zoom level at which it fits the map.</summary>
        public void SetView(LocationRect view, bool useAnimation)
        {
            // useAnimation is never read, so the view always changes at once, whereas Telerik's
            // RadMap animates to the new view when it is true.
            if (ActualWidth <= 0 || ActualHeight <= 0)
            {
                m_PendingView = view;
                return;
            }
            m_PendingView = null;
            int zoom = MinZoomLevel;
            for (int z = MaxZoomLevel; z >= MinZoomLevel; z--)
            {
                Point northwest = Mercator.ToPixel(view.Northwest, z), southeast = Mercator.ToPixel(view.Southeast, z);
                if (southeast.X - northwest.X <= ActualWidth && southeast.Y - northwest.Y <= ActualHeight)
                {
                    zoom = z;
                    break;
                }
            }
            Center = Mercator.ToLocation(new Point((Mercator.ToPixel(view.Northwest, zoom).X + Mercator.ToPixel(view.Southeast, zoom).X) / 2,
                                                   (Mercator.ToPixel(view.Northwest, zoom).Y + Mercator.ToPixel(view.Southeast, zoom).Y) / 2), zoom);
            ZoomLevel = zoom;
        }

        /// <summary>Where a location lies on the map control, in its own coordinates.</summary>
        public Point LocationToPoint(Location location)
        {
            Point pixel = Mercator.ToPixel(location, ZoomLevel), center = Mercator.ToPixel(Center, ZoomLevel);
            return new Point(pixel.X - center.X + ActualWidth / 2, pixel.Y - center.Y + ActualHeight / 2);
        }

        /// <summary>The location under a point of the map control.</summary>
        public Location PointToLocation(Point point)
        {
            Point center = Mercator.ToPixel(Center, ZoomLevel);
            return Mercator.ToLocation(new Point(center.X + point.X - ActualWidth / 2, center.Y + point.Y - ActualHeight / 2), ZoomLevel);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_Tiles = GetTemplateChild("PART_Tiles") as Canvas;
            OnViewChanged();
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            ZoomLevel += e.Delta > 0 ? 1 : -1;
            e.Handled = true;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            m_DragStart = e.GetPosition(this);
            m_DragCenter = Center;
            CaptureMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_DragStart == null || !IsMouseCaptured) return;
            Vector moved = e.GetPosition(this) - m_DragStart.Value;
            Point center = Mercator.ToPixel(m_DragCenter, ZoomLevel);
            Center = Mercator.ToLocation(new Point(center.X - moved.X, center.Y - moved.Y), ZoomLevel);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            m_DragStart = null;
            ReleaseMouseCapture();
        }

        private void OnViewChanged()
        {
            DrawTiles();
            ViewChanged?.Invoke(this, EventArgs.Empty);
        }

        private void DrawTiles()
        {
            if (m_Tiles == null) return;
            m_Tiles.Children.Clear();
            if (ActualWidth <= 0 || ActualHeight <= 0) return;
            int zoom = ZoomLevel, count = 1 << zoom;
            Point center = Mercator.ToPixel(Center, zoom);
            double left = center.X - ActualWidth / 2, top = center.Y - ActualHeight / 2;
            int firstX = (int)Math.Floor(left / Mercator.TileSize), lastX = (int)Math.Floor((left + ActualWidth) / Mercator.TileSize);
            int firstY = Math.Max(0, (int)Math.Floor(top / Mercator.TileSize)), lastY = Math.Min(count - 1, (int)Math.Floor((top + ActualHeight) / Mercator.TileSize));
            var providers = new List<MapProviderBase>();
            if (Provider != null) providers.Add(Provider);
            providers.AddRange(Providers);
            foreach (MapProviderBase provider in providers)
                for (int x = firstX; x <= lastX; x++)
                    for (int y = firstY; y <= lastY; y++)
                    {
                        // Tiles repeat east and west of the world.
                        Uri uri = provider?.GetTile(zoom, ((x % count) + count) % count, y);
                        if (uri == null) continue;
                        var image = new Image { Width = Mercator.TileSize, Height = Mercator.TileSize, Source = Tile(uri), IsHitTestVisible = false };
                        Canvas.SetLeft(image, x * Mercator.TileSize - left);
                        Canvas.SetTop(image, y * Mercator.TileSize - top);
                        m_Tiles.Children.Add(image);
                    }
        }

        private BitmapImage Tile(Uri uri)
        {
            if (!m_TileCache.TryGetValue(uri, out BitmapImage image))
            {
                if (m_TileCache.Count > 512) m_TileCache.Clear();
                image = new BitmapImage();
                image.BeginInit();
                image.UriSource = uri;
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                m_TileCache[uri] = image;
            }
            return image;
        }

        public void Dispose()
        {
            m_TileCache.Clear();
            m_Tiles?.Children.Clear();
            Providers.Clear();
        }
    }
}
