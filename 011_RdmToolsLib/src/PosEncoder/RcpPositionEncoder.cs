/*
 * Maps coordinates to pixels by linear scale and offset per axis. Longitude is first brought into
 * the 0–360 range, and the resulting column wraps around the image width.
 */
using System.Drawing;
using RdmTools.Lib.Types;

namespace RdmTools.Lib.PosEncoder
{
  public class RcpPositionEncoder : IPositionEncoder
  {
    private double _scaleLat;
    private double _scaleLon;
    private double _offsetLat;
    private double _offsetLon;
    private int _imageWidth;

    public RcpPositionEncoder(double scaleLat, double scaleLon, double offsetLat, double offsetLon, int imageWidth)
    {
      _scaleLat = scaleLat;
      _scaleLon = scaleLon;
      _offsetLat = offsetLat;
      _offsetLon = offsetLon;
      _imageWidth = imageWidth;
    }

    public Point EncodePosition(LatLon coords)
    {
      var lat = coords.Lat;
      var lon = coords.Lon;
      // -10 becomes 350, so longitudes are measured on the same 0–360 axis as the offset.
      while (lon < 0)
        lon += 360;


      // The modulo lets columns past the right edge wrap to the left, as on a global grid. Rows
      // are not wrapped.
      var x = (int)((lon - _offsetLon) / _scaleLon) % _imageWidth;
      var y = (int)((lat - _offsetLat) / _scaleLat);

      return new Point(x, y);
    }
  }
}
