/*
 * Wraps a WpAnlage value object for the GUI. Assigning Werte hands the object to the validator and
 * rebuilds five ModelValue wrappers that read and write its temperature and share fields.
 * SystemTemplate is loaded by SystemTemplateID on first read and then cached. AbschalttemperaturWP
 * picks one of the Werte temperatures by operating mode, and AbschalttemperaturWP_TSOL turns that
 * value into a string through the TempKesselAusUeber wrapper, so Werte must be assigned before
 * either is read. Copy and UIEquals let callers edit a separate copy and compare it with the
 * original.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using System;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Klasse für Anlageninformationen, zur Verwendung in der GUI
    /// </summary>
    public class WpAnlageInfo : IModelCheckable, IModelCopyable<WpAnlageInfo>, IModelUIEquatable<WpAnlageInfo>
    {
        #region Felder

        private string id = default;
        /// <summary>
        /// Only assigned through Werte, so the wrappers and the validator follow it. Until then it
        /// is null, and IsBivalent, IsParallel and AbschalttemperaturWP would dereference null.
        /// </summary>
        private WpAnlage werte = default;
        /// <summary>
        /// Cache behind SystemTemplate; it stays null until that property is first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private FbSystemTemplate systemTemplate;
        private ModelValue<WpAnlage> tempZusatzheizungAusUeber = default;
        private ModelValue<WpAnlage> tempKesselAusUeber = default;
        private ModelValue<WpAnlage> tempWpAusUnterMitHeizstab = default;
        private ModelValue<WpAnlage> tempWpAusUnterMitKessel = default;
        private ModelValue<WpAnlage> wpLeistungsanteil = default;
        private bool hasCollector = default;
        private bool hasBoiler = default;
        private bool hasHeatpump = default;
        private string imageName = default;
        private bool hasOnlySolarDHW = default;
        private bool hasOnlySolarHzg = default;
        private bool hasFrischwasserstation = default;
        private bool warmwasserMitWPoderSolar = default;
        private List<WpAnlageSpeicherTyp> speicher = default;
        private double defaultAnteilNT = default;
        private string tSolCreatorClassID = default;
        private Guid systemTemplateID = default;
        private string simulationTemplateName = default;
        private string name = default;
        private string kurzbezeichnung = default;
        /// <summary>
        /// Created in the constructor and replaced with a fresh instance by Retranslate and Copy.
        /// </summary>
        private WpAnlageValidator validator = default;

        #endregion Felder

        #region Properties
        public string ID { get => id; set => id = value; }

        public WpAnlage Werte
        {
            get
            {
                return werte;
            }
            set
            {
                werte = value;
                // The validator is checked for null before use, so assigning Werte before a
                // validator exists does not fail.
                if (Validator != null)
                {
                    Validator.Candidate = value;
                }
                // Each wrapper captures the object it was built with, so they must be rebuilt
                // here. Wrapper instances a caller already holds keep writing to the previous
                // object.
                WpAnlageValues();
            }
        }

        /// <summary>
        /// Lookup happens once and the result is cached, so changing SystemTemplateID later does
        /// not reload it. If the lookup returns null, every read tries again.
        /// </summary>
        public FbSystemTemplate SystemTemplate => systemTemplate ?? (systemTemplate = FbDataModule.GetSystemTemplate(SystemTemplateID));
        [System.Xml.Serialization.XmlIgnore]
        public string TsolTemplate => SystemTemplate.Filename;
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<WpAnlage> TempZusatzheizungAusUeber { get => tempZusatzheizungAusUeber; private set => tempZusatzheizungAusUeber = value; }
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<WpAnlage> TempKesselAusUeber { get => tempKesselAusUeber; private set => tempKesselAusUeber = value; }
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<WpAnlage> TempWpAusUnterMitHeizstab { get => tempWpAusUnterMitHeizstab; private set => tempWpAusUnterMitHeizstab = value; }
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<WpAnlage> TempWpAusUnterMitKessel { get => tempWpAusUnterMitKessel; private set => tempWpAusUnterMitKessel = value; }
        [System.Xml.Serialization.XmlIgnore]
        public ModelValue<WpAnlage> WpLeistungsanteilBeiNormaussentemp { get => wpLeistungsanteil; private set => wpLeistungsanteil = value; }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasCollector { get => hasCollector; set => hasCollector = value; }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasBoiler { get => hasBoiler; set => hasBoiler = value; }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasHeatpump { get => hasHeatpump; set => hasHeatpump = value; }
        [System.Xml.Serialization.XmlIgnore]
        public string ImageName { get => imageName; set => imageName = value; }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasOnlySolarDHW { get => hasOnlySolarDHW; set => hasOnlySolarDHW = value; }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasOnlySolarHzg { get => hasOnlySolarHzg; set => hasOnlySolarHzg = value; }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasFrischwasserstation { get => hasFrischwasserstation; set => hasFrischwasserstation = value; }
        [System.Xml.Serialization.XmlIgnore]
        public bool WarmwasserMitWPoderSolar { get => warmwasserMitWPoderSolar; set => warmwasserMitWPoderSolar = value; }
        [System.Xml.Serialization.XmlIgnore]
        public List<WpAnlageSpeicherTyp> Speicher { get => speicher; set => speicher = value; }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasSpeicher => Speicher.Count > 0;
        [System.Xml.Serialization.XmlIgnore]
        public bool HasDomesticHotWater => SystemTemplate.IsTrinkwarmwasser;
        [System.Xml.Serialization.XmlIgnore]
        public bool IsBivalent => Werte.Betriebsweise.IsBivalent();
        [System.Xml.Serialization.XmlIgnore]
        public bool IsParallel => Werte.Betriebsweise.IsParallel();
        [System.Xml.Serialization.XmlIgnore]
        public double AbschalttemperaturWP
        {
            get
            {
                // The parallel test comes first, so a mode that is both parallel and bivalent
                // returns the fixed 273.15 rather than a Werte temperature.
                if (Werte.Betriebsweise.IsParallel() || Werte.Betriebsweise == WpBetriebsweise.Monovalent)
                {
                    return 273.15;
                }
                // For example, BivalentAlternativ returns TempKesselAusUeber and any other
                // bivalent mode returns TempWpAusUnterMitKessel.
                if (IsBivalent)
                {
                    if (Werte.Betriebsweise == WpBetriebsweise.BivalentAlternativ)
                    {
                        return Werte.TempKesselAusUeber;
                    }

                    return Werte.TempWpAusUnterMitKessel;
                }
                else if (Werte.Betriebsweise == WpBetriebsweise.MonoenergetischAlternativ)
                {
                    return Werte.TempZusatzheizungAusUeber;
                }

                return Werte.TempWpAusUnterMitHeizstab;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string AbschalttemperaturWP_TSOL => ModelValue<WpAnlageInfo>.ToTSolValue(AbschalttemperaturWP, TempKesselAusUeber.TSolUnit);

        [System.Xml.Serialization.XmlIgnore]
        public double DefaultAnteilNT { get => defaultAnteilNT; set => defaultAnteilNT = value; }
        [System.Xml.Serialization.XmlIgnore]
        public string TSolCreatorClassID { get => tSolCreatorClassID; set => tSolCreatorClassID = value; }
        [System.Xml.Serialization.XmlIgnore]
        public Guid SystemTemplateID { get => systemTemplateID; set => systemTemplateID = value; }
        [System.Xml.Serialization.XmlIgnore]
        public string SimulationTemplateName { get => simulationTemplateName; set => simulationTemplateName = value; }
        [System.Xml.Serialization.XmlIgnore]
        public string Name { get => name; set => name = value; }
        [System.Xml.Serialization.XmlIgnore]
        public string Kurzbezeichnung { get => kurzbezeichnung; set => kurzbezeichnung = value; }
        [System.Xml.Serialization.XmlIgnore]
        public WpAnlageValidator Validator { get => validator; private set => validator = value; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The candidate is set again before checking so that the check always runs against the
        /// current Werte.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        /// <summary>
        /// A fresh validator is created and pointed at the current Werte.
        /// </summary>
        public void Retranslate()
        {
            Validator = new WpAnlageValidator();
            Validator.Candidate = Werte;
        }


        #endregion Methods

        #region Construct

        public WpAnlageInfo()
        {
            // The validator exists before Werte is first assigned, so the Werte setter can hand it
            // the candidate. Werte itself stays null here.
            Validator = new WpAnlageValidator();
        }

        #endregion Construct


        /// <summary>
        /// Each wrapper gets the current Werte plus a getter and setter lambda for one property, so
        /// edits through a wrapper write straight into that object. The four temperatures use one
        /// decimal place and Celsius as the TSol unit. The share uses no decimals and sets no TSol
        /// unit.
        /// </summary>
        private void WpAnlageValues()
        {
            TempZusatzheizungAusUeber = new ModelValue<WpAnlage>(Werte, x => x.TempZusatzheizungAusUeber, (x, y) => x.TempZusatzheizungAusUeber = y)
            {
                Quantity = Quantity.Temperatur,
                Places = 1,
                TSolUnit = Unit.Celsius

            };
            TempKesselAusUeber = new ModelValue<WpAnlage>(Werte, x => x.TempKesselAusUeber, (x, y) => x.TempKesselAusUeber = y)
            {
                Quantity = Quantity.Temperatur,
                Places = 1,
                TSolUnit = Unit.Celsius
            };
            TempWpAusUnterMitHeizstab = new ModelValue<WpAnlage>(Werte, x => x.TempWpAusUnterMitHeizstab, (x, y) => x.TempWpAusUnterMitHeizstab = y)
            {
                Quantity = Quantity.Temperatur,
                Places = 1,
                TSolUnit = Unit.Celsius
            };
            TempWpAusUnterMitKessel = new ModelValue<WpAnlage>(Werte, x => x.TempWpAusUnterMitKessel, (x, y) => x.TempWpAusUnterMitKessel = y)
            {
                Quantity = Quantity.Temperatur,
                Places = 1,
                TSolUnit = Unit.Celsius
            };
            WpLeistungsanteilBeiNormaussentemp = new ModelValue<WpAnlage>(Werte, x => x.WpLeistungsanteilBeiNormaussentemp, (x, y) => x.WpLeistungsanteilBeiNormaussentemp = y)
            {
                Quantity = Quantity.Anteil,
                Places = 0
            };
        }

        public WpAnlageInfo Copy()
        {
            // The memberwise clone shares Speicher, SystemTemplate and the Validator with the
            // source object. The copy gets its own validator; reassigning Werte afterwards points
            // it at the copy and gives the copy its own wrappers.
            WpAnlageInfo ret = (WpAnlageInfo)this.MemberwiseClone();
            ret.Validator = new WpAnlageValidator();
            // When the source has no Werte, the setter is not called. The new validator then has
            // no candidate until Werte is assigned or Check runs.
            if (this.Werte != null)
            {
                ret.Werte = this.Werte.Copy();
            }
            return ret;
        }

        /// <summary>
        /// Compares ID, Betriebsweise and the four temperature wrappers. The share wrapper, Name,
        /// Kurzbezeichnung and the flags are not compared.
        /// </summary>
        public bool UIEquals(WpAnlageInfo other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // ID and Werte must be non-null on both objects, because ID.Equals and
            // Werte.Betriebsweise dereference them. The wrappers are compared with the == operator
            // of ModelValue.
            return ID.Equals(other.ID) &&
                this.Werte.Betriebsweise == other.Werte.Betriebsweise &&
                this.TempZusatzheizungAusUeber == other.TempZusatzheizungAusUeber &&
                this.TempWpAusUnterMitHeizstab == other.TempWpAusUnterMitHeizstab &&
                this.TempKesselAusUeber == other.TempKesselAusUeber &&
                this.TempWpAusUnterMitKessel == other.TempWpAusUnterMitKessel;
        }
    }
}
