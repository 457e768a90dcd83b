namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Klasse enthält die Antwort des Update-Servers.
    /// </summary>
    public class UpdateServerResponse
    {
        /// <summary>
        /// true wenn Query erfolgreich ausgewertet werden konnte
        /// </summary>
        public bool Success;

        /// <summary>
        /// true wenn bereit ein neues Software-Release vorliegt
        /// </summary>
        public bool NewReleaseAvailable;

        /// <summary>
        /// true wenn bereits neue Datenbanken vorliegen
        /// </summary>
        public bool NewDatabaseAvailable;

        /// <summary>
        /// lokalisierter Hyperlink zur Infoseite
        /// </summary>
        public string InfoUrl;

        /// <summary>
        /// Link zum herunterladen des neuen Softwarerelease
        /// </summary>
        public string ReleaseDownloadUrl;

        /// <summary>
        /// Link zum Download der neuen Datenbank
        /// </summary>
        public string DatabaseDownloadUrl;

        /// <summary>
        /// eindeutende Infomation für den Anwender
        /// </summary>
        public string UserMessage;

        /// <summary>
        /// bei success==false eindeutige Fehlermeldung
        /// </summary>
        public string ErrorMessage;

        /// <summary>
        /// Initialisiert das Object.
        /// </summary>
        public UpdateServerResponse() : base()
        {
            // The defaults describe a failed response with no updates, so a response built with
            // only Success and ErrorMessage offers nothing, and its strings are empty rather than
            // null.
            Success = false;
            NewReleaseAvailable = false;
            NewDatabaseAvailable = false;
            InfoUrl = "";
            ReleaseDownloadUrl = "";
            DatabaseDownloadUrl = "";
            UserMessage = "";
            ErrorMessage = "";
        }

        /// <summary>
        /// true wenn Verbindung hergestellt werden konnte, Antwort ausgewertet werden
        /// und es keine Updates gibt.
        /// </summary>
        internal bool NoPendingUpdates()
        {
            // False whenever Success is false, so a failed query never counts as up to date.
            return Success && !NewReleaseAvailable && !NewDatabaseAvailable;
        }
    }
}
