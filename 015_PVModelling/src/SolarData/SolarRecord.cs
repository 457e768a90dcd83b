namespace SolarData
{
    /// <summary>
    /// One sample of the sun's position: elevation and azimuth in radians, extraterrestrial
    /// irradiance in W/m2.
    /// </summary>
    internal class SolarRecord
    {
        // Sun elevation (rad).
        public double Elevation { get; set; }

        // Sun azimuth (rad).
        public double Azimuth { get; set; }

        // Extraterrestrial irradiance (W/m2).
        public double ExtraterrestrialIrradiance { get; set; }
    }
}
