/*
 * Builds a project report for a simulated heat-pump project as a Word document, then converts it
 * to PDF. CreateReport is the entry point: it refreshes per-run state from the model and runs the
 * VDI 4650 calculation, whose JAZ several later sections read. It then defines the named styles,
 * writes header, footer and optional title page, and lets ReportNutzenergien add each section the
 * ReportProfile enables. Every section writes through the shared _docxDok, mostly as a heading
 * plus DocxTable objects built by NewTablePropertiesStyle, filled with five-string AddRow calls
 * and closed with Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing.DiagramBuilder;
using QuareTix.Drawing;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Simulation;
using QuareTix.GeoTSol.Src.Report.DocxFiles;

using BravoMex.Infrastructure.DocConverter;

using static QuareTix.GeoTSol.Deklarationen.Properties.Resources;

using DocxDocument = OpenXMLDocxReport.DocxDocument;
using JustificationValues = DocumentFormat.OpenXml.Wordprocessing.JustificationValues;
using File = System.IO.File;
using Image = System.Drawing.Image;

namespace QuareTix.GeoTSol.Src.Report
{
	public class ReportCreator
	{
		/// <summary>
		/// Fixed at construction; _options, _profile, the VDI objects and _docxDok stay null until
		/// CreateReport assigns them, so the section methods depend on being reached through
		/// CreateReport.
		/// </summary>
		private readonly Project _project;
		/// <summary>
		/// Taken from the project in the constructor and never reassigned, so every section reads
		/// the model object the project held at construction.
		/// </summary>
		private Model _model;
		private Optionen _options;
		private ReportProfile _profile;
		/// <summary>
		/// Read in the constructor and read again at the start of CreateReport, so each report uses
		/// the plant info the model holds at that moment.
		/// </summary>
		private WpAnlageInfo _anlageInfo;

		/// <summary>
		/// Captured only in the constructor; title, addresses, offer number and description all
		/// come from this object.
		/// </summary>
		private Projektdaten _projektdaten;
		/// <summary>
		/// Both VDI 4650 objects are rebuilt for each report; _vdiBerechnungen supplies JAZ_gesamt
		/// to the GEG, state-law and heat-pump component sections, which pass it into their own
		/// calculations.
		/// </summary>
		private VDI4650Eingaben _vdiEingaben;
		private VDI4650Berechnungen _vdiBerechnungen;

		/// <summary>
		/// Document being written; created in CreateReport and shared by every section method,
		/// which append content in call order.
		/// </summary>
		private DocxDocument _docxDok;

		/// <summary>
		/// Fixed file names in the program temp folder, so each report overwrites the .docx and
		/// .pdf of the previous one.
		/// </summary>
		private string _docxFilePath;
		private string _pdfFilePath;

		/// <summary>
		/// Path of the converted PDF; the file there is the current report only after CreateReport
		/// has finished the conversion.
		/// </summary>
		public string PdfFilePath => _pdfFilePath;

		public string DocxFilePath => _docxFilePath;

		/// <summary>
		/// Style names registered by CreateStyles; sections pass them to Text and NewTable, so they
		/// must be registered before any section writes.
		/// </summary>
		public readonly string HEADING1 = "Heading1";
		public readonly string HEADING2 = "Heading2";
		public readonly string TEXT = "Text";

		/// <summary>
		/// TABLE is used by every table from NewTablePropertiesStyle; TABLE_SMALL only by the
		/// address and location tables of the title page.
		/// </summary>
		public readonly string TABLE = "Table";
		public readonly string TABLE_SMALL = "TableSmall";

		/// <summary>
		/// Only captures model references and fixes the output paths; nothing is written to disk
		/// until CreateReport runs.
		/// </summary>
		public ReportCreator(Project project)
		{
			_model = project.Model;
			_project = project;

			_anlageInfo = _model.WpAnlageInfo;
			_projektdaten = _model.ProjektdatenInfo.Werte;

			_docxFilePath = Path.Combine(Preferences.ProgramTempFolder, "Projektbericht.docx");
			_pdfFilePath = Path.Combine(Preferences.ProgramTempFolder, "Projektbericht.pdf");
		}

		public void CreateReport(ReportProfile profile)
		{
			// Refreshed here even though the constructor set it, so a replaced WpAnlageInfo on the
			// model is picked up per report.
			_anlageInfo = _model.WpAnlageInfo;
			_profile = profile;

			_options = Preferences.Options;
			// The VDI calculation runs before any section, because ReportVDI4650, both legal
			// proofs and the heat-pump component table read JAZ_gesamt and other results from it.
			_vdiEingaben = new VDI4650Eingaben(_model);
			_vdiBerechnungen = new VDI4650Berechnungen(_vdiEingaben);
			_vdiBerechnungen.Calculate();

			// A new document per call, bound to the fixed temp path, so nothing from an earlier
			// report carries over.
			_docxDok = new DocxDocument(_docxFilePath);

			// Styles are defined before any text or table is written, since every later call
			// refers to them by name.
			CreateStyles();

			// Header and footer receive the company logo, project title, full program name and a
			// fixed report label; the title-page flag is handed over too, so header setup and
			// title page follow the same profile setting.
			_docxDok.CreateHeaderFooter(_options.Firmenlogo, _projektdaten.Projekttitel, Preferences.ProgramNameFullGui,
				RS_ProjektberichtDrGardazoDalreRelGmbH, _profile.BerichtMitTitelseite);

			// Title page first, then the content sections; the order of these calls is the order
			// in the document.
			if (_profile.BerichtMitTitelseite)
			{
				NewTitelSeite();
			}

			ReportNutzenergien();

			// The document must be saved before conversion, because DocConverter reads the .docx
			// from its path.
			_docxDok.Save();

			// Test-version licences convert with a watermark carrying the RS_Testversion text; the
			// last argument of that call is null.
			if (Preferences.Lizenzierung.IsTestversion)
			{
				DocConvertParameter cparameter = new DocConvertParameter();
				cparameter.AddWatermark = true;
				DocWatermarkParameter wmparameter = new DocWatermarkParameter(RS_Testversion);
				cparameter.WatermarkParameter = wmparameter;
				DocConverter.ConvertFile(_docxFilePath, _pdfFilePath, cparameter, null);
			}
			else
			{
				// Licensed versions convert with default parameters.
				DocConverter.ConvertFile(_docxFilePath, _pdfFilePath);
			}
		}

		/// <summary>
		/// Registers five named Arial styles: two blue headings that keep with the next paragraph,
		/// black body text and two black table sizes. Font sizes are handed over as strings and
		/// colors as six-digit RGB hex. Each style gets all its properties before
		/// SetStyleParameterToStyle is called on it.
		/// </summary>
		public void CreateStyles()
		{
			DocxStyle headingStyle1 = _docxDok.CreateNewStyle(HEADING1);
			headingStyle1.Font = "Arial";
			headingStyle1.FontSize = "20";
			// KeepNext keeps a heading on the same page as the paragraph or table after it.
			headingStyle1.KeepNext = true;
			headingStyle1.Color = "4F81BD";
			headingStyle1.SetStyleParameterToStyle();

			DocxStyle heading2Style = _docxDok.CreateNewStyle(HEADING2);
			heading2Style.Font = "Arial";
			heading2Style.FontSize = "18";
			heading2Style.KeepNext = true;
			heading2Style.Color = "4F81BD";
			heading2Style.SetStyleParameterToStyle();

			DocxStyle docxStyle = _docxDok.CreateNewStyle(TEXT);
			docxStyle.Font = "Arial";
			docxStyle.FontSize = "18";
			docxStyle.Color = "000000";
			docxStyle.SetStyleParameterToStyle();

			DocxStyle tableStyle = _docxDok.CreateNewStyle(TABLE);
			tableStyle.Font = "Arial";
			tableStyle.FontSize = "16";
			tableStyle.Color = "000000";
			tableStyle.SetStyleParameterToStyle();

			DocxStyle tableSmallStyle = _docxDok.CreateNewStyle(TABLE_SMALL);
			tableSmallStyle.Font = "Arial";
			tableSmallStyle.FontSize = "10";
			tableSmallStyle.Color = "000000";
			tableSmallStyle.SetStyleParameterToStyle();
		}

		/// <summary>
		/// Creates a TABLE-style table and lays out its columns with relative widths adding up to
		/// 100: labels left-aligned, values right-aligned, units left-aligned. Only counts 1, 2, 3
		/// and 5 get a layout; any other count returns the table without columns.
		/// </summary>
		private DocxTable NewTablePropertiesStyle(int anzahlSpalten)
		{
			DocxTable table = _docxDok.NewTable(TABLE);
			if (anzahlSpalten == 1)
			{
				table.AddAndLayoutColumn(100, JustificationValues.Left);
			}
			else if (anzahlSpalten == 2)
			{
				table.AddAndLayoutColumn(70, JustificationValues.Left);
				table.AddAndLayoutColumn(30, JustificationValues.Right);
			}
			else if (anzahlSpalten == 3)
			{
				// Three-column layout used by most sections: label 70, value 20, unit 10.
				table.AddAndLayoutColumn(70, JustificationValues.Left);
				table.AddAndLayoutColumn(20, JustificationValues.Right);
				table.AddAndLayoutColumn(10, JustificationValues.Left);
			}
			else if (anzahlSpalten == 5)
			{
				// Five columns for side-by-side figures: label 48, first value 18 with a 4-wide
				// unit, second value 20 with a 10-wide unit; ReportWirtschaftlichkeit fills them
				// as heat pump versus comparison system.
				table.AddAndLayoutColumn(48, JustificationValues.Left);
				table.AddAndLayoutColumn(18, JustificationValues.Right);
				table.AddAndLayoutColumn(4, JustificationValues.Left);
				table.AddAndLayoutColumn(20, JustificationValues.Right);
				table.AddAndLayoutColumn(10, JustificationValues.Left);
			}
			return table;
		}

		/// <summary>
		/// Writes the title page: a two-column address block with the customer on the left and the
		/// own company on the right, then project title, site, a plant picture and the project
		/// description, ending with a page break so the report body starts on a new page.
		/// </summary>
		private void NewTitelSeite()
		{
			_docxDok.Newline();
			_docxDok.Newline();
			//Anschrift
			DocxTable tableAnschrift = _docxDok.NewTable(TABLE_SMALL);
			// Columns 60/40, each with the extra layout argument 250; the site table below repeats
			// exactly this layout.
			tableAnschrift.AddAndLayoutColumn(60, JustificationValues.Left, 250);
			tableAnschrift.AddAndLayoutColumn(40, JustificationValues.Left, 250);
			// AddRow always takes five cells; in two-column tables the last three are empty
			// strings.
			tableAnschrift.AddRow(_projektdaten.Kundenname, string.Empty, "", "", "");

			// Carriage returns are stripped before splitting on line feeds, so CRLF and LF input
			// both give one row per line; an empty address still yields one empty row.
			List<string> lines1 = _projektdaten.Kundenadresse.Replace("\r", "").Split('\n').ToList();
			foreach (string line in lines1)
			{
				tableAnschrift.AddRow(line, string.Empty, "", "", "");
			}

			// Two empty rows separate the customer from the company block.
			tableAnschrift.AddEmptyRow();
			tableAnschrift.AddEmptyRow();
			// The company block uses the right column only, leaving the left cell empty in each of
			// its rows.
			tableAnschrift.AddRow(string.Empty, _options.Unternehmen, "", "", "");

			List<string> lines2 = _options.Adresse.Replace("\r", "").Split('\n').ToList();
			foreach (string line in lines2)
			{
				tableAnschrift.AddRow(string.Empty, line, "", "", "");
			}

			// Each contact row is added even when the value is empty; an empty value leaves the
			// cell blank instead of printing the label alone, so the block keeps a constant number
			// of rows.
			tableAnschrift.AddRow(string.Empty, _options.Bearbeiter == "" ? string.Empty : RS_BearbeiterDp + " " + _options.Bearbeiter, "", "", "");
			tableAnschrift.AddRow(string.Empty, _options.Telefon == "" ? string.Empty : RS_TelefonDp + " " + _options.Telefon, "", "", "");
			tableAnschrift.AddRow(string.Empty, _options.Telefax == "" ? string.Empty : RS_FaxDp + " " + _options.Telefax, "", "", "");
			tableAnschrift.AddRow(string.Empty, _options.Email == "" ? string.Empty : RS_EmailDp + " " + _options.Email, "", "", "");

			// An empty row separates the contact data from the offer number.
			tableAnschrift.AddEmptyRow();

			// The offer number is trimmed before the empty check, so whitespace-only input counts
			// as empty.
			tableAnschrift.AddRow(string.Empty,
				_projektdaten.Angebotsnummer.Trim() == "" ? string.Empty : RS_AngebotsnummerDp + " " + _projektdaten.Angebotsnummer.Trim(), "", "", "");

			tableAnschrift.Save();
			// After the address block comes the heading: the project title, or
			// RS_Waermepumpensystem when the title is empty.
			_docxDok.Newline();

			//Ort
			_docxDok.Text(_projektdaten.Projekttitel == "" ? RS_Waermepumpensystem : _projektdaten.Projekttitel, HEADING1);

			// Site lines are split the same way as the addresses and placed in the left column
			// only.
			DocxTable tableOrt = _docxDok.NewTable(TABLE_SMALL);
			tableOrt.AddAndLayoutColumn(60, JustificationValues.Left, 250);
			tableOrt.AddAndLayoutColumn(40, JustificationValues.Left, 250);

			List<string> lines3 = _projektdaten.Anlagenstandort.Replace("\r", "").Split('\n').ToList();
			foreach (string line in lines3)
			{
				tableOrt.AddRow(line, string.Empty, "", "", "");
			}

			// A trailing empty row adds space before the picture.
			tableOrt.AddEmptyRow();
			tableOrt.Save();

			// Anlagenbild
			if (_project.Projektabbildung != null)
			{
				// A user-supplied project picture is placed at a fixed 577 x 375; otherwise a
				// picture is generated from plant ID, heat source type and PV flag and added at
				// its own size.
				_docxDok.AddImage(_project.Projektabbildung, new Size(577, 375));
			}
			else
			{
				Bitmap bitmap = (Bitmap)AnlagenImageBuilder.LargeBitmap(_model.WpAnlageInfo.ID, _model.WaermequelleInfo.QuellenTyp,
					_model.PhotovoltaikInfo.HasPhotovoltaics, true);
				_docxDok.AddImage(bitmap);
			}

			// Line feeds are removed from the description, so a multi-line description prints as
			// one paragraph.
			_docxDok.Text(_projektdaten.Projektbeschreibung.Replace("\n", ""), TEXT);

			// Page break ends the title page before the first content section.
			_docxDok.NewPage();
		}

		#region  Simulationsergebnisse 
		/// <summary>
		/// Optional plant picture under a heading with the plant name, opening the simulation
		/// results section; it writes nothing unless the profile asks for it. It always uses the
		/// generated picture, never the user's project picture.
		/// </summary>
		private void NewAnlagenbild()
		{
			if (!_profile.BerichtMitAnlagenbild) return;

			// Anlagenbild
			_docxDok.Text(TextExtensionMethods.Dp(RS_Anlage) + ": " + _anlageInfo.Name, HEADING1);

			Bitmap bitmap = (Bitmap)AnlagenImageBuilder.LargeBitmap(_model.WpAnlageInfo.ID, _model.WaermequelleInfo.QuellenTyp, _model.PhotovoltaikInfo.HasPhotovoltaics, true);
			// The generated bitmap is added without an explicit size, then a newline separates it
			// from the results heading.
			_docxDok.AddImage(bitmap);
			_docxDok.Newline();
		}

		/// <summary>
		/// Parameterless callback type, so each section method can be passed to RunIfTrue by name.
		/// </summary>
		private delegate void RunAnonymousDelegate();
		/// <summary>
		/// Runs a section and then starts a new page, both only when the flag is set, so a disabled
		/// section leaves no empty page behind.
		/// </summary>
		private void RunIfTrue(RunAnonymousDelegate runAnonymousDelegate, bool isTrue)
		{
			if (isTrue){
				runAnonymousDelegate();

				_docxDok.NewPage();
			}	
		}

		/// <summary>
		/// Writes the content sections in a fixed order: simulation results, project inputs,
		/// components, economics, diagrams, then the VDI 4650 and legal proofs. Each enabled
		/// section ends with a page break. The disclaimer is always written last and gets no page
		/// break.
		/// </summary>
		private void ReportNutzenergien()
		{
			RunIfTrue(ReportSimulationsErgebnisse, _profile.BerichtMitSimulationsergebnissen);

			RunIfTrue(ReportProjektvorgaben, _profile.BerichtMitVorgaben);

			RunIfTrue(ReportAnlagenkomponenten, _profile.BerichtMitAnlagenkomponenten);

			RunIfTrue(ReportWirtschaftlichkeit, _profile.BerichtMitWirtschaftlichkeit);

			RunIfTrue(ReportDiagramme, _profile.BerichtMitDiagrammen);

			// GEG-Nachweise
			RunIfTrue(ReportVDI4650, _profile.BerichtMitVdi4650);

			// The federal proof needs its own flag, the VDI 4650 flag and a localization code
			// equal to "de-DE"; with the VDI section off it is skipped even when requested.
			RunIfTrue(ReportGEGBundesweit, _profile.BerichtMitGEG && _profile.BerichtMitVdi4650 && Preferences.Localization.TwoLetterCode.Equals("de-DE"));

			// The state-law proof follows the same rule with its own profile flag.
			RunIfTrue(ReportGEGNachEWaermeGB, _profile.BerichtMitEWaermeGBaWu && _profile.BerichtMitVdi4650 && Preferences.Localization.TwoLetterCode.Equals("de-DE"));


			ReportDisclaimer();
		}

		/// <summary>
		/// Writes the federal proof in one three-column table: fulfilment degrees, yes/no verdicts,
		/// building and heating data, then heat-pump COP values. A building below
		/// BerechnungenGEG.MinGebaeudeflaeche gets only a notice row, with the minimum area
		/// formatted without decimals.
		/// </summary>
		private void ReportGEGBundesweit()
		{
			_docxDok.Text(RS_NachweisNachGEGBundesweit, HEADING1);
			DocxTable t = NewTablePropertiesStyle(3);

			// The area check uses the stored model value, not a converted user value.
			if (_model.HeizungInfo.Werte.BeheizteNutzflaeche < BerechnungenGEG.MinGebaeudeflaeche)
			{
				t.AddRow(string.Format(RS_MindestGebaeudenutzflaecheMessageBox, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(BerechnungenGEG.MinGebaeudeflaeche, 
					Unit.Quadratmeter, 0)), "", "", "", "");
				// The notice row is saved before returning.
				t.Save();
				return;
			}

			// The calculation is seeded with the VDI 4650 annual performance factor, which is why
			// CreateReport runs the VDI calculation first.
			BerechnungenGEG gegBerechnungen = new BerechnungenGEG(_model, _vdiBerechnungen.JAZ_gesamt);
			string d, e;
			// Set once a solar or boiler row is added; the total row appears only then, so a
			// heat-pump-only plant shows just the heat pump's degree.
			bool hasSolarOderKessel = false;

			t.AddRow(RS_ErfuellungsgradWaermepumpe, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradWP, Unit.Prozent, 0), string.Empty, "", "");

			if (_model.WpAnlageInfo.HasCollector)
			{
				t.AddRow(RS_ErfuellungsgradSolaranlage, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradSolar, Unit.Prozent, 0), string.Empty, "", "");
				hasSolarOderKessel = true;
			}

			if (_model.WpAnlageInfo.IsBivalent)
			{
				t.AddRow(RS_ErfuellungsgradKessel, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradKessel, Unit.Prozent, 0), string.Empty, "", "");
				hasSolarOderKessel = true;
			}

			if (hasSolarOderKessel)
			{
				t.AddRow(RS_ErfuellungsgradGesamt, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradGesamt, Unit.Prozent, 0), string.Empty, "", "");
			}

			// Empty rows split the table into degrees, verdicts, building data and COP values.
			t.AddEmptyRow();

			// The heat pump meets the requirement only at a degree of 1 or more; 0.99 already
			// prints RS_Neinklein.
			t.AddRow(RS_WpErfuelltAnforderungNachGEG.Dp(), gegBerechnungen.ErfuellungsgradWP >= 1 ? RS_Jaklein : RS_Neinklein, "", "", "");

			// Boiler and collector verdicts come straight from model flags, not from the
			// calculation.
			if (_model.WpAnlageInfo.IsBivalent)
				t.AddRow(RS_KesselErfuelltGesetz.Dp(), _model.GesetzeInfo.Werte.KesselIstErneuerbarerWaermeerzeuger ? RS_Jaklein : RS_Neinklein, "", "", "");
			if (_model.WpAnlageInfo.HasCollector)
				t.AddRow(RS_KollektorIstSolarKeymarkZertifiziert, _model.KollektorInfo.Werte.HatSolarKeymark ? RS_Jaklein : RS_Neinklein, "", "", "");

			t.AddEmptyRow();
			t.AddRow(RS_Waermequelle, gegBerechnungen.WaermequelleText, string.Empty, "", "");
			// d and e are reused as the value/unit pair for each following row.
			_model.HeizungInfo.BeheizteNutzflaeche.GetGuiTextAndUnit(out d, out e);
			t.AddRow(RS_Gebaeudenutzflaeche, d, e, "", "");
			// Design temperature with one decimal in the user's temperature unit.
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.AuslegungstemperaturHeizung, Quantity.Temperatur, 1, out d, out e);
			t.AddRow(RS_AuslegungstemperaturDesHeizungssystems, d, e, "", "");
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.SpezWaermebedarf, Quantity.EnergieFlaechenspezifisch, 1, out d, out e);
			// The string "a" is appended to the unit text of the area-specific demand.
			t.AddRow(RS_WaermebedarfHeizungWarmwasser, d, e + "a", "", "");
			_model.HeizungInfo.Heizgrenztemperatur.GetGuiTextAndUnit(out d, out e);
			t.AddRow(RS_Heizgrenztemperatur.Dp(), d, e, "", "");

			// AreClose tolerates floating-point noise; a heating limit equal to 285.15, the 12 °C
			// named in the hint's resource, adds the new-building hint row.
			if (MathHelper.AreClose(_model.HeizungInfo.Werte.Heizgrenztemperatur, 285.15))
				t.AddRow(RS_Hinweis_InNeubautenHeizgrenztemp12GradCelsius, "", "", "", "");

			t.AddEmptyRow();

			WaermepumpeInfo wpInfo = _model.WaermepumpeInfo;
			// COP rows depend on the medium. Water prefers test point W7_W35 and falls back to W35
			// when the data set lacks it; brine lists three points; air uses A7_W35; any other
			// medium throws out of the report run.
			switch (wpInfo.Medium)
			{
				case WpMedienTyp.Wasser:
					FbPruefpunkt pp1 = wpInfo.WpWerte.GetPruefpunktOrNull(WpWerteFilter.W7_W35);
					if (pp1 == null)
						pp1 = wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.W35);
					// Label is the resource, a space, the trimmed test-point name and the colon
					// resource; COP has two decimals, e.g. 4.5 prints "4.50".
					t.AddRow(RS_LeistungszifferDerWaermepumpe + ' ' + pp1.Name.Trim() + RS_WithColon, pp1.COP.ToString("0.00"), string.Empty, "", "");
					break;
				case WpMedienTyp.Sole:
					t.AddRow(RS_LeistungsziffernDerWaermepumpe, "", "", "", "");
					// Brine COP rows are indented with three spaces under a shared label row.
					t.AddRow(("   " + wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B0_W35).Name.Trim()), wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B0_W35).COP.ToString("0.00"), string.Empty, "", "");
					t.AddRow(("   " + wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B0_W55).Name.Trim()), wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B0_W55).COP.ToString("0.00"), string.Empty, "", "");
					t.AddRow(("   " + wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B10_W35).Name.Trim()), wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B10_W35).COP.ToString("0.00"), string.Empty, "", "");
					break;
				case WpMedienTyp.Luft:
					t.AddRow(RS_LeistungszifferDerWaermepumpe + ' ' + wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.A7_W35).Name.Trim() + RS_WithColon,
						wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.A7_W35).COP.ToString("0.00"), string.Empty, "", "");
					break;
				default:
					throw new Exception("unknown wpInfo.Medium");
			}

			// Each path through this method, early or normal, ends by saving its one table.
			t.Save();
		}

		/// <summary>
		/// Proof under the state renewable-heat law for existing buildings. It follows the same
		/// minimum-area rule as the GEG section, including the early return after saving the notice row.
		/// </summary>
		private void ReportGEGNachEWaermeGB()
		{
			// Level-2 heading, whereas the federal proof before it uses level 1.
			_docxDok.Text(RS_NachweisNachEWaermeGBestandsbauten, HEADING2);

			DocxTable t = NewTablePropertiesStyle(3);

			if (_model.HeizungInfo.Werte.BeheizteNutzflaeche < BerechnungenEWaermeGBaWu.MinGebaeudeflaeche)
			{
				t.AddRow(string.Format(RS_MindestGebaeudenutzflaecheMessageBox,
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(BerechnungenEWaermeGBaWu.MinGebaeudeflaeche, Unit.Quadratmeter, 0)), "", "", "", "");
				t.Save();
				return;
			}

			// Same pattern as the federal proof, but with BerechnungenEWaermeGBaWu, again seeded
			// with the VDI JAZ.
			BerechnungenEWaermeGBaWu gegBerechnungen = new BerechnungenEWaermeGBaWu(_model, _vdiBerechnungen.JAZ_gesamt);
			t.AddRow(RS_ErfuellungsgradWaermepumpe, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradWP, Unit.Prozent, 0), string.Empty, "", "");

			// With a collector, the solar degree is followed by one text row holding the two
			// single proofs by area and by yield, then the overall degree; without a collector
			// only the heat-pump degree appears.
			if (_model.WpAnlageInfo.HasCollector)
			{
				string e1 = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradSolarNachFlaeche, Unit.Prozent, 0);
				string e2 = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradSolarNachErtrag, Unit.Prozent, 0);
				t.AddRow(RS_ErfuellungsgradSolaranlage, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradSolar, Unit.Prozent, 0), string.Empty, "", "");
				t.AddRow(string.Format(RS_EinzelnachweisNachVolumenBzwErtrag, e1, e2), "", "", "", "");
				t.AddRow(RS_ErfuellungsgradGesamt, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gegBerechnungen.ErfuellungsgradGesamt, Unit.Prozent, 0), string.Empty, "", "");
			}

			t.AddEmptyRow();
			t.AddRow(RS_WaermepumpeBetriebsweise, LocalizedWpBetriebsweise.Localized(_model.WpAnlageInfo.Werte.Betriebsweise), string.Empty, "", "");
			// Purely electric heat pumps are judged on the VDI JAZ (one decimal, e.g. 3.46 prints
			// "3.5") and the calculation's JAZausreichend verdict; other modes show demand,
			// heat-pump delivery and the creditable amount instead.
			if (_model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.ElektrischAngetriebene_WP)
			{
				string text1 = string.Format(RS_ElekAngetriebeneWPmitJAZmin3k5, _vdiBerechnungen.JAZ_gesamt.ToString("0.0"));
				string text2 = (gegBerechnungen.JAZausreichend) ? RS_Jaklein : RS_Neinklein;
				t.AddRow(text1, text2, "", "", "");
			}
			else
			{
				// These values are converted to kilowatt-hours without decimals and labelled with
				// RS_Unit_KWHPA rather than a converted unit.
				t.AddRow(RS_WaermebedarfHeizungWarmwasser, UnitConvert.ToUserValueWithDecimalPlaces(gegBerechnungen.GesamtEnergiebedarf(), Unit.Kilowattstunde, 0), RS_Unit_KWHPA, "", "");
				t.AddRow(RS_WaermelieferungWaermepumpe, UnitConvert.ToUserValueWithDecimalPlaces(_model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue, Unit.Kilowattstunde, 0), RS_Unit_KWHPA, "", "");
				t.AddRow(RS_AnrechenbareWaermemengeDerWaermepumpe, UnitConvert.ToUserValueWithDecimalPlaces(gegBerechnungen.AnrechenbareEnergie, Unit.Kilowattstunde, 0), RS_Unit_KWHPA, "", "");
			}


			t.AddEmptyRow();
			t.AddRow(RS_Waermequelle, gegBerechnungen.WaermequelleText, string.Empty, "", "");
			_model.HeizungInfo.BeheizteNutzflaeche.GetGuiTextAndUnit(out string d, out string e);
			t.AddRow(RS_Gebaeudenutzflaeche, d, e, "", "");
			// Design temperature is converted to Celsius explicitly and printed with one decimal
			// and the Celsius symbol.
			t.AddRow(RS_AuslegungstemperaturDesHeizungssystems, UnitConvert.ToUserValueWithDecimalPlaces(gegBerechnungen.AuslegungstemperaturHeizung, Unit.Celsius, 1), Unit.Celsius.Symbol, "", "");
			_model.HeizungInfo.Heizgrenztemperatur.GetGuiTextAndUnit(out d, out e);
			t.AddRow(RS_Heizgrenztemperatur.Dp(), d, e, "", "");

			// Exact comparison: any heating limit other than 288.15 adds the indented hint row
			// about buildings from 1969.
			if (_model.HeizungInfo.Werte.Heizgrenztemperatur != 288.15)
				t.AddRow("   " + RS_BeiGebaeudenErrichtetAb1969, "", "", "", "");

			t.AddEmptyRow();

			// Same medium-dependent COP rows as in the federal proof.
			WaermepumpeInfo wpInfo = _model.WaermepumpeInfo;
			switch (wpInfo.Medium)
			{
				case WpMedienTyp.Wasser:
					FbPruefpunkt pp = wpInfo.WpWerte.GetPruefpunktOrNull(WpWerteFilter.W7_W35); //10K niedrigste Spreizung bevorzugen!
					if (pp == null)
						pp = wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.W35); //datensatz ohne W7/W35 vorhanden, z.B. Mittelung B10_W35/A7_W35
					t.AddRow(RS_LeistungszifferDerWaermepumpe + ' ' + pp.Name.Trim() + RS_WithColon, pp.COP.ToString("0.00"), string.Empty, "", "");
					break;
				case WpMedienTyp.Sole:
					t.AddRow(RS_LeistungsziffernDerWaermepumpe, "", "", "", "");
					t.AddRow(("   " + wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B0_W35).Name.Trim()), wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B0_W35).COP.ToString("0.00"), string.Empty, "", "");
					t.AddRow(("   " + wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B0_W55).Name.Trim()), wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B0_W55).COP.ToString("0.00"), string.Empty, "", "");
					t.AddRow(("   " + wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B10_W35).Name.Trim()), wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.B10_W35).COP.ToString("0.00"), string.Empty, "", "");
					break;
				case WpMedienTyp.Luft:
					t.AddRow(RS_LeistungszifferDerWaermepumpe + ' ' + wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.A7_W35).Name.Trim() + RS_WithColon,
						wpInfo.WpWerte.GetPruefpunkt(WpWerteFilter.A7_W35).COP.ToString("0.00"), string.Empty, "", "");
					break;
				default:
					throw new Exception("unknown wpInfo.Medium");
			}
			t.Save();
		}

		/// <summary>
		/// Writes the VDI 4650 section as three tables: annual performance factors, boundary
		/// conditions, and the heat-pump data the calculation used. Values come from _vdiEingaben
		/// and _vdiBerechnungen prepared in CreateReport and from the model.
		/// </summary>
		private void ReportVDI4650()
		{
			_docxDok.Text(RS_Vdi4650JAZNachVDI, HEADING1);
			string text, unit;
			DocxTable t = NewTablePropertiesStyle(3);
			// One decimal, e.g. 3.84 prints "3.8"; with a collector a second factor for the
			// solar-assisted ground case follows.
			t.AddRow(RS_Jahresarbeitszahl.Dp(), _vdiBerechnungen.JAZ_gesamt.ToString("0.0"), string.Empty, "", "");

			if (_model.WpAnlageInfo.HasCollector)
				t.AddRow(RS_Jahresarbeitszahl + ": " + RS_Solarkreis + ' ' + RS_Erdreich.Dp(), _vdiBerechnungen.JAZ_gesamt_solar.ToString("0.0"), string.Empty, "", "");

			t.Save();

			_docxDok.Text(RS_Randbedingungen, HEADING2);
			// t is reassigned to a fresh table after the previous one was saved.
			t = NewTablePropertiesStyle(3);
			_model.HeizungInfo.Heizgrenztemperatur.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_Heizgrenztemperatur.Dp(), text, unit, "", "");

			_model.HeizungInfo.Normaussentemperatur.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_Normaussentemperatur.Dp(), text, unit, "", "");

			// The rows below belong to this table, which is saved after they are added.
			t.AddEmptyRow();
			// Condenser temperature differences in operation and in testing, one decimal, with a
			// fixed "K" unit rather than a converted one.
			t.AddRow(RS_Vdi4650TemperaturdifferenzAmVerfluessigerBetrieb, _vdiEingaben.DeltaThetaBetrieb.ToString("0.0"), "K", "", "");
			t.AddRow(RS_Vdi4650TemperaturdifferenzAmVerfluessigerPruefung, _vdiEingaben.DeltaThetaPruefung.ToString("0.0"), "K", "", "");

			//nur Erdreich
			if (_model.WaermequelleInfo.QuellenTyp.IsErdreich())
			{
				// Minimum source inlet temperature from the simulation, listed only for ground
				// sources (IsErdreich).
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.MainInfo.ThetaScInMin, Quantity.Temperatur, 1, out text, out unit);
				t.AddRow(RS_Vdi4650MinQuellentemperatur, text, unit, "", "");
			}

			t.Save();

			_docxDok.Newline();
			_docxDok.Text(RS_Waermepumpe, HEADING2);
			t = NewTablePropertiesStyle(3);

			// Heat-pump table: source, medium, optional intermediate-circuit note, operating mode,
			// then COP values by source type.
			t.AddRow(RS_Waermequelle.Dp(), LocalizedWaermequellenTyp.Localized(_model.WaermequelleInfo.QuellenTyp), "", "", "");
			t.AddRow(RS_Medium.Dp(), LocalizedWpMedienTyp.Localized(_model.WaermepumpeInfo.Medium), "", "", "");
			// The intermediate-circuit note sits in the value column of an otherwise empty row.
			if (_vdiEingaben.MitZwischenkreis)
				t.AddRow(string.Empty, RS_MitZwischenkreisInKlammern, string.Empty, "", "");
			t.AddRow(RS_WaermepumpeBetriebsweise, LocalizedWpBetriebsweise.Localized(_model.WpAnlageInfo.Werte.Betriebsweise), string.Empty, "", "");

			FbWaermepumpe wp = _model.WaermepumpeInfo.WpWerte;
			// COP is heating output divided by drive power of the chosen test point, e.g. 10 / 2.5
			// gives "4.00". Ground, ground-collector and waste-water sources use W7_W35 or W35
			// plus the brine pump; air uses three named points; groundwater depends on the medium;
			// other source types throw ArgumentOutOfRangeException.
			switch (_model.WaermequelleInfo.QuellenTyp)
			{
				case WaermequellenTyp.Erdreich:
				case WaermequellenTyp.Erdwaermekollektoren:
				case WaermequellenTyp.Abwasser:
					FbPruefpunkt pp1 = wp.GetPruefpunktOrNull(WpWerteFilter.W7_W35);
					if (pp1 == null)
						pp1 = wp.GetPruefpunkt(WpWerteFilter.W35);
					t.AddRow(RS_Vdi4650WPLeistungszahl_B0_W35, (pp1.Heizleistung / pp1.Antriebsleistung).ToString("0.00"), string.Empty, "", "");
					((WpSoleWasserInfo)_model.WaermepumpeInfo).NennleistungSolepumpe.GetGuiTextAndUnit(out text, out unit);
					// The brine pump power comes from a cast to WpSoleWasserInfo, so any other
					// heat-pump type makes that cast throw.
					t.AddRow(RS_Vdi4650Antriebsleistung_Solepumpe, text, unit, "", "");
					break;
				case WaermequellenTyp.Aussenluft:
					// Air test points are looked up by resource strings, not by WpWerteFilter
					// values.
					FbPruefpunkt pp2 = wp.GetPruefpunkt(RS_Vdi4650_A_7_W35);
					t.AddRow(RS_Vdi4650Leistungszahl_A_7_W35, (pp2.Heizleistung / pp2.Antriebsleistung).ToString("0.00"), string.Empty, "", "");
					FbPruefpunkt pp3 = wp.GetPruefpunkt(RS_Vdi4650_A2_W35);
					t.AddRow(RS_Vdi4650Leistungszahl_A2_W35, (pp3.Heizleistung / pp3.Antriebsleistung).ToString("0.00"), string.Empty, "", "");
					FbPruefpunkt pp4 = wp.GetPruefpunkt(RS_Vdi4650_A7_W35);
					t.AddRow(RS_Vdi4650Leistungszahl_A7_W35, (pp4.Heizleistung / pp4.Antriebsleistung).ToString("0.00"), string.Empty, "", "");
					break;
				case WaermequellenTyp.Grundwasser:
					// For groundwater, a medium of Luft uses the W10_W35 point with the resource
					// string itself as label; otherwise the W7_W35/W35 fallback applies.
					if (_model.WaermepumpeInfo.Medium == WpMedienTyp.Luft)
					{
						FbPruefpunkt ppW10 = wp.GetPruefpunkt(RS_Vdi4650_W10_W35);
						t.AddRow(RS_Vdi4650_W10_W35, (ppW10.Heizleistung / ppW10.Antriebsleistung).ToString("0.00"), string.Empty, "", "");
					}
					else
					{
						FbPruefpunkt ppW = wp.GetPruefpunktOrNull(WpWerteFilter.W7_W35);
						if (ppW == null)
							ppW = wp.GetPruefpunkt(WpWerteFilter.W35);
						t.AddRow(RS_Vdi4650WPLeistungszahl_B0_W35, (ppW.Heizleistung / ppW.Antriebsleistung).ToString("0.00"), string.Empty, "", "");
					}
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			// Monoenergetic modes add the heat pump's power share at the design outdoor
			// temperature and the VDI coverage share alpha, both as shares without decimals.
			if (_model.WpAnlageInfo.Werte.Betriebsweise.IsMonoenergetisch())
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.WpAnlageInfo.Werte.WpLeistungsanteilBeiNormaussentemp, Quantity.Anteil, 0, out text, out unit);
				t.AddRow(RS_LeistungsanteilBeiNormaussentemperatur.Dp(), text, unit, "", "");
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_vdiBerechnungen.DeckungsanteilAlpha, Quantity.Anteil, 0, out text, out unit);
				t.AddRow(RS_Deckungsanteil.Dp(), text, unit, "", "");
			}
			// The outdoor temperature at the switch-off point is listed only for modes that are
			// neither parallel nor purely electric.
			if (!_model.WpAnlageInfo.Werte.Betriebsweise.IsParallel() && _model.WpAnlageInfo.Werte.Betriebsweise != WpBetriebsweise.ElektrischAngetriebene_WP)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.WpAnlageInfo.AbschalttemperaturWP, Quantity.Temperatur, 1, out text, out unit);
				t.AddRow(RS_AussentemperaturAmAbschaltpunkt.Dp(), text, unit, "", "");
			}

			t.Save();
		}

		/// <summary>
		/// Writes the annual simulation results: optional plant picture, then tables for useful
		/// energy, generator output, performance factors, final energy, losses, solar circuit, PV
		/// and savings, and optionally the model's check messages. Rows and whole tables appear
		/// only for components the plant has. Values are formatted with the current culture.
		/// </summary>
		private void ReportSimulationsErgebnisse()
		{
			string me, mu;

			// Cumulative solar energies: delivered by the solar system, plus solar storage losses
			// for the solar circuit output, plus inside and outside pipe losses for the collector
			// output. E.g. 3000 delivered with 150 + 50 storage and 60 + 40 pipe losses give ek =
			// 3200 and er = 3300.
			double ed = _model.TSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue;
			double ek = ed + _model.TSolSimulationOutput.VerlusteErsterSpeicherSolar.YearlyValue + _model.TSolSimulationOutput.VerlusteZweiterSpeicherSolar.YearlyValue;
			double er = ek + _model.TSolSimulationOutput.RohrverlusteAussen.YearlyValue + _model.TSolSimulationOutput.RohrverlusteInnen.YearlyValue;

			// The picture goes before the results heading, so it opens this section's first page.
			NewAnlagenbild();

			_docxDok.Text(RS_ErgebnisseJahressimulation, HEADING1);
			_docxDok.Text(RS_NutzenergienProJahr, HEADING2);
			DocxTable t = (DocxTable)NewTablePropertiesStyle(3);
			// Heating demand is the sum of the high- and low-temperature circuits, without
			// decimals.
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieHKHT.YearlyValue + _model.TSolSimulationOutput.EnergieHKNT.YearlyValue,
				Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
			t.AddRow(RS_ErgebnisseJahressimulationEnergiebedarfHeizung, me, mu, "", "");
			// Hot-water demand appears only for plants with domestic hot water.
			if (_anlageInfo.HasDomesticHotWater)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieTWW.YearlyValue, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationEnergiebedarfTrinkwarmwasser, me, mu, "", "");
			}
			t.Save();

			_docxDok.Newline();
			_docxDok.Text(RS_ErzeugerenergienProJahr, HEADING2);

			t = (DocxTable)NewTablePropertiesStyle(3);

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue,
				Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
			t.AddRow(RS_ErgebnisseJahressimulationAbgegebeneEnergieWaermepumpe, me, mu, "", "");
			// Extra generators depend on the mode: heating-rod output for monoenergetic modes,
			// boiler output for bivalent ones.
			if (_anlageInfo.Werte.Betriebsweise.IsMonoenergetisch())
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieZusatzheizer.YearlyValue, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationAbgegebeneEnergieHeizstab, me, mu, "", "");
			}
			if (_anlageInfo.Werte.Betriebsweise.IsBivalent())
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieKessel.YearlyValue, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationAbgegebeneEnergieKesselDp, me, mu, "", "");
			}

			// Solar system output uses ed from the start of the method.
			if (_anlageInfo.HasCollector)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(ed, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahrssimulationAbgegebeneEnergieSolarsystemDp, me, mu, "", "");
			}
			t.Save();

			_docxDok.Newline();
			_docxDok.Text(RS_JahresArbeitsZahlAusSimulation, HEADING2);
			t = (DocxTable)NewTablePropertiesStyle(3);


			// Performance factors are plain ratios with two decimals and no unit.
			t.AddRow(RS_ErgebnisseJahressimulationJAZWaermepumpe, _model.TSolSimulationOutput.JAZWaermepumpe.YearlyValue.ToString("0.00"), string.Empty, "", "");
			t.AddRow(RS_ErgebnisseJahressimulationJAZWaermepumpenanlage, _model.TSolSimulationOutput.JAZWaermepumpenanlage.YearlyValue.ToString("0.00"), string.Empty, "", "");
			if (_anlageInfo.HasCollector)
			{
				t.AddRow(RS_ErgebnisseJahressimulationJAZErzeugersystem, _model.TSolSimulationOutput.JAZErzeugersystem.YearlyValue.ToString("0.00"), string.Empty, "", "");
			}
			t.Save();

			_docxDok.Newline();
			_docxDok.Text(RS_EndenergienProJahr, HEADING2);
			t = (DocxTable)NewTablePropertiesStyle(3);

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieWpElek.YearlyValue,
				Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
			t.AddRow(RS_ErgebnisseJahressimulationStromverbrauchWaermepumpe, me, mu, "", "");

			// Heating-rod electricity is listed for every mode except purely electric, the same
			// test the component table uses for the rod's power.
			if (_anlageInfo.Werte.Betriebsweise != WpBetriebsweise.ElektrischAngetriebene_WP)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieZusatzheizer.YearlyValue, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationStromverbrauchHeizstabDp, me, mu, "", "");
			}

			// Source-pump electricity is listed for every plant.
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.Quellenpumpen.YearlyValue, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
			t.AddRow(RS_ErgebnisseJahressimulationStromverbrauchQuellenseitigePumpenDp, me, mu, "", "");

			if (_anlageInfo.HasCollector)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieSolarkreisPumpe.YearlyValue,
					Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahrssimulationSolarkreispumpeDp,
					me, mu, "", "");
			}

			// Boiler fuel appears when the plant has a boiler (HasBoiler), while the generator
			// table above uses the bivalent-mode test.
			if (_anlageInfo.HasBoiler)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.EnergieKesselBrennstoff.YearlyValue,
					Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahrssimulationKesselBrennstroff, me, mu, "", "");
			}
			t.Save();

			// The losses table is written only when one of its three row groups applies: storage,
			// circulation (needs hot water and circulation on), or collector pipes; each group
			// checks its own condition again inside.
			if (_anlageInfo.HasSpeicher || (_anlageInfo.HasDomesticHotWater && _model.TrinkWarmwasserInfo.Werte.Zirkulation) || _anlageInfo.HasCollector)
			{
				_docxDok.Newline();
				_docxDok.Text(RS_VerlusteProJahr, HEADING2);
				t = (DocxTable)NewTablePropertiesStyle(3);

				if (_anlageInfo.HasSpeicher)
				{
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.VerlusteErsterSpeicher.YearlyValue + _model.TSolSimulationOutput.VerlusteZweiterSpeicher.YearlyValue,
						Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
					t.AddRow(RS_ErgebnisseJahressimulationSpeicherverluste, me, mu, "", "");
					if (_anlageInfo.HasCollector)
					{
						UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.VerlusteErsterSpeicherSolar.YearlyValue + _model.TSolSimulationOutput.VerlusteZweiterSpeicherSolar.YearlyValue,
							Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
						// Solar storage losses are indented as a part of the total storage losses
						// above.
						t.AddRow("   " + RS_ErgebnisseJahressimulationDavonSolareSpeicherverluste, me, mu, "", "");
					}
				}
				if (_anlageInfo.HasDomesticHotWater && _model.TrinkWarmwasserInfo.Werte.Zirkulation)
				{
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.VerlusteZirkulation.YearlyValue, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
					t.AddRow(RS_ErgebnisseJahressimulationZirkulationsverluste, me, mu, "", "");
				}
				if (_anlageInfo.HasCollector)
				{
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.RohrverlusteInnen.YearlyValue,
						Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
					t.AddRow(RS_ErgebnisseJahressimulationRohrleitungsverlusteKollektorkreisImHaus, me, mu, "", "");
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.RohrverlusteAussen.YearlyValue,
						Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
					t.AddRow(RS_ErgebnisseJahressimulationRohrleitungsverlusteKollektorkreisImFreien, me, mu, "", "");
				}
				t.Save();
			}

			if (_anlageInfo.HasCollector)
			{
				_docxDok.Newline();
				_docxDok.Text(RS_Solarkreis, (HEADING2));
				t = (DocxTable)NewTablePropertiesStyle(3);

				// Shares have one decimal and use the percent symbol resource instead of the
				// converted unit.
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.SolareDeckung.YearlyValue,
					Quantity.Anteil, 1, out me, out mu, CultureInfo.CurrentCulture);
				// Solar coverage of hot water appears only with domestic hot water.
				t.AddRow(RS_ErgebnisseJahressimulationSolarerDeckungsanteil, me, RS_ProzentSymbol, "", "");
				if (_anlageInfo.HasDomesticHotWater)
				{
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.SolareDeckungTWW.YearlyValue,
						Quantity.Anteil, 1, out me, out mu, CultureInfo.CurrentCulture);
					t.AddRow(RS_ErgebnisseJahressimulationSolarerDeckungsanteilTrinkwasser, me, RS_ProzentSymbol, "", "");
				}

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.Nutzungsgrad.YearlyValue,
					Quantity.Anteil, 1, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationKollektorkreisnutzungsgrad, me, RS_ProzentSymbol, "", "");

				// Irradiation on the collector reference area comes from the simulation's main
				// info.
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.MainInfo.EinstrahlungKollektorflaeche,
					 Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationEinstrahlungKollektorbezugsfläche, me, mu, "", "");

				// ek and er from the start of the method: solar circuit output, then the larger
				// collector output that includes pipe losses.
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(ek, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationAbgegebeneEnergieSolarkreis, me, mu, "", "");

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(er, Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgenisseJahressimulationAbgegebeneEnergieKollektoren, me, mu, "", "");
				t.Save();
			}

			// PV rows read the separate PV results; EnergieGedecktDurchPv is shown twice, once
			// under production as self-consumption and once under consumption as covered by PV.
			if (_model.PhotovoltaikInfo.HasPhotovoltaics)
			{
				_docxDok.Newline();
				_docxDok.Text(RS_Photovoltaikanlage, (HEADING2));
				t = (DocxTable)NewTablePropertiesStyle(3);

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergiePvErzeugt.YearlyValue,
					Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationPvErzeugteEnergie + RS_Doppelpunkt, me, mu, "", "");

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieGedecktDurchPv,
					Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationPvDavonEigenverbrauch + RS_Doppelpunkt, me, mu, "", "");

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergiePvUeberschuss,
					Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationPvDavonUeberschuss + RS_Doppelpunkt, me, mu, "", "");

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.Eigenverbrauchsanteil,
					Quantity.Anteil, 1, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationPvEigenverbrauchsanteil + RS_Doppelpunkt, me, mu, "", "");

				t.AddEmptyRow();

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieElektrischVerbrauch,
					Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationPvGesamtVerbrauchteEnergie + RS_Doppelpunkt, me, mu, "", "");

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieGedecktDurchPv,
					Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationPvDavonGedecktDurchPV + RS_Doppelpunkt, me, mu, "", "");

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieElektrischFremdbezug,
					Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationPvDavonFremdbezug + RS_Doppelpunkt, me, mu, "", "");

				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.Autarkiegrad,
					Quantity.Anteil, 1, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_ErgebnisseJahressimulationPvAutarkiegrad + RS_Doppelpunkt, me, mu, "", "");

				t.Save();
			}
			_docxDok.Newline();
			_docxDok.Text(RS_EnergieUndCO2Einsparung, HEADING2);
			t = (DocxTable)NewTablePropertiesStyle(3);

			// Savings table: primary energy saving, avoided CO2 and, for ground sources, the
			// maximum extraction power.
			double faktorHK;

			TSolSimulationOutput tSolSimulationOutput= _model.TSolSimulationOutput;

			// 0.7 whenever a hot-water info object exists, 0.9 otherwise; the test is on the
			// object, not on HasDomesticHotWater.
			faktorHK = (_model.TrinkWarmwasserInfo != null) ? 0.7 : 0.9; //0.7/0.9 wegen Mischung

			// (heat pump + solar delivered) / faktorHK * 1.1, minus (heat-pump electricity +
			// heating rod + source pumps) * 2.6, minus boiler fuel * 1.1. E.g. 10000 delivered
			// with faktorHK 0.7 gives 15714.3; minus (3000 + 0 + 200) * 2.6 = 8320 leaves 7394.3.
			// High electricity or fuel use makes the result negative.
			double E_PE = ((tSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue + tSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue) / faktorHK) * 1.1
				- ((tSolSimulationOutput.EnergieWpElek.YearlyValue + tSolSimulationOutput.EnergieZusatzheizer.YearlyValue + tSolSimulationOutput.Quellenpumpen.YearlyValue) * 2.6)
				- (_model.TSolSimulationOutput.EnergieKesselBrennstoff.YearlyValue * 1.1);
			// The mass is E_PE times 6.875E-8, so 7394.3 gives about 5.08E-4; a negative E_PE
			// gives a negative mass.
			double m_CO2 = E_PE * 6.875E-8; //!< kg/Wh;

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(E_PE,
				Quantity.ThermischeEnergie, 0, out me, out mu, CultureInfo.CurrentCulture);
			t.AddRow(RS_ErgebnisseJahressimulationPrimaerenergieeinsparung, me, mu, "", "");
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(m_CO2,
				Quantity.Masse, 0, out me, out mu, CultureInfo.CurrentCulture);
			t.AddRow(RS_ErgebnisseJahressimulationVermiedene_CO2_Emissionen, me, mu, "", "");

			// Maximum extraction power with two decimals, only for ground sources.
			if (_model.WaermequelleInfo.QuellenTyp.IsErdreich())
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.MainInfo.PMaxWpQuelle,
					Quantity.Leistung, 2, out me, out mu, CultureInfo.CurrentCulture);
				t.AddRow(RS_MaxEntzugsleistungAusDemErdreich.Dp(), me, mu, "", "");
			}
			t.Save();

			// Messages are optional; the method ends here when the profile leaves them out.
			if (!_profile.BerichtMitSimulationsmeldungen) return;

			List<StatusMessage> statusMessages = new List<StatusMessage>();
			// Check fills the list from the model as it is at report time; an empty list adds
			// neither heading nor table.
			_model.Check(statusMessages);

			if (statusMessages.Count == 0) return;

			_docxDok.Text(RS_Meldungen, HEADING2);
			t = (DocxTable)NewTablePropertiesStyle(3);

			// One row per message text, in the order Check added them.
			foreach (StatusMessage message in statusMessages)
			{
				t.AddRow(message.Text, "", "", "", "");
			}

			t.Save();
		}

		/// <summary>
		/// Writes the economics section: general parameters, tariffs, optional payments, financing
		/// of heat pump versus comparison system, results, and a cash-flow diagram. Money values
		/// carry the current thread culture's currency symbol, prefixed to any per-unit text.
		/// Results come from a WirtschaftlichkeitErgebnisse object created and calculated in this
		/// method.
		/// </summary>
		private void ReportWirtschaftlichkeit()
		{
			string text, unit, text_HT, unit_HT;

			// Currency symbol of the current thread's culture, e.g. "€" for de-DE; prefixed to
			// unit texts to form price units.
			string waehrung = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;

			WirtschaftlichkeitInfo wirtschaftlichkeit = _model.WirtschaftlichkeitInfo;
			TarifeInfo tarifeInfo = _model.TarifeInfo;
			VergleichssystemInfo vergleichssystem = _model.WirtschaftlichkeitInfo.VergleichsSystem;
			FinanzierungInfo finanzierungWP = _model.WirtschaftlichkeitInfo.FinanzierungWPSystem;
			FinanzierungInfo finanzierungVergleich = _model.WirtschaftlichkeitInfo.FinanzierungVergleichsSystem;

			_docxDok.Text(RS_Wirtschaftlichkeitsberechnung, HEADING1);

			//allgemeine Parameter
			_docxDok.Text(RS_WirtschaftlichkeitAllgemeineParameter, HEADING2);

			DocxTable t = NewTablePropertiesStyle(3);
			// Lifetime as an integer of years, with the years resource as unit.
			t.AddRow(RS_WirtschaftlichkeitLebensdauer, _model.WirtschaftlichkeitInfo.Werte.Lebensdauer.ToString(), RS_WirtschaftlichkeitJahre, "", "");

			wirtschaftlichkeit.Zinsfuss.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_WirtschaftlichkeitKapitalzins, text, unit, "", "");

			wirtschaftlichkeit.Preissteigerungsrate.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_WirtschaftlichkeitPreissteigerungsrate, text, unit, "", "");

			wirtschaftlichkeit.Strompreis.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_StrompreisHaushaltstarif, text, waehrung + unit, "", "");

			t.Save();

			//Tarife
			_docxDok.Newline();
			_docxDok.Text(RS_Tarife, HEADING2);
			t = NewTablePropertiesStyle(3);

			tarifeInfo.GrundpreisProMonat.GetGuiTextAndUnit(out text, out unit);
			// The monthly basic price shows only the currency symbol, dropping the unit text
			// GetGuiTextAndUnit returned.
			t.AddRow(RS_GrundpreisProMonat, text, waehrung, "", "");

			if (tarifeInfo.Werte.MitHochNiedertarif)
			{
				// Tariff times become hour and minute on a fixed dummy date only so the culture's
				// hour-minute pattern can format them. The low-tariff window is the high-tariff
				// window reversed: high 06:00 to 22:00 gives low 22:00 to 06:00.
				DateTimeHelper.ToHourAndMinute(tarifeInfo.Werte.HochtarifBeginn, out int hour, out int minute);
				DateTime begin = new DateTime(2000, 1, 1, hour, minute, 0);
				DateTimeHelper.ToHourAndMinute(tarifeInfo.Werte.HochtarifEnde, out hour, out minute);
				DateTime end = new DateTime(2000, 1, 1, hour, minute, 0);
				string zeit = RS_Um + ' ' + begin.ToString(DateTimeHelper.HourAndMinuteFormatPattern()) + " " + RS_Uhr + " " +
							RS_Bis + ' ' + end.ToString(DateTimeHelper.HourAndMinuteFormatPattern()) + ' ' + RS_Uhr;

				tarifeInfo.Hochtarif.GetGuiTextAndUnit(out text, out unit);
				// High- and low-tariff rows put the time window in the value column and the price
				// in the fourth and fifth cells.
				t.AddRow(RS_WirtschaftlichkeitStrompreisHochtarif, zeit, string.Empty, text, waehrung + unit);
				zeit = RS_Uhr + ' ' + end.ToString(DateTimeHelper.HourAndMinuteFormatPattern()) + ' ' + RS_Bis + ' ' + begin.ToString(DateTimeHelper.HourAndMinuteFormatPattern()) + " " + RS_Uhr;
				tarifeInfo.Niedertarif.GetGuiTextAndUnit(out text_HT, out unit_HT);
				t.AddRow(RS_WirtschaftlichkeitStrompreisNiedertarif, zeit, string.Empty, text_HT, waehrung + unit_HT);
			}
			else
			{
				// Without split tariff, the single price comes from the high-tariff value,
				// followed by a note that no split is defined.
				tarifeInfo.Hochtarif.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_WirtschaftlichkeitStrompreis, text, waehrung + unit, "", "");
				t.AddRow(RS_KeinHochNiedertarifDefiniert, string.Empty, string.Empty, "", "");
			}
			t.Save();

			// Payments sit between tariffs and financing; NewVerguetungen writes nothing when none
			// are defined.
			NewVerguetungen();

			//Finanzierung
			_docxDok.Newline();
			_docxDok.Text(RS_WirtschaftlichkeitFinanzierung, HEADING2);
			// Five-column table: label, heat-pump value and unit, comparison value and unit; the
			// first row is the column header.
			t = NewTablePropertiesStyle(5);
			t.AddRow(string.Empty, RS_Waermepumpe, string.Empty, RS_Vergleichssystem, string.Empty);

			wirtschaftlichkeit.PreissteigerungStrom.GetGuiTextAndUnit(out text, out unit);
			vergleichssystem.PreissteigerungBrennstoff.GetGuiTextAndUnit(out text_HT, out unit_HT);
			t.AddRow(RS_PreissteigerungEnergie, text, unit, text_HT, unit_HT);

			vergleichssystem.Brennstoffpreis.GetGuiTextAndUnit(out text_HT, out unit_HT);
			// The heat pump's energy price refers to the tariff table; only the comparison system
			// shows a fuel price.
			t.AddRow(RS_Energiepreis, RS_SieheTarife, string.Empty, text_HT, waehrung + unit_HT);

			finanzierungWP.GesamtInvestitionen.GetGuiTextAndUnit(out text, out unit);
			finanzierungVergleich.GesamtInvestitionen.GetGuiTextAndUnit(out text_HT, out unit_HT);
			// Investment and subsidy show the bare currency symbol; operating costs combine
			// currency and per-year unit.
			t.AddRow(RS_WirtschaftlichkeitInvestitionGesamt, text, waehrung, text_HT, waehrung);

			finanzierungWP.Foerderung.GetGuiTextAndUnit(out text, out unit);
			finanzierungVergleich.Foerderung.GetGuiTextAndUnit(out text_HT, out unit_HT);
			t.AddRow(RS_WirtschaftlichkeitFörderung, text, waehrung, text_HT, waehrung);

			finanzierungWP.BetriebskostenProJahr.GetGuiTextAndUnit(out text, out unit);
			finanzierungVergleich.BetriebskostenProJahr.GetGuiTextAndUnit(out text_HT, out unit_HT);
			t.AddRow(RS_WirtschaftlichkeitBetriebskosten, text, waehrung + unit, text_HT, waehrung + unit_HT);

			t.Save();

			_docxDok.Newline();
			_docxDok.Text(RS_WirtschaftlichkeitErgebnisse, HEADING2);

			t = NewTablePropertiesStyle(5);

			// Results are calculated here rather than in CreateReport, so they reflect the model
			// as this section runs.
			WirtschaftlichkeitErgebnisse wErgebnisse = new WirtschaftlichkeitErgebnisse(_model);
			wErgebnisse.Calculate();
			// Single-valued results use the fourth and fifth cells, leaving the heat-pump columns
			// empty.
			t.AddRow(RS_KapitalwertDp, string.Empty, string.Empty, wErgebnisse.Kapitalwert().ToString("0.00", CultureInfo.CurrentCulture), waehrung);
			t.AddRow(RS_RestinvestitionDP, string.Empty, string.Empty, wErgebnisse.RestInvestition().ToString("0.00", CultureInfo.CurrentCulture), waehrung);
			// MIRR is a fraction shown as percent with one decimal, e.g. 0.0423 prints "4.2".
			t.AddRow(RS_RenditeMIRRDp, string.Empty, string.Empty, (wErgebnisse.MIRR * 100).ToString("0.0", CultureInfo.CurrentCulture), RS_ProzentSymbol);
			t.AddRow(RS_UeberschussDp, string.Empty, string.Empty, wErgebnisse.Ueberschuss.ToString("0.0", CultureInfo.CurrentCulture), waehrung);

			// From here on both unit columns show only the currency symbol for the annuities.
			unit = unit_HT = waehrung;

			text = wErgebnisse.AnnuitaetInvestitionWpSystem().ToString("0.00", CultureInfo.CurrentCulture);
			text_HT = wErgebnisse.AnnuitaetInvestitionVergleichssystem().ToString("0.00", CultureInfo.CurrentCulture);

			t.AddRow(RS_AnnuitaetDerInvestition, text, unit, text_HT, unit_HT);
			text = wErgebnisse.AnnuitaetVerbrauchskostenWpSystem().ToString("0.00", CultureInfo.CurrentCulture);
			text_HT = wErgebnisse.AnnuitaetVerbrauchskostenVergleichssystem().ToString("0.00", CultureInfo.CurrentCulture);

			t.AddRow(RS_AnnuitaetDerVerbrauchskosten, text, unit, text_HT, unit_HT);

			// The payments annuity appears under the same condition that makes NewVerguetungen
			// write its table.
			if (HasVerguetungen())
			{
				text = wErgebnisse.AnnuitaetVerguetungenWpSystem().ToString("0.00", CultureInfo.CurrentCulture);
				text_HT = wErgebnisse.AnnuitaetVerguetungenVergleichsSystem().ToString("0.00", CultureInfo.CurrentCulture);

				t.AddRow(RS_AnnuitaetDerVerguetungenDp, text, unit, text_HT, unit_HT);
			}

			text = wErgebnisse.AnnuitaetBetriebskostenWpSystem().ToString("0.00", CultureInfo.CurrentCulture);
			text_HT = wErgebnisse.AnnuitaetBetriebskostenVergleichssystem().ToString("0.00", CultureInfo.CurrentCulture);

			t.AddRow(RS_AnnuitaetDerBetriebskosten, text, unit, text_HT, unit_HT);

			// Heat prices use three decimals and a per-energy quantity; the currency symbol is
			// prefixed to each unit.
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(wErgebnisse.WaermepreisWpSystem(), Quantity.ProThermischerEnergie, 3, out text, out unit, CultureInfo.CurrentCulture);
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(wErgebnisse.WaermepreisVergleichssystem(), Quantity.ProThermischerEnergie, 3, out text_HT, out unit_HT, CultureInfo.CurrentCulture);

			t.AddRow(RS_WirtschaftlichkeitWaermepreis, text, waehrung + unit, text_HT, waehrung + unit_HT);

			t.Save();

			_docxDok.Newline();
			_docxDok.Text(RS_CashflowsUndSaldo, (HEADING2));
			// Cash-flow diagram rendered at 1500 x 900 with factor 2.5, the last element of the
			// section.
			_docxDok.AddImage(WirtschaftlichkeitErgebnisseDiagramm.GetDiagram(_model, new Size(1500, 900), 2.5));
		}

		/// <summary>
		/// True when any financing has payments; solar payments count only when the plant has a
		/// collector, so solar payment data is ignored without one.
		/// </summary>
		private bool HasVerguetungen()
		{
			return (_model.WpAnlageInfo.HasCollector && _model.WirtschaftlichkeitInfo.FinanzierungSolarSystem.HasVerguetung())
				   || _model.WirtschaftlichkeitInfo.FinanzierungVergleichsSystem.HasVerguetung()
				|| _model.WirtschaftlichkeitInfo.FinanzierungWPSystem.HasVerguetung();
		}

		/// <summary>
		/// Writes the payments table with blocks for the heat-pump system, the solar circuit (only
		/// with a collector) and the comparison system. Each block lists amount, duration,
		/// adjustment and the energy basis, or a no-payments row. The energy is the user-entered
		/// value, labelled as changed, or a simulation result.
		/// </summary>
		private void NewVerguetungen()
		{
			string datenherkunft, text, unit;
			FinanzierungInfo finanzierungWP = _model.WirtschaftlichkeitInfo.FinanzierungWPSystem;
			FinanzierungInfo finanzierungVergleich = _model.WirtschaftlichkeitInfo.FinanzierungVergleichsSystem;
			FinanzierungInfo finanzierungSolar = _model.WirtschaftlichkeitInfo.FinanzierungSolarSystem;
			string currencySymbol = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;

			// The locals above are read before this check; returning here adds no heading.
			if (!HasVerguetungen()) return;

			_docxDok.Text(RS_Verguetungen, (HEADING2));
			DocxTable t = NewTablePropertiesStyle(3);
			t.AddRow(RS_Waermepumpensystem, "", "", "", "");
			if (finanzierungWP.HasVerguetung())
			{
				finanzierungWP.VerguetungenBetrag.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_BetragDP, text, currencySymbol + unit, "", "");

				t.AddRow(RS_DauerDp, finanzierungWP.Werte.VerguetungenDauer.ToString(), RS_WirtschaftlichkeitJahre, "", "");
				finanzierungWP.VerguetungenAnpassung.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_AnpassungDp, text, unit, "", "");

				if (finanzierungWP.Werte.VerguetungenEnergieUserDefined)
				{
					datenherkunft = RS_GelieferteEnergieGeaendertDp;
					finanzierungWP.VerguetungenEnergie.GetGuiTextAndUnit(out text, out unit);
				}
				else
				{
					datenherkunft = RS_GelieferteEnergieDp;

					// Default energy is the heat pump's simulated delivery, in the standard
					// thermal-energy unit without decimals and labelled with that unit's symbol.
					text = UnitConvert.ToUserValueWithDecimalPlaces(_model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue,
						Quantity.ThermischeEnergie, 0);
					unit = UnitConvert.GetStandardUnit(Quantity.ThermischeEnergie).Symbol;
				}

				t.AddRow(datenherkunft, text, unit, "", "");
			}
			else
				t.AddRow(RS_KeineVerguetungenDefiniert, "", "", "", "");


			// Empty rows separate the blocks.
			t.AddEmptyRow();
			if (_model.WpAnlageInfo.HasCollector)
			{
				t.AddRow(RS_Solarkreis, "", "", "", "");
				if (finanzierungSolar.HasVerguetung())
				{
					finanzierungSolar.VerguetungenBetrag.GetGuiTextAndUnit(out text, out unit);
					t.AddRow(RS_BetragDP, text, currencySymbol + unit, "", "");

					t.AddRow(RS_DauerDp, finanzierungSolar.Werte.VerguetungenDauer.ToString(), RS_WirtschaftlichkeitJahre, "", "");
					finanzierungSolar.VerguetungenAnpassung.GetGuiTextAndUnit(out text, out unit);
					t.AddRow(RS_AnpassungDp, text, unit, "", "");

					if (finanzierungSolar.Werte.VerguetungenEnergieUserDefined)
					{
						datenherkunft = RS_GelieferteEnergieGeaendertDp;
						finanzierungSolar.VerguetungenEnergie.GetGuiTextAndUnit(out text, out unit);
					}
					else
					{
						datenherkunft = RS_GelieferteEnergieDp;
						// The solar default is the solar system's simulated delivery.
						text = UnitConvert.ToUserValueWithDecimalPlaces(_model.TSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue,
							Quantity.ThermischeEnergie, 0);
						unit = UnitConvert.GetStandardUnit(Quantity.ThermischeEnergie).Symbol;
					}

					t.AddRow(datenherkunft, text, unit, "", "");
				}
				else
					t.AddRow(RS_KeineVerguetungenDefiniert, "", "", "", "");
				t.AddEmptyRow();
			}

			t.AddRow(RS_Vergleichssystem, "", "", "", "");
			if (finanzierungVergleich.HasVerguetung())
			{
				finanzierungVergleich.VerguetungenBetrag.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_BetragDP, text, currencySymbol + unit, "", "");

				t.AddRow(RS_DauerDp, finanzierungVergleich.Werte.VerguetungenDauer.ToString(),
					RS_WirtschaftlichkeitJahre, "", "");

				finanzierungVergleich.VerguetungenAnpassung.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_AnpassungDp, text, unit, "", "");

				if (finanzierungVergleich.Werte.VerguetungenEnergieUserDefined)
				{
					datenherkunft = RS_GelieferteEnergieGeaendertDp;
					finanzierungVergleich.VerguetungenEnergie.GetGuiTextAndUnit(out text, out unit);
				}
				else
				{
					datenherkunft = RS_GelieferteEnergieDp;
					// The comparison default is total demand, HT + NT heating plus hot water, e.g.
					// 12000 + 3000 + 2500 = 17500.
					text = UnitConvert.ToUserValueWithDecimalPlaces(_model.TSolSimulationOutput.EnergieHKHT.YearlyValue
						+ _model.TSolSimulationOutput.EnergieHKNT.YearlyValue
						+ _model.TSolSimulationOutput.EnergieTWW.YearlyValue, Quantity.ThermischeEnergie, 0);
					unit = UnitConvert.GetStandardUnit(Quantity.ThermischeEnergie).Symbol;
				}
				t.AddRow(datenherkunft, text, unit, "", "");
			}
			else
				t.AddRow(RS_KeineVerguetungenDefiniert, "", "", "", "");

			t.Save();
		}

		/// <summary>
		/// Adds one diagram per selected profile. Each name in the report profile is looked up in
		/// the user and predefined lists, and every enabled match is added, so a name in both lists
		/// yields two diagrams, the user one first. With no match the section writes nothing, not
		/// even its heading.
		/// </summary>
		private void ReportDiagramme()
		{
			//Optionale Diagramme
			ProfilListe predefinedProfiles = ProfilListe.LoadPredefinedProfiles(Preferences.InstallationGraphProfilesPath, _project.Model.Results);
			ProfilListe userProfiles = ProfilListe.LoadUserDefinedProfiles(Preferences.UserGraphProfilesPath, _project.Model.Results);
			// One builder is reused; Clear resets it before each profile.
			DiagramBuilder diagBuilder = new DiagramBuilder();
			int cnt;

			List<Profil> reportProfils = new List<Profil>();

			foreach (string profilname in _profile.BerichtDiagrammProfilNamen)
			{
				if (userProfiles.HasProfil(profilname) && userProfiles.IsEnabled(profilname))
				{
					reportProfils.Add(userProfiles.GetProfil(profilname));
				}
				if (predefinedProfiles.HasProfil(profilname) && predefinedProfiles.IsEnabled(profilname))
				{
					reportProfils.Add(predefinedProfiles.GetProfil(profilname));
				}
			}

			if (reportProfils.Count == 0)
				return;

			_docxDok.Text(RS_Diagramme, HEADING1);
			cnt = 1;
			foreach (Profil profil in reportProfils)
			{
				//Daten ins Diagramm einfügen
				diagBuilder.Clear();
				// A series is drawn only when both its result and its result info exist; others
				// are skipped, so a diagram can end up with fewer series.
				foreach (ProfilDatenreihe pdreihe in profil.Datenreihen)
				{
					Result result = _model.Results.GetResult(pdreihe.Path);
					ResultInfo resultInfo = ResultsInfoManager.GetResultInfo(pdreihe.Path);

					if (result != null && resultInfo != null)
					{
						diagBuilder.AddDatenreihe(pdreihe.Path, result.Daten);
						diagBuilder.SetColor(pdreihe.Path, pdreihe.Color);
						diagBuilder.SetDiagramType(pdreihe.Path, pdreihe.DiagramType);
						diagBuilder.SetLegendeLabel(pdreihe.Path, resultInfo.Gruppe.Name.Dp() + ": " + resultInfo.Name);
					}
				}

				// Range, resolution and start time are set after all series are added and before
				// PrepareDiagram.
				diagBuilder.PrepareAnzeigebereich(profil.Anzeigebereich, profil.Aufloesung);
				diagBuilder.StartTime = profil.Startzeit;
				diagBuilder.PrepareDiagram();

				// Rendered at 1400 x 900 with factor 3.
				DrawingSize d = new DrawingSize(1400, 900);
				// The literal "Heading1" is the same name as HEADING1.
				_docxDok.Text(profil.Name, "Heading1");
				_docxDok.AddImage((Bitmap)diagBuilder.GetBitmap(d, 3));

				// A page break follows every second diagram unless it was the last one; otherwise
				// a newline. With three profiles: newline, page break, newline.
				if (cnt % 2 == 0 && reportProfils.Count > cnt)
					_docxDok.NewPage();
				else
					_docxDok.Newline();

				cnt++;
			}
		}

		/// <summary>
		/// Component section in fixed order: heat pump with lock times, boiler if present, heat
		/// source, storages, collector, PV; the last three check their own presence flags.
		/// </summary>
		private void ReportAnlagenkomponenten()
		{
			_docxDok.Text(RS_Anlagenkomponenten, HEADING1);

			ReportAnlagenKomponenteWP();

			if (_model.WpAnlageInfo.HasBoiler)
				ReportAnlagenKomponenteKessel();

			ReportAnlagenKomponenteQuelle();

			ReportAnlagenKomponenteSpeicher();

			ReportAnlagenKomponenteKollektor();

			ReportAnlagenKomponentePhotoVoltaik();
		}

		/// <summary>
		/// Boiler table with manufacturer, type, construction and rated power; the title is marked
		/// user-defined when the data set is. The legal yes/no row appears only when the
		/// upper-cased GUI language code equals EnergieSparen.Strings.deutsch.
		/// </summary>
		private void ReportAnlagenKomponenteKessel()
		{
			_docxDok.Newline();
			KesselInfo kesselInfo = _model.KesselInfo;

			string text, unit;
			string kesselTitel = RS_Kessel;

			if (kesselInfo.Werte.UserDefined) kesselTitel += $" ({RS_Benutzerdefiniert})";

			_docxDok.Text(kesselTitel, HEADING2);

			DocxTable table = NewTablePropertiesStyle(3);

			table.AddRow(RS_HerstellerDP, kesselInfo.Werte.Hersteller, string.Empty, "", "");
			table.AddRow(RS_Komponententyp, kesselInfo.Werte.Name, string.Empty, "", "");
			table.AddRow(RS_BauartDp, DatabaseHelper.NachheizungsKennungTranslated(kesselInfo.Werte), string.Empty, "", "");

			kesselInfo.Nennleistung.GetGuiTextAndUnit(out text, out unit);
			table.AddRow(RS_Nennleistung.Dp(), text, unit, "", "");

			//Gesetz-Kurzforum "Bedarfsdeckung mit Erneuerbaren Energien"
			if (_options.GUISpracheTwoLetterCode.ToUpper() == EnergieSparen.Strings.deutsch)
			{
				table.AddRow(RS_KesselErfuelltGesetz.Dp(), _model.GesetzeInfo.Werte.KesselIstErneuerbarerWaermeerzeuger ? RS_Jaklein : RS_Neinklein, string.Empty, "", "");
			}
			table.Save();
		}

		/// <summary>
		/// Heat-pump table followed by the lock-time table. Heating-rod power is skipped for purely
		/// electric operation; switch-off temperatures depend on the mode: monoenergetic modes show
		/// when the rod or heat pump stops, bivalent modes when the boiler or heat pump stops.
		/// </summary>
		private void ReportAnlagenKomponenteWP()
		{
			string text, unit;
			WaermepumpeInfo wpInfo = _model.WaermepumpeInfo;
			string titelText = RS_Waermepumpe;
			if (wpInfo.WpWerte.UserDefined) titelText = titelText + $" ({RS_Benutzerdefiniert})";

			_docxDok.Text(titelText, HEADING2);

			DocxTable t = NewTablePropertiesStyle(3);

			t.AddRow(RS_HerstellerDP, wpInfo.WpWerte.Hersteller, string.Empty, "", "");
			t.AddRow(RS_Komponententyp, wpInfo.WpWerte.Name, string.Empty, "", "");
			t.AddRow(RS_BauartDp, wpInfo.MediumText, string.Empty, "", "");

			wpInfo.Nennheizleistung.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_WaermepumpeNennheizleistung, text, unit, "", "");

			wpInfo.ElektrischeNennleistung.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_WaermepumpeElektrischeNennleistung, text, unit, "", "");

			if (_anlageInfo.Werte.Betriebsweise != WpBetriebsweise.ElektrischAngetriebene_WP)
			{
				wpInfo.LeistungZusatzheizer.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_WaermepumpeLeistungHeizstab, text, unit, "", "");
			}

			t.AddRow(RS_WaermepumpeBetriebsweise, LocalizedWpBetriebsweise.Localized(_model.WpAnlageInfo.Werte.Betriebsweise), string.Empty, "", "");

			if (_anlageInfo.Werte.Betriebsweise.IsMonoenergetisch())
			{
				if (_anlageInfo.Werte.Betriebsweise == WpBetriebsweise.Alternativ_WP_Zusatzheizer || _anlageInfo.Werte.Betriebsweise == WpBetriebsweise.Parallel_WP_Zusatzheizer)
				{
					_anlageInfo.TempZusatzheizungAusUeber.GetGuiTextAndUnit(out text, out unit);
					t.AddRow(RS_HeizstabAusserBetriebUeber, text, unit, "", "");
				}
				if (_anlageInfo.Werte.Betriebsweise == WpBetriebsweise.WP_oder_Zusatzheizer_oder_Parallel)
				{
					_anlageInfo.TempWpAusUnterMitHeizstab.GetGuiTextAndUnit(out text, out unit);
					t.AddRow(RS_WaermepumpeAusserBetriebUnter, text, unit, "", "");
				}
			}

			if (_anlageInfo.Werte.Betriebsweise.IsBivalent())
			{
				if (_anlageInfo.Werte.Betriebsweise == WpBetriebsweise.Alternativ_WP_Kessel || _anlageInfo.Werte.Betriebsweise == WpBetriebsweise.Parallel_WP_Kessel)
				{
					_anlageInfo.TempKesselAusUeber.GetGuiTextAndUnit(out text, out unit);
					t.AddRow(RS_KesselAusserBetriebUeber, text, unit, "", "");
				}
				if (_anlageInfo.Werte.Betriebsweise == WpBetriebsweise.WP_oder_Kessel_oder_Parallel)
				{
					_anlageInfo.TempWpAusUnterMitKessel.GetGuiTextAndUnit(out text, out unit);
					t.AddRow(RS_WaermepumpeAusserBetriebUnter, text, unit, "", "");
				}
			}

			//BAFA-Kurzforum "Bedarfsdeckung mit Erneuerbaren Energien"
			if (_options.GUISpracheTwoLetterCode.ToUpper() == EnergieSparen.Strings.deutsch)
			{
				// In the German GUI the BAFA listing flag and the GEG verdict are added; the
				// verdict uses a fresh calculation with the VDI JAZ and the same >= 1 rule as the
				// federal proof.
				t.AddRow(RS_BAFAFoerderungswuerdigeWP, wpInfo.WpWerte.FromBafaListe ? RS_Jaklein : RS_Neinklein, string.Empty, "", "");

				BerechnungenGEG gegBerechnungen = new BerechnungenGEG(_model, _vdiBerechnungen.JAZ_gesamt);
				t.AddRow(RS_WpErfuelltAnforderungNachGEG.Dp(), gegBerechnungen.ErfuellungsgradWP >= 1 ? RS_Jaklein : RS_Neinklein, "", "", "");
			}

			t.Save();

			_docxDok.Newline();
			_docxDok.Text(RS_Sperrzeiten, HEADING2);

			t = NewTablePropertiesStyle(3);

			// Lock times are nested: the second is read only when the first is set, the third only
			// when the second is set. A first without a second adds a no-further-lock-times row;
			// no first adds a no-lock-times row.
			if (_model.TarifeInfo.Werte.MitSperrzeit1)
			{
				DateTimeHelper.ToHourAndMinute(_model.TarifeInfo.Werte.Sperrzeit1Beginn, out int hour, out int minute);
				DateTime begin = new DateTime(2000, 1, 1, hour, minute, 0);

				DateTimeHelper.ToHourAndMinute(_model.TarifeInfo.Werte.Sperrzeit1Ende, out hour, out minute);
				DateTime end = new DateTime(2000, 1, 1, hour, minute, 0);

				string zeit = begin.ToString(DateTimeHelper.HourAndMinuteFormatPattern()) + RS_Bis + end.ToString(DateTimeHelper.HourAndMinuteFormatPattern());

				t.AddRow(RS_ErsteSperrzeitVon, zeit, string.Empty, "", "");

				if (_model.TarifeInfo.Werte.MitSperrzeit2)
				{
					DateTimeHelper.ToHourAndMinute(_model.TarifeInfo.Werte.Sperrzeit2Beginn, out hour, out minute);
					begin = new DateTime(2000, 1, 1, hour, minute, 0);
					DateTimeHelper.ToHourAndMinute(_model.TarifeInfo.Werte.Sperrzeit2Ende, out hour, out minute);
					end = new DateTime(2000, 1, 1, hour, minute, 0);
					zeit = begin.ToString(DateTimeHelper.HourAndMinuteFormatPattern()) + " " + RS_Bis + " " + end.ToString(DateTimeHelper.HourAndMinuteFormatPattern());

					t.AddRow(RS_ZweiteSperrzeitVon, zeit, string.Empty, "", "");

					if (_model.TarifeInfo.Werte.MitSperrzeit3)
					{
						DateTimeHelper.ToHourAndMinute(_model.TarifeInfo.Werte.Sperrzeit3Beginn, out hour, out minute);
						begin = new DateTime(2000, 1, 1, hour, minute, 0);

						DateTimeHelper.ToHourAndMinute(_model.TarifeInfo.Werte.Sperrzeit3Ende, out hour, out minute);
						end = new DateTime(2000, 1, 1, hour, minute, 0);

						zeit = begin.ToString(DateTimeHelper.HourAndMinuteFormatPattern()) + " " + RS_Bis + " "
								+ end.ToString(DateTimeHelper.HourAndMinuteFormatPattern());

						t.AddRow(RS_DritteSperrzeitVon, zeit, string.Empty, "", "");
					}
				}
				else
				{
					t.AddRow(RS_KeineWeiterenSperrzeitenDefiniert, "", "", "", "");
				}
			}
			else
			{
				t.AddRow(RS_KeineSperrzeitenDefiniert, "", "", "", "");
			}

			t.Save();
		}

		/// <summary>
		/// Dispatches on the source type to the matching table; Erdreich and any other unlisted
		/// type add only the newline.
		/// </summary>
		private void ReportAnlagenKomponenteQuelle()
		{
			_docxDok.Newline();

			switch (_model.WaermequelleInfo.QuellenTyp)
			{
				// The ground section describes the ground collector (ErdwaermekollektorInfo).
				case WaermequellenTyp.Erdwaermekollektoren:
					ReportAnlagenKomponenteQuelle_Erdreich();
					break;
				case WaermequellenTyp.Grundwasser:
					ReportAnlagenKomponenteQuelle_Grundwasser();
					break;
				case WaermequellenTyp.Aussenluft:
					ReportAnlagenKomponenteQuelle_Luft();
					break;
				case WaermequellenTyp.Abwasser:
					ReportAnlagenKomponenteQuelle_Abwasser();
					break;
				default:
					return;
			}

		}

		/// <summary>
		/// Groundwater table: minimum and maximum temperatures with dates, well pump power, then
		/// flows that depend on the heat-pump medium.
		/// </summary>
		private void ReportAnlagenKomponenteQuelle_Grundwasser()
		{
			GrundwasserInfo grundwasserInfo = (GrundwasserInfo)_model.WaermequelleInfo;
			string brunnenTitel = RS_Grundwasser;
			// The second check always holds inside this method. The title gets the
			// intermediate-circuit tag whenever the heat pump is a brine/water one.
			if (_model.WaermepumpeInfo.Medium == WpMedienTyp.Sole && _model.WaermequelleInfo.QuellenTyp == WaermequellenTyp.Grundwasser)
			{
				brunnenTitel = brunnenTitel + ' ' + RS_MitZwischenkreisInKlammern;
			}
			_docxDok.Text(brunnenTitel, HEADING2);

			DocxTable t = NewTablePropertiesStyle(3);

			string text, unit;

			// TagMinTemperatur is a day of the year counted from 1, placed in the non-leap year
			// 1999: day 1 is 1 January, day 32 is 1 February. The maximum is dated six months
			// later, e.g. 15 February gives 15 August.
			DateTime d = new DateTime(1999, 1, 1).AddDays(grundwasserInfo.Werte.TagMinTemperatur - 1);
			grundwasserInfo.MinTemperatur.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_MinimaleGrundwassertemperatur, text + " " + unit + ", " + RS_DatumAm + ' ' + d.ToString(DateTimeHelper.DayMonthFormatPattern()), string.Empty, "", "");

			grundwasserInfo.MaxTemperatur.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_MaximaleGrundwassertemperatur, text + " " + unit + ", " + RS_DatumAm + ' ' + d.AddMonths(6).ToString(DateTimeHelper.DayMonthFormatPattern()), string.Empty, "", "");

			grundwasserInfo.NennleistungGrundwasserpumpe.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_GrundwasserpumpeLeistungImDauerbetriebDp, text, unit, "", "");

			// A brine/water heat pump (intermediate circuit) is cast to its type, otherwise to
			// water/water.
			if (_model.WaermepumpeInfo.Medium == WpMedienTyp.Sole)
			{
				WpSoleWasserInfo spWpInfo = (WpSoleWasserInfo)_model.WaermepumpeInfo;

				spWpInfo.VolumenstromNennQuelle.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_VolumenstromGrundwasserpumpe, text, unit, "", "");

				spWpInfo.NennleistungSolepumpe.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_NennleistungSolepumpe, text, unit, "", "");

				grundwasserInfo.TemperaturabsenkungZwischenkreis.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_TemperaturabsenkungAmZwischenkreis, text, unit, "", "");
			}
			else
			{
				WpWasserWasserInfo wwWpInfo = (WpWasserWasserInfo)_model.WaermepumpeInfo;

				wwWpInfo.VolumenstromNennQuelle.GetGuiTextAndUnit(out text, out unit);
				t.AddRow(RS_VolumenstromGrundwasserpumpe, text, unit, "", "");
			}
			t.Save();
		}

		/// <summary>
		/// Ground-collector table: area, laying and groundwater depths, brine pump, glycol share
		/// and soil properties. Both casts require an ErdwaermekollektorInfo source and a
		/// WpSoleWasserInfo heat pump; any other types make them throw InvalidCastException.
		/// </summary>
		private void ReportAnlagenKomponenteQuelle_Erdreich()
		{
			ErdwaermekollektorInfo erdsonde = (ErdwaermekollektorInfo)_model.WaermequelleInfo;
			WpSoleWasserInfo solWPInfo = (WpSoleWasserInfo)_model.WaermepumpeInfo;
			_docxDok.Text(RS_Erdwaermekollektor, HEADING2);

			string text, unit;

			DocxTable t = NewTablePropertiesStyle(3);

			erdsonde.Flaeche.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_Flaeche, text, unit, "", "");

			erdsonde.Verlegetiefe.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_Verlegetiefe, text, unit, "", "");

			erdsonde.Grundwassertiefe.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_Grundwassertiefe, text, unit, "", "");

			solWPInfo.NennleistungSolepumpe.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_NennleistungSolepumpe, text, unit, "", "");

			solWPInfo.VolumenstromNennQuelle.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_VolumenstromSolepumpe, text, unit, "", "");

			erdsonde.AnteilGlykol.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_Glykolanteil, text, unit, "", "");

			t.AddRow(RS_Bodenart, erdsonde.BodenartInfo.Werte.Name, string.Empty, "", "");

			erdsonde.BodenartInfo.Waermekapazitaet.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_SpezWaermekapazitaet, text, unit, "", "");

			erdsonde.BodenartInfo.Leitfaehigkeit.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_Leitfaehigkeit, text, unit, "", "");

			erdsonde.BodenartInfo.Wasseranteil.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_Wasseranteil, text, unit, "", "");

			t.Save();
		}

		/// <summary>
		/// Casts the source to ErdwaermesondeInfo and the heat pump to WpSoleWasserInfo, then lists
		/// borehole count, depth and diameter, specific extraction power, construction, fill
		/// material, brine pump data and undisturbed ground temperature.
		/// </summary>
		private void ReportAnlagenKomponenteQuelle_Abwasser()
		{
			ErdwaermesondeInfo erdwaermesondeInfo = (ErdwaermesondeInfo)_model.WaermequelleInfo;
			WpSoleWasserInfo solWPInfo = (WpSoleWasserInfo)_model.WaermepumpeInfo;

			_docxDok.Text(RS_ErdsondeErdwaermesonde, HEADING2);

			string text, unit;

			DocxTable t = NewTablePropertiesStyle(3);

			t.AddRow(RS_ErdsondeAnzahlBohrungen, erdwaermesondeInfo.Werte.AnzahlBohrungen.ToString(), string.Empty, "", "");

			erdwaermesondeInfo.Bohrtiefe.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_ErdsondeBohrtiefe, text, unit, "", "");

			erdwaermesondeInfo.Bohrlochdurchmesser.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_ErdsondeBohrlochdurchmesser, text, unit, "", "");

			erdwaermesondeInfo.SpezEntzugsleistung.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_ErdsondeSpezifischeEntzugsleistung, text, unit, "", "");

			t.AddRow(RS_ErdsondeBauart, LocalizedErdsondeBauart.Localized(erdwaermesondeInfo.Werte.Bauart), string.Empty, "", "");

			t.AddRow(RS_ErdsondeFuellmaterial, LocalizedErdsondeFuellmaterial.Localized(erdwaermesondeInfo.Werte.Fuellmaterial), string.Empty, "", "");

			solWPInfo.NennleistungSolepumpe.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_NennleistungSolepumpe, text, unit, "", "");

			solWPInfo.VolumenstromNennQuelle.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_VolumenstromSolepumpe, text, unit, "", "");

			erdwaermesondeInfo.ErdreichTemperatur.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_ErdsondeUngestoerteErdreichtemperatur, text, unit, "", "");

			t.Save();
		}

		/// <summary>
		/// Fan table for air heat pumps; the cast requires a WpLuftWasserInfo heat pump.
		/// </summary>
		private void ReportAnlagenKomponenteQuelle_Luft()
		{
			string text, unit;

			_docxDok.Text(RS_LuftWPVentilator, HEADING2);

			WpLuftWasserInfo lwWPInfo = (WpLuftWasserInfo)_model.WaermepumpeInfo;

			DocxTable t = NewTablePropertiesStyle(3);

			lwWPInfo.NennleistungVentilator.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_LuftWPVentilatorNennleistung, text, unit, "", "");

			lwWPInfo.VolumenstromNennQuelle.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_LuftWPVentilatorNennvolumenstrom, text, unit, "", "");

			t.Save();
		}

		/// <summary>
		/// Collector table, only with a collector: product data, Solar Keymark, count, total gross
		/// and reference areas, tilt, orientation and azimuth.
		/// </summary>
		private void ReportAnlagenKomponenteKollektor()
		{
			if (!_model.WpAnlageInfo.HasCollector) return;

			_docxDok.Newline();

			string text, unit;

			KollektorInfo kollektorInfo = _model.KollektorInfo;
			KollektorkreisInfo kollektorkreisInfo = _model.KollektorkreisInfo;

			_docxDok.Text(RS_Solarkreis, (HEADING2));

			DocxTable t = NewTablePropertiesStyle(3);

			t.AddRow(RS_HerstellerDP, kollektorInfo.Werte.Hersteller, string.Empty, "", "");
			t.AddRow(RS_Komponententyp, kollektorInfo.Werte.Name, string.Empty, "", "");
			t.AddRow(RS_KollektorBauart, kollektorInfo.Bauart(), string.Empty, "", "");
			t.AddRow(RS_KollektorIstSolarKeymarkZertifiziert, kollektorInfo.Werte.HatSolarKeymark ? RS_Jaklein : RS_Neinklein, "", "", "");
			t.AddRow(RS_KollektorAnzahl_, kollektorkreisInfo.Werte.Anzahl.ToString(), string.Empty, "", "");

			// Total area is count times per-collector area with two decimals, e.g. 6 collectors of
			// 2.3 give 13.80.
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(kollektorkreisInfo.Werte.Anzahl * kollektorInfo.Werte.Bruttoflaeche,
				Quantity.Flaeche, 2, out text, out unit, CultureInfo.CurrentCulture);
			t.AddRow(RS_KollektorBruttoflaecheGesamt, text, unit, "", "");

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(kollektorkreisInfo.Werte.Anzahl * kollektorInfo.Werte.Bezugsflaeche,
				Quantity.Flaeche, 2, out text, out unit, CultureInfo.CurrentCulture);
			t.AddRow(RS_KollektorBezugsflaecheGesamt, text, unit, "", "");

			kollektorkreisInfo.Aufstellwinkel.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_KollektorAufstellwinkel, text, unit, "", "");

			kollektorkreisInfo.Ausrichtung.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_KollektorAusrichtungNordenOsten, text, unit, "", "");

			// AusrichtungZuAzimut returns radians; 360 / (2π) converts to degrees, rounded to an
			// integer, e.g. 0.5 rad gives 28.6 and prints 29. The unit cell reuses the unit text
			// returned for Ausrichtung.
			int azimut = (int)Math.Round(360f / (2 * Math.PI) * MeteoInfo.AusrichtungZuAzimut(kollektorkreisInfo.Werte.Ausrichtung, _model.MeteoInfo.Werte.GeoBreite));

			// Latitude 0 or above uses the south-north azimuth label, negative latitude the other
			// one.
			if (_model.MeteoInfo.Werte.GeoBreite >= 0f)
			{
				t.AddRow(RS_KollektorAzimutSuedenNorden, azimut.ToString(), unit, "", "");
			}
			else
			{
				t.AddRow(RS_KollektorAzimutNordenOsten, azimut.ToString(), unit, "", "");
			}
			t.Save();
		}

		/// <summary>
		/// PV table, only with PV: gross area, total peak power, tilt, orientation and azimuth
		/// computed as for the collector.
		/// </summary>
		private void ReportAnlagenKomponentePhotoVoltaik()
		{
			if (!_model.PhotovoltaikInfo.HasPhotovoltaics) return;

			_docxDok.Newline();

			string text, unit;

			PhotovoltaikInfo pvInfo = _model.PhotovoltaikInfo;

			_docxDok.Text(RS_Photovoltaikanlage, (HEADING2));

			DocxTable t = NewTablePropertiesStyle(3);

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(pvInfo.Bruttoflaeche, Quantity.Flaeche, 1, out text, out unit);
			t.AddRow($"{RS_Gesamtbruttoflaeche}{RS_Doppelpunkt}", text, unit, "", "");

			// Total power is module count times the module's MPP power, e.g. 20 modules at 400
			// give 8000 before unit conversion with one decimal.
			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(pvInfo.Werte.Anzahl * pvInfo.PvModul.MPP_Leistung, Quantity.ElektrischeLeistung, 1, out text, out unit);
			t.AddRow($"{RS_Gesamtleistung}{RS_Doppelpunkt}", text, unit, "", "");

			pvInfo.Aufstellwinkel.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_KollektorAufstellwinkel, text, unit, "", "");

			pvInfo.Ausrichtung.GetGuiTextAndUnit(out text, out unit);
			t.AddRow(RS_KollektorAusrichtungNordenOsten, text, unit, "", "");

			int azimut = (int)Math.Round(360f / (2 * Math.PI) * MeteoInfo.AusrichtungZuAzimut(pvInfo.Werte.Ausrichtung, _model.MeteoInfo.Werte.GeoBreite));

			if (_model.MeteoInfo.Werte.GeoBreite >= 0f)
			{
				t.AddRow(RS_KollektorAzimutSuedenNorden, azimut.ToString(), unit, "", "");
			}
			else
			{
				t.AddRow(RS_KollektorAzimutNordenOsten, azimut.ToString(), unit, "", "");
			}
			t.Save();
		}

		/// <summary>
		/// One table per storage, headed by its localized product class, with a newline between
		/// consecutive storages. The loop bound comes from Speicher.Count, the items from
		/// SpeicherListe.
		/// </summary>
		private void ReportAnlagenKomponenteSpeicher()
		{
			if (!_model.WpAnlageInfo.HasSpeicher) return;

			_docxDok.Newline();

			for (int i = 0; i < _model.Speicher.Count; i++)
			{
				if (i > 0)
					_docxDok.Newline();

				SpeicherInfo speicher = _model.Speicher.SpeicherListe[i];

				_docxDok.Text(LocalizedProductClass.Localized(speicher.Werte.ProductClass), HEADING2);

				DocxTable speicherTable = NewTablePropertiesStyle(3);

				speicherTable.AddRow(RS_HerstellerDP, speicher.Werte.Hersteller, string.Empty, "", "");
				speicherTable.AddRow(RS_Komponententyp, speicher.Werte.Name, string.Empty, "", "");

				// volumen and unit are reused for the standard-loss row.
				speicher.Volumen.GetGuiTextAndUnit(out string volumen, out string unit);
				speicherTable.AddRow(RS_SpeicherVolumen.Dp(), volumen, unit, "", "");

				speicher.Standardverlust.GetGuiTextAndUnit(out volumen, out unit);
				speicherTable.AddRow(RS_SpeicherVerluste.Dp(), volumen, unit, "", "");

				speicherTable.Save();
			}
		}

		/// <summary>
		/// Project inputs: climate, hot water if present, heating, in that order.
		/// </summary>
		private void ReportProjektvorgaben()
		{
			_docxDok.Text(RS_Vorgaben, HEADING1);
			ReportKlimadaten();
			ReportTrinkwarmwasser();
			ReportHeizung();
		}

		/// <summary>
		/// Disclaimer with the full program name inserted into the format resource.
		/// </summary>
		private void ReportDisclaimer()
		{
			_docxDok.Text(string.Format(RS_ProjektberichtDisclaimer, Preferences.ProgramNameFullGui), (TEXT));
		}

		/// <summary>
		/// Heating inputs: area, temperatures, low-temperature share, flow/return per circuit, then
		/// demand depending on how it was entered.
		/// </summary>
		private void ReportHeizung()
		{
			string value, unit, value2, unit2;
			HeizungInfo heizungInfo = _model.HeizungInfo;
			_docxDok.Text(RS_Heizung, (HEADING2));
			DocxTable t = NewTablePropertiesStyle(3);
			heizungInfo.BeheizteNutzflaeche.GetGuiTextAndUnit(out value, out unit);
			t.AddRow(RS_HeizungBeheizteNutzflaeche, value, unit, "", "");

			heizungInfo.Rauminnentemperatur.GetGuiTextAndUnit(out value, out unit);
			t.AddRow(RS_HeizungRauminnentemperatur, value, unit, "", "");

			heizungInfo.Heizgrenztemperatur.GetGuiTextAndUnit(out value, out unit);
			t.AddRow(RS_HeizungHeizgrenztemperatur, value, unit, "", "");

			heizungInfo.AnteilNT.GetGuiTextAndUnit(out value, out unit);
			t.AddRow(RS_HeizungAnteilNiedertemperaturkreis, value, unit, "", "");

			// Flow and return share one cell separated by a space and use the flow's unit; a
			// circuit appears only when its share is above zero.
			if (heizungInfo.Werte.AnteilNT > 0f)
			{
				heizungInfo.TVorlaufNT.GetGuiTextAndUnit(out value, out unit);
				heizungInfo.TRuecklaufNT.GetGuiTextAndUnit(out value2, out unit2);
				t.AddRow(RS_HeizungVorlaufRuecklaufNiedertemperaturkreis, value + " " + value2, unit, "", "");
			}
			if (heizungInfo.Werte.AnteilHT > 0f)
			{
				heizungInfo.TVorlaufHT.GetGuiTextAndUnit(out value, out unit);
				heizungInfo.TRuecklaufHT.GetGuiTextAndUnit(out value2, out unit2);
				t.AddRow(RS_HeizungVorlaufRuecklaufHochtemperaturkreis, value + " " + value2, unit, "", "");
			}

			// The entered quantity is listed first, the derived one after: entered heat load shows
			// the resulting annual sum, entered annual or monthly sums show the resulting heat
			// load. Any other input mode adds no demand rows.
			switch (heizungInfo.Werte.Bedarfseingabe)
			{
				case HeizungBedarfseingabe.Heizlast:
					t.AddRow(RS_HeizungArtBedarfsvorgabe, RS_HeizungHeizlast, string.Empty, "", "");
					heizungInfo.Heizlast.GetGuiTextAndUnit(out value, out unit);
					t.AddRow(RS_HeizungHeizlast + ":", value, unit, "", "");
					heizungInfo.ErzeugerabgabeJahressumme.GetGuiTextAndUnit(out value, out unit);
					t.AddRow(RS_HeizungResultierendeErzeugerabgabeJahressumme, value, unit, "", "");
					break;
				case HeizungBedarfseingabe.ErzeugerabgabeJahressumme:
					t.AddRow(RS_HeizungArtBedarfsvorgabe, RS_HeizungErzeugerabgabeJahressumme, string.Empty, "", "");
					heizungInfo.ErzeugerabgabeJahressumme.GetGuiTextAndUnit(out value, out unit);
					t.AddRow(RS_HeizungErzeugerabgabeJahressumme + ":", value, unit, "", "");
					heizungInfo.Heizlast.GetGuiTextAndUnit(out value, out unit);
					t.AddRow(RS_HeizungResultierendeHeizlast, value, unit, "", "");
					break;
				case HeizungBedarfseingabe.ErzeugerabgabeMonatswerte:
					t.AddRow(RS_HeizungArtBedarfsvorgabe, RS_HeizungErzeugerabgabeMonatswerte, string.Empty, "", "");
					heizungInfo.ErzeugerabgabeJahressumme.GetGuiTextAndUnit(out value, out unit);
					t.AddRow(RS_HeizungErzeugerabgabeJahressumme + ":", value, unit, "", "");
					heizungInfo.Heizlast.GetGuiTextAndUnit(out value, out unit);
					t.AddRow(RS_HeizungResultierendeHeizlast, value, unit, "", "");
					break;
			}
			t.Save();
		}

		/// <summary>
		/// Hot-water inputs, skipped without domestic hot water: daily use, target temperature,
		/// February and August cold-water temperatures, and circulation data when circulation is
		/// on.
		/// </summary>
		private void ReportTrinkwarmwasser()
		{
			if (!_model.WpAnlageInfo.HasDomesticHotWater) return;

			string value, unit;
			TrinkWarmwasserInfo tww = _model.TrinkWarmwasserInfo;
			_docxDok.Text(RS_Trinkwarmwasser, (HEADING2));
			DocxTable t = NewTablePropertiesStyle(3);

			tww.Tagesverbrauch.GetGuiTextAndUnit(out value, out unit);
			t.AddRow(RS_TrinkwarmwasserDurchschnittlicherTagesverbrauch, value, unit, "", "");

			tww.T_soll.GetGuiTextAndUnit(out value, out unit);
			t.AddRow(RS_TrinkwarmwasserTrinkwarmwasserSolltemperatur, value, unit, "", "");

			tww.T_KW_Februar.GetGuiTextAndUnit(out value, out unit);
			t.AddRow(RS_ProjektberichtTWWKaltwassertemperaturFebruar, value, unit, "", "");

			tww.T_KW_August.GetGuiTextAndUnit(out value, out unit);
			t.AddRow(RS_ProjektberichtTWWKaltwassertemperaturAugust, value, unit, "", "");

			if (_model.TrinkWarmwasserInfo.Werte.Zirkulation)
			{
				t.AddRow(RS_TrinkwarmwasserZirkulation, RS_TrinkwarmwasserZirkulationVorhanden, string.Empty, "", "");

				tww.Zirk_Laenge.GetGuiTextAndUnit(out value, out unit);
				t.AddRow(RS_EinfacheLaengeDesRohrnetzes.Dp(), value, unit, "", "");

				tww.Zirk_Spreizung.GetGuiTextAndUnit(out value, out unit);
				t.AddRow(RS_TemperaturspreizungVorRuecklauf.Dp(), value, unit, "", "");

				tww.Zirk_SpezVerluste.GetGuiTextAndUnit(out value, out unit);
				t.AddRow(RS_SpezVerluste.Dp(), value, unit, "", "");
			}
			else
			{
				t.AddRow(RS_TrinkwarmwasserZirkulation, RS_TrinkwarmwasserZirkulationNichrtVorhanden, string.Empty, "", "");
			}
			t.Save();
			_docxDok.Newline();
		}

		/// <summary>
		/// Climate table: data-set location, annual global radiation, longitude and latitude with
		/// two decimals plus a suffix chosen from each sign.
		/// </summary>
		private void ReportKlimadaten()
		{
			_docxDok.Text(RS_Klimadaten, (HEADING2));
			DocxTable t = NewTablePropertiesStyle(3);

			t.AddRow(RS_TrinkwarmwasserKlimadatensatz, _model.MeteoInfo.Werte.Standort, string.Empty, "", "");

			// Radiation is converted explicitly to kWh per m² without decimals and labelled with
			// that unit's symbol, regardless of user units.
			string text = UnitConvert.ToUserValueWithDecimalPlaces(_model.TSolSimulationOutput.JahressummeGlobalstrahlung.YearlyValue,
				Unit.KilowattstundenProQuadratmeter, 0, CultureInfo.CurrentCulture);
			string unit = Unit.KilowattstundenProQuadratmeter.Symbol;
			t.AddRow(RS_TrinkwarmwasserJahressummeGlobalstrahlung, text, unit, "", "");

			string rs_abkwestlichelaenge = RS_AbkOestlicheLaenge;
			if (_model.MeteoInfo.Werte.GeoLaenge >= 0)
				rs_abkwestlichelaenge = RS_AbkWestlicheLaenge;

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.MeteoInfo.Werte.GeoLaenge, Quantity.Winkel, 2, out text, out unit, CultureInfo.CurrentCulture);
			t.AddRow(RS_TrinkwarmwasserLaengengrad, text, unit + " " + rs_abkwestlichelaenge, "", "");

			string rs_abknorthern = RS_AbkSuedlicheBreite;
			// Latitude 0 or above gets the northern suffix, negative latitude the southern one.
			if (_model.MeteoInfo.Werte.GeoBreite >= 0)
				rs_abknorthern = RS_AbkNoerdlicheBreite;

			UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.MeteoInfo.Werte.GeoBreite, Quantity.Winkel, 2, out text, out unit, CultureInfo.CurrentCulture);
			t.AddRow(RS_TrinkwarmwasserBreitengrad, text, unit + " " + rs_abknorthern, "", "");

			t.Save();
			_docxDok.Newline();
		}
		#endregion
	}
}
