namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Vergleicht zwei Modellteile nur in den Werten, die die Oberfläche zeigt.
    /// </summary>
    public interface IModelUIEquatable<T>
    {
        bool UIEquals(T other);
    }
}
