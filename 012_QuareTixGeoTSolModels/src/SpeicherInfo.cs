/*
 * Wraps one tank's record (FbSpeicher) with a validator and two ModelValue wrappers that read and
 * write its volume and standard loss. Assigning Werte is the central step: it re-points the
 * validator and rebuilds both wrappers against the new record. The validator and wrappers are
 * XmlIgnore'd, so they are not written out; the serialized Werte setter recreates them. Check
 * refreshes the validator's candidate before validating, so it always tests the current record.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
    public class SpeicherInfo : IModelCheckable, IModelCopyable<SpeicherInfo>, IModelUIEquatable<SpeicherInfo>
    {
        private FbSpeicher bezeichnung;
        /// <summary>
        /// Volumen and Standardverlust stay null until Werte is first assigned; the constructor
        /// does not build them.
        /// </summary>
        private ModelValue<FbSpeicher> volumen;
        private ModelValue<FbSpeicher> standardverlust;
        private SpeicherValidator validatorSpeicher;
        private String tsolCreatorClassID;
        private String tsolCreatorClassKennzeichen;
        private String guiNameResourceId;

        public FbSpeicher Werte
        {
            get => bezeichnung;
            // The validator is updated before the rebuild, so both wrappers and the validator end
            // up bound to the same record.
            set
            {
                bezeichnung = value;
                if (Validator != null)
                    Validator.Candidate = value;

                RebuildModelValues();
            }
        }
        [XmlIgnore]
        public ModelValue<FbSpeicher> Volumen
        {
            get => volumen;
            private set => volumen = value;
        }

        [XmlIgnore]
        public ModelValue<FbSpeicher> Standardverlust
        {
            get => standardverlust;
            private set => standardverlust = value;
        }

        /// <summary>
        /// Reads Werte.ProductClass, so it needs Werte to be assigned first.
        /// </summary>
        [XmlIgnore]
        public string Caption => LocalizedProductClass.Localized(Werte.ProductClass);

        [XmlIgnore]
        public SpeicherValidator Validator
        {
            get => validatorSpeicher;
            private set => validatorSpeicher = value;
        }
        public String TSolCreatorClassID
        {
            get => tsolCreatorClassID;
            set => tsolCreatorClassID = value;
        }

        public string TSolCreatorClassKennzeichen
        {
            get => tsolCreatorClassKennzeichen;
            set => tsolCreatorClassKennzeichen = value;
        }

        public String GuiNameResourceId
        {
            get => guiNameResourceId;
            set => guiNameResourceId = value;
        }

        /// <summary>
        /// Looks up the text in the resource manager under the key held in GuiNameResourceId.
        /// </summary>
        [XmlIgnore]
        public String GuiName => Resources.ResourceManager.GetString(GuiNameResourceId);

        /// <summary>
        /// Each wrapper gets getter and setter lambdas on the current Werte, so edits through
        /// Volumen or Standardverlust write straight into that record. Volume shows 0 decimal
        /// places in cubic metres; loss shows 2 places and sets no TSolUnit.
        /// </summary>
        private void RebuildModelValues()
        {
            Volumen = new ModelValue<FbSpeicher>(Werte, x => x.Volumen, (x, y) => x.Volumen = y)
            {
                Quantity = Quantity.Speichervolumen,
                Places = 0,
                TSolUnit = Unit.Kubikmeter
            };
            Standardverlust = new ModelValue<FbSpeicher>(Werte, x => x.Standardverlust, (x, y) => x.Standardverlust = y)
            {
                Quantity = Quantity.Speicherverluste,
                Places = 2
            };
        }

        /// <summary>
        /// Werte is still null here, so the candidate starts null until Werte is assigned or Check
        /// runs.
        /// </summary>
        public SpeicherInfo()
        {
            Validator = new SpeicherValidator
            {
                Candidate = Werte
            };
        }

        public void Check(List<StatusMessage> messages)
        {
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        public bool UIEquals(SpeicherInfo other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Two entries count as equal when their records have equal IDs and the volume and loss
            // wrappers compare equal under ModelValue's == operator.
            return Werte.ID.Equals(other.Werte.ID) && Volumen == other.Volumen && Standardverlust == other.Standardverlust;
        }

        /// <summary>
        /// MemberwiseClone shares the validator and ModelValues; the copy gets its own validator,
        /// and assigning Werte rebuilds the ModelValues against the copied Werte and points that
        /// validator to the copy.
        /// </summary>
        public SpeicherInfo Copy()
        {
            SpeicherInfo kopie = (SpeicherInfo)MemberwiseClone();
            kopie.Validator = new SpeicherValidator();
            // The validator is replaced before Werte is assigned because the setter writes the
            // candidate into whatever Validator holds. In the other order, the validator shared
            // with the original would receive the copy's record.
            kopie.Werte = (FbSpeicher)Werte.Copy();
            return kopie;
        }

        /// <summary>
        /// The new validator gets the current Werte as its candidate.
        /// </summary>
        public void Retranslate()
        {
            Validator = new SpeicherValidator { Candidate = Werte };
        }
    }
}
