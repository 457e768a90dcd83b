/*
 * Loads an image file into a bitmap and reads values from it. The position encoder maps a
 * coordinate to a pixel, and the codec turns that pixel's color into a value. The file stream, the
 * image and the bitmap stay open until Dispose is called, so every instance has to be disposed.
 * Reads go through Bitmap.GetPixel, which throws for a pixel outside the image.
 */
using System;
using System.Drawing;
using System.IO;
using RdmTools.Lib.Codecs;
using RdmTools.Lib.PosEncoder;
using RdmTools.Lib.Types;

namespace RdmTools.Lib.GeoData
{
  public class GeoData : IGeoDataProvider
  {
    private readonly IDataCodec _codec;
    private readonly FileStream _fs;
    private readonly Image _image;
    private readonly Bitmap _data;
    private readonly IPositionEncoder _posEncoder;



    public GeoData(string filename, IPositionEncoder posEncoder, IDataCodec codec = null)
    {
      if (!File.Exists(filename))
        throw new System.ArgumentException("File not found " + filename);

      // Without a codec, pixels are read as altitudes in the DefaultAltitudeCodec layout.
      _codec = codec ?? new DefaultAltitudeCodec();
      _posEncoder = posEncoder;


      // The stream stays open for the object's lifetime because GDI+ may read from it for as long
      // as the Image exists.
      _fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
      _image = Image.FromStream(_fs);
      _data = new Bitmap(_image);
    }

    public void Dispose()
    {
      _fs.Dispose();
      _image.Dispose();
      _data.Dispose();
    }

    public IDataCodec Codec { get { return _codec; } }
    public IPositionEncoder PosEncoder { get { return _posEncoder; } }


    /// <summary>
    /// Gets the specific data point at the given coordinates
    /// </summary>
    public object GetData(LatLon coords)
    {
      var coord = _posEncoder.EncodePosition(coords);

      // GetPixel throws ArgumentOutOfRangeException when the encoder returns a point outside the
      // bitmap.
      var pixel = _data.GetPixel(coord.X, coord.Y);
      var data = _codec.Decode(pixel);
      return data;
    }

    /// <summary>
    /// Get a grid around the specified area at the given coordinates. Can be used to set up a convolution matrix
    /// or do other multi-pixel calculations.
    /// </summary>
    public object[,] GetGrid(LatLon coords, int width, int height)
    {
      var grid = new object[width, height];

      var pos = _posEncoder.EncodePosition(coords);
      // This shift centers the block on the encoded pixel. For a width of 3 it covers columns X-1
      // to X+1, and for a width of 4 it covers X-2 to X+1. Near an image edge this goes out of
      // range and GetPixel throws.
      pos.X -= width/2;
      pos.Y -= height/2;

      for (int countx = 0; countx < width; countx++)
      {
        for (int county = 0; county < height; county++)
        {
          var pixel = _data.GetPixel(pos.X + countx, pos.Y + county);
          var value = _codec.Decode(pixel);
          grid[countx, county] = value;
        }
      }

      return grid;
    }
  }
}
