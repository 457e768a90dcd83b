/*
 * Tile source for the GMap.NET map control, exposed through the static Instance created once in
 * the static constructor. Each tile URL is built from zoom, x and y. A failed download yields null
 * instead of an exception.
 */
using System;
using GMap.NET;
using GMap.NET.MapProviders;

namespace Meteonorm.Models.MapProviders
{
    public class MapBoxProvider : OpenStreetMapProviderBase
    {
        public static readonly MapBoxProvider Instance;
        private readonly Guid _id = new Guid("088020C1-0CCE-487C-98EB-8714E3C40F5D");
        private readonly string _Name = "MapBox";
        private GMapProvider[] _overlays;

        private const string UrlFormat
            = "https://api.mapbox.com/styles/v1/mapbox/outdoors-v11/tiles/256/{0}/{1}/{2}@2x?access_token=YOUR_MAPBOX_ACCESS_TOKEN";

        static MapBoxProvider()
        {
            Instance = new MapBoxProvider();
        }

        public override Guid Id => _id;

        public override string Name => _Name;

        public override GMapProvider[] Overlays
        {
            // Lazily creates a one-element array holding this provider itself and reuses it on
            // later calls.
            get { return _overlays ?? (_overlays = new GMapProvider[] { this }); }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            var url = MakeTileImageUrl(pos, zoom);

            // Any download error is discarded, so the caller receives null for that tile.
            try { return GetTileImageUsingHttp(url); }
            catch { }

            return null;
        }

        private static string MakeTileImageUrl(GPoint pos, int zoom)
        {
            // Format arguments are zoom, tile x and tile y, filling {0}, {1} and {2} of the
            // template in that order.
            return string.Format(UrlFormat, zoom, pos.X, pos.Y);
        }
    }
}
