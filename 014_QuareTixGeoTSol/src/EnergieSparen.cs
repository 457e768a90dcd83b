namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Keys of the report content tree on the report page.
    /// </summary>
    internal static class EnergieSparen
    {
        internal static class Strings
        {
            public const string Anlagendaten = "Anlagendaten";
            public const string Anlagenkomponenten = "Anlagenkomponenten";
            public const string Diagramme = "Diagramme";
            public const string geg_title = "GEG";
            public const string geg_gebaeudebestand_title = "EWaermeG";

            /// <summary>GUI language code (upper case) for which the German-only entries show.</summary>
            public const string deutsch = "DE-DE";
        }
    }
}
