/*
 * Wraps one FbBodenart soil record for display and validation. Assigning Werte rebuilds four
 * ModelValue accessors that read and write fields of that same record, each with a quantity and a
 * Places setting, and points the validator at the record. Check re-points the validator at the
 * current record and then delegates to it. Copy is shallow, so a copy shares the record, the
 * accessors and the validator with its original.
 */
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using System.Collections.Generic;
using System.Xml.Serialization;
using TSol = QuareTix.Common.UnitConversion;

namespace QuareTix.GeoTSol.Models
{
    public class BodenartInfo : IModelCheckable, IModelCopyable<BodenartInfo>, IModelUIEquatable<BodenartInfo>
    {
        private FbBodenart _werte;
        private ModelValue<FbBodenart> _wasseranteil;
        private ModelValue<FbBodenart> _waermekapazitaet;
        private ModelValue<FbBodenart> _leitfaehigkeit;
        private ModelValue<FbBodenart> _dichte;

        private BodenartValidator _validator;

        public FbBodenart Werte
        {
            get
            {
                return _werte;
            }
            set
            {
                _werte = value;
                // In the constructor, Werte is assigned before Validator exists, so this null
                // check skips the validator on that first assignment; the constructor then creates
                // the validator with the same record.
                if (Validator != null)
                    Validator.Candidate = _werte;

                // Runs on every assignment because each accessor captures the record it was built
                // with; without this, the accessors would keep reading and writing the previous
                // record.
                UpdateMembers();
            }
        }

        [XmlIgnore]
        public ModelValue<FbBodenart> Wasseranteil
        {
            get
            {
                return _wasseranteil;
            }
            private set
            {
                _wasseranteil = value;
            }
        }

        [XmlIgnore]
        public ModelValue<FbBodenart> Waermekapazitaet
        {
            get
            {
                return _waermekapazitaet;
            }
            private set
            {
                _waermekapazitaet = value;
            }
        }

        [XmlIgnore]
        public ModelValue<FbBodenart> Leitfaehigkeit
        {
            get
            {
                return _leitfaehigkeit;
            }
            private set
            {
                _leitfaehigkeit = value;
            }
        }

        [XmlIgnore]
        public ModelValue<FbBodenart> Dichte
        {
            get
            {
                return _dichte;
            }
            private set
            {
                _dichte = value;
            }
        }

        [XmlIgnore]
        public BodenartValidator Validator
        {
            get
            {
                return _validator;
            }
            private set
            {
                _validator = value;
            }
        }

        public void Check(List<StatusMessage> messages)
        {
            // Candidate is set again because a copy shares this validator: if the copy's Werte is
            // replaced, the shared validator points at the copy's record, and this line makes the
            // check use this instance's record.
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        public BodenartInfo()
        {
            Werte = FbStandardProducts.GetStandardBodenart();
            Validator = new BodenartValidator { Candidate = Werte };
        }

        /// <summary>
        /// MemberwiseClone copies only references, so edits to Werte through either object show in
        /// both, and both keep the same validator.
        /// </summary>
        public BodenartInfo Copy()
        {
            return (BodenartInfo)this.MemberwiseClone();
        }

        void UpdateMembers()
        {
            // Each setter writes back into Werte itself, so an edit through an accessor changes
            // the record the validator checks. Dichte is the only accessor built without a
            // TSolUnit.
            Dichte = new ModelValue<FbBodenart>(Werte,
                x => (double)x.Dichte,
                (x, y) => x.Dichte = y)
            { Quantity = TSol.Quantity.Dichte, Places = 0 };

            Wasseranteil = new ModelValue<FbBodenart>(Werte,
                x => (double)x.Wasseranteil,
                (x, y) => x.Wasseranteil = y)
            { Quantity = TSol.Quantity.Anteil, Places = 0, TSolUnit = TSol.Unit.Dimensionslos };

            Waermekapazitaet = new ModelValue<FbBodenart>(Werte,
                x => (double)x.Waermekapazitaet,
                (x, y) => x.Waermekapazitaet = y)
            { Quantity = TSol.Quantity.WaermekapazitaetVolumenspezifisch, Places = 1, TSolUnit = TSol.Unit.JouleProKubikmeterKelvin };

            Leitfaehigkeit = new ModelValue<FbBodenart>(Werte,
                x => (double)x.Leitfaehigkeit,
                (x, y) => x.Leitfaehigkeit = y)
            { Quantity = TSol.Quantity.Waermeleitfaehigkeit, Places = 1, TSolUnit = TSol.Unit.WattProMeterKelvin };
        }

        public bool UIEquals(BodenartInfo other)
        {
            // Only an exact BodenartInfo matches; a subclass instance returns false. The four
            // accessors are compared with ModelValue's ==, and Werte and Validator are not
            // compared directly.
            if (other == null) return false;

            if (object.ReferenceEquals(this, other)) return true;

            if (other.GetType() != typeof(BodenartInfo)) return false;

            return (this.Wasseranteil == other.Wasseranteil) &&
                   (this.Waermekapazitaet == other.Waermekapazitaet) &&
                   (this.Leitfaehigkeit == other.Leitfaehigkeit) &&
                   (this.Dichte == other.Dichte);
        }
    }
}
