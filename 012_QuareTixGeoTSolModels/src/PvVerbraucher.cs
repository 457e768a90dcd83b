using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Stellt die Informationen zu einer Liste von vorgesehen Verbrauchern dar.
    /// </summary>
    public class PvVerbraucher : IModelCopyable<PvVerbraucher>, IModelUIEquatable<PvVerbraucher>
    {
        private bool _waermepumpe;
        private bool _heizstab;
        private bool _quellenseitigePumpen;
        private bool _solarkreispumpe;
        /// <summary>
        /// Gibt an, ob die Wärmepumpe PV-gespeist wird.
        /// </summary>
        public bool Waermepumpe { get => _waermepumpe; set => _waermepumpe = value; }
        /// <summary>
        /// Gibt an, ob der Heizstab PV-gespeist wird.
        /// </summary>
        public bool Heizstab { get => _heizstab; set => _heizstab = value; }
        /// <summary>
        /// Gibt an, ob die Quellenpumpen PV-gespeist werden.
        /// </summary>
        public bool QuellenseitigePumpen { get => _quellenseitigePumpen; set => _quellenseitigePumpen = value; }
        /// <summary>
        /// Gibt an, ob die Solarkreispumpe PV-gespeist wird.
        /// </summary>
        public bool Solarkreispumpe { get => _solarkreispumpe; set => _solarkreispumpe = value; }
        /// <summary>
        /// A flat copy is enough because all four fields are bools.
        /// </summary>
        public PvVerbraucher Copy() => (PvVerbraucher)MemberwiseClone();
        /// <summary>
        /// Compares all four consumer flags; null is always unequal, and the same reference is
        /// equal without comparing fields.
        /// </summary>
        public bool UIEquals(PvVerbraucher other)
        {
            if (other == null)
                return false;

            return ReferenceEquals(this, other) ||
                Waermepumpe == other.Waermepumpe &&
                Heizstab == other.Heizstab &&
                QuellenseitigePumpen == other.QuellenseitigePumpen &&
                Solarkreispumpe == other.Solarkreispumpe;
        }
    }
}
