namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Source medium; Sole is 0, the default when a field is unset.
    /// </summary>
    public enum WpMedienTyp
    {
        Sole = 0,
        Luft = 1,
        Wasser = 2,
    }
}
