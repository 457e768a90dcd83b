/*
 * Models a brine-to-water heat pump over one FbWaermepumpe record held in Werte, which is the only
 * state written to XML. Assigning Werte points the validator at the new record and rebuilds every
 * ModelValue wrapper against it, so the wrappers and the validator never refer to an older record.
 * The constructor must assign Werte before it creates the validator, which is why the setter
 * tolerates a null Validator. Copy, UIEquals and Retranslate keep to this: each copy gets its own
 * record, wrappers and validator.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using FluentValidation;
using FluentValidation.Validators;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
    public class WpSoleWasserInfo : WaermepumpeInfo
    {
        #region Parameter
        /// <summary>
        /// Backing record for Werte; LeistungQuellenpumpe reads it directly instead of going
        /// through the property.
        /// </summary>
        FbWaermepumpe werte;
        
        public FbWaermepumpe Werte
        {
            get { return werte; }
            // Assigning this replaces the record that the validator and all nine ModelValue
            // properties read, so any wrapper obtained earlier still points at the old record.
            set 
            { 
                werte = value; 

                if (Validator != null)
                    Validator.Candidate = value;

                AktualisiereUIWerte(); 
            }
        }

        /// <summary>
        /// Excluded from XML because it exposes the same object as Werte, which is already
        /// serialized.
        /// </summary>
        [XmlIgnore]
        public override FbWaermepumpe WpWerte 
        {
            get { return Werte; }
            set { Werte = value; }
        }
        #endregion

        #region Eigenschaften
        public override WpMedienTyp Medium
        {
            get { return WpMedienTyp.Sole; }
        }

        /// <summary>
        /// Reads the same SolepumpeElLeistung field that NennleistungSolepumpe edits, so edits made
        /// through that wrapper show up here.
        /// </summary>
        public override double LeistungQuellenpumpe
        {
            get { return werte.SolepumpeElLeistung; }
        }

        public override int ForwardSimulationTime
        {
            // 172800 is 2 × 24 × 3600, which matches the existing note when counted in seconds.
            get { return 172800; }  // Zwei Tage
        }
        #endregion

        #region UIEigenschaften - Kurzform für den Zugriff auf die Wärmepumpenwerte
        /// <summary>
        /// Each field is replaced whenever Werte is assigned and is never serialized, since the
        /// properties that expose them carry XmlIgnore.
        /// </summary>
        ModelValue<FbWaermepumpe> nennheizleistung;
        ModelValue<FbWaermepumpe> elektrischeNennleistung;
        ModelValue<FbWaermepumpe> kaelteNennleistung;
        ModelValue<FbWaermepumpe> leistungZsatzheizer;
        ModelValue<FbWaermepumpe> volumenstromNennSenke;
        ModelValue<FbWaermepumpe> volumenstromMinSenke;
        ModelValue<FbWaermepumpe> volumenstromMaxSenke;
        ModelValue<FbWaermepumpe> nennleistungSolepumpe;
        ModelValue<FbWaermepumpe> volumenstromNennQuelle;

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> Nennheizleistung 
        {
            get { return nennheizleistung; }
            protected set { nennheizleistung = value; }
        }


        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> ElektrischeNennleistung 
        {
            get { return elektrischeNennleistung; }
            protected set { elektrischeNennleistung = value; }
        }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> KaelteNennleistung 
        {
            get { return kaelteNennleistung; }
            protected set { kaelteNennleistung = value; }
        }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> LeistungZusatzheizer 
        {
            get { return leistungZsatzheizer; }
            protected set { leistungZsatzheizer = value; }
        }


        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromNennSenke 
        {
            get { return volumenstromNennSenke; }
            protected set { volumenstromNennSenke = value; }
        }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromMinSenke 
        {
            get { return volumenstromMinSenke; }
            protected set { volumenstromMinSenke = value; }
        }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromMaxSenke 
        {
            get { return volumenstromMaxSenke; }
            protected set { volumenstromMaxSenke = value; }
        }


        /// <summary>
        /// Not an override, unlike the other wrappers, and its setter is private because only
        /// AktualisiereUIWerte assigns it.
        /// </summary>
        [XmlIgnore]
        public ModelValue<FbWaermepumpe> NennleistungSolepumpe 
        {
            get { return nennleistungSolepumpe; }
            private set { nennleistungSolepumpe = value; }
        }

        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromNennQuelle 
        {
            get { return volumenstromNennQuelle; }
            protected set { volumenstromNennQuelle = value; }
        }
        #endregion

        #region Prüfung
        WpSoleWasserValidator _Validator;

        [XmlIgnore]
        public WpSoleWasserValidator Validator
        {
            get { return _Validator; }
            private set { _Validator = value; }
        }


        /// <summary>
        /// Validator is set in the constructor, Copy and Retranslate, so it is not null when this
        /// runs.
        /// </summary>
        public override void Check(List<StatusMessage> messages)
        {
            // Candidate is set again before every check, so the check always sees the current
            // Werte.
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }
        #endregion


        public WpSoleWasserInfo()
        {
            Werte = new FbWaermepumpe();
            Validator = new WpSoleWasserValidator { Candidate = Werte };
        }

        /// <summary>
        /// Returns a WpSoleWasserInfo typed as WaermepumpeInfo that has its own record, wrappers
        /// and validator.
        /// </summary>
        public override WaermepumpeInfo Copy()
        {
            var retobj = (WpSoleWasserInfo)this.MemberwiseClone();
            // This must happen before Werte is assigned: after MemberwiseClone the copy still
            // shares the original's validator, and the Werte setter would otherwise point that
            // shared validator at the copy's record.
            retobj.Validator = new WpSoleWasserValidator();
            // MemberwiseClone shares the ModelValue fields with the original. Assigning through
            // the property gives the copy its own FbWaermepumpe, rebuilds its ModelValues
            // against it and points the copy's own validator at it.
            retobj.Werte = (FbWaermepumpe)Werte.Copy();
            return retobj; 
        }

        public override bool UIEquals(WaermepumpeInfo other)
        {
            if (other == null) return false;
            if (this == other) return true;
            // The exact type must match, so an instance of a derived class never compares equal
            // here.
            if (other.GetType() != typeof(WpSoleWasserInfo)) return false;

            var owpi = (WpSoleWasserInfo)other;

            // The two list counts are part of this check, so the early return below guarantees the
            // loops index both lists within range.
            var retval = Nennheizleistung == owpi.Nennheizleistung &&
                         ElektrischeNennleistung == owpi.ElektrischeNennleistung &&
                         KaelteNennleistung == owpi.KaelteNennleistung &&
                         LeistungZusatzheizer == owpi.LeistungZusatzheizer &&
                         VolumenstromNennSenke == owpi.VolumenstromNennSenke &&
                         VolumenstromMinSenke == owpi.VolumenstromMinSenke &&
                         VolumenstromMaxSenke == owpi.VolumenstromMaxSenke &&
                         NennleistungSolepumpe == owpi.NennleistungSolepumpe &&
                         VolumenstromNennQuelle == owpi.VolumenstromNennQuelle &&
                         Werte.Pruefpunkte.Count == owpi.Werte.Pruefpunkte.Count &&
                         Werte.Einsatzgrenzen.Count == owpi.Werte.Einsatzgrenzen.Count;

            if (!retval)
                return false;

            // Uses &= instead of returning at the first mismatch, so every entry is compared. The
            // result is still false if any pair differs.
            for (int i = 0; i < Werte.Pruefpunkte.Count; i++)
                retval &= Werte.Pruefpunkte[i].Equals(owpi.Werte.Pruefpunkte[i]);

            for (int i = 0; i < Werte.Einsatzgrenzen.Count; i++)
                retval &= Werte.Einsatzgrenzen[i].Equals(owpi.Werte.Einsatzgrenzen[i]);

            return retval;
        }

        /// <summary>
        /// Replaces the validator without touching Werte or the wrappers; Check sets Candidate
        /// again before each run.
        /// </summary>
        public override void Retranslate()
        {
            // The new validator gets the current Werte as its Candidate.
            Validator = new WpSoleWasserValidator { Candidate = Werte };
        }

        /// <summary>
        /// Called from the Werte setter. It builds one ModelValue per UI field with a getter, an
        /// optional setter, a quantity, a unit and a display precision. WpWerte and Werte return
        /// the same record here.
        /// </summary>
        private void AktualisiereUIWerte()
        {
            // Passes null as the setter, so this wrapper gets no way to write back to the record;
            // ElektrischeNennleistung and KaelteNennleistung below do the same.
            Nennheizleistung = new ModelValue<FbWaermepumpe>(WpWerte, x => x.Nennheizleistung, null)
            {
                Quantity = Quantity.ThermischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };

            ElektrischeNennleistung = new ModelValue<FbWaermepumpe>(WpWerte, x => x.ElektrischeNennleistung, null)
            {
                Quantity = Quantity.ElektrischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };

            // Derived rather than stored. For example, a nominal heating output of 10000 W and an
            // electrical input of 2500 W give 10000 − 2500 = 7500 W, and the value follows any
            // change to either field.
            KaelteNennleistung = new ModelValue<FbWaermepumpe>(WpWerte, x => x.Nennheizleistung - x.ElektrischeNennleistung, null)
            {
                Quantity = Quantity.ThermischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };

            LeistungZusatzheizer = new ModelValue<FbWaermepumpe>(WpWerte, x => x.HeizstabElLeistung, (x,y) => x.HeizstabElLeistung = y)
            {
                Quantity = Quantity.ElektrischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };

            // Unlike the power fields, which use one decimal place, this one sets
            // WithSignificantPlaces and uses three places, because pump powers can be small
            // values.
            NennleistungSolepumpe = new ModelValue<FbWaermepumpe>(Werte, x => x.SolepumpeElLeistung, (x, y) => x.SolepumpeElLeistung = y)
            {
                Quantity = Quantity.Pumpenleistung,
                WithSignificantPlaces = true,
                Places = 3,
                TSolUnit = Unit.Watt
            };

            // Volume flows are handled in litres per hour and shown with no decimals, like the
            // three sink flows that follow.
            VolumenstromNennQuelle = new ModelValue<FbWaermepumpe>(Werte, x => x.VpQuelleNenn, (x, y) => x.VpQuelleNenn = y)
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };

            VolumenstromNennSenke = new ModelValue<FbWaermepumpe>(Werte, x => x.VpSenkeNenn, (x, y) => x.VpSenkeNenn = y)
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };

            // Only the field is set here; keeping this minimum below the maximum and nominal sink
            // flows is not enforced in this method.
            VolumenstromMinSenke = new ModelValue<FbWaermepumpe>(Werte, x => x.VpSenkeMin, (x, y) => x.VpSenkeMin = y)
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };

            VolumenstromMaxSenke = new ModelValue<FbWaermepumpe>(Werte, x => x.VpSenkeMax, (x, y) => x.VpSenkeMax = y)
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
        }
    }
}
