#region Using Directives

using System;
using System.Collections.Generic;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using Deklarationen = QuareTix.GeoTSol.Deklarationen;

#endregion Using Directives

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    ///     Informationen über die Heizungen.
    /// </summary>
    public class HeizungInfo : IModelCheckable, IModelCopyable<HeizungInfo>, IModelUIEquatable<HeizungInfo>
    {
        #region Properties

        /// <summary>
        ///     Die <see cref="Heizung"/> Informationen.
        /// </summary>
        public Heizung Werte
        {
            // Returns the Heizung currently bound to all model values.
            get
            {
                return _Heizung;
            }
            set
            {
                _Heizung = value;
                // The constructor assigns Werte before it creates the validator, so Validator is
                // still null on that first pass.
                if (Validator != null)
                {
                    Validator.Candidate = value;
                }

                // Rebuild every ModelValue wrapper so they read and write the newly assigned
                // Heizung. Without this they would keep editing the previous object.
                this.InstantiateModelValues();
            }
        }

        /// <summary>
        ///     Erzeugerabgabe an die Heizung - Anteil der Heizenergie vom NT Kessel <see cref="Heizung.AnteilNT"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> AnteilNT
        {
            // Wrapper for the share supplied by the NT boiler. It is replaced whenever Werte is
            // reassigned, so callers should not cache it across assignments.
            get { return _HNT; }
            private set { _HNT = value; }
        }

        /// <summary>
        ///     Erzeugerabgabe an die Heizung - Anteil der Heizenergie vom HT Kessel <see cref="Heizung.AnteilHT"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> AnteilHT
        {
            get
            {
                return _HHT;
            }
            private set
            {
                _HHT = value;
            }
        }

        /// <summary>
        ///     Vorlauftemperatur des NT Kessels<see cref="Heizung.TVorlaufNT"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> TVorlaufNT
        {
            get
            {
                return _TVVNT;
            }
            private set
            {
                _TVVNT = value;
            }
        }

        /// <summary>
        ///     Rücklauftemperatur des NT Kessels<see cref="Heizung.TRuecklaufNT"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> TRuecklaufNT
        {
            get
            {
                return _TRLNT;
            }
            private set
            {
                _TRLNT = value;
            }
        }

        /// <summary>
        ///     Vorlauftemperatur des HT Kessels<see cref="Heizung.TVorlaufHT"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> TVorlaufHT
        {
            get
            {
                return _TVVHT;
            }
            private set
            {
                _TVVHT = value;
            }
        }

        /// <summary>
        ///     Rücklauftemperatur des HT Kessels<see cref="Heizung.TRuecklaufHT"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> TRuecklaufHT
        {
            get
            {
                return _TRLHT;
            }
            private set
            {
                _TRLHT = value;
            }
        }

        /// <summary>
        ///     Heizlast<see cref="Heizung.Heizlast"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> Heizlast
        {
            get
            {
                return _PH;
            }
            private set
            {
                _PH = value;
            }
        }

        /// <summary>
        ///     Jahresheizenergie<see cref="Heizung.ErzeugerabgabeJahressumme"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> ErzeugerabgabeJahressumme
        {
            get
            {
                return _QH;
            }
            private set
            {
                _QH = value;
            }
        }

        /// <summary>
        ///     Beheizte Nutzfläche<see cref="Heizung.BeheizteNutzflaeche"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> BeheizteNutzflaeche
        {
            get
            {
                return _ANAWP;
            }
            private set
            {
                _ANAWP = value;
            }
        }

        /// <summary>
        ///     Raumtemperatur<see cref="Heizung.Rauminnentemperatur"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> Rauminnentemperatur
        {
            get
            {
                return _TRma;
            }
            private set
            {
                _TRma = value;
            }
        }

        /// <summary>
        ///     Heizgrenztemperatur<see cref="Heizung.Heizgrenztemperatur"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> Heizgrenztemperatur
        {
            get
            {
                return _THg;
            }
            private set
            {
                _THg = value;
            }
        }

        /// <summary>
        ///     Normaußentemperatur<see cref="Heizung.Normaussentemperatur"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<Heizung> Normaussentemperatur
        {
            get
            {
                return _tn;
            }
            private set
            {
                _tn = value;
            }
        }

        /// <summary>
        ///     Erzeugerabgabewerte (defaultmäßig Monatswerte)<see cref="Heizung.ErzeugerabgabeMonatswerte"/>.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelValueArray<Heizung> ErzeugerabgabeMonatswerte
        {
            get
            {
                return _Hval;
            }
            private set
            {
                _Hval = value;
            }
        }

        /// <summary>
        ///     Prüft eingegebene Werte.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public HeizungValidator Validator
        {
            // Exposed for callers that need the validator directly. Check remains the entry point
            // that sets its Candidate first.
            get
            {
                return _Validator;
            }
            private set
            {
                _Validator = value;
            }
        }

        #endregion Properties

        #region Implementation of IModelChecker

        /// <summary>
        ///     Validated the checked model object.
        /// </summary>
        public void Check(List<Deklarationen.StatusMessage> messages)
        {
            // Candidate is reassigned before every check, so the check always targets this
            // object's Werte.
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        #endregion Implementation von IModelChecker

        #region Constructors

        /// <summary>
        ///     Erstellt eine neue Instanz von <see cref="HeizungInfo"/>.
        /// </summary>
        public HeizungInfo()
        {
            // Order matters here. Assigning Werte first builds the model values. The validator is
            // created afterwards and pointed at the same Heizung instance.
            Werte = new Heizung();
            _Validator = new HeizungValidator
            {
                Candidate = Werte
            };
        }

        #endregion Constructors

        #region Methods

        #region Implementation of IModelCopyable

        /// <summary>
        ///     Erstellt eine tiefe Kopie der Informationen der <see cref="Heizung"/>.
        /// </summary>
        /// <returns>Die tiefe Kopie der Informationen der Heizungen.</returns>
        public HeizungInfo Copy()
        {
            // MemberwiseClone copies only references. The copy would otherwise share the Heizung,
            // all ModelValue wrappers and the validator with this instance.
            HeizungInfo copy = (HeizungInfo)MemberwiseClone();
            // Going through the Werte setter gives the copy its own Heizung and fresh wrappers
            // bound to it, and points the copy's own validator at the copy's Werte.
            copy._Validator = new HeizungValidator();
            copy.Werte = Werte.Copy();

            return copy;
        }

        #endregion Implementation of IModelCopyable

        #region Implementation of IModelUIEquatable<HeizungenInfo>

        /// <summary>
        /// Gibt einen Boolean zurück ob Heizungen anhand der Benutzeroberflächenwerte gleich sind.
        /// </summary>
        /// <param name="other">Die zu vergleichenden Heizungen.</param>
        /// <returns>Der Boolean ob die Heizungen gleich sind.</returns>
        public bool UIEquals(HeizungInfo other)
        {
            // A null comparand is never equal, which also keeps the member accesses below from
            // failing.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this,other))
            {
                return true;
            }

            // Bedarfseingabe has no ModelValue wrapper, so it is compared on the Heizung directly.
            // Every other input is compared through its wrapper.
            return this.Werte.Bedarfseingabe == other.Werte.Bedarfseingabe
                   && this.AnteilNT == other.AnteilNT
                   && this.TVorlaufNT == other.TVorlaufNT
                   && this.TRuecklaufNT == other.TRuecklaufNT
                   && this.TVorlaufHT == other.TVorlaufHT
                   && this.TRuecklaufHT == other.TRuecklaufHT
                   && this.Heizlast == other.Heizlast
                   && this.ErzeugerabgabeJahressumme == other.ErzeugerabgabeJahressumme
                   && this.BeheizteNutzflaeche == other.BeheizteNutzflaeche
                   && this.Rauminnentemperatur == other.Rauminnentemperatur
                   && this.Heizgrenztemperatur == other.Heizgrenztemperatur
                   && this.ErzeugerabgabeMonatswerte == other.ErzeugerabgabeMonatswerte
                   && this.Normaussentemperatur == other.Normaussentemperatur;
        }

        #endregion Implementation of IModelUIEquatable<HeizungenInfo>

        #region Neutranslation

        /// <summary>
        ///     Retranslates Lookup Datenbank texts to the current locale.
        /// </summary>
        public void Retranslate()
        {
            // A new validator is created so its messages are built again in the current locale.
            // It is pointed at the current Werte right away.
            _Validator = new HeizungValidator { Candidate = Werte };
        }

        #endregion Neutranslation

        /// <summary>
        ///     Instanziert die Modellwerte.
        /// </summary>
        private void InstantiateModelValues()
        {
            // Shares are dimensionless and shown with one decimal place.
            _HNT = new ModelValue<Heizung>(Werte, w => w.AnteilNT, (w, value) => w.AnteilNT = value)
                       {
                           Quantity = Quantity.Anteil,
                           Places = 1,
                           TSolUnit = Unit.Dimensionslos
                       };
            // No setter is passed, so AnteilHT can be shown but not written through this wrapper.
            _HHT = new ModelValue<Heizung>(Werte, w => w.AnteilHT, null)
                       {
                           Quantity = Quantity.Anteil,
                           Places = 1,
                           TSolUnit = Unit.Dimensionslos
                       };
            _TVVNT = new ModelValue<Heizung>(Werte, w => w.TVorlaufNT, (w, value) => w.TVorlaufNT = value)
                         {
                             Quantity = Quantity.Temperatur,
                             Places = 1,
                             TSolUnit = Unit.Celsius
                         };
            _TRLNT = new ModelValue<Heizung>(Werte, w => w.TRuecklaufNT, (w, value) => w.TRuecklaufNT = value)
                         {
                             Quantity = Quantity.Temperatur,
                             Places = 1,
                             TSolUnit = Unit.Celsius
                         };
            _TVVHT = new ModelValue<Heizung>(Werte, w => w.TVorlaufHT, (w, value) => w.TVorlaufHT = value)
                         {
                             Quantity = Quantity.Temperatur,
                             Places = 1,
                             TSolUnit = Unit.Celsius
                         };
            _TRLHT = new ModelValue<Heizung>(Werte, w => w.TRuecklaufHT, (w, value) => w.TRuecklaufHT = value)
                         {
                             Quantity = Quantity.Temperatur,
                             Places = 1,
                             TSolUnit = Unit.Celsius
                         };
            // Heat load is held in watts. The unit-aware wrapper handles conversion to the display
            // unit.
            _PH = new ModelValue<Heizung>(Werte, w => w.Heizlast, (w, value) => w.Heizlast = value)
                      {
                          Quantity = Quantity.ThermischeLeistung,
                          Places = 1,
                          TSolUnit = Unit.Watt
                      };
            // Annual energy is held in joules and shown without decimals.
            _QH = new ModelValue<Heizung>(Werte, w => w.ErzeugerabgabeJahressumme, (w, value) => w.ErzeugerabgabeJahressumme = value)
                      {
                          Quantity = Quantity.ThermischeEnergie,
                          Places = 0,
                          TSolUnit = Unit.Joule
                      };
            // Heated floor area is held in square metres and shown without decimals.
            _ANAWP = new ModelValue<Heizung>(Werte, w => w.BeheizteNutzflaeche, (w, value) => w.BeheizteNutzflaeche = value)
                         {
                             Quantity = Quantity.Flaeche,
                             Places = 0,
                             TSolUnit = Unit.Quadratmeter
                         };
            _TRma = new ModelValue<Heizung>(Werte, w => w.Rauminnentemperatur, (w, value) => w.Rauminnentemperatur = value)
                        {
                            Quantity = Quantity.Temperatur,
                            Places = 1,
                            TSolUnit = Unit.Celsius
                        };
            // The heating limit temperature uses zero decimal places, unlike the other
            // temperatures, which use one.
            _THg = new ModelValue<Heizung>(Werte, w => w.Heizgrenztemperatur, (w, value) => w.Heizgrenztemperatur = value)
                       {
                           Quantity = Quantity.Temperatur,
                           Places = 0,
                           TSolUnit = Unit.Celsius
                       };
            _tn = new ModelValue<Heizung>(Werte, w => w.Normaussentemperatur, (w, value) => w.Normaussentemperatur = value)
                      {
                          Quantity = Quantity.Temperatur,
                          Places = 1,
                          TSolUnit = Unit.Celsius
                      };
            // The wrapper length is taken from the array present when Werte is assigned, for
            // example 12 elements giving indices 0 to 11. If the Heizung later holds an array of a
            // different length, the wrapper keeps the old count until Werte is assigned again. The
            // accessors index into the live array on each call rather than into a copy.
            _Hval = new ModelValueArray<Heizung>(Werte, Werte.ErzeugerabgabeMonatswerte.Length, (w, i) => w.ErzeugerabgabeMonatswerte[i], (w, value, i) => w.ErzeugerabgabeMonatswerte[i] = value)
                        {
                            Quantity = Quantity.ThermischeEnergie,
                            Places = 0,
                            TSolUnit = Unit.Joule
                        };
        }

        #endregion Methods

        #region Fields

        /// <summary>
        ///     Backing field for <see cref="Validator"/>
        /// </summary>
        private HeizungValidator _Validator;

        /// <summary>
        ///     Backing field for <see cref="Werte"/>
        /// </summary>
        private Heizung _Heizung;

        /// <summary>
        ///     Backing field for <see cref="AnteilNT"/>
        /// </summary>
        private ModelValue<Heizung> _HNT;

        /// <summary>
        ///     Backing field for <see cref="AnteilHT"/>
        /// </summary>
        private ModelValue<Heizung> _HHT;

        /// <summary>
        ///     Backing field for <see cref="TVorlaufNT"/>
        /// </summary>
        private ModelValue<Heizung> _TVVNT;

        /// <summary>
        ///     Backing field for <see cref="TRuecklaufNT"/>
        /// </summary>
        private ModelValue<Heizung> _TRLNT;

        /// <summary>
        ///     Backing field for <see cref="TVorlaufHT"/>
        /// </summary>
        private ModelValue<Heizung> _TVVHT;

        /// <summary>
        ///     Backing field for <see cref="TRuecklaufHT"/>
        /// </summary>
        private ModelValue<Heizung> _TRLHT;

        /// <summary>
        ///     Backing field for <see cref="Heizlast"/>
        /// </summary>
        private ModelValue<Heizung> _PH;

        /// <summary>
        ///     Backing field for <see cref="ErzeugerabgabeJahressumme"/>
        /// </summary>
        private ModelValue<Heizung> _QH;

        /// <summary>
        ///     Backing field for <see cref="BeheizteNutzflaeche"/>
        /// </summary>
        private ModelValue<Heizung> _ANAWP;

        /// <summary>
        ///     Backing field for <see cref="Rauminnentemperatur"/>
        /// </summary>
        private ModelValue<Heizung> _TRma;

        /// <summary>
        ///     Backing field for <see cref="Heizgrenztemperatur"/>
        /// </summary>
        private ModelValue<Heizung> _THg;

        /// <summary>
        ///     Backing field for <see cref="Normaussentemperatur"/>
        /// </summary>
        private ModelValue<Heizung> _tn;

        /// <summary>
        ///     Backing field for <see cref="ErzeugerabgabeMonatswerte"/>
        /// </summary>
        private ModelValueArray<Heizung> _Hval;

        #endregion Fields
    }
}
