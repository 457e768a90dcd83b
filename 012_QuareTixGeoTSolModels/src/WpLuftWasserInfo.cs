/*
 * Presents an air/water heat pump record (FbWaermepumpe) to the rest of the model through a set of
 * ModelValue wrappers, each built over the record with a getter, an optional setter, a quantity, a
 * unit and Places. Assigning Werte, directly or through WpWerte, points the validator at the new
 * record and rebuilds every wrapper, so wrappers and validator always follow the record currently
 * held. The constructor assigns Werte before the validator exists, and Copy replaces the shared
 * validator before assigning the copied record. UIEquals compares the wrappers, then the
 * Pruefpunkte and Einsatzgrenzen lists element by element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;


namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Luft/Wasser-Wärmepumpe.
    /// </summary>
    public class WpLuftWasserInfo : WaermepumpeInfo
    {
        /// <summary>
        /// Record behind all model values; the wrappers are rebuilt over whichever instance was
        /// assigned last.
        /// </summary>
        private FbWaermepumpe werte;
        /// <summary>
        /// These fields are replaced with new instances on every Werte assignment, not updated in
        /// place.
        /// </summary>
        private ModelValue<FbWaermepumpe> nennHeizleistung;
        private ModelValue<FbWaermepumpe> elektrischeNennleistung;
        private ModelValue<FbWaermepumpe> kaelteNennleistung;
        private ModelValue<FbWaermepumpe> leistungZusatzheizer;
        private ModelValue<FbWaermepumpe> volumenstromNennSenke;
        private ModelValue<FbWaermepumpe> volumenstromMinSenke;
        private ModelValue<FbWaermepumpe> volumenstromMaxSenke;
        private ModelValue<FbWaermepumpe> nennleistungVentilator;
        private ModelValue<FbWaermepumpe> volumenstromNennQuelle;

        /// <summary>
        /// Null during the constructor's first Werte assignment, which is why the setter checks it.
        /// </summary>
        private WpLuftWasserValidator validator;


        /// <summary>
        /// FbWaermepumpe, die die dargestellten Werte enthält.
        /// </summary>
        public FbWaermepumpe Werte
        {
            get => werte;

            // The order matters: the validator is repointed first, then the wrappers are rebuilt
            // over the new record.
            set
            {
                werte = value; 

                if (Validator != null)
                {
                    Validator.Candidate = value;
                }

                // Without this the wrappers would keep reading and writing the previous record.
                InitModelValues();
            }
        }


        /// <summary>
        /// Elektrische <see cref="Leistung"/> der Quellenpumpe.
        /// </summary>
        public override double LeistungQuellenpumpe => werte.VentilatorElLeistung;


        /// <summary>
        /// FbWaermepumpe, die die dargestellten Werte enthält.
        /// </summary>
        [XmlIgnore]
        public override FbWaermepumpe WpWerte
        {
            // WpWerte forwards to Werte, so an assignment through the base type triggers the same
            // validator update and rebuild.
            get => Werte;
            set => Werte = value;
        }


        /// <summary>
        /// Simulations-Zeitintervall für Vorwärts-Simulation (4320h = 6 Monate)
        /// </summary>
        public override int ForwardSimulationTime => 6 * 30 * 24;


        /// <summary>
        /// Gleichheitsvergleich.
        /// </summary>
        /// <param name="other">Zweite Instanz.</param>
        /// <returns>true, falls die Instanzen gleich sind.</returns>
        public override bool UIEquals(WaermepumpeInfo other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact type must match, so an instance of a derived class never compares equal.
            if (other.GetType() != typeof(WpLuftWasserInfo))
            {
                return false;
            }


            WpLuftWasserInfo otherWp = (WpLuftWasserInfo)other;

            // The counts of both lists are compared here so that the loops below can index both
            // lists with the same i.
            bool OK = Nennheizleistung == otherWp.Nennheizleistung &&
                ElektrischeNennleistung == otherWp.ElektrischeNennleistung &&
                KaelteNennleistung == otherWp.KaelteNennleistung &&
                LeistungZusatzheizer == otherWp.LeistungZusatzheizer &&
                VolumenstromNennSenke == otherWp.VolumenstromNennSenke &&
                VolumenstromMinSenke == otherWp.VolumenstromMinSenke &&
                VolumenstromMaxSenke == otherWp.VolumenstromMaxSenke &&
                NennleistungVentilator == otherWp.NennleistungVentilator &&
                VolumenstromNennQuelle == otherWp.VolumenstromNennQuelle &&
                Werte.Pruefpunkte.Count == otherWp.Werte.Pruefpunkte.Count &&
                Werte.Einsatzgrenzen.Count == otherWp.Werte.Einsatzgrenzen.Count;

            if (!OK)
            {
                return false;
            }

            // The elements are compared pairwise in list order; the same items in another order
            // compare unequal, and &= keeps going past the first difference.
            for (int i = 0; i < Werte.Pruefpunkte.Count; ++i)
            {
                OK &= Werte.Pruefpunkte[i].Equals(otherWp.Werte.Pruefpunkte[i]);
            }

            for (int i = 0; i < Werte.Einsatzgrenzen.Count; ++i)
            {
                OK &= Werte.Einsatzgrenzen[i].Equals(otherWp.Werte.Einsatzgrenzen[i]);
            }

            return OK;
        }


        /// <summary>
        /// Replaces the validator with a fresh instance whose Candidate is the current Werte.
        /// </summary>
        public override void Retranslate()
        {
            // Only the validator is replaced; Werte and the wrappers are left as they are.
            Validator = new WpLuftWasserValidator { Candidate = Werte };
        }


        /// <summary>
        /// Wärmepumpen-Medientyp.
        /// </summary>
        public override WpMedienTyp Medium => WpMedienTyp.Luft;


        /// <summary>
        /// Nennheizleistung der Wärmepumpe.
        /// </summary>
        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> Nennheizleistung
        {
            get => nennHeizleistung;
            protected set => nennHeizleistung = value;
        }


        /// <summary>
        /// Elektrische Nennleistung der Wärmepumpe.
        /// </summary>
        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> ElektrischeNennleistung
        {
            get => elektrischeNennleistung;
            protected set => elektrischeNennleistung = value;
        }


        /// <summary>
        /// Kälteleistung der Wärmepumpe.
        /// </summary>
        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> KaelteNennleistung
        {
            get => kaelteNennleistung;
            protected set => kaelteNennleistung = value;
        }


        /// <summary>
        /// Leistung des Zusatzheizers.
        /// </summary>
        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> LeistungZusatzheizer
        {
            get => leistungZusatzheizer;
            protected set => leistungZusatzheizer = value;
        }


        /// <summary>
        /// Nennvolumenstrom Senke der Wärmepumpe.
        /// </summary>
        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromNennSenke
        {
            get => volumenstromNennSenke;
            protected set => volumenstromNennSenke = value;
        }
        

        /// <summary>
        /// Mindestvolumenstrom Senke der Wärmepumpe.
        /// </summary>
        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromMinSenke
        {
            get => volumenstromMinSenke;
            protected set => volumenstromMinSenke = value;
        }


        /// <summary>
        /// Maximalvolumenstrom Senke der Wärmepumpe.
        /// </summary>
        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromMaxSenke
        {
            get => volumenstromMaxSenke;
            protected set => volumenstromMaxSenke = value;
        }


        /// <summary>
        /// Elektrische Nennleistung des Ventilators
        /// </summary>
        [XmlIgnore]
        public ModelValue<FbWaermepumpe> NennleistungVentilator
        {
            // This is not an override and has a private setter, so in the shown code only
            // InitModelValues assigns it.
            get => nennleistungVentilator;
            private set => nennleistungVentilator = value;
        }


        /// <summary>
        /// Nennvolumenstrom Quelle der Wärmepumpe.
        /// </summary>
        [XmlIgnore]
        public override ModelValue<FbWaermepumpe> VolumenstromNennQuelle
        {
            get => volumenstromNennQuelle;
            protected set => volumenstromNennQuelle = value;
        }


        /// <summary>
        /// Validator zur Prüfung der Validität der <see cref="Werte"/>.
        /// </summary>
        [XmlIgnore]
        public WpLuftWasserValidator Validator
        {
            // The setter is private; the constructor, Retranslate and Copy are the places that
            // replace the validator.
            get => validator; 
            
            private set => validator = value;
        }


        /// <summary>
        /// Überprüft, ob die Daten konsistent sind und gibt entsprechende
        /// Warnungen aus.
        /// </summary>
        /// <param name="messages">Fehlermeldungen/Warnungen.</param>
        public override void Check(List<StatusMessage> messages)
        {
            // Candidate is reassigned before checking, so the check always sees the current Werte
            // even after Retranslate or Copy replaced the validator.
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }
        

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public WpLuftWasserInfo() : base()
        {
            // Validator is still null here, so the setter only builds the wrappers; the validator
            // created next gets the same record.
            Werte = new FbWaermepumpe();
            Validator = new WpLuftWasserValidator { Candidate = Werte };
        }


        /// <summary>
        /// Erzeugung einer Kopie.
        /// </summary>
        /// <returns>Kopie.</returns>
        public override WaermepumpeInfo Copy()
        {
            // MemberwiseClone shares the model values and the validator with the original; the
            // copy gets its own validator, and assigning a copied Werte rebuilds the model values
            // and points that validator at the copy.
            WpLuftWasserInfo result = (WpLuftWasserInfo)MemberwiseClone();
            // This must come before the Werte assignment: otherwise the setter would repoint the
            // original's shared validator to the copy's record.
            result.Validator = new WpLuftWasserValidator();
            // Assigning through the setter rebuilds the wrappers over the copied record, so the
            // copy no longer shares them with the original.
            result.Werte = (FbWaermepumpe)Werte.Copy();
            return result;
        }


        /// <summary>
        /// Each wrapper gets the record, a getter lambda and a setter lambda; Nennheizleistung,
        /// ElektrischeNennleistung and KaelteNennleistung pass null instead of a setter.
        /// </summary>
        private void InitModelValues()
        {
            // WpWerte and Werte return the same field, so wrappers built from either read the same
            // record.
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
            // No field of its own: the value is derived from two fields, e.g. Nennheizleistung
            // 8000 W and ElektrischeNennleistung 2000 W give 6000 W.
            KaelteNennleistung = new ModelValue<FbWaermepumpe>(WpWerte, x => x.Nennheizleistung - x.ElektrischeNennleistung, null)
            {
                Quantity = Quantity.ThermischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };
            // Reads and writes HeizstabElLeistung on the record.
            LeistungZusatzheizer = new ModelValue<FbWaermepumpe>
            (
                WpWerte,
                x => x.HeizstabElLeistung,
                (x, y) => x.HeizstabElLeistung = y
            )
            {
                Quantity = Quantity.ElektrischeLeistung,
                Places = 1,
                TSolUnit = Unit.Watt
            };
            // This reads and writes VentilatorElLeistung, the same field LeistungQuellenpumpe
            // returns, so writing through this wrapper changes that property too; Places is 3
            // here, against 1 for the other power values.
            NennleistungVentilator = new ModelValue<FbWaermepumpe>
            (
                Werte,
                x => x.VentilatorElLeistung,
                (x, y) => x.VentilatorElLeistung = y
            )
            {
                Quantity = Quantity.ElektrischeLeistung,
                Places = 3,
                TSolUnit = Unit.Watt
            };
            // The source flow uses Quantity.VolumenstromLuft, while the three sink flows below use
            // VolumenstromFluessigkeit; all four use LiterProStunde with Places 0.
            VolumenstromNennQuelle = new ModelValue<FbWaermepumpe>
            (
                Werte,
                x => x.VpQuelleNenn,
                (x, y) => x.VpQuelleNenn = y
            )
            {
                Quantity = Quantity.VolumenstromLuft,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
            // VpSenkeNenn, VpSenkeMin and VpSenkeMax each get their own read/write wrapper of the
            // same kind.
            VolumenstromNennSenke = new ModelValue<FbWaermepumpe>
            (
                Werte,
                x => x.VpSenkeNenn,
                (x, y) => x.VpSenkeNenn = y
            )
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
            VolumenstromMinSenke = new ModelValue<FbWaermepumpe>
            (
                Werte,
                x => x.VpSenkeMin,
                (x, y) => x.VpSenkeMin = y
            )
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
            VolumenstromMaxSenke = new ModelValue<FbWaermepumpe>
            (
                Werte,
                x => x.VpSenkeMax,
                (x, y) => x.VpSenkeMax = y
            )
            {
                Quantity = Quantity.VolumenstromFluessigkeit,
                Places = 0,
                TSolUnit = Unit.LiterProStunde
            };
        }
    }
}
