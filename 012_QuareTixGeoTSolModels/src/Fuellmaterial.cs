/*
 * Two variants; Normal, value 0, is the default of an unset field.
 */
namespace QuareTix.GeoTSol.Models
{
    public enum Fuellmaterial
    {
        Normal = 0,
        ThermischVerbessert = 1,
    }
}
