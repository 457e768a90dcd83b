using System;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
  public class MeteoInfo : IModelCopyable<MeteoInfo>, IModelUIEquatable<MeteoInfo>
  {
    private Meteo _werte;
    /// <summary>
    /// These wrappers hold the current Meteo; replacing Werte rebinds them.
    /// </summary>
    private ModelValue<Meteo> _geobreite;
    private ModelValue<Meteo> _geolaenge;

    /// <summary>
    /// Geografische Breite in [rad]
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public ModelValue<Meteo> GeoBreite
    {
      get { return _geobreite; }
      private set { _geobreite = value; }
    }

    /// <summary>
    /// Geografische Länge in [rad]
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public ModelValue<Meteo> GeoLaenge
    {
      get { return _geolaenge; }
      private set { _geolaenge = value; }
    }

    public Meteo Werte
    {
      get
      {
        return _werte;
      }
      set
      {
        _werte = value;
        // Exposes the latitude in radians as an angle shown with 5 decimal places.
        GeoBreite = new ModelValue<Meteo>(_werte, x => x.GeoBreite, (x, y) => x.GeoBreite = y)
        {
          Quantity = Quantity.Winkel,
          Places = 5
        };
        GeoLaenge = new ModelValue<Meteo>(_werte, x => x.GeoLaenge, (x, y) => x.GeoLaenge = y)
        {
          Quantity = Quantity.Winkel,
          Places = 5
        };
      }
    }

    public MeteoInfo()
    {
      Werte = new Meteo();
    }

    public MeteoInfo Copy()
    {
      var result = (MeteoInfo)this.MemberwiseClone();
      // The copy gets its own Meteo, and setting Werte rebinds its ModelValue fields to it.
      result.Werte = Werte.Copy();
      return result;
    }

    public bool UIEquals(MeteoInfo other)
    {
      if (other == null)
        return false;

      // Two instances count as equal for the UI when they hold the same weather data.
      return this == other || string.Equals(Werte.MeteoDatenBase64, other.Werte.MeteoDatenBase64);
    }

    /// <summary>
    /// Rechnet eine vereinfachte Ausrichtung der Kollektorfläche in den astronomischen Azimut um.
    /// </summary>
    /// <param name="ausrichtung">(vereinfachter) Azimut in [rad].</param>
    /// <param name="geoBreite">Geografische Breite in [rad]</param>
    /// <returns>Astronomischer Azimut in [rad]</returns>
    public static double AusrichtungZuAzimut(double ausrichtung, double geoBreite)
    {
      // Northern hemisphere: the result is shifted by π, e.g. π becomes 0.
      if (geoBreite >= 0.0)
        return ausrichtung - Math.PI;

      // Southern hemisphere: values below π are kept, the rest are shifted by 2π, e.g. 3π/2
      // becomes -π/2.
      if (ausrichtung < Math.PI)
        return ausrichtung;

      return ausrichtung - 2.0 * Math.PI;
    }
  }
}
