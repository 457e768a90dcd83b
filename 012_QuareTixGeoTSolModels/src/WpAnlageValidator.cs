/*
 * Validates heat-pump plant settings with FluentValidation rules whose temperature and share
 * ranges are switched on or off by the operating mode. The constructor registers every rule once.
 * Check and the single-property methods then run those rules against Candidate, so a caller
 * assigns Candidate before calling them. The extension class sorts operating modes into bivalent,
 * monoenergetic and parallel groups, and the When conditions use the first two.
 */
using QuareTix.Common;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FluentValidation;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
    public class WpAnlageValidator : ModelItemValidator<WpAnlage>, IModelCheckable
    {
        WpAnlage _candidate;
        /// <summary>
        /// Outside code can only assign the model under test; only this class reads it back.
        /// </summary>
        public WpAnlage Candidate
        {
            private get { return _candidate; }
            set { _candidate = value; }
        }

        public WpAnlageValidator()
        {
            // The shutdown temperature with the heating rod is limited to -30 to 20 °C, and only
            // in monoenergetic part-parallel mode.
            RuleFor(c => c.TempWpAusUnterMitHeizstab).GreaterThanOrEqualTo(-30, "°C", Resources.RS_WpAnlageAusschalttemperaturWaermepumpeGroesserGleich).When(wp => wp.Betriebsweise == WpBetriebsweise.MonoenergetischTeilparallel)
                .LessThanOrEqualTo(20, "°C", Resources.RS_WpAnlageAusschalttemperaturWaermepumpeKleinerGleich).When(wp => wp.Betriebsweise == WpBetriebsweise.MonoenergetischTeilparallel);

            // This range holds in every mode except monovalent. For example, monoenergetic
            // parallel with -35 °C breaks the lower bound.
            RuleFor(c => c.TempZusatzheizungAusUeber).GreaterThanOrEqualTo(-30, "°C", Resources.RS_WpAnlageEinschalttemperaturZusatzheizungGroesserGleich).When(wp => wp.Betriebsweise != WpBetriebsweise.Monovalent)
                .LessThanOrEqualTo(20, "°C", Resources.RS_WpAnlageEinschalttemperaturZusatzheizungKleinerGleich).When(wp => wp.Betriebsweise != WpBetriebsweise.Monovalent);

            RuleFor(c => c.TempWpAusUnterMitKessel).GreaterThanOrEqualTo(-30, "°C", Resources.RS_WpAnlageAusschalttemperaturWaermepumpeGroesserGleich).When(wp => wp.Betriebsweise == WpBetriebsweise.BivalentTeilparallel)
                .LessThanOrEqualTo(20, "°C", Resources.RS_WpAnlageAusschalttemperaturWaermepumpeKleinerGleich).When(wp => wp.Betriebsweise == WpBetriebsweise.BivalentTeilparallel);

            // This repeats the same -30 to 20 °C range and messages under the bivalent condition.
            RuleFor(c => c.TempZusatzheizungAusUeber).GreaterThanOrEqualTo(-30, "°C", Resources.RS_WpAnlageEinschalttemperaturZusatzheizungGroesserGleich).When(wp => wp.Betriebsweise.IsBivalent())
                .LessThanOrEqualTo(20, "°C", Resources.RS_WpAnlageEinschalttemperaturZusatzheizungKleinerGleich).When(wp => wp.Betriebsweise.IsBivalent());

            // Beyond the range, the Must compares the boiler-off temperature with the
            // heat-pump-off temperature and passes when it is equal or higher. For example, 5
            // against 8 fails, and 8 against 8 passes.
            RuleFor(c => c.TempKesselAusUeber).GreaterThanOrEqualTo(-30, "°C", Resources.RS_WpAnlageKesselAusserBetriebUeber).When(wp => wp.Betriebsweise.IsBivalent())
                .LessThanOrEqualTo(20, "°C", Resources.RS_WpAnlageKesselAusserBetriebUnter).When(wp => wp.Betriebsweise.IsBivalent())
                .Must((wp, TempKesselAusUeber) => TempKesselAusUeber >= wp.TempWpAusUnterMitKessel).WithMessage(Resources.RS_WpAnlageKesselAusKleinerWaermepumpeAus).When(wp => wp.Betriebsweise == WpBetriebsweise.BivalentTeilparallel);

            // The heat pump's output share at the design outside temperature must lie between 30
            // and 100 %, and only the three monoenergetic modes are checked.
            RuleFor(c => c.WpLeistungsanteilBeiNormaussentemp).GreaterThanOrEqualTo(30, "%", Resources.RS_WpLeistungsanteilBeiNormaussentemperaturGroesserGleich).When(wp => wp.Betriebsweise.IsMonoenergetisch())
                .LessThanOrEqualTo(100, "%", Resources.RS_WpLeistungsanteilBeiNormaussentemperaturKleinerGleich).When(wp => wp.Betriebsweise.IsMonoenergetisch());
        }
        /// <summary>
        /// Adds any findings for the five validated properties to the caller's list. Only the share
        /// check passes UI source, error category and 11 explicitly.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            CheckValue(Candidate, c => c.TempZusatzheizungAusUeber, messages);
            CheckValue(Candidate, c => c.TempWpAusUnterMitHeizstab, messages);
            CheckValue(Candidate, c => c.TempKesselAusUeber, messages);
            CheckValue(Candidate, c => c.TempWpAusUnterMitKessel, messages);
            CheckValue(Candidate, c => c.WpLeistungsanteilBeiNormaussentemp, messages, MessageSource.UI, MessageCategory.Error, 11);
        }
        /// <summary>
        /// Each of these bool variants checks one property without collecting messages and mirrors
        /// one call in Check.
        /// </summary>
        public bool CheckTempZusatzheizungAusUeber()
        {
            return CheckValue(Candidate, c => c.TempZusatzheizungAusUeber);
        }
        public bool CheckTempWpAusMitHeizstab()
        {
            return CheckValue(Candidate, c => c.TempWpAusUnterMitHeizstab);
        }
        public bool CheckTempKesselAusUeber()
        {
            return CheckValue(Candidate, c => c.TempKesselAusUeber);
        }
        public bool CheckTempWpAusMitKessel()
        {
            return CheckValue(Candidate, c => c.TempWpAusUnterMitKessel);
        }
        public bool CheckWpLeistungsanteilBeiNormaussentemp()
        {
            return CheckValue(Candidate, c => c.WpLeistungsanteilBeiNormaussentemp);
        }
        /// <summary>
        /// Supplies 7 as the page identifier that the base class requires.
        /// </summary>
        protected override int _pageId => 7;
    }

    public static class WpBetriebsweiseExtensions
    {
        /// <summary>
        /// Gibt true, wenn die Wärmepumpe eine Bivalenz-Betriebsweise hat.
        /// </summary>
        public static bool IsBivalent(this WpBetriebsweise betriebsweise)
        {
            // Monovalent falls in none of these groups.
            return betriebsweise == WpBetriebsweise.BivalentParallel
                || betriebsweise == WpBetriebsweise.BivalentAlternativ
                || betriebsweise == WpBetriebsweise.BivalentTeilparallel;
        }

        /// <summary>
        /// Gibt true, wenn die Wärmepumpe eine monoenergetische Betriebsweise hat.
        /// </summary>
        public static bool IsMonoenergetisch(this WpBetriebsweise betriebsweise)
        {
            // The check has to match one of the three monoenergetic modes, so bivalent and
            // monovalent return false.
            return betriebsweise == WpBetriebsweise.MonoenergetischAlternativ
                || betriebsweise == WpBetriebsweise.MonoenergetischParallel
                || betriebsweise == WpBetriebsweise.MonoenergetischTeilparallel;
        }

        /// <summary>
        /// Gibt true, wenn die Wärmepumpe eine parallele Betriebsweise hat.
        /// </summary>
        public static bool IsParallel(this WpBetriebsweise betriebsweise)
        {
            // Only the two plain parallel modes qualify. Part-parallel and alternative modes
            // return false.
            return betriebsweise == WpBetriebsweise.BivalentParallel
                || betriebsweise == WpBetriebsweise.MonoenergetischParallel;
        }
    }
}
