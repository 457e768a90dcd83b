// Stand-in for GMap.NET.WindowsPresentation's map control and markers: the control keeps the
// centre and zoom, converts between screen and latitude/longitude (Web Mercator, 256-pixel
// tiles) and places its markers' shapes; it loads no tiles.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsPresentation
{
    public delegate void PositionChanged(PointLatLng point);

    public class GMapMarker
    {
        private PointLatLng _position;

        public GMapMarker(PointLatLng position) => _position = position;

        internal event Action Moved;

        public PointLatLng Position { get => _position; set { _position = value; Moved?.Invoke(); } }
        public UIElement Shape { get; set; }
        public Point Offset { get; set; }
    }

    public class TileCache
    {
        public string CacheLocation { get; set; } = Path.Combine(Path.GetTempPath(), "GMap.NET");

        /// <summary>Deletes cached tile files last written before the given date; returns their number.</summary>
        public int DeleteOlderThan(DateTime date)
        {
            if (!Directory.Exists(CacheLocation)) return 0;
            int count = 0;
            foreach (var file in Directory.GetFiles(CacheLocation, "*", SearchOption.AllDirectories))
                if (File.GetLastWriteTime(file) < date)
                {
                    File.Delete(file);
                    count++;
                }
            return count;
        }
    }

    public class GMaps
    {
        public TileCache ImageCacheLocal { get; } = new TileCache();

        /// <summary>
        /// Empty in this stub, so no tile-caching work is stopped; in GMap.NET this call cancels
        /// the tile caching that runs in the background.
        /// </summary>
        public void CancelTileCaching() { }
    }

    public class GMapControl : UserControl
    {
        private readonly Canvas _canvas = new Canvas();
        private PointLatLng _position;
        private double _zoom = 2;
        private Point? _dragStart;

        public GMapControl()
        {
            Content = _canvas;
            ClipToBounds = true;
            Background = Brushes.LightSteelBlue;
            Markers.CollectionChanged += (s, e) => Arrange();
            SizeChanged += (s, e) => Arrange();
            // Each wheel notch moves the zoom by one level and keeps the centre.
            // MouseWheelZoomType and IgnoreMarkerOnMouseWheel are never read, whereas GMap.NET can
            // zoom about the mouse position.
            MouseWheel += (s, e) => Zoom += e.Delta > 0 ? 1 : -1;
            MouseDown += (s, e) => { if (CanDragMap && e.ChangedButton == DragButton) _dragStart = e.GetPosition(this); };
            MouseUp += (s, e) => _dragStart = null;
            MouseMove += (s, e) =>
            {
                if (_dragStart == null) return;
                var now = e.GetPosition(this);
                var centre = new Point(ActualWidth / 2 - (now.X - _dragStart.Value.X), ActualHeight / 2 - (now.Y - _dragStart.Value.Y));
                _dragStart = now;
                Position = FromLocalToLatLng((int) centre.X, (int) centre.Y);
            };
        }

        public event PositionChanged OnPositionChanged;

        /// <summary>
        /// The provider is only stored. The stub never asks it for tiles, so only the background
        /// colour and the markers are drawn, unlike GMap.NET's control, which draws the provider's
        /// map tiles.
        /// </summary>
        public GMapProvider MapProvider { get; set; }
        public int MinZoom { get; set; } = 2;
        public int MaxZoom { get; set; } = 17;
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool CanDragMap { get; set; }
        public MouseButton DragButton { get; set; }
        /// <summary>
        /// Never read here, so no centre mark is drawn, unlike GMap.NET, which draws one when this
        /// is true.
        /// </summary>
        public bool ShowCenter { get; set; }
        public bool IgnoreMarkerOnMouseWheel { get; set; }
        public ObservableCollection<GMapMarker> Markers { get; } = new ObservableCollection<GMapMarker>();
        public GMaps Manager { get; } = new GMaps();

        public double Zoom
        {
            get => _zoom;
            set { _zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value)); Arrange(); }
        }

        public PointLatLng Position
        {
            get => _position;
            set { _position = value; Arrange(); OnPositionChanged?.Invoke(value); }
        }

        private double Scale => 256 * Math.Pow(2, Math.Round(Zoom));

        private Point ToWorld(PointLatLng p)
        {
            var sin = Math.Sin(Math.Max(-85.05, Math.Min(85.05, p.Lat)) * Math.PI / 180);
            return new Point((p.Lng + 180) / 360 * Scale, (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * Scale);
        }

        private PointLatLng FromWorld(Point w)
        {
            var n = Math.PI - 2 * Math.PI * w.Y / Scale;
            return new PointLatLng(180 / Math.PI * Math.Atan(Math.Sinh(n)), w.X / Scale * 360 - 180);
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            var centre = ToWorld(Position);
            return FromWorld(new Point(centre.X + x - ActualWidth / 2, centre.Y + y - ActualHeight / 2));
        }

        /// <summary>Centres the map on the area and takes the largest zoom that shows all of it; false if it has no size.</summary>
        public bool SetZoomToFitRect(RectLatLng rect)
        {
            if (rect.WidthLng <= 0 || rect.HeightLat <= 0) return false;
            Position = new PointLatLng(rect.Lat - rect.HeightLat / 2, rect.Lng + rect.WidthLng / 2);
            for (int z = MaxZoom; z >= MinZoom; z--)
            {
                _zoom = z;
                var a = ToWorld(new PointLatLng(rect.Lat, rect.Lng));
                var b = ToWorld(new PointLatLng(rect.Lat - rect.HeightLat, rect.Lng + rect.WidthLng));
                if (Math.Abs(b.X - a.X) <= Math.Max(1, ActualWidth) && Math.Abs(b.Y - a.Y) <= Math.Max(1, ActualHeight)) break;
            }
            Zoom = _zoom;
            return true;
        }

        private void Arrange()
        {
            _canvas.Children.Clear();
            var centre = ToWorld(Position);
            foreach (var marker in Markers)
            {
                if (marker.Shape == null) continue;
                marker.Moved -= Arrange;
                marker.Moved += Arrange;
                var w = ToWorld(marker.Position);
                Canvas.SetLeft(marker.Shape, w.X - centre.X + ActualWidth / 2 + marker.Offset.X);
                Canvas.SetTop(marker.Shape, w.Y - centre.Y + ActualHeight / 2 + marker.Offset.Y);
                _canvas.Children.Add(marker.Shape);
            }
        }
    }
}
