/*
 * Checks a Grundwasser object against fixed ranges declared as FluentValidation rules in the
 * constructor. The owning model assigns Candidate, which only this class can read. Each check
 * builds an expression tree that selects one property of Candidate, boxes it to object and passes
 * it with the candidate to the inherited CheckValue. Check runs all four properties with the
 * caller's message list, while the single-property Check methods pass null instead and return
 * CheckValue's result.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FluentValidation;

namespace QuareTix.GeoTSol.Models
{
  public class GrundwasserValidator : ModelItemValidator<Grundwasser>, IModelCheckable
  {
    public bool CheckMinTemperatur()
    {
      var c = Candidate;
      // The selector is built by hand from the getter found by name; if the property were renamed,
      // GetMethod would return null and Expression.Property would throw at run time.
      var x = Expression.Parameter(typeof(Grundwasser));
      return CheckValue(
        c,
        Expression.Lambda<Func<Grundwasser, object>>(Expression.Convert(Expression.Property(x, typeof(Grundwasser).GetMethod("get_MinTemperatur")), typeof(object)), x),
        null);
    }
    public bool CheckMaxTemperatur()
    {
      Grundwasser c = Candidate;
      var x = Expression.Parameter(typeof(Grundwasser));
      return CheckValue(
        c,
       Expression.Lambda<Func<Grundwasser, object>>(Expression.Convert(Expression.Property(x, typeof(Grundwasser).GetMethod("get_MaxTemperatur")), typeof(object)), x),
        null);
    }
    public bool CheckNennleistungGrundwasserpumpe()
    {
      Grundwasser c = Candidate;
      var x = Expression.Parameter(typeof(Grundwasser));
      return CheckValue(
        c,
       Expression.Lambda<Func<Grundwasser, object>>
        (Expression.Convert(Expression.Property(x, typeof(Grundwasser).GetMethod("get_NennleistungGrundwasserpumpe")), typeof(object)), x),
        null);
    }
    public bool CheckTemperaturabsenkungZwischenkreis()
    {
      Grundwasser c = Candidate;
      var x = Expression.Parameter(typeof(Grundwasser));
      return CheckValue(
        c,
        Expression.Lambda<Func<Grundwasser, object>>
        (Expression.Convert(Expression.Property(x, typeof(Grundwasser).GetMethod("get_TemperaturabsenkungZwischenkreis")), typeof(object)), x),
        null);
    }
    public GrundwasserValidator()
    {
      var x = Expression.Parameter(typeof(Grundwasser));

      // MinTemperatur must lie between 5 and 20 °C inclusive; each failure message comes from
      // Resources.
      RuleFor(Expression.Lambda<Func<Grundwasser, double>>(Expression.Property(x, "MinTemperatur") ,x))
        .GreaterThanOrEqualTo(5, "°C", Resources.RS_MinGrundwassertemperaturGroesserGleich)
        .LessThanOrEqualTo(20, "°C", Resources.RS_MinGrundwassertemperaturKleinerGleich);

      x = Expression.Parameter(typeof(Grundwasser));

      // Besides the 5 to 20 °C range, MaxTemperatur must not be below MinTemperatur: a minimum of
      // 12 with a maximum of 10 passes both ranges but fails the Must check.
      RuleFor(Expression.Lambda<Func<Grundwasser, double>>
        (Expression.Property(x, "MaxTemperatur"),x))

        .GreaterThanOrEqualTo(5, "°C", Resources.RS_MaxGrundwassertemperaturGroesserGleich)
        .LessThanOrEqualTo(20, "°C", Resources.RS_MaxGrundwasserTemperaturKleinerGleich)
        .Must((gw, maxTemperatur) => maxTemperatur >= gw.MinTemperatur)
          .WithMessage(Resources.RS_MaxGrundwassertemperaturGroesserGleichAlsMinimale);
      x = Expression.Parameter(typeof(Grundwasser));

      // TemperaturabsenkungZwischenkreis must lie between 0.5 and 5 K inclusive.
      RuleFor(Expression.Lambda<Func<Grundwasser, double>>(Expression.Property(x, "TemperaturabsenkungZwischenkreis") , x))
       .GreaterThanOrEqualTo(0.5, "K", Resources.RS_TemperaturAbsenkungZwischenkreisGroesserGleich)
       .LessThanOrEqualTo(5, "K", Resources.RS_TemperaturabsenkungZwischenkreisKleinerGleich);
      x = Expression.Parameter(typeof(Grundwasser));
      
      // NennleistungGrundwasserpumpe must lie between 5 and 1000 W inclusive.
      RuleFor(Expression.Lambda<Func<Grundwasser, double>>(Expression.Property(x, "NennleistungGrundwasserpumpe"), x))
        .GreaterThanOrEqualTo(5, "W", Resources.RS_NennleistungGrundwasserpumpeGroesserGleich)
        .LessThanOrEqualTo(1000, "W", Resources.RS_NennleistungGrundwasserpumpeKleinerGleich);
    }
    #region IModelCheckable Members

    private Grundwasser _candidate;
    public Grundwasser Candidate
    {
      // The private getter makes Candidate write-only from outside, so callers cannot read back
      // the object under validation.
      private get { return _candidate; }
      set { _candidate = value; }
    }

    /// <summary>
    /// Runs MinTemperatur, MaxTemperatur, NennleistungGrundwasserpumpe and
    /// TemperaturabsenkungZwischenkreis in that order, reading Candidate afresh before each call
    /// and passing the same list to each.
    /// </summary>
    public void Check(List<StatusMessage> messages)
    {
      Grundwasser c = Candidate;
      var x = Expression.Parameter(typeof(Grundwasser));
      CheckValue(
        c,
        Expression.Lambda<Func<Grundwasser, object>>
        (Expression.Convert(Expression.Property(x, typeof(Grundwasser).GetMethod("get_MinTemperatur")), typeof(object)), x),
        messages);

      c = Candidate;
      x = Expression.Parameter(typeof(Grundwasser));
      CheckValue(
        c,
        Expression.Lambda<Func<Grundwasser, object>>
        (Expression.Convert(Expression.Property(x, typeof(Grundwasser).GetMethod("get_MaxTemperatur")), typeof(object)), x),
        messages);


      c = Candidate;
      x = Expression.Parameter(typeof(Grundwasser));
      CheckValue(
        c,
        Expression.Lambda<Func<Grundwasser, object>>
        (Expression.Convert(Expression.Property(x, typeof(Grundwasser).GetMethod("get_NennleistungGrundwasserpumpe")), typeof(object)), x),
        messages);

      c = Candidate;
      x = Expression.Parameter(typeof(Grundwasser));
      CheckValue(
        c,
       Expression.Lambda<Func<Grundwasser, object>>
        (Expression.Convert(Expression.Property(x, typeof(Grundwasser).GetMethod("get_TemperaturabsenkungZwischenkreis")), typeof(object)), x),
        messages);
    }
    #endregion
    protected override int _pageId
    {
      get { return 6; }
    }
  }
}
