namespace QuareTix.GeoTSol.Simulation;

/// <summary>
/// Names of the engine's files in the program's temp folder: the inputs built from the model,
/// the results the engine writes and the meteo file (written with the extension ".msd").
/// </summary>
public static class TSolFiles
{
    public const string INPUT_FILE = "tsol_input.xml";
    public const string XML_OUTPUT_FILE = "tsol_results.xml";
    public const string CSV_OUTPUT_FILE = "tsol_results.csv";
    public const string SYSTEM_OUTPUT_FILE = "tsol_system.txt";
    public const string MAININFO_INPUT_FILE = "tsol_maininfo_input.xml";
    public const string MAININFO_OUTPUT_FILE = "tsol_maininfo_results.xml";
    /// <summary>
    /// The main-info input is built under this name and handed to the engine as
    /// MAININFO_INPUT_FILE: both name the same file.
    /// </summary>
    public const string TMP_MAININFO_TEMPLATE = MAININFO_INPUT_FILE;
    public const string METEO_FILE = "meteo";
}
