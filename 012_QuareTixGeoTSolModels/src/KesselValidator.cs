/*
 * Validates a boiler record's Nennleistung. The constructor registers one rule: the value must be
 * above 0 and at most 1000 kW. CheckNennleistung and Check both run that rule through CheckValue
 * against the object last given to Candidate, so Candidate has to be set first. CheckNennleistung
 * passes no message list and returns the result, while Check adds to the caller's list.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FluentValidation;
using System.Data.Common;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
    public class KesselValidator : ModelItemValidator<FbKessel>, IModelCheckable
    {
        private FbKessel _candidate;

        public bool CheckNennleistung()
        {
            FbKessel candidate = Candidate;
            return CheckValue(candidate, e => e.Nennleistung, (List<StatusMessage>) null);
        }

        public void Check(List<StatusMessage> messages)
        {
            FbKessel candidate = Candidate;
            CheckValue(candidate, e => e.Nennleistung, messages);
        }

        public FbKessel Candidate
        {
            // Candidate can be assigned from outside but read only inside the validator.
            private get => _candidate;
            set => _candidate = value;
        }

        public KesselValidator()
        {
            RuleFor(e => e.Nennleistung)
                .GreaterThan(0.0, "kW", Resources.RS_KesselleistungGroesserAls)
                .LessThanOrEqualTo(1000.0, "kW", Resources.RS_KesselleistungKleinerAls);
        }

        protected override int _pageId => 5;
    }
}
