namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Key strings and help topics of the operating mode page.
    /// </summary>
    internal static class Constants
    {
        /// <summary>Tab key in SendKeys notation.</summary>
        public const string VK_TAB = "{TAB}";

        public const string URL_SPEICHEREINBINDUNG = "Speichereinbindung";

        public const string URL_BIVALENZPUNKT = "Bivalenzpunkt";
    }
}
