/*
 * Fills a results page with a plant's yearly simulation figures, VDI4650Berechnungen values,
 * photovoltaic splits and, for the "de-DE" localization code, heat-law compliance figures. It also
 * writes the page's few editable inputs back to the model. UpdateView first resets every optional
 * field to a placeholder, then fills only the rows that the plant's configuration applies to. That
 * configuration covers operating mode, collector, hot water, storage, photovoltaics and heat
 * source. UpdateGesamtergebnis runs ReadFromView, the main presenter's model check and UpdateView
 * in that order, so edits reach the model before the page is redrawn. UpdateWaermegesetze runs
 * only from the end of UpdateView and builds its BerechnungenGEG and BaWu objects from the
 * JAZ_gesamt value.
 */
using System;
using System.Globalization;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol
{
	public class SimulationsergebnissePagePresenter : AbstractPagePresenter
	{
		/// <summary>
		/// Casts the base view back to the page interface on every read. If the base view were of
		/// another type, this cast would throw InvalidCastException.
		/// </summary>
		private ISimulationsergebnissePageView View => (ISimulationsergebnissePageView)base.View;

		/// <summary>
		/// The base constructor runs before this body, so the typed View used by SetPresenter
		/// already reads the view passed in here.
		/// </summary>
		public SimulationsergebnissePagePresenter(int position, ISimulationsergebnissePageView view) : base(position, view)
		{
			// The page starts out enabled.
			IsEnabled = true;
			View.SetPresenter(this);
			// Caption and tooltip share one resource text. The three bitmaps are the button's
			// normal, hover and pressed images.
			_caption = Resources.RS_Results;
			TooltipForButton = Resources.RS_Results;
			_buttonBitmap = Resources.simulation;
			HoverButtonBitmap = Resources.simulation_ro;
			PressedButtonBitmap = Resources.simulation_ch;
		}

		/// <summary>
		/// Marks the page as depending on simulation output. UpdateView reads
		/// _model.TSolSimulationOutput directly.
		/// </summary>
		public override bool NeedsSimulation => true;

		/// <summary>
		/// Uses the help URL of the Arbeitsbereich type rather than one specific to this page.
		/// </summary>
		public override string HelpTopicId => HelpIDs.GetUrl(HelpIDs.UrlTypes.Arbeitsbereich);

		/// <summary>
		/// Copies the page's editable inputs into the model. The power share at the design outside
		/// temperature is written on every call. The apartment flag is written only when the plant
		/// has a collector. The boiler flag is written only for bivalent plants, the same condition
		/// under which UpdateWaermegesetze fills that checkbox.
		/// </summary>
		public override void ReadFromView()
		{
			// The local alias and _model.WpAnlageInfo are the same object, so both spellings below
			// reach the same data.
			WpAnlageInfo wpAnlageInfo = _model.WpAnlageInfo;
			_model.WpAnlageInfo.WpLeistungsanteilBeiNormaussentemp.SetUserValue(View.LeistungsanteilNormaussentemperatur);
			if (wpAnlageInfo.HasCollector)
			{
				_model.HeizungInfo.Werte.MehrAlsZweiWohnungen = View.MehrAlsZweiWohnungen;
			}
			if (wpAnlageInfo.IsBivalent)
			{
				_model.GesetzeInfo.Werte.KesselIstErneuerbarerWaermeerzeuger = View.KesselErfuelltGesetz;
			}
		}

		/// <summary>
		/// Returns true for every operating mode except monoenergetic, so the validator only runs
		/// when UpdateView has made the field editable.
		/// </summary>
		private bool CheckLeistungsanteilNormaussentemperatur()
		{
			bool isValid = true;
			if (_model.WpAnlageInfo.Werte.Betriebsweise.IsMonoenergetisch())
			{
				isValid = _model.WpAnlageInfo.Validator.CheckWpLeistungsanteilBeiNormaussentemp();
			}
			return isValid;
		}

		/// <summary>
		/// Redraws all results from the model. Later fields depend on earlier steps: the
		/// VDI4650Berechnungen result feeds both the displayed JAZ and the heat-law calculations.
		/// </summary>
		public override void UpdateView()
		{
			// An inactive page returns at once and its fields keep whatever they last showed.
			if (!IsActive)
			{
				return;
			}
			// In debug mode the balance check runs on the model before any field is written.
			if (DebugMode.IsActive)
			{
				Bilanz.TestAndShowMessage(_model);
			}
			// Shows the heat-law section again for now. It is hidden near the end of this method
			// unless the localization code is "de-DE".
			View.HideWaermegesetze(false);
			// Locals for the three model parts read most often below.
			TSolSimulationOutput tSolSimulationOutput = _model.TSolSimulationOutput;
			WpAnlageInfo wpAnlageInfo = _model.WpAnlageInfo;
			WaermequelleInfo waermequelleInfo = _model.WaermequelleInfo;
			// The three totals are the denominators for the share columns. waermeGeliefert is all
			// heat delivered (heat pump, boiler, solar, auxiliary heater). waermeGenutzt is all heat
			// used (both heating circuits plus hot water). energieVerbraucht is all energy consumed
			// (boiler fuel, heat-pump electricity, auxiliary heater, source pumps, solar-circuit
			// pump). For example, 6000 kWh from the heat pump out of waermeGeliefert = 8000 kWh is
			// shown as "(75 %)".
			double waermeGeliefert = tSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue + tSolSimulationOutput.EnergieKessel.YearlyValue + tSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue + tSolSimulationOutput.EnergieZusatzheizer.YearlyValue;
			double waermeGenutzt = tSolSimulationOutput.EnergieHKHT.YearlyValue + tSolSimulationOutput.EnergieHKNT.YearlyValue + tSolSimulationOutput.EnergieTWW.YearlyValue;
			double energieVerbraucht = tSolSimulationOutput.EnergieKesselBrennstoff.YearlyValue + tSolSimulationOutput.EnergieWpElek.YearlyValue + tSolSimulationOutput.EnergieZusatzheizer.YearlyValue + tSolSimulationOutput.Quellenpumpen.YearlyValue + tSolSimulationOutput.EnergieSolarkreisPumpe.YearlyValue;
			// Every optional value is set to the no-value placeholder before the branches run, so
			// a row a later branch skips never keeps a number from an earlier configuration. For
			// example, after the collector is removed, all solar rows show hyphens again.
			View.Jaz_Erzeugersystem = Resources.RS_NoValueHyphens;
			View.EnergieGeliefertVonSolarsystem = Resources.RS_NoValueHyphens;
			View.EnergieGeliefertVonZusatzheizer = Resources.RS_NoValueHyphens;
			View.EnergieTWW = Resources.RS_NoValueHyphens;
			View.EnergieGeliefertVomKessel = Resources.RS_NoValueHyphens;
			View.EnergieverbrauchZusatzheizer = Resources.RS_NoValueHyphens;
			View.EnergieverbrauchQuellenseitigePumpen = Resources.RS_NoValueHyphens;
			View.EnergieverbrauchSolarkreispumpe = Resources.RS_NoValueHyphens;
			View.EnergieverbrauchKessel = Resources.RS_NoValueHyphens;
			View.VerlusteRohreInnen = Resources.RS_NoValueHyphens;
			View.VerlusteRohreAussen = Resources.RS_NoValueHyphens;
			View.SolareDeckung = Resources.RS_NoValueHyphens;
			View.SolareDeckungTWW = Resources.RS_NoValueHyphens;
			View.EinstrahlungKollektorflaeche = Resources.RS_NoValueHyphens;
			View.AbgegebeneEnergieKollektoren = Resources.RS_NoValueHyphens;
			View.Systemnutzungsgrad = Resources.RS_NoValueHyphens;
			View.VerlusteZirkulation = Resources.RS_NoValueHyphens;
			View.VerlusteSpeicher = Resources.RS_NoValueHyphens;
			View.VerlusteSpeicherSolar = Resources.RS_NoValueHyphens;
			View.Jaz_VDI4650 = Resources.RS_NoValueHyphens;
			View.Jaz_VDI4650_Solar = Resources.RS_NoValueHyphens;
			View.Deckungsanteil = Resources.RS_NoValueHyphens;
			View.AbschalttemperaturWp = Resources.RS_NoValueHyphens;
			View.ErfuellungsgradWP = Resources.RS_NoValueHyphens;
			View.ErfuellungsgradSolar = Resources.RS_NoValueHyphens;
			View.ErfuellungsgradGesamt = Resources.RS_NoValueHyphens;
			View.BaWu_JAZWPausreichend_ja_nein = Resources.RS_NoValueHyphens;
			View.BaWu_ErfuellungsgradWP = Resources.RS_NoValueHyphens;
			View.BaWu_ErfuellungsgradSolar = Resources.RS_NoValueHyphens;
			View.BaWu_ErfuellungsgradGesamt = Resources.RS_NoValueHyphens;
			View.BaWu_GeliefertWp = Resources.RS_NoValueHyphens;
			View.BaWu_AnrechenbareWaermemengeWp = Resources.RS_NoValueHyphens;
			View.BaWu_Gesamtwaermebedarf = Resources.RS_NoValueHyphens;
			View.LeistungsanteilNormaussentemperatur = Resources.RS_NoValueHyphens;
			View.PhotovoltaikGelieferteEnergie = Resources.RS_NoValueHyphens;
			View.PhotovoltaikEigenverbrauch = Resources.RS_NoValueHyphens;
			View.PhotovoltaikNetzeinspeisung = Resources.RS_NoValueHyphens;
			View.ElektrischeEnergieVerbrauchGesamt = Resources.RS_NoValueHyphens;
			View.ElektrischeEnergieGedecktDurchPV = Resources.RS_NoValueHyphens;
			View.ElektrischeEnergieFremdbezug = Resources.RS_NoValueHyphens;
			View.PvAnWaermepumpe = Resources.RS_NoValueHyphens;
			View.PvAnHeizstab = Resources.RS_NoValueHyphens;
			View.PvAnQuellenpumpen = Resources.RS_NoValueHyphens;
			View.PvAnSolarkreispumpe = Resources.RS_NoValueHyphens;
			View.PhotovoltaikAutarkiegrad = Resources.RS_NoValueHyphens;
			View.NetzAnWaermepumpe = Resources.RS_NoValueHyphens;
			View.NetzAnHeizstab = Resources.RS_NoValueHyphens;
			View.NetzAnQuellenpumpen = Resources.RS_NoValueHyphens;
			View.NetzAnSolarkreispumpe = Resources.RS_NoValueHyphens;
			// Share columns are cleared to empty text rather than hyphens, so a row that is not
			// filled shows no parenthesised share at all.
			View.EnergieGeliefertVonWPAnteil = string.Empty;
			View.EnergieGeliefertVomKesselAnteil = string.Empty;
			View.EnergieGeliefertKollektorkreisAnteil = string.Empty;
			View.EnergieGeliefertHeizstabAnteil = string.Empty;
			View.EnergieHeizungAnteil = string.Empty;
			View.EnergieTWWAnteil = string.Empty;
			View.EnergieverbrauchWpAnteil = string.Empty;
			View.EnergieverbrauchQuellenseitigePumpenAnteil = string.Empty;
			View.EnergieverbrauchZusatzheizerAnteil = string.Empty;
			View.EnergieverbrauchKesselAnteil = string.Empty;
			View.EnergieverbrauchSolarkreispumpeAnteil = string.Empty;
			View.PvAnWaermepumpeAnteil = string.Empty;
			View.PvAnHeizstabAnteil = string.Empty;
			View.PvAnQuellenpumpenAnteil = string.Empty;
			View.PvAnSolarkreispumpeAnteil = string.Empty;
			View.PhotovoltaikEigenverbrauchAnteil = string.Empty;
			View.PhotovoltaikNetzeinspeisungAnteil = string.Empty;
			View.ElektrischeEnergieGedecktDurchPVAnteil = string.Empty;
			View.ElektrischeEnergieFremdbezugAnteil = string.Empty;
			View.NetzAnWaermepumpeAnteil = string.Empty;
			View.NetzAnHeizstabAnteil = string.Empty;
			View.NetzAnQuellenpumpenAnteil = string.Empty;
			View.NetzAnSolarkreispumpeAnteil = string.Empty;
			// Both heat-pump JAZ values are filled in every configuration and are not part of the
			// reset above. Format "0.0" uses the current culture's decimal separator.
			View.Jaz_Waermepumpe = tSolSimulationOutput.JAZWaermepumpe.YearlyValue.ToString("0.0");
			View.Jaz_Waermepumpenanlage = tSolSimulationOutput.JAZWaermepumpenanlage.YearlyValue.ToString("0.0");
			// Energies are shown in kWh with no decimals and the current culture.
			View.EnergieGeliefertVonWP = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
			View.EnergieverbrauchWp = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieWpElek.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
			View.EnergieHeizung = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieHKHT.YearlyValue + tSolSimulationOutput.EnergieHKNT.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
			// The fraction is passed with Unit.Prozent. For example, HKHT 5000 plus HKNT 4000
			// against waermeGenutzt 12000 gives 0.75, shown as "(75 %)". A zero denominator yields
			// NaN or infinity in double division rather than an exception.
			View.EnergieHeizungAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces((tSolSimulationOutput.EnergieHKHT.YearlyValue + tSolSimulationOutput.EnergieHKNT.YearlyValue) / waermeGenutzt, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
			View.EnergieGeliefertVonWPAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue / waermeGeliefert, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
			View.EnergieverbrauchWpAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieWpElek.YearlyValue / energieVerbraucht, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
			// Source-side pump rows appear only when the heat source reports auxiliary energy;
			// otherwise they keep the placeholder.
			if (_model.WaermequelleInfo.HasAuxiliaryEnergy)
			{
				View.EnergieverbrauchQuellenseitigePumpen = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.Quellenpumpen.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.EnergieverbrauchQuellenseitigePumpenAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.Quellenpumpen.YearlyValue / energieVerbraucht, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
			}
			// Bivalent plants show boiler rows. Other modes except monovalent show
			// auxiliary-heater rows. Monovalent plants show neither.
			if (wpAnlageInfo.Werte.Betriebsweise.IsBivalent())
			{
				View.EnergieGeliefertVomKessel = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieKessel.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.EnergieGeliefertVomKesselAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieKessel.YearlyValue / waermeGeliefert, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
				View.EnergieverbrauchKessel = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieKesselBrennstoff.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.EnergieverbrauchKesselAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieKesselBrennstoff.YearlyValue / energieVerbraucht, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
			}
			else if (wpAnlageInfo.Werte.Betriebsweise != WpBetriebsweise.Monovalent)
			{
				// The auxiliary heater's delivered and consumed energy are shown as the same
				// number. Only the two shares differ, because one is taken against heat delivered
				// (waermeGeliefert) and the other against energy consumed (energieVerbraucht).
				string text2 = (View.EnergieGeliefertVonZusatzheizer = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieZusatzheizer.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture));
				// The consumption row receives the same formatted text as the delivery row.
				View.EnergieverbrauchZusatzheizer = text2;
				View.EnergieGeliefertHeizstabAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieZusatzheizer.YearlyValue / waermeGeliefert, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
				View.EnergieverbrauchZusatzheizerAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieZusatzheizer.YearlyValue / energieVerbraucht, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
			}
			// Circulation losses need both hot water and an active circulation setting.
			if (wpAnlageInfo.HasDomesticHotWater && _model.TrinkWarmwasserInfo.Werte.Zirkulation)
			{
				View.VerlusteZirkulation = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.VerlusteZirkulation.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
			}
			// The hot-water share is taken against waermeGenutzt, alongside the heating share
			// above.
			if (wpAnlageInfo.HasDomesticHotWater)
			{
				View.EnergieTWW = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieTWW.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.EnergieTWWAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieTWW.YearlyValue / waermeGenutzt, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
			}
			// Storage losses add the first and second storage. The solar part of those losses is
			// shown only when there is also a collector.
			if (wpAnlageInfo.HasSpeicher)
			{
				View.VerlusteSpeicher = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.VerlusteErsterSpeicher.YearlyValue + tSolSimulationOutput.VerlusteZweiterSpeicher.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				if (wpAnlageInfo.HasCollector)
				{
					View.VerlusteSpeicherSolar = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.VerlusteErsterSpeicherSolar.YearlyValue + tSolSimulationOutput.VerlusteZweiterSpeicherSolar.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				}
			}
			// Only monoenergetic plants let the user edit the power share. The model value is
			// formatted with 0 decimals through the overload without a culture argument. Other
			// modes show read-only hyphens.
			if (wpAnlageInfo.Werte.Betriebsweise.IsMonoenergetisch())
			{
				View.LeistungsanteilNormaussentemperaturIsEditable = true;
				View.LeistungsanteilNormaussentemperatur = UnitConvert.ToUserValueWithDecimalPlaces(_model.WpAnlageInfo.Werte.WpLeistungsanteilBeiNormaussentemp, Unit.Prozent, 0);
			}
			else
			{
				View.LeistungsanteilNormaussentemperaturIsEditable = false;
				View.LeistungsanteilNormaussentemperatur = Resources.RS_NoValueHyphens;
			}
			// For non-monoenergetic modes this flag is always true, because the check returns true
			// without validating.
			View.LeistungsanteilNormaussentemperatur_Valid = CheckLeistungsanteilNormaussentemperatur();
			// The calculator is built from the current model on each redraw. Calculate runs only
			// when the power-share check passes. Otherwise the DeckungsanteilAlpha and JAZ_gesamt
			// values read below come from an object on which Calculate was not called.
			VDI4650Berechnungen vDI4650Berechnungen = new VDI4650Berechnungen(new VDI4650Eingaben(_model));
			if (CheckLeistungsanteilNormaussentemperatur())
			{
				vDI4650Berechnungen.Calculate();
			}
			// For a ground source, the minimum value is split into a number with 1 decimal and its
			// unit through the out parameters. For other sources, the value shows hyphens and the
			// unit label is empty.
			if (waermequelleInfo.QuellenTyp.IsErdreich())
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.TSolSimulationOutput.MainInfo.ThetaScInMin, Quantity.Temperatur, 1, out var wert, out var einheit);
				View.TempScInMin = wert;
				View.TempScInMin_Unit = einheit;
			}
			else
			{
				View.TempScInMin = Resources.RS_NoValueHyphens;
				View.TempScInMin_Unit = string.Empty;
			}
			// The coverage share is shown only in the same monoenergetic case in which Calculate
			// could have run.
			if (wpAnlageInfo.Werte.Betriebsweise.IsMonoenergetisch())
			{
				View.Deckungsanteil = UnitConvert.ToUserValueWithDecimalPlaces(vDI4650Berechnungen.DeckungsanteilAlpha, Unit.Prozent, 0);
			}
			// The heat pump's cut-off temperature is shown for modes that are neither parallel nor
			// monovalent.
			if (!wpAnlageInfo.Werte.Betriebsweise.IsParallel() && wpAnlageInfo.Werte.Betriebsweise != WpBetriebsweise.Monovalent)
			{
				View.AbschalttemperaturWp = UnitConvert.ToUserValueWithDecimalPlaces(wpAnlageInfo.AbschalttemperaturWP, Unit.Celsius, 0);
			}
			// The VDI 4650 JAZ is always filled. Its solar variant is filled only with a
			// collector.
			View.Jaz_VDI4650 = vDI4650Berechnungen.JAZ_gesamt.ToString("0.0");
			if (wpAnlageInfo.HasCollector)
			{
				View.Jaz_VDI4650_Solar = vDI4650Berechnungen.JAZ_gesamt_solar.ToString("0.0");
			}
			// All solar-system rows depend on a collector. Coverage and system efficiency use 1
			// decimal while energies use none.
			if (wpAnlageInfo.HasCollector)
			{
				View.EnergieGeliefertVonSolarsystem = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.Jaz_Erzeugersystem = tSolSimulationOutput.JAZErzeugersystem.YearlyValue.ToString("0.0");
				View.EnergieverbrauchSolarkreispumpe = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieSolarkreisPumpe.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.VerlusteRohreInnen = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.RohrverlusteInnen.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.VerlusteRohreAussen = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.RohrverlusteAussen.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.SolareDeckung = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.SolareDeckung.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture);
				View.Systemnutzungsgrad = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.Nutzungsgrad.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture);
				View.EinstrahlungKollektorflaeche = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.MainInfo.EinstrahlungKollektorflaeche, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				// The collector output is delivered solar heat plus the solar storage and pipe
				// losses. For example, 3000 + 200 + 100 + 150 + 50 gives 3500 kWh.
				View.AbgegebeneEnergieKollektoren = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue + tSolSimulationOutput.VerlusteErsterSpeicherSolar.YearlyValue + tSolSimulationOutput.VerlusteZweiterSpeicherSolar.YearlyValue + tSolSimulationOutput.RohrverlusteAussen.YearlyValue + tSolSimulationOutput.RohrverlusteInnen.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.EnergieGeliefertKollektorkreisAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue / waermeGeliefert, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
				View.EnergieverbrauchSolarkreispumpeAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(tSolSimulationOutput.EnergieSolarkreisPumpe.YearlyValue / energieVerbraucht, Unit.Prozent, 0, CultureInfo.CurrentCulture)})";
				if (wpAnlageInfo.HasDomesticHotWater)
				{
					View.SolareDeckungTWW = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.SolareDeckungTWW.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture);
				}
			}
			// PV figures come from _model.PvResults rather than from the heat simulation output.
			// Only the per-consumer shares further down divide by simulation values.
			if (_model.PhotovoltaikInfo.HasPhotovoltaics)
			{
				View.PhotovoltaikGelieferteEnergie = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergiePvErzeugt.YearlyValue, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.PhotovoltaikEigenverbrauch = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergieGedecktDurchPv, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.PhotovoltaikNetzeinspeisung = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergiePvUeberschuss, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.PhotovoltaikEigenverbrauchAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.Eigenverbrauchsanteil, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.PhotovoltaikNetzeinspeisungAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieElektrischNetzeinspeisungAnteil, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.ElektrischeEnergieVerbrauchGesamt = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergieElektrischVerbrauch, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.ElektrischeEnergieGedecktDurchPV = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergieGedecktDurchPv, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.ElektrischeEnergieFremdbezug = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergieElektrischFremdbezug, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.PhotovoltaikAutarkiegrad = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.Autarkiegrad, Unit.Prozent, 1, CultureInfo.CurrentCulture);
				// The share beside the PV-covered electricity is the Autarkiegrad value, the same
				// number shown in PhotovoltaikAutarkiegrad.
				View.ElektrischeEnergieGedecktDurchPVAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.Autarkiegrad, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.ElektrischeEnergieFremdbezugAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieElektrischFremdbezugAnteil, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.PvAnWaermepumpe = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergiePvAnWp, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.PvAnHeizstab = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergiePvAnHeizstab, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.PvAnQuellenpumpen = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergiePvAnQuellenpumpen, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.PvAnSolarkreispumpe = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergiePvAnSolarkreispumpe, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				// Each PV and grid share is taken against that consumer's own yearly electricity
				// use, not against energieVerbraucht. For example, 1500 kWh PV out of 4000 kWh heat-pump
				// electricity is shown as 37.5 %.
				View.PvAnWaermepumpeAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergiePvAnWp / tSolSimulationOutput.EnergieWpElek.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				// A consumer with no yearly electricity use makes the denominator zero here. For
				// example, an unused heater gives EnergieZusatzheizer 0, and the double division
				// yields NaN or infinity.
				View.PvAnHeizstabAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergiePvAnHeizstab / tSolSimulationOutput.EnergieZusatzheizer.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.PvAnQuellenpumpenAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergiePvAnQuellenpumpen / tSolSimulationOutput.Quellenpumpen.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.PvAnSolarkreispumpeAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergiePvAnSolarkreispumpe / tSolSimulationOutput.EnergieSolarkreisPumpe.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				// Grid supply to each consumer is shown beside the PV supply and divided by the
				// same per-consumer denominators.
				View.NetzAnWaermepumpe = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergieNetzAnWp, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.NetzAnHeizstab = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergieNetzAnHeizstab, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.NetzAnQuellenpumpen = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergieNetzAnQuellenpumpen, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.NetzAnSolarkreispumpe = UnitConvert.ToUserValueWithDecimalPlaces(_model.PvResults.EnergieNetzAnSolarkreispumpe, Unit.Kilowattstunde, 0, CultureInfo.CurrentCulture);
				View.NetzAnWaermepumpeAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieNetzAnWp / tSolSimulationOutput.EnergieWpElek.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.NetzAnHeizstabAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieNetzAnHeizstab / tSolSimulationOutput.EnergieZusatzheizer.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.NetzAnQuellenpumpenAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieNetzAnQuellenpumpen / tSolSimulationOutput.Quellenpumpen.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				View.NetzAnSolarkreispumpeAnteil = $"({UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.PvResults.EnergieNetzAnSolarkreispumpe / tSolSimulationOutput.EnergieSolarkreisPumpe.YearlyValue, Unit.Prozent, 1, CultureInfo.CurrentCulture)})";
				// These flags mark which consumers receive PV power. The heater additionally
				// requires a non-monovalent mode, matching the rule that monovalent plants show no
				// auxiliary-heater rows.
				View.MitPvFuerWaermepumpe = _model.PhotovoltaikInfo.Werte.Verbraucher.Waermepumpe;
				View.MitPvFuerHeizstab = _model.PhotovoltaikInfo.Werte.Verbraucher.Heizstab && _model.WpAnlageInfo.Werte.Betriebsweise != WpBetriebsweise.Monovalent;
				View.MitPvFuerQuellenpumpe = _model.PhotovoltaikInfo.Werte.Verbraucher.QuellenseitigePumpen;
				View.MitPvFuerSolarkreispumpe = _model.PhotovoltaikInfo.Werte.Verbraucher.Solarkreispumpe;
			}
			// The usable floor area is compared with the minimum building area before the region
			// check, and the result is applied only inside the "de-DE" branch.
			bool mindestflaecheErreicht = _model.HeizungInfo.Werte.BeheizteNutzflaeche >= BerechnungenGEG.MinGebaeudeflaeche;
			// The heat-law section stays visible only when the localization code is "de-DE". For any
			// other code it is hidden and the method ends here.
			View.HideWaermegesetze(!Preferences.Localization.TwoLetterCode.Equals("de-DE"));
			if (!Preferences.Localization.TwoLetterCode.Equals("de-DE"))
			{
				return;
			}
			// When the minimum area is not reached, the heat-law fields are disabled and not
			// recomputed. The fulfilment and BaWu rows then keep the hyphens set at the start of
			// this method.
			View.EnableWaermeGesetze = mindestflaecheErreicht;
			if (mindestflaecheErreicht)
			{
				// The same JAZ_gesamt that the page shows as the VDI 4650 value drives both
				// heat-law calculations.
				UpdateWaermegesetze(vDI4650Berechnungen.JAZ_gesamt);
			}
		}

		/// <summary>
		/// Fills the heat-law section from two calculation objects built from the model and the
		/// given JAZ: BerechnungenGEG first, then BaWu. It is called only from UpdateView for the
		/// "de-DE" code and when the minimum area is reached.
		/// </summary>
		private void UpdateWaermegesetze(double jaz)
		{
			WpAnlageInfo wpAnlageInfo = _model.WpAnlageInfo;
			WaermepumpeInfo waermepumpeInfo = _model.WaermepumpeInfo;
			TSolSimulationOutput tSolSimulationOutput = _model.TSolSimulationOutput;
			// A new calculation object is created on each redraw, so its results always reflect
			// the current model and jaz.
			BerechnungenGEG bERechnungenGEG = new BerechnungenGEG(_model, jaz);
			View.Gebauedenutzflaeche = _model.HeizungInfo.BeheizteNutzflaeche.GetGuiText();
			View.Waermequelle = bERechnungenGEG.WaermequelleText;
			// The specific heat demand is shown in kWh per square metre with no decimals.
			View.Gesamtwaermebedarf = UnitConvert.ToUserValueWithDecimalPlaces(bERechnungenGEG.SpezWaermebedarf, Unit.KilowattstundenProQuadratmeter, 0);
			View.AuslegungstemperaturHeizung = UnitConvert.ToUserValueWithDecimalPlaces(bERechnungenGEG.AuslegungstemperaturHeizung, Unit.Celsius, 1);
			View.MehrAlsZweiWohnungen = _model.HeizungInfo.Werte.MehrAlsZweiWohnungen;
			View.EnableSolaranlage = _model.WpAnlageInfo.HasCollector;
			// The comment text is chosen at a fulfilment degree of 1.0, that is 100 %. For
			// example, 0.98 selects the "not met" text.
			View.WpErfuellungsgradKommentar = ((bERechnungenGEG.ErfuellungsgradWP >= 1.0) ? TextExtensionMethods.P(Resources.RS_WpErfuelltAnforderungNachGEG) : TextExtensionMethods.P(Resources.RS_WpErfuelltAnforderungNachGegNicht));
			if (wpAnlageInfo.HasCollector)
			{
				// A collector without the certificate flag gets that message first, before the
				// area check. Otherwise the message depends on whether the area is sufficient, and
				// the available and required areas are inserted with one decimal each.
				if (!_model.KollektorInfo.Werte.HatSolarKeymark)
				{
					View.KollektorErfuellungsgradKommentar = Resources.RS_KollektorNichtSolarKeymarkZertifiziert;
				}
				else if (bERechnungenGEG.SolareFlaecheAusreichend)
				{
					View.KollektorErfuellungsgradKommentar = string.Format(Resources.RS_SolarkollektorausreichendMIthMaxFlaeche, bERechnungenGEG.SolareFlaeche.ToString("0.0"), bERechnungenGEG.NotwendigeSolareFlaeche.ToString("0.0"));
				}
				else
				{
					View.KollektorErfuellungsgradKommentar = string.Format(Resources.RS_SolarkollektorerhoehenMitMaxFlaeche, bERechnungenGEG.SolareFlaeche.ToString("0.0"), bERechnungenGEG.NotwendigeSolareFlaeche.ToString("0.0"));
				}
			}
			else
			{
				View.KollektorErfuellungsgradKommentar = Resources.RS_KeineSolaranlageVorhanden;
			}
			// The boiler checkbox and its comment follow the stored flag only for bivalent plants.
			// Other modes show the no-boiler text.
			if (wpAnlageInfo.IsBivalent)
			{
				View.KesselErfuelltGesetz = _model.GesetzeInfo.Werte.KesselIstErneuerbarerWaermeerzeuger;
				View.KesselErfuellungsgradKommentar = (_model.GesetzeInfo.Werte.KesselIstErneuerbarerWaermeerzeuger ? TextExtensionMethods.P(Resources.RS_KesselErfuelltGesetz) : TextExtensionMethods.P(Resources.RS_KesselErfuelltGesetzNicht));
			}
			else
			{
				View.KesselErfuellungsgradKommentar = Resources.RS_KesselNichtVorhanden;
			}
			// Fulfilment degrees are shown with their unit and no decimals.
			View.ErfuellungsgradWP = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenGEG.ErfuellungsgradWP, Unit.Prozent, 0);
			View.ErfuellungsgradSolar = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenGEG.ErfuellungsgradSolar, Unit.Prozent, 0);
			View.ErfuellungsgradKessel = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenGEG.ErfuellungsgradKessel, Unit.Prozent, 0);
			View.ErfuellungsgradGesamt = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenGEG.ErfuellungsgradGesamt, Unit.Prozent, 0);
			View.Heizgrenztemperatur = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.HeizungInfo.Werte.Heizgrenztemperatur, Unit.Celsius, 1);
			// The hint is enabled whenever the stored value is not exactly 285.15. Because this is
			// an exact double comparison, any rounding difference also enables it.
			View.EnableHinweisHeizgrenztemperatur = _model.HeizungInfo.Werte.Heizgrenztemperatur != 285.15;
			// Picks the COP test points by heat-pump medium. Solewasser shows three points under
			// the plural heading. The other media show one point, and the unused label and value
			// fields are set to empty strings.
			switch (waermepumpeInfo.Medium)
			{
			case WpMedienTyp.Solesole:
			{
				// For Solesole, the B0/W35 point is looked up without failing. If it is missing,
				// B0/W55 is used instead.
				FbPruefpunkt pruefpunktOrNull = waermepumpeInfo.WpWerte.GetPruefpunktOrNull("B0/W35");
				if (pruefpunktOrNull == null)
				{
					pruefpunktOrNull = waermepumpeInfo.WpWerte.GetPruefpunkt("B0/W55");
				}
				View.COPUeberschrift = Resources.RS_LeistungszifferDerWaermepumpe;
				View.LabelCOP1 = pruefpunktOrNull.Name;
				View.LabelCOP2 = "";
				View.LabelCOP3 = "";
				View.COP1 = pruefpunktOrNull.COP.ToString("0.0");
				View.COP2 = "";
				View.COP3 = "";
				break;
			}
			case WpMedienTyp.Solewasser:
				View.COPUeberschrift = Resources.RS_LeistungsziffernDerWaermepumpe;
				View.LabelCOP1 = waermepumpeInfo.WpWerte.GetPruefpunkt("B0/W35").Name;
				View.LabelCOP2 = waermepumpeInfo.WpWerte.GetPruefpunkt("B0/W45").Name;
				View.LabelCOP3 = waermepumpeInfo.WpWerte.GetPruefpunkt("B0/W55").Name;
				View.COP1 = waermepumpeInfo.WpWerte.GetPruefpunkt("B0/W35").COP.ToString("0.0");
				View.COP2 = waermepumpeInfo.WpWerte.GetPruefpunkt("B0/W45").COP.ToString("0.0");
				View.COP3 = waermepumpeInfo.WpWerte.GetPruefpunkt("B0/W55").COP.ToString("0.0");
				break;
			case WpMedienTyp.Wasserwasser:
				View.COPUeberschrift = Resources.RS_LeistungszifferDerWaermepumpe;
				View.LabelCOP1 = waermepumpeInfo.WpWerte.GetPruefpunkt("W10/W35").Name;
				View.LabelCOP2 = "";
				View.LabelCOP3 = "";
				View.COP1 = waermepumpeInfo.WpWerte.GetPruefpunkt("W10/W35").COP.ToString("0.0");
				View.COP2 = "";
				View.COP3 = "";
				break;
			case WpMedienTyp.Luft:
				View.COPUeberschrift = Resources.RS_LeistungszifferDerWaermepumpe;
				View.LabelCOP1 = waermepumpeInfo.WpWerte.GetPruefpunkt(Deklarationen.WpWerteFilter.A7_W35).Name;
				View.LabelCOP2 = "";
				View.LabelCOP3 = "";
				View.COP1 = waermepumpeInfo.WpWerte.GetPruefpunkt(Deklarationen.WpWerteFilter.A7_W35).COP.ToString("0.0");
				View.COP2 = "";
				View.COP3 = "";
				break;
			// An unknown medium throws. The GEG fields written above stay filled, but the BaWu
			// part below is not reached.
			default:
				throw new Exception("unbekanntes Medium");
			}
			// The BaWu calculation uses the same jaz as the GEG calculation.
			BerechnungenEWaermeGBaWu bERechnungenEWaermeGBaWu = new BerechnungenEWaermeGBaWu(_model, jaz);
			View.EnableMonovalent = wpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.Monovalent;
			// The BaWu hint uses 288.15 as its reference value, unlike the 285.15 used for the GEG
			// hint.
			View.BaWu_EnableHinweisHeizgrenztemperatur = _model.HeizungInfo.Werte.Heizgrenztemperatur != 288.15;
			// Monovalent plants get a yes/no answer, as fixed German text, plus the JAZ in
			// brackets. Other modes get demand, delivered and creditable energy instead. Whichever
			// set is skipped keeps the hyphens set by UpdateView.
			if (wpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.Monovalent)
			{
				View.BaWu_JAZWPausreichend_ja_nein = (bERechnungenEWaermeGBaWu.JAZausreichend ? "Ja" : "Nein");
				View.BaWu_JAZWPausreichend_VDI4650 = " (" + Resources.RS_JAZnachVDI4650 + " = " + jaz.ToString("0.0") + ")";
			}
			else
			{
				View.BaWu_Gesamtwaermebedarf = UnitConvert.ToUserValueWithDecimalPlaces(bERechnungenEWaermeGBaWu.GesamtEnergiebedarf(), Unit.Kilowattstunde, 0);
				// These three values use the overload without a culture argument, unlike the kWh
				// rows in UpdateView.
				View.BaWu_GeliefertWp = UnitConvert.ToUserValueWithDecimalPlaces(tSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue, Unit.Kilowattstunde, 0);
				View.BaWu_AnrechenbareWaermemengeWp = UnitConvert.ToUserValueWithDecimalPlaces(bERechnungenEWaermeGBaWu.AnrechenbareEnergie, Unit.Kilowattstunde, 0);
			}
			View.BaWu_ErfuellungsgradWP = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenEWaermeGBaWu.ErfuellungsgradWP, Unit.Prozent, 0);
			View.BaWu_ErfuellungsgradSolar = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenEWaermeGBaWu.ErfuellungsgradSolar, Unit.Prozent, 0);
			View.BaWu_ErfuellungsgradGesamt = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenEWaermeGBaWu.ErfuellungsgradGesamt, Unit.Prozent, 0);
			// With a collector, the solar fulfilment by area and by yield are joined with a comma,
			// for example "80 %, 95 %".
			if (wpAnlageInfo.HasCollector)
			{
				string nachFlaeche = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenEWaermeGBaWu.ErfuellungsgradSolarNachFlaeche, Unit.Prozent, 0);
				string nachErtrag = UnitConvert.ToUserValueAndUnitWithDecimalPlaces(bERechnungenEWaermeGBaWu.ErfuellungsgradSolarNachErtrag, Unit.Prozent, 0);
				View.BaWu_ErfuellungsgradeSolarKommentar = $"{nachFlaeche}, {nachErtrag}";
			}
			else
			{
				View.BaWu_ErfuellungsgradeSolarKommentar = Resources.RS_KeineSolaranlageVorhanden;
			}
		}

		/// <summary>
		/// The order matters. ReadFromView must come first, because UpdateView rewrites the
		/// editable field from the model and would otherwise discard the user's entry before it is
		/// saved. The model check runs between saving and redrawing.
		/// </summary>
		internal void UpdateGesamtergebnis()
		{
			ReadFromView();
			_mainPresenter.CheckModel();
			UpdateView();
		}

		private bool OnPrintButtonClicked()
		{
			return true;
		}

		/// <summary>
		/// Shows the balance message for the current model through ShowMessage. Unlike the call in
		/// UpdateView, it does not depend on DebugMode.
		/// </summary>
		public void ShowBilanz()
		{
			Bilanz.ShowMessage(_model);
		}
	}
}
