namespace QuareTix.GeoTSol {
    /// <summary>
    /// Ergebnis der Simulation: OK, Fehlerhaft, nicht erforderlich
    /// </summary>
    public enum SimulationStatus {
        /// <summary>
        /// Simulation korrekt durchgeführt
        /// </summary>
        Success,
        /// <summary>
        /// Fehler
        /// </summary>
        Failed,
        /// <summary>
        /// Nicht erforderlich
        /// </summary>
        NotNeeded
    }
}
