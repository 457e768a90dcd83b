/*
 * Checks one field of an FbWaermepumpe, the nominal source flow VpQuelleNenn. Candidate must be
 * set before a check runs. CheckVolumenstromGrundwasserpumpe passes null in place of a list, while
 * Check adds its results to the caller's list.
 */
using System.Collections.Generic;
using FluentValidation;
using Model = QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public class WpWasserWasserValidator : ModelItemValidator<Database.FbWaermepumpe>, IModelCheckable
    {
        public Database.FbWaermepumpe Candidate { private get; set; }

        public bool CheckVolumenstromGrundwasserpumpe()
        {
            return CheckValue(Candidate, (Database.FbWaermepumpe x) => x.VpQuelleNenn, null);
        }


        public WpWasserWasserValidator()
        {
            // Both ends are inclusive, so 1 and 500000 pass while 0 fails.
            RuleFor(x => x.VpQuelleNenn)
                .GreaterThanOrEqualTo(1, "l/h",
                Deklarationen.Properties.Resources.RS_VolumenstromSolepumpeGroesserGleich)
                .LessThanOrEqualTo(500000, "l/h",
                Deklarationen.Properties.Resources.RS_VolumenstromSolepumpeKleinerGleich);
        }

        public void Check(List<StatusMessage> messages)
        {
            CheckValue(Candidate, x => x.VpQuelleNenn, messages);
        }

        protected override int _pageId => 5;
    }
}
