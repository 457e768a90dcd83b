// SeriesSampler names the sample type SolarData.SolarRecord, SolarPositionCalculator names it
// SolarRecord through `using NXMNaSrqKr5ihA0k4Mh;`: one type under both names.
global using SolarRecord = SolarData.SolarRecord;

namespace NXMNaSrqKr5ihA0k4Mh
{
}

namespace SolarData
{
    /// <summary>
    /// One sample of the sun's position: elevation and azimuth in radians, extraterrestrial
    /// irradiance in W/m2.
    /// </summary>
    internal class SolarRecord
    {
        // Sun elevation (rad).
        public double TfTr8XRq1c { get; set; }

        // Sun azimuth (rad).
        public double TtEr4HMe7x { get; set; }

        // Extraterrestrial irradiance (W/m2).
        public double uUirLaKvSF { get; set; }
    }
}
