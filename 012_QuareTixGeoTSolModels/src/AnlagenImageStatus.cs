/*
 * Three display states; Normal, value 0, is what an unset field holds.
 */
namespace QuareTix.GeoTSol.Models
{
    public enum AnlagenImageStatus
    {
        Normal = 0,
        Pressed = 1,
        Hover = 2,
    }
}
