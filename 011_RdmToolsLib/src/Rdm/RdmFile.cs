/*
 * Loads a raw grid of 16-bit signed values into memory, tracking the lowest and highest values,
 * and can write the grid out as a PNG through a codec. The constructor checks the file size
 * against the given dimensions and reads the whole file at once.
 */
using System;
using System.IO;
using RdmTools.Lib.Codecs;

namespace RdmTools.Lib.Rdm
{
  public class RdmFile
  {
    private readonly FileInfo _info;
    public int Height { get; }
    public int ValuesPerDegree { get; }
    public int Width { get; }

    public RdmFile(string filename, int width, int height, int valuesPerDeg)
    {
      if (!File.Exists(filename))
        throw new ArgumentException("RDM file does not exist: " + filename);

      _info = new FileInfo(filename);
      Width = width;
      Height = height;
      ValuesPerDegree = valuesPerDeg;

      // Each value takes two bytes, so a 2×1 grid at 10 values per degree has to be 20×10×2 = 400
      // bytes. The long casts keep large grids from overflowing int.
      if (_info.Length != (long)Width * (long)Height * valuesPerDeg * valuesPerDeg * 2L)
        throw new ArgumentException("File size and dimensions mismatch");

      Read();
    }


    /// <summary>
    /// Data is indexed [x, y]: column first, then row.
    /// </summary>
    public int[,] Data { get; private set; }
    /// <summary>
    /// MinValue and MaxValue start at 0, so MinValue never exceeds 0 and MaxValue never drops below
    /// 0.
    /// </summary>
    public int MinValue { get; private set; }
    public int MaxValue { get; private set; }


    private void Read()
    {
      Data = new int[Width * ValuesPerDegree, Height * ValuesPerDegree];
      int countX = 0;
      int countY = 0;

      using (BinaryReader reader = new BinaryReader(File.OpenRead(_info.FullName)))
      {
        try
        {
          // Values are stored row by row with x changing fastest. BinaryReader.ReadInt16 reads
          // little-endian, and reaching the end of the stream early ends the loop through the
          // empty catch.
          while (countY < Height * ValuesPerDegree)
          {
            short val = reader.ReadInt16();
            Data[countX, countY] = val;
            if (val < MinValue)
              MinValue = val;
            if (val > MaxValue)
              MaxValue = val;
            countX++;
            if (countX >= Width * ValuesPerDegree)
            {
              countX = 0;
              countY++;
            }
          }
        }
        catch (EndOfStreamException)
        {
        }
      }
    }


    /// <summary>
    /// Writes one pixel per value in the same [x, y] layout. With the default codec, values below
    /// -500 become red.
    /// </summary>
    public void Export(string filename, IDataCodec encoder = null)
    {
      encoder = encoder ?? new DefaultAltitudeCodec();
      var bmp = new System.Drawing.Bitmap(Width * ValuesPerDegree, Height * ValuesPerDegree);
      for (int y = 0; y < Height * ValuesPerDegree; y++)
      {
        for (int x = 0; x < Width * ValuesPerDegree; x++)
        {
          bmp.SetPixel(x, y, encoder.Encode(Data[x, y]));
        }
      }
      bmp.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
    }
  }
}
