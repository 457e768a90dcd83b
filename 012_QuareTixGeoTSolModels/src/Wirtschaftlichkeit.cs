namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Gibt die letzten gültigen Wirtschaftlichkeitseingaben des Benutzers an.
    /// </summary>
    public class Wirtschaftlichkeit : QuareTix.GeoTSol.Deklarationen.IModelCopyable<Wirtschaftlichkeit>
    {
        /// <summary>
        /// Backfield für <see cref="Lebensdauer"/>.
        /// </summary>
        private int lebensdauer;

        /// <summary>
        /// Backfield für <see cref="Zinsfuss"/>.
        /// </summary>
        private double zinsfuss;

        /// <summary>
        /// Backfield für <see cref="Wiederanlagezins"/>.
        /// </summary>
        private double wiederanlagezins;

        /// <summary>
        /// Backfield für <see cref="Preissteigerungsrate"/>.
        /// </summary>
        private double preissteigerungsrate;

        /// <summary>
        /// Backfield für <see cref="PreissteigerungStrom"/>.
        /// </summary>
        private double preissteigerungStrom;

        /// <summary>
        /// Backfield für <see cref="Strompreis"/>.
        /// </summary>
        private double strompreis;

        /// <summary>
        /// Backfield für <see cref="Waehrungssymbol"/>.
        /// </summary>
        private string waehrungsSymbol;

        /// <summary>
        /// Die erwartete Lebensdauer.
        /// </summary>
        public int Lebensdauer
        {
            // Service life in years. The default is 20.
            get => this.lebensdauer;                       
            set => this.lebensdauer = value;            
        }

        /// <summary>
        /// Der Zinssatz [-].
        /// </summary>
        public double Zinsfuss
        {
            // All rates in this class are fractions, so 0.10 means 10 %.
            get => this.zinsfuss;            
            set => this.zinsfuss = value;         
        }

        /// <summary>
        /// Der Wiederanlagezinssatz bei positivem Cash Flow [-].
        /// </summary>
        public double Wiederanlagezins
        {
            // This rate applies to positive cash flow only. Zinsfuss is held separately.
            get => this.wiederanlagezins;            
            set => this.wiederanlagezins = value;           
        }

        /// <summary>
        /// Die Preissteigerungsrate [-].
        /// </summary>
        public double Preissteigerungsrate
        {
            get => this.preissteigerungsrate;
            set => this.preissteigerungsrate = value;            
        }

        /// <summary>
        /// Die Strompreissteigerungsrate [-].
        /// </summary>
        public double PreissteigerungStrom
        {
            get => this.preissteigerungStrom;            
            set => this.preissteigerungStrom = value;           
        }

        /// <summary>
        /// Der Strompreis.
        /// </summary>
        public double Strompreis
        {
            get => this.strompreis;            
            set => this.strompreis = value;
        }

        /// <summary>
        /// Das Währungssymbol [EUR, ...].
        /// </summary>
        public string Waehrungssymbol
        {
            get => this.waehrungsSymbol;            
            set => this.waehrungsSymbol = value;
            
        }

        /// <summary>
        /// Initialisiert ein neues Objekt der <see cref="Wirtschaftlichkeit"/>-Klasse.
        /// </summary>
        public Wirtschaftlichkeit()
        {
            // Every new instance starts from the defaults. Copy bypasses this constructor and
            // copies the current values instead.
            this.SetDefaultValues();
        }

        /// \brief setzt die Default-Werte für Wirtschaftlichkeitsbetrachtungen
        private void SetDefaultValues()
        {
            // These are defaults only, and the setters accept any value without checking it.
            this.Lebensdauer = 20;                                                       // Jahre
            this.Zinsfuss = 0.10;                                                        // 10%
            this.Wiederanlagezins = 0.02;                                                // 2%
            this.Preissteigerungsrate = 0.02;                                            // 2%
            this.PreissteigerungStrom = 0.03;                                            // 3%
            // The electricity price carries no unit note here, so any change has to keep the unit
            // that the calculation expects.
            this.Strompreis = 0.0000000833333;
            // This is a fixed default and does not follow the thread culture, unlike the symbol
            // used in the validator messages.
            this.Waehrungssymbol = "€";                                                  // Euro
        }

        /// <summary>
        /// Eine Kopie dieses Objektes aufbauen
        /// </summary>
        /// <returns>die neue Kopie dieses Objektes</returns>
        public Wirtschaftlichkeit Copy()
        {
            // A shallow copy is enough because every field is a value type or an immutable string.
            return (Wirtschaftlichkeit)MemberwiseClone();
        }
    }
}
