namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Explicit values; Erdwaermesonden is 0, so it is the default source.
    /// The further names are those the program uses for the same sources: the heat-pump type with
    /// its source, and the older names. A ground source (Erdreich, Erde, Sole) stands for the
    /// boreholes, the default ground source. Abwasser, Wasser and AbluftWpLuft are sources no
    /// model section describes.
    /// </summary>
    public enum WaermequellenTyp
    {
        Erdwaermesonden = 0,
        Luft = 1,
        Erdwaermekollektoren = 2,
        Grundwasser = 3,
        Abwasser = 4,
        Wasser = 5,
        AbluftWpLuft = 6,

        Sonde = Erdwaermesonden,
        Sonden = Erdwaermesonden,
        SoleWasserWaermepumpeMitErdwaermesonde = Erdwaermesonden,
        Erdreich = Erdwaermesonden,
        Erde = Erdwaermesonden,
        Sole = Erdwaermesonden,
        Kollektoren = Erdwaermekollektoren,
        SoleWasserWaermepumpeMitErdwaermekollektor = Erdwaermekollektoren,
        Aussenluft = Luft,
        LuftWasserWaermepumpe = Luft,
        WasserWasserWaermepumpeMitGrundwasser = Grundwasser,
    }
}
