/*
 * Static helpers for GMap.NET map controls: shared default setup, markers for locations, and
 * stopping or clearing tile caching. The location overload and the global setup both run the base
 * setup first. They then override the position, or the zoom and the center marker.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shapes;
using DllAccess;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsPresentation;
using Meteonorm.Helpers.Imaging;
using Meteonorm.Models;
using Meteonorm.Models.MapProviders;

namespace Meteonorm.Views
{
    public static class GMapHelper
    {
        public static void SetUpMapProperties(GMapControl map)
        {
            GMapProvider.WebProxy = WebserviceLayer.Proxy();
            GMapProvider.UserAgent = "Meteonorm, email=support@vendor.example (Via GMap.NET)";

            // The provider, the zoom range 2-17 and starting zoom 12 set here are the defaults
            // that the other setup methods build on.
            map.MapProvider = MapBoxProvider.Instance;

            map.MinZoom = 2;
            map.MaxZoom = 17;
            map.Zoom = 12;
            map.MouseWheelZoomType = MouseWheelZoomType.MousePositionWithoutCenter;
            map.CanDragMap = true;
            map.DragButton = MouseButton.Left;
            map.ShowCenter = false;
            map.Position = new PointLatLng(30, 5);
            map.IgnoreMarkerOnMouseWheel = true;
        }

        public static void SetUpMapProperties(GMapControl map, Location location)
        {
            SetUpMapProperties(map);

            // A null location keeps the default position of latitude 30, longitude 5 set by the
            // base setup.
            if (location != null)
            {
                map.Position = new PointLatLng(location.Coordinates.Latitude, location.Coordinates.Longitude);
            }
        }

        public static void SetUpMapPropertiesGlobal(GMapControl map)
        {
            SetUpMapProperties(map);
            // This runs after the base setup, so it replaces zoom 12 with zoom 2 and turns on the
            // center marker that the base setup hid.
            map.Zoom = 2;
            map.ShowCenter = true;
        }

        public static void DestroyMap(GMapControl map)
        {
            map.Manager.CancelTileCaching();
        }

        public static GMapMarker GenerateMarkerFromLocation(Location location)
        {
            // The colour comes from the enum member name of the location's type. The location is
            // kept as DataContext, so it can be reached from the shape.
            Shape markerShape = Round.FilledCircle(ColorGenerator.ColorFromString(Enum.GetName(typeof(LocationTypes), location.type)));
            markerShape.ToolTip = location.name;
            markerShape.DataContext = location;
            // The offset of -5,-5 moves the shape five pixels left and up from the point of the
            // coordinate.
            return new GMapMarker(new PointLatLng(location.Coordinates.Latitude, location.Coordinates.Longitude))
            {
                Shape = markerShape,
                Offset = new Point(-5, -5)
            };
        }

        public static void ClearMapCache(GMapControl map)
        {
            map.Manager.CancelTileCaching();

            // Deleting every cached image older than the current time empties the local tile
            // cache.
            map.Manager.ImageCacheLocal.DeleteOlderThan(DateTime.Now);
        }
    }
}
