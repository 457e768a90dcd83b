/*
 * Maps coordinates to pixels in 3×3-degree dtm3 tiles and derives tile corners and file names from
 * a coordinate. Tile corners lie on odd degrees spaced two apart, so neighbouring tiles overlap.
 * The tile width shrinks with latitude while the height stays 3601.
 */
using System;
using System.Drawing;
using RdmTools.Lib.Types;

namespace RdmTools.Lib.PosEncoder
{
  public class Dtm3PositionEncoder : IPositionEncoder
  {
    private const int Degrees = 3;
    public const int TileHeight = 3601;

    private readonly GeoRect _bounds;

    public Dtm3PositionEncoder(LatLon topLeft)
    {
      // The bounds span three degrees in both latitude and longitude from the corner.
      _bounds = new GeoRect(topLeft, topLeft + Degrees);
    }

    public int test { get;  }

    public int TileWidth
    {
      get
      {
        var lat = _bounds.TopLeft.Lat;
        // Scales the width by the cosine of the latitude one degree in from the corner, where
        // 57.296 is degrees per radian. At latitude 0: 3601 × cos(1/57.296) ≈ 3600.45, truncated
        // to 3600.
        var width = (int) Math.Truncate(TileHeight * Math.Cos((lat + 1.0) / 57.296));
        return width;
      }
    }

    public Point EncodePosition(LatLon coords)
    {
      if (!_bounds.Inside(coords))
        throw new ArgumentException($"Coordinates {coords} are not inside bounds {_bounds}");

      // Pixel X comes from the longitude offset and pixel Y from the latitude offset, and both
      // grow with the coordinate. Out-of-bounds input has already thrown above.
      double top = ((coords.Lon - _bounds.TopLeft.Lon) / Degrees) * TileWidth;
      double left = ((coords.Lat - _bounds.TopLeft.Lat) / Degrees) * TileHeight;

      return new Point((int)top, (int)left);
    }

    public static LatLon GetDtm3FileTopLeft(LatLon coords)
    {

      // Snaps to odd degrees. For example, latitude 5.2 gives 2×floor(2.85)−1 = 3, so the tile
      // spans 3 to 6, and latitude 6.6 gives 5. From latitude 59.5 up, longitude instead snaps to
      // floor(lon)−1, so 10.3 becomes 9.
      double lat = 2*Math.Floor(((coords.Lat + 0.5) / 2)) - 1;
      double lon = 2*Math.Floor((coords.Lon + 0.5)/2) - 1;
      if (coords.Lat >= 59.5)
        lon = Math.Floor(coords.Lon) - 1;

      return new LatLon(lat,lon);
    }

    public static string GetDtm3Filename(LatLon coords, string prefix="dtm3_")
    {
      LatLon topLeft = GetDtm3FileTopLeft(coords);

      // Non-negative values are zero-padded to two digits (3 becomes "03"), and negative values
      // keep their sign unpadded (-1 stays "-1").
      var strLat = topLeft.Lat < 0
        ? $"{topLeft.Lat:0}"
        : $"{topLeft.Lat:00}";
      var strLon = topLeft.Lon < 0
        ? $"{topLeft.Lon:0}"
        : $"{topLeft.Lon:00}";

      return prefix + strLat + "_" + strLon;
    }

  }
}
