using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol.Simulation
{
    /// <summary>
    /// The TSol FunctionWrapper
    /// </summary>
    public static class TSolInterface
    {
        #region delegates
        /// <summary>
        /// Callback für die Fortschrittsanzeige während des Simulationslaufs
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public delegate bool SimulationCallback(int dayOfSimulation);
        #endregion

        #region private members
        /// <summary>
        /// This field holds the handle of the interface library that was loaded explicitly. The
        /// handle lives as long as this static field refers to it, and its finalizer releases the
        /// module.
        /// </summary>
        private static TSolInterface.LibraryHandle libraryHandle = null;
        #endregion

        #region public members
        /// <summary>
        /// Hier wird der Pfad des QuareTix.GeoTSol.Simulation.dll bzw der EXE gespeichert.
        /// </summary>
        private static string executionPath;
        /// <summary>
        /// This path is used as the base by GetTSolTemplateFullPath. It is never set here, so it
        /// must be set before templates are resolved.
        /// </summary>
        public static string ExecutionPath
        {
            get
            {
                return executionPath;
            }
            set
            {
                executionPath = value;
            }
        }
        #endregion

        #region TSol External Methods

        /// <summary>
        /// No calling convention is given here, so the platform default applies. ChangeLanguageTo
        /// states StdCall explicitly.
        /// </summary>
        [DllImport("tsolinterface.dll", EntryPoint = "LocalizeString")]
        private static extern void LocalizeStringNative([MarshalAs(UnmanagedType.LPWStr)]string original, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder errorMsg);

        [DllImport("tsolinterface.dll", EntryPoint = "ChangeLanguageTo", CallingConvention = CallingConvention.StdCall)]
        public static extern void ChangeLanguageTo([MarshalAs(UnmanagedType.LPWStr)] string tsolLanguageCode);

        /// <summary>
        /// Führt den Simulationslauf aus
        /// </summary>
        /// <param name="callback">der .NET Callback, der zur Fortschrittsanzeige verwendet wird</param>
        /// <param name="systemTemplate">der Name der Datei, welche den Systemtemplate enthält</param>
        /// <param name="systemConfig">der Name der Datei, welche die Systemkonfiguration enthält</param>
        /// <param name="xmlOutput">der Name der XML output-Datei</param>
        /// <param name="csvOutput">der Name der csv output-Datei</param>
        /// <param name="saveSystemToFile">der Name der Datei, wohin das Vorlagensystem gespeichert werden soll, geeignet für XML-Struktur</param>
        /// <param name="errorMsg">Rückgabewert für die ggf. lokalisierte Fehlermeldung</param>
        /// <returns>ein TSol-Fehlercode</returns>
        [DllImport("tsolinterface.dll", EntryPoint = "SimulateSystem")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int SimulateSystemNative(TSolInterface.SimulationCallback callback, [MarshalAs(UnmanagedType.LPWStr)] string systemTemplate, [MarshalAs(UnmanagedType.LPWStr)] string systemConfig, 
                                                                                       [MarshalAs(UnmanagedType.LPWStr)] string xmlOutput, [MarshalAs(UnmanagedType.LPWStr)] string csvOutput, [MarshalAs(UnmanagedType.LPWStr)] string saveSystemToFile,
                                                                                       [MarshalAs(UnmanagedType.LPWStr)] StringBuilder errorMsg);

        /// <summary>
        /// Führt den Simulationslauf aus
        /// </summary>
        /// <param name="systemTemplate">der Name der Datei, welche den Systemtemplate enthält</param>
        /// <param name="systemConfig">der Name der Datei, welche die Systemkonfiguration enthält</param>
        /// <param name="resultFile">das Ergebnis des .dll-Aufrufs (xml)</param>
        /// <param name="errorMsg">Rückgabewert für die ggf. lokalisierte Fehlermeldung</param>
        /// <returns>ein TSol-Fehlercode</returns>
        [DllImport("tsolinterface.dll", EntryPoint = "BuildInitializedMainInfo")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int BuildInitializedMainInfoNative([MarshalAs(UnmanagedType.LPWStr)] string systemTemplate, [MarshalAs(UnmanagedType.LPWStr)] string systemConfig, 
                                                                                                       [MarshalAs(UnmanagedType.LPWStr)] string resultFile, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder errorMsg);

        /// <summary>
        /// Prüft ein TSol-System auf Plausibilität und gibt ggf. einen Fehler zurück
        /// </summary>
        /// <param name="systemTemplate">der Name der Datei, welche den Systemtemplate enthält</param>
        /// <param name="systemConfig">der Name der Datei, welche die Systemkonfiguration enthält</param>
        /// <param name="resultFile">das Ergebnis des .dll-Aufrufs (csv)</param>
        /// <param name="errorMsg">Ggf. Rückgabewert der Fehlermeldung</param>
        /// <returns>ein TSol-Fehlercode</returns>
        [DllImport("tsolinterface.dll", EntryPoint = "CheckSystem")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int CheckSystemNative([MarshalAs(UnmanagedType.LPWStr)] string systemTemplate, [MarshalAs(UnmanagedType.LPWStr)] string systemConfig, [MarshalAs(UnmanagedType.LPWStr)] string resultFile, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder errorMsg);

        /// <summary>
        /// Lädt alle TSol Bibliotheken
        /// </summary>
        /// <param name="executionPath">Der Pfad, in dem die Software installiert wurde</param>
        /// <param name="tsolDLLPath">Der Pfad, in dem die TSol-DLLs installiert wurden</param>
        /// <param name="tmpPath">Der Pfad für die temporären Dateien</param>
        /// <param name="tsolUnitsFile">Die Datei, welche alle TSol Einheiten enthält (system.und)</param>
        /// <param name="meteoPath">Der Pfad, in dem sich die Meteo-Dateien befinden</param>
        /// <param name="textDomainPath">Der Pfad, in dem sich die Übersetzungs-Dateien befinden</param>
        /// <param name="translatedTextsFile">Die Datei, welche alle bereits übersetzen Texte enthält</param>
        /// <param name="brennstoffDbPath">Der Pfad, in dem sich die Brennstoff-DB befindet</param>
        /// <param name="errorMsg">Ggf. Fehlermeldungen</param>
        /// <returns>ein TSol Fehlercode</returns>
        [DllImport("tsolinterface.dll", EntryPoint = "LoadLibraries")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int LoadLibrariesNative([MarshalAs(UnmanagedType.LPWStr)] string executionPath, [MarshalAs(UnmanagedType.LPWStr)] string tsolDLLPath, [MarshalAs(UnmanagedType.LPWStr)] string tmpPath, [MarshalAs(UnmanagedType.LPWStr)] string tsolUnitsFile,
                                                                   [MarshalAs(UnmanagedType.LPWStr)] string meteoPath, [MarshalAs(UnmanagedType.LPWStr)] string textDomainPath, [MarshalAs(UnmanagedType.LPWStr)] string translatedTextsFile,
                                                                   [MarshalAs(UnmanagedType.LPWStr)] StringBuilder errorMsg, [MarshalAs(UnmanagedType.LPWStr)] string brennstoffDbPath);

        /// <summary>
        /// Gibt alle TSol Bibliotheken wieder frei
        /// </summary>
        /// <param name="errorMsg">Rückgabewert für die Fehlermeldung</param>
        /// <returns>ein TSol Fehlercode</returns>
        [DllImport("tsolinterface.dll", EntryPoint = "FreeLibraries")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int FreeLibrariesNative([MarshalAs(UnmanagedType.LPWStr)] StringBuilder errorMsg);

        /// <summary>
        /// Lädt eine Bibliothek in den Speicher
        /// </summary>
        /// <param name="filename">Der vollständige Dateiname der Bibliothek</param>
        /// <returns>der Pointer zu dem geladenen Speicherbereich</returns>
        [DllImport("kernel32", EntryPoint = "LoadLibrary", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe void* LoadLibrary(string filename);
        
        /// <summary>
        /// Gibt einen bereits geladenen Speicherbereich wieder frei
        /// </summary>
        /// <param name="hLibModule">Der Pointer zu dem Speicherbereich</param>
        [DllImport("kernel32", EntryPoint = "FreeLibrary", CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe void FreeLibrary(void* hLibModule);
        #endregion

        #region Tsol External Mehod Wrappers with Error codes

        /// <summary>
        /// The templates are always looked up under ExecutionPath\TSolPaths.TSolTemplatePath. For
        /// example, "a.tpl" with ExecutionPath "C:\App" becomes "C:\App\TSOLInterface\Templates\a.tpl".
        /// A rooted templateName would replace the folder in Path.Combine.
        /// </summary>
        public static string GetTSolTemplateFullPath(string templateName)
        {
            string templatesFolder = Path.GetFullPath(Path.Combine(ExecutionPath, TSolPaths.TSolTemplatePath));
            return Path.GetFullPath(Path.Combine(templatesFolder, templateName));
        }

        /// <summary>
        /// Failures are reported through the return code only. Nothing is caught here, so a
        /// DllNotFoundException or SEHException reaches the caller.
        /// </summary>
        public static TSolReturnState FreeLibraries()
        {
            // The native side writes the message into this buffer of 1024 characters. Longer
            // messages depend on the engine respecting that capacity.
            StringBuilder errorMsg = new StringBuilder(1024);
            int returnCode = FreeLibrariesNative(errorMsg);

            TSolReturnState result = new TSolReturnState { Code = returnCode, Message = errorMsg.ToString().Trim() };

            return result;
        }

        public static TSolReturnState LoadLibraries(string executionPath, string tsolDLLPath, string tmpPath, string tsolUnitsFile, string meteoPath,
                                                     string textDomainPath, string brennstoffDbPath)
        {
            // The engine still takes this parameter, so an empty string is passed in its place.
            string translatedTextsFile = string.Empty; // Ist nicht mehr nötig, aber zur Kompatibilität angegeben

            StringBuilder errorMsg = new StringBuilder(1024);

            // The argument order must match the native signature. Note that errorMsg comes before
            // brennstoffDbPath, which is not the order of the parameters of this method.
            int returnCode = LoadLibrariesNative(executionPath, tsolDLLPath, tmpPath, tsolUnitsFile, meteoPath, textDomainPath, translatedTextsFile, errorMsg, brennstoffDbPath);

            TSolReturnState result = new TSolReturnState { Code = returnCode, Message = errorMsg.ToString().Trim() };

            return result;
        }

        public static TSolReturnState BuildInitializedMainInfo(string systemTemplate, string systemConfig, string resultFile)
        {
            TSolReturnState result;

            try
            {
                StringBuilder errorMsg = new StringBuilder(1024);

                // Eine vorhandene Ergebnisdatei wird vor dem Aufruf gelöscht.
                if (File.Exists(resultFile))
                {
                    // The old result is deleted first, so any result file that exists afterwards
                    // was written by this call. If the delete fails, the IOException is not
                    // caught.
                    File.Delete(resultFile);
                }

                // Only SEHException and DllNotFoundException are turned into codes. Any other
                // exception is passed on to the caller.
                int returnCode = BuildInitializedMainInfoNative(systemTemplate, systemConfig, resultFile, errorMsg);

                result = new TSolReturnState { Code = returnCode, Message = errorMsg.ToString().Trim() };
            }
            catch (SEHException se)
            {
                // Eine interne Fehlermeldung aus der DLL.
                result = new TSolReturnState { Code = TSolErrorCodes.ECODE_UNKNOWN_ERROR_IN_DLL, Message = string.Format(TSolErrorCodes.EMSG_UNKNOWN_ERROR_IN_DLL, se.Message) };
            }
            catch (DllNotFoundException dnfe)
            {
                // Die TSol-Interface.Dll nicht gefunden.
                result = new TSolReturnState { Code = TSolErrorCodes.ECODE_DLL_NOT_FOUND, Message = string.Format(TSolErrorCodes.EMSG_DLL_NOT_FOUND, dnfe.Message) };
            }
            return result;
        }

        /// <summary>
        /// Unlike the build and simulation wrappers, this one catches nothing and does not delete
        /// an existing resultFile. It could therefore leave an old result file in place.
        /// </summary>
        public static TSolReturnState CheckSystem(string systemTemplate, string systemConfig, string resultFile)
        {
            StringBuilder errorMsg = new StringBuilder(1024);

            int returnCode = CheckSystemNative(systemTemplate, systemConfig, resultFile, errorMsg);

            TSolReturnState result = new TSolReturnState { Code = returnCode, Message = errorMsg.ToString().Trim() };

            return result;
        }

        /// <summary>
        /// Simulation run
        /// </summary>
        /// <param name="callback">der .NET Callback, der zur Fortschrittsanzeige verwendet wird</param>
        /// <param name="systemTemplate">der Name der Datei, welche den Systemtemplate enthält</param>
        /// <param name="systemConfig">der Name der Datei, welche die Systemkonfiguration enthält</param>
        /// <param name="xmlOutput">der Name der XML output-Datei</param>
        /// <param name="csvOutput">der Name der csv output-Datei</param>
        /// <param name="saveSystemToFile">der Name der Datei, wohin das Vorlagensystem gespeichert werden soll</param>
        public static TSolReturnState SimulateSystem(SimulationCallback callback, string systemTemplate, string systemConfig, string xmlOutput, string csvOutput, string saveSystemToFile)
        {
            TSolReturnState result;

            try
            {
                StringBuilder errorMsg = new StringBuilder(1024);

                // Ein vorhandenes XML-Result wird vor dem Lauf gelöscht.
                if (File.Exists(xmlOutput))
                {
                    // Stale results are removed so that callers cannot read the output of an
                    // earlier run after a failed simulation.
                    File.Delete(xmlOutput);
                }

                //Ebenso muss das CSV-Result gelöscht werden
                if (File.Exists(csvOutput))
                {
                    File.Delete(csvOutput);
                }

                // The delegate is only kept alive for the duration of this call. If the engine
                // kept the pointer and called it after returning, the caller would have to hold a
                // reference to the delegate.
                int returnCode = SimulateSystemNative(callback, systemTemplate, systemConfig, xmlOutput, csvOutput, saveSystemToFile, errorMsg);

                result = new TSolReturnState { Code = returnCode, Message = errorMsg.ToString().Trim() };
            }
            catch (SEHException se)
            {
                // Eine interne Fehlermeldung aus der DLL.
                result = new TSolReturnState { Code = TSolErrorCodes.ECODE_UNKNOWN_ERROR_IN_DLL, Message = string.Format(TSolErrorCodes.EMSG_UNKNOWN_ERROR_IN_DLL, se.Message) };
            }
            catch (DllNotFoundException dnfe)
            {
                // Die TSol-Interface.Dll nicht gefunden.
                result = new TSolReturnState { Code = TSolErrorCodes.ECODE_DLL_NOT_FOUND, Message = string.Format(TSolErrorCodes.EMSG_DLL_NOT_FOUND, dnfe.Message) };
            }
            return result;
        }

        /// <summary>
        /// The translation comes back through the same kind of 1024-character buffer that the other
        /// calls use for error messages. Exceptions from the native call are not caught.
        /// </summary>
        public static string LocalizeString(string text)
        {
            StringBuilder errorMsg = new StringBuilder(1024);
            LocalizeStringNative(text, errorMsg);
            return errorMsg.ToString().Trim();
        }
        #endregion

        #region DLL Wrappers
        public static unsafe void LoadTSolInterfaceLibrary(string tsolInterfaceLib)
        {
            // The library is loaded in advance by full path. The later DllImport calls to
            // "tsolinterface.dll" can then bind to this module that is already loaded.
            void* intPtr = (void*)TSolInterface.LoadLibrary(tsolInterfaceLib);
            if (intPtr == null)
            {
                // A null handle means that LoadLibrary failed. This throws the same exception type
                // that the wrappers map to ECODE_DLL_NOT_FOUND.
                throw new System.DllNotFoundException(string.Format(Resources.RS_DLLNichtGefunden, tsolInterfaceLib));
            }
            // Calling this again replaces the handle. The previous LibraryHandle is then released
            // only when the garbage collector finalizes it.
            TSolInterface.libraryHandle = new TSolInterface.LibraryHandle(intPtr);
        }
        #endregion

        /// <summary>
        /// This class owns one module handle and frees it only in its finalizer, so the time at
        /// which the module is released is not fixed.
        /// </summary>
        private sealed class LibraryHandle
        {
            #region private members
            private readonly unsafe void* handle;
            #endregion

            #region constructor
            internal unsafe LibraryHandle(void* c)
            {
                this.handle = c;
            }
            #endregion

            #region destructor
            unsafe ~LibraryHandle()
            {
                if (this.handle != null)
                {
                    TSolInterface.FreeLibrary(this.handle);
                }
            }
            #endregion
        }
    }
}
