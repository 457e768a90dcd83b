/*
 * Callback type taking no arguments and returning nothing; any such method fits.
 */
namespace QuareTix.GeoTSol.Models
{
    public delegate void CheckModelDelegate();
}
