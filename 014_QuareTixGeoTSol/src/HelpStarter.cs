/*
 * Opens context help: BuildUrl appends the language code and "&query=" plus the help ID to a base
 * address, and ShowHelp opens the result through UrlHelper.
 */
using System;

using System.Resources;

using QuareTix.GeoTSol.Deklarationen.Properties;

// ReSharper disable once CheckNamespace
namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Helfer zum Öffnen der GeoTSol-Hilfe
    /// </summary>
    public static class HelpStarter
    {
        #region Implementation

        static string BaseHelpUrl => !String.IsNullOrEmpty(Preferences.CommandlineOptions.HelpUrl)
            ? Preferences.CommandlineOptions.HelpUrl
            : "https://help.vendor.example/index.php?program=geotsol&version=current&mode=HTML5&language=";

        public static void ShowHelp(string helpID)
        {
            UrlHelper.OpenWebLink(BuildUrl(Preferences.Localization.TwoLetterCode, helpID).AbsoluteUri);
        }

        public static Uri BuildUrl(string twoLetterCode, string helpID)
        {
            // A non-empty command-line HelpUrl replaces the built-in base; e.g. ("de", "42") gives
            // base + "de&query=42", with helpID unescaped.
            return new Uri(BaseHelpUrl + twoLetterCode + "&query=" + helpID);
        }

        #endregion
    }
}
