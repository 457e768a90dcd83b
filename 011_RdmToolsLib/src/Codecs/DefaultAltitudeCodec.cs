using System;
using System.Drawing;

namespace RdmTools.Lib.Codecs
{
  /// <summary>
  /// Packs altitude in metres into 24 bits of RGB, offset so that -500 maps to zero.
  /// </summary>
  public class DefaultAltitudeCodec : IDataCodec
  {
    public const int MinimalHeight = -500;


    public Color Encode(int data)
    {
      // The first sea depression has a height of -472 meters.
      // Therefore the minimal height is defined as -500 meters.
      // Every height below -500 meters is defined as unset.
      if (data < MinimalHeight) return Color.Red;
      // Altitude 1000 becomes 1500, giving RGB (0, 5, 220).
      data -= MinimalHeight;

      // Place height on the right positions in the RGB bytes
      var firstByte = (data / 65536) % 256;
      var secondByte = (data / 256) % 256;
      var thirdByte = data % 256;

      return Color.FromArgb(255, firstByte, secondByte, thirdByte);
    }

    public object Decode(Color color)
    {
      // Red pixels mark unset values and decode to -999.
      if (color.ToArgb() == Color.Red.ToArgb()) return -999;
      // Convert RGB values to altitude
      return color.R * 65536 + color.G * 256 + color.B + MinimalHeight;
    }
  }
}
