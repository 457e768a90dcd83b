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
