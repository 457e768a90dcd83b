namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Base names of resources embedded in the program assembly.
    /// </summary>
    internal static class AppResources
    {
        /// <summary>
        /// Display texts of the result groups and results (keys: this name followed by ".group" or
        /// ".group.result") and of the predefined graph profiles (keys: the profile names), in
        /// src/Resources/ResultsInfo.resx.
        /// </summary>
        public const string ResultsInfo = "QuareTix.GeoTSol.Resources.ResultsInfo";
    }
}
