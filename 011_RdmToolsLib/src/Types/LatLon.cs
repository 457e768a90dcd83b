/*
 * A latitude/longitude pair with arithmetic that applies a scalar to both fields or works on the
 * two fields pairwise.
 */
namespace RdmTools.Lib.Types
{
  public struct LatLon
  {
    public double Lat;
    public double Lon;

    public LatLon(double lat, double lon)
    {
      Lat = lat;
      Lon = lon;
    }

    // +
    public static LatLon operator +(LatLon a, float val)
    {
      // Adds the same amount to both fields, so topLeft + 3 is the corner three degrees further in
      // latitude and longitude.
      return new LatLon(a.Lat + val, a.Lon + val);
    }

    // -
    public static LatLon operator -(LatLon a, float val)
    {
      return new LatLon(a.Lat - val, a.Lon - val);
    }

    // + 
    public static LatLon operator +(LatLon a, LatLon b)
    {
      // Pairwise sum, with no wrapping or clamping of the result.
      return new LatLon(a.Lat + b.Lat, a.Lon + b.Lon);
    }

    // -
    public static LatLon operator -(LatLon a, LatLon b)
    {
      return new LatLon(a.Lat - b.Lat, a.Lon - b.Lon);
    }

    public override string ToString()
    {
      return string.Format("LatLon[{0}, {1}]", Lat, Lon);
    }
  }
}
