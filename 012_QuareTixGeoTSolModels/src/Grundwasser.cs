namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Groundwater settings for the heat pump circuit. Temperatures are stored in Kelvin.
    /// </summary>
    public class Grundwasser
    {
        private double _minTemperatur;
        private double _maxTemperatur;
        private int _tagMAxTemperatur;	// Tag im Jahr, an dem ein Schalten des Wärmepumpenkreises zwischen Min- und Maxtemperatur des Grundwassers erfolgt
        private double _temperaturabsenkungZwischenkreis;
        private double _nennleistungGrundwasserpumpe;


        public double MinTemperatur
        {
            get { return _minTemperatur; }
            set { _minTemperatur = value; }
        }

        public double MaxTemperatur
        {
            get { return _maxTemperatur; }
            set { _maxTemperatur = value; }
        }

        public int TagMinTemperatur
        {
            get { return _tagMAxTemperatur; }
            set { _tagMAxTemperatur = value; }
        }

        public double TemperaturabsenkungZwischenkreis
        {
            get { return _temperaturabsenkungZwischenkreis; }
            set { _temperaturabsenkungZwischenkreis = value; }
        }

        public double NennleistungGrundwasserpumpe
        {
            get { return _nennleistungGrundwasserpumpe; }
            set { _nennleistungGrundwasserpumpe = value; }
        }

        public Grundwasser()
        {
            SetDefaults();
        }

        /// <summary>
        /// All fields are value types, so the memberwise clone fully separates the copy from the
        /// original.
        /// </summary>
        public Grundwasser Copy()
        {
            Grundwasser grundwasser = (Grundwasser)MemberwiseClone();
            return grundwasser;
        }

        private void SetDefaults()
        {
            // Celsius is converted to Kelvin here: 8 °C becomes 281.15 K and 12 °C becomes 285.15
            // K. Values set from outside must also be in Kelvin.
            MinTemperatur = 8.0 + 273.15;
            MaxTemperatur = 12.0 + 273.15;
            TagMinTemperatur = 60; // Tag im Jahr in dem die Temperatur von Min- auf Maxtemperatur umgestellt wird (und umgekehrt nach einem halben Jahr)
            TemperaturabsenkungZwischenkreis = 1.5;
            NennleistungGrundwasserpumpe = 150;
        }
    }
}
