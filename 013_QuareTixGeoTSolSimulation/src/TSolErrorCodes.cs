using System;
using System.Linq;

namespace QuareTix.GeoTSol.Simulation
{
    /// <summary>
    /// Error codes shared by the native engine and this wrapper. A code is an internal error, a
    /// user error, the unknown error, or none of these. Zero means success and is not counted as an
    /// error by IsError. Codes 10001 and 10002 are set on the managed side when a native call
    /// fails.
    /// </summary>
    public static class TSolErrorCodes
    {
        #region Fehlercodes die nicht nur Fehler in der TSOL.DLL sondern an verschiedenen, für den Programmablauf möglichen Stellen angezeigt werden können.

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Unbekannter Fehler in einer aufgerufenen DLL
        /// </summary>
        public const int ECODE_UNKNOWN_ERROR_IN_DLL = 10001;

        /// <summary>
        /// Unbekannter Fehler in einer aufgerufenen DLL
        /// </summary>
        public const string EMSG_UNKNOWN_ERROR_IN_DLL = @"Fehler in aufgerufener DLL!\n{0}";

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Eine DLL ist nicht gefunden worden
        /// </summary>
        public const int ECODE_DLL_NOT_FOUND = 10002;

        /// <summary>
        /// Eine DLL ist nicht gefunden worden
        /// </summary>
        public const string EMSG_DLL_NOT_FOUND = @"Eine DLL ist offenbar nicht vorhanden oder kann nicht gefunden werden.!\n{0}";
        #endregion

        #region Tsol interne Fehlercodes

        /// <summary>
        /// Fehler, aber noch unbekannt.
        /// </summary>
        public const int ECODE_UNKNOWN_ERROR = -1;

        /// <summary>
        /// Kein Fehler
        /// </summary>
        public const int ECODE_NO_ERROR = 0;

        /// <summary>
        /// Festgelegter Pfad existiert nicht
        /// </summary>
        public const int ECODE_PATH_NOT_EXISTS = 101;

        /// <summary>
        /// Festgelegte Datei existiert nicht
        /// </summary>
        public const int ECODE_FILE_NOT_EXISTS = 102;

        /// <summary>
        /// Ziel ist kein gültiges Objekt
        /// </summary>
        public const int ECODE_OBJECT_NOT_DEFINED = 103;

        /// <summary>
        /// Fehler beim Laden der Brennstoef.mdb
        /// </summary>
        public const int ECODE_CANT_OPEN_FUEL_DATABASE = 109;

        /// <summary>
        /// Fehler beim Laden des Systems
        /// </summary>
        public const int ECODE_CANT_LOAD_TSOL_SYSTEM = 1001;

        /// <summary>
        /// Calculat.asc nicht korrekt erstellt (wird bei der Vorauslegung verwendet)
        /// </summary>
        public const int ECODE_AHEAD_OF_TIME_SIMULATION_NOT_SUCCESSFUL = 1002;

        /// <summary>
        /// Das Anlagenkonfigurations-XML Dokument kann nicht gelesen bzw zu einem Objekt gemacht werden.
        /// </summary>
        public const int ECODE_ERROR_WHILE_LOADING_XML_CONFIG = 1003;

        /// <summary>
        /// Es gibt nur wbv-Klimadateien, keine txt
        /// </summary>
        public const int ECODE_ONLY_WBV_CLIMATE_FILES_ACCEPTED = 1004;

        /// <summary>
        /// Startdatum liegt nach dem Enddatum
        /// </summary>
        public const int ECODE_SIMSTART_LESS_THEN_SIMEND = 1005;

        /// <summary>
        /// Startdatum ist gleich Null (#NV)
        /// </summary>
        public const int ECODE_SIMSTART_LESS_THEN_ZERO = 1006;

        /// <summary>
        /// Der Name der Systemvorlage fehlt
        /// </summary>
        public const int ECODE_NO_SYSTEM_TEMPLATE_NAME = 1007;

        /// <summary>
        /// Der angegebene Root-Knoten existiert nicht
        /// </summary>
        public const int ECODE_ROOT_NOT_EXISTS = 1008;

        /// <summary>
        /// Die angegebene Klimadatei ist nicht gefunden worden
        /// </summary>
        public const int ECODE_METEOFILE_NOT_FOUND = 1009;

        /// <summary>
        /// Der Pfad für die REC-Datei wurde nicht definiert
        /// </summary>
        public const int ECODE_PFADE_REC_NOT_DEFINED = 2001;

