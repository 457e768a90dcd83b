/*
 * Plain data record for a Bodenart: an int key, a name and four double values.
 */
namespace QuareTix.GeoTSol.Database {
    public class FbBodenart {
        public int ID { get; set; }
        public string Name { get; set; }
        public double Dichte { get; set; }
        public double Leitfaehigkeit { get; set; }
        public double Waermekapazitaet { get; set; }
        public double Wasseranteil { get; set; }
    }
}
