/*
 * Holds program-wide settings as static state: file and folder names, paths built from the program
 * folder, the user's documents, common application data and the temp folder, plus licensing,
 * command-line options, configuration and user options. Init must run first, since it sets
 * ProgramFolder, which every installation and config path is built on, then parses the arguments
 * and builds the wait cursor. InitOptions then loads or creates the options file; Localization and
 * ProjectFolder read and may rewrite those options, so they need Options set. LoadConfiguration
 * reads config.xml and discards it if its checksum does not match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommandLine;
using Environment = System.Environment;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public static class Preferences
	{
		public const string TSolTextDomain = "tsol";
		public const string ProjectfileExtension = ".gtprj";

		public const string TSolSimulationInputFile = "sim_input.xml";
		public const string TSolSimulationXmlOutput = "sim_output.xml";
		public const string TSolSimulationCsvOutput = "sim_output.erg";
		public const string MainInfoInputFile = "maininfo_input.xml";
		public const string MainInfoOutputFile = "maininfo_output.xml";
		public const string TSolSimulationSystemOutputFile = "geotsolsim.var";

		// Entries of the project file (a zip archive).
		public const string ModelFilename = "model.xml";
		public const string ProjectPictureFilename = "projektabbildung.png";

		// Unit conversions of the simulation engine, relative to the program folder.
		public const string ConversionsFile = Simulation.TSolPaths.TSolUnitsDefinitionFile;

		public const string ReportProfiles = "reportProfiles.xml";
		/// <summary>
		/// Graph profiles exist in two copies: InstallationGraphProfilesPath under the program
		/// folder and UserGraphProfilesPath under the all-users database folder.
		/// </summary>
		public const string GraphProfilesFile = "graphprofiles.xml";

		public const string FolderConfig = "Config";
		public const string FolderDatabase = "Database";
		public const string FolderImages = "Images";
		public const string FolderProjects = "Projects";
		public const string FolderMeteo = "MeteoSyn";
		public const string FolderLicensingprovisions = "Licensingprovisions";

		/// <summary>
		/// Stays null when Init runs with forUnitTesting true.
		/// </summary>
		private static Lizenzierung _Lizenzierung;

		public static Lizenzierung Lizenzierung
		{
			get => _Lizenzierung;
			private set => _Lizenzierung = value;
		}

		public static Localization Localization
		{
			// Initialisierung UI-Sprache: Wenn in Optionen-Datei noch nicht vorhanden, dann: Sprache aus Computereinstellung verwenden
			get
			{
				// The language found here is stored in Options but not written to disk; only the
				// setter saves. Example: a German system UI gives "de", so the first sorted key
				// beginning with "de-" is chosen.
				if(string.IsNullOrEmpty(Options.GUISpracheTwoLetterCode))
				{
					// The keys are culture names ("de-DE"): the one of the system's language, else English.
					Options.GUISpracheTwoLetterCode = LocalizationRepository.GetAllLocalizationsSorted().Select(l => l.TwoLetterCode)
						.FirstOrDefault(c => c.StartsWith(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + "-")) ?? "en-US";
				}
				return LocalizationRepository.GetLocalization(Options.GUISpracheTwoLetterCode);
			}
			set
			{
				// Setting the language persists it at once by rewriting the options file.
				Options.GUISpracheTwoLetterCode = value.TwoLetterCode;
				SaveOptions();
			}
		}

		public static string LicensingprovisionsFolder => Path.Combine(ProgramFolder, FolderLicensingprovisions);

		public const string DatabaseFile = "tsol.fdb";
		public const string BrennstoffDbFile = "primaerenergie.mdb";

		private static CommandlineOptions _CommandlineOptions;

		public static CommandlineOptions CommandlineOptions
		{
			get => _CommandlineOptions;
			private set => _CommandlineOptions = value;
		}

		private static Configuration _Configuration;

		public static Configuration Configuration
		{
			get => _Configuration;
			set => _Configuration = value;
		}

		public static string ConfigurationFileFullPath => Path.Combine(ConfigFolder, "config.xml");

		/// <summary>
		/// Depends on the current UI language, so the path changes with Localization, and the first
		/// read also triggers its language default.
		/// </summary>
		public static string LizenzvertragFullPath => Path.Combine(LicensingprovisionsFolder, Localization.LicensingprovisionsFile);

		/// <summary>
		/// Null until Init has run InitWaitCursor.
		/// </summary>
		public static Cursor GardazoWaitCursor { get; private set; }

		private static string GardazoFolderName => Deklarationen.Properties.Resources.RS_GardazoDalreRelPfadname;

		/// <summary>
		/// Example with ProductNameGui "A", ProductMajor "4" and ProductRelease "1": "A 4 1";
		/// ProgramVersionNumericForInternetUpdate then gives "4.1".
		/// </summary>
		public static string ProgramNameFullGui => ProgramNameGui + " " + ProgramVersion + " " + Release;
		public static string ProgramNameGui => Settings.Default.ProductNameGui;
		public static string ProgramName => Settings.Default.ProductName;
		public static string ProgramNameForUpdateServer => Settings.Default.ProductNameForUpdateServer;
		public static string ProgramVersionNumericForInternetUpdate => MajorVersion + "." + Release;
		public static string ProgramVersion => MajorVersion;
		public static string MajorVersion => Settings.Default.ProductMajor;
		public static string Release => Settings.Default.ProductRelease;

		/// <summary>
		/// Null before Init, so every path built from it (config, database, licensing provisions)
		/// must wait until Init.
		/// </summary>
		public static string ProgramFolder { get; private set; }

		public static string GardazoUserFolder => Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.Personal),
			GardazoFolderName);

		/// <summary>
		/// ProgramVersion is only the major version, so releases of one major version share this
		/// folder, e.g. "&lt;Documents&gt;\&lt;GardazoFolderName&gt;\A 4".
		/// </summary>
		public static string GeoTSOLUserFolder => Path.Combine(GardazoUserFolder, ProgramName + " " + ProgramVersion);

		public static string MeteoFolder => Path.Combine(GardazoAllUsersFolder, FolderMeteo);

		public static string GardazoAllUsersFolder => Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
			GardazoFolderName);

		public static string GeoTSOLAllUsersFolder => Path.Combine(GardazoAllUsersFolder, ProgramName + " " + ProgramVersion);

		[DllImport("user32.dll")]
		private static extern IntPtr CreateIconFromResource(byte[] presbits, uint dwResSize, bool fIcon, uint dwVer);

		public static void Init(string executionFolder, string[] args, bool forUnitTesting = false)
		{
			ProgramFolder = executionFolder;

			if(!forUnitTesting)
			{
				Lizenzierung = new Lizenzierung();
			}

			// A fresh options object on each call, filled either from a single project file
			// argument or by the parser.
			CommandlineOptions = new CommandlineOptions();

			// Wird nur eine Projektdatei als Kommandozeilenargument angegeben, z. B. GEOTSol mein_projekt.gtprj
			if(IsSingleProjectfileArgument(args))
			{
				// So wird das bestehende Projekt direkt geöffnet
				CommandlineOptions.Project = args[0];
			}
			else
			{
				// Reached also for an empty argument list (Count 0) or for one argument that is
				// not a project file.
				new CommandLineParser().ParseArguments(args, CommandlineOptions);
			}

			// Runs even for unit testing, so the user32 call is made in that case too.
			InitWaitCursor();
		}

		private static void InitWaitCursor()
		{
			// 0x00030000 is the format version passed to CreateIconFromResource; fIcon false
			// builds a cursor from the GardazoWait resource bytes.
			GardazoWaitCursor = new Cursor(CreateIconFromResource(Resources.GardazoWait, (uint)Resources.GardazoWait.Length, false, 0x00030000));
		}

		private static bool IsSingleProjectfileArgument(IReadOnlyList<string> c)
		{
			return c.Count == 1 && ProjectManager.IsProjectfile(c[0]);
		}

		/// <summary>
		/// After a checksum mismatch Configuration is null, so callers of LoadConfiguration must
		/// handle a null Configuration.
		/// </summary>
		public static void LoadConfiguration()
		{
			Configuration = Configuration.Load(ConfigurationFileFullPath);
			if(Configuration.Checksum != Configuration.CalculateChecksum())
			{
				Configuration = null;
			}
		}

		public static string ConfigFolder => Path.Combine(ProgramFolder, "Config");

		public static string DefaultReportsFolder => DefaultProjectFolder;

		/// <summary>
		/// Reading has a side effect: a stored folder that no longer exists, or a null or empty
		/// one, for which Directory.Exists is false, is reset to DefaultProjectFolder and saved.
		/// The default is not created here, so while it is missing every read saves the options
		/// again.
		/// </summary>
		public static string ProjectFolder
		{
			get
			{
				// Wenn Verzeichnis nicht gefunden wird: Verzeichnis zurücksetzen auf Standard-Projektverzeichnis
				if(!Directory.Exists(Options.VerzeichnisProjekte))
				{
					Options.VerzeichnisProjekte = DefaultProjectFolder;
					SaveOptions();
				}
				return Options.VerzeichnisProjekte;
			}
		}

		public static string DefaultProjectFolder => Path.Combine(GeoTSOLUserFolder, FolderProjects);

		/// <summary>
		/// Creates the folder on every read if absent, so callers get an existing directory, e.g.
		/// %TEMP%\&lt;GardazoFolderName&gt;\&lt;ProgramName&gt; &lt;ProgramVersion&gt;.
		/// </summary>
		public static string ProgramTempFolder
		{
			get
			{
				string tempChild = Path.Combine(Path.Combine(Path.GetTempPath(), GardazoFolderName), 
					string.Format("{0} {1}", ProgramName, ProgramVersion));
				if(!Directory.Exists(tempChild))
				{
					Directory.CreateDirectory(tempChild);
				}
				return tempChild;
			}
		}

		private static Optionen _Options;

		public static Optionen Options
		{
			get => _Options;
			set => _Options = value;
		}

		private static string OptionsFullPath => Path.Combine(GeoTSOLUserFolder, "optionen.xml");

		private static bool OptionsFileExists => File.Exists(OptionsFullPath);

		private static void LoadOptions()
		{
			// Optionen.Load supplies the object; the next step assumes Adresse is not null.
			Options = Optionen.Load(OptionsFullPath);
			// Ungültige Zeichen zurückkodieren in richtigen Zeilenumbruch
			Options.Adresse = Options.Adresse.Replace("#&#", Environment.NewLine);
		}

		// ReSharper disable once InconsistentNaming
		public static void InitOptions()
		{
			// On first start the defaults are written at once, so the next start takes the load
			// path.
			if(OptionsFileExists)
			{
				LoadOptions();
			}
			else
			{
				Options = new Optionen();
				SaveOptions();
			}
		}

		public static void SaveOptions()
		{
			Options.Save(OptionsFullPath);
		}

		/// <summary>
		/// Relative path joined to GeoTSOLUserFolder by DatabaseFavoritesFullPath, and the name of the
		/// embedded default file, which the build writes with the platform's folder separator.
		/// </summary>
		public static string DefaultDatabaseFavoritesPath => Path.Combine("Abfragen", "standard.fav");

		private static bool _DatabaseMaintenanceMode;

		public static bool DatabaseMaintenanceMode
		{
			get => _DatabaseMaintenanceMode;
			set => _DatabaseMaintenanceMode = value;
		}

		/// <summary>
		/// Installation files live under the program folder, user copies under the all-users data
		/// folder; DatabasePath and BrennstoffDbPath point to the user copies, the Installation
		/// paths to the shipped ones.
		/// </summary>
		public static string InstallationDatabaseFolder => Path.Combine(ProgramFolder, FolderDatabase);

		public static string UserDatabaseFolder => Path.Combine(GeoTSOLAllUsersFolder, FolderDatabase);

		public static string InstallationGraphProfilesPath => Path.Combine(InstallationDatabaseFolder, GraphProfilesFile);

		public static string UserGraphProfilesPath => Path.Combine(UserDatabaseFolder, GraphProfilesFile);

		/// <summary>
		/// Report profiles have only this user path; no installation path is built for them.
		/// </summary>
		public static string UserReportProfilesPath => Path.Combine(UserDatabaseFolder, ReportProfiles);

		public static string InstallationDatabasePath => Path.Combine(InstallationDatabaseFolder, DatabaseFile);

		public static string InstallationBrennstoffDbPath => Path.Combine(InstallationDatabaseFolder, BrennstoffDbFile);

		public static string DatabasePath => Path.Combine(UserDatabaseFolder, DatabaseFile);

		public static string BrennstoffDbPath => Path.Combine(UserDatabaseFolder, BrennstoffDbFile);

		/// <summary>
		/// Example: "&lt;GeoTSOLUserFolder&gt;\Abfragen\standard.fav" on Windows, since
		/// DefaultDatabaseFavoritesPath is already a relative path.
		/// </summary>
		public static string DatabaseFavoritesFullPath => Path.Combine(GeoTSOLUserFolder, DefaultDatabaseFavoritesPath);
	}
}
