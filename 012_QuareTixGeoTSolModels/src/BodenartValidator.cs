/*
 * Holds FluentValidation rules for three fields of an FbBodenart. Dichte is not checked. Candidate
 * must be set before any check runs. Each Check* method tests one field and passes null where
 * Check passes its message list. Check runs all three fields in turn and adds its results to the
 * caller's list.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using FluentValidation;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
    public class BodenartValidator : ModelItemValidator<FbBodenart>, IModelCheckable
    {
        public bool CheckWaermekapazitaet()
        {
            return CheckValue(Candidate, x => x.Waermekapazitaet, null);
        }

        public bool CheckLeitfaehigkeit()
        {
            return CheckValue(Candidate, x => x.Leitfaehigkeit, null);
        }

        public bool CheckWasseranteil()
        {
            return CheckValue(Candidate, x => x.Wasseranteil, null);
        }

        private FbBodenart _candidate;
        public FbBodenart Candidate
        {
            // The getter is private, so callers can set Candidate but cannot read it back.
            private get
            {
                return _candidate;
            }
            set
            {
                _candidate = value;
            }
        }

        public BodenartValidator()
        {
            // Heat capacity must lie from 0 to 1000 and conductivity from 0 to 100, with both ends
            // allowed. Water content uses GreaterThan, so 0 fails while 0.5 and 100 pass.
            RuleFor(x => (double)x.Waermekapazitaet)
                .GreaterThanOrEqualTo(0, "MJ/(m³·K)",
                Deklarationen.Properties.Resources.RS_SpezWaermekapazitaetErdreichGroesserGleich)
                .LessThanOrEqualTo(1000, "MJ/(m³·K)",
                Deklarationen.Properties.Resources.RS_SpezWaermekapazitaetErdreichKleinerGleich);
            RuleFor(x => (double)x.Leitfaehigkeit)
                .GreaterThanOrEqualTo(0, "W/(m·K)",
                Deklarationen.Properties.Resources.RS_LeitfaehigkeitErdreichGroesserGleich)
                .LessThanOrEqualTo(100, "W/(m·K)",
                Deklarationen.Properties.Resources.RS_LeitfaehigkeitErdreichKleinerGleich);
            RuleFor(x => (double)x.Wasseranteil)
                .GreaterThan(0, "%",
                Deklarationen.Properties.Resources.RS_WasseranteilErdreichGroesserGleich)
                .LessThanOrEqualTo(100, "%",
                Deklarationen.Properties.Resources.RS_WasseranteilErdreichKleinerGleich);
        }

        public void Check(List<StatusMessage> messages)
        {
            // These are separate statements, so all three fields are checked even when an earlier
            // one fails.
            CheckValue(Candidate, x => x.Waermekapazitaet, messages);
            CheckValue(Candidate, x => x.Leitfaehigkeit, messages);
            CheckValue(Candidate, x => x.Wasseranteil, messages);
        }

        protected override int _pageId => -1;
    }
}
