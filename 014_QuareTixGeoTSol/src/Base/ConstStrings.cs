using QuareTix.GeoTSol.Simulation;

namespace QuareTix.GeoTSol.Base
{
    /// <summary>
    /// Fixed names of the export to the PV program.
    /// </summary>
    internal static class ConstStrings
    {
        /// <summary>Help topic of the export dialog.</summary>
        public const string ProductHelpExportPVSolId = "ExportPVSol";

        /// <summary>
        /// The engine's CSV output in the project's temp folder, which the export reads (";"
        /// separated, the line "Name", a unit line, then the series names).
        /// </summary>
        public const string FileNameDepicTemp = TSolFiles.CSV_OUTPUT_FILE;

        public const string text_FileFilterCsv = "CSV (*.csv)|*.csv";

        public const string wp_anlage_export_pvsol_Dateiname = "WP-Anlage_PVSOL.csv";
    }
}
