/*
 * Reads a JSON metadata file holding scale and offset values for latitude, longitude and data,
 * plus the image size. It builds a matching position encoder and codec from them and hands both,
 * with the image file, to an inner GeoData that does all reads. Dispose has to be called to
 * release that GeoData's file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using RdmTools.Lib.Codecs;
using RdmTools.Lib.PosEncoder;
using RdmTools.Lib.Types;

namespace RdmTools.Lib.GeoData
{
  public class RcpGeoData : IGeoDataProvider
  {
    private GeoData _baseGeoData;

    public RcpGeoData(string filename, string metaFile)
    {
      var json = ReadJsonParams(metaFile);

      // The arguments go in latitude-then-longitude order. imgWidth is stored as a double in the
      // dictionary, so it is cast back to int here.
      var enc = new RcpPositionEncoder(json["scaleLat"], json["scaleLon"], json["offsetLat"], json["offsetLon"], (int)json["imgWidth"] );
      var cod = new RcpCodec(json["scale"],json["offset"]);

      _baseGeoData = new GeoData(filename, enc, cod);
    }


    #region Implementation of IDisposable

    public void Dispose()
    {
      _baseGeoData.Dispose();
    }

    #endregion

    #region Implementation of IGeoDataProvider

    public object GetData(LatLon coords)
    {
      return _baseGeoData.GetData(coords);
    }

    #endregion

    /// <summary>
    /// Each value is read by JSON path, for example $.data.scale. If a path is missing, SelectToken
    /// returns null and the ToObject call on it throws.
    /// </summary>
    public static Dictionary<string, double> ReadJsonParams(string filename)
    {
      JObject rcpJsonObj = JObject.Parse(File.ReadAllText(filename));
      // The image width and height are read as integers and widened to double, so every entry
      // shares the dictionary's double type.
      return new Dictionary<string, double>()
      {
        { "scaleLon", (double)rcpJsonObj.SelectToken("$.longitude.scale").ToObject<double>() },
        { "scaleLat", (double)rcpJsonObj.SelectToken("$.latitude.scale").ToObject<double>() },
        { "offsetLat", (double)rcpJsonObj.SelectToken("$.latitude.offset").ToObject<double>() },
        { "offsetLon", (double)rcpJsonObj.SelectToken("$.longitude.offset").ToObject<double>() },
        { "scale", (double)rcpJsonObj.SelectToken("$.data.scale").ToObject<double>() },
        { "offset", (double)rcpJsonObj.SelectToken("$.data.offset").ToObject<double>() },
        { "imgWidth", (double)rcpJsonObj.SelectToken("$.image.width").ToObject<int>() },
        { "imgHeight", (double)rcpJsonObj.SelectToken("$.image.height").ToObject<int>() },
      };
    }
  }
} 
