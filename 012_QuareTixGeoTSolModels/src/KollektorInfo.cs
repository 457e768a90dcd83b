/*
 * Wraps a collector record (FbKollektor) for the UI. Assigning Werte rebuilds two array adapters
 * that read and write the record's IAML and IAMQ arrays as dimensionless values shown with 0
 * places. Bauart and TSolCreatorClassID map the record's product class to a display text and to a
 * fixed identifier string, and throw for any other class. Copy duplicates the record, and UIEquals
 * compares records by ID alone. Check and Retranslate do nothing.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml.Serialization;
using static QuareTix.GeoTSol.Deklarationen.ModelDefinitions;

namespace QuareTix.GeoTSol.Models
{
    public class KollektorInfo : IModelCheckable, IModelCopyable<KollektorInfo>, IModelUIEquatable<KollektorInfo>
    {
        private FbKollektor _werte;
        private ModelValueArray<FbKollektor> _iaml;
        private ModelValueArray<FbKollektor> _iamq;

        #region Properties
        
        public FbKollektor Werte 
        {
            get => _werte;
            set
            {
                _werte = value;
                // Assigning null throws here, because SetModelValues reads Werte.IAML.Length and
                // Werte.IAMQ.Length.
                SetModelValues();
            }
        }

        [XmlIgnore]
        public ModelValueArray<FbKollektor> IAML
        {
            get => _iaml; 
            private set => _iaml = value;
        }

        [XmlIgnore]
        public ModelValueArray<FbKollektor> IAMQ
        {
            get => _iamq;
            private set => _iamq = value;
        }

        #endregion

        /// <summary>
        /// Adds no messages, so a collector never reports a problem through Check.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
        }
        #region Konstruktoren

        /// <summary>
        /// Werte, IAML and IAMQ stay null until Werte is assigned, so Bauart, TSolCreatorClassID,
        /// Copy and UIEquals would throw before then.
        /// </summary>
        public KollektorInfo()
        {
            
        }

        private void SetModelValues()
        {
            // The element count is fixed from the array as it is now. The lambdas index x.IAML
            // directly, so a write through the adapter lands in the record's own array.
            IAML = new ModelValueArray<FbKollektor>(
                Werte,
                Werte.IAML.Length,
                getter: (x, i) => x.IAML[i],
                setter: (x, y, i) => x.IAML[i] = y)
            {
                Quantity = Quantity.Dimensionslos,
                Places = 0,
                TSolUnit = Unit.Dimensionslos
            };
            IAMQ = new ModelValueArray<FbKollektor>(
                Werte,
                Werte.IAMQ.Length,
                getter: (x, i) => x.IAMQ[i],
                setter: (x, y, i) => x.IAMQ[i] = y)
            {
                Quantity = Quantity.Dimensionslos,
                Places = 0,
                TSolUnit = Unit.Dimensionslos
            };
        }
        
        #endregion

        #region Methoden

        public string Bauart()
        {
            // Only the three listed classes have a text, and any other ProductClass value reaches
            // the default branch and throws.
            switch (Werte.ProductClass)
            {
                case FbProductClass.Absorbermatte:
                    return Resources.RS_KollektorAbsorbermatte;
                case FbProductClass.Flachkollektor:
                    return Resources.RS_KollektorFlachkollektor;
                case FbProductClass.Roehrenkollektor:
                    return Resources.RS_KollektorRoehrenkollektor;
                default:
                    throw new ArgumentOutOfRangeException(Resources.RS_KollektorBauartNichtDefiniert);
            }
        }

        public string TSolCreatorClassID()
        {
            // Uses the same three cases as Bauart, and each maps to its own fixed identifier
            // string.
            switch (Werte.ProductClass)
            {
                case FbProductClass.Absorbermatte:
                    return "{7835DD3F-7321-4B0C-BE03-08AFB1DE2035}";
                case FbProductClass.Flachkollektor:
                    return "{3AC1F2E1-9B2E-4EEA-A7DC-59A45700BCD1}";
                case FbProductClass.Roehrenkollektor:
                    return "{DE081D62-86A1-45C5-80AF-4E2FF3F06670}";
                default:
                    throw new ArgumentOutOfRangeException(Resources.RS_KollektorBauartNichtDefiniert);
            }
        }

        public KollektorInfo Copy()
        {
            // MemberwiseClone leaves the clone's IAML and IAMQ bound to the original record.
            // Assigning Werte on the next line runs SetModelValues again, so the copy gets
            // adapters bound to its own copied record.
            KollektorInfo result = (KollektorInfo) MemberwiseClone();
            result.Werte = (FbKollektor)Werte.Copy();
            return result;
        }

        public bool UIEquals(KollektorInfo other)
        {
            if (other == null)
            {
                return false;
            }

            // Two infos whose records share an ID count as equal even if their IAM values differ.
            return ReferenceEquals(this, other) ||
                Werte.ID.Equals(other.Werte.ID);
        }

        public void Retranslate()
        {
        }

        #endregion
    }
}
