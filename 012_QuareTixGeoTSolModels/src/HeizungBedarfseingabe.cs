namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Demand entry mode; Heizlast is 0, the default for unset fields.
    /// </summary>
    public enum HeizungBedarfseingabe
    {
        Heizlast = 0,
        ErzeugerJahressumme = 1,
        ErzeugerMonatswerte = 2,
    }
}
