namespace QuareTix.GeoTSol.Deklarationen.Wartung
{
    /// <summary>
    /// Festlegungen der Datenbankwartung (Namensraum, den der Wartungsimport einbindet).
    /// </summary>
    public static class Wartung
    {
    }
}
