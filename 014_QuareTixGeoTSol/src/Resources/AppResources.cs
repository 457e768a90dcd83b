namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Base names of resources embedded in the program assembly.
    /// </summary>
    internal static class AppResources
    {
        /// <summary>
        /// Display texts of the result groups and results (src/Resources/ResultsInfo.resx); keys
        /// are "&lt;group&gt;" and "&lt;group&gt;.&lt;result&gt;" under this base name.
        /// </summary>
        public const string ResultsInfo = "QuareTix.GeoTSol.Resources.ResultsInfo";
    }
}
