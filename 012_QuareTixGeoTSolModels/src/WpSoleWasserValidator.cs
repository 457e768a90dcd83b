/*
 * Defines range rules for two FbWaermepumpe fields and runs them against an assigned Candidate.
 * The constructor registers the rules, a caller sets Candidate, and then either Check fills a
 * message list or one of the two boolean methods tests a single field, all through the base
 * class's CheckValue.
 */
using System.Collections.Generic;

using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Deklarationen;

using FluentValidation;

namespace QuareTix.GeoTSol.Models
{
    public class WpSoleWasserValidator : ModelItemValidator<FbWaermepumpe>, IModelCheckable
    {
        private FbWaermepumpe candidate;

        /// <summary>
        /// Only the setter is public, so callers must assign Candidate before Check or either
        /// boolean method runs, since each of them reads it.
        /// </summary>
        public FbWaermepumpe Candidate
        {
            private get { return candidate; }
            set { candidate = value; }
        }

        public WpSoleWasserValidator() : base()
        {
            // Bounds are inclusive: 5 and 1000 pass, while 4 or 1001 fail with their own messages.
            RuleFor(x => x.SolepumpeElLeistung)
                .GreaterThanOrEqualTo(5).WithMessage(Resources.RS_WpSoleWasserNennleistungSolepumpeGroesserGleich)
                .LessThanOrEqualTo(1000).WithMessage(Resources.RS_WpSoleWasserNennleistungSolepumpeKleinerGleich);
            // Here the limits 1 to 500000 are passed with the unit "l/h" through the base's
            // overloads.
            RuleFor(x => x.VpQuelleNenn)
                .GreaterThanOrEqualTo(1, "l/h", Resources.RS_VolumenstromSolepumpeGroesserGleich)
                .LessThanOrEqualTo(500000, "l/h", Resources.RS_VolumenstromSolepumpeKleinerGleich);
        }

        /// <summary>
        /// Checks VpQuelleNenn before SolepumpeElLeistung and adds results to the caller's list.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            CheckValue(Candidate, e => e.VpQuelleNenn, messages, 6);
            CheckValue(Candidate, e => e.SolepumpeElLeistung, messages, 6);
        }

        public bool CheckNennleistungSolepumpe()
        {
            // Tests only SolepumpeElLeistung and returns the result without collecting messages.
            return CheckValue(Candidate, e => e.SolepumpeElLeistung);
        }

        public bool CheckVolumenstromSolepumpe()
        {
            return CheckValue(Candidate, e => e.VpQuelleNenn);
        }

        protected override int _pageId
        {
            get { return 5; }
        }
    }
}
