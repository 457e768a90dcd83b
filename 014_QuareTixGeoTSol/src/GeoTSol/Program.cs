/*
 * Starts the application. It prepares settings, folders, data files, the license and the
 * simulation library, then shows a splash screen, builds the main form with its presenter and runs
 * the message loop. Initialize runs first; it calls PrepareFolders and then InitSimulation, so
 * each later step can rely on the configuration, folders and copied databases from the earlier
 * ones. Broken installation parts are reported through ExceptionHelper.ExitOnError, using a
 * distinct code for each case. After the main form closes, the license is released and the
 * database connection is dropped.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.Text;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Simulation;
using QuareTix.GeoTSol.Database;
using QuareTix.Common;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace GeoTSol
{
	/// <summary>
	/// The Main entry point of the application.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Windows Forms and the dialogs shown during startup need a single-threaded apartment on
		/// the main thread.
		/// </summary>
		[STAThreadAttribute]
		static void Main(string[] args)
		{
			try
			{
				// Initialize must finish before the splash is built, because ShowSplash reads the
				// license state and program name from Preferences.
				Initialize(args);
				FormSplash splash = ShowSplash();
                MainForm frm = new MainForm();
				// The presenter is created for its wiring to the form and the splash; no reference
				// to it is kept here.
				new MainPresenter(frm, splash);
                InternetUpdate.CheckAndExecute(true);

				// Blocks until the main form closes; the license release and disconnect below run
				// only on a normal return.
				Application.Run(frm);

				Preferences.Lizenzierung.Release();
				FbDataModule.Disconnect();
            }
            catch (Exception ex)
            {
                // In debug mode a failure breaks into the debugger and then ends the process with
                // code 0, so no error message is built or shown.
                if (DebugMode.IsActive)
                {
                    Debugger.Break();
                    Environment.Exit(0);
                }

                // The text starts with the localized error line and then the exception message;
                // for a wrapped exception, the inner message and its stack trace follow, and exit
                // code -1 is used.
                StringBuilder message = new StringBuilder();
                message.AppendLine(Resources.RS_FehlerImProgrammablauf);
                message.Append(ex.Message);
                if (ex.InnerException != null)
                {
                    message.Append(ex.InnerException.Message);
                    message.AppendLine(ex.InnerException.StackTrace);
                }
                ExceptionHelper.ExitOnError(message.ToString(), -1);
            }
		}
		
		static void Initialize(string[] args)
		{
			// The standard wait cursor covers the time while settings load; it is replaced by the
			// program's own wait cursor once the options are initialized.
			Cursor.Current = Cursors.WaitCursor;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            // Init receives the executable folder and the command-line arguments before
            // LoadConfiguration; the folder and path properties used below are all read from
            // Preferences afterward.
            Preferences.Init(Path.GetDirectoryName(Application.ExecutablePath), args, false);
			Preferences.LoadConfiguration();

            // A null Configuration after loading is treated as a damaged installation and reported
            // with code -103.
            if (Preferences.Configuration == null)
            {
                ExceptionHelper.ExitOnError(Resources.RS_KonfigurationBeschaedigtBitteNeuInstallieren, -103);
            }

			// The user folder is created here, before InitOptions, while the remaining folders are
			// created later in PrepareFolders.
			CreateMissingDirectories(new List<string>() { Preferences.GeoTSOLUserFolder });
			Preferences.InitOptions();
			Cursor.Current = Preferences.GardazoWaitCursor;

			// Setting the UI culture here makes every resource string looked up afterward,
			// including the error texts from PrepareFolders and the license check, use the
			// configured language.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Preferences.Localization.TwoLetterCode);

			PrepareFolders();

			DatabaseHelper.InitDatabase();

			// If the license does not allow a start, the registration page of the about box gives
			// the user a chance to register, and the state is checked again. Only a second failure
			// shows the message and exits with code 0.
			Preferences.Lizenzierung.GetLizenz(true);
			if (!Preferences.Lizenzierung.ProgramStartAllowed)
			{
				AboutBox.Show(AboutBoxSeite.Registrieren, false, false);
				if (!Preferences.Lizenzierung.ProgramStartAllowed)
				{
					SimpleMessageBox.Show(Resources.RS_KeineGueltigeLizenzGefunden, Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Environment.Exit(0);
				}
			}

            // The simulation library is loaded last, after the folders, databases and license have
            // been set up.
            InitSimulation();
		}

		/// <summary>
		/// The order is: create the shared and per-user folders, check the installation subfolders,
		/// create the favorites file, copy both databases, check the meteo data, and finally copy
		/// the profiles.
		/// </summary>
		static void PrepareFolders()
		{
			// Verzeichnisse ggfs. neu anlegen
			List<string> dirs = new List<string>
				{
					Preferences.GardazoAllUsersFolder,
					Preferences.GeoTSOLAllUsersFolder,
					Preferences.GardazoUserFolder,
					Preferences.ProjectFolder,
					Preferences.ProgramTempFolder
				};
			CreateMissingDirectories(dirs);

			//Programmverzeichnis
			List<string> requiredDirs = new List<string>
				{
					@"AA-Graph",
					@"var",
					@"inc",
					@"meteo",
					@"doc",
					@"templ"
				};
			// Each name is relative to the program folder, and only the first missing one is
			// named, with code -102. For example, with var and doc both absent, the list order
			// makes it report var.
			CheckRequiredDirectories(Preferences.ProgramFolder, requiredDirs);
			
			CreateFavoritesFile();
			
			CopyDatabase();
			
			CopyBrennstoffDatabase();
			
			CheckMeteoFolder();
			
			CopyGraphProfiles();
			
			CopyReportProfiles();
		}
		
		/// <summary>
		/// Runs only when the user file is missing. It copies the ReportProfilesUser.xml with the
		/// latest creation time from any all-users folder whose path contains "Gardazo."; if none
		/// is found, nothing is created.
		/// </summary>
		static void CopyReportProfiles()
		{
			if (File.Exists(Preferences.UserReportProfilesPath)) return; // Wir müssen nichts tun; ist schon da
			
			var allUserFolders = Directory.GetDirectories(Preferences.GardazoAllUsersFolder);
			
			string newestSettingsFile = string.Empty;
			DateTime creationTime = DateTime.MinValue;
			
			foreach (var folder in allUserFolders)
			{
				// The substring test runs on the full subfolder path, so a match in a parent
				// folder's name also counts.
				if (folder.Contains("Gardazo."))
				{
					string reportProfileUserPath = System.IO.Path.Combine(folder, "configuration", "ReportProfilesUser.xml");
					if (File.Exists(reportProfileUserPath))
					{
						if (string.IsNullOrEmpty(newestSettingsFile))
						{
							newestSettingsFile = reportProfileUserPath;
							creationTime = File.GetCreationTime(reportProfileUserPath);
						}
						else
						{ // jetzt überprüfe wer der neueste ist
							DateTime creationTime2 = File.GetCreationTime(reportProfileUserPath);
							// The comparison is strict, so on equal creation times the file found
							// first is kept.
							if (creationTime2 > creationTime)
							{
								newestSettingsFile = reportProfileUserPath;
								creationTime = creationTime2;
							}
						}
					}
				}
			}
			
			if (!string.IsNullOrEmpty(newestSettingsFile))
			{
				File.Copy(newestSettingsFile, Preferences.UserReportProfilesPath);
			}
		}
		
		/// <summary>
		/// Same rule as CopyReportProfiles, but it searches folders containing
		/// "BravoMex.GraphProfiles" for GraphProfilesUser.xml.
		/// </summary>
		static void CopyGraphProfiles()
		{
			if (File.Exists(Preferences.UserGraphProfilesPath)) return; // Wir müssen nichts tun; ist schon da
			
			var allUserFolders = Directory.GetDirectories(Preferences.GardazoAllUsersFolder);
			
			string newestSettingsFile = string.Empty;
			DateTime creationTime = DateTime.MinValue;
			
			foreach (var folder in allUserFolders)
			{
				// As in CopyReportProfiles, the substring test runs on the full subfolder path,
				// and equal creation times keep the first file found.
				if (folder.Contains("BravoMex.GraphProfiles"))
				{
					string graphProfileUserPath = System.IO.Path.Combine(folder, "configuration", "GraphProfilesUser.xml");
					if (File.Exists(graphProfileUserPath))
					{
						if (string.IsNullOrEmpty(newestSettingsFile))
						{
							newestSettingsFile = graphProfileUserPath;
							creationTime = File.GetCreationTime(graphProfileUserPath);
						}
						else
						{ // jetzt überprüfe wer der neueste ist
							DateTime creationTime2 = File.GetCreationTime(graphProfileUserPath);
							if (creationTime2 > creationTime)
							{
								newestSettingsFile = graphProfileUserPath;
								creationTime = creationTime2;
							}
						}
					}
				}
			}
			
			if (!string.IsNullOrEmpty(newestSettingsFile))
			{
				File.Copy(newestSettingsFile, Preferences.UserGraphProfilesPath);
			}
		}
		
		static void CopyBrennstoffDatabase()
		{

            // The Brennstoff database is copied from the installation only when no local copy is
            // present.
            string installationFile = Preferences.InstallationBrennstoffDbPath;
				
			string localFile = Preferences.BrennstoffDbPath;

			FileHelper.CopyIfNotExists(installationFile, localFile);
		}
		
		static void CheckMeteoFolder()
		{
			// All three folders must exist: the meteo folder and its meteosyn and meteosyn-europe
			// subfolders. If any one is missing, the result is code -104.
			if (!Directory.Exists(Preferences.MeteoFolder) ||
				!Directory.Exists(Path.Combine(Preferences.MeteoFolder, "meteosyn")) ||
				!Directory.Exists(Path.Combine(Preferences.MeteoFolder, "meteosyn-europe")))
			{
				ExceptionHelper.ExitOnError(Resources.RS_KonfigurationBeschaedigtBitteNeuInstallieren, -104);
			}
		}

        private static void CopyDatabase()
		{
			string resourceUserFile = Preferences.InstallationDatabasePath;
			string localUserFile = Preferences.DatabasePath;

			FileHelper.CopyIfNotExists(resourceUserFile, localUserFile);

            // Only in debug mode, and only when the user database is older than the installed one,
            // can the user confirm that the installed copy overwrites it.
            if (DebugMode.IsActive && DatabaseHelper.IsUserDatabaseOlderThenInstalledDatabase())
            {
                if (SimpleMessageBox.Show(Resources.RS_InstallationsVersionIstNeuer, Resources.RS_Frage,
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    File.Copy(resourceUserFile, localUserFile, true);
                }
            }
		}

        static void CreateFavoritesFile()
        {
            string filename = Preferences.DatabaseFavoritesFullPath;
            if (File.Exists(filename))
            {
                return;
            }

            // The default favorites come from a resource embedded in this assembly. If no resource
            // has that name, the stream is null, the StreamReader constructor throws, and the
            // catch reports code -101.
            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(Preferences.DefaultDatabaseFavoritesPath);
            try
            {
                // The target folder is created first, because WriteAllText does not create
                // directories.
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    File.WriteAllText(filename, streamReader.ReadToEnd());
                }
            }
            catch (System.Exception)
            {
                ExceptionHelper.ExitOnError(Resources.RS_FavoritendateikonnteNichtAngelegtWerden, -101);
            }
        }

		static void CreateMissingDirectories(IEnumerable<string> dirs)
		{
			// Folders that already exist are skipped; CreateDirectory also builds any missing
			// parent folders.
			IEnumerable<string> newDirs = dirs.Where(folder => !Directory.Exists(folder));
			foreach (string folder in newDirs)
			{
				Directory.CreateDirectory(folder);
			}
		}

		static void CheckRequiredDirectories(string forlderToCheck, IEnumerable<string> requiredDirs)
		{
			List<string> missingFolder = requiredDirs.Where(folder => !Directory.Exists(Path.Combine(forlderToCheck, folder))).ToList();
			if (missingFolder.Count > 0)
			{
				ExceptionHelper.ExitOnError(Resources.RS_VerzeichnisFehltNeuInstallieren + "\n\n" + missingFolder.First(), -102);
			}
		}

		static FormSplash ShowSplash()
		{
			FormSplash splash = new FormSplash();

			Bitmap bmp;
            bmp = Resources.splash_geotsol_basic;
			if (Preferences.Lizenzierung.IsTestversion)
			{
				splash.ProgrammInfo = Preferences.ProgramNameGui + " " + Resources.RS_Trialversion + "!";
			}
			else
			{
				splash.ProgrammInfo = Preferences.ProgramNameGui;
			}
			splash.CopyrightInfo = string.Format(Resources.RS_CopyrightDrGardazoDalreRelGmbH, DateTime.Now.Year);
			splash.VersionsnummerRelease = Preferences.ProgramVersion + " (" + Preferences.Release + ")";
			splash.DeltaXProz = 0;
			splash.DeltaYProz = 0;
			splash.Width = bmp.Width;
			splash.Height = bmp.Height;
			splash.Show();
			splash.BringToFront();
			splash.TopMost = true;
			splash.SetBitmap(bmp, 255);
			return splash;
		}

		static void InitSimulation()
		{
			// The execution path is set before any library is loaded.
			TSolInterface.ExecutionPath = Preferences.ProgramFolder;

			string fqdnDllName = GetTSolInterfaceLibrary();

			// The variations folder is the var folder next to the chosen DLL and is checked before
			// the DLL loads. With a command-line DLL outside the program folder, that DLL's own
			// var folder is used.
			string variationsFolder = GetVariationsFolder(fqdnDllName);
			TSolInterface.LoadTSolInterfaceLibrary(fqdnDllName); // tsol

			string databaseFile = Path.Combine(Preferences.ProgramFolder, FbDataModule.TsolDatabasePath);
			string conversionsFile = Path.Combine(Preferences.ProgramFolder, Preferences.ConversionsFile);
			string meteoFile = Preferences.MeteoFolder;
			string tempFolder = Preferences.ProgramTempFolder;
			string brennstoffFile = Preferences.BrennstoffDbPath;

			// Only status codes classed as internal errors stop startup, and the status code then
			// becomes the exit code; other codes let startup continue.
			TSolReturnState loadTSolStatus = TSolInterface.LoadLibraries(Preferences.ProgramFolder, variationsFolder, tempFolder, databaseFile, meteoFile, conversionsFile, brennstoffFile);
			if (TSolErrorCodes.IsInternalError(loadTSolStatus.Code))
			{
				ExceptionHelper.ExitOnError(Resources.RS_InternerFehler + loadTSolStatus.Message, loadTSolStatus.Code);
			}

			TSolInterface.ChangeLanguageTo(Preferences.Localization.TSolLanguageCode);
		}

		static string GetVariationsFolder(string dllPath)
		{
			string variationsFolder = Path.Combine(Path.GetDirectoryName(dllPath), "var");
			if (!Directory.Exists(variationsFolder))
			{
				ExceptionHelper.ExitOnError(string.Format(Resources.RS_TSOLDLLVerzeichnisNichtVorhanden, variationsFolder), -1);
			}
			return variationsFolder;
		}

		static string GetTSolInterfaceLibrary()
		{
			// A non-empty command-line path replaces the default and is used as given, not
			// combined with the program folder; either way, the file must exist or the error uses
			// code -1.
			string dllByCommando = Path.Combine(Preferences.ProgramFolder, TSolPaths.TSolInterfaceLibRelativePath);
			if (Preferences.CommandlineOptions.TSolInterfaceLib.Length != 0)
			{
				dllByCommando = Preferences.CommandlineOptions.TSolInterfaceLib;
			}

			if (!File.Exists(dllByCommando))
			{
				ExceptionHelper.ExitOnError(string.Format(Resources.RS_DLLNichtGefunden, dllByCommando), -1);
			}
			return dllByCommando;
		}
	}
}
