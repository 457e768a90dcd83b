using System.Collections.Generic;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FluentValidation;

namespace QuareTix.GeoTSol.Models
{
  /// <summary>
  /// Validates the collector circuit fields of the candidate against fixed ranges; messages come
  /// from the shared resource file, and _pageId ties them to page 9.
  /// </summary>
  public class KollektorkreisValidator : ModelItemValidator<Kollektorkreis>, IModelCheckable
  {
    private Kollektorkreis _candidate;

    /// <summary>
    /// Checks the property Aufstellwinkel.
    /// </summary>
    /// <returns>True if valid, False otherwise.</returns>
    public bool CheckAufstellwinkel()
    {
      // A null message list gives only the pass/fail result; nothing is recorded.
      return this.CheckValue(this.Candidate, x => x.Aufstellwinkel, null);
    }

    /// <summary>
    /// Checks the property Ausrichtung.
    /// </summary>
    /// <returns>True if valid, False otherwise.</returns>
    public bool CheckAusrichtung()
    {
      return this.CheckValue(this.Candidate, x => x.Ausrichtung, null);
    }

    /// <summary>
    /// Checks the property RohrlaengeInnen.
    /// </summary>
    /// <returns>True if valid, False otherwise.</returns>
    public bool CheckRohrlaengeInnen()
    {
      return this.CheckValue(this.Candidate, x => x.RohrlaengeInnen, null);
    }

    /// <summary>
    /// Checks the property RohrlaengeAussen.
    /// </summary>
    /// <returns>True if valid, False otherwise.</returns>
    public bool CheckRohrlaengeAussen()
    {
      return this.CheckValue(this.Candidate, x => x.RohrlaengeAussen, null);
    }

    /// <summary>
    /// Checks the property LeistungKollkreispumpe.
    /// </summary>
    /// <returns>True if valid, False otherwise.</returns>
    public bool CheckLeistungKollkreispumpe()
    {
      return this.CheckValue(this.Candidate, x => x.LeistungKollkreispumpe, null);
    }

    /// <summary>
    /// Gets or sets the candidate.
    /// </summary>
    public Kollektorkreis Candidate
    {
      private get
      {
        return _candidate;
      }
      set
      {
        _candidate = value;
      }
    }

    public KollektorkreisValidator()
    {

      // Tilt must lie within 0 to 90 degrees, both ends allowed.
      this.RuleFor(x => x.Aufstellwinkel).GreaterThanOrEqualTo(0d, "°", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_KollektorkreisAufstellwinkelGroesserGleich).
        LessThanOrEqualTo(90d, "°", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_KollektorkreisAufstellwinkelKleinerAls);

      // Orientation is a full circle: 0 is allowed, 360 is not, so 0 and 360 cannot both stand for
      // the same direction.
      this.RuleFor(x => x.Ausrichtung).GreaterThanOrEqualTo(0d, "°", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_KollektorkreisAusrichtungGroesserGleich).
        LessThan(360d, "°", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_KollektorkreisAusrichtungKleinerAls);

      // Indoor pipe length needs at least 1 and stays below 1000; 1000 itself fails, unlike the
      // outdoor limit.
      this.RuleFor(x => x.RohrlaengeInnen).GreaterThanOrEqualTo(1d, "m", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_KollektorkreisRohrlaengeImHausGroesserGleich).
        LessThan(1000d, "m", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_KollektorkreisRohrlaengeImHausKleinerGleich);

      // Outdoor pipe length needs at least 0.1 and may reach 1000 inclusive.
      this.RuleFor(x => x.RohrlaengeAussen).GreaterThanOrEqualTo(0.1, "m", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_KollektorkreisRohrlaengeImFreienGroesserGleich).
        LessThanOrEqualTo(1000d, "m", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_KollektorkreisRohrlaengeImFreienKleinerGleich);

      // Pump power is accepted from 5 to 1000, both ends included.
      this.RuleFor(x => x.LeistungKollkreispumpe).GreaterThanOrEqualTo(5d, "W", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_SolarkreispumpeLeistungGroesserGleich).
        LessThanOrEqualTo(1000d, "W", QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_SolarkreispumpeLeistungKleinerGleich);
    }

    /// <summary>
    /// Checks and adds the tested property to the messages list.
    /// </summary>
    /// <param name="messages">The list to add the messages to.</param>
    public void Check(List<StatusMessage> messages)
    {
      // Each field is checked on its own, so one failure does not stop the rest and every fault is
      // added to messages.
      this.CheckValue(this.Candidate, x => x.Aufstellwinkel, messages);
      this.CheckValue(this.Candidate, x => x.Ausrichtung, messages);
      this.CheckValue(this.Candidate, x => x.RohrlaengeInnen, messages);
      this.CheckValue(this.Candidate, x => x.RohrlaengeAussen, messages);
      this.CheckValue(this.Candidate, x => x.LeistungKollkreispumpe, messages);
    }

    protected override int _pageId
    {
      get
      {
        // Page 9 is where messages from this validator are attributed.
        return 9;
      }
    }
  }
}
