/*
 * Validates a Tarife's peak and off-peak electricity prices, its monthly base price and up to
 * three blocking periods, using FluentValidation rules built once in the constructor. Callers
 * assign Candidate first, then call either Check to collect StatusMessages for all six
 * rule-bearing properties, or the Check* methods, which pass no message list and return only a
 * bool. The rules for each blocking period hang on that period's start property. Validating that
 * property therefore runs every rule for the period, including the checks that compare it with the
 * other periods.
 */
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;

namespace QuareTix.GeoTSol.Models
{
  public class TarifeValidator : ModelItemValidator<Tarife>, IModelCheckable
  {
    /// <summary>
    /// Backing field for Candidate; stays null until a caller assigns it.
    /// </summary>
    private Tarife _candidate;

    /// <summary>
    /// Runs the rules on StrompreisHochtarif, the peak price, for the current Candidate.
    /// </summary>
    public bool CheckStrompreisTag()
    {
      Tarife candidate = this.Candidate;
      return this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.StrompreisHochtarif), (List<StatusMessage>) null);
    }

    public bool CheckStrompreisNacht()
    {
      Tarife candidate = this.Candidate;
      return this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.StrompreisNiedertarif), (List<StatusMessage>) null);
    }

    public bool CheckGrundpreisProMonat()
    {
      Tarife candidate = this.Candidate;
      return this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.GrundpreisProMonat), (List<StatusMessage>) null);
    }

    /// <summary>
    /// Validates periods 1, 2 and 3 in order and stops at the first that fails, so later periods
    /// are not checked once one fails; returns true only if all three pass.
    /// </summary>
    public bool CheckSperrzeiten()
    {
      Tarife candidate = this.Candidate;
      if (this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.Sperrzeit1Beginn), (List<StatusMessage>) null))
      {
        candidate = this.Candidate;
        if (this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.Sperrzeit2Beginn), (List<StatusMessage>) null))
        {
          candidate = this.Candidate;
          return this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.Sperrzeit3Beginn), (List<StatusMessage>) null);
        }
      }
      return false;
    }

    /// <summary>
    /// Every check method reads this, so it must be set before any of them is called; the getter is
    /// private, so outside code can only write it.
    /// </summary>
    public Tarife Candidate
    {
      private get => this._candidate;
      set => this._candidate = value;
    }

    /// <summary>
    /// Builds the rules once per instance; they read Candidate's properties only when a check runs.
    /// </summary>
    public TarifeValidator()
    {
      // The currency symbol is read from the thread culture at construction time, so messages keep
      // that symbol even if the culture changes later. Both prices must be at least 0 and below
      // 100, and GrundpreisProMonat at least 0 and below 1000.
      string currencySymbol = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
      ((AbstractValidator<Tarife>) this).RuleFor<double>((Expression<Func<Tarife, double>>) (x => x.StrompreisHochtarif)).GreaterThanOrEqualTo<Tarife>(0.0, "/kWh", string.Format(Resources.RS_WirtschaftlichkeitStrompreisGroesserGleich, (object) (currencySymbol + Resources.RS_CtJeKWh))).LessThan<Tarife>(100.0, "/kWh", string.Format(Resources.RS_WirtschaftlichkeitStrompreisKleinerAls, (object) (currencySymbol + Resources.RS_CtJeKWh)));
      ((AbstractValidator<Tarife>) this).RuleFor<double>((Expression<Func<Tarife, double>>) (x => x.StrompreisNiedertarif)).GreaterThanOrEqualTo<Tarife>(0.0, "/kWh", string.Format(Resources.RS_WirtschaftlichkeitStrompreisGroesserGleich, (object) (currencySymbol + Resources.RS_CtJeKWh))).LessThan<Tarife>(100.0, "/kWh", string.Format(Resources.RS_WirtschaftlichkeitStrompreisKleinerAls, (object) (currencySymbol + Resources.RS_CtJeKWh)));
      ((AbstractValidator<Tarife>) this).RuleFor<double>((Expression<Func<Tarife, double>>) (x => x.GrundpreisProMonat)).GreaterThanOrEqualTo<Tarife>(0.0, string.Empty, string.Format(Resources.RS_WirtschaftlichkeitGrundpreisGroesserGleich, (object) (currencySymbol + Resources.RS_EuroJeKW + "/" + Resources.RS_Monat))).LessThan<Tarife>(1000.0, string.Empty, string.Format(Resources.RS_WirtschaftlcihkeitGrundpreisKleinerAls, (object) (currencySymbol + Resources.RS_EuroJeKW + "/" + Resources.RS_Monat)));
      ((AbstractValidator<Tarife>) this).RuleFor<double>((Expression<Func<Tarife, double>>) (x => (double) x.Sperrzeit1Beginn)).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) => !x.MitSperrzeit1 || (double) x.Sperrzeit1Beginn < (double) x.Sperrzeit1Ende)).WithMessage<Tarife, double>(Resources.RS_Sperrzeit1BeginnVorEnde).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) => !x.MitSperrzeit1 || (double) (x.Sperrzeit1Ende - x.Sperrzeit1Beginn) <= 7200.0)).WithMessage<Tarife, double>(Resources.RS_SperrzeitenKuerzerAlsZweiStunden).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) => !x.MitSperrzeit1 && !x.MitSperrzeit2 && !x.MitSperrzeit3 || ((x.MitSperrzeit1 ? x.Sperrzeit1Ende - x.Sperrzeit1Beginn : 0) + (x.MitSperrzeit2 ? x.Sperrzeit2Ende - x.Sperrzeit2Beginn : 0) + (x.MitSperrzeit3 ? x.Sperrzeit3Ende - x.Sperrzeit3Beginn : 0)) <= 21600)).WithMessage<Tarife, double>(Resources.RS_DieSperrzeitenUeberschreitenDieGesetzlicheHoechstdauer).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) => !x.MitSperrzeit2 && !x.MitSperrzeit3 || (!x.MitSperrzeit2 || (double) x.Sperrzeit2Beginn >= (double) x.Sperrzeit1Ende) && (!x.MitSperrzeit3 || (double) x.Sperrzeit3Beginn >= (double) x.Sperrzeit2Ende))).WithMessage<Tarife, double>(Resources.RS_SperrzeitenNichtUeberschneidenUndReihenfolge).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) =>
      {
        // Rules on period 1, in chain order: start before end; length at most 7200, which is two
        // hours if the values are seconds; enabled periods summing to at most 21600; later periods
        // starting no earlier than the previous one ends; then this rest check, which applies only
        // when period 2 is enabled.
        if (!x.MitSperrzeit2)
          return true;
        int pause;
        // The rest before period 1 is measured from the end of the last enabled period, wrapping
        // over midnight by adding 86400.
        if (x.MitSperrzeit3)
          pause = x.Sperrzeit1Beginn - x.Sperrzeit3Ende + 86400;
        else
          pause = x.Sperrzeit1Beginn - x.Sperrzeit2Ende + 86400;
        // Example: period 1 runs 3600–7200 and period 2 ends at 79200; rest = 3600 − 79200 + 86400
        // = 10800, which is at least the 3600 length, so the rule passes.
        return x.Sperrzeit1Ende - x.Sperrzeit1Beginn <= pause;
      })).WithMessage<Tarife, double>(Resources.RS_Tarife_PauseSperrzeiten);
      ((AbstractValidator<Tarife>) this).RuleFor<double>((Expression<Func<Tarife, double>>) (x => (double) x.Sperrzeit2Beginn)).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) => !x.MitSperrzeit2 || (double) x.Sperrzeit2Beginn < (double) x.Sperrzeit2Ende)).WithMessage<Tarife, double>(Resources.RS_Sperrzeit2BeginnVorEnde).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) => !x.MitSperrzeit2 || (double) (x.Sperrzeit2Ende - x.Sperrzeit2Beginn) <= 7200.0)).WithMessage<Tarife, double>(Resources.RS_SperrzeitenKuerzerAlsZweiStunden).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) =>
      {
        // Period 2's length must not exceed the gap since period 1 ended. Example: period 1 ends
        // 7200 and period 2 runs 10800–14400; gap 3600, length 3600, so it passes.
        if (!x.MitSperrzeit2)
          return true;
        int pause = x.Sperrzeit2Beginn - x.Sperrzeit1Ende;
        return x.Sperrzeit2Ende - x.Sperrzeit2Beginn <= pause;
      })).WithMessage<Tarife, double>(Resources.RS_Tarife_PauseSperrzeiten);
      ((AbstractValidator<Tarife>) this).RuleFor<double>((Expression<Func<Tarife, double>>) (x => (double) x.Sperrzeit3Beginn)).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) => !x.MitSperrzeit3 || (double) x.Sperrzeit3Beginn < (double) x.Sperrzeit3Ende)).WithMessage<Tarife, double>(Resources.RS_Sperrzeit3BeginnVorEnde).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) => !x.MitSperrzeit3 || (double) (x.Sperrzeit3Ende - x.Sperrzeit3Beginn) <= 7200.0)).WithMessage<Tarife, double>(Resources.RS_SperrzeitenKuerzerAlsZweiStunden).Must<Tarife, double>((Func<Tarife, double, bool>) ((x, messages) =>
      {
        // Same rule for period 3, measured from the end of period 2; a period 3 that starts before
        // period 2 ends gives a negative gap and fails.
        if (!x.MitSperrzeit3)
          return true;
        int pause = x.Sperrzeit3Beginn - x.Sperrzeit2Ende;
        return x.Sperrzeit3Ende - x.Sperrzeit3Beginn <= pause;
      })).WithMessage<Tarife, double>(Resources.RS_Tarife_PauseSperrzeiten);
    }

    /// <summary>
    /// Results of the individual checks are ignored, and every property is checked even after a
    /// failure. Price messages are tagged GuiOnly and blocking period messages All, all in the
    /// Logic category.
    /// </summary>
    public void Check(List<StatusMessage> messages)
    {
      Tarife candidate = this.Candidate;
      this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.StrompreisHochtarif), messages, MessageSource.GuiOnly, MessageCategory.Logic);
      candidate = this.Candidate;
      this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.StrompreisNiedertarif), messages, MessageSource.GuiOnly, MessageCategory.Logic);
      candidate = this.Candidate;
      this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.GrundpreisProMonat), messages, MessageSource.GuiOnly, MessageCategory.Logic);
      candidate = this.Candidate;
      this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.Sperrzeit1Beginn), messages, MessageSource.All, MessageCategory.Logic);
      candidate = this.Candidate;
      this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.Sperrzeit2Beginn), messages, MessageSource.All, MessageCategory.Logic);
      candidate = this.Candidate;
      this.CheckValue(candidate, (Expression<Func<Tarife, object>>) (x => (object) x.Sperrzeit3Beginn), messages, MessageSource.All, MessageCategory.Logic);
    }

    /// <summary>
    /// Page id that this validator reports to its base class.
    /// </summary>
    protected override int _pageId => 5;
  }
}
