/*
 * Describes a water-to-water heat pump. It wraps one FbWaermepumpe (Werte), a validator pointed at
 * it, and ModelValue wrappers that read or write its fields with a quantity, unit and display
 * precision. Assigning Werte is the central step: it repoints the validator and rebuilds every
 * wrapper, so the wrappers always refer to the current Werte object. Copy, Check and Retranslate
 * each rebind the validator to the current Werte before it is used. UIEquals compares the wrappers
 * plus the Pruefpunkte and Einsatzgrenzen lists element by element.
 */
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using FluentValidation;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
    public class WpWasserWasserInfo : WaermepumpeInfo
    {
        public WpWasserWasserInfo()
        {
            // Werte is assigned while Validator is still null. The setter skips the candidate step
            // and only builds the ModelValues, and the next statement creates the validator bound
            // to the same object.
            Werte = new FbWaermepumpe();

            Validator = new WpWasserWasserValidator()
            {
                Candidate = Werte
            };
        }

        public FbWaermepumpe Werte
        {
            get => _werte;
            // XmlSerializer also assigns Werte through this setter after the parameterless
            // constructor, so deserialized instances get wrappers bound to the loaded values.
            set
            {
                _werte = value;
                // The null check is needed because the constructor assigns Werte before any
                // validator exists.
                if (Validator != null)
                {
                    Validator.Candidate = value;
                }
                CreateModelValues();
            }
        }

        [XmlIgnore]
        public override FbWaermepumpe WpWerte
        {
            get => Werte;
            set => Werte = value;
        }

        public override WpMedienTyp Medium => WpMedienTyp.Wasser;

        /// <summary>
        /// Reads the backing field directly, so it always reflects the current Werte.
        /// </summary>
        public override double LeistungQuellenpumpe => _werte.GrundwasserpumpeElLeistung;

        public override int ForwardSimulationTime => 48 * 3600;

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> Nennheizleistung { get => _nennheizleistung; protected set => _nennheizleistung = value; }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> ElektrischeNennleistung { get => _elektrischeNennleistung; protected set => _elektrischeNennleistung = value; }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> KaelteNennleistung { get => _kaelteNennleistung; protected set => _kaelteNennleistung = value; }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> LeistungZusatzheizer { get => _leistungZusatzheizer; protected set => _leistungZusatzheizer = value; }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromNennSenke { get => _volumenstromNennSenke; protected set => _volumenstromNennSenke = value; }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromMinSenke { get => _volumenstromMinSenke; protected set => _volumenstromMinSenke = value; }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromMaxSenke { get => _volumenstromMaxSenke; protected set => _volumenstromMaxSenke = value; }

        /// <summary>
        /// Exists only in this subclass, with a private setter. CreateModelValues is the only place
        /// it is assigned.
        /// </summary>
        [XmlIgnore]
        public ModelValue<FbWaermepumpe> NennleistungGrundwasserpumpe { get => _nennleistungGrundwasserpumpe; private set => _nennleistungGrundwasserpumpe = value; }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromNennQuelle { get => _volumenstromNennQuelle; protected set => _volumenstromNennQuelle = value; }

        [XmlIgnore]
        public WpWasserWasserValidator Validator { get => _validator; private set => _validator = value; }

        public override void Check(List<StatusMessage> messages)
        {
            // Rebinds the candidate before checking, so the check always sees the current Werte.
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        public override WaermepumpeInfo Copy()
        {
            // MemberwiseClone shares the ModelValues and the validator with the original; the copy
            // gets its own validator, and assigning Werte afterwards creates new ModelValues bound
            // to the copied values and points that validator at them.
            var c = (WpWasserWasserInfo)MemberwiseClone();
            // The new validator must be in place before Werte is assigned. Otherwise the setter
            // would repoint the original's validator, which the clone still shares after
            // MemberwiseClone, at the copied values.
            c.Validator = new WpWasserWasserValidator();
            c.Werte = (FbWaermepumpe)Werte.Copy();
            return c;
        }

        public override bool UIEquals(WaermepumpeInfo other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // An exact type match is required, so an instance of a class derived from this one
            // never compares equal.
            if (other.GetType() != typeof(WpWasserWasserInfo))
            {
                return false;
            }

            var o = (WpWasserWasserInfo)other;

            // The wrappers are compared with ==, and the list counts are checked as well. A count
            // mismatch returns early, which keeps the index loops below within range of the other
            // list.
            var isEqual = this.Nennheizleistung == o.Nennheizleistung
                && this.ElektrischeNennleistung == o.ElektrischeNennleistung
                && this.KaelteNennleistung == o.KaelteNennleistung
                && this.LeistungZusatzheizer == o.LeistungZusatzheizer
                && this.VolumenstromNennSenke == o.VolumenstromNennSenke
                && this.VolumenstromMinSenke == o.VolumenstromMinSenke
                && this.VolumenstromMaxSenke == o.VolumenstromMaxSenke
                && this.NennleistungGrundwasserpumpe == o.NennleistungGrundwasserpumpe
                && this.VolumenstromNennQuelle == o.VolumenstromNennQuelle
                && this.Werte.Pruefpunkte.Count == o.Werte.Pruefpunkte.Count
                && this.Werte.Einsatzgrenzen.Count == o.Werte.Einsatzgrenzen.Count
                ;
            if (!isEqual)
            {
                return false;
            }

            // Every element pair is compared with Equals and folded into isEqual with &=. The loop
            // does not stop at the first mismatch, but any mismatch makes the result false.
            for (var i = 0; i < this.Werte.Pruefpunkte.Count; i++)
            {
                isEqual &= this.Werte.Pruefpunkte[i].Equals(o.Werte.Pruefpunkte[i]);
            }

            for (var i = 0; i < this.Werte.Einsatzgrenzen.Count; i++)
            {
                isEqual &= this.Werte.Einsatzgrenzen[i].Equals(o.Werte.Einsatzgrenzen[i]);
            }

            return isEqual;
        }

        /// <summary>
        /// Creates the validator anew, presumably to pick up changed language, with the current
        /// Werte as Candidate.
        /// </summary>
        public override void Retranslate()
        {
            Validator = new WpWasserWasserValidator { Candidate = Werte };
        }

        /// <summary>
        /// Runs on every Werte assignment and replaces all nine wrappers with new ones bound to the
        /// current Werte. WpWerte and Werte refer to the same object here. The first three wrappers
        /// have a null setter and so only read. Through the rest, UI edits write straight into
        /// Werte.
        /// </summary>
        private void CreateModelValues()
        {
            Nennheizleistung = new ModelValue<FbWaermepumpe>(
                WpWerte,
                x => x.Nennheizleistung, null)
            {
                Quantity = Quantity.ThermischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };
            ElektrischeNennleistung = new ModelValue<FbWaermepumpe>(
                WpWerte,
                x => x.ElektrischeNennleistung, null)
            {
                Quantity = Quantity.ElektrischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };
            // Derived rather than stored. For example, 10000 W heating and 2500 W electrical power
            // give 7500 W.
            KaelteNennleistung = new ModelValue<FbWaermepumpe>(
                WpWerte,
                x => x.Nennheizleistung - x.ElektrischeNennleistung, null)
            {
                Quantity = Quantity.ThermischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };
            LeistungZusatzheizer = new ModelValue<FbWaermepumpe>(
                WpWerte,
                x => x.HeizstabElLeistung, (x, y) => x.HeizstabElLeistung = y)
            {
                Quantity = Quantity.ElektrischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };
            // The only wrapper using significant places, with 3 of them, unlike the fixed 1 or 0
            // places of the others.
            NennleistungGrundwasserpumpe = new ModelValue<FbWaermepumpe>(
                Werte,
                x => x.GrundwasserpumpeElLeistung, (x, y) => x.GrundwasserpumpeElLeistung = y)
            {
                Quantity = Quantity.Pumpenleistung,
                WithSignificantPlaces = true,
                Places = 3,
                TSolUnit = Unit.Watt
            };
            // All flow rates are shown in litres per hour with 0 decimal places.
            VolumenstromNennQuelle = new ModelValue<FbWaermepumpe>(
                Werte,
                x => x.VpQuelleNenn, (x, y) => x.VpQuelleNenn = y)
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
            VolumenstromNennSenke = new ModelValue<FbWaermepumpe>(
                Werte,
                x => x.VpSenkeNenn, (x, y) => x.VpSenkeNenn = y)
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
            VolumenstromMinSenke = new ModelValue<FbWaermepumpe>(
                Werte,
                x => x.VpSenkeMin, (x, y) => x.VpSenkeMin = y)
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
            VolumenstromMaxSenke = new ModelValue<FbWaermepumpe>(
                Werte,
                x => x.VpSenkeMax, (x, y) => x.VpSenkeMax = y)
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
        }

        /// <summary>
        /// Backing field for Werte. LeistungQuellenpumpe reads it directly instead of going through
        /// the property.
        /// </summary>
        private FbWaermepumpe _werte;


        private ModelValue<FbWaermepumpe> _nennheizleistung;


        private ModelValue<FbWaermepumpe> _elektrischeNennleistung;


        private ModelValue<FbWaermepumpe> _kaelteNennleistung;


        private ModelValue<FbWaermepumpe> _leistungZusatzheizer;


        private ModelValue<FbWaermepumpe> _volumenstromNennSenke;


        private ModelValue<FbWaermepumpe> _volumenstromMinSenke;


        private ModelValue<FbWaermepumpe> _volumenstromMaxSenke;


        private ModelValue<FbWaermepumpe> _nennleistungGrundwasserpumpe;


        private ModelValue<FbWaermepumpe> _volumenstromNennQuelle;


        /// <summary>
        /// Backing field for Validator. It is replaced in Copy and Retranslate and by the setter's
        /// candidate rebinding, never modified in place otherwise.
        /// </summary>
        private WpWasserWasserValidator _validator;
    }
}
