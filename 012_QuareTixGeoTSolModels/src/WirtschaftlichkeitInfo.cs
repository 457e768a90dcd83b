/*
 * Holds the economic-efficiency inputs of a project: one Wirtschaftlichkeit value set, three
 * FinanzierungInfo blocks for the WP, comparison and solar systems, and a VergleichssystemInfo.
 * Assigning Werte is the point that keeps everything in step, because its setter rebinds the
 * validator and rebuilds every ModelValue wrapper over the new object. Copy, Check, UIEquals and
 * Retranslate each work on the own values first and then hand off to the sub-models, which supply
 * their own Copy, Check, UIEquals and Retranslate.
 */
using QuareTix.GeoTSol.Deklarationen;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
    public class WirtschaftlichkeitInfo : IModelCheckable, IModelCopyable<WirtschaftlichkeitInfo>, IModelUIEquatable<WirtschaftlichkeitInfo>
    {
        Wirtschaftlichkeit werte;
        /// <summary>
        /// Only Werte has logic in its setter, so it is the single place where the validator target
        /// and the ModelValue wrappers are tied to the current value object. Any ModelValue
        /// obtained earlier stays bound to the previous object after a new assignment.
        /// </summary>
        public Wirtschaftlichkeit Werte
        {
            get { return werte; }
            set
            {
                werte = value;
                // The constructor assigns Werte before it creates the Validator, so the null check
                // lets that first assignment pass without touching a validator.
                if (Validator != null) Validator.Candidate = value;
                // Runs on every assignment, so the wrappers never point at a replaced
                // Wirtschaftlichkeit.
                collectModelValues();
            }
        }

        FinanzierungInfo finanzierungWPSystem;
        public FinanzierungInfo FinanzierungWPSystem
        {
            get { return finanzierungWPSystem; }
            set { finanzierungWPSystem = value; }
        }
            
        FinanzierungInfo finanzierungVergleichsSystem;
        public FinanzierungInfo FinanzierungVergleichsSystem
        {
            get { return finanzierungVergleichsSystem; }
            set { finanzierungVergleichsSystem = value; }
        }

        FinanzierungInfo finanzierungSolarSystem;
        public FinanzierungInfo FinanzierungSolarSystem
        {
            get { return finanzierungSolarSystem; }
            set { finanzierungSolarSystem = value; }
        }

        VergleichssystemInfo vergleichsSystem;
        public VergleichssystemInfo VergleichsSystem
        {
            get { return vergleichsSystem; }
            set { vergleichsSystem = value; }
        }

        /// <summary>
        /// The wrappers and the validator are left out of XML. XmlSerializer writes deserialized
        /// values back through the public setters, so setting Werte rebuilds them.
        /// </summary>
        [XmlIgnore]
        public ModelValue<Wirtschaftlichkeit> Zinsfuss { get; private set; }

        [XmlIgnore]
        public ModelValue<Wirtschaftlichkeit> Wiederanlagezins { get; private set; }

        [XmlIgnore]
        public ModelValue<Wirtschaftlichkeit> Preissteigerungsrate { get; private set; }

        [XmlIgnore]
        public ModelValue<Wirtschaftlichkeit> PreissteigerungStrom { get; private set; }

        [XmlIgnore]
        public ModelValue<Wirtschaftlichkeit> Strompreis { get; private set; }

        [XmlIgnore]
        public WirtschaftlichkeitValidator Validator { get; private set; }

        public WirtschaftlichkeitInfo()
        {
            // Default WP system: 10000.0 total investment and 200.0 running costs per year, with
            // no subsidy and no compensation.
            FinanzierungWPSystem = new FinanzierungInfo();
            FinanzierungWPSystem.Werte.GesamtInvestitionen = 10000.0;
            FinanzierungWPSystem.Werte.Foerderung = 0.0;
            FinanzierungWPSystem.Werte.VerguetungenBetrag = 0.0;
            FinanzierungWPSystem.Werte.VerguetungenDauer = 0;
            FinanzierungWPSystem.Werte.VerguetungenAnpassung = 0.0;
            FinanzierungWPSystem.Werte.VerguetungenEnergie = 0.0;
            FinanzierungWPSystem.Werte.VerguetungenEnergieUserDefined = false;
            FinanzierungWPSystem.Werte.BetriebskostenProJahr = 200.0;

            // The comparison system starts at half the WP investment (5000.0) with the same 200.0
            // running costs per year.
            FinanzierungVergleichsSystem = new FinanzierungInfo();
            FinanzierungVergleichsSystem.Werte.GesamtInvestitionen = 5000.0;
            FinanzierungVergleichsSystem.Werte.Foerderung = 0.0;
            FinanzierungVergleichsSystem.Werte.VerguetungenBetrag = 0.0;
            FinanzierungVergleichsSystem.Werte.VerguetungenDauer = 0;
            FinanzierungVergleichsSystem.Werte.VerguetungenAnpassung = 0.0;
            FinanzierungVergleichsSystem.Werte.VerguetungenEnergie = 0.0;
            FinanzierungVergleichsSystem.Werte.VerguetungenEnergieUserDefined = false;
            FinanzierungVergleichsSystem.Werte.BetriebskostenProJahr = 200.0;

            // The solar block starts with every amount at zero.
            FinanzierungSolarSystem = new FinanzierungInfo();
            FinanzierungSolarSystem.Werte.GesamtInvestitionen = 0.0;
            FinanzierungSolarSystem.Werte.Foerderung = 0.0;
            FinanzierungSolarSystem.Werte.VerguetungenBetrag = 0.0;
            FinanzierungSolarSystem.Werte.VerguetungenDauer = 0;
            FinanzierungSolarSystem.Werte.VerguetungenAnpassung = 0.0;
            FinanzierungSolarSystem.Werte.VerguetungenEnergie = 0.0;
            FinanzierungSolarSystem.Werte.VerguetungenEnergieUserDefined = false;
            FinanzierungSolarSystem.Werte.BetriebskostenProJahr = 0.0;

            VergleichsSystem = new VergleichssystemInfo();

            // Werte must be set before the Validator is built, so that the validator can take
            // Werte as its Candidate. The setter has already created the ModelValues at that
            // point.
            Werte = new Wirtschaftlichkeit();
            Validator = new WirtschaftlichkeitValidator { Candidate = Werte };
        }

        /// <summary>
        /// Each wrapper holds the current Werte object together with a getter and a setter lambda
        /// for one field. The four rates use Quantity.Anteil with Places 2, and Strompreis uses
        /// Quantity.ProThermischerEnergie with Places 3.
        /// </summary>
        void collectModelValues()
        {
            Zinsfuss = new ModelValue<Wirtschaftlichkeit>(Werte, x => x.Zinsfuss, (x, y) => x.Zinsfuss = y)
            {
                Quantity = QuareTix.Common.UnitConversion.Quantity.Anteil,
                Places = 2,
            };

            Wiederanlagezins = new ModelValue<Wirtschaftlichkeit>(Werte, x => x.Wiederanlagezins, (x, y) => x.Wiederanlagezins = y)
            {
                Quantity = QuareTix.Common.UnitConversion.Quantity.Anteil,
                Places = 2,
            };

            Preissteigerungsrate = new ModelValue<Wirtschaftlichkeit>(Werte, x => x.Preissteigerungsrate, (x, y) => x.Preissteigerungsrate = y)
            {
                Quantity = QuareTix.Common.UnitConversion.Quantity.Anteil,
                Places = 2,
            };

            PreissteigerungStrom = new ModelValue<Wirtschaftlichkeit>(Werte, x => x.PreissteigerungStrom, (x, y) => x.PreissteigerungStrom = y)
            {
                Quantity = QuareTix.Common.UnitConversion.Quantity.Anteil,
                Places = 2,
            };

            Strompreis = new ModelValue<Wirtschaftlichkeit>(Werte, x => x.Strompreis, (x, y) => x.Strompreis = y)
            {
                Quantity = QuareTix.Common.UnitConversion.Quantity.ProThermischerEnergie,
                Places = 3,
            };
        }

        /// <summary>
        /// MemberwiseClone shares every reference, so each sub-model is replaced by its own copy.
        /// Werte is assigned through the setter so the copy's ModelValues bind to the copy's values
        /// rather than the original's. The copy gets its own Validator.
        /// </summary>
        public WirtschaftlichkeitInfo Copy()
        {
            var copy = (WirtschaftlichkeitInfo)this.MemberwiseClone();

            // The copy's own validator is pointed at the copy's values by the Werte setter.
            copy.Validator = new WirtschaftlichkeitValidator();
            copy.Werte = Werte.Copy();
            copy.FinanzierungWPSystem = FinanzierungWPSystem.Copy();
            copy.FinanzierungVergleichsSystem = FinanzierungVergleichsSystem.Copy();
            copy.FinanzierungSolarSystem = FinanzierungSolarSystem.Copy();
            copy.VergleichsSystem = VergleichsSystem.Copy();

            return copy;
        }

        /// <summary>
        /// Candidate is reset before validating because the validator may be shared with a copy.
        /// Messages from all sub-models are appended
        /// to the same list.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            Validator.Candidate = Werte;
            Validator.Check(messages);
            // Messages arrive in a fixed order: own values, then WP, comparison and solar
            // financing, then the comparison system.
            FinanzierungWPSystem.Check(messages);
            FinanzierungVergleichsSystem.Check(messages);
            FinanzierungSolarSystem.Check(messages);
            VergleichsSystem.Check(messages);
        }

        #region IModelUIEquatable<WirtschaftlichkeitInfo>
        public bool UIEquals(WirtschaftlichkeitInfo other)
        {
            // A null other always compares as unequal.
            if (other == null)
                return false;

            // The casts to object make the first test a plain reference check. Because && binds
            // tighter than ||, the same instance returns true at once; otherwise every listed
            // field must match, and the chain stops at the first mismatch. Lebensdauer is read
            // straight from Werte because it has no ModelValue wrapper.
            return (object)this == (object)other || Werte.Lebensdauer == other.Werte.Lebensdauer &&
                                                    Wiederanlagezins == other.Wiederanlagezins &&
                                                    Zinsfuss == other.Zinsfuss &&
                                                    Preissteigerungsrate == other.Preissteigerungsrate &&
                                                    PreissteigerungStrom == other.PreissteigerungStrom &&
                                                    Strompreis == other.Strompreis &&
                                                    FinanzierungVergleichsSystem.UIEquals(other.FinanzierungVergleichsSystem) &&
                                                    FinanzierungWPSystem.UIEquals(other.FinanzierungWPSystem) &&
                                                    FinanzierungSolarSystem.UIEquals(other.FinanzierungSolarSystem) &&
                                                    VergleichsSystem.UIEquals(other.VergleichsSystem);
        }
        #endregion IModelUIEquatable<WirtschaftlichkeitInfo>

        /// <summary>
        /// Creates new validators so their messages use the current language. The new validator
        /// is pointed at the current values right away.
        /// </summary>
        public void Retranslate()
        {
            Validator = new WirtschaftlichkeitValidator { Candidate = Werte };

            // Only the validators are replaced here. The ModelValue wrappers and all stored values
            // stay unchanged.
            FinanzierungWPSystem.Retranslate();
            FinanzierungVergleichsSystem.Retranslate();
            FinanzierungSolarSystem.Retranslate();
        }
    }
}
