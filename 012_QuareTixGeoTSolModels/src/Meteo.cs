/*
 * Holds weather data as the Base64 text of a binary file and decodes location values from it.
 * LoadFromFile reads a file into MeteoDatenBase64, then RetrieveGeoLocationValuesFromBase64Data
 * walks the decoded bytes with a running offset to fill the other properties. Those properties are
 * XmlIgnore, so only MeteoDatenBase64 takes part in XML serialization and the other values come
 * from decoding it.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
  public class Meteo : IModelCopyable<Meteo>
  {
    private string _meteoDatenBase64;
    private double _geoBreite;
    private double _geoLaenge;
    private string _standort;
    private double _normaussentemperatur;

    public string MeteoDatenBase64
    {
      get
      {
        return _meteoDatenBase64;
      }
      set
      {
        _meteoDatenBase64 = value;
      }
    }

    [XmlIgnore]
    public double GeoBreite
    {
      get
      {
        return _geoBreite;
      }
      set
      {
        _geoBreite = value;
      }
    }

    [XmlIgnore]
    public double GeoLaenge
    {
      get
      {
        return _geoLaenge;
      }
      set
      {
        _geoLaenge = value;
      }
    }

    [XmlIgnore]
    public string Standort
    {
      get
      {
        return _standort;
      }
      set
      {
        _standort = value;
      }
    }

    [XmlIgnore]
    public double NormAussentemperatur
    {
      get
      {
        return _normaussentemperatur;
      }
      private set
      {
        _normaussentemperatur = value;
      }
    }

    public void RetrieveGeoLocationValuesFromBase64Data()
    {
      var data = Convert.FromBase64String(MeteoDatenBase64);
      int offset = 0;

      // Standort
      Standort = ReadString(ref data, ref offset).Replace('"', ' ').Trim();
      // The next two string fields are read only to move the offset past them.
      ReadString(ref data, ref offset);
      ReadString(ref data, ref offset);

      // geo. Breite
      offset += 12;
      ++offset;
      // The stored latitude is in degrees and is turned into radians.
      GeoBreite = BitConverter.ToDouble(data, offset) * Math.PI / 180;

      // geo. Länge
      offset += 8;
      GeoLaenge = BitConverter.ToDouble(data, offset) * Math.PI / 180;

      // Höhe m.ü.d.N
      offset += 8;

      // Norm-Außentemperatur
      offset += 8;
      // Adding 273.15 turns the stored Celsius value into Kelvin.
      NormAussentemperatur = BitConverter.ToDouble(data, offset) + 273.15;
    }

    private string ReadString(ref byte[] data, ref int offset)
    {
      StringBuilder res = new StringBuilder();

      // Each string field starts with a length byte followed by that many one-byte characters;
      // with a length byte of 5 at offset 0, bytes 1 to 5 are read.
      for (int i = offset + 1; i < (offset + 1 + data[offset]); ++i)
      {
        res.Append((char)data[i]);
      }

      // The offset always moves 256 bytes, a length byte plus room for 255 characters, whatever
      // the actual length.
      offset = offset + 256;

      return res.ToString();
    }

    public Meteo Copy()
    {
      // MemberwiseClone copies the five field values into a new instance.
      Meteo result = (Meteo)this.MemberwiseClone();
      return result;
    }

    public static string ConvertFileToBase64(string filename)
    {
      using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
      {
        byte[] bytes = new byte[stream.Length];
        stream.Read(bytes, 0, (int)stream.Length);
        return Convert.ToBase64String(bytes);
      }
    }

    public void LoadFromFile(string filename)
    {
      // The Base64 string must be set first, because the decoding step reads it.
      MeteoDatenBase64 = ConvertFileToBase64(filename);
      RetrieveGeoLocationValuesFromBase64Data();
    }
  }
}
