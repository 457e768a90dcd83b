/*
 * Finds the dtm3 PNG tile that covers a coordinate inside a data directory and reads one value
 * from it. Each lookup opens the tile, reads one pixel and disposes the tile again.
 */
using System.IO;
using RdmTools.Lib.Helpers;
using RdmTools.Lib.PosEncoder;
using RdmTools.Lib.Types;

namespace RdmTools.Lib.GeoData
{
  public class Dtm3Grid : IGeoDataProvider
  {
    private readonly string _dataPath;
    private readonly string _prefix;

    public Dtm3Grid(string dataPath, string prefix = "dtm3_")
    {
      // Helpers.Directory.Exists retries with growing sleeps, so a missing path can block for
      // several seconds before this throws.
      if (!Helpers.Directory.Exists(dataPath))
        throw new System.ArgumentException("Data path does not exist: " + dataPath);

      _dataPath = dataPath;
      _prefix = prefix;
    }


    public bool HasFileFor(LatLon coords)
    {
      return File.Exists(GetDataFile(coords));
    }

    public object GetData(LatLon coords)
    {
      LatLon topLeft = Dtm3PositionEncoder.GetDtm3FileTopLeft(coords);

      var dataFile = GetDataFile(coords);
      // A missing tile yields -999, the same value DefaultAltitudeCodec.Decode returns for an
      // unset pixel.
      if(!File.Exists(dataFile))
        return -999;

      var data = new Dtm3GeoData(dataFile, topLeft);
      // The finally releases the file stream and bitmaps even when the position is outside the
      // tile and GetData throws.
      try {return data.GetData(coords);}
      finally { data.Dispose(); }
    }

    public string GetDataFile(LatLon coords)
    {
      var file = Dtm3PositionEncoder.GetDtm3Filename(coords,_prefix);
      // For example, (5.2, 10.3) with the default prefix gives dataPath + "/dtm3_03_09.png".
      return _dataPath + "/" + file + ".png";
    }
  }
}
