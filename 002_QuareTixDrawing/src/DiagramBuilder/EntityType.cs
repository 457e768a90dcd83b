namespace QuareTix.Drawing.DiagramBuilder
{
    /// <summary>
    /// Parts of a diagram layout: axes, plotting area, legend, header.
    /// </summary>
    public enum EntityType
    {
        XAchse,
        YAchseLinks,
        YAchseRechts,
        Zeichenflaeche,
        LegendeLabel,
        Header,
        // Names of the other program version.
        DiagramArea = Zeichenflaeche,
        DiagramLegende = LegendeLabel
    }
}