        /// <summary>
        /// Fehler beim Laden der externen Bibliotheken: Listenprogramme wie z.B. für Modul 20 in Legacy DLL verlagert.
        /// </summary>
        public const int ECODE_LIBRARY_LOADING_NOT_SUCCESSFUL = 2002;

        /// <summary>
        /// internal error: the library manager is not initialized
        /// </summary>
        public const int ECODE_LIBRARY_MANAGER_NOT_INITIALIZED = 2003;

        /// <summary>
        /// Das System enthält keine Solaranlage oder die Solaranlage ist nicht als solche deklariert und kann so nicht zurückgegeben werden
        /// </summary>
        public const int ECODE_NO_SOLARANLAGE_IN_FILE = 3001;

        /// <summary>
        /// Die Solaranlage konnte nicht erstellt werden
        /// </summary>
        public const int ECODE_CANT_CREATE_SOLARANLAGE_OBJ = 3002;

        /// <summary>
        /// Das Objekt für die Referenz des Spitzenlastkessel und der Referenzanlage konnte nicht erstellt werden
        /// </summary>
        public const int ECODE_CANT_INIT_OBJECT_FROM_BYTES = 3003;

        /// <summary>
        /// Ein Wert wird gebraucht, ist aber nicht vorhanden
        /// </summary>
        public const int ECODE_READER_NO_VALUE_EXISTS = 4001;

        /// <summary>
        /// Ein Boolean wird erwartet, bekommt aber etwas anderes
        /// </summary>
        public const int ECODE_READER_BOOLEAN_VALUE_REQUIRED = 4002;

        /// <summary>
        /// Ein Integer wird erwartet, bekommt aber etwas anderes
        /// </summary>
        public const int ECODE_READER_INTEGER_VALUE_REQUIRED = 4003;

        /// <summary>
        /// Ein Real wird erwartet, bekommt aber etwas anderes
        /// </summary>
        public const int ECODE_READER_REAL_VALUE_REQUIRED = 4004;

        /// <summary>
        /// Nicht die angegebene Serie an Werten wurde geliefert
        /// </summary>
        public const int ECODE_NUMBER_OF_ARRAY_ELEMENTS_NOT_CORRECT = 4005;

        /// <summary>
        /// Der falsche Name wird im XML erwartet
        /// </summary>
        public const int ECODE_INVALID_CHILD_NODE_NAME = 5001;

        /// <summary>
        /// Der falsche Parent-Node wird im XML erwartet
        /// </summary>
        public const int ECODE_INVALID_PARENT_NODE = 5002;

        /// <summary>
        /// Der Heizbedarf des Gebäudes ist nicht genau definiert - reset solar xls
        /// </summary>
        public const int ECODE_HEAT_DEMAND_INVALID = 6001;

        /// <summary>
        /// Stabheizung für TWW sollte überarbeitet werden
        /// </summary>
        public const int ECODE_TOO_MUCH_ROD_HW = 6002;

        /// <summary>
        /// Stabheizung für Heizung sollte überarbeitet werden
        /// </summary>
        public const int ECODE_TOO_MUCH_ROD_HTG = 6003;

        /// <summary>
        /// Wärmepumpe zu klein ausgelegt
        /// </summary>
        public const int ECODE_HEATPUMP_TOO_SMALL = 6004;

        /// <summary>
        /// Der "Nominal-Check" für die Auslegungswerte der Wärmepumpe schlägt fehl
        /// </summary>
        public const int ECODE_NO_NOMINAL_CHECKPOINT = 6005;

        /// <summary>
        /// Die zusätzliche Wärmequelle ist zu kalt
        /// </summary>
        public const int ECODE_SOURCE_TOO_COLD = 6010;

        /// <summary>
        /// Die Heizkörper sind zu klein dimensioniert
        /// </summary>
        public const int ECODE_BETTER_NO_RADIATORS = 6020;

        /// <summary>
        /// Verbrauch fehlerhaft während der Simulation -> Leistung bei Vorgabe versus Leistung während der Simulation erkannt
        /// </summary>
        public const int ECODE_ENERGY_DEMAND_NOMINAL_VS_ACTUAL = 7001;

        /// <summary>
        /// Heizbedarf fehlerhaft während der Simulation -> Heizleistung bei Vorgabe versus Heizleistung während der Simulation erkannt
        /// </summary>
        public const int ECODE_HEAT_DEMAND_NOMINAL_VS_ACTUAL = 7002;

        /// <summary>
        /// Prozesswärmebedarf fehlerhaft während der Simulation -> Prozesswärmebedarf bei Vorgabe versus Prozesswärmebedarf während der Simulation erkannt
        /// </summary>
        public const int ECODE_PROCESSHEAT_DEMAND_VS_NOMINAL_ACTUAL = 7003;

