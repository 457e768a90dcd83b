/*
 * Declares the allowed ranges for five fields of an Erdwaermekollektor and checks one candidate
 * against them. The constructor registers a lower-bound and an upper-bound rule for each field,
 * with a unit symbol and a resource message on each rule. The Check methods then run those rules
 * through the inherited CheckValue on whatever object was last assigned to Candidate, so Candidate
 * must be set before any check is called.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FluentValidation;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
    public class ErdwaermekollektorValidator : ModelItemValidator<Erdwaermekollektor>, IModelCheckable
    {
        /// <summary>
        /// The object that every check reads; assigning Candidate replaces it, so one validator
        /// works on one candidate at a time.
        /// </summary>
        private Erdwaermekollektor _candidate; //!<  The candidate
        /// <summary>
        /// The getter is private, so outside code can hand in a candidate but cannot read it back.
        /// </summary>
        public Erdwaermekollektor Candidate { private get => _candidate; set => _candidate = value; }

        /// <summary>
        /// Initializes a new instance of the ErdwaermekollektorValidator class.
        /// </summary>
        /// <seealso cref="ModelItemValidator{T}.ModelItemValidator()"/>
        public ErdwaermekollektorValidator()
        {
            // Both bounds are inclusive: areas of 1 and 30000 square metres pass, while 0.5 fails
            // the first rule.
            RuleFor(candidate => candidate.Flaeche).GreaterThanOrEqualTo(1d, Unit.Quadratmeter.Symbol, Resources.RS_FlaecheGroesserGleich)
                                                   .LessThanOrEqualTo(30000d, Unit.Quadratmeter.Symbol, Resources.RS_FlaecheKleinerGleich);

            RuleFor(candidate => candidate.Verlegetiefe).GreaterThanOrEqualTo(0.2, Unit.Meter.Symbol, Resources.RS_VerlegetiefeGroesserGleich)
                                                        .LessThanOrEqualTo(2d, Unit.Meter.Symbol, Resources.RS_VerlegetiefeKleinerGleich);

            RuleFor(candidate => candidate.Grundwassertiefe).GreaterThanOrEqualTo(2.5, Unit.Meter.Symbol, Resources.RS_GrundwassertiefeGroesserGleich)
                                                            .LessThanOrEqualTo(25d, Unit.Meter.Symbol, Resources.RS_GrundwassertiefeKleinerGleich);

            RuleFor(candidate => candidate.Grundwassertemperatur).GreaterThanOrEqualTo(5d, Unit.Celsius.Symbol, Resources.RS_Erdkollektor_GrundwassertemperaturGroesserGleich)
                                                                 .LessThanOrEqualTo(20d, Unit.Celsius.Symbol, Resources.RS_Erdkollektor_GrundwassertemperaturKleinerGleich);

            // This lower bound is strict: a glycol share of exactly 0 percent fails and 50 passes,
            // so the range is (0, 50].
            RuleFor(candidate => candidate.AnteilGlykol).GreaterThan(0d, Unit.Prozent.Symbol, Resources.RS_GlykolanteilGroesserGleich)
                                                        .LessThanOrEqualTo(50d, Unit.Prozent.Symbol, Resources.RS_GlykolanteilKleinerGleich);
        }

        #region ValidatorRules
        /// <summary>
        /// Each of these passes null as the message list and returns CheckValue's result for its
        /// one field.
        /// </summary>
        public bool CheckFlaeche() => CheckValue(Candidate, candidate => candidate.Flaeche, null);
        public bool CheckVerlegetiefe() => CheckValue(Candidate, candidate => candidate.Verlegetiefe, null);
        public bool CheckGrundwassertiefe() => CheckValue(Candidate, candidate => candidate.Grundwassertiefe, null);
        public bool CheckGrundwassertemperatur() => CheckValue(Candidate, candidate => candidate.Grundwassertemperatur, null);
        public bool CheckAnteilGlykol() => CheckValue(Candidate, candidate => candidate.AnteilGlykol, null);
        #endregion ValidatorRules

        /// <summary>
        /// Runs all five field checks in the order the rules were declared and hands each one the
        /// caller's list. CheckValue's return values are discarded here, so the caller sees results
        /// only through messages.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            CheckValue(Candidate, candidate => candidate.Flaeche, messages);
            CheckValue(Candidate, candidate => candidate.Verlegetiefe, messages);
            CheckValue(Candidate, candidate => candidate.Grundwassertiefe, messages);
            CheckValue(Candidate, candidate => candidate.Grundwassertemperatur, messages);
            CheckValue(Candidate, candidate => candidate.AnteilGlykol, messages);
        }

        protected override int _pageId => 6; // Seite Erdwärmekollektor
    }
}
