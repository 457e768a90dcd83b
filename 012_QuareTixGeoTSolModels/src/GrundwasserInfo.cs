/*
 * Models groundwater as a heat source. A Grundwasser object holds the inputs, four ModelValue
 * wrappers expose them to the UI with quantity, unit and decimal places, and a
 * GrundwasserValidator checks them. Assigning Werte keeps the three in step, because it repoints
 * the validator and rebuilds every wrapper around the new object. Copy and Retranslate each create
 * a fresh validator and hand it the current values. Pump power totals add the heat pump's own
 * source or brine pump only when its medium is Sole.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Models
{
  public class GrundwasserInfo : WaermequelleInfo
  {
    #region private Fields

    /// <summary>
    /// Backing object for all four ModelValues and for the validator's Candidate; replace it only
    /// through Werte so that both follow the new object.
    /// </summary>
    private Grundwasser _werte;
    private ModelValue<Grundwasser> _minTemperatur;
    private ModelValue<Grundwasser> _maxTemperatur;
    private ModelValue<Grundwasser> _temperaturabsenkungZwischenkreis;
    private ModelValue<Grundwasser> _nennleistungGrundwasserpumpe;
    private GrundwasserValidator _validator;

    #endregion

    #region Public Properties

    public Grundwasser Werte
    {
      get { return _werte; }
      set
      {
        _werte = value;
        // Validator is still null when the constructor first assigns Werte, so this guard skips
        // the hand-over there and the constructor sets Candidate itself afterwards.
        if (Validator != null)
          Validator.Candidate = value;
        // Rebuilds all four wrappers around the new object; wrappers fetched earlier stay bound to
        // the old object and no longer reflect Werte.
        ModelValuesInitialize();
      }
    }

    #region ModelValues

    /// <summary>
    /// The wrappers are rebuilt from Werte whenever it is set, so only Werte takes part in XML
    /// serialization.
    /// </summary>
    [XmlIgnore]
    public ModelValue<Grundwasser> MinTemperatur
    {
      get { return _minTemperatur; }
      private set { _minTemperatur = value; }
    }

    [XmlIgnore]
    public ModelValue<Grundwasser> MaxTemperatur
    {
      get { return _maxTemperatur; }
      private set { _maxTemperatur = value; }
    }

    [XmlIgnore]
    public ModelValue<Grundwasser> TemperaturabsenkungZwischenkreis
    {
      get { return _temperaturabsenkungZwischenkreis; }
      private set { _temperaturabsenkungZwischenkreis = value; }
    }

    [XmlIgnore]
    public ModelValue<Grundwasser> NennleistungGrundwasserpumpe
    {
      get { return _nennleistungGrundwasserpumpe; }
      private set { _nennleistungGrundwasserpumpe = value; }
    }
    #endregion

    [XmlIgnore]
    public GrundwasserValidator Validator
    {
      get { return _validator; }
      private set { _validator = value; }
    }
    #endregion

    public override double GesamtleistungQuellenpumpen(WaermepumpeInfo wp)
    {
      // Example: a Sole heat pump with LeistungQuellenpumpe 120 and a groundwater pump of 80 gives
      // 200, while any other medium gives just 80.
      if (wp.Medium != WpMedienTyp.Sole)
        return _werte.NennleistungGrundwasserpumpe;
      else
        return wp.LeistungQuellenpumpe + _werte.NennleistungGrundwasserpumpe;
    }

    public override string GetGesamtPumpenleistungToTsolValue(WaermepumpeInfo wp)
    {
      // Reads the groundwater pump through its ModelValue rather than from _werte, and the sum is
      // formatted in that wrapper's TSolUnit, Watt.
      double quelle = NennleistungGrundwasserpumpe.GetValue();
      double wp_wasser = 0;
      if (wp.Medium == WpMedienTyp.Sole)
      {
        // The cast requires every heat pump whose medium is Sole to be a WpSoleWasserInfo; any
        // other type throws InvalidCastException.
        wp_wasser = ((WpSoleWasserInfo)wp).NennleistungSolepumpe.GetValue();
      }

      return ModelValue<double>.ToTSolValue(quelle + wp_wasser,
        NennleistungGrundwasserpumpe.TSolUnit);
    }

    #region ctor's

    public GrundwasserInfo()
    {
      Werte = new Grundwasser();
      Validator = new GrundwasserValidator();
      Validator.Candidate = Werte;
    }

    #endregion

    #region IModelCheckable Members

    public override void Check(List<StatusMessage> messages)
    {
      // Candidate is refreshed first so the check always uses the current Werte.
      _validator.Candidate = _werte;
      _validator.Check(messages);
    }

    #endregion

    #region IModelCopyable<WaermequelleInfo> Members

    public override WaermequelleInfo Copy()
    {
      // MemberwiseClone shares the ModelValues and validator with the original; the clone gets its
      // own validator, and assigning Werte on the clone rebuilds its ModelValues and points that
      // validator to the copied values.
      GrundwasserInfo erg = (GrundwasserInfo)this.MemberwiseClone();
      erg.Validator = new GrundwasserValidator();
      erg.Werte = this.Werte.Copy();
      return erg;
    }

    #endregion

    #region private methods

    private void ModelValuesInitialize()
    {
      // Each wrapper gets a getter and a setter lambda on the bound Grundwasser. The temperatures
      // use one decimal place in Celsius, the temperature drop uses one place in Kelvin, and the
      // pump power uses three places with WithSignificantPlaces in Watt.
      MinTemperatur = new ModelValue<Grundwasser>(Werte,
               wp => wp.MinTemperatur,
               (wp, value) => wp.MinTemperatur = value)
      {
        Quantity = Quantity.Temperatur,
        TSolUnit = Unit.Celsius,
        Places = 1
      };

      MaxTemperatur = new ModelValue<Grundwasser>(Werte,
        wp => wp.MaxTemperatur,
        (wp, value) => wp.MaxTemperatur = value)
      {
        Quantity = Quantity.Temperatur,
        TSolUnit = Unit.Celsius,
        Places = 1
      };

      TemperaturabsenkungZwischenkreis = new ModelValue<Grundwasser>(Werte,
        wp => wp.TemperaturabsenkungZwischenkreis,
        (wp, value) => wp.TemperaturabsenkungZwischenkreis = value)
      {
        Quantity = Quantity.Temperaturdifferenz,
        TSolUnit = Unit.Kelvin,
        Places = 1
      };

      NennleistungGrundwasserpumpe = new ModelValue<Grundwasser>(Werte,
        wp => wp.NennleistungGrundwasserpumpe,
        (wp, value) => wp.NennleistungGrundwasserpumpe = value)
      {
        Quantity = Quantity.Pumpenleistung,
        WithSignificantPlaces = true,
        Places = 3,
        TSolUnit = Unit.Watt
      };
    }
    #endregion

    public override bool UIEquals(WaermequelleInfo other)
    {
      if (other == null) return false;
      if (this == other) return true;
      // Only an exact GrundwasserInfo can match, so a derived type compares unequal.
      if (other.GetType() != typeof(GrundwasserInfo)) return false;
      GrundwasserInfo grundwasser = (GrundwasserInfo)other;

      // Compares TagMinTemperatur on the two value objects, then the MinTemperatur, MaxTemperatur
      // and NennleistungGrundwasserpumpe wrappers with ModelValue's == operator.
      return Werte.TagMinTemperatur == grundwasser.Werte.TagMinTemperatur &&
        MinTemperatur == grundwasser.MinTemperatur &&
        MaxTemperatur == grundwasser.MaxTemperatur &&
        grundwasser.NennleistungGrundwasserpumpe == NennleistungGrundwasserpumpe;
    }

    public override WaermequellenTyp QuellenTyp
    {
      get { return WaermequellenTyp.Grundwasser; }
    }

    public override void Retranslate()
    {
      // A new validator picks up resource strings in the current language and gets the current
      // Werte as its Candidate.
      Validator = new GrundwasserValidator();
      Validator.Candidate = Werte;
    }
  }
}
