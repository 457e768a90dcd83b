/*
 * Turns a latitude/longitude into a pixel position within an image.
 */
using System.Drawing;
using RdmTools.Lib.Types;

namespace RdmTools.Lib.PosEncoder
{
  public interface IPositionEncoder
  {
    Point EncodePosition(LatLon coords);
  }
}
