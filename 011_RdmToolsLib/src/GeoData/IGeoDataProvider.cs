/*
 * Anything that can return a value for a latitude/longitude.
 */
using RdmTools.Lib.Types;

namespace RdmTools.Lib.GeoData
{
  public interface IGeoDataProvider
  {
    object GetData(LatLon coords);
  }
}
