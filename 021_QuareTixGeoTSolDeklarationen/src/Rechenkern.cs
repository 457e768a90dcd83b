namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Festlegungen des Rechenkerns (per using static eingebunden).
    /// </summary>
    public static class Rechenkern
    {
    }
}
