namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Schlüssel der Hilfethemen. Die Werte sind Platzhalter aus dem Namen; ein Schlüssel, den die
    /// Hilfetabelle nicht kennt, führt dort auf die Übersichtsseite.
    /// </summary>
    public static class help
    {
        public const string M195340 = "M195340";
    }
}
