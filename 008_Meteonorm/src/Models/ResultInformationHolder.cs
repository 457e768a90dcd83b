/*
 * Carries the display strings built for one result: interpolation sources, satellite share,
 * uncertainty, trend, variability and the P10/P90 text. The satellite share and the P10/P90 text
 * may be null.
 */
namespace Meteonorm.Models
{
    public class ResultInformationHolder
    {
        public string RadiationInterpolationLocations { get; set; }
        public string TemperatureInterpolationLocations { get; set; }
        public string RadiationShareOfSatelliteData { get; set; }
        public string Uncertainty { get; set; }
        public string Trend { get; set; }
        public string Variability { get; set; }
        public string P10AndP90ForGlobalRadiation { get; set; }
    }
}
