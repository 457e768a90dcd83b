/*
 * Runs the heating page: it writes the heating values of the shared model into the view as text,
 * units and validity flags, and reads the edited texts back into the model. Each view handler
 * reads the view first, recalculates where needed, asks the main presenter to check the model, and
 * then refreshes the view. The recalculation runs SimulationManager against the project's template
 * to fill Heizlast and the annual generator output. When monthly input is selected, the annual sum
 * is replaced by the total of the monthly values.
 */
using QuareTix.Common.UnitConversion;
using GeoTSolClient.Presenters;
using QuareTix.GeoTSol.Deklarationen.Properties;
using GeoTSolClient.Views;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Simulation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;



namespace QuareTix.GeoTSol
{
	public class HeizungPagePresenter : AbstractPagePresenter
	{
		/// <summary>
		/// Casts the base View to the page interface on each call; the constructor's view argument
		/// must implement IHeizungPageView.
		/// </summary>
		private IHeizungPageView GetView() => (IHeizungPageView)View;

		public HeizungPagePresenter(int position, IHeizungPageView view) : base(position, view)
		{
			IsEnabled = true;
			// Links the view back to this presenter so the view's handlers can call the public
			// request and changed methods below.
			view.SetPresenter(this);

			_caption = Resources.RS_Heizung;
			TooltipForButton = Resources.RS_Heizung;
			_buttonBitmap = Resources.heizwaermebedarf;
			HoverButtonBitmap = Resources.heizwaermebedarf_ro;
			PressedButtonBitmap = Resources.heizwaermebedarf_ch;
		}

		public override bool NeedsSimulation
		{
			// This page never asks for a simulation run before it is shown; it fetches its
			// auxiliary values itself in Activate.
			get { return false; }
		}

		public override string HelpTopicId => HelpIDs.GetUrl("HELPID_GTSol_Heizung");

