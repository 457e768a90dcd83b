/*
 * Wraps a Tarife object for the user interface, exposing three of its price fields as ModelValue
 * bindings with a quantity and a number of decimal places, and pairing it with a TarifeValidator.
 * Assigning Werte rebuilds those bindings and points the validator's candidate at the new object.
 * Check writes validation results into a message list. UIEquals compares the displayed fields, and
 * Copy returns an instance with its own Tarife copy and its own validator.
 */
namespace QuareTix.GeoTSol.Models
{
  using System.Collections.Generic;
  using System.Xml.Serialization;
  using QuareTix.GeoTSol.Deklarationen;
  using QuareTix.Common.UnitConversion;
  using FluentValidation.Results;

  public class TarifeInfo: IModelCheckable, IModelUIEquatable<TarifeInfo>, IModelCopyable<TarifeInfo>
  {
    /// <summary>
    /// Backing object that the three ModelValue fields are built against; in this class it is
    /// assigned only through the Werte setter.
    /// </summary>
    private Tarife _Werte;
    private ModelValue<Tarife> _Hochtarif;
    private ModelValue<Tarife> _Niedertarif;
    private ModelValue<Tarife> _GrundpreisProMonat;
    private TarifeValidator _Validator;

    public Tarife Werte
    {
      get
      {
        return this._Werte;
      }
      set
      {
        this._Werte = value;
        // Validator is still null during construction, because the constructor assigns Werte
        // before it creates the validator.
        if (this.Validator != null)
        {
          this.Validator.Candidate = value;
        }
        // Each ModelValue is constructed with the object that is current when it is built, so
        // rebuilding here is what binds the bindings to the newly assigned Tarife.
        this.erzeugeModelValues();
      }
    }

    [XmlIgnore]
    public ModelValue<Tarife> Hochtarif
    {
      get
      {
        return this._Hochtarif;
      }

      private set
      {
        this._Hochtarif = value;
      }
    }

    [XmlIgnore]
    public ModelValue<Tarife> Niedertarif
    {
      get
      {
        return this._Niedertarif;
      }

      private set
      {
        this._Niedertarif = value;
      }
    }

    [XmlIgnore]
    public ModelValue<Tarife> GrundpreisProMonat
    {
      get
      {
        return this._GrundpreisProMonat;
      }

      private set
      {
        this._GrundpreisProMonat = value;
      }
    }

    [XmlIgnore]
    public TarifeValidator Validator
    {
      get
      {
        return this._Validator;
      }

      private set
      {
        this._Validator = value;
      }
    }

    public void Check(List<StatusMessage> messages)
    {
      // The candidate is set again here so that the validator always checks the current Werte.
      this.Validator.Candidate = this.Werte;
      this.Validator.Check(messages);
    }

    public TarifeInfo()
    {
      this.Werte = new Tarife();
      this.Validator = new TarifeValidator();
      // Needed because the Werte setter above ran while Validator was still null and so skipped
      // setting the candidate.
      this.Validator.Candidate = this.Werte;
    }

    private void erzeugeModelValues()
    {
      this.GrundpreisProMonat = new ModelValue<Tarife>(this.Werte, x => x.GrundpreisProMonat, (x, y) => x.GrundpreisProMonat = y) { Quantity=Quantity.Dimensionslos, Places=2 };
      // The Hochtarif binding reads and writes the StrompreisHochtarif field; likewise Niedertarif
      // maps to StrompreisNiedertarif.
      this.Hochtarif = new ModelValue<Tarife>(this.Werte, x => x.StrompreisHochtarif, (x, y) => x.StrompreisHochtarif = y) { Quantity=Quantity.ProThermischerEnergie, Places=3 };
      this.Niedertarif = new ModelValue<Tarife>(this.Werte, x => x.StrompreisNiedertarif, (x, y) => x.StrompreisNiedertarif = y) { Quantity=Quantity.ProThermischerEnergie, Places=3 };
    }

    public bool UIEquals(TarifeInfo other)
    {
      if (other == null) return false;
      if (other == this) return true;
      // The ModelValue properties are compared with ==, and everything else field by field on
      // Werte, so Tarife fields not listed here never affect the result.
      return
        this.GrundpreisProMonat == other.GrundpreisProMonat &&
        this.Werte.MitHochNiedertarif == other.Werte.MitHochNiedertarif &&
        this.Werte.HochtarifBeginn == other.Werte.HochtarifBeginn &&
        this.Werte.HochtarifEnde == other.Werte.HochtarifEnde &&
        this.Hochtarif == other.Hochtarif &&
        this.Niedertarif == other.Niedertarif &&
        this.Werte.MitSperrzeit1 == other.Werte.MitSperrzeit1 &&
        this.Werte.MitSperrzeit2 == other.Werte.MitSperrzeit2 &&
        this.Werte.MitSperrzeit3 == other.Werte.MitSperrzeit3 &&
        this.Werte.Sperrzeit1Beginn == other.Werte.Sperrzeit1Beginn &&
        this.Werte.Sperrzeit1Ende == other.Werte.Sperrzeit1Ende &&
        this.Werte.Sperrzeit2Beginn == other.Werte.Sperrzeit2Beginn &&
        this.Werte.Sperrzeit2Ende == other.Werte.Sperrzeit2Ende &&
        this.Werte.Sperrzeit3Beginn == other.Werte.Sperrzeit3Beginn &&
        this.Werte.Sperrzeit3Ende == other.Werte.Sperrzeit3Ende;
    }

    public TarifeInfo Copy()
    {
      // MemberwiseClone copies field references, so the clone first shares this instance's Werte,
      // ModelValues and validator until the next two lines replace them.
      TarifeInfo result = (TarifeInfo)this.MemberwiseClone();
      // The validator is created before Werte is assigned, so the Werte setter sets the new
      // validator's candidate and rebuilds the ModelValues against the copied Tarife.
      result.Validator = new TarifeValidator();
      result.Werte = this.Werte.Copy();
      return result;
    }

    public void Retranslate()
    {
      // The new validator gets the current Werte as its candidate.
      this.Validator = new TarifeValidator();
      this.Validator.Candidate = this.Werte;
    }
  }
}
