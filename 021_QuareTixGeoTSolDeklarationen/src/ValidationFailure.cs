namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Kennung der Prüfregel, die eine Eingabe verletzt.
    /// </summary>
    public enum ValidationFailure
    {
        SpeicherVolumen,
        SpeicherStandardverlust
    }
}
