namespace QuareTix.Common
{
    /// <summary>
    /// Auslegungswerte der Temperaturspreizungen von Wärmepumpen in K, aus denen die
    /// Nennvolumenströme von Quelle und Senke berechnet werden.
    /// </summary>
    public static class WpKonstanten
    {
        /// <summary>Spreizung auf der Senkenseite (Heizkreis).</summary>
        public const double DeltaT_Senke = 5.0;

        /// <summary>Größte Abkühlung der Außenluft am Verdampfer.</summary>
        public const double MaxDeltaT_QuelleLuft = 5.0;

        /// <summary>Größte Spreizung im Solekreis.</summary>
        public const double MaxDeltaT_QuelleSole = 3.0;

        /// <summary>Größte Abkühlung des Grundwassers.</summary>
        public const double MaxDeltaT_QuelleWasser = 3.0;
    }
}
