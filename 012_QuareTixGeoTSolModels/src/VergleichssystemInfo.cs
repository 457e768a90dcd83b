using System;
using System.Xml.Serialization;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Zusammenfassung der Informationen in einem Vergleichssystem
    /// </summary>
    public class VergleichssystemInfo : IModelCheckable, IModelCopyable<VergleichssystemInfo>, IModelUIEquatable<VergleichssystemInfo>
    {
        /// <summary>
        /// Die gesammelten Werte
        /// </summary>
        private Vergleichssystem werte;

        /// <summary>
        /// Validator für die Modellklasse Vergleichssystem
        /// </summary>
        private VergleichssystemValidator validator;

        /// <summary>
        /// Die gesammelten Werte
        /// </summary>
        public Vergleichssystem Werte
        {
            // The setter never stores this value directly, so every assignment goes through the
            // rebinding below.
            get { return werte; }
            set
            {
                // Each assignment rebuilds all three value trackers. A ModelValue obtained before
                // the assignment stays bound to the previous Vergleichssystem, so callers must
                // read the properties again afterwards.
                werte = value;
                // Sicherstellen, dass die Werte im Validator aktualisiert werden
                if (Validator != null)
                {
                    // The constructor assigns Werte before the validator exists, so this null
                    // check is required. The constructor then sets the candidate itself once the
                    // validator is built.
                    Validator.Candidate = value;
                }

                // This runs even when value is the same instance, which replaces the trackers with
                // fresh ones.
                UpdatePropertyBindings();
            }
        }

        /// <summary>
        /// Wertverfolgung des Anlagenaufwandszahl-Werts.
        /// </summary>
        [XmlIgnore]
        public ModelValue<Vergleichssystem> Anlagenaufwandszahl
        {
            get;
            private set;
        }

        /// <summary>
        /// Wertverfolgung des Brennstoff-Steigerungsratewerts.
        /// </summary>
        [XmlIgnore]
        public ModelValue<Vergleichssystem> PreissteigerungBrennstoff
        {
            get;
            private set;
        }

        /// <summary>
        /// Value tracker for the fuel price. It is shown in price per thermal energy with three
        /// decimal places.
        /// </summary>
        [XmlIgnore]
        public ModelValue<Vergleichssystem> Brennstoffpreis
        {
            get;
            private set;
        }

        /// <summary>
        /// Validator für die Modellklasse Vergleichssystem
        /// </summary>
        [XmlIgnore]
        public VergleichssystemValidator Validator
        {
            get { return this.validator; }
            private set { this.validator = value; }
        }

        /// <summary>
        /// Eine Kopie dieses Objektes aufbauen
        /// </summary>
        /// <returns>die neue Kopie dieses Objektes</returns>
        public VergleichssystemInfo Copy()
        {
            // MemberwiseClone copies the references. The validator and Werte are replaced below.
            var copy = (VergleichssystemInfo)MemberwiseClone();
            copy.Validator = new VergleichssystemValidator();
            // Assigning through Werte rather than the field rebinds the copy's value trackers to
            // the copied data. Without it they would still edit the original's data.
            copy.Werte = this.Werte.Copy();
            return copy;
        }

        /// <summary>
        /// Checks the object data for validity.
        /// </summary>
        /// <paramref name="messages">List that will hold the messages</paramref>
        public void Check(System.Collections.Generic.List<StatusMessage> messages)
        {
            // The candidate is set again before checking, so the validator always checks the
            // current Werte.
            validator.Candidate = Werte;
            validator.Check(messages);
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public VergleichssystemInfo()
        {
            // Validator is still null here, so the setter skips updating the validator's
            // candidate.
            Werte = new Vergleichssystem();

            Validator = new VergleichssystemValidator();
            Validator.Candidate = Werte;
        }

        /// <summary>
        /// Each tracker pairs a getter with a setter on the current Werte and carries its display
        /// unit and number of decimal places.
        /// </summary>
        private void UpdatePropertyBindings()
        {
            // Wertverfolgung-Helfer initialisieren
            Anlagenaufwandszahl = new ModelValue<Vergleichssystem>(
                Werte,
                x => x.Anlagenaufwandszahl,
                (x, y) => x.Anlagenaufwandszahl = y)
            {
                Quantity = Quantity.Dimensionslos,
                Places = 3,
            };
            // The fuel price increase is a fraction shown as a proportion, so 0.02 means 2 %.
            PreissteigerungBrennstoff = new ModelValue<Vergleichssystem>(
                Werte,
                x => x.PreissteigerungBrennstoff,
                (x, y) => x.PreissteigerungBrennstoff = y)
            {
                Quantity = Quantity.Anteil,
                Places = 2,
            };
            Brennstoffpreis = new ModelValue<Vergleichssystem>(
                Werte,
                x => x.Brennstoffpreis,
                (x, y) => x.Brennstoffpreis = y)
            {
                Quantity = Quantity.ProThermischerEnergie,
                Places = 3,
            };
        }

        /// <summary>
        /// UI-gerichteter Gleichheitstest
        /// </summary>
        /// <param name="other">das zu vergleichende Element</param>
        /// <returns>whether these values as displayed in the UI are equal</returns>
        public bool UIEquals(VergleichssystemInfo other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Only the name and the raw fuel price are compared by value. The prices are equal
            // within 0.01, so 0.123 and 0.128 count as equal, while 0.12 and 0.135 do not.
            return
                Werte.Name == other.Werte.Name &&
                Math.Abs(Werte.Brennstoffpreis - other.Werte.Brennstoffpreis) < 1e-2 &&
                Anlagenaufwandszahl == other.Anlagenaufwandszahl &&
                PreissteigerungBrennstoff == other.PreissteigerungBrennstoff &&
                Brennstoffpreis == other.Brennstoffpreis;
        }
    }
}
