namespace QuareTix.Common
{
    /// <summary>
    /// Zeitintervalle für Anzeigebereich und Auflösung, vom längsten zum kürzesten geordnet
    /// (die Aufrufer vergleichen die Zahlenwerte).
    /// </summary>
    public enum Intervall
    {
        Jahr,
        Monat,
        Woche,
        Tag,
        Stunde,
        StundenViertel
    }
}
