/*
 * Holds the user's persisted settings (contact data, update and tracking flags, folders, recent
 * projects, window layout, language and system-selection choices) and reads and writes them as XML
 * with XmlSerializer. Every instance starts from the defaults set by ResetOptions, so values
 * missing from a loaded file keep those defaults. Load, Save and Copy produce or persist whole
 * instances, and AddLoadedProject keeps the recent-project list ordered newest first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using QuareTix.Common;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol {
	public class Optionen {
		#region Private properties
		private string _bearbeiter;

		#endregion

		#region Public properties
		public string Bearbeiter {
			get { return _bearbeiter; }
			set { _bearbeiter = value; }
		}

		private string _unternehmen;

		public string Unternehmen {
			get { return _unternehmen; }
			set { _unternehmen = value; }
		}

		private string _adresse;

		public string Adresse {
			get { return _adresse; }
			set { _adresse = value; }
		}

		private string _telefon;

		public string Telefon {
			get { return _telefon; }
			set { _telefon = value; }
		}

		private string _telefax;

		public string Telefax {
			get { return _telefax; }
			set { _telefax = value; }
		}

		private string _email;

		public string Email {
			get { return _email; }
			set { _email = value; }
		}

		private string _firmenlogo;

		public string Firmenlogo {
			get { return _firmenlogo; }
			set { _firmenlogo = value; }
		}

		private bool _updateEnabled;

		public bool UpdateEnabled {
			get { return _updateEnabled; }
			set { _updateEnabled = value; }
		}

		private DateTime _dtLastUpdate;

		public DateTime LastUpdate {
			get { return _dtLastUpdate; }
			set { _dtLastUpdate = value; }
		}


		private bool _trackingNachfragenVerboten;

		public bool TrackingNachfragenVerboten {
			get { return _trackingNachfragenVerboten; }
			set { _trackingNachfragenVerboten = value; }
		}

		private bool _trackingIstAktiviert;

		public bool TrackingIstAktiviert {
			get { return _trackingIstAktiviert; }
			set { _trackingIstAktiviert = value; }
		}

		private string _verzeichnisProjekte;

		public string VerzeichnisProjekte {
			get { return _verzeichnisProjekte; }
			set { _verzeichnisProjekte = value; }
		}

		private string _verzeichnisBerichte;

		public string VerzeichnisBerichte {
			get { return _verzeichnisBerichte; }
			set { _verzeichnisBerichte = value; }
		}

		/// <summary>
		/// Recent project paths, newest first; each AddLoadedProject call drops at most one entry
		/// past the eighth.
		/// </summary>
		private List<string> _letzteProjekte;

		public List<string> LetzteProjekte {
			get { return _letzteProjekte; }
			set { _letzteProjekte = value; }
		}

		private ExportPVsolDataSeries _exportPVsolDataSeries;

		public ExportPVsolDataSeries ExportPVsolDataSeries {
			get { return _exportPVsolDataSeries; }
			set { _exportPVsolDataSeries = value; }
		}

		private string _guiSpracheTwoLetterCode;

		public string GUISpracheTwoLetterCode {
			get { return _guiSpracheTwoLetterCode; }
			set { _guiSpracheTwoLetterCode = value; }
		}

		private string _berichtSprache;

		public string BerichtSpracheTwoLetterCode {
			get { return _berichtSprache; }
			set { _berichtSprache = value; }
		}

		private bool _showSystemsAsList;

		public bool ShowSystemsAsList {
			get { return _showSystemsAsList; }
			set { _showSystemsAsList = value; }
		}

		private WaermequellenTyp _systemSelectionWaermequelle;

		public WaermequellenTyp SystemSelectionWaermequelle {
			get { return _systemSelectionWaermequelle; }
			set { _systemSelectionWaermequelle = value; }
		}

		private SystemSelectionFilter _systemSelectionFilter;

		public SystemSelectionFilter SystemSelectionFilter {
			get { return _systemSelectionFilter; }
			set { _systemSelectionFilter = value; }
		}

		private Point _mainWindowsPos;

		public Point MainWindowsPos {
			get { return _mainWindowsPos; }
			set { _mainWindowsPos = value; }
		}

		private Size _mainWindowsSize;

		public Size MainWindowsSize {
			get { return _mainWindowsSize; }
			set { _mainWindowsSize = value; }
		}

		private FormWindowState _mainWindowState;

		public FormWindowState MainWindowState {
			get { return _mainWindowState; }
			set { _mainWindowState = value; }
		}

		private int _statusPanelWidth;

		public int StatusPanelWidth {
			get { return _statusPanelWidth; }
			set { _statusPanelWidth = value; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// XmlSerializer calls this parameterless constructor, so deserialization starts from the
		/// reset values.
		/// </summary>
		public Optionen() {
			ResetOptions();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Only a failure while deserializing falls back to a fresh default instance. Opening the
		/// file is outside the try, so a missing or locked file still throws to the caller.
		/// </summary>
		public static Optionen Load(string optionFile) {
			using( var fs = new FileStream(optionFile, FileMode.Open) ) {

				Optionen options;
				try {
					var formatter = new XmlSerializer(typeof(Optionen));
					options = (Optionen)formatter.Deserialize(fs);
				} catch( Exception ) {
					options = new Optionen();
				}

				return options;
			}
		}

		public void Save(string optionsFile) {
			var formatter = new XmlSerializer(typeof(Optionen));

			var settings = new System.Xml.XmlWriterSettings
				{ NewLineChars = "\r\n", Encoding = new UTF8Encoding(false) }; // do not localize

			// FileMode.Create replaces any existing file of that name.
			using( var fs = new FileStream(optionsFile, FileMode.Create) ) {
				using( var xmlWriter = System.Xml.XmlWriter.Create(fs, settings) ) {
					formatter.Serialize(fs, this);
				}
			}
		}


		/// <summary>
		/// Sets the defaults: empty contact fields, updates on, tracking off, folders from
		/// Preferences, report language "de", an empty GUI language code, list view off and
		/// WaermequellenTyp.Erde as the selected heat source.
		/// </summary>
		private void ResetOptions() {
			Bearbeiter = string.Empty;
			Unternehmen = string.Empty;
			Adresse = string.Empty;
			Telefon = string.Empty;
			Telefax = string.Empty;
			Email = string.Empty;
			Firmenlogo = string.Empty;
			UpdateEnabled = true;
			LastUpdate = new DateTime(2000, 01, 01);
			TrackingNachfragenVerboten = false;
			TrackingIstAktiviert = false;
			VerzeichnisProjekte = Preferences.DefaultProjectFolder;
			VerzeichnisBerichte = Preferences.DefaultReportsFolder;
			LetzteProjekte = new List<string>();
			ExportPVsolDataSeries = new ExportPVsolDataSeries {
				Waermepumpe = true,
				Heizstab = true,
				Quellenpumpe = true,
				Solarkreispumpe = true
			};
			BerichtSpracheTwoLetterCode = "de"; // do not localize
			GUISpracheTwoLetterCode = string.Empty;
			ShowSystemsAsList = false;
			SystemSelectionWaermequelle = WaermequellenTyp.Erde;
			SystemSelectionFilter = new SystemSelectionFilter();
		}

		/// <summary>
		/// MemberwiseClone is shallow, so the copy shares the same LetzteProjekte list object with
		/// the original; adding or removing recent projects through one instance shows in the
		/// other, while reassigned or value-typed members stay independent.
		/// </summary>
		public Optionen Copy() {
			return (Optionen)this.MemberwiseClone();
		}

		/// <summary>
		/// Puts the path at the front. Example: with eight entries, adding a new path gives nine
		/// and RemoveAt(8) drops the oldest; a path already listed is removed first, so the count
		/// stays the same. Contains uses ordinal string equality, so paths that differ only in case
		/// count as different entries.
		/// </summary>
		public void AddLoadedProject(string file) {
			if( this.LetzteProjekte.Contains(file) ) {
				this.LetzteProjekte.Remove(file);
			}
			this.LetzteProjekte.Insert(0, file);

			if( LetzteProjekte.Count > 8 ) {
				LetzteProjekte.RemoveAt(8);
			}
		}

		#endregion
	}
}
