namespace QuareTix.GeoTSol
{
    using System;
    using Database;
    using Deklarationen.Properties;
    using FluentValidation;
    using Models;

    /// <summary>
    /// Validator for <see cref="FbWaermepumpe" />
    /// </summary>
    public class EinsatzgrenzenWaermepumpeFrameValidator : ModelItemValidator<FbWaermepumpe>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EinsatzgrenzenWaermepumpeFrameValidator"/> class.
        /// </summary>
        /// <param name="wp"><see cref="FbWaermepumpe" /> to validate.</param>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public EinsatzgrenzenWaermepumpeFrameValidator(FbWaermepumpe wp)
        {
            // The Check methods validate this stored instance, so callers pass no model to them.
            this.wp = wp;
            string messageUnit;
            double maxValue;
            double maxConstraintValue;
            // Big and Compact share one source unit and ACS (air) uses another, but all three get the
            // same bounds: every flow must lie between 100 and 500000 inclusive. The sink flows are
            // water and are checked in l/h for every class.
            if (wp.ProductClass == FbProductClass.Big || wp.ProductClass == FbProductClass.Compact)
            {
                messageUnit = Resources.m_kundm;
                maxValue = 100;
                maxConstraintValue = 500000;
            }
            else if (wp.ProductClass == FbProductClass.ACS)
            {
                messageUnit = Resources.m_second;
                maxValue = 100;
                maxConstraintValue = 500000;
            }
            else
            {
                // Any other product class throws here, so no validator is ever built for it.
                throw new ArgumentOutOfRangeException(string.Format("Product class {0} is not supported as a heat pump.", wp.ToString()));
            }

            // The bounds are inclusive. A value of exactly 100 or exactly 500000 passes.
            this.RuleFor(x => x.VpQuelleNenn)
                .GreaterThanOrEqualTo(maxValue, messageUnit, Resources.RS_WPNennvolumenstromQuellenseiteGroesserGleich)
                .LessThanOrEqualTo(maxConstraintValue, messageUnit, Resources.RS_WPNennvolumenstromQuellenseiteKleinerGleich);
            this.RuleFor(x => x.VpSenkeMax)
                .GreaterThanOrEqualTo(maxValue, Resources.m_kundm, Resources.RS_WaermepumpeEinsatzgrenzenMaxVolumenstromGroesserGleich)
                .LessThanOrEqualTo(maxConstraintValue, Resources.m_kundm, Resources.RS_WaermepumpeEinsatzgrenzenMaxVolumenstromKleinerGleich);
            // The Must comparison is strict. A rated sink flow equal to the maximum fails, for
            // example 2000 against a maximum of 2000.
            this.RuleFor(x => x.VpSenkeNenn)
                .GreaterThanOrEqualTo(maxValue, Resources.m_kundm, Resources.RS_WaermepumpeEinsatzgrenzenNennvolumenstromSenkenseiteGroesserGleich)
                .LessThanOrEqualTo(maxConstraintValue, Resources.m_kundm, Resources.RS_WaermepumpeEinsatzgrenzenNennvolumenstromSenkenseiteKleinerGleich)
                .Must((x, VolumenstromNennSenke) => x.VpSenkeMax > VolumenstromNennSenke)
                    .WithMessage(Resources.RS_WaermepumpeEinsatzgrenzenNennvolumstromSenkenseiteKleinerAlsMaxVolumenstrom);
            // The minimum must be strictly below both the rated and the maximum sink flow. Each
            // comparison has its own message. When the rated flow is below the maximum, the second
            // check can only fail together with the first.
            this.RuleFor(x => x.VpSenkeMin)
                .GreaterThanOrEqualTo(maxValue, Resources.m_kundm, Resources.RS_WaermepumpeEinsatzgrenzenVolumenstromSenkenseiteGroesserGleich)
                .LessThanOrEqualTo(maxConstraintValue, Resources.m_kundm, Resources.RS_WaermepumpeEinsatzgrenzenVolumenstromSenkenseiteKleinerGleich)
                .Must((x, VolumenstromMinSenke) => x.VpSenkeNenn > VolumenstromMinSenke)
                    .WithMessage(Resources.RS_WaermepumpeEinsatzgrenzenVolumenstromSenkenseiteKleinerAlsNennvolumenstrom)
                .Must((x, VolumenstromMinSenke) => x.VpSenkeMax > VolumenstromMinSenke)
                    .WithMessage(Resources.RS_WaermepumpeEinsatzgrenzenMinVolumestromKleinerAlsMaxVolumenstrom);
        }

        private readonly FbWaermepumpe wp;

        /// <summary>
        /// checks for all validation rules.
        /// </summary>
        /// <returns>true, if all validation rules are matched</returns>
        public bool Check()
        {
            // The && short-circuits. Checks run in the order max sink, min sink, rated source,
            // rated sink, and stop at the first one that fails, so later properties are not
            // checked then.
            return this.CheckVpMaxSenke() && this.CheckVpMinSenke() && this.CheckVpNennQuelle() && this.CheckVpNennSenke();
        }

        /// <summary>
        /// Checks the maximum volume flow rate for the heat sink
        /// </summary>
        /// <returns>true, if all validation rules for VpSenkeMax are met</returns>
        public bool CheckVpMaxSenke() => this.CheckValue(this.wp, x => x.VpSenkeMax);

        /// <summary>
        /// Checks the minimum heatsink volume flow
        /// </summary>
        /// <returns>true, if all validation rules for VpSenkeMin are fulfilled</returns>
        public bool CheckVpMinSenke() => this.CheckValue(this.wp, x => x.VpSenkeMin);

        /// <summary>
        /// Checks the nominal volume flow rate for the heat source
        /// </summary>
        /// <returns>true, if all validation rules for VpQuelleNenn are met</returns>
        public bool CheckVpNennQuelle() => this.CheckValue(this.wp, x => x.VpQuelleNenn);

        /// <summary>
        /// Checks the nominal volume flow rate for the heat sink
        /// </summary>
        /// <returns>true, if all validation rules for VpSenkeNenn are met</returns>
        public bool CheckVpNennSenke() => this.CheckValue(this.wp, x => x.VpSenkeNenn);

        protected override int _pageId => -1;
    }
}
