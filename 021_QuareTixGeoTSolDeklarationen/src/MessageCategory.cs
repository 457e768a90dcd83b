/*
 * Names the kinds a message can have; Unset, being zero, is the default value.
 */
namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Art einer Meldung.
    /// </summary>
    public enum MessageCategory
    {
        Unset,
        Error,
        Warning,
        Information,
        Logic,
        RecommendedInputValue,
        Fatal
    }
}
