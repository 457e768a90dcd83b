using System;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Parameters of one update request; URL turns them into the GET request sent to the server.
    /// </summary>
    public class UpdateServerQuery
    {
        private string _serverUrl;
        private string _programID;
        private string _programVersion;
        private string _databaseVersion;
        private DateTime _databaseLastUpdate;
        private string _language;

        /// <summary>
        /// URL des Updateservers.
        /// </summary>
        public string ServerURL
        {
            get { return _serverUrl; }
            set { _serverUrl = value; }
        }

        /// <summary>
        /// Die Anfrage speziell formulierte Id der Software.
        /// </summary>
        public string ProgramID
        {
            get { return _programID; }
            set { _programID = value; }
        }

        /// <summary>
        /// Die Version des Programms, das den Onlineupdate anfordert.
        /// </summary>
        public string ProgramVersion
        {
            get { return _programVersion; }
            set { _programVersion = value; }
        }

        /// <summary>
        /// Die Version der Datenbank, die den Onlineupdate anfordert.
        /// </summary>
        public string DatabaseVersion
        {
            get { return _databaseVersion; }
            set { _databaseVersion = value; }
        }

        /// <summary>
        /// Das Datum der letzten Datenbankaktualisierung.
        /// </summary>
        public DateTime DatabaseLastUpdate
        {
            get { return _databaseLastUpdate; }
            set { _databaseLastUpdate = value; }
        }

        /// <summary>
        /// Offizieller Code für die Sprache der Firmendatenbank.
        /// </summary>
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Enthaelt die fuer das Update benutzte Abfrage des GeoT*Sol Updateservers
        /// </summary>
        public string URL
        {
            get
            {
                // "?" is always appended, so ServerURL must not carry its own query string. With
                // ServerURL S the result is
                // S?ProgramID=…&ProgramVersion=…&DatabaseVersion=…&DatabaseLastUpdate=<Unix
                // time>&Language=…; a null value becomes an empty parameter.
                return ServerURL +
                    @"?ProgramID=" + ProgramID +
                    @"&ProgramVersion=" + ProgramVersion +
                    @"&DatabaseVersion=" + DatabaseVersion +
                    @"&DatabaseLastUpdate=" + DateTimeHelper.DateTimeToUnix(DatabaseLastUpdate) +
                    @"&Language=" + Language;
            }
        }
    }
}
