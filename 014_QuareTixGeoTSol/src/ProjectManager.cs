/*
 * Holds the single open project and moves it to and from a zip archive with two entries: the
 * serialized model and a PNG project picture. Loading goes through `CheckAndLoad`, which
 * classifies the file, asks the user where needed, then runs `LoadProject` and `CheckAfterLoad`.
 * While a saved project is open, `_fileStream` holds the file open for reading and writing with
 * only read sharing. Other instances detect that lock by trying the same kind of open. The
 * constructor loads a default project, so `Project` is set after construction, and each load first
 * clears the previous project, its lock and its temp folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.ModelConversion;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.PV;
using Ionic.Zip;

namespace QuareTix.GeoTSol
{
	/// <summary>
	///     This class manages the GUI-independent state of the program, i.e. all the data belonging to a project, and contains
	///     routines for loading and saving a project.
	/// </summary>
	public class ProjectManager : IDisposable
	{
		#region Fields

		private Project _project;
		/// <summary>
		/// The lock handle. `ReleaseFileLock` closes it without clearing it, so a later close of
		/// the same stream has no effect.
		/// </summary>
		private FileStream _fileStream;

		#endregion

		#region Properties

		/// <summary>
		///     Contains the current project. Is null if no project is loaded.
		/// </summary>
		public Project Project
		{
			get { return _project; }
			private set { _project = value; }
		}

		#endregion

		#region Constructors

		public ProjectManager()
		{
			Localization.LocalizeForQuareTixNamespace();
			Project = null;
			_fileStream = null;
			LoadDefault();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Compares folder and file name without extension, ignoring case; for example,
		/// `C:\P\Haus.x` matches a project with folder `c:\p` and name `HAUS`. `Project` must not
		/// be null.
		/// </summary>
		private bool IsCurrentProject(string filename)
		{
			var folderpath = Path.GetDirectoryName(filename);
			var name = Path.GetFileNameWithoutExtension(filename);
			return folderpath.ToUpper() == Project.Folder.ToUpper() && name.ToUpper() == Project.Name.ToUpper();
		}

		/// <summary>
		/// The checks run in order: extension, already open here, locked elsewhere, and then a
		/// trial conversion of the model whose converted output is discarded. Any exception in the
		/// try block becomes `FileCorrupt`. That includes a missing model entry and the `default`
		/// throw inside the switch.
		/// </summary>
		private ProjectLoadingState CheckFileForLoading(string filename)
		{
			var extension = Path.GetExtension(filename);
			if (string.IsNullOrEmpty(extension) || extension.ToLower() != Preferences.ProjectfileExtension.ToLower()) return ProjectLoadingState.InvalidFileExtension;
			if (IsCurrentProject(filename)) return ProjectLoadingState.AlreadyOpenedInThisInstance;
			if (IsOpenedInOtherInstance(filename)) return ProjectLoadingState.AlreadyOpenedInAnOtherInstance;
			try
			{
				using (var zipFile = ZipFile.Read(filename))
				{
					var res = ModelConverter.ConvertModel(ExtractEntryToStream(zipFile[Preferences.ModelFilename]), out _);
					switch (res)
					{
						case ModelConversionResult.ModelVersionTooNew: return ProjectLoadingState.ProjectTooNew;
						case ModelConversionResult.ModelCorrupt: return ProjectLoadingState.FileCorrupt;
						case ModelConversionResult.NoConversionNeeded: return ProjectLoadingState.Ok;
						case ModelConversionResult.ConversionExecuted: return ProjectLoadingState.ConversionNeeded;
						default: throw new Exception(string.Format("Unbehandelter Fehlerwert: {0}", res));
					}
				}
			}
			catch
			{
				return ProjectLoadingState.FileCorrupt;
			}
		}

		private void ClearProject()
		{
			// With no project there is no lock or temp folder to release.
			if (Project == null) return;
			ReleaseFileLock();
			DeleteTempFolder();
			Project.Dispose();
		}

		private void DeleteTempFolder()
		{
			// In debug mode the temp folder is kept; otherwise it is deleted recursively.
			if (!DebugMode.IsActive) Directory.Delete(Project.TempFolderFullPath, true);
		}

		/// <summary>
		/// The old project is cleared before the new one is built. A missing picture entry leads to
		/// a null `Projektabbildung` through `ExtractEntryToStream` and `CreateBitmap`. The lock is
		/// taken only after the archive has been disposed.
		/// </summary>
		private void LoadProject(string filename)
		{
			ClearProject();
			using (var zipfile = ZipFile.Read(filename))
			{
				Project = new Project(LoadModel(ExtractEntryToStream(zipfile[Preferences.ModelFilename])))
				{
					Folder = Path.GetDirectoryName(filename), 
					Name = Path.GetFileNameWithoutExtension(filename), 
					Projektabbildung = CreateBitmap(ExtractEntryToStream(zipfile[Preferences.ProjectPictureFilename]))
				};
			}

			AcquireFileLock();
		}

		/// <summary>
		/// Tries to open the file for reading and writing. Another instance's handle from
		/// `AcquireFileLock` allows only reading, so this open fails there. The current project is
		/// excluded because this instance's own lock would make the probe fail too.
		/// </summary>
		private bool IsOpenedInOtherInstance(string filename)
		{
			if (IsCurrentProject(filename)) return false;
			try
			{
				File.Open(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.Read).Close();
				return false;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return true;
			}
		}

		private void ReleaseFileLock()
		{
			_fileStream?.Close();
		}

		private void AcquireFileLock()
		{
			// A project that has never been saved has no file, so no lock is taken.
			if (File.Exists(Project.FullPath)) _fileStream = File.Open(Project.FullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
		}

		/// <summary>
		/// The position is reset to 0 so readers start at the beginning. A missing entry gives null
		/// instead of an exception.
		/// </summary>
		private static MemoryStream ExtractEntryToStream(ZipEntry entry)
		{
			if (entry == null) return null;
			var stream = new MemoryStream();
			entry.Extract(stream);
			stream.Position = 0;
			return stream;
		}

		private static Bitmap CreateBitmap(Stream stream)
		{
			// `Save` writes an empty picture entry when there is no picture, and this check turns
			// that back into null.
			if (stream == null || stream.Length == 0) return null;
			return new Bitmap(stream);
		}

		/// <summary>
		/// The stream is converted first, and the conversion result is then loaded. Addresses store
		/// line breaks as the literal two characters "/r". The heat pump system is rebuilt from the
		/// repository using the stored ID and values.
		/// </summary>
		public static Model LoadModel(Stream stream)
		{
			ModelConverter.ConvertModel(stream, out var conversionResult);
			var model = ModelHelper.LoadModel(conversionResult);
			model.ProjektdatenInfo.Werte.Anlagenstandort = model.ProjektdatenInfo.Werte.Anlagenstandort.Replace("/r", Environment.NewLine);
			model.ProjektdatenInfo.Werte.Kundenadresse = model.ProjektdatenInfo.Werte.Kundenadresse.Replace("/r", Environment.NewLine);
			model.WpAnlageInfo = DatabaseHelper.WpAnlagenRepository.CreateAnlage(model.WpAnlageInfo.ID, model.WpAnlageInfo.Werte);
			model.MeteoInfo.Werte.RetrieveGeoLocationValuesFromBase64Data();
			return model;
		}

		public void LoadDefault()
		{
			ClearProject();
			// A new project starts with the first plant layout of the catalogue.
			Project = new Project(ModelHelper.CreateDefaultModel(Database.WpAnlagenRepository.ID_WPA01, Preferences.Localization.TwoLetterCode));
		}

		/// <summary>
		/// Name, folder and temp folder must be set before `Save` builds `FullPath`.
		/// </summary>
		public void SaveAs(string path)
		{
			Project.Name = Path.GetFileNameWithoutExtension(path);
			Project.Folder = Path.GetDirectoryName(path);
			Project.SetTempFolder();
			Save();
		}

		/// <summary>
		/// This instance's own lock does not allow deletion, so it is released first. The archive
		/// is then written from scratch, and the lock is taken again afterwards.
		/// </summary>
		public void Save()
		{
			ReleaseFileLock();
			File.Delete(Project.FullPath);
			using (var zipfile = new ZipFile(Project.FullPath))
			{
				zipfile.AddEntry(Preferences.ModelFilename, CreateModelStreamFromCurrentModel());
				zipfile.AddEntry(Preferences.ProjectPictureFilename, CreateStreamFromProjectPicture());
				zipfile.Save();
			}

			Project.IsUnsaved = false;
			AcquireFileLock();
		}

		private MemoryStream CreateStreamFromProjectPicture()
		{
			var stream = new MemoryStream();
			// With no picture an empty entry is written, and `CreateBitmap` reads it back as null.
			if (Project.Projektabbildung == null) return stream;
			Project.Projektabbildung.Save(stream, ImageFormat.Png);
			stream.Position = 0;
			return stream;
		}

		private MemoryStream CreateModelStreamFromCurrentModel()
		{
			// The current thread culture's currency symbol is stored with the model at each save.
			Project.Model.WirtschaftlichkeitInfo.Werte.Waehrungssymbol = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
			return ModelHelper.GetStream(Project.Model);
		}

		public static bool IsProjectfile(string fullpath)
		{
			// Unlike `CheckFileForLoading`, this comparison of the extension is case-sensitive.
			return File.Exists(fullpath) && Path.GetExtension(fullpath) == Preferences.ProjectfileExtension;
		}

		public void Dispose()
		{
			ClearProject();
		}

		/// <summary>
		/// Returns true only when the project was actually loaded. Each refusal shows a message box
		/// first, and for old files the user must answer Yes before conversion and loading.
		/// </summary>
		public bool CheckAndLoad(string file)
		{
			var state = CheckFileForLoading(file);
			switch (state)
			{
				case ProjectLoadingState.InvalidFileExtension: SimpleMessageBox.Show(Resources.RS_DateiIstKeinGueltigesProjekt, Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
				case ProjectLoadingState.FileCorrupt: SimpleMessageBox.Show(Resources.RS_ProjektdateiBeschaedigt, Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
				case ProjectLoadingState.AlreadyOpenedInThisInstance: SimpleMessageBox.Show(Resources.RS_ProjektSchonGeladen, Resources.RS_Information, MessageBoxButtons.OK, MessageBoxIcon.Information); return false;
				case ProjectLoadingState.AlreadyOpenedInAnOtherInstance: SimpleMessageBox.Show(Resources.RS_ProjektSchonWoandersGeoeffnet, Resources.RS_Information, MessageBoxButtons.OK, MessageBoxIcon.Information); return false;
				case ProjectLoadingState.ProjectTooNew: SimpleMessageBox.Show(string.Format(Resources.RS_ProjektdateiZuNeu, Preferences.ProgramNameGui), Resources.RS_Information, MessageBoxButtons.OK, MessageBoxIcon.Information); return false;
				case ProjectLoadingState.ConversionNeeded:
				case ProjectLoadingState.Ok:
					if (state == ProjectLoadingState.ConversionNeeded)
					{
						var askResult = SimpleMessageBox.Show(string.Format(Resources.RS_FrageAlteProjektdateiKonvertierenUndLaden, Preferences.ProgramNameGui), Resources.RS_ProjektLadenUndKonvertieren, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (askResult == DialogResult.No) return false;
					}
					LoadProject(file);
					CheckAfterLoad();
					return true;
				default: throw new Exception(string.Format("Sollte niemals passieren. ({0})", state));
			}
		}

		public void CheckAfterLoad(){

			// Replaces the stored PV module with the standard product looked up by its module
			// type.
			this.Project.Model.PhotovoltaikInfo.PvModul = PvStandardProducts.GetPvModul(this.Project.Model.PhotovoltaikInfo.PvModul.ModulTyp);
		}

		#endregion
	}
}
