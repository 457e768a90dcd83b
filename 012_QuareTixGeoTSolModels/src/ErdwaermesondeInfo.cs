/*
 * Describes a borehole heat exchanger as a heat source by wrapping an Erdwaermesonde value object.
 * Each time Werte is assigned, six ModelValue wrappers are rebuilt around it, each reading and
 * writing one field with a fixed quantity, number of decimal places and unit, and the validator is
 * pointed at the new object. Check and Retranslate keep the validator aligned with Werte. Copy
 * produces an independent clone, and UIEquals compares two instances field by field.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public class ErdwaermesondeInfo : WaermequelleInfo
    {
        #region Properties
 
        /// <summary>
        /// Backing store for Werte; the wrappers below read and write this same object, so edits
        /// through them change it in place.
        /// </summary>
        private Erdwaermesonde _werte;
        public Erdwaermesonde Werte
        {
            get { return _werte; }
            set
            {
                _werte = value;
                // The constructor assigns Werte before it creates the validator, so Validator is
                // still null on that first call.
                if (Validator != null)
                {
                    Validator.Candidate = value;
                }
                // RefreshMyDerivedValueProperties
                SpezEntzugsleistung = new ModelValue<Erdwaermesonde>(
                    Werte,
                    (werte) => werte.SpezEntzugsleistung,
                    ((werte, d) => werte.SpezEntzugsleistung = d))
                {
                    Quantity = Quantity.SpezEntzugsleistung,
                    Places = 1,
                    TSolUnit = Unit.WattProMeter
                };
                MaxBohrtiefe = new ModelValue<Erdwaermesonde>(
                    Werte,
                    (werte) => werte.MaxBohrtiefe,
                    ((werte, d) => werte.MaxBohrtiefe = d))
                {
                    // MaxBohrtiefe is shown with 0 decimal places, while Bohrtiefe below uses 1,
                    // even though both are lengths in metres.
                    Quantity = Quantity.Laenge,
                    Places = 0,
                    TSolUnit = Unit.Meter
                };
                Bohrtiefe = new ModelValue<Erdwaermesonde>(
                    Werte,
                    (werte) => werte.Bohrtiefe,
                    ((werte, d) => werte.Bohrtiefe = d))
                {
                    Quantity = Quantity.Laenge,
                    Places = 1,
                    TSolUnit = Unit.Meter
                };
                Bohrlochdurchmesser = new ModelValue<Erdwaermesonde>(
                    Werte,
                    (werte) => werte.Bohrlochdurchmesser,
                    ((werte, d) => werte.Bohrlochdurchmesser = d))
                {
                    Quantity = Quantity.Bohrlochdurchmesser,
                    Places = 0,
                    TSolUnit = Unit.Meter
                };
                AnteilGlykol = new ModelValue<Erdwaermesonde>(
                    Werte,
                    (werte) => werte.AnteilGlykol,
                    ((werte, d) => werte.AnteilGlykol = d))
                {
                    // The glycol share is a dimensionless ratio shown without decimals.
                    Quantity = Quantity.Anteil,
                    Places = 0,
                    TSolUnit = Unit.Dimensionslos
                };
                ErdreichTemperatur = new ModelValue<Erdwaermesonde>(
                    Werte,
                    (werte) => werte.ErdreichTemperatur,
                    ((werte, d) => werte.ErdreichTemperatur = d))
                {
                    Quantity = Quantity.Temperatur,
                    Places = 1,
                    TSolUnit = Unit.Celsius
                };
            }
        }

        /// <summary>
        /// The wrappers are not serialized; Werte is, and assigning it during deserialization
        /// recreates them through the setter.
        /// </summary>
        [XmlIgnore]
        public ModelValue<Erdwaermesonde> SpezEntzugsleistung { get; private set; }
        [XmlIgnore]
        public ModelValue<Erdwaermesonde> MaxBohrtiefe { get; private set; }
        [XmlIgnore]
        public ModelValue<Erdwaermesonde> Bohrtiefe { get; private set; }
        [XmlIgnore]
        public ModelValue<Erdwaermesonde> Bohrlochdurchmesser { get; private set; }
        [XmlIgnore]
        public ModelValue<Erdwaermesonde> ErdreichTemperatur { get; private set; }
        [XmlIgnore]
        public ModelValue<Erdwaermesonde> AnteilGlykol { get; private set; }

        [XmlIgnore]
        public override WaermequellenTyp QuellenTyp => WaermequellenTyp.Erdwaermesonden;

        /// <summary>
        /// The caller must pass a WpSoleWasserInfo, because any other WaermepumpeInfo makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public override string GetGesamtPumpenleistungToTsolValue(WaermepumpeInfo wp)
        {
            var wpSoleWasser = (WpSoleWasserInfo)wp;
            return wpSoleWasser.NennleistungSolepumpe.ToTSolValue();
        }

        #endregion Properties


        #region Implementation

        [XmlIgnore]
        public ErdwaermesondeValidator Validator{get; private set;}

        public override void Check(List<StatusMessage> messages)
        {
            // Candidate is set again before every check, so it always holds the current Werte.
            Validator.Candidate = this.Werte;
            Validator.Check(messages);
        }
        public override void Retranslate()
        {
            // This creates a new validator, presumably so its messages use the current language.
            // It is pointed at the current values right away.
            Validator = new ErdwaermesondeValidator { Candidate = this.Werte };
        }

        #endregion Implementation

        #region Creation

        /// <summary>
        /// Werte must be assigned first so the wrappers exist, and the validator is then created
        /// with that same object as Candidate.
        /// </summary>
        public ErdwaermesondeInfo()
        {
            Werte = new Erdwaermesonde();
            Validator = new ErdwaermesondeValidator
            {
                Candidate = this.Werte
            };
        }

        public override WaermequelleInfo Copy()
        {
            // MemberwiseClone shares Werte and the wrappers with the original. Assigning a copied
            // Werte through the setter gives the clone its own values and new wrappers, and points
            // the clone's own validator at them.
            var copy = (ErdwaermesondeInfo)MemberwiseClone();
            // The validator is replaced before Werte is assigned. In the other order, the setter
            // would point the validator the clone still shares with the original at the copied
            // values.
            copy.Validator = new ErdwaermesondeValidator();
            copy.Werte = Werte.Copy();
            return copy;
        }

        public override bool UIEquals(WaermequelleInfo other)
        {
            if(other == null)
                return false;

            if(ReferenceEquals(this, other))
                return true;

            // The type must match exactly, so an instance of a derived type counts as unequal, and
            // the cast below cannot fail.
            if(other.GetType() != typeof(ErdwaermesondeInfo))
                return false;

            var otherY = (ErdwaermesondeInfo)other;
            // AnzahlBohrungen, Bauart and Fuellmaterial have no wrapper and are compared directly
            // on Werte, while the remaining fields are compared through the wrappers' == operator.
            return
                Werte.AnzahlBohrungen == otherY.Werte.AnzahlBohrungen &&
                Werte.Bauart == otherY.Werte.Bauart && 
                Werte.Fuellmaterial == otherY.Werte.Fuellmaterial && 
                SpezEntzugsleistung == otherY.SpezEntzugsleistung && 
                MaxBohrtiefe == otherY.MaxBohrtiefe && 
                Bohrtiefe == otherY.Bohrtiefe && 
                AnteilGlykol == otherY.AnteilGlykol && 
                Bohrlochdurchmesser == otherY.Bohrlochdurchmesser && 
                ErdreichTemperatur == otherY.ErdreichTemperatur;
        }

        #endregion Creation
    }
}
