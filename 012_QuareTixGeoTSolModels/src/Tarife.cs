/*
 * Holds electricity tariff settings: a high and a low price, a high-tariff time window, a monthly
 * base price and up to three blocking periods. Each blocking period has an on/off flag plus start
 * and end. Times are seconds since midnight and prices are in euros per joule, as the default
 * values show. The constructor fills in defaults, and Copy clones every field.
 */
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public class Tarife : IModelCopyable<Tarife>
    {
        /// <summary>
        /// _strompreisBilliger backs StrompreisHochtarif and _strompreisTeurer backs
        /// StrompreisNiedertarif.
        /// </summary>
        private double _strompreisBilliger;
        private double _strompreisTeurer;
        private bool _multiTarif;
        private int _beginnBillig;
        private int _endeBillig;
        private double _grundpreisProMonat;
        private bool _nutzeSperrzeit1;
        private bool _nutzeSperrzeit2;
        private bool _nutzeSperrzeit3;
        private int _sperrzeit1Beginn;
        private int _sperrzeit1Ende;
        private int _sperrzeit2Beginn;
        private int _sperrzeit2Ende;
        private int _sperrzeit3Beginn;
        private int _sperrzeit3Ende;

        public double StrompreisHochtarif { get => _strompreisBilliger; set => _strompreisBilliger = value; }
        public double StrompreisNiedertarif { get => _strompreisTeurer; set => _strompreisTeurer = value; }
        public bool MitHochNiedertarif { get => _multiTarif; set => _multiTarif = value; }
        public int HochtarifBeginn { get => _beginnBillig; set => _beginnBillig = value; }
        public int HochtarifEnde { get => _endeBillig; set => _endeBillig = value; }
        public double GrundpreisProMonat { get => _grundpreisProMonat; set => _grundpreisProMonat = value; }
        public bool MitSperrzeit1 { get => _nutzeSperrzeit1; set => _nutzeSperrzeit1 = value; }
        public bool MitSperrzeit2 { get => _nutzeSperrzeit2; set => _nutzeSperrzeit2 = value; }
        public bool MitSperrzeit3 { get => _nutzeSperrzeit3; set => _nutzeSperrzeit3 = value; }
        public int Sperrzeit1Beginn { get => _sperrzeit1Beginn; set => _sperrzeit1Beginn = value; }
        public int Sperrzeit1Ende { get => _sperrzeit1Ende; set => _sperrzeit1Ende = value; }
        public int Sperrzeit2Beginn { get => _sperrzeit2Beginn; set => _sperrzeit2Beginn = value; }
        public int Sperrzeit2Ende { get => _sperrzeit2Ende; set => _sperrzeit2Ende = value; }
        public int Sperrzeit3Beginn { get => _sperrzeit3Beginn; set => _sperrzeit3Beginn = value; }
        public int Sperrzeit3Ende { get => _sperrzeit3Ende; set => _sperrzeit3Ende = value; }

        public Tarife()
        {
            SetDefaultValues();
        }

        private void SetDefaultValues()
        {
            // 0.2 per kWh becomes euros per joule because 1 kWh = 3600 × 1000 J: 0.2 / 3,600,000 ≈
            // 5.56e-8 €/J.
            StrompreisHochtarif = 0.2 / 3600.0 / 1000.0; // €/J
            StrompreisNiedertarif = 0.1 / 3600.0 / 1000.0; // €/J
            MitHochNiedertarif = false;
            HochtarifBeginn = 0;
            // 23 × 3600 + 59 × 60 = 86340 s, that is 23:59, so by default the window covers nearly
            // the whole day.
            HochtarifEnde = 23 * 3600 + 59 * 60 + 0;
            GrundpreisProMonat = 20;

            MitSperrzeit1 = false;
            MitSperrzeit2 = false;
            MitSperrzeit3 = false;

            // 11 × 3600 = 39600 s to 13 × 3600 = 46800 s, so the default window is 11:00 to 13:00.
            // The second default window is 17:00 to 19:00. The third starts and ends at 0, so it
            // spans no time.
            Sperrzeit1Beginn = 11 * 3600;
            Sperrzeit1Ende = 13 * 3600;

            Sperrzeit2Beginn = 17 * 3600;
            Sperrzeit2Ende = 19 * 3600;

            Sperrzeit3Beginn = 0;
            Sperrzeit3Ende = 0;
        }

        public Tarife Copy()
        {
            // A shallow clone gives a fully independent copy here, because every field is a
            // double, int or bool.
            return (Tarife)MemberwiseClone();
        }

    }
}
