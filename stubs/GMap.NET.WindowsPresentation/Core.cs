// Stand-in for GMap.NET's core types: coordinates, tile positions, tile images and the tile
// providers (a provider downloads a tile over HTTP with the static proxy and user agent).
using System;
using System.IO;
using System.Net;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    /// <summary>Area from its top (north) latitude and left (west) longitude, with its width and height in degrees.</summary>
    public struct RectLatLng
    {
        public RectLatLng(double lat, double lng, double widthLng, double heightLat)
        {
            Lat = lat;
            Lng = lng;
            WidthLng = widthLng;
            HeightLat = heightLat;
        }

        public double Lat { get; }
        public double Lng { get; }
        public double WidthLng { get; }
        public double HeightLat { get; }
    }

    public struct GPoint
    {
        public GPoint(long x, long y)
        {
            X = x;
            Y = y;
        }

        public long X { get; set; }
        public long Y { get; set; }
    }

    public class PureImage
    {
        public MemoryStream Data { get; set; }
    }

    public enum MouseWheelZoomType { MousePositionAndCenter, MousePositionWithoutCenter, ViewCenter }
}

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        public static IWebProxy WebProxy { get; set; }
        public static string UserAgent { get; set; }

        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract GMapProvider[] Overlays { get; }
        public abstract PureImage GetTileImage(GPoint pos, int zoom);

        protected PureImage GetTileImageUsingHttp(string url)
        {
            var request = (HttpWebRequest) WebRequest.Create(url);
            if (WebProxy != null) request.Proxy = WebProxy;
            request.UserAgent = UserAgent;
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                var data = new MemoryStream();
                stream.CopyTo(data);
                data.Position = 0;
                return new PureImage { Data = data };
            }
        }
    }

    public abstract class OpenStreetMapProviderBase : GMapProvider
    {
    }
}
