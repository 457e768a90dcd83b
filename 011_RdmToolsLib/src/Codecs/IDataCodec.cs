/*
 * Converts between integer data values and pixel colors in both directions.
 */
using System.Drawing;

namespace RdmTools.Lib.Codecs
{
  public interface IDataCodec
  {
    Color Encode(int data);

    object Decode(Color color);
  }
}
