using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Simulation;
using System.Drawing;
using System.Windows.Forms;
using Resources = QuareTix.GeoTSol.Deklarationen.Properties.Resources;

namespace QuareTix.GeoTSol
{
	/// <summary>
	/// Presenter for the project data page: titles, customer and site, the project picture, the
	/// climate data and (debug only) the simulation and recording intervals.
	/// </summary>
	public class ProjektdatenPagePresenter : AbstractPagePresenter
	{
		// The view reports its interval and editor changes without checking whether events are
		// suspended, so changes made while UpdateView fills it are ignored here.
		private bool _updating;

		private new IProjektdatenPageView View
		{
			get { return (IProjektdatenPageView)base.View; }
		}

		public ProjektdatenPagePresenter(int position, IProjektdatenPageView view)
			: base(position, view)
		{
			IsEnabled = true;

			View.SetPresenter(this);

			_caption = Resources.RS_Projektdaten;
			TooltipForButton = Resources.RS_Projektdaten;
			_buttonBitmap = Properties.Resources.projektdaten;
			HoverButtonBitmap = Properties.Resources.projektdaten_ro;
			PressedButtonBitmap = Properties.Resources.projektdaten_ch;
		}

		public override bool NeedsSimulation
		{
			get { return false; }
		}

		public override string HelpTopicId
		{
			get { return HelpIDs.GetUrl(HelpIDs.PROJEKTDATEN_SEITE); }
		}

		public override void UpdateView()
		{
			_updating = true;
			View.SuspendEvents();

			Projektdaten daten = _model.ProjektdatenInfo.Werte;
			View.Projekttitel = daten.Projekttitel;
			View.Angebotsnummer = daten.Angebotsnummer;
			View.Kundenname = daten.Kundenname;
			View.Projektbeschreibung = daten.Projektbeschreibung;
			View.Anlagenstandort = daten.Anlagenstandort;
			View.Kundenadresse = daten.Kundenadresse;
			View.SimulationInterval = (int)daten.SimulationIntervall;
			View.RecordingInterval = (int)daten.RecordingIntervall;
			View.Klimadaten = _model.MeteoInfo.Werte.Standort;
			View.Projektabbildung = _project.Projektabbildung;

			View.ResumeEvents();
			_updating = false;

			_mainPresenter.UpdateStatusPanel();
		}

		public override void ReadFromView()
		{
			Projektdaten daten = _model.ProjektdatenInfo.Werte;
			daten.Projekttitel = View.Projekttitel;
			daten.Angebotsnummer = View.Angebotsnummer;
			daten.Kundenname = View.Kundenname;
			daten.Projektbeschreibung = View.Projektbeschreibung;
			daten.Anlagenstandort = View.Anlagenstandort;
			daten.Kundenadresse = View.Kundenadresse;
			daten.SimulationIntervall = View.SimulationInterval;
			daten.RecordingIntervall = View.RecordingInterval;
		}

		public void DataChanged()
		{
			if (_updating) return;
			ReadFromView();
			_mainPresenter.CheckModel();
			UpdateView();
		}

		public void SimulationIntervalChanged()
		{
			DataChanged();
		}

		public void RecordingIntervalChanged()
		{
			DataChanged();
		}

		/// <summary>
		/// The customer address is taken over as the site of the plant.
		/// </summary>
		public void KopiereAdresse()
		{
			View.Anlagenstandort = View.Kundenadresse;
			DataChanged();
		}

		/// <summary>
		/// Climate data are picked in the MeteoSyn module; its data file replaces the project's
		/// weather data. A cancelled selection changes nothing.
		/// </summary>
		public void MeteodatenAuswaehlen()
		{
			string meteoFile = MeteoPresenter.ShowMapDlg(string.Empty);
			if (meteoFile == null)
			{
				SimpleMessageBox.Show(MeteoPresenter.ErrorMessage, Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (meteoFile.Length != 0)
			{
				_model.MeteoInfo.Werte.LoadFromFile(meteoFile);
				_project.HasValidSimulationResults = false;
				_mainPresenter.CheckModel();
				UpdateView();
			}
			View.ResetKlimadatenauswahl();
		}

		public void LoadProjektabbildung()
		{
			using (var dialog = new OpenFileDialog
			{
				Filter = "Bilder|*.png;*.jpg;*.jpeg;*.bmp;*.gif",
				RestoreDirectory = true
			})
			{
				if (dialog.ShowDialog() != DialogResult.OK) return;

				// The bitmap is copied so the file is not kept open.
				using (var image = Image.FromFile(dialog.FileName))
				{
					_project.Projektabbildung = new Bitmap(image);
				}
				_project.ProjektabbildungPath = dialog.FileName;
				_project.ProjektabbildungUnsaved = true;
			}
			View.Projektabbildung = _project.Projektabbildung;
		}

		public void RemoveProjektabbildung()
		{
			_project.Projektabbildung = null;
			_project.ProjektabbildungPath = string.Empty;
			_project.ProjektabbildungUnsaved = true;
			View.Projektabbildung = null;
		}

		/// <summary>
		/// Debug only: writes the engine input of the current model into the project's temp
		/// folder and opens that folder.
		/// </summary>
		public void DEBUG_SimulationExport()
		{
			ReadFromView();
			var simulation = new SimulationManager(_model, _project.TempFolderFullPath);
			simulation.PrepareTSolSimulationInput();
			System.Diagnostics.Process.Start(_project.TempFolderFullPath);
		}
	}
}
