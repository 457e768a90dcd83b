namespace QuareTix.GeoTSol {
    /// <summary>
    /// Optionen-Seiten
    /// </summary>
    public enum OptionenSeite {
        /// <summary>
        /// Benutzereinstellungen
        /// </summary>
        Benutzereinstellungen,
        /// <summary>
        /// Update
        /// </summary>
        InternetUpdate,
        /// <summary>
        /// Verzeichnisse
        /// </summary>
        Verzeichnisse,
        /// <summary>
        /// Projektbericht
        /// </summary>
        Projektbericht,
        /// <summary>
        /// Daten für Statistik senden
        /// </summary>
        Tracking
    }
}
