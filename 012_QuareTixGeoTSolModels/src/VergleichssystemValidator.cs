/*
 * Checks a Vergleichssystem against fixed value ranges, which the constructor defines as
 * FluentValidation rules. The object to check is not passed in: the owner assigns Candidate first,
 * and the single-property Check methods and Check read it and pass it, with a property selector,
 * to the base class's CheckValue. Check collects messages for all three properties into the
 * caller's list.
 */
using System.Collections.Generic;
using System.Threading;
using FluentValidation;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Defines a validator for <see cref="Vergleichssystem"/>.
    /// </summary>
    /// <seealso cref="QuareTix.GeoTSol.Database.Vergleichssystem" />
    public class VergleichssystemValidator : ModelItemValidator<Vergleichssystem>, IModelCheckable
    {
        /// <summary>
        /// Only this class reads it, so the last assigned Candidate is checked until the owner
        /// assigns another.
        /// </summary>
        private Vergleichssystem candidate;

        public bool CheckAnlagenaufwandszahl()
        {
            var vs = this.Candidate;
            return this.CheckValue(vs, x => x.Anlagenaufwandszahl);
        }

        public bool CheckPreissteigerungBrennstoff()
        {
            var vs = this.Candidate;
            return this.CheckValue(vs, x => x.PreissteigerungBrennstoff);
        }

        public bool CheckBrennstoffPreis()
        {
            var vs = this.Candidate;
            return this.CheckValue(vs, x => x.Brennstoffpreis);
        }

        public Vergleichssystem Candidate
        {
            private get { return this.candidate; }
            set { this.candidate = value; }
        }

        public VergleichssystemValidator()
        {
            // Read once here, so the messages keep the currency symbol of the culture active at
            // construction; a culture whose symbol is € gives "€/kWh".
            var currencySymbol = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;

            // Both bounds are exclusive: 0 and 10 fail, while 0.001 and 9.999 pass.
            RuleFor(x => x.Anlagenaufwandszahl)
                .GreaterThan(0)
                .WithMessage(Resources.RS_WirtschaftlichkeitAnlagenaufwandszahlVergleichssystemsGroesserAls)
                .LessThan(10)
                .WithMessage(Resources.RS_WirtschaftlichkeitAnlagenaufwandszahlVergleichssystemsKleinerAls);

            // 0 passes and 1 fails, so the allowed range is 0 up to just below 1.
            RuleFor(x => x.PreissteigerungBrennstoff)
                .GreaterThanOrEqualTo(0)
                .WithMessage(Resources.RS_WirtschaftlichkeitPreissteigerungBrennstoffGroesserGleichNull)
                .LessThan(1)
                .WithMessage(Resources.RS_WirtschaftlichkeitPreissteigerungBrennstoffKleinerAls);

            // 0 passes and 100 fails.
            RuleFor(x => x.Brennstoffpreis)
                .GreaterThanOrEqualTo(0)
                .WithMessage(string.Format(Resources.RS_BrennstoffpreisVergleichssystemGroesserGleich, currencySymbol + "/kWh"))
                .LessThan(100)
                .WithMessage(string.Format(Resources.RS_BrennstoffpreisVergleichssystemKleinerAls, currencySymbol + "/kWh"));
        }

        /// <summary>
        /// Checks the object data for validity.
        /// </summary>
        /// <paramref name="messages">List that will hold the messages</paramref>
        public void Check(List<StatusMessage> messages)
        {
            var vs = this.Candidate;

            // The results of CheckValue are ignored here, so every property is checked even when
            // an earlier one fails.
            this.CheckValue(vs, x => x.Brennstoffpreis, messages);
            this.CheckValue(vs, x => x.Anlagenaufwandszahl, messages);
            this.CheckValue(vs, x => x.PreissteigerungBrennstoff, messages);
        }

        protected override int _pageId
        {
            get { return 12; }
        }
    }
}
