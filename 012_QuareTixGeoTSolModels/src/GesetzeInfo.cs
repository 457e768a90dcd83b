/*
 * Wraps a Gesetze settings object together with a GesetzeValidator that is kept pointed at it.
 * Every assignment to Werte also moves the validator's candidate, and Check sets it once more
 * before delegating, so validation sees the current object. Copy produces an instance with its own
 * settings copy and validator, and UIEquals decides equality on a single flag.
 */
using System;
using System.Collections.Generic;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public class GesetzeInfo : IModelCheckable, IModelCopyable<GesetzeInfo>,
        IModelUIEquatable<GesetzeInfo>
    {
        private Gesetze _werte;

        public Gesetze Werte
        {
            get => _werte;
            set
            {
                _werte = value;
                // The constructor assigns Werte before any validator exists, so the setter must
                // tolerate a null Validator here.
                if (Validator != null)
                    Validator.Candidate = value;
                OnWerteChanged();
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public GesetzeValidator Validator { get; private set; }

        public void Check(List<StatusMessage> messages)
        {
            // The current values are set again before every check.
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        public GesetzeInfo Copy()
        {
            GesetzeInfo info = (GesetzeInfo)MemberwiseClone();

            // A clone made by MemberwiseClone would share the settings object, so Werte gets its
            // own copy; the copy's own validator is pointed at it.
            info.Validator = new GesetzeValidator();
            info.Werte = Werte.Copy();

            return info;
        }

        public GesetzeInfo()
        {
            Werte = new Gesetze();
            Validator = new GesetzeValidator { Candidate = Werte };
        }

        private void OnWerteChanged()
        {
        }

        public bool UIEquals(GesetzeInfo other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // Only this one flag is compared; differences in any other Gesetze value still count
            // as equal.
            return Werte.KesselIstErneuerbarerWaermeerzeuger.Equals(other.Werte.KesselIstErneuerbarerWaermeerzeuger);
        }

        public void Retranslate()
        {
            Validator = new GesetzeValidator { Candidate = Werte };
        }
    }
}
