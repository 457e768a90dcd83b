/*
 * Opens web addresses: OpenWebLink starts xdg-open on Unix and shell-opens the address elsewhere,
 * showing failures in a SimpleMessageBox. The other methods build site addresses from resource
 * host names and the current UI culture's two-letter language code and pass them to OpenWebLink.
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;

// ReSharper disable once CheckNamespace
namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Helfer zum Öffnen von Web-Links.
    /// </summary>
    public static class UrlHelper
    {
        #region Implementation

        /// <summary>
        /// On Unix the quotes keep the address a single argument for xdg-open; elsewhere
        /// Process.Start opens it through the shell.
        /// </summary>
        public static void OpenWebLink(string url)
        {
            try
            {
                // Mono on Linux shell-executes neither web links nor files: xdg-open hands them to the desktop's program
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
                else
                    System.Diagnostics.Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // Only this error code produces a message; any other Win32Exception is dropped
                // without notice.
                if (e.ErrorCode == -2147467259)
                {
                    SimpleMessageBox.Show(e.Message, Resources.RS_Fehler, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception e)
            {
                // Any exception other than Win32Exception is shown as an error box with its
                // message.
                SimpleMessageBox.Show(e.Message, Resources.RS_Fehler, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Öffnet die Shop-Seite im Webbrowser
        /// </summary>
        public static void OpenShopPage(string programGroupName)
        {
            // die aktuell eingestellte Sprachextension wird in lowercase übergeben.
            string sLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            OpenWebLink("https://shop.vendor.example/geotsol/?lang=" + sLanguage);
        }

        public static void OpenHomePage()
        {
            string sSprache = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

            // German gets the bare host; any other language is added as lang, e.g. "fr" gives the
            // host plus "/?lang=fr".
            if (sSprache.ToLower() == "de")
            {
                OpenWebLink("https://" + Resources.RS_URLGardazo);
            }
            else
            {
                OpenWebLink("https://" + Resources.RS_URLGardazo + "/?lang=" + sSprache);
            }
        }

        public static void OpenReleaseNotesPage()
        {
            string sSprache = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

            if (sSprache == "de")
            {
                // German is the site's default language, so the query has no "lang" parameter.
                OpenWebLink("https://" + Resources.RS_URLGardazo + "/?mid=" + Resources.RS_URLReleaseNotes + "#notes");
            }
            else
            {
                // Example for "en": host + "/?lang=en&mid=" + the release-notes id + "#notes".
                OpenWebLink("https://" + Resources.RS_URLGardazo + "/?lang=" + sSprache + "&mid=" + Resources.RS_URLReleaseNotes + "#notes");
            }
        }

        public static void OpenProductLinePage(string programGroupName)
        {
            string sSprache = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // programGroupName becomes a path segment as given, without escaping.
            OpenWebLink("https://www.vendor.example/" + programGroupName + "/?lang=" + sSprache);
        }

        public static void OpenPrivacyPolicy()
        {
            string sSprache = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // Unlike the home and release-notes pages, lang is added for German too.
            OpenWebLink("https://" + Resources.RS_URLGardazo + "/?lang=" + sSprache + "&mid=" + Resources.RS_URLDatenschutz);
        }
        #endregion
    }
}
