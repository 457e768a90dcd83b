/*
 * Holds the financing inputs for one system: total investment, subsidy, yearly operating costs,
 * and a feed-in remuneration given as an amount per energy unit, a duration in years, a yearly
 * adjustment rate and an optional user-set energy quantity. The constructor fills in defaults, and
 * Copy returns a member-wise copy of all these values.
 */
namespace QuareTix.GeoTSol.Models
{
    public class Finanzierung
    {
        private double _gesamtInvestitionen;
        public double GesamtInvestitionen
        {
            get => _gesamtInvestitionen;
            set => _gesamtInvestitionen = value;
        }

        private double _foerderung;
        public double Foerderung
        {
            get => _foerderung;
            set => _foerderung = value;
        }

        private double _verguetungBetrag;
        public double VerguetungenBetrag
        {
            get => _verguetungBetrag;
            set => _verguetungBetrag = value;
        }

        private int _verguetungDauer;
        public int VerguetungenDauer
        {
            get => _verguetungDauer;
            set => _verguetungDauer = value;
        }

        private double _verguetungAnpassung;
        public double VerguetungenAnpassung
        {
            get => _verguetungAnpassung;
            set => _verguetungAnpassung = value;
        }

        private double _verguetungenEnergie;
        public double VerguetungenEnergie
        {
            get => _verguetungenEnergie;
            set => _verguetungenEnergie = value;
        }

        /// <summary>
        /// When true, WirtschaftlichkeitErgebnisse uses VerguetungenEnergie as the remunerated
        /// energy quantity; when false, it uses a simulated yearly energy value.
        /// </summary>
        private bool _verguetungenEnergieUserDefined;
        public bool VerguetungenEnergieUserDefined
        {
            get => _verguetungenEnergieUserDefined;
            set => _verguetungenEnergieUserDefined = value;
        }

        private double _betriebskostenProJahr;
        public double BetriebskostenProJahr
        {
            get => _betriebskostenProJahr;
            set => _betriebskostenProJahr = value;
        }

        public Finanzierung()
        {
            SetzeStandardwerte();
        }

        /// <summary>
        /// The defaults give a net investment of 5000 - 1000 = 4000 and yearly operating costs of
        /// 100. Remuneration is off, because the amount and the duration are both 0.
        /// </summary>
        private void SetzeStandardwerte()
        {
            GesamtInvestitionen = 5000;
            Foerderung = 1000;
            BetriebskostenProJahr = 100;
            VerguetungenBetrag = 0;
            VerguetungenDauer = 0;
            VerguetungenAnpassung = 0;
            VerguetungenEnergie = 0;
            VerguetungenEnergieUserDefined = false;
        }

        /// <summary>
        /// Every field is a double, int or bool, so the member-wise clone shares no mutable state
        /// with the original.
        /// </summary>
        public Finanzierung Copy()
        {
            return (Finanzierung)MemberwiseClone();
        }
    }
}
