using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Stellt die Informationen zu einer vorgesehenen Optimierungsstrategie dar.
    /// </summary>
    public class PvOptimierung : IModelCopyable<PvOptimierung>, IModelUIEquatable<PvOptimierung>
    {
        private bool _speichertemperaturAnhebung;
        private bool _speichertemperaturAbsenkung;
        /// <summary>
        /// Gibt an, ob Speichertemperaturanhebungen erwünscht sind.
        /// </summary>
        public bool SpeichertemperaturAnhebung { get => _speichertemperaturAnhebung; set => _speichertemperaturAnhebung = value; }
        /// <summary>
        /// Gibt an, ob Speichertemperaturabsenkungen erwünscht sind.
        /// </summary>
        public bool SpeichertemperaturAbsenkung { get => _speichertemperaturAbsenkung; set => _speichertemperaturAbsenkung = value; }
        /// <summary>
        /// A flat copy is enough here because the class holds only bool fields.
        /// </summary>
        public PvOptimierung Copy() => (PvOptimierung)MemberwiseClone();
        /// <summary>
        /// Compares both storage temperature flags; null is always unequal.
        /// </summary>
        public bool UIEquals(PvOptimierung other)
        {
            if (other == null)
                return false;

            return ReferenceEquals(this, other) ||
                SpeichertemperaturAnhebung == other.SpeichertemperaturAnhebung &&
                SpeichertemperaturAbsenkung == other.SpeichertemperaturAbsenkung;
        }
    }
}
