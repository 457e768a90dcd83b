/*
 * Wraps a TrinkWarmwasser record for editing and checking. It builds unit-tagged ModelValue
 * bindings over the record's numeric fields, keeps a validator pointed at the same record, and
 * derives annual circulation-loop heat loss and loop flow from its values. Each assignment to
 * Werte rebuilds the bindings and, once a validator exists, retargets it. UIEquals compares two
 * wrappers field by field, and Copy and Retranslate both replace the validator with a fresh
 * instance.
 */
using System.Collections.Generic;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.Common.UnitConversion;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
    public class TrinkWarmwasserInfo : IModelCheckable, IModelUIEquatable<TrinkWarmwasserInfo>, IModelCopyable<TrinkWarmwasserInfo>
    {
        private TrinkWarmwasser werte;

        public TrinkWarmwasser Werte
        {
            get => werte;
            // The bindings capture the record instance they were built on, so they must be rebuilt
            // here. The null check covers the constructor, which assigns Werte before the
            // validator exists and then sets the candidate itself.
            set
            {
                werte = value;
                if (Validator != null)
                    Validator.Candidate = value;
                UpdateModelValue();
            }
        }

        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> Tagesverbrauch { get; private set; }
        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> TagesverbrauchProPerson { get; private set; }
        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> T_soll { get; private set; }
        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> T_KW_Februar { get; private set; }
        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> T_KW_August { get; private set; }
        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> T_Umgebung { get; private set; }
        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> Zirk_Laenge { get; private set; }
        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> Zirk_Spreizung { get; private set; }
        [XmlIgnore]
        public ModelValue<TrinkWarmwasser> Zirk_SpezVerluste { get; private set; }
        [XmlIgnore]
        public TrinkWarmwasserValidator Validator { get; private set; }

        /// <summary>
        /// Resets the candidate before checking so the messages always refer to the record
        /// currently held.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        public TrinkWarmwasserInfo()
        {
            Werte = new TrinkWarmwasser();

            Validator = new TrinkWarmwasserValidator();
            Validator.Candidate = Werte;
        }
        /// <summary>
        /// Each ModelValue holds the current Werte plus a getter and a setter lambda for one field,
        /// tagged with a quantity, a places count and a unit; the two daily-demand values share the
        /// same quantity and unit.
        /// </summary>
        private void UpdateModelValue()
        {
            Tagesverbrauch = new ModelValue<TrinkWarmwasser>(Werte, x => x.Tagesverbrauch, (x, y) => x.Tagesverbrauch = y)
            {
                Quantity = Quantity.TrinkwarmwasserTagesbedarf,
                Places = 0,
                TSolUnit = Unit.Liter
            };

            TagesverbrauchProPerson = new ModelValue<TrinkWarmwasser>(Werte, x => x.TagesverbrauchProPerson, (x, y) => x.TagesverbrauchProPerson = y)
            {
                Quantity = Quantity.TrinkwarmwasserTagesbedarf,
                Places = 0,
                TSolUnit = Unit.Liter
            };

            T_soll = new ModelValue<TrinkWarmwasser>(Werte, x => x.T_soll, (x, y) => x.T_soll = y)
            {
                Quantity = Quantity.Temperatur,
                Places = 0,
                TSolUnit = Unit.Celsius
            };

            T_KW_Februar = new ModelValue<TrinkWarmwasser>(Werte, x => x.T_KW_Februar, (x, y) => x.T_KW_Februar = y)
            {
                Quantity = Quantity.Temperatur,
                Places = 1,
                TSolUnit = Unit.Celsius
            };

            T_KW_August = new ModelValue<TrinkWarmwasser>(Werte, x => x.T_KW_August, (x, y) => x.T_KW_August = y)
            {
                Quantity = Quantity.Temperatur,
                Places = 1,
                TSolUnit = Unit.Celsius
            };

            T_Umgebung = new ModelValue<TrinkWarmwasser>(Werte, x => x.T_Umgebung, (x, y) => x.T_Umgebung = y)
            {
                Quantity = Quantity.Temperatur,
                Places = 0,
                TSolUnit = Unit.Celsius
            };

            Zirk_Laenge = new ModelValue<TrinkWarmwasser>(Werte, x => x.Zirk_Laenge, (x, y) => x.Zirk_Laenge = y)
            {
                Quantity = Quantity.Laenge,
                Places = 0,
                TSolUnit = Unit.Meter
            };

            Zirk_Spreizung = new ModelValue<TrinkWarmwasser>(Werte, x => x.Zirk_Spreizung, (x, y) => x.Zirk_Spreizung = y)
            {
                Quantity = Quantity.Temperaturdifferenz,
                Places = 1,
                TSolUnit = Unit.Kelvin
            };

            Zirk_SpezVerluste = new ModelValue<TrinkWarmwasser>(Werte, x => x.Zirk_SpezVerluste, (x, y) => x.Zirk_SpezVerluste = y)
            {
                Quantity = Quantity.Waermeleitfaehigkeit,
                Places = 2,
                TSolUnit = Unit.WattProMeterKelvin
            };
        }

        public bool UIEquals(TrinkWarmwasserInfo other)
        {
            if (other == null)
                return false;

            // The same instance short-circuits to true; otherwise the flags and the person count
            // are compared on the records directly, and the numeric fields through the ModelValue
            // equality operator.
            return this == other ||
                Werte.Zirkulation == other.Werte.Zirkulation &&
                Werte.VerbrauchBekannt == other.Werte.VerbrauchBekannt &&
                Werte.AnzahlPersonen == other.Werte.AnzahlPersonen &&
                Werte.T_KW_Berechnen == other.Werte.T_KW_Berechnen &&
                Tagesverbrauch == other.Tagesverbrauch &&
                TagesverbrauchProPerson == other.TagesverbrauchProPerson &&
                T_soll == other.T_soll &&
                T_KW_Februar == other.T_KW_Februar &&
                T_KW_August == other.T_KW_August &&
                T_Umgebung == other.T_Umgebung &&
                Zirk_Laenge == other.Zirk_Laenge &&
                Zirk_SpezVerluste == other.Zirk_SpezVerluste &&
                Zirk_Spreizung == other.Zirk_Spreizung;
        }

        /// <summary>
        /// The values are copied deeply and assigned through the property, so the clone's display
        /// values bind to its own copy; the clone gets its own validator.
        /// </summary>
        public TrinkWarmwasserInfo Copy()
        {
            var clone = (TrinkWarmwasserInfo)MemberwiseClone();
            // The validator is replaced before Werte is assigned, so the setter hands the copied
            // record to the clone's own validator and never retargets the one still shared with
            // the original.
            clone.Validator = new TrinkWarmwasserValidator();

            clone.Werte = Werte.Copy();

            return clone;
        }

        /// <summary>
        /// A new validator is created so its messages pick up the current language; it gets the
        /// current Werte as its candidate.
        /// </summary>
        public void Retranslate()
        {
            Validator = new TrinkWarmwasserValidator();
            Validator.Candidate = Werte;
        }

        public double ZirkulationVerluste()
        {
            // Mean loop temperature is the setpoint minus half the spread: 323.15 K and 5 K give
            // 320.65 K, which is 27.5 K above the default 293.15 K ambient.
            double tdrchschnittTmpZirk = (2 * Werte.T_soll - Werte.Zirk_Spreizung) / 2;
            // Inclusive hour count: 6 to 21 gives 16, and 22 to 5 gives -16, which is corrected to
            // 8 below. A start one hour after the end gives 0, which is corrected to 24 and
            // matches the all-day table from Zirk_Betriebszeiten.
            int betriebszeit = Werte.Zirk_BetriebEnde - Werte.Zirk_BetriebAnfang + 1;

            if (betriebszeit <= 0)
                betriebszeit += 24;

            //Wärmeverlust in Joule
            double waermeverlust = Werte.Zirk_SpezVerluste * Werte.Zirk_Laenge * 2 * (tdrchschnittTmpZirk - Werte.T_Umgebung) * 3600 * betriebszeit * 365;

            // With the defaults, 0.3 × 10 × 2 × 27.5 = 165 W; times 3600 s, 16 hours and 365 days
            // this gives about 3.47e9 J per year. The loop length counts twice.
            return waermeverlust;
        }

        public double ZirkulationVolumenstrom()
        {
            double tdrchschnittTmpZirk = (2 * Werte.T_soll - Werte.Zirk_Spreizung) / 2;

            // The same 165 W loss rate as in the default example is divided by 4180, by the spread
            // and by 1000, giving about 7.9e-6. A spread of zero yields an infinite or NaN result
            // instead of an exception, since all operands are double.
            double volumenstrom = Werte.Zirk_SpezVerluste * Werte.Zirk_Laenge * 2 * (tdrchschnittTmpZirk - Werte.T_Umgebung) / 4180 / Werte.Zirk_Spreizung / 1000;

            return volumenstrom;
        }
    }
}
