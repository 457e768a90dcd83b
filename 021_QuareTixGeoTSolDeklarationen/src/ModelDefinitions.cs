namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Gemeinsame Festlegungen des Modells (per using static eingebunden).
    /// </summary>
    public static class ModelDefinitions
    {
    }
}
