/*
 * Decodes a pixel by reading its RGB bytes as one 24-bit unsigned integer and then scaling it
 * linearly with the scale and offset given at construction. Encoding is not supported and throws.
 */
using System;
using System.Drawing;

namespace RdmTools.Lib.Codecs
{
  public class RcpCodec : IDataCodec
  {
    private double _scale;
    private double _offset;

    public RcpCodec(double scale, double offset)
    {
      _scale = scale;
      _offset = offset;

    }
    public Color Encode(int data)
    {
      throw new NotSupportedException();
    }

    public object Decode(Color color)
    {
      // R is the high byte and B the low byte, so (1, 0, 2) gives 65538 before scaling.
      var value = color.R * 65536 + color.G * 256 + color.B;
      var ret = (double)value*_scale + _offset;
      return ret;
    }
  }
}
