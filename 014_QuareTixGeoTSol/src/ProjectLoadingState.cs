namespace QuareTix.GeoTSol {
    /// <summary>
    /// Ergebnis beim Laden eines Projekts
    /// </summary>
    public enum ProjectLoadingState {
        /// <summary>
        /// Erfolgreich geladen
        /// </summary>
        Ok,
        /// <summary>
        /// Bereits in dieser Instanz geöffnet
        /// </summary>
        AlreadyOpenedInThisInstance,
        /// <summary>
        /// Bereits in einer anderen Instanz geöffnet
        /// </summary>
        AlreadyOpenedInAnOtherInstance,
        /// <summary>
        /// Projekt zu neu
        /// </summary>
        ProjectTooNew,
        /// <summary>
        /// Ungültige Dateiendung
        /// </summary>
        InvalidFileExtension,
        /// <summary>
        /// Datei beschädigt
        /// </summary>
        FileCorrupt,
        /// <summary>
        /// Konvertierung erforderlich
        /// </summary>
        ConversionNeeded
    }
}
