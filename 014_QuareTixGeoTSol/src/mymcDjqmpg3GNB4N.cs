namespace QuareTix.GeoTSol {
    /// <summary>
    /// Lizenztyp-Aufzählung
    /// </summary>
    public enum Lizenztyp {
        /// <summary>
        /// Zeitversion
        /// </summary>
        Zeitversion,

        /// <summary>
        /// Zeitversion abgelaufen
        /// </summary>
        ZeitversionAbgelaufen,

        /// <summary>
        /// Testversion
        /// </summary>
        Testversion,

        /// <summary>
        /// Vollversion
        /// </summary>
        Vollversion,

        /// <summary>
        /// Netzwerk
        /// </summary>
        Netzwerk,

        /// <summary>
        /// Keine Registrierung
        /// </summary>
        KeineRegistrierung
    }

    /// <summary>
    /// Informationen zur Status einer Netzwerklizenz
    /// </summary>
    public enum NetworkLicenseStatus {
        /// <summary>
        /// Gültig
        /// </summary>
        Valid,

        /// <summary>
        /// Fehler in der Serverantwort
        /// </summary>
        InvalidServerResponse,

        /// <summary>
        /// Anfrage läuft bereits
        /// </summary>
        RequestInProgress
    }
}
