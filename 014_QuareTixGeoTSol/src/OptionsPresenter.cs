/*
 * Mediates the options dialog by editing a copy of Preferences.Options and moving values between
 * that copy and the view. Text and flag fields flow back from the view through
 * UpdateModelFromView, while the logo and the two folders are written straight into the copy by
 * their request handlers. Cancel discards the copy; OK copies it into Preferences and saves.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QuareTix.Common;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol {
	public class OptionsPresenter {
		#region Private properties
		private readonly IOptionsView _view;
		private readonly OptionenSeite _startseite;
		private Optionen _options;
		#endregion

		#region Constructor
		public OptionsPresenter(IOptionsView view, OptionenSeite startseite) {
			_view = view;
			_startseite = startseite;
			_options = Preferences.Options.Copy();

			_view.SetPresenter(this);
		}
		#endregion

		#region Public methods
		public void ViewOpenRequest() {
			_view.SetPage(_startseite);
			UpdateView();
		}

		public void UpdateView() {
			_view.Bearbeiter = _options.Bearbeiter;
			_view.Unternehmen = _options.Unternehmen;
			_view.Adresse = _options.Adresse;
			_view.Telefon = _options.Telefon;
			_view.Telefax = _options.Telefax;
			_view.Email = _options.Email;
			// The logo is shown only when the stored path exists as a file; otherwise the view
			// gets null.
			_view.Firmenlogo = File.Exists(_options.Firmenlogo) ? new Bitmap(_options.Firmenlogo) : null;
			_view.UpdateEnabled = _options.UpdateEnabled;
			_view.CheckForUpdatesEnabled = Preferences.Lizenzierung.UpdatesAllowed;
			_view.VerzeichnisBerichte = _options.VerzeichnisBerichte;
			_view.VerzeichnisProjekte = _options.VerzeichnisProjekte;

			_view.TrackingIstAktiviert = _options.TrackingIstAktiviert;
			_view.TrackingNachfragenVerboten = _options.TrackingNachfragenVerboten;
		}

		private void UpdateModelFromView() {
			_options.Bearbeiter = _view.Bearbeiter;
			_options.Unternehmen = _view.Unternehmen;
			_options.Adresse = _view.Adresse;
			_options.Telefax = _view.Telefax;
			_options.Telefon = _view.Telefon;
			_options.Email = _view.Email;
			_options.UpdateEnabled = _view.UpdateEnabled;
			_options.TrackingIstAktiviert = _view.TrackingIstAktiviert;
			_options.TrackingNachfragenVerboten = _view.TrackingNachfragenVerboten;
		}

		public void CloseCancelRequest() {
			_view.Close();
		}

		public void CloseOkRequest() {
			UpdateModelFromView();

			// Stores a separate copy, so later changes to _options do not reach
			// Preferences.Options.
			Preferences.Options = _options.Copy();
			Preferences.SaveOptions();

			_view.Close();
		}

		/// <summary>
		/// Drops all edits by copying the current shared options again.
		/// </summary>
		public void ResetRequest() {
			_options = Preferences.Options.Copy();
			UpdateView();
		}

		public void LoadFirmenlogoRequest() {
			// Pulls typed values into the copy first, because UpdateView at the end rewrites every
			// view field from the copy.
			UpdateModelFromView();

			var openDialog = new OpenFileDialog {
				DefaultExt = "*.bmp", InitialDirectory = Preferences.ProjectFolder,
				Filter = Resources.RS_Bilddateien, FileName = string.Empty, RestoreDirectory = true
			};
			// An invalid image keeps the previous logo and shows an error; cancelling the dialog
			// leaves the logo unchanged.
			if( openDialog.ShowDialog() == DialogResult.OK ) {
				if( FileHelper.IsImageValid(openDialog.FileName) ) {
					_options.Firmenlogo = openDialog.FileName;
				} else {
					SimpleMessageBox.Show(Resources.RS_Datei_keine_gueltige_Bilddatei, Resources.RS_Fehler,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			openDialog.Dispose();
			UpdateView();
		}

		public void RemoveFirmenlogoRequest() {
			_options.Firmenlogo = string.Empty;
			UpdateView();
		}

		public void StartInternetUpdate() {
			// Captures the view's values, including UpdateEnabled, into the copy before running
			// the update check; they reach Preferences only through OK.
			UpdateModelFromView();
			InternetUpdate.CheckAndExecute(false);
		}

		public void ChangeProjectFolderRequest() {
			_options.VerzeichnisProjekte = SetPath(_options.VerzeichnisProjekte);
			UpdateView();
		}

		public void ChangeReportsFolderRequest() {
			_options.VerzeichnisBerichte = SetPath(_options.VerzeichnisBerichte);
			UpdateView();
		}

		/// <summary>
		/// Returns the chosen folder on OK and the unchanged current path on cancel; SelectedPath
		/// is read before the dialog is disposed.
		/// </summary>
		private string SetPath(string current) {

			var folderDlg = new FolderBrowserDialog {
				ShowNewFolderButton = true,
				RootFolder = Environment.SpecialFolder.Desktop,
				SelectedPath = current
			};

			var result = folderDlg.ShowDialog();
			var folder = folderDlg.SelectedPath;
			folderDlg.Dispose();

			if( result == DialogResult.OK ) {
				return folder;
			}
			return current;
		}

		public void OpenDatenschutzerklaerungRequest() {
			UrlHelper.OpenPrivacyPolicy();
		}


		#endregion
	}
}
