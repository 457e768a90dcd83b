namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Der Presenter (im Sinne von MVC) zum Starten der MeteoSyn-Dialog.
    /// </summary>
    public static class MeteoPresenter
    {
        /// <summary>
        /// Static, so it holds the message of the most recent ShowMapDlg call for all callers.
        /// </summary>
        private static string _errorMessage;

        /// <summary>
        /// Errechnet das geeignete Wetterdatenfile (GBAxxx.wbv) anhand der Orte im GeoTSol (wwbbbbb.std).
        /// </summary>
        /// <param name="wbvFile">Pfad zum Jahreswetterdatenfile (GBAxxx.wbv).</param>
        /// <returns>Der Dateinamme des nächsten Wetterstandorts, NULL, wenn User-Abbruch.</returns>
        public static string ShowMapDlg(string wbvFile)
        {
            var msw = new MeteoSynWrapper(wbvFile);

            string result = msw.UseCurrentLanguage().GetSelectedLocation();

            // Im Wrapper wird für diese Methode explizit ein DialogResult für 'OK' erwartet.
            //  Wie gezeigt wird für den Fall 'Abbruch' (Cancel) ein 'NULL'  zurückgegeben.
            if (result != null) 
            {
                // Cleared on success, so no message from an earlier failure remains.
                ErrorMessage = "";
                return result;
            }

            // When the wrapper gives no message, a fixed text is used. So after a null result
            // ErrorMessage is never empty.
            if (!string.IsNullOrEmpty(msw.LastErrorMessage))
                ErrorMessage = msw.LastErrorMessage;
            else
                ErrorMessage = "Bei der Ermittlung der Koordinaten ist ein unbekannter Fehler aufgetreten.";

            return null;
        }


        /// <summary>
        /// Die letzte Fehlermeldung für den Fall, wenn der User einen Fehler provoziert.
        /// </summary>
        /// <remarks>Hintergrund: wird der Dialog abgebrochen, so ist dies kein Fehler.</remarks>
        public static string ErrorMessage
        {
            get { return _errorMessage; }
            private set { _errorMessage = value; }
        }
    }
}
