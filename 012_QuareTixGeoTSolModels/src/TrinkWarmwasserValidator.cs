/*
 * Checks a domestic hot-water model against FluentValidation rules, each binding one property to
 * limits, a unit text and a resource message. Check adds messages for the relevant properties to a
 * caller's list, while the Check* methods return a single pass or fail per property. Both routes
 * go through CheckValue on Candidate, which must be set before any of them runs. VerbrauchBekannt
 * picks which daily consumption field is checked, and the circulation rules are set up only under
 * the condition that Zirkulation is true.
 */
#region

using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using FluentValidation;

#endregion

namespace QuareTix.GeoTSol.Models
{
    public class TrinkWarmwasserValidator : ModelItemValidator<TrinkWarmwasser>, IModelCheckable
    {
        public TrinkWarmwasserValidator()
        {
            RuleFor(tww => tww.Tagesverbrauch)
                .GreaterThanOrEqualTo(0, "l", Deklarationen.Properties.Resources.RS_TrinkWarmwasserTagesverbrauchWarmwasserGroesserGleich)
                .LessThanOrEqualTo(100000, "l", Deklarationen.Properties.Resources.RS_TrinkWarmwasserTagesverbrauchWarmwasserKleinerGleich);

            RuleFor(tww => tww.TagesverbrauchProPerson)
                .GreaterThanOrEqualTo(0, "l", Deklarationen.Properties.Resources.RS_TrinkWarmwasserTagesverbrauchWarmwasserProPersonGroesserGleich)
                .LessThanOrEqualTo(1000, "l", Deklarationen.Properties.Resources.RS_TrinkWarmwasserTagesverbrauchWarmwasserProPersonKleinerGleich);

            // The cold-water value has to be above 0.5 °C and strictly below T_soll. With T_soll
            // at 60, a February value of 60 fails the Must rule and gets its own message.
            RuleFor(tww => tww.T_KW_Februar)
                .GreaterThan(0.5, "°C", Deklarationen.Properties.Resources.RS_TrinkWarmwasserKaltwassertemperaturFebGroesserAls)
                .Must((tww, T_KW_Februar) => T_KW_Februar < tww.T_soll)
                .WithMessage(Deklarationen.Properties.Resources.RS_TrinkWarmwasserKaltwassertemperaturFebKleinerAlsSolltemperatur);

            RuleFor(tww => tww.T_KW_August)
                .GreaterThan(0.5, "°C", Deklarationen.Properties.Resources.RS_TrinkWarmwasserKaltwassertemperaturAugGroesserAls)
                .Must((tww, T_KW_August) => T_KW_August < tww.T_soll)
                .WithMessage(Deklarationen.Properties.Resources.RS_TrinkWarmwasserKaltwassertemperaturAugKleinerAlsSolltemperatur);

            RuleFor(tww => tww.T_soll)
                .GreaterThanOrEqualTo(30, "°C", Deklarationen.Properties.Resources.RS_TrinkWarmwasserSolltemperaturWarmwasserGroesserGleich)
                .LessThanOrEqualTo(95, "°C", Deklarationen.Properties.Resources.RS_TrinkWarmwasserSolltemperaturWarmwasserKleinerGleich);

            // The three When blocks share one condition. If Zirkulation is false, none of the
            // length, loss or spread rules are applied, so out-of-range circulation values go
            // unreported.
            When(tww => tww.Zirkulation, () =>
            {
                RuleFor(tww => tww.Zirk_Laenge)
                    .GreaterThanOrEqualTo(1, "m", Deklarationen.Properties.Resources.RS_LaengeZirkulationsleitungGroesserGleich)
                    .LessThanOrEqualTo(1000, "m", Deklarationen.Properties.Resources.RS_LaengeZirkulationsleitungKleinerGleich);
            });
            When(tww => tww.Zirkulation, () =>
            {
                RuleFor(tww => tww.Zirk_SpezVerluste)
                    .GreaterThanOrEqualTo(0.01, "W/(m·K)", Deklarationen.Properties.Resources.RS_SpezVerlusteZirkulationGroesserGleich)
                    .LessThanOrEqualTo(10, "W/(m·K)", Deklarationen.Properties.Resources.RS_SpezVerlusteZirkulationKleinerGleich);
            });
            When(tww => tww.Zirkulation, () =>
            {
                // Besides its own 0.1 to 20 K range, the spread must stay below T_soll minus the
                // SI conversion of 20 °C. This comparison is only meaningful if T_soll is held in
                // the same unit that ToSIvalue returns.
                RuleFor(tww => tww.Zirk_Spreizung)
                    .GreaterThanOrEqualTo(0.1, "K", Deklarationen.Properties.Resources.RS_SpreizungZirkulationGroesserGleich)
                    .LessThanOrEqualTo(20, "K", Deklarationen.Properties.Resources.RS_SpreizumgZirkulationKleinerGleich)
                    .Must((tww, x) => x < tww.T_soll - UnitConvert.ToSIvalue(20, Unit.Celsius), Deklarationen.Properties.Resources.RS_SpreizungZirkulationKleinerAlsSolltemperatur);
            });
        }

