/*
 * Holds one flag for whether a boiler counts as a renewable heat generator, false after
 * construction, and copies itself shallowly via MemberwiseClone.
 */
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models {
    public class Gesetze : IModelCopyable<Gesetze> {
        public Gesetze() {
            Initialisieren();
        }

        public bool KesselIstErneuerbarerWaermeerzeuger { get; set; }

        private void Initialisieren() {
            KesselIstErneuerbarerWaermeerzeuger = false;
        }


        public Gesetze Copy() {
            return (Gesetze)MemberwiseClone();
        }
    }
}
