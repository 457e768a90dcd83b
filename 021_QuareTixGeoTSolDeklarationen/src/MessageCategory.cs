namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Art einer Meldung. Warnung ist derselbe Wert wie Warning.
    /// </summary>
    public enum MessageCategory
    {
        Unset,
        Error,
        Warning,
        Warnung = Warning,
        Information,
        Logic,
        RecommendedInputValue,
        Fatal
    }
}
