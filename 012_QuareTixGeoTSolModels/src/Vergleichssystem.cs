/*
 * Holds a named comparison system with three numeric parameters, which are set to defaults on
 * construction. Copy duplicates it fully, because every member is a double or a string.
 */
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Models
{
    public class Vergleichssystem
    {
        public Vergleichssystem()
        {

            resetProperties();
        }

        private void resetProperties()
        {
            Name = Resources.RS_Erdgas;
            Anlagenaufwandszahl = 1.3;
            // The .0 literal forces floating-point division; 3 / 100 would give 0.
            PreissteigerungBrennstoff = 3 / 100.0;
            Brennstoffpreis = 1 / 1000.0 * 3 / 1000.0 / 3600.0 * 25;
        }

        public Vergleichssystem Copy()
        {
            return (Vergleichssystem)MemberwiseClone();
        }

        public string Name { get; set; }

        public double Anlagenaufwandszahl { get; set; }

        public double PreissteigerungBrennstoff { get; set; }

        public double Brennstoffpreis { get; set; }
    }
}
