/*
 * Holds fixed German message texts as constants, so they read the same in every UI culture, unlike
 * resource-based messages.
 */
namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Error texts of the VDI 4650 calculation (VDI4650Berechnungen).
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// A bare caption word, not tied to any single check.
        /// </summary>
        internal const string fehler = "Fehler";
        internal const string fehler_kein_zulässiger_WP_Typ_für_Art_der_Wärmequelle = "Kein zulässiger Wärmepumpentyp für die Art der Wärmequelle.";
        internal const string fehler_keine_zulässige_Normaußentemperatur = "Keine zulässige Normaußentemperatur.";
        internal const string fehler_keine_gültige_Heizgrenztemperatur = "Keine gültige Heizgrenztemperatur.";
    }
}
