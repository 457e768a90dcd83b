/*
 * Holds all input sections of a project as one XML-serializable object, plus runtime-only holders
 * for the validator, simulation output and results. Copy gives each section its own copy through
 * ModelUtil, while the other members stay shared. Comparing against another model shows whether
 * this one differs from it or whether earlier simulation results still fit its inputs. Check and
 * Retranslate call into each section, after first pointing the validator at this model.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models {

    public class Model : IModelCheckable {

        /// <summary>
        /// Version is written as an attribute of the root element rather than as a child element,
        /// and neither comparison method below looks at it.
        /// </summary>
        [XmlAttribute(AttributeName = "Version")]
        public int Version { get; set; } = 0;

        [XmlElement(IsNullable = true)]
        public ProjektdatenInfo ProjektdatenInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public WpAnlageInfo WpAnlageInfo { get; set; } = null;

        /// <summary>
        /// Sections marked IsNullable = false are left out of the XML when null, while the others
        /// are written as nil elements; either way they read back as null.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public TrinkWarmwasserInfo TrinkWarmwasserInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public HeizungInfo HeizungInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public WaermepumpeInfo WaermepumpeInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public WaermequelleInfo WaermequelleInfo { get; set; } = null;

        [XmlElement(IsNullable = false)]
        public KesselInfo KesselInfo { get; set; } = null;

        [XmlElement(IsNullable = true, Type = typeof(Speicher))]
        public Speicher Speicher { get; set; } = null;

        [XmlElement(IsNullable = false)]
        public KollektorInfo KollektorInfo { get; set; } = null;

        [XmlElement(IsNullable = false)]
        public KollektorkreisInfo KollektorkreisInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public PhotovoltaikInfo PhotovoltaikInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public WirtschaftlichkeitInfo WirtschaftlichkeitInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public MeteoInfo MeteoInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public TarifeInfo TarifeInfo { get; set; } = null;

        [XmlElement(IsNullable = true)]
        public GesetzeInfo GesetzeInfo { get; set; } = null;

        /// <summary>
        /// Members marked XmlIgnore are runtime state only, so they are never written to or read
        /// from the XML.
        /// </summary>
        [XmlIgnore]
        public ModelValidator Validator { get; private set; } = null;
        
        [XmlIgnore]
        public string TempMeteoFile { get; set; } = null;
        [XmlIgnore]
        public TSolSimulationOutput TSolSimulationOutput { get; private set; } = null;
        [XmlIgnore]
        public Results Results { get; private set; } = null;
        [XmlIgnore]
        public PvResults PvResults { get; private set; } = null;

        /// <summary>
        /// Creating these here means a new model never starts with null output, results or
        /// validator; XmlSerializer also uses this parameterless constructor when loading.
        /// </summary>
        public Model() {
            TSolSimulationOutput = new TSolSimulationOutput();
            Results = new Results();
            PvResults = new PvResults();

            Validator = new ModelValidator();
        }

        public Model Copy() {
            // MemberwiseClone copies Version and TempMeteoFile and shares the Validator,
            // TSolSimulationOutput, Results and PvResults references, so copy and original use the
            // same output and result objects; only the fifteen sections below get their own
            // copies.
            Model copy = (Model)MemberwiseClone();
            copy.ProjektdatenInfo = ModelUtil.CopyOrNull(ProjektdatenInfo);
            copy.HeizungInfo = ModelUtil.CopyOrNull(HeizungInfo);
            copy.WaermepumpeInfo = ModelUtil.CopyOrNull(WaermepumpeInfo);
            copy.WirtschaftlichkeitInfo = ModelUtil.CopyOrNull(WirtschaftlichkeitInfo);
            copy.MeteoInfo = ModelUtil.CopyOrNull(MeteoInfo);
            copy.Speicher = ModelUtil.CopyOrNull(Speicher);
            copy.WpAnlageInfo = ModelUtil.CopyOrNull(WpAnlageInfo);
            copy.TrinkWarmwasserInfo = ModelUtil.CopyOrNull(TrinkWarmwasserInfo);
            copy.KesselInfo = ModelUtil.CopyOrNull(KesselInfo);
            copy.KollektorInfo = ModelUtil.CopyOrNull(KollektorInfo);
            copy.KollektorkreisInfo = ModelUtil.CopyOrNull(KollektorkreisInfo);
            copy.PhotovoltaikInfo = ModelUtil.CopyOrNull(PhotovoltaikInfo);
            copy.WaermequelleInfo = ModelUtil.CopyOrNull(WaermequelleInfo);
            copy.TarifeInfo = ModelUtil.CopyOrNull(TarifeInfo);
            copy.GesetzeInfo = ModelUtil.CopyOrNull(GesetzeInfo);
            return copy;
        }

        /// <summary>
        /// Messages are appended in a fixed order, starting with the validator's own. The next
        /// eight calls, including TSolSimulationOutput, use their sections without a null check, so
        /// those must be set before Check; the remaining sections are skipped when null.
        /// </summary>
        public void Check(List<StatusMessage> messages) {
            // Candidate is reset on every call because copies made by Copy share this validator;
            // without it, a copy would validate whichever model last set Candidate.
            Validator.Candidate = this;
            Validator.Check(messages);

            ProjektdatenInfo.Check(messages);
            HeizungInfo.Check(messages);
            WaermepumpeInfo.Check(messages);
            WirtschaftlichkeitInfo.Check(messages);
            TSolSimulationOutput.Check(messages);
            TarifeInfo.Check(messages);
            GesetzeInfo.Check(messages);
            PhotovoltaikInfo.Check(messages);
            WpAnlageInfo?.Check(messages);
            Speicher?.Check(messages);
            TrinkWarmwasserInfo?.Check(messages);
            KollektorInfo?.Check(messages);
            KollektorkreisInfo?.Check(messages);
            WaermequelleInfo?.Check(messages);
            KesselInfo?.Check(messages);
        }

        /// <summary>
        /// Returns true only when all twelve listed sections match compareTo by UIEquals.
        /// ProjektdatenInfo, WirtschaftlichkeitInfo and GesetzeInfo are not compared, so changing
        /// them keeps results valid. A null compareTo yields false.
        /// </summary>
        public bool HasValidSimulationResults(Model compareTo) {
            if (compareTo == null) {
                return false;
            }

            // The single & evaluates every comparison even after one fails, but the result is the
            // same as with &&.
            bool result =
                ModelUtil.IsEqual(WpAnlageInfo, compareTo.WpAnlageInfo) &
                ModelUtil.IsEqual(TrinkWarmwasserInfo, compareTo.TrinkWarmwasserInfo) &
                ModelUtil.IsEqual(WaermequelleInfo, compareTo.WaermequelleInfo) &
                ModelUtil.IsEqual(KesselInfo, compareTo.KesselInfo) &
                ModelUtil.IsEqual(KollektorInfo, compareTo.KollektorInfo) &
                ModelUtil.IsEqual(KollektorkreisInfo, compareTo.KollektorkreisInfo) &
                ModelUtil.IsEqual(PhotovoltaikInfo, compareTo.PhotovoltaikInfo) &
                ModelUtil.IsEqual(Speicher, compareTo.Speicher) &
                ModelUtil.IsEqual(HeizungInfo, compareTo.HeizungInfo) &
                ModelUtil.IsEqual(WaermepumpeInfo, compareTo.WaermepumpeInfo) &
                ModelUtil.IsEqual(MeteoInfo, compareTo.MeteoInfo) &
                ModelUtil.IsEqual(TarifeInfo, compareTo.TarifeInfo);

            return result;
        }

        /// <summary>
        /// Compares all fifteen serialized sections and stops at the first difference. A null
        /// compareTo counts as unsaved.
        /// </summary>
        public bool IsUnsaved(Model compareTo) {
            if (compareTo == null) {
                return true;
            }

            bool result =
                ModelUtil.IsEqual(WpAnlageInfo, compareTo.WpAnlageInfo) &&
                ModelUtil.IsEqual(TrinkWarmwasserInfo, compareTo.TrinkWarmwasserInfo) &&
                ModelUtil.IsEqual(WaermequelleInfo, compareTo.WaermequelleInfo) &&
                ModelUtil.IsEqual(KesselInfo, compareTo.KesselInfo) &&
                ModelUtil.IsEqual(KollektorInfo, compareTo.KollektorInfo) &&
                ModelUtil.IsEqual(KollektorkreisInfo, compareTo.KollektorkreisInfo) &&
                ModelUtil.IsEqual(Speicher, compareTo.Speicher) &&
                ModelUtil.IsEqual(ProjektdatenInfo, compareTo.ProjektdatenInfo) &&
                ModelUtil.IsEqual(HeizungInfo, compareTo.HeizungInfo) &&
                ModelUtil.IsEqual(WaermepumpeInfo, compareTo.WaermepumpeInfo) &&
                ModelUtil.IsEqual(WirtschaftlichkeitInfo, compareTo.WirtschaftlichkeitInfo) &&
                ModelUtil.IsEqual(MeteoInfo, compareTo.MeteoInfo) &&
                ModelUtil.IsEqual(TarifeInfo, compareTo.TarifeInfo) &&
                ModelUtil.IsEqual(GesetzeInfo, compareTo.GesetzeInfo) &&
                ModelUtil.IsEqual(PhotovoltaikInfo, compareTo.PhotovoltaikInfo);

            // result is true when every section matches, so it is negated: equal means saved, and
            // any difference means unsaved.
            return !result;
        }

        /// <summary>
        /// Unlike Check, this replaces the validator with a new one bound to this model, so a copy
        /// that retranslates no longer shares its validator with the original. The eight sections
        /// called before the null checks must be non-null.
        /// </summary>
        public void Retranslate() {
            Validator = new ModelValidator { Candidate = this };

            ProjektdatenInfo.Retranslate();
            HeizungInfo.Retranslate();
            WaermepumpeInfo.Retranslate();
            WirtschaftlichkeitInfo.Retranslate();
            TSolSimulationOutput.Retranslate();
            TarifeInfo.Retranslate();
            GesetzeInfo.Retranslate();
            PhotovoltaikInfo.Retranslate();

            if(Speicher != null)
                Speicher.Retranslate();
            if (WpAnlageInfo != null)
                WpAnlageInfo.Retranslate();
            if (TrinkWarmwasserInfo != null)
                TrinkWarmwasserInfo.Retranslate();
            if (KollektorInfo != null)
                KollektorInfo.Retranslate();
            if (KollektorkreisInfo != null)
                KollektorkreisInfo.Retranslate();
            if (WaermequelleInfo != null)
                WaermequelleInfo.Retranslate();
            if (KesselInfo != null)
                KesselInfo.Retranslate();
        }
    }
}
