using System;
using System.Collections.Generic;
using System.IO;
using RdmTools.Lib.GeoData;
using RdmTools.Lib.PosEncoder;
using RdmTools.Lib.Types;

namespace DORLATRA.Shared.Geo
{
    /// <summary>
    /// Topographic horizon of a point from the terrain tiles (dtm3_*.png of RdmTools) in the data
    /// directory: along each azimuth the terrain is sampled outwards and the highest elevation
    /// angle seen from the point is kept, with the earth's curvature and refraction taken off.
    /// Where no tile covers a sample the terrain does not count; without any tiles the horizon is
    /// flat at the minimum elevation.
    /// </summary>
    public class HorizonCalculator
    {
        public const int AzimuthStep = 2;
        private const double MaxDistance = 50000;   // m
        private const double EarthRadius = 6371000; // m
        private const double Refraction = 0.13;

        private readonly IGeoDataProvider _terrain;
        private readonly string _tiles;
        private readonly Dictionary<string, Dtm3GeoData> _openTiles = new Dictionary<string, Dtm3GeoData>();

        /// <param name="dataDirectory">folder holding the "dtm3" terrain tiles (or the tiles themselves)</param>
        /// <param name="terrain">altitude source to use instead of the tiles; null for the tiles</param>
        public HorizonCalculator(string dataDirectory, IGeoDataProvider terrain)
        {
            _terrain = terrain;
            if (_terrain == null && dataDirectory != null)
            {
                var tiles = Path.Combine(dataDirectory, "dtm3");
                if (!System.IO.Directory.Exists(tiles))
                    tiles = dataDirectory;
                if (System.IO.Directory.Exists(tiles))
                    _tiles = tiles;
            }
        }

        /// <summary>
        /// One point per AzimuthStep degrees, azimuth as the program's horizon editor draws it
        /// (-180..180, 0 = south, east positive), elevation in degrees, never below minElevation.
        /// </summary>
        public List<HorizonLinePoint> CalculateHorizonLine(Coords coords, double altitude, double minElevation)
        {
            var result = new List<HorizonLinePoint>();
            var cache = new Dictionary<long, double>();
            var latRad = coords.Latitude * Math.PI / 180;
            for (int azimuth = -180; azimuth < 180; azimuth += AzimuthStep)
            {
                var maxElevation = minElevation;
                var az = azimuth * Math.PI / 180;
                for (double distance = 90; distance <= MaxDistance && (_terrain != null || _tiles != null); distance *= 1.05)
                {
                    // south is cos(az), east is sin(az)
                    var lat = coords.Latitude - distance * Math.Cos(az) / EarthRadius * 180 / Math.PI;
                    var lon = coords.Longitude + distance * Math.Sin(az) / (EarthRadius * Math.Cos(latRad)) * 180 / Math.PI;
                    var height = Altitude(lat, lon, cache);
                    if (height <= -500)
                        continue;
                    var drop = (1 - Refraction) * distance * distance / (2 * EarthRadius);
                    var elevation = Math.Atan2(height - drop - altitude, distance) * 180 / Math.PI;
                    if (elevation > maxElevation)
                        maxElevation = elevation;
                }
                result.Add(new HorizonLinePoint(azimuth, maxElevation));
            }
            foreach (var tile in _openTiles.Values)
                tile?.Dispose();
            _openTiles.Clear();
            return result;
        }

        private double Altitude(double lat, double lon, Dictionary<long, double> cache)
        {
            // samples are rounded to the tile resolution (1/1200 degree) so neighbours are read once
            var key = (long) Math.Round(lat * 1200) * 1000000L + (long) Math.Round(lon * 1200);
            if (!cache.TryGetValue(key, out var height))
            {
                try
                {
                    var point = new LatLon(lat, lon);
                    height = Convert.ToDouble((_terrain ?? Tile(point))?.GetData(point) ?? -999);
                }
                catch (ArgumentException)
                {
                    height = -999; // outside the tile
                }
                cache[key] = height;
            }
            return height;
        }

        /// <summary>The tile that holds the point, opened once per calculation; null where none.</summary>
        private Dtm3GeoData Tile(LatLon point)
        {
            var file = Path.Combine(_tiles, Dtm3PositionEncoder.GetDtm3Filename(point) + ".png");
            if (!_openTiles.TryGetValue(file, out var tile))
            {
                tile = File.Exists(file) ? new Dtm3GeoData(file, Dtm3PositionEncoder.GetDtm3FileTopLeft(point)) : null;
                _openTiles[file] = tile;
            }
            return tile;
        }
    }

    public class HorizonLinePoint
    {
        public HorizonLinePoint(double azimuth, double elevation)
        {
            Azimuth = azimuth;
            Elevation = elevation;
        }

        public double Azimuth { get; }
        public double Elevation { get; }
    }
}
