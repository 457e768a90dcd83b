namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Ein Modellteil, der eine eigenständige Kopie von sich liefert.
    /// </summary>
    public interface IModelCopyable<T>
    {
        T Copy();
    }
}