		/// <summary>
		/// BKK: Setze Hilfsgrössen der Anlage (nur Heizlast und Jahressumme Erzeugerabgabe)
		/// </summary>
		private void BKK_SetAuxModel()
		{
			// Each call builds a new SimulationManager in the project's temp folder and resolves
			// the template named in the model's plant info.
			SimulationManager sim = new SimulationManager(_model, _project.TempFolderFullPath);
			string templatePath = TSolInterface.GetTSolTemplateFullPath(_project.Model.WpAnlageInfo.TsolTemplate);
			(TSolReturnState retVal, MainInfo mainInfo) = sim.CalculateMainInfoResults(templatePath);
			if (!retVal.IsValid)
			{
				// On an invalid result the error code is shown and the method returns, so the
				// model keeps its previous Heizlast and annual output.
				_ = SimpleMessageBox.Show($"{Resources.RS_InternerFehler}{retVal.Code}", Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Setzen des "aktuellen" Wertes Heizlast, diese fließt in Wert Heizwärmebedarf ein
			_model.HeizungInfo.Heizlast.SetSIValue(mainInfo.Heizlast);

			// Setzen des "aktuellen" Wertes Erzeugerabgabe, diese ist der Heizwärmebedarf im neuen Interface
			_model.HeizungInfo.ErzeugerabgabeJahressumme.SetSIValue(mainInfo.ErzeugerabgabeJahressumme);
		}

		/// <summary>
		/// BKK: Übertrage Inhalte von Model auf Interface
		/// </summary>
		public override void UpdateView()
		{
			HeizungInfo heizungInfo = _model.HeizungInfo;

			// All view writes sit between SuspendEvents and ResumeEvents, so ResumeEvents must
			// stay the last step of this method.
			GetView().SuspendEvents();

			// Nachheizung
			heizungInfo.AnteilNT.GetGuiTextAndUnit(out string anteilNTValue, out string anteilNTUnit);
			// Every quantity follows the same three steps: formatted text, unit text, and the
			// validator's verdict for that field.
			GetView().AnteilNT = anteilNTValue;
			GetView().AnteilNT_Unit = anteilNTUnit;
			GetView().AnteilNT_Valid = _model.HeizungInfo.Validator.CheckAnteilNT();

			heizungInfo.TVorlaufNT.GetGuiTextAndUnit(out string tVorlaufNTValue, out string tVorlaufNTUnit);
			GetView().TVorlaufNT = tVorlaufNTValue;
			GetView().TVorlaufNT_Unit = tVorlaufNTUnit;
			GetView().TVorlaufNT_Valid = _model.HeizungInfo.Validator.CheckTVorlaufNT();
			heizungInfo.TRuecklaufNT.GetGuiTextAndUnit(out string tRuecklaufNTValue, out string tRuecklaufNTUnit);
			GetView().TRuecklaufNT = tRuecklaufNTValue;
			GetView().TRuecklaufNT_Unit = tRuecklaufNTUnit;
			GetView().TRuecklaufNT_Valid = _model.HeizungInfo.Validator.CheckTRuecklaufNT();

			// Heizung
			heizungInfo.TVorlaufHT.GetGuiTextAndUnit(out string tVorlaufHTValue, out string tVorlaufHTUnit);
			GetView().TVorlaufHT = tVorlaufHTValue;
			GetView().TVorlaufHT_Unit = tVorlaufHTUnit;
			GetView().TVorlaufHT_Valid = _model.HeizungInfo.Validator.CheckTVorlaufHT();
			heizungInfo.TRuecklaufHT.GetGuiTextAndUnit(out string tRuecklaufHTValue, out string tRuecklaufHTUnit);
			GetView().TRuecklaufHT = tRuecklaufHTValue;
			GetView().TRuecklaufHT_Unit = tRuecklaufHTUnit;
			GetView().TRuecklaufHT_Valid = _model.HeizungInfo.Validator.CheckTRuecklaufHT();

			// A share that is not greater than zero disables its inputs; an AnteilNT of 0, for
			// example, turns off the NT temperature fields.
			GetView().EnableHTInput = heizungInfo.AnteilHT.GetValue() > 0;
			GetView().EnableNTInput = heizungInfo.AnteilNT.GetValue() > 0;

			// Heizwärmebedarf
			GetView().Bedarfseingabe = _model.HeizungInfo.Werte.Bedarfseingabe;

			heizungInfo.Heizlast.GetGuiTextAndUnit(out string heizlastValue, out string heizlastUnit);
			GetView().Heizlast = heizlastValue;
			GetView().Heizlast_Unit = heizlastUnit;
			GetView().Heizlast_Valid = _model.HeizungInfo.Validator.CheckHeizlast();

			heizungInfo.ErzeugerabgabeJahressumme.GetGuiTextAndUnit(out string erzeugerabgabeValue, out string erzeugerabgabeUnit);
			GetView().ErzeugerabgabeJahressumme = erzeugerabgabeValue;
			GetView().ErzeugerabgabeJahressumme_Unit = erzeugerabgabeUnit;
			GetView().ErzeugerabgabeJahressumme_Valid = _model.HeizungInfo.Validator.CheckErzeugerabgabeJahressumme();

			// Lüftung
			heizungInfo.BeheizteNutzflaeche.GetGuiTextAndUnit(out string beheizteNutzflaecheValue, out string beheizteNutzflaecheUnit);
			GetView().BeheizteNutzflaeche = beheizteNutzflaecheValue;
			GetView().BeheizteNutzflaeche_Unit = beheizteNutzflaecheUnit;
			GetView().BeheizteNutzflaeche_Valid = _model.HeizungInfo.Validator.CheckBeheizteNutzflaeche();

			heizungInfo.Rauminnentemperatur.GetGuiTextAndUnit(out string rauminnentemperaturValue, out string rauminnentemperaturUnit);
			GetView().Rauminnentemperatur = rauminnentemperaturValue;
			GetView().Rauminnentemperatur_Unit = rauminnentemperaturUnit;
			GetView().Rauminnentemperatur_Valid = _model.HeizungInfo.Validator.CheckRauminnentemperatur();

			List<ComboboxItemWithValue> comboboxHeizgrenztemperaturenListe = new List<ComboboxItemWithValue>();
			// The combobox always offers three limit temperatures, 15, 12 and 12/15, with the
			// value string stored beside the shown text.
			if (Preferences.Options.GUISpracheTwoLetterCode.ToLower().StartsWith("de"))
			{
				comboboxHeizgrenztemperaturenListe.Add(new ComboboxItemWithValue
				{
					SelectedText = "15 °C",
					Description = "15 °C",
					Value = "15"
				});
				comboboxHeizgrenztemperaturenListe.Add(new ComboboxItemWithValue
				{
					SelectedText = "12 °C",
					Description = "12 °C",
					Value = "12"
				});
				comboboxHeizgrenztemperaturenListe.Add(new ComboboxItemWithValue
				{
					SelectedText = "12 °C/ 15 °C",
					Description = "12 °C/ 15 °C",
					Value = "12/15"
				});
			}
			else
			{
				comboboxHeizgrenztemperaturenListe.Add(new ComboboxItemWithValue
				{
					SelectedText = "15 °C",
					Description = "15 °C",
					Value = "15"
				});
				comboboxHeizgrenztemperaturenListe.Add(new ComboboxItemWithValue
				{
					SelectedText = "12 °C",
					Description = "12 °C",
					Value = "12"
				});
				comboboxHeizgrenztemperaturenListe.Add(new ComboboxItemWithValue
				{
					SelectedText = "12 °C/ 15 °C",
					Description = "12 °C/ 15 °C",
					Value = "12/15"
				});
			}
			// The list is set before the current Heizgrenztemperatur text is written.
			GetView().HeizgrenztemperaturenListe = comboboxHeizgrenztemperaturenListe;

			heizungInfo.Heizgrenztemperatur.GetGuiTextAndUnit(out string heizgrenztemperaturValue, out string heizgrenztemperaturUnit);
			GetView().Heizgrenztemperatur = heizgrenztemperaturValue;
			GetView().Heizgrenztemperatur_Unit = heizgrenztemperaturUnit;
			GetView().Heizgrenztemperatur_Valid = _model.HeizungInfo.Validator.CheckHeizgrenztemperatur();

			heizungInfo.Normaussentemperatur.GetGuiTextAndUnit(out string normaussentemperaturValue, out string normaussentemperaturUnit);
			GetView().Normaussentemperatur = normaussentemperaturValue;
			GetView().Normaussentemperatur_Unit = normaussentemperaturUnit;
			GetView().Normaussentemperatur_Valid = _model.HeizungInfo.Validator.CheckNormaussentemperatur();

			// The specific heating load is only computed when both load and area pass their
			// checks, so the division never uses a rejected area. A stored load of 10000 over an
			// area of 200 gives 50, which is then rendered in the user's unit of area-specific
			// power with 2 significant places.
			if (_model.HeizungInfo.Validator.CheckHeizlast() && _model.HeizungInfo.Validator.CheckBeheizteNutzflaeche())
			{
				var specHeizlast = heizungInfo.Werte.Heizlast / heizungInfo.Werte.BeheizteNutzflaeche;
				string specHeizlastValue = normaussentemperaturValue;
				string specHeizlastUnit = normaussentemperaturUnit;
				UnitConvert.ToUserValueAndUnitWithSignificantPlaces(specHeizlast, Quantity.LeistungFlaechenspezifisch, 2, out specHeizlastValue, out specHeizlastUnit, CultureInfo.CurrentCulture);
				GetView().SpezHeizlast = specHeizlastValue;
				GetView().SpezHeizlast_Unit = specHeizlastUnit;
			}
			else
			{
				// A failed check sends the text "-1" with an empty unit to the view.
				GetView().SpezHeizlast = "-1";
				GetView().SpezHeizlast_Unit = string.Empty;
			}

			if (_model.HeizungInfo.Validator.CheckErzeugerabgabeJahressumme() && _model.HeizungInfo.Validator.CheckBeheizteNutzflaeche())
			{
				// Same pattern for energy: an annual output of 12000 over an area of 200 gives 60
				// per unit area before conversion.
				var specJahresheizwärmebedarf = heizungInfo.Werte.ErzeugerabgabeJahressumme / heizungInfo.Werte.BeheizteNutzflaeche;
				string specJahresheizwärmebedarfValue = normaussentemperaturValue;
				string specJahresheizwärmebedarfUnit = normaussentemperaturUnit;
				UnitConvert.ToUserValueAndUnitWithSignificantPlaces(specJahresheizwärmebedarf, Quantity.EnergieFlaechenspezifisch, 2, out specJahresheizwärmebedarfValue, out specJahresheizwärmebedarfUnit, CultureInfo.CurrentCulture);
				GetView().SpezJahresheizwaermebedarf = specJahresheizwärmebedarfValue;
				GetView().SpezJahresheizwaermebedarf_Unit = specJahresheizwärmebedarfUnit;
			}
			else
			{
				GetView().SpezJahresheizwaermebedarf = "-1";
				GetView().SpezJahresheizwaermebedarf_Unit = string.Empty;
			}

			// Called after Bedarfseingabe has been written above, so the inputs that are enabled
			// match the chosen input mode.
			GetView().EnableBedarfseingabe();

			GetView().ResumeEvents();
		}

		/// <summary>
		/// BKK: Übertrage Inhalte von Interface auf Model
		/// </summary>
		public override void ReadFromView()
		{
			// Copies the view's texts into the model through SetUserValue, which takes values in
			// the user's units; the input mode is copied as is.
			HeizungInfo heizungInfo = _model.HeizungInfo;

			heizungInfo.AnteilNT.SetUserValue(GetView().AnteilNT);
			heizungInfo.TVorlaufNT.SetUserValue(GetView().TVorlaufNT);
			heizungInfo.TRuecklaufNT.SetUserValue(GetView().TRuecklaufNT);
			heizungInfo.TVorlaufHT.SetUserValue(GetView().TVorlaufHT);
			heizungInfo.TRuecklaufHT.SetUserValue(GetView().TRuecklaufHT);

			heizungInfo.Werte.Bedarfseingabe = GetView().Bedarfseingabe;
			heizungInfo.Heizlast.SetUserValue(GetView().Heizlast);
			heizungInfo.ErzeugerabgabeJahressumme.SetUserValue(GetView().ErzeugerabgabeJahressumme);
			heizungInfo.BeheizteNutzflaeche.SetUserValue(GetView().BeheizteNutzflaeche);
			heizungInfo.Rauminnentemperatur.SetUserValue(GetView().Rauminnentemperatur);
			heizungInfo.Heizgrenztemperatur.SetUserValue(GetView().Heizgrenztemperatur);
			heizungInfo.Normaussentemperatur.SetUserValue(GetView().Normaussentemperatur);
		}

		public void MonatswerteEingebenRequest()
		{
			// If the dialog is cancelled, neither the model nor the input mode changes.
			if (ShowErzeugerabgabeMonatswerteEingebenDialog() == DialogResult.Cancel)
			{
				return;
			}

			_model.HeizungInfo.Werte.Bedarfseingabe = HeizungBedarfseingabe.ErzeugerabgabeMonatswerte;
			// The mode is set on the view as well, because BKK_Calculate reads the mode from the
			// view and not from the model.
			GetView().Bedarfseingabe = HeizungBedarfseingabe.ErzeugerabgabeMonatswerte;
			BKK_Calculate();

			UpdateView();
		}

		private DialogResult ShowErzeugerabgabeMonatswerteEingebenDialog()
		{
			// The grid is filled from the model's monthly values before the dialog opens.
			var dlg = new MonthlyValuesWindow();
			var ctrl = new MonthlyValuesPresenter(dlg);
			ctrl.FillGridWithModelValues(_model.HeizungInfo.ErzeugerabgabeMonatswerte);

			_ = dlg.ShowDialog();
			dlg.Dispose();
			// Acceptance is taken from the presenter's IsAccepted flag after the dialog closes;
			// the dialog's own result is discarded.
			if (!ctrl.IsAccepted)
			{
				return DialogResult.Cancel;
			}
			else
			{
				return DialogResult.OK;
			}
		}

		public void EingabeArtChanged()
		{
			// The new mode is read into the model before the inputs are enabled and the values are
			// recalculated.
			ReadFromView();
			GetView().EnableBedarfseingabe();
			BKK_Calculate();

			UpdateView();
		}

		/// <summary>
		/// Shared recalculation step for the input-mode, demand and monthly-value handlers; it also
		/// runs the model check and refreshes the view.
		/// </summary>
		private void BKK_Calculate()
		{
			HeizungInfo heizungInfo = _model.HeizungInfo;

			// Hilfsgrössen für Heizwärmebedarf (Heizlast + Jahressumme Erzeugerabgabe, falls nicht manuell vorgebbar) ermitteln
			BKK_SetAuxModel();

			if (GetView().Bedarfseingabe == HeizungBedarfseingabe.ErzeugerabgabeMonatswerte)
			{
				// In monthly mode the annual sum is the sum of the monthly values; twelve months
				// of 1000 give 12000.
				heizungInfo.Werte.ErzeugerabgabeJahressumme = heizungInfo.Werte.ErzeugerabgabeMonatswerte.Sum();
			}

			// BKK - Nach relevanten Daten (Model) Po Prüfung veranlassen
			_mainPresenter.CheckModel();
			UpdateView();
		}

		public void BedarfChanged()
		{
			// The edits must be in the model before BKK_Calculate, which works only on model
			// values.
			ReadFromView();

			BKK_Calculate();

			// BKK - Nach relevanten Daten (Model) Po Prüfung veranlassen
			_mainPresenter.CheckModel();
			UpdateView();
		}

		public void MiscDataChanged()
		{
			// Other fields need no simulation, so only the model check and the refresh run.
			ReadFromView();

			// BKK - Nach relevanten Daten (Model) Po Prüfung veranlassen
			_mainPresenter.CheckModel();
			UpdateView();
		}

		public override void Activate()
		{
			// Hilfsgrössen der Anlage (nur Heizlast und Jahressumme Erzeugerabgabe) aktualisieren, falls nötig
			BKK_SetAuxModel();
		}
	}
}
