using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol {
    /// <summary>
    /// Prüft, ob eine Anlage bivalent ist
    /// </summary>
    /// <param name="p">WP-Datensatz</param>
    /// <returns>Ergebnis</returns>
    public delegate bool IsBivalentSystem( FbProduct p );
}
