namespace QuareTix.Common
{
    /// <summary>
    /// Physikalische Stoffwerte und Konstanten (SI-Einheiten).
    /// </summary>
    public static class PhysikHelper
    {
        /// <summary>0 °C in Kelvin.</summary>
        public const double KelvinNullGradCelsius = 273.15;

        /// <summary>Spezifische Wärmekapazität von Wasser in J/(kg·K).</summary>
        public const double Cp_H2O = 4190.0;

        /// <summary>Dichte von Wasser bei 38 °C in kg/m³.</summary>
        public const double DichteWasser38 = 993.0;

        /// <summary>Spezifische Wärmekapazität von Luft in J/(kg·K).</summary>
        public const double Cp_Luft = 1005.0;

        /// <summary>Dichte von Luft bei 0 °C in kg/m³.</summary>
        public const double DichteLuft0 = 1.293;
    }
}