        #endregion

        #region Fehlercodes managed code 
        /// <summary>
        /// Sind das interne Fehler?
        /// </summary>
        /// <param name="errorCode">der zu untersuchende Fehlercode</param>
        /// <returns>true; wenn es ein interner Fehler ist</returns>
        public static bool IsInternalError(int errorCode)
        {
            // This list decides which codes count as internal errors. A new engine code that is
            // left out of both this list and the user list will make IsError return false for it,
            // unless the code is -1.
            int[] internal_error_codes = new int[] { ECODE_PATH_NOT_EXISTS, ECODE_FILE_NOT_EXISTS, ECODE_OBJECT_NOT_DEFINED, ECODE_CANT_LOAD_TSOL_SYSTEM, ECODE_ERROR_WHILE_LOADING_XML_CONFIG,
                                                     ECODE_ONLY_WBV_CLIMATE_FILES_ACCEPTED, ECODE_SIMSTART_LESS_THEN_SIMEND, ECODE_SIMSTART_LESS_THEN_ZERO, ECODE_NO_SYSTEM_TEMPLATE_NAME, ECODE_ROOT_NOT_EXISTS, ECODE_PFADE_REC_NOT_DEFINED,
                                                     ECODE_LIBRARY_LOADING_NOT_SUCCESSFUL, ECODE_LIBRARY_MANAGER_NOT_INITIALIZED, ECODE_NO_SOLARANLAGE_IN_FILE, ECODE_CANT_CREATE_SOLARANLAGE_OBJ, ECODE_CANT_INIT_OBJECT_FROM_BYTES,
                                                     ECODE_READER_NO_VALUE_EXISTS, ECODE_READER_BOOLEAN_VALUE_REQUIRED, ECODE_READER_INTEGER_VALUE_REQUIRED, ECODE_READER_REAL_VALUE_REQUIRED, ECODE_NUMBER_OF_ARRAY_ELEMENTS_NOT_CORRECT,
                                                     ECODE_INVALID_CHILD_NODE_NAME, ECODE_INVALID_PARENT_NODE, ECODE_UNKNOWN_ERROR_IN_DLL, ECODE_DLL_NOT_FOUND, ECODE_METEOFILE_NOT_FOUND, ECODE_CANT_OPEN_FUEL_DATABASE };

            // The check needs exactly one match, so a code entered twice in this array would no
            // longer count as internal. Keep each entry unique.
            return internal_error_codes.Where(code => code == errorCode).Count() == 1;
        }

        /// <summary>
        /// Sind das Benutzerfehler?
        /// </summary>
        /// <param name="errorCode">der zu untersuchende Fehlercode</param>
        /// <returns>true; wenn es ein Benutzerfehler ist</returns>
        public static bool IsUserError(int errorCode)
        {
            // These are codes that point to a problem in the plant design rather than in the
            // program. Each code should be in only one of the two lists, so that IsInternalError
            // and IsUserError never both return true.
            int[] user_error_codes = new int[] { ECODE_AHEAD_OF_TIME_SIMULATION_NOT_SUCCESSFUL, ECODE_HEAT_DEMAND_INVALID, ECODE_TOO_MUCH_ROD_HW, ECODE_TOO_MUCH_ROD_HTG, ECODE_SOURCE_TOO_COLD, ECODE_BETTER_NO_RADIATORS,
                                                 ECODE_ENERGY_DEMAND_NOMINAL_VS_ACTUAL, ECODE_HEAT_DEMAND_NOMINAL_VS_ACTUAL, ECODE_PROCESSHEAT_DEMAND_VS_NOMINAL_ACTUAL, ECODE_HEATPUMP_TOO_SMALL, ECODE_NO_NOMINAL_CHECKPOINT };

            // The same single-match rule applies here, so a duplicate entry would drop that code
            // from the user errors.
            return user_error_codes.Where(code => code == errorCode).Count() == 1;
        }

        /// <summary>
        /// Ist Code ein Fehlercode.
        /// </summary>
        /// <param name="errorCode">der zu untersuchende Fehlercode</param>
        /// <returns>true; wenn es ein Fehler ist</returns>
        public static bool IsError(int errorCode)
        {
            // The unknown error (-1) is listed in neither array and is only caught here. Codes
            // that are not listed, such as 0 or any code the engine adds later, return false.
            return IsInternalError(errorCode) || IsUserError(errorCode) || (errorCode == ECODE_UNKNOWN_ERROR);
        }
        #endregion
    }
}
