/*
 * Checks a borehole heat exchanger's input values against fixed ranges and reports them one
 * property at a time. A caller assigns the object through Candidate. Each single check, or Check
 * for all of them, then passes it with a property selector to the inherited CheckValue, which
 * applies the rules the constructor registers. Candidate must therefore be set before any check is
 * called.
 */
using FluentValidation;
using System.Collections.Generic;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Models
{
    public class ErdwaermesondeValidator : ModelItemValidator<Erdwaermesonde>, IModelCheckable
    {
        /// <summary>
        /// Written only through Candidate's setter and read by the check methods; it stays null
        /// until a candidate is assigned.
        /// </summary>
        private Erdwaermesonde _candidate;

        /// <summary>
        /// Returns CheckValue's boolean for this one property without collecting messages; the
        /// other single-property checks below work the same way.
        /// </summary>
        public bool CheckSpezEntzugsleistung()
        {
            return CheckValue(Candidate, c => c.SpezEntzugsleistung);
        }

        public bool CheckMaxBohrtiefe()
        {
            return CheckValue(Candidate, c => c.MaxBohrtiefe);
        }

        public bool CheckBohrtiefe()
        {
            return CheckValue(Candidate, c => c.Bohrtiefe);
        }

        public bool CheckBohrlochdurchmesser()
        {
            return CheckValue(Candidate, c => c.Bohrlochdurchmesser);
        }

        public bool CheckAnteilGlykol()
        {
            return CheckValue(Candidate, c => c.AnteilGlykol);
        }

        public bool CheckErdreichTemperatur()
        {
            return CheckValue(Candidate, c => c.ErdreichTemperatur);
        }

        public Erdwaermesonde Candidate 
        { 
            // The getter is private, so outside code can assign a candidate but only this
            // validator reads it back.
            private get 
            { 
                return _candidate; 
            }
            set 
            { 
                _candidate = value; 
            }
        }

        public ErdwaermesondeValidator()
        {
            // Both bounds are inclusive: 15 and 100 pass, while 14.9 or 100.1 fail, each with its
            // own message.
            RuleFor(ews => ews.SpezEntzugsleistung).GreaterThanOrEqualTo(15).WithMessage(Resources.RS_ErdwaermesondeSpezEntzugsleistungGroesserGleich).LessThanOrEqualTo(100).WithMessage(Resources.RS_ErdwaermesondeSpezEntzugsleistungKleinerGleich);
          

            // Besides the fixed range above 0 up to 400, the depth may not exceed the candidate's
            // own MaxBohrtiefe; Bohrtiefe 150 with MaxBohrtiefe 100 fails only this third rule.
            RuleFor(ews => ews.Bohrtiefe).GreaterThan(0).WithMessage(Resources.RS_ErdwaermesondeBohrtiefeGroesserGleich).LessThanOrEqualTo(400).WithMessage(Resources.RS_ErdwaermesondeBohrtiefeKleinerGleich).Must( (ews, Bohrtiefe) => Bohrtiefe <= ews.MaxBohrtiefe).WithMessage(Resources.RS_ErdwaermesondeBohrtiefeKleinerGleichMaxBohrtiefe);
            RuleFor(ews => ews.MaxBohrtiefe).GreaterThan(0).WithMessage(Resources.RS_ErdwaermesondeMaxBohrtiefeGroesserAls).LessThanOrEqualTo(10000).WithMessage(Resources.RS_ErdwaermesondeMaxBohrtiefeKleinerAls);
            // These overloads take a unit string next to the message resource.
            RuleFor(ews => ews.Bohrlochdurchmesser).GreaterThanOrEqualTo(50, "mm", Resources.RS_ErdwaermesondeBohrlochdurchmesserGroesserGleich).LessThanOrEqualTo(1000, "mm", Resources.RS_ErdwaermesondeBohrlochdurchmesserKleinerGleich);
            RuleFor(ews => ews.ErdreichTemperatur).GreaterThanOrEqualTo(5, "°C", Resources.RS_ErdwaermesondeErdreichtemperaturGroesserGleich).LessThanOrEqualTo(15, "°C", Resources.RS_ErdwaermesondeErdreichtemperaturKleinerGleich);
            RuleFor(ews => ews.AnteilGlykol).GreaterThanOrEqualTo(0, "%", Resources.RS_GlykolanteilGroesserGleich).LessThanOrEqualTo(50, "%", Resources.RS_GlykolanteilKleinerGleich);


        }

        /// <summary>
        /// Runs every property check in this order and hands the shared messages list to each
        /// CheckValue call.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            CheckValue(Candidate, c => c.SpezEntzugsleistung, messages);
            CheckValue(Candidate, c => c.Bohrtiefe, messages);
            CheckValue(Candidate, c => c.Bohrlochdurchmesser, messages);
            CheckValue(Candidate, c => c.ErdreichTemperatur, messages);
            CheckValue(Candidate, c => c.MaxBohrtiefe, messages);
            CheckValue(Candidate, c => c.AnteilGlykol, messages);
        }

        protected override int _pageId => 6;
    }
}