        /// <summary>
        /// Only the getter is private, so outside code can set this but not read it. Check,
        /// CheckTagesverbrauch and CheckTagesverbrauchProPerson read VerbrauchBekannt directly and
        /// throw a NullReferenceException if it was never set.
        /// </summary>
        public TrinkWarmwasser Candidate { private get; set; }

        /// <summary>
        /// Exactly one of the two consumption fields is checked, depending on VerbrauchBekannt. The
        /// temperature and circulation properties are passed to CheckValue on every call.
        /// </summary>
        public void Check(System.Collections.Generic.List<StatusMessage> messages)
        {
            if (Candidate.VerbrauchBekannt)
            {
                CheckValue(Candidate, t => t.Tagesverbrauch, messages);
            }
            else
            {
                CheckValue(Candidate, t => t.TagesverbrauchProPerson, messages);
            }

            CheckValue(Candidate, t => t.T_KW_Februar, messages);
            CheckValue(Candidate, t => t.T_KW_August, messages);
            CheckValue(Candidate, t => t.T_soll, messages);
            CheckValue(Candidate, t => t.Zirk_Laenge, messages);
            CheckValue(Candidate, t => t.Zirk_Spreizung, messages);
            CheckValue(Candidate, t => t.Zirk_SpezVerluste, messages);
        }

        #region IModelCheckable

        /// <summary>
        /// If consumption is given per person instead, this returns true without validating. That
        /// keeps the unused total field from ever causing a failure.
        /// </summary>
        public bool CheckTagesverbrauch()
        {
            if (Candidate.VerbrauchBekannt)
            {
                return CheckValue(Candidate, c => c.Tagesverbrauch, null);
            }

            return true;
        }

        public bool CheckTagesverbrauchProPerson()
        {
            if (!Candidate.VerbrauchBekannt)
            {
                return CheckValue(Candidate, c => c.TagesverbrauchProPerson, null);
            }

            return true;
        }

        /// <summary>
        /// Passing null in place of a message list leaves the boolean result of CheckValue as the
        /// only outcome.
        /// </summary>
        public bool CheckT_KW_Februar()
        {
            return CheckValue(Candidate, c => c.T_KW_Februar, null);
        }

        public bool CheckT_KW_August()
        {
            return CheckValue(Candidate, c => c.T_KW_August, null);
        }

        public bool CheckT_soll()
        {
            return CheckValue(Candidate, c => c.T_soll, null);
        }

        public bool CheckZirkLaenge()
        {
            return CheckValue(Candidate, c => c.Zirk_Laenge, null);
        }

        public bool CheckZirkSpreizung()
        {
            return CheckValue(Candidate, c => c.Zirk_Spreizung, null);
        }

        public bool CheckZirkSpezVerluste()
        {
            return CheckValue(Candidate, c => c.Zirk_SpezVerluste, null);
        }

        protected override int _pageId => 4;

        #endregion
    }
}
