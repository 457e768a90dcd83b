/*
 * Holds FluentValidation rules for a tank record: volume must lie in (0, 10000] and standard loss
 * in [0, 100]. The single-field checks return a bool for the record in Candidate. Check appends
 * messages for both fields. Failures are tagged with page id 8 and message numbers 1 and 2.
 */
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Database;
using FluentValidation;

namespace QuareTix.GeoTSol.Models
{
    public class SpeicherValidator : ModelItemValidator<FbSpeicher>, IModelCheckable
    {
        private FbSpeicher candidate;

        /// <summary>
        /// Starts null; SpeicherInfo sets it before each check.
        /// </summary>
        public FbSpeicher Candidate { get => candidate; set => candidate = value; }

        public bool CheckVolumen()
        {
            return CheckValue(Candidate, x => x.Volumen);
        }

        public bool CheckStandardverlust()
        {
            return CheckValue(Candidate, x => x.Standardverlust);
        }

        public SpeicherValidator() : base()
        {
            // Boundary example: a volume of 0 fails, 0.5 passes, 10000 passes and 10000.1 fails.
            RuleFor(x => x.Volumen).GreaterThan(0.0).LessThanOrEqualTo(10000.0)
                .WithErrorLevel(ValidationFailure.SpeicherVolumen)
                .WithErrorMessage(_pageId, 1);

            // A loss of exactly 0 or 100 passes; -0.01 or 100.01 fails.
            RuleFor(x => x.Standardverlust).GreaterThanOrEqualTo(0.0).LessThanOrEqualTo(100.0)
                .WithErrorLevel(ValidationFailure.SpeicherStandardverlust)
                .WithErrorMessage(_pageId, 2);
        }


        public void Check(System.Collections.Generic.List<StatusMessage> messages)
        {
            CheckValue(Candidate, x => x.Volumen, messages);
            CheckValue(Candidate, x => x.Standardverlust, messages);
        }

        protected override int _pageId => 8;
    }
}
