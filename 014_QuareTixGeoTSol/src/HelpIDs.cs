/*
 * Maps help topic IDs to help page names through one static table, and falls back to the general
 * index page for IDs the table does not hold. String constants name the screen topics. HELP_URLS
 * pairs them, along with further literal keys for input forms, hints and charts, with page names.
 * GetUrl is the lookup callers use, and Debug_GetHelpIDs lists every key in the table. The table
 * is built once at type initialization and never changed afterwards, so lookups share only
 * read-only state.
 */
using System.Collections.Generic;

namespace QuareTix.GeoTSol
{
    public class HelpIDs
    {
        // Help topic keys of the heat-pump program's screens; each names its page in HELP_URLS.
        public const string Main = "Main";
        public const string Startseite = "Startseite";
        public const string STARTSEITE = "STARTSEITE";
        public const string PROJEKTDATEN_SEITE = "PROJEKTDATEN_SEITE";
        public const string PageSystemSelection = "PageSystemSelection";
        public const string DialogSystemSelection = "DialogSystemSelection";
        public const string TRINKWARMWASSER_SEITE = "TRINKWARMWASSER_SEITE";
        public const string PageHeatSource = "PageHeatSource";
        public const string SPEICHER_SEITE = "SPEICHER_SEITE";
        public const string KOLLEKTOR_SEITE = "KOLLEKTOR_SEITE";
        public const string PHOTOVOLTAIK = "PHOTOVOLTAIK";
        public const string ErgebnisGrafiken = "ErgebnisGrafiken";
        public const string Seite_Projektbericht = "Seite_Projektbericht";
        public const string Wpdatenbank = "Wpdatenbank";
        public const string Kesseldatenbank = "Kesseldatenbank";
        public const string Kollektordatenbank = "Kollektordatenbank";
        public const string Speicherdatenbank = "Speicherdatenbank";
        public const string GeoTSol_Database_SelectProductFrame = "GeoTSol_Database_SelectProductFrame";
        public const string SimErgebnisse_ErfuellungsgradeJaz = "SimErgebnisse_ErfuellungsgradeJaz";
        public const string SimErgebnisse_Anlagenvergleich = "SimErgebnisse_Anlagenvergleich";
        public const string SimErgebnisse_AuslegungsMerkmale = "SimErgebnisse_AuslegungsMerkmale";

