/*
 * Asks the update server whether a newer program release or database exists and carries out one of
 * them after the user agrees. CheckAndExecute applies the licence and start-up rules, builds the
 * query and passes the response to DoUpdateRelease or DoUpdateDatabase. Both fetch their file into
 * the temp folder through DownloadFileDlg. A release file is started and the application ends,
 * while a database file is applied by an external program with the connection closed. The static
 * _query keeps the sent database date for the new-entries dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Cache;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol
{
    public static class InternetUpdate
    {
        /// <summary>
        /// Set on each CheckAndExecute call; DoUpdateDatabase reads its DatabaseLastUpdate after
        /// the update, so it relies on the query having been built first.
        /// </summary>
        private static UpdateServerQuery _query;

        /// <summary>
        /// programStart is true for the automatic check at start-up and false when the user asks;
        /// only the manual call reports an up-to-date state, and at most one kind of update is
        /// handled per call.
        /// </summary>
        public static void CheckAndExecute(bool programStart)
        {
            // sollte es nicht erlaubt sein Updates zu beziehen,
            // wird hier abgebrochen
            if (Preferences.Lizenzierung.UpdatesAllowed == false)
            {
                return;
            }

            // Ist es beim Programmstart ein Intervall zwischen den Updateabfragen eingestellt?
            // Dann wird hier abgebrochen, wenn die letzte erfolgreiche Abfrage am selben
            // Tag erfolgte.
            if (programStart && Preferences.Options.UpdateEnabled)
            {
                // At start-up with automatic checks on, the stamp is saved before the server is
                // asked, so any attempt that gets here counts for that calendar day; e.g. a stamp
                // from 08:00 today ends a later start at once. With automatic checks off this
                // block is skipped and the query still runs.
                DateTime today = DateTime.Now.Date;
                DateTime lastUpdateDay = Preferences.Options.LastUpdate.Date;
                // letztes Update merken
                Preferences.Options.LastUpdate = DateTime.Now;
                Preferences.SaveOptions();
                if (lastUpdateDay == today)
                    return;
            }

            // Updateabfrage vorbereiten
            _query = new UpdateServerQuery();
            // A server given on the command line replaces the built-in address.
            if (!string.IsNullOrEmpty(Preferences.CommandlineOptions.UpdateServer))
            {
                _query.ServerURL = Preferences.CommandlineOptions.UpdateServer;
            }
            else
            {
                _query.ServerURL = @"https://updates.example";
            }
            _query.ProgramID = Preferences.ProgramNameForUpdateServer;
            _query.ProgramVersion = Preferences.ProgramVersionNumericForInternetUpdate;
            // The current database version and newest product date let the server decide whether a
            // database update is due; the date is also kept for the new-entries dialog.
            _query.DatabaseVersion = FbDataModule.GetVersion().ToString();
            _query.DatabaseLastUpdate = FbDataModule.GetDateOfNewestProduct();
            _query.Language = Preferences.Localization.TSolLanguageCode;

            // Abfrage an Update-Server senden und Antwort speichern
            UpdateServerResponse response = CheckForUpdates(_query);

            // Fehler?
            if (response.Success == false)
            {
                // A failed query is reported in both modes.
                SimpleMessageBox.Show(
                    response.ErrorMessage,
                    Deklarationen.Properties.Resources.RS_Update,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // bei explizitem Aufruf des Programms muss der Anwender immer über den Status informiert werden
            if (programStart == false && response.NoPendingUpdates())
            {
                SimpleMessageBox.Show(
                    Deklarationen.Properties.Resources.RS_ProgrammUndDBSindAktuell,
                    Deklarationen.Properties.Resources.RS_Update,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            // neues Release verfügbar?
            if (response.NewReleaseAvailable == true)
            {
                // When both are offered only the release is handled in this call, even if the user
                // declines it.
                DoUpdateRelease(response);
                return;
            }

            // neue Datenbank verfügbar?
            if (response.NewDatabaseAvailable == true)
            {
                DoUpdateDatabase(response);
                return;
            }
        }

        /// <summary>
        /// Confirms with the user, downloads the database file, runs the external updater on it
        /// with the connection closed, reopens the database and on success lists the new products.
        /// </summary>
        private static void DoUpdateDatabase(UpdateServerResponse response)
        {
            // Anwender soll Datenbankupdate bestätigen
            DialogResult result = SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_NeueDatenbankErhaeltlich,
                            Deklarationen.Properties.Resources.RS_NeueDBVerfuegbar,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            // Datenbankdatei herunterladen
            string filePath = Path.Combine(Preferences.ProgramTempFolder, Path.GetFileName(response.DatabaseDownloadUrl));

            // The local name is the last segment of the download URL, e.g. a URL ending in
            // /data.zip is saved as data.zip in the temp folder.
            DownloadFileDlg dlg = new DownloadFileDlg();
            dlg.DownloadUrl = response.DatabaseDownloadUrl;
            dlg.FilePath = filePath;
            // The result is the dialog result set by its completion handler, read before the
            // dialog is disposed; Cancel and Abort both lead to the message below.
            result = dlg.ShowDialog();
            dlg.Dispose();

            // Update nicht erfolgreich?
            if (result != DialogResult.OK)
            {
                SimpleMessageBox.Show(
                    Deklarationen.Properties.Resources.RS_DateiKonnteNichtHeruntergeladenWerden,
                    Deklarationen.Properties.Resources.RS_Fehler,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // Datenbank von alter auf neue Datei updaten.
            // Hierfür muss die Kommandozeilenapplikation FbUpdate.exe verwendet werden.
            Cursor.Current = Preferences.GardazoWaitCursor;

            // The connection is closed before the external program works on the database file, and
            // InitDatabase reopens it afterwards whatever the exit code.
            FbDataModule.Disconnect();

            string oldDatabaseFilePath = Preferences.DatabasePath;
            string possibleDbUpdateProgramFile = Path.Combine(Preferences.ProgramFolder, "FbUpdate.exe");
            // The downloaded file comes first and the current database path second, each in quotes
            // so paths with spaces stay one argument.
            string param = "\"" + filePath + "\" \"" + oldDatabaseFilePath + "\"";

            int exitCode;

            using (Process dbUpdateProcess = new Process())
            {
                dbUpdateProcess.StartInfo.Arguments = param;
                dbUpdateProcess.StartInfo.FileName = possibleDbUpdateProgramFile;
                dbUpdateProcess.StartInfo.CreateNoWindow = true;
                dbUpdateProcess.StartInfo.UseShellExecute = true;
                dbUpdateProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(possibleDbUpdateProgramFile);
                dbUpdateProcess.Start();
                // Blocks the calling thread until the updater ends; the exit code is read before
                // the process object is disposed, and any value other than 0 is reported as a
                // failed update.
                dbUpdateProcess.WaitForExit();
                exitCode = dbUpdateProcess.ExitCode;
            }

            DatabaseHelper.InitDatabase();

            Cursor.Current = Cursors.Default;

            // Update nicht erfolgreich?
            if (exitCode != 0)
            {
                SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_InternetUpdateFehlgeschlagen,
                                Deklarationen.Properties.Resources.RS_Update,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // anzeigen, welche neuen Produkte es seit dem letzten Update gibt
            NeueDbEintraege dlg2 = new NeueDbEintraege(_query.DatabaseLastUpdate);
            // The dialog gets the newest-product date sent with the query, the state before this
            // update.
            dlg2.ShowDialog();
            dlg2.Dispose();
        }

        /// <summary>
        /// Confirms with the user, downloads the release file and, on success, starts it and ends
        /// this application with exit code 0.
        /// </summary>
        private static void DoUpdateRelease(UpdateServerResponse response)
        {
            // Anwender soll Releaseupdate bestätigen
            DialogResult result = SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_NeuesReleaseErhaeltlich,
                            Deklarationen.Properties.Resources.RS_NeuesRelease,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            // Releasedatei herunterladen
            string filePath = Path.Combine(Preferences.ProgramTempFolder, Path.GetFileName(response.ReleaseDownloadUrl));

            DownloadFileDlg dlg = new DownloadFileDlg();
            dlg.DownloadUrl = response.ReleaseDownloadUrl;
            dlg.FilePath = filePath;
            result = dlg.ShowDialog();
            dlg.Dispose();

            // Update nicht erfolgreich?
            if (result != DialogResult.OK)
            {
                SimpleMessageBox.Show(
                    Deklarationen.Properties.Resources.RS_DateiKonnteNichtHeruntergeladenWerden,
                    Deklarationen.Properties.Resources.RS_Fehler,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // Installationsprogramm starten
            Process p = new Process();
            p.StartInfo.FileName = filePath;
            // The downloaded file is started by its path and not awaited; the next statement ends
            // this application.
            p.Start();

            // TSol2008 beenden
            Environment.Exit(0);
        }

        /// <summary>
        /// Sendet die mitgegebene Anfrage an den GeoT*SOL Updateserver und gibt die Antwort
        /// mittels eines UpdateServerResponse-Objektes zurück.
        /// </summary>
        /// <param name="query">Anfrage anzahl des Updateservers</param>
        /// <returns>Antwort des Updateservers</returns>
        public static UpdateServerResponse CheckForUpdates(UpdateServerQuery query)
        {
            // The outer finally restores the default cursor on every path, including both returns
            // below.
            try
            {
                Cursor.Current = Preferences.GardazoWaitCursor;

                XmlDocument xdoc = new XmlDocument();
                // With no resolver, external references in the reply, such as a DTD, are not
                // fetched while parsing.
                xdoc.XmlResolver = null;

                try
                {
                    using (WebClientWithProxy client = new WebClientWithProxy())
                    {
                        client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
                        client.UseDefaultCredentials = true;
                        // A synchronous request on the calling thread with the 10,000 ms timeout
                        // set by WebClientWithProxy and caches bypassed; the bytes are decoded
                        // with Encoding.Default before parsing.
                        byte[] bytes = client.DownloadData(query.URL);
                        string response = Encoding.Default.GetString(bytes);
                        xdoc.LoadXml(response);
                        // Each of the six elements must exist under the root; a missing one makes
                        // InnerText throw on null, which lands in the catch. The flags are true
                        // only for the exact text "true", so "True" reads as false.
                        return new UpdateServerResponse
                        {
                            NewDatabaseAvailable = xdoc.SelectSingleNode("TSol2008/NewDatabaseAvailable").InnerText == "true",
                            NewReleaseAvailable = xdoc.SelectSingleNode("TSol2008/NewReleaseAvailable").InnerText == "true",
                            InfoUrl = xdoc.SelectSingleNode("TSol2008/InfoURL").InnerText,
                            UserMessage = xdoc.SelectSingleNode("TSol2008/UserMessage").InnerText,
                            ReleaseDownloadUrl = xdoc.SelectSingleNode("TSol2008/ReleaseDownloadURL").InnerText,
                            DatabaseDownloadUrl = xdoc.SelectSingleNode("TSol2008/DatabaseDownloadURL").InnerText,
                            Success = true
                        };
                    }
                }
                catch
                {
                    // Verbindungs- oder Auswertungsfehler
                    StringBuilder msg = new StringBuilder();
                    // Any exception from the request, decoding or parsing gives the same two-line
                    // message; the exception itself is discarded.
                    msg.AppendLine(Deklarationen.Properties.Resources.RS_InternetUpdateFehlgeschlagen);
                    msg.AppendLine(Deklarationen.Properties.Resources.RS_KeineVerbindungZumInternetVorhanden);
                    return new UpdateServerResponse() { Success = false, ErrorMessage = msg.ToString() };
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
