/*
 * Tile source for the GMap.NET map control that loads toner-style PNG tiles over plain HTTP. A
 * private constructor plus the static Instance make one shared object, and a failed tile download
 * returns null rather than throwing.
 */
using System;
using GMap.NET;
using GMap.NET.MapProviders;

namespace Meteonorm.Models.MapProviders
{
    public class StamenTonerProvider : OpenStreetMapProviderBase
    {
        public static readonly StamenTonerProvider Instance;

        private readonly Guid _id = new Guid("E813AE4A-8A56-42F0-AB15-062F09C37FA3");

        private readonly string _Name = "StamenToner";
        private GMapProvider[] _overlays;

        private const string UrlFormat = "http://tile.stamen.com/toner/{0}/{1}/{2}.png";

        /// <summary>
        /// Being private, the constructor leaves Instance as the only object of this type.
        /// </summary>
        private StamenTonerProvider()
        {
        }

        static StamenTonerProvider()
        {
            Instance = new StamenTonerProvider();
        }

        public override Guid Id => _id;

        public override string Name => _Name;

        public override GMapProvider[] Overlays
        {
            get
            {
                // Built on first access and then reused; it holds only this provider.
                if (_overlays == null)
                {
                    _overlays = new GMapProvider[] { this };
                }
                return _overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            var url = MakeTileImageUrl(pos, zoom, string.Empty);

            // Any exception from the download is swallowed so the map simply gets no image for
            // this tile.
            try { return GetTileImageUsingHttp(url); }
            catch (Exception) { }

            return null;
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // Fills {0}, {1} and {2} of the template with zoom, tile x and tile y.
            return string.Format(UrlFormat, zoom, pos.X, pos.Y);
        }
    }
}