        /// <summary>
        /// Help topics of the work areas of the results page.
        /// </summary>
        public static class UrlTypes
        {
            /// <summary>
            /// Kept apart from the screen constants but listed in HELP_URLS like them, so
            /// GetUrl(UrlTypes.Arbeitsbereich) yields "arbeitsbereich".
            /// </summary>
            public const string Arbeitsbereich = "Arbeitsbereich";
        }

        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated key would throw while
        /// the type initializes. Keys compare ordinally and case-sensitively, which is why
        /// Startseite and STARTSEITE are two separate entries that both lead to "startseite". Each
        /// constant maps to its own name in lower case, while the literal keys map to differently
        /// named pages, such as "general" to "help_index".
        /// </summary>
        private static readonly Dictionary<string, string> HELP_URLS = new Dictionary<string, string>
        {
            { "general",      "help_index" },
            { "projektdatenLokation", "input_project_location" },
            { "projektdatenBenutzer", "input_project_user" },
            { "berechnungsplatz", "input_calculation_location" },
            { "berechnungsplatzHoehe", "input_calculation_site_elevator" },
            { "einspeiseverguetung", "input_calculation_feed_in_fee" },
            { "eingabe", "stratigraphy" },
            { "projektdatenMaterialien", "input_project_material" },
            { "standardTiefen", "input_standard_depth" },
            { "auswahlStratigraphie", "input_selection_stratigraphy" },
            { "auswahlUntergrundabsorber", "input_selection_subground_absorber" },
            { "auswahlWaermeumwandlung", "input_selection_heat_conversion" },
            { "auswahlGebaeudenutzung", "input_selection_building_usage" },
            { "auswahlNutzungsbedingungen", "input_selection_usage_conditions" },
            { "auswahlSondenTiefe", "input_selection_probe_depth" },
            { "erweitertesSondenTiefe", "label_extend_probe_depth" },
            { "erweitertesWaermebedarfForm", "label_extend_nutzwaermebedarf" },
            { "hinweisZuRandbedingungen", "hint_boundary_conditions" },
            { "hinweisEingabe", "hint_input" },
            { "hinweisProjektordner", "hint_project_folder" },
            { "kommentarStruktor", "comment_stratigraphy" },
            { "waermebedarf", "input_nutzwaermebedarf" },
            { "auswahlSondenSpez", "input_selection_probes_specific" },
            { "auswahlSondenTRTSpez", "input_selection_probes_trt_specific" },
            { "waermebedarfWeitere", "input_nutzwaermebedarf_more" },
            { "waermepumpeVereinfacht", "input_heat_pump_simple" },
            { "waermepumpeOptimal", "input_heat_pump_optimal" },
            { "waermepumpeWeitere", "input_heat_pump_more" },
            { "booster", "input_booster" },
            { "netz", "input_network" },
            { "meteo", "input_meteo" },
            { "charts", "label_heat_generate" },
            { "compare", "compare_datasets" },
            { "contact", "contact" },
            { "berechnungsplatzFaktorische", "input_calculation_site_correction_factor" },
            { "erweitertPrüfungsparameter", "label_calculation_test_params" },
            { "eingabeProjektordner", "input_calculation_heat_project_folder" },
            { "eingabeVariarionerstellung", "input_calculation_heat_variation" },
            { Main, "main" },
            { Startseite, "startseite" },
            { STARTSEITE, "startseite" },
            { PROJEKTDATEN_SEITE, "projektdaten_seite" },
            { PageSystemSelection, "pagesystemselection" },
            { DialogSystemSelection, "dialogsystemselection" },
            { TRINKWARMWASSER_SEITE, "trinkwarmwasser_seite" },
            { PageHeatSource, "pageheatsource" },
            { SPEICHER_SEITE, "speicher_seite" },
            { KOLLEKTOR_SEITE, "kollektor_seite" },
            { PHOTOVOLTAIK, "photovoltaik" },
            { ErgebnisGrafiken, "ergebnisgrafiken" },
            { Seite_Projektbericht, "seite_projektbericht" },
            { Wpdatenbank, "wpdatenbank" },
            { Kesseldatenbank, "kesseldatenbank" },
            { Kollektordatenbank, "kollektordatenbank" },
            { Speicherdatenbank, "speicherdatenbank" },
            { GeoTSol_Database_SelectProductFrame, "geotsol_database_selectproductframe" },
            { SimErgebnisse_ErfuellungsgradeJaz, "simergebnisse_erfuellungsgradejaz" },
            { SimErgebnisse_Anlagenvergleich, "simergebnisse_anlagenvergleich" },
            { SimErgebnisse_AuslegungsMerkmale, "simergebnisse_auslegungsmerkmale" },
            { UrlTypes.Arbeitsbereich, "arbeitsbereich" }
        };

        /// <summary>
        /// Returns the dictionary's live key view rather than a copy. Because the table never
        /// changes after initialization the view stays stable, but its order is whatever Dictionary
        /// enumeration gives.
        /// </summary>
        public IEnumerable<string> Debug_GetHelpIDs()
        {
            return HELP_URLS.Keys;
        }

        /// <summary>
        /// Returns the page name for helpID: "PageHeatSource" gives "pageheatsource", and an
        /// unknown "Foo" gives "help_index" through the fallback. A null helpID makes ContainsKey
        /// throw ArgumentNullException.
        /// </summary>
        public static string GetUrl(string helpID)
        {
            // With DebugMode.IsActive set, the fallback is bypassed even for IDs absent from the
            // table, so the indexer below throws KeyNotFoundException instead of returning the
            // index page.
            if (HELP_URLS.ContainsKey(helpID) || DebugMode.IsActive)
            {
                return HELP_URLS[helpID];
            }

            // "general" is a literal key in HELP_URLS, so this indexer succeeds, and every unknown
            // ID outside debug mode lands on "help_index".
            return HELP_URLS["general"];
        }
    }
}
