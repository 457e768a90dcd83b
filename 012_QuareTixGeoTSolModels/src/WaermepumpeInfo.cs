/*
 * Abstract base for heat-pump descriptions. XmlInclude registers the three concrete subclasses, so
 * XmlSerializer can write and read them through a WaermepumpeInfo reference. The display and
 * derived members here carry XmlIgnore, so what gets persisted is whatever the subclasses expose
 * without that attribute. Subclasses supply copying, checking, UI comparison and retranslation.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
    [XmlInclude(typeof(WpSoleWasserInfo))]
    [XmlInclude(typeof(WpWasserWasserInfo))]
    [XmlInclude(typeof(WpLuftWasserInfo))]
    public abstract class WaermepumpeInfo : IModelCheckable, IModelCopyable<WaermepumpeInfo>, IModelUIEquatable<WaermepumpeInfo>
    {
        protected WaermepumpeInfo()
        {
        }

        [XmlIgnore]
        public abstract FbWaermepumpe WpWerte { get; set; }

        /// <summary>
        /// Each ModelValue wrapper has a protected setter, so only subclasses can replace the
        /// wrappers, typically when their underlying values change.
        /// </summary>
        [XmlIgnore]
        public abstract ModelValue<FbWaermepumpe> Nennheizleistung { get; protected set; }

        [XmlIgnore]
        public abstract ModelValue<FbWaermepumpe> ElektrischeNennleistung { get; protected set; }

        [XmlIgnore]
        public abstract ModelValue<FbWaermepumpe> KaelteNennleistung { get; protected set; }

        [XmlIgnore]
        public abstract ModelValue<FbWaermepumpe> LeistungZusatzheizer { get; protected set; }

        [XmlIgnore]
        public abstract ModelValue<FbWaermepumpe> VolumenstromNennSenke { get; protected set; }

        [XmlIgnore]
        public abstract ModelValue<FbWaermepumpe> VolumenstromMinSenke { get; protected set; }

        [XmlIgnore]
        public abstract ModelValue<FbWaermepumpe> VolumenstromMaxSenke { get; protected set; }

        [XmlIgnore]
        public abstract ModelValue<FbWaermepumpe> VolumenstromNennQuelle { get; protected set; }

        /// <summary>
        /// Read-only. Subclasses compute it from their own values.
        /// </summary>
        [XmlIgnore]
        public abstract double LeistungQuellenpumpe { get; }

        public abstract WaermepumpeInfo Copy();

        public abstract void Check(List<StatusMessage> messages);

        public abstract WpMedienTyp Medium { get; }
        /// <summary>
        /// Computed on every read from Medium through the localization helper, so it follows the
        /// current language without being stored.
        /// </summary>
        public string MediumText => LocalizedWpMedienTyp.Localized(Medium);

        /// <summary>
        /// WpWasserWasserInfo returns 48 * 3600 = 172800 here.
        /// </summary>
        public abstract int ForwardSimulationTime { get; }

        public abstract bool UIEquals(WaermepumpeInfo other);
        public abstract void Retranslate();
    }
}
