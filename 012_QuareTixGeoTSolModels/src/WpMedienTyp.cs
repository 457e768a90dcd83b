namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Source medium; Sole is 0, the default when a field is unset.
    /// The further names are those the program uses for the same media; Solesole (brine on both
    /// sides) is a medium no heat-pump section describes.
    /// </summary>
    public enum WpMedienTyp
    {
        Sole = 0,
        Luft = 1,
        Wasser = 2,
        Solesole = 3,

        SOLE_WASSER = Sole,
        Solewasser = Sole,
        AIR = Luft,
        WP_WASSER = Wasser,
        Wasserwasser = Wasser,
    }
}
