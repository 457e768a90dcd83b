/*
 * Validates the interest and price inputs of a Wirtschaftlichkeit object with FluentValidation
 * rules. The constructor registers one rule chain per field. The Check methods then run those
 * rules against Candidate through the inherited CheckValue. The per-field methods return a bool
 * for a single field, while Check runs all five fields and collects messages into a
 * caller-supplied list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Database;
using FluentValidation;

namespace QuareTix.GeoTSol.Models
{
    using Properties = QuareTix.GeoTSol.Deklarationen.Properties;

    public partial class WirtschaftlichkeitValidator : ModelItemValidator<Wirtschaftlichkeit>, IModelCheckable
    {
        #region Check-Funktionen

        /// <summary>
        /// Each per-field check passes Candidate together with a selector for its property, so
        /// Candidate must be set first. Its result comes from the inherited CheckValue.
        /// </summary>
        public bool CheckZinsfuss()
        {
            return CheckValue(Candidate, item => item.Zinsfuss);
        }

        public bool CheckWiederanlagezins()
        {
            return CheckValue(Candidate, item => item.Wiederanlagezins);
        }

        public bool CheckPreissteigerungsrate()
        {
            return CheckValue(Candidate, item => item.Preissteigerungsrate);
        }

        public bool CheckPreissteigerungStrom()
        {
            return CheckValue(Candidate, item => item.PreissteigerungStrom);
        }

        public bool CheckStrompreis()
        {
            return CheckValue(Candidate, item => item.Strompreis);
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Every rule is a half-open range with a lower bound included and an upper bound excluded.
        /// Each bound has its own localized message.
        /// </summary>
        public WirtschaftlichkeitValidator()
        {
            // The currency symbol comes from the thread culture at construction time, so the
            // Strompreis messages keep that symbol even if the culture changes later. For example,
            // under de-DE the unit text becomes "€/kWh".
            string currency = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
            // The rates are fractions in [0, 1): 0.0 and 0.05 pass, while 1.0 or -0.01 fail with
            // the matching message.
            RuleFor(item => item.Zinsfuss).GreaterThanOrEqualTo(0.0).WithMessage(Properties.Resources.RS_WirtschaftlichkeitKalkulatorischerZinssatGroesserGleich).LessThan(1.0)
                .WithMessage(Properties.Resources.RS_WirtschaftlichkeitKalkulatorischerZinssatzKleinerAls);
            RuleFor(item => item.Wiederanlagezins).GreaterThanOrEqualTo(0.0).WithMessage(Properties.Resources.RS_WiederanlagezinsGroesserGleich).LessThan(1.0)
                .WithMessage(Properties.Resources.RS_WiederanlagezinsKleinerAls);
            RuleFor(item => item.Preissteigerungsrate).GreaterThanOrEqualTo(0.0).WithMessage(Properties.Resources.RS_WirtschaftlichkeitPreissteigerungsrateGroesserGleich).
                LessThan(1.0).WithMessage(Properties.Resources.RS_WirtschaftlichkeitPreissteigerungsrateKleinerAls);
            RuleFor(item => item.PreissteigerungStrom).GreaterThanOrEqualTo(0.0).WithMessage(Properties.Resources.RS_WirtschaftlichkeitPreissteigerungsrateGroesserGleich).
                LessThan(1.0).WithMessage(Properties.Resources.RS_WirtschaftlichkeitPreissteigerungsrateKleinerAls);
            // The price range is [0, 100). The unit string built from the currency symbol is
            // formatted into both messages.
            RuleFor(item => item.Strompreis).GreaterThanOrEqualTo(0.0).WithMessage(string.Format(Properties.Resources.RS_WirtschaftlichkeitStrompreisGroesserGleich, string.Concat(currency, "/kWh"))).LessThan(100).WithMessage(string.Format(Properties.Resources.RS_WirtschaftlichkeitStrompreisKleinerAls, string.Concat(currency, "/kWh")));
        }

        #endregion

        #region IModelCheckable

        /// <summary>
        /// Checks the same five fields as the per-field methods, in the same order. Each call
        /// passes the shared messages list, tagging its entries with source Model and category
        /// RecommendedInputValue.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            CheckValue(Candidate, item => item.Zinsfuss, messages, MessageSource.Model, MessageCategory.RecommendedInputValue);
            CheckValue(Candidate, item => item.Wiederanlagezins, messages, MessageSource.Model, MessageCategory.RecommendedInputValue);
            CheckValue(Candidate, item => item.Preissteigerungsrate, messages, MessageSource.Model, MessageCategory.RecommendedInputValue);
            CheckValue(Candidate, item => item.PreissteigerungStrom, messages, MessageSource.Model, MessageCategory.RecommendedInputValue);
            CheckValue(Candidate, item => item.Strompreis, messages, MessageSource.Model, MessageCategory.RecommendedInputValue);
        }

        #endregion
    }
}
