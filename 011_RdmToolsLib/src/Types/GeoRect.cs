/*
 * An axis-aligned latitude/longitude rectangle given by two corners.
 */
namespace RdmTools.Lib.Types
{
  public struct GeoRect
  {
    private readonly LatLon _topLeft;
    private readonly LatLon _bottomRight;

    public GeoRect(LatLon topLeft, LatLon bottomRight)
    {
      _topLeft = topLeft;
      _bottomRight = bottomRight;
    }


    public LatLon TopLeft { get { return _topLeft; } }
    public LatLon BottomRight { get { return _bottomRight; } }


    /// <summary>
    /// The rectangle is half-open: the top-left edges are included and the bottom-right edges are
    /// excluded. With Lat and Lon both growing from TopLeft, a point on the bottom-right border
    /// belongs to the next rectangle.
    /// </summary>
    public bool Inside(LatLon other)
    {
      return (_topLeft.Lat <= other.Lat && _topLeft.Lon <= other.Lon &&
        _bottomRight.Lat > other.Lat && _bottomRight.Lon > other.Lon);
    }


    public override string ToString()
    {
      return string.Format("Rect[({0}, {1})-({2}, {3})]", TopLeft.Lat, TopLeft.Lon, BottomRight.Lat, BottomRight.Lon);
    }
  }
}
