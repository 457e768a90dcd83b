/*
 * Validator for Projektdaten on page 1 that keeps the instance to check in Candidate, which
 * callers can set but only the validator itself can read.
 */
using FluentValidation;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.Common.UnitConversion;

namespace QuareTix.GeoTSol.Models
{
    public class ProjektdatenValidator : ModelItemValidator<Projektdaten>
    {
        private Projektdaten _candidate;
        public Projektdaten Candidate 
        {
            private get { return _candidate; }
            set { _candidate = value; }
        }

        protected override int _pageId { get { return 1; } }
	}
}
