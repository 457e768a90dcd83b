/*
 * Wraps one Finanzierung record for editing and checking: six ModelValue wrappers expose selected
 * fields with a unit quantity and a number of decimal places, and a FinanzierungValidator checks
 * the record. Every assignment to Werte rebuilds all six wrappers around the new record and
 * repoints the validator, so both follow whichever record is current. Copy, Check and Retranslate
 * each restore that link before relying on it. Werte is the only public property left to XML
 * serialization, so the wrappers are rebuilt whenever a record is assigned to it.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using System.Collections.Generic;
using System.Xml.Serialization;
using static QuareTix.GeoTSol.Deklarationen.Rechenkern;


namespace QuareTix.GeoTSol.Models
{
    public class FinanzierungInfo : IModelCheckable, IModelCopyable<FinanzierungInfo>, IModelUIEquatable<FinanzierungInfo>
    {
        /// <summary>
        /// Backing record shared by all six wrappers and the validator; replace it only through
        /// Werte so they stay in step.
        /// </summary>
        private Finanzierung werte;
        private ModelValue<Finanzierung> gesamtInvestitionen;
        private ModelValue<Finanzierung> foerderung;
        private ModelValue<Finanzierung> betriebskostenProJahr;
        private ModelValue<Finanzierung> verguetungenBetrag;
        private ModelValue<Finanzierung> verguetungenAnpassung;
        private ModelValue<Finanzierung> verguetungenEnergie;
        private FinanzierungValidator validator;

        public Finanzierung Werte {
            get => werte;
            // The validator is repointed first and the wrappers are rebuilt after. The null check
            // is needed because the constructor assigns Werte before any validator exists.
            set {
                werte = value;
                if (Validator != null)
                    Validator.Candidate = value;
                InitModelValues();
            }
        }

        [XmlIgnore]
        public ModelValue<Finanzierung> GesamtInvestitionen {
            get => gesamtInvestitionen;
            private set => gesamtInvestitionen = value;
        }
        [XmlIgnore]
        public ModelValue<Finanzierung> Foerderung {
            get => foerderung;
            private set => foerderung = value;
        }
        [XmlIgnore]
        public ModelValue<Finanzierung> BetriebskostenProJahr {
            get => betriebskostenProJahr;
            private set => betriebskostenProJahr = value;
        }
        [XmlIgnore]
        public ModelValue<Finanzierung> VerguetungenBetrag {
            get => verguetungenBetrag;
            private set => verguetungenBetrag = value;
        }
        [XmlIgnore]
        public ModelValue<Finanzierung> VerguetungenAnpassung {
            get => verguetungenAnpassung;
            private set => verguetungenAnpassung = value;
        }
        [XmlIgnore]
        public ModelValue<Finanzierung> VerguetungenEnergie {
            get => verguetungenEnergie;
            private set => verguetungenEnergie = value;
        }
        [XmlIgnore]
        public FinanzierungValidator Validator {
            get => validator;
            private set => validator = value;
        }

        public FinanzierungInfo Copy()
        {
            // The copy gets its own validator. Assigning Werte then rebinds the copy's wrappers to
            // the copied values and points the copy's validator at them.
            FinanzierungInfo copy = (FinanzierungInfo)MemberwiseClone();
            copy.Validator = new FinanzierungValidator();
            copy.Werte = Werte.Copy();
            return copy;
        }
        public void Check(List<StatusMessage> messages)
        {
            // The candidate is set again before every check, so the validator always checks this
            // instance's current values.
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }

        public FinanzierungInfo()
        {
            // The setter builds the wrappers here but skips the validator, since none exists yet;
            // the validator is therefore created and bound explicitly in the next two lines.
            Werte = new Finanzierung();
            Validator = new FinanzierungValidator();
            Validator.Candidate = Werte;
        }

        /// <summary>
        /// Both the amount and the duration must be positive. For example, an amount of 0.05 with a
        /// duration of 0 yields false.
        /// </summary>
        public bool HasVerguetung() { return Werte.VerguetungenBetrag > 0 && Werte.VerguetungenDauer > 0; }

        /// <summary>
        /// Each wrapper reads and writes one Finanzierung field through its getter and setter
        /// lambdas. Quantity and Places set the field's unit kind and decimal places: three places
        /// for the amount per thermal energy and none for the energy. Only the Werte setter calls
        /// this method.
        /// </summary>
        private void InitModelValues()
        {
            GesamtInvestitionen = new ModelValue<Finanzierung>(Werte, x => x.GesamtInvestitionen, (x, y) => x.GesamtInvestitionen = y) { Quantity = Quantity.Dimensionslos, Places = 2 };
            Foerderung = new ModelValue<Finanzierung>(Werte, x => x.Foerderung, (x, y) => x.Foerderung = y) { Quantity = Quantity.Dimensionslos, Places = 2 };
            BetriebskostenProJahr = new ModelValue<Finanzierung>(Werte, x => x.BetriebskostenProJahr, (x, y) => x.BetriebskostenProJahr = y) { Quantity = Quantity.Dimensionslos, Places = 2 };
            VerguetungenBetrag = new ModelValue<Finanzierung>(Werte, x => x.VerguetungenBetrag, (x, y) => x.VerguetungenBetrag = y) { Quantity = Quantity.ProThermischerEnergie, Places = 3 };
            VerguetungenAnpassung = new ModelValue<Finanzierung>(Werte, x => x.VerguetungenAnpassung, (x, y) => x.VerguetungenAnpassung = y) { Quantity = Quantity.Anteil, Places = 2 };
            VerguetungenEnergie = new ModelValue<Finanzierung>(Werte, x => x.VerguetungenEnergie, (x, y) => x.VerguetungenEnergie = y) { Quantity = Quantity.ThermischeEnergie, Places = 0 };
        }

        /// <summary>
        /// A null argument yields false, and the same reference yields true. Otherwise the six
        /// wrappers are compared with ==. The user-defined energy flag and the duration are
        /// compared on the records directly, since neither has a wrapper.
        /// </summary>
        public bool UIEquals(FinanzierungInfo other)
        {
            if (other == null)
                return false;

            return this == other
                                   || (GesamtInvestitionen == other.GesamtInvestitionen
                                       && Foerderung == other.Foerderung
                                       && BetriebskostenProJahr == other.BetriebskostenProJahr
                                       && VerguetungenAnpassung == other.VerguetungenAnpassung
                                       && VerguetungenBetrag == other.VerguetungenBetrag
                                       && VerguetungenEnergie == other.VerguetungenEnergie
                                       && Werte.VerguetungenEnergieUserDefined == other.Werte.VerguetungenEnergieUserDefined
                                       && Werte.VerguetungenDauer == other.Werte.VerguetungenDauer);
        }
        public void Retranslate()
        {
            // A fresh validator picks up the current language and is pointed at the current values.
            Validator = new FinanzierungValidator();
            Validator.Candidate = Werte;
        }
    }
}
