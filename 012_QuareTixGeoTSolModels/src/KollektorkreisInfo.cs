/*
 * Exposes a Kollektorkreis to the UI through ModelValue adapters and validates it. Assigning Werte
 * rebuilds five adapters bound to the new object; Anzahl gets no adapter. A
 * KollektorkreisValidator reads the same object through its Candidate, so Check, the constructor
 * and Retranslate point it at the current Werte before it is used. Copy gives the clone its own
 * Kollektorkreis.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
    public class KollektorkreisInfo : IModelCheckable, IModelCopyable<KollektorkreisInfo>, IModelUIEquatable<KollektorkreisInfo>
    {
        private Kollektorkreis _kollektorkreis;

        private ModelValue<Kollektorkreis> _aufstellwinkel;
        private ModelValue<Kollektorkreis> _ausrichtung;
        private ModelValue<Kollektorkreis> _rohrlaengeInnen;
        private ModelValue<Kollektorkreis> _rohrlaengeAussen;
        private ModelValue<Kollektorkreis> _leistungKollkreispumpe;
        private KollektorkreisValidator _validator;

        #region Properties

        public Kollektorkreis Werte
        {
            get => _kollektorkreis;
            set
            {
                _kollektorkreis = value;
                // Each adapter holds the object it was built with. Without this rebuild they would
                // go on reading and writing the previous Kollektorkreis.
                SetModelValues();
            }
        }

        [XmlIgnore]
        public ModelValue<Kollektorkreis> Aufstellwinkel
        {
            get => _aufstellwinkel;
            private set => _aufstellwinkel = value;
        }

        [XmlIgnore]
        public ModelValue<Kollektorkreis> Ausrichtung
        {
            get => _ausrichtung;
            private set => _ausrichtung = value;
        }

        [XmlIgnore]
        public ModelValue<Kollektorkreis> RohrlaengeInnen
        {
            get => _rohrlaengeInnen;
            private set => _rohrlaengeInnen = value;
        }

        [XmlIgnore]
        public ModelValue<Kollektorkreis> RohrlaengeAussen
        {
            get => _rohrlaengeAussen;
            private set => _rohrlaengeAussen = value;
        }

        [XmlIgnore]
        public ModelValue<Kollektorkreis> LeistungKollkreispumpe
        {
            get => _leistungKollkreispumpe;
            private set => _leistungKollkreispumpe = value;
        }

        [XmlIgnore]
        public KollektorkreisValidator Validator
        {
            get => _validator;
            private set => _validator = value;
        }

        #endregion

        public void Check(List<StatusMessage> messages)
        {
            // Werte can be replaced after construction without the validator being told, so
            // Candidate is set again before every check.
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        #region Konstruktoren
        public KollektorkreisInfo()
        {
            // new Kollektorkreis() applies SetDefaultValues, so a fresh info starts with 6
            // collectors, 30°, 180°, 8 m, 1 m and 50 W.
            Werte = new Kollektorkreis();
            Validator = new KollektorkreisValidator();
            Validator.Candidate = Werte;
        }

        private void SetModelValues()
        {
            // The angle is stored in radians (TSolUnit Radiant) and shown with 0 decimal places.
            Aufstellwinkel = new ModelValue<Kollektorkreis>(
                Werte,
                setter: (x, y) => x.Aufstellwinkel = y,
                getter: x => x.Aufstellwinkel)
            {
                Quantity = Quantity.Winkel,
                Places = 0,
                TSolUnit = Unit.Radiant
            };
            Ausrichtung = new ModelValue<Kollektorkreis>(
                Werte,
                setter: (x, y) => x.Ausrichtung = y,
                getter: x => x.Ausrichtung)
            {
                Quantity = Quantity.Winkel,
                Places = 0
            };
            // Both pipe lengths are stored in metres and shown with 1 decimal place.
            RohrlaengeInnen = new ModelValue<Kollektorkreis>(
                Werte,
                setter: (x, y) => x.RohrlaengeInnen = y,
                getter: x => x.RohrlaengeInnen)
            {
                Quantity = Quantity.Laenge,
                Places = 1,
                TSolUnit = Unit.Meter
            };
            RohrlaengeAussen = new ModelValue<Kollektorkreis>(
                Werte,
                setter: (x, y) => x.RohrlaengeAussen = y,
                getter: x => x.RohrlaengeAussen)
            {
                Quantity = Quantity.Laenge,
                Places = 1,
                TSolUnit = Unit.Meter
            };
            // The pump power is stored in watts and shown with 1 decimal place.
            LeistungKollkreispumpe = new ModelValue<Kollektorkreis>(
                Werte,
                setter: (x, y) => x.LeistungKollkreispumpe = y,
                getter: x => x.LeistungKollkreispumpe)
            {
                Quantity = Quantity.Pumpenleistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };
        }
        #endregion Konstruktoren

        #region Methoden
        public bool UIEquals(KollektorkreisInfo other)
        {
            if (other == null)
            {
                return false;
            }

            // Anzahl is compared on the records themselves because it has no ModelValue property.
            return ReferenceEquals(this, other) ||
                   (
                       Werte.Anzahl == other.Werte.Anzahl &&
                       Aufstellwinkel == other.Aufstellwinkel &&
                       Ausrichtung == other.Ausrichtung &&
                       RohrlaengeInnen == other.RohrlaengeInnen &&
                       RohrlaengeAussen == other.RohrlaengeAussen &&
                       LeistungKollkreispumpe == other.LeistungKollkreispumpe
                   );
        }

        public KollektorkreisInfo Copy()
        {
            // MemberwiseClone shares the validator and adapters with the original. Assigning Werte
            // rebuilds the adapters for the copied record, but the shared validator's Candidate
            // still points at the original's values until the copy's Check sets it again.
            KollektorkreisInfo result = (KollektorkreisInfo) MemberwiseClone();
            result.Werte = Werte.Copy();
            return result;
        }

        public void Retranslate()
        {
            // A new validator is built so its rule messages come from the current resources; it
            // gets the current Werte as its Candidate.
            Validator = new KollektorkreisValidator();
            Validator.Candidate = Werte;
        }

        #endregion Methoden
    }
}
