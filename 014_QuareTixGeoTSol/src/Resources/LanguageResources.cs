namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Names of manifest resources that the program reads as streams.
    /// </summary>
    internal static class LanguageResources
    {
        /// <summary>
        /// Weather data of a new project: the Base64 text of a meteo file (.msd)
        /// (src/Resources/Meteo/Standard.msd.b64).
        /// </summary>
        public const string MeteoResource = "QuareTix.GeoTSol.Resources.Meteo.Standard.msd";
    }
}
