/*
 * Holds nine values describing an Erdwaermesonde, from SpezEntzugsleistung and the drilling depths
 * to Bauart and Fuellmaterial. Each new instance starts from a fixed set of defaults, and Copy
 * returns a duplicate made field by field. There are no rules between the values: any property can
 * be set to anything after construction.
 */
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public class Erdwaermesonde : IModelCopyable<Erdwaermesonde>
    {
        private double _spezEntzugsleistung; //!<  The spez entzugsleistung
        private double _maxBohrtiefe; //!<  The maximum bohrtiefe
        private double _bohrtiefe; //!<  The bohrtiefe
        private double _bohrlochdurchmesser; //!<  The bohrlochdurchmesser
        private double _anteilGlykol; //!<  The anteil glykol
        private double _erdreichTemperatur; //!<  The erdreich temperatur
        private int _anzahlBohrungen; //!<  The anzahl bohrungen
        private Bauart _bauart; //!<  The bauart
        private Fuellmaterial _fuellmaterial; //!<  The fuellmaterial

        public double SpezEntzugsleistung { get => _spezEntzugsleistung; set => _spezEntzugsleistung = value; }
        public double MaxBohrtiefe { get => _maxBohrtiefe; set => _maxBohrtiefe = value; }
        public double Bohrtiefe { get => _bohrtiefe; set => _bohrtiefe = value; }
        public double Bohrlochdurchmesser { get => _bohrlochdurchmesser; set => _bohrlochdurchmesser = value; }
        public double AnteilGlykol { get => _anteilGlykol; set => _anteilGlykol = value; }
        public double ErdreichTemperatur { get => _erdreichTemperatur; set => _erdreichTemperatur = value; }
        public int AnzahlBohrungen { get => _anzahlBohrungen; set => _anzahlBohrungen = value; }
        public Bauart Bauart { get => _bauart; set => _bauart = value; }
        public Fuellmaterial Fuellmaterial { get => _fuellmaterial; set => _fuellmaterial = value; }

        /// <summary>
        /// Init runs on every construction, so a new instance never starts with zeroed numbers. It
        /// starts with the defaults listed in Init.
        /// </summary>
        public Erdwaermesonde()
        {
            Init();
        }

        /// <summary>
        /// MemberwiseClone copies each field. The double and int fields are value types, so
        /// changing those on the copy leaves this instance untouched.
        /// </summary>
        public Erdwaermesonde Copy()
        {
            return (Erdwaermesonde)MemberwiseClone();
        }

        /// <summary>
        /// Assigns through the property setters. The defaults are consistent with each other:
        /// Bohrtiefe 76.6 lies below the MaxBohrtiefe default of 99.
        /// </summary>
        private void Init()
        {
            SpezEntzugsleistung = 20;
            MaxBohrtiefe = 99;
            Bohrtiefe = 76.6;
            Bohrlochdurchmesser = 0.15;
            ErdreichTemperatur = 283.15;
            AnteilGlykol = 0.30;
            AnzahlBohrungen = 3;
            Bauart = Bauart.DoppelU;
            Fuellmaterial = Fuellmaterial.Normal;
        }
    }
}
