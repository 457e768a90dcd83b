/*
 * Two variants; EinfachU, value 0, is the default of an unset field.
 */
namespace QuareTix.GeoTSol.Models
{
    public enum Bauart
    {
        EinfachU = 0,
        DoppelU = 1,
    }
}
