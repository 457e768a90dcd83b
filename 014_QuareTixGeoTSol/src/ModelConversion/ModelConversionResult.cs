namespace QuareTix.GeoTSol.ModelConversion {
    /// <summary>
    /// Ergebnis der Modell-Konvertierung
    /// </summary>
    public enum ModelConversionResult {
        /// <summary>
        /// Version zu jung
        /// </summary>
        ModelVersionTooNew = 1,

        /// <summary>
        /// Ungültig / beschädigt
        /// </summary>
        ModelCorrupt = 2,

        /// <summary>
        /// Version entspricht dem aktuellen Stand
        /// </summary>
        NoConversionNeeded = 3,

        /// <summary>
        /// Version zu alt aber erfolgreich angepasst
        /// </summary>
        ConversionExecuted = 4
    }
}
