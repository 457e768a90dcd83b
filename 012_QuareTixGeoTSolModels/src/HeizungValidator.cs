using QuareTix.GeoTSol.Deklarationen;
using FluentValidation;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Validator for the heating entity.
    /// </summary>
    public class HeizungValidator: ModelItemValidator<Heizung>, IModelCheckable
    {
        #region Properties

        /// <summary>
        /// Gets the candidate.
        /// </summary>
        public Heizung Candidate { get; set; }

        /// <summary>
        /// Gets the validator page.
        /// </summary>
        protected override int _pageId
        {
            // Page number used by the base class for the reported messages.
            get { return 3; }
        }

        #endregion
        
        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="HeizungValidator"/> class.
        /// </summary>
        public HeizungValidator() 
            : base()
        {
            this.RuleFor(x => x.AnteilNT).
                GreaterThanOrEqualTo(0.0, "%", Deklarationen.Properties.Resources.RS_HeizungAnteilNiedertemperaturheizungGroesserGleich).
                LessThanOrEqualTo(100.0, "%", Deklarationen.Properties.Resources.RS_HeizungAnteilNiedertemperaturheizungKleinerGleich);

            // These rules run only when the low-temperature share is above zero, so with a share
            // of 0 the low-temperature flow and return values are not checked at all and may hold
            // anything.
            this.When(hzg => (hzg.AnteilNT > 0.0),
                () =>
                {
                    // The low-temperature flow must sit at least 5 above the room temperature and
                    // at least 2 above its own return; e.g. room 20 and return 30 allow any flow
                    // from 32 up to the cap of 40.
                    this.RuleFor(x => x.TVorlaufNT).Must((hzg, x) => (x >= (hzg.Rauminnentemperatur + 5.0))).
                        WithMessage(Deklarationen.Properties.Resources.RS_HeizungVorlauftemperaturNiedertemperaturheizungGroesserGleichRauminnentemperatur).
                        LessThanOrEqualTo(40.0, "°C", Deklarationen.Properties.Resources.RS_HeizungVorlauftemperaturNiedertemperaturheizungKleinerGleich).
                        Must((hzg, TVorlaufNT) => ((TVorlaufNT - hzg.TRuecklaufNT) >= 2.0), 2.0, "K", Deklarationen.Properties.Resources.RS_HeizungVorlauftemperaturGroesserAlsRuecklauftemperatur);

                    // The low-temperature return must be at least 2 above the room temperature and
                    // at most 37, which keeps 2 of headroom below the flow cap of 40.
                    this.RuleFor(x => x.TRuecklaufNT).Must((hzg, x) => (x >= (hzg.Rauminnentemperatur + 2.0))).
                        WithMessage(Deklarationen.Properties.Resources.RS_HeizungRuecklauftemperaturNiedertemperaturheizungGroesserGleichRaumtemperatur).
                        LessThanOrEqualTo(37.0, "°C", Deklarationen.Properties.Resources.RS_HeizungRuecklauftemperaturNiedertemperaturheizungKleinerGleich);
                });

            // The high-temperature rules apply only when the high-temperature share is above zero;
            // a share of exactly 0 leaves both temperatures unchecked. Nothing here checks that
            // the two shares add up to 100.
            this.When(hzg => hzg.AnteilHT > 0.0,
                () =>
                {
                    // The high-temperature flow must lie in 35..70 and exceed its return by at
                    // least 10; e.g. a return of 55 needs a flow of 65 to 70, and a return above
                    // 60 can never pass.
                    this.RuleFor(x => x.TVorlaufHT).GreaterThanOrEqualTo(35.0, "°C", Deklarationen.Properties.Resources.RS_HeizungVorlauftemperaturHochtemperaturheizungGroesserGleich).
                        LessThanOrEqualTo(70.0, "°C", Deklarationen.Properties.Resources.RS_HeizungVorlauftemperaturHochtemperaturheizungKleinerGleich).
                        Must((hzg, TVorlaufHT) => ((TVorlaufHT - hzg.TRuecklaufHT) >= 10.0), 10.0, "K", Deklarationen.Properties.Resources.RS_HeizungVorlauftemperaturGroesserAlsRuecklauftemperatur);

                    // Return range 27..65; its lower bound of 27 plus the spread of 10 meets the
                    // flow lower bound of 35 only from a return of 25, so in practice the flow
                    // bound of 35 and the spread decide the lowest usable pair.
                    this.RuleFor(x => x.TRuecklaufHT).GreaterThanOrEqualTo(27.0, "°C", Deklarationen.Properties.Resources.RS_HeizungRuecklauftemperaturHochtemperaturheizungGroesserGleich).
                        LessThanOrEqualTo(65.0, "°C", Deklarationen.Properties.Resources.RS_HeizungRuecklauftemperaturHochtemperaturheizungKleinerGleich);
                });

            // The heating load is checked only when the demand input mode is set to heating load;
            // in any other mode its value is ignored.
            this.RuleFor(x => x.Heizlast).GreaterThanOrEqualTo(0.0, "kW", Deklarationen.Properties.Resources.RS_HeizungHeizlastGroesserGleich).
                LessThanOrEqualTo(1000.0, "kW", Deklarationen.Properties.Resources.RS_HeizungHeizlastKleinerGleich).
                When(x => (x.Bedarfseingabe == HeizungBedarfseingabe.Heizlast));

            // The annual output is always checked, whatever the demand input mode; 0 is allowed. Its
            // limit of 10000 MWh matches the heating load of at most 1000 kW (8760 MWh in a year).
            this.RuleFor(x => x.ErzeugerabgabeJahressumme).GreaterThanOrEqualTo(0.0, "MWh", Deklarationen.Properties.Resources.RS_HeizungErzeugerwaermeabgabeJahressummeGroesserGleich).
                LessThanOrEqualTo(10000.0, "MWh", Deklarationen.Properties.Resources.RS_HeizungErzeugerwaermeabgabeJahressummeKleinerGleich);

            // The floor area must be strictly positive, so 0 is rejected.
            this.RuleFor(x => x.BeheizteNutzflaeche).GreaterThan(0.0, "m²", Deklarationen.Properties.Resources.RS_HeizungBeheizteNutzflaecheGroesserAls).
                LessThanOrEqualTo(30000.0, "m²", Deklarationen.Properties.Resources.RS_HeizungBeheizteNutzflaecheKleinerGleich);

            this.RuleFor(x => x.Rauminnentemperatur).GreaterThan(0.0, "°C", Deklarationen.Properties.Resources.RS_HeizungRauminnentermperaturGroesserAls).
                LessThanOrEqualTo(35.0, "°C", Deklarationen.Properties.Resources.RS_HeizungRauminnentermperaturKleinerGleich);

            this.RuleFor(x => x.Heizgrenztemperatur).GreaterThan(0.0, "°C", Deklarationen.Properties.Resources.RS_HeizungfHeizgrenztemperaturGroesserAls).
                LessThanOrEqualTo(25.0, "°C", Deklarationen.Properties.Resources.RS_HeizungfHeizgrenztemperaturKleinerGleich);

            // The design outdoor temperature excludes -20 itself but allows 10.
            this.RuleFor(x => x.Normaussentemperatur).GreaterThan(-20.0, "°C", Deklarationen.Properties.Resources.RS_NormaussentemperaturGroesserAls).
                LessThanOrEqualTo(10.0, "°C", Deklarationen.Properties.Resources.RS_NormaussentemperaturKleinerAls);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks defined rules for percental fraction of the heating system.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckAnteilNT()
        {
            // Candidate must be set before any check method is called.
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.AnteilNT);
        }

        /// <summary>
        /// Checks defined rules for feed line temperature of the heating system low temperature distribution part.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckTVorlaufNT()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.TVorlaufNT);
        }

        /// <summary>
        /// Checks defined rules for return temperature of the heating system low temperature distribution part.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckTRuecklaufNT()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.TRuecklaufNT);
        }

        /// <summary>
        /// Checks defined rules for feed line temperature of the heating system high temperature distribution part.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckTVorlaufHT()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.TVorlaufHT);
        }

        /// <summary>
        /// Checks defined rules for return temperature of the heating system high temperature distribution part.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckTRuecklaufHT()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.TRuecklaufHT);
        }

        /// <summary>
        /// Checks defined rules for heating load of the heating system.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckHeizlast()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.Heizlast);
        }

        /// <summary>
        /// Checks defined rules for annual heating energy rate.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckErzeugerabgabeJahressumme()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.ErzeugerabgabeJahressumme);
        }

        /// <summary>
        /// Checks defined rules for living area of this building.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckBeheizteNutzflaeche()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.BeheizteNutzflaeche);
        }

        /// <summary>
        /// Checks defined rules for internal space temperature.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckRauminnentemperatur()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.Rauminnentemperatur);
        }

        /// <summary>
        /// Checks defined rules for heating bound temperature of this building.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckHeizgrenztemperatur()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.Heizgrenztemperatur);
        }

        /// <summary>
        /// Checks defined rules for norm outdoor temperature.
        /// </summary>
        /// <returns>True if the entity fulfills all requirements.</returns>
        public bool CheckNormaussentemperatur()
        {
            Heizung hzg = this.Candidate;

            return this.CheckValue(hzg, hzg0 => hzg0.Normaussentemperatur);
        }

        /// <summary>
        /// Checks a heating input <see cref="HeizungValidator.Candidate"/> for validity.
        /// </summary>
        /// <param name="messages">A status message collection for this check.</param>
        public void Check(List<StatusMessage> messages)
        {
            // Each property is checked on its own and its messages are added to the list; a
            // failing property does not stop the following ones.
            this.CheckValue(this.Candidate, hzg => hzg.AnteilNT, messages);
            this.CheckValue(this.Candidate, hzg => hzg.TVorlaufNT, messages);
            this.CheckValue(this.Candidate, hzg => hzg.TRuecklaufNT, messages);
            // The high-temperature values are checked even when that share is zero, but their
            // rules are skipped then by the condition above.
            this.CheckValue(this.Candidate, hzg => hzg.TVorlaufHT, messages);
            this.CheckValue(this.Candidate, hzg => hzg.TRuecklaufHT, messages);
            this.CheckValue(this.Candidate, hzg => hzg.Heizlast, messages);
            this.CheckValue(this.Candidate, hzg => hzg.ErzeugerabgabeJahressumme, messages);
            this.CheckValue(this.Candidate, hzg => hzg.BeheizteNutzflaeche, messages);
            this.CheckValue(this.Candidate, hzg => hzg.Rauminnentemperatur, messages);
            this.CheckValue(this.Candidate, hzg => hzg.Heizgrenztemperatur, messages);
            this.CheckValue(this.Candidate, hzg => hzg.Normaussentemperatur, messages);
        }
        #endregion
    }
}
