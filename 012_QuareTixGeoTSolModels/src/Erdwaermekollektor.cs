/*
 * Holds the parameter set of one collector as mutable virtual properties, each backed by a private
 * field. The constructor fills in defaults through initialize. Copy returns a shallow clone. Value
 * equality compares all twelve properties, and GetHashCode folds the same twelve, which keeps the
 * two consistent.
 */
using System;

namespace QuareTix.GeoTSol.Models
{
    public class Erdwaermekollektor
    {
        private Database.FbCompany _company;
        private string _name;
        private double _fläche;
        private double _längeRohr;
        private double _rohrinnendurchmesser;
        private double _verlegeabstand;
        private double _verlegetiefe;
        private double _grundwassertiefe;
        private double _grundwassertemperatur;
        private double _anteilGlykol;
        private int _regenerierungszeit;
        private int _modelID;

        public virtual Database.FbCompany Company
        {
            get { return this._company; }
            set { this._company = value; }
        }

        public virtual string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public virtual double Flaeche
        {
            get { return this._fläche; }
            set { this._fläche = value; }
        }

        public virtual double LaengeRohr
        {
            get { return this._längeRohr; }
            set { this._längeRohr = value; }
        }

        public virtual double Rohrinnendurchmesser
        {
            get { return this._rohrinnendurchmesser; }
            set { this._rohrinnendurchmesser = value; }
        }

        public virtual double Verlegeabstand
        {
            get { return this._verlegeabstand; }
            set { this._verlegeabstand = value; }
        }

        public virtual double Verlegetiefe
        {
            get { return this._verlegetiefe; }
            set { this._verlegetiefe = value; }
        }

        public virtual double Grundwassertiefe
        {
            get { return this._grundwassertiefe; }
            set { this._grundwassertiefe = value; }
        }

        public virtual double Grundwassertemperatur
        {
            get { return this._grundwassertemperatur; }
            set { this._grundwassertemperatur = value; }
        }

        public virtual double AnteilGlykol
        {
            get { return this._anteilGlykol; }
            set { this._anteilGlykol = value; }
        }

        public virtual int Regenerierungszeit
        {
            get { return this._regenerierungszeit; }
            set { this._regenerierungszeit = value; }
        }

        public virtual int ModelID
        {
            get { return this._modelID; }
            set { this._modelID = value; }
        }

        public Erdwaermekollektor()
        {
            // The defaults go through the virtual setters, so a subclass that overrides a setter
            // has that override run during construction, before the subclass constructor body.
            this.initialize();
        }

        public Erdwaermekollektor Copy()
        {
            // MemberwiseClone copies the fields, so the clone and the original share one FbCompany
            // instance; changing that company object through either one is seen by both.
            return (Erdwaermekollektor)this.MemberwiseClone();
        }

        private void initialize()
        {
            // Each instance gets its own new FbCompany, and Equals compares Company with
            // object.Equals. Two fresh instances therefore compare equal only if FbCompany
            // overrides Equals; otherwise reference equality applies and they differ.
            this.Company = new Database.FbCompany() { Name = "Erdwaermekollektor" };
            this.Name = "Erdwärmekollektor";
            this.Flaeche = 200;
            this.LaengeRohr = 100;
            this.Rohrinnendurchmesser = 0.032;
            this.Verlegeabstand = 0.75;
            this.Verlegetiefe = 1.2;
            this.Grundwassertiefe = 10;
            this.Grundwassertemperatur = 283.15;
            this.AnteilGlykol = 0.30;
            this.Regenerierungszeit = 195;
            this.ModelID = 8;
        }

        /// <summary>
        /// The doubles are compared with double.Equals, which needs an exact value match, so 0.3
        /// and 0.30000000000000004 differ. Unlike ==, it also treats NaN as equal to NaN.
        /// </summary>
        public bool Equals(Erdwaermekollektor other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Grundwassertemperatur.Equals(this.Grundwassertemperatur) && other.AnteilGlykol.Equals(this.AnteilGlykol) && object.Equals(other.Company, this.Company) && other.Flaeche.Equals(this.Flaeche) && other.Grundwassertiefe.Equals(this.Grundwassertiefe) && other.LaengeRohr.Equals(this.LaengeRohr) && other.ModelID == this.ModelID && object.Equals(other.Name, this.Name) && other.Regenerierungszeit == this.Regenerierungszeit && other.Rohrinnendurchmesser.Equals(this.Rohrinnendurchmesser) && other.Verlegeabstand.Equals(this.Verlegeabstand) && other.Verlegetiefe.Equals(this.Verlegetiefe);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // This exact type check means a subclass instance never equals an Erdwaermekollektor
            // through this overload, even with identical values. The typed overload above has no
            // such check.
            if (obj.GetType() != typeof (Erdwaermekollektor)) return false;
            return this.Equals((Erdwaermekollektor) obj);
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running value by 397 and XORs in the next property, and a
            // null Company or Name contributes 0. Int overflow wraps silently in the default
            // unchecked context. Every property is mutable and feeds the hash, so an instance must
            // stay unchanged while it is a key in a hash-based collection.
            return ((((((((((this.AnteilGlykol.GetHashCode() * 397 ^ (this.Company != null ? this.Company.GetHashCode() : 0)) * 397 ^ this.Flaeche.GetHashCode()) * 397 ^ this.Grundwassertiefe.GetHashCode()) * 397 ^ this.Grundwassertemperatur.GetHashCode()) * 397 ^ this.LaengeRohr.GetHashCode()) * 397 ^ this.ModelID) * 397 ^ (this.Name != null ? this.Name.GetHashCode() : 0)) * 397 ^ this.Regenerierungszeit) * 397 ^ this.Rohrinnendurchmesser.GetHashCode()) * 397 ^ this.Verlegeabstand.GetHashCode()) * 397 ^ this.Verlegetiefe.GetHashCode();
        }
    }
}
