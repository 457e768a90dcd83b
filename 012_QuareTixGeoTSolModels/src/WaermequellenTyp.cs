namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Explicit values; Erdwaermesonden is 0, so it is the default source.
    /// </summary>
    public enum WaermequellenTyp
    {
        Erdwaermesonden = 0,
        Luft = 1,
        Erdwaermekollektoren = 2,
        Grundwasser = 3,
    }
}
