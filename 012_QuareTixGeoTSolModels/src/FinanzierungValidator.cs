/*
 * Validates a Finanzierung with FluentValidation rules that are built once in the constructor. It
 * also offers per-property checks and a bulk Check, and all of them run against whatever object
 * was last assigned to Candidate. Candidate must be set before any Check method runs, because each
 * one reads it and passes it with a property selector to the inherited CheckValue. The currency
 * symbol used in the messages comes from the thread culture at the time the validator is
 * constructed.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FluentValidation;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
    public class FinanzierungValidator : ModelItemValidator<Finanzierung>, IModelCheckable
    {
        public FinanzierungValidator()
        {
            // Read only once here, so messages keep the symbol of the culture that was active when
            // the validator was created, not the one active when validation runs.
            var currencysymbol = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;

            // Reused as scratch bounds for each unit-based rule. Each rule's limits and message
            // text are computed as soon as RuleFor is chained, so later reassignments leave
            // earlier rules unchanged.
            double min = 0, max = 0;

            RuleFor(x => x.GesamtInvestitionen).GreaterThanOrEqualTo(0).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitInvestitionenGroesserGleich, currencysymbol)).LessThan(10000000).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitInvestitionenKleinerAls, currencysymbol));

            // Besides its own range, the subsidy is checked against the same object's total
            // investment. For example, GesamtInvestitionen 5000 with Foerderung 6000 fails, while
            // Foerderung 5000 passes.
            RuleFor(x => x.Foerderung).GreaterThanOrEqualTo(0).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitFoerderungGroesserGleich, currencysymbol)).LessThan(10000000).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitFoerderungKleinerAls, currencysymbol)).Must((w, Foerderung) => Foerderung <= w.GesamtInvestitionen).WithMessage(Resources.RS_WirtschaftlichkeitFoerderungKleinerGleichInvestitionen);

            RuleFor(x => x.BetriebskostenProJahr).GreaterThanOrEqualTo(0).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitBetriebskostenGroesserGleich, currencysymbol)).LessThan(1000000).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitBetriebskostenKleinerAls, currencysymbol));

            min = 0;
            max = 1;
            // The bounds are given in per-kilowatt-hour units and converted to the stored SI
            // value. The message shows the unconverted min and max, with the currency symbol
            // placed in front of the unit string.
            RuleFor(x => x.VerguetungenBetrag).GreaterThanOrEqualTo(UnitConvert.ToSIvalue(min, Unit.ProKilowattstunde)).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitVerguetungenBetragGroesserGleich, min, currencysymbol + UnitConvert.GetUnitString(Unit.ProKilowattstunde))).LessThanOrEqualTo(UnitConvert.ToSIvalue(max, Unit.ProKilowattstunde)).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitVerguetungenBetragKleinerGleich, max, currencysymbol + UnitConvert.GetUnitString(Unit.ProKilowattstunde)));

            min = -100;
            max = 100;
            // Both ends are exclusive, so a value of exactly -100 or 100 percent is rejected.
            RuleFor(x => x.VerguetungenAnpassung).GreaterThan(UnitConvert.ToSIvalue(min, Unit.Prozent)).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitVerguetungAnpassungGroesserAls, min, UnitConvert.GetUnitString(Unit.Prozent))).LessThan(UnitConvert.ToSIvalue(max, Unit.Prozent)).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitVerguetungAnpassungKleinerAls, max, UnitConvert.GetUnitString(Unit.Prozent)));

            min = 0;
            max = 1000000;
            // ApplyConditionTo.AllValidators makes both range checks apply only when
            // VerguetungenEnergieUserDefined is true; otherwise any energy value passes.
            RuleFor(x => x.VerguetungenEnergie).GreaterThanOrEqualTo(UnitConvert.ToSIvalue(min, Unit.Kilowattstunde)).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitVerguetungEnergieGroesserAls, min, UnitConvert.GetUnitString(Unit.Kilowattstunde))).LessThanOrEqualTo(UnitConvert.ToSIvalue(max, Unit.Kilowattstunde)).WithMessage(string.Format(Resources.RS_WirtschaftlichkeitVerguetungEnergieKleinerAls, max, UnitConvert.GetUnitString(Unit.Kilowattstunde))).When(x => x.VerguetungenEnergieUserDefined, ApplyConditionTo.AllValidators);
        }

        public bool CheckGesamtInvestitionen()
        {
            var m = Candidate;
            return CheckValue(m, m2 => m2.GesamtInvestitionen);
        }

        public bool CheckFoerderung()
        {
            var m = Candidate;
            return CheckValue(m, m2 => m2.Foerderung);
        }

        public bool CheckBetriebskostenProJahr()
        {
            var m = Candidate;
            return CheckValue(m, m2 => m2.BetriebskostenProJahr);
        }

        public bool CheckVerguetungAnpassung()
        {
            var m = Candidate;
            return CheckValue(m, m2 => m2.VerguetungenAnpassung);
        }

        public bool CheckVerguetungBetrag()
        {
            var m = Candidate;
            return CheckValue(m, m2 => m2.VerguetungenBetrag);
        }

        public bool CheckVerguetungEnergie()
        {
            var m = Candidate;
            return CheckValue(m, m2 => m2.VerguetungenEnergie);
        }

        /// <summary>
        /// Runs the six property checks in a fixed order and passes them the shared messages list,
        /// so each can add an Error entry tagged as a validation message. The list is not cleared
        /// here.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            var m = Candidate;
            CheckValue(m, m2 => m2.GesamtInvestitionen, messages, MessageSource.Validation, MessageCategory.Error);

            m = Candidate;
            CheckValue(m, m2 => m2.Foerderung, messages, MessageSource.Validation, MessageCategory.Error);

            m = Candidate;
            CheckValue(m, m2 => m2.BetriebskostenProJahr, messages, MessageSource.Validation, MessageCategory.Error);

            m = Candidate;
            CheckValue(m, m2 => m2.VerguetungenAnpassung, messages, MessageSource.Validation, MessageCategory.Error);

            m = Candidate;
            CheckValue(m, m2 => m2.VerguetungenBetrag, messages, MessageSource.Validation, MessageCategory.Error);

            m = Candidate;
            CheckValue(m, m2 => m2.VerguetungenEnergie, messages, MessageSource.Validation, MessageCategory.Error);
        }

        protected override int _pageId
        {
            get
            {
                return 12;
            }
        }

        private Finanzierung _candidate;
        /// <summary>
        /// Holds the model that every Check method validates. The getter is private, so callers can
        /// set the model but cannot read it back.
        /// </summary>
        public Finanzierung Candidate
        {
            private get
            {
                return _candidate;
            }

            set
            {
                this._candidate = value;
            }
        }
    }
}
