namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Stellt die Hauptinformationen zu einer Simulation dar.
    /// </summary>
    public class MainInfo
    {

        /// <summary>
        /// Längengrad für die Simulation [Dezimalzahl, positiv für Ortschaften östlich von Greenwich, negativ für Ortschaften westlich von Greenwich)]
        /// </summary>
        public double Laengengrad { get; set; }

        /// <summary>
        /// Breitengrad für die Simulation [Dezimalzahl, positiv für Ortschaften nördlich des Äquators, negativ für Ortschaften südlich des Äquators)]
        /// </summary>
        public double Breitengrad { get; set; }

        /// <summary>
        /// Warmwasserjahresbedarf für die Berechnung [kWh]
        /// </summary>
        public double TWWJahresbedarf { get; set; }

        /// <summary>
        /// Kaltwassertemperatur für den Februar [°C]
        /// </summary>
        public double KaltwasserFebruar { get; set; }

        /// <summary>
        /// Kaltwassertemperatur für den August [°C]
        /// </summary>
        public double KaltwasserAugust { get; set; }

        /// <summary>
        /// Volumenstrom Zirkulation [l/h]
        /// </summary>
        public double ZirkulationVolumenstrom { get; set; }

        /// <summary>
        /// Verluste der Zirkulation
        /// </summary>
        public double ZirkulationVerluste { get; set; }

        /// <summary>
        /// Gesamtheizlast des Gebäudes [W]
        /// </summary>
        public double Heizlast { get; set; }

        /// <summary>
        /// Jahressumme der Erzeugerabgabe [kWh/a]
        /// </summary>
        public double ErzeugerabgabeJahressumme { get; set; }

        /// <summary>
        /// Einstrahlung auf die Kollektorfläche
        /// </summary>
        public double EinstrahlungKollektorflaeche { get; set; }

        /// <summary>
        /// Volllaststunden Solarkreispumpe [h/a]
        /// </summary>
        public double VolllaststundenSolarkreispumpe { get; set; }

        /// <summary>
        /// Deckung Warmwasserbereitung [%]
        /// </summary>
        public double DeckungWW { get; set; }

        /// <summary>
        /// Deckung Heizung [%]
        /// </summary>
        public double DeckungHzg { get; set; }

        /// <summary>
        /// Deckung gesamt [%]
        /// </summary>
        public double DeckungGes { get; set; }

        /// <summary>
        /// Minimale Eintrittstemperatur der Sole in die Wärmepumpe [°C]
        /// </summary>
        public double ThetaScInMin { get; set; }

        /// <summary>
        /// Wärmepumpenleistung am Quellenkreis [W]
        /// </summary>
        public double PMaxWpQuelle { get; set; }
    }
}
