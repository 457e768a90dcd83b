/*
 * Wraps an Erdwaermekollektor value object as a heat-source entry. Werte holds the data and a
 * validator checks it. Five ModelValue wrappers expose selected fields, each with a quantity, a
 * number of decimal places and a unit. Setting Werte re-targets the validator and rebuilds all
 * five wrappers, so wrappers fetched earlier keep pointing at the old object. Check, Copy and
 * UIEquals all also involve the attached BodenartInfo.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public class ErdwaermekollektorInfo : WaermequelleInfo
    {
        private Erdwaermekollektor _werte;
        private BodenartInfo _bodenartInfo;
        private ModelValue<Erdwaermekollektor> _flaeche;
        private ModelValue<Erdwaermekollektor> _verlegetiefe;
        private ModelValue<Erdwaermekollektor> _grundwassertiefe;
        private ModelValue<Erdwaermekollektor> _grundwassertemperatur;
        private ModelValue<Erdwaermekollektor> _anteilGlykol;
        private ErdwaermekollektorValidator _validator;

        public Erdwaermekollektor Werte
        {
            get { return this._werte; }
            set
            {
                this._werte = value;
                // The constructor's first Werte assignment runs while Validator is still null,
                // which is why the null check is needed.
                if (this.Validator != null) this.Validator.Candidate = value;
                // The wrappers must be rebuilt because each one captures a specific Werte
                // instance; without this they would keep reading and writing the previous object.
                this.initializeModelValues();
            }
        }

        [XmlElement(IsNullable = true)]
        public BodenartInfo BodenartInfo
        {
            get { return this._bodenartInfo; }
            set { this._bodenartInfo = value; }
        }

        [XmlIgnore]
        public ModelValue<Erdwaermekollektor> Flaeche
        {
            get { return this._flaeche; }
            private set { this._flaeche = value; }
        }

        [XmlIgnore]
        public ModelValue<Erdwaermekollektor> Verlegetiefe
        {
            get { return this._verlegetiefe; }
            private set { this._verlegetiefe = value; }
        }

        [XmlIgnore]
        public ModelValue<Erdwaermekollektor> Grundwassertiefe
        {
            get { return this._grundwassertiefe; }
            private set { this._grundwassertiefe = value; }
        }

        [XmlIgnore]
        public ModelValue<Erdwaermekollektor> Grundwassertemperatur
        {
            get { return this._grundwassertemperatur; }
            private set { this._grundwassertemperatur = value; }
        }

        [XmlIgnore]
        public ModelValue<Erdwaermekollektor> AnteilGlykol
        {
            get { return this._anteilGlykol; }
            private set { this._anteilGlykol = value; }
        }

        public override WaermequellenTyp QuellenTyp
        {
            get { return WaermequellenTyp.Erdwaermekollektoren; }
        }

        public override void Retranslate()
        {
            // This discards any existing validator and binds a fresh one to the current Werte.
            this.Validator = new ErdwaermekollektorValidator();
            this.Validator.Candidate = this.Werte;
        }

        public override string GetGesamtPumpenleistungToTsolValue(WaermepumpeInfo wp)
        {
            // The code assumes wp is a WpSoleWasserInfo. Any other type makes the cast throw
            // InvalidCastException, and a null wp throws NullReferenceException on the property
            // access.
            return ((WpSoleWasserInfo)wp).NennleistungSolepumpe.ToTSolValue();
        }

        [XmlIgnore]
        public ErdwaermekollektorValidator Validator
        {
            get { return this._validator; }
            private set { this._validator = value; }
        }

        public override void Check(List<StatusMessage> messages)
        {
            // Candidate is reassigned so that the validator checks whatever Werte currently holds.
            this.Validator.Candidate = this.Werte;
            this.Validator.Check(messages);
            // This throws NullReferenceException if BodenartInfo is null, a value that the
            // IsNullable XmlElement attribute allows on load.
            this.BodenartInfo.Validator.Check(messages);
        }

        public ErdwaermekollektorInfo()
        {
            // Werte is assigned while Validator is still null, so at this point the setter only
            // builds the model values. The validator is bound explicitly on the next lines.
            this.Werte = new Erdwaermekollektor();
            this.Validator = new ErdwaermekollektorValidator();
            this.Validator.Candidate = this.Werte;
            this.BodenartInfo = new BodenartInfo();
        }

        public override WaermequelleInfo Copy()
        {
            var copy = (ErdwaermekollektorInfo)this.MemberwiseClone();
            // The copy gets its own Validator, which the Werte setter points at the copied Werte.
            copy.Validator = new ErdwaermekollektorValidator();
            // Assigning through the setter, rather than keeping the cloned field, rebuilds the
            // five wrappers so they bind to the copied Werte instead of the original's.
            // Erdwaermekollektor.Copy is shallow, so the FbCompany object stays shared.
            copy.Werte = this.Werte.Copy();
            copy.BodenartInfo = this.BodenartInfo.Copy();
            return copy;
        }

        private void initializeModelValues()
        {
            // Each wrapper keeps the current Werte instance plus lambdas that read and write one
            // property. AnteilGlykol alone uses 0 places.
            this.Flaeche = new ModelValue<Erdwaermekollektor>(this.Werte, x => x.Flaeche, (x, y) => x.Flaeche = y) { Quantity = Quantity.Flaeche, Places = 1, TSolUnit = Unit.Quadratmeter };
            this.Verlegetiefe = new ModelValue<Erdwaermekollektor>(this.Werte, x => x.Verlegetiefe, (x, y) => x.Verlegetiefe = y) { Quantity = Quantity.Laenge, Places = 1, TSolUnit = Unit.Meter };
            this.Grundwassertiefe = new ModelValue<Erdwaermekollektor>(this.Werte, x => x.Grundwassertiefe, (x, y) => x.Grundwassertiefe = y) { Quantity = Quantity.Laenge, Places = 1, TSolUnit = Unit.Meter };
            this.Grundwassertemperatur = new ModelValue<Erdwaermekollektor>(this.Werte, x => x.Grundwassertemperatur, (x, y) => x.Grundwassertemperatur = y) { Quantity = Quantity.Temperatur, Places = 1, TSolUnit = Unit.Celsius };
            this.AnteilGlykol = new ModelValue<Erdwaermekollektor>(this.Werte, x => x.AnteilGlykol, (x, y) => x.AnteilGlykol = y) { Quantity = Quantity.Anteil, Places = 0, TSolUnit = Unit.Dimensionslos };
        }

        public override bool UIEquals(WaermequelleInfo other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // With this exact type check, a subclass instance never counts as equal.
            if (other.GetType() != typeof(ErdwaermekollektorInfo)) return false;
            var that = (ErdwaermekollektorInfo)other;
            // Here == compares the ModelValue wrappers, which is reference equality unless
            // ModelValue overloads the operator. Werte itself is not compared, so fields without a
            // wrapper, such as LaengeRohr, ModelID or Name, do not affect the result.
            return this.Flaeche == that.Flaeche && this.AnteilGlykol == that.AnteilGlykol && this.BodenartInfo.UIEquals(that.BodenartInfo) 
                && this.Verlegetiefe == that.Verlegetiefe && this.Grundwassertiefe == that.Grundwassertiefe && this.Grundwassertemperatur == that.Grundwassertemperatur;
        }
    }
}
