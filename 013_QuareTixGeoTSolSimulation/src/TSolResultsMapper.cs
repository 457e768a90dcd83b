/*
 * Reads a simulation results XML file into XmlSimulationResults and copies its values into the
 * application's output and parameter objects. Load deserializes the file. The Map methods then
 * look each variable up by its label string. Result variables go through GetOutputValue and give a
 * yearly value plus weekly values; main-info variables go through GetAndConvertToSiUnit and give
 * one converted number. The class keeps no state besides constant keys, so the Map methods are
 * independent of each other and may run in any order on a loaded result object. An absent label
 * never throws in these lookups; it yields OutputValue.Empty or 0 instead.
 */
namespace QuareTix.GeoTSol.Simulation
{
	#region Using-Direktiven
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using QuareTix.GeoTSol.Deklarationen;
	using QuareTix.GeoTSol.Models;

	#endregion

	public static class TSolResultsMapper
	{
		#region Konstanten

		/// <summary>
		/// Public result-variable labels. ResultEWpElek and ResultEWpZusatz hold the same text as
		/// literals used in MapSimulationResult, so a renamed label must be changed in both places.
		/// </summary>
		public const string ResultEWpElek = "E-WP Elek";
		public const string ResultEStrmaschWq = "E-StrMasch Wq";
		public const string ResultEWpZusatz = "E-WP Zusatz";
		public const string ResultESolarkreisPumpe = "E-SK-Pumpe";
		public const string ResultPVHaushaltsVerbrauch = "Verbrauch"; // für Übergabe der Energiemenge die von der PV-Anlage für Haushaltsverbrauch verwendet wird

		#endregion

		/// <summary>
		/// The using block disposes the reader even when Deserialize throws on malformed XML. A
		/// missing file throws from the StreamReader constructor before any deserialization starts.
		/// </summary>
		public static XmlSimulationResults Load(string file)
		{
			using (System.IO.StreamReader reader = new System.IO.StreamReader(file))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(XmlSimulationResults));
				return (XmlSimulationResults)serializer.Deserialize(reader);
			}
		}

		#region new template method to copy values from tsol xml result format into simulation output

		public static void MapPostSimulationMessages(XmlSimulationResults tsolSimResults,
			TSolSimulationOutput simOutput)
		{
			// A new list is built from the deserialized messages, so adding to or removing from
			// simOutput.PostSimulationMessages leaves the source collection unchanged.
			simOutput.PostSimulationMessages = new List<SimulationMessage>(tsolSimResults.PostSimulationMessages);
		}
		public static void MapSimulationResult(XmlSimulationResults tsolSimResults,
			TSolSimulationOutput simOutput)
		{
			// Every property is filled by its own lookup. A label missing from the results file
			// sets only that property to OutputValue.Empty, and the rest still map. Some labels,
			// such as "Deckung-Gesamt", are also read by MapMainInfoValues, but from the main-info
			// section through a separate lookup.
			simOutput.JahressummeGlobalstrahlung = GetOutputValue(tsolSimResults, "Globalstrahlung");
			
			// COP-Werte
			simOutput.JAZWaermepumpe = GetOutputValue(tsolSimResults, "JAZ");
			simOutput.JAZWaermepumpenanlage = GetOutputValue(tsolSimResults, "JAZ-WPA");
			simOutput.JAZErzeugersystem = GetOutputValue(tsolSimResults, "JAZ-ES");
		
			// Energieerträge
			simOutput.EnergieGeliefertVonWP = GetOutputValue(tsolSimResults, "E-WP abgeg");
			simOutput.EnergieWpElek = GetOutputValue(tsolSimResults, "E-WP Elek");
			simOutput.EnergieWpElek_Tarif = GetOutputValue(tsolSimResults, "E-WP E-Tarif Elek");
			simOutput.Quellenpumpen = GetOutputValue(tsolSimResults, "Hilfsenergie WQ");
			simOutput.Hilfsenergie_Tarif = GetOutputValue(tsolSimResults, "Hilfsenergie E-Tarif"); // Hilfsenergie im Elektrischen Sinne ohne WP-Komplettgeräte
			simOutput.EnergieKessel = GetOutputValue(tsolSimResults, "E-Kessel");
			simOutput.EnergieKesselBrennstoff = GetOutputValue(tsolSimResults, "E-Kessel Brennstoff");
			simOutput.EnergieZusatzheizer = GetOutputValue(tsolSimResults, "E-WP Zusatz"); // entspricht der Zusatzheizung
			simOutput.EnergieZusatzheizer_Tarif = GetOutputValue(tsolSimResults, "E-WP Zusatz E-Tarif");
			simOutput.EnergieTWW = GetOutputValue(tsolSimResults, "E-TWW");
			simOutput.EnergieHKHT = GetOutputValue(tsolSimResults, "E-HKHT");
			simOutput.EnergieHKNT = GetOutputValue(tsolSimResults, "E-HKNT");
							
			// Solarkreis-Pumpe
			// geht in Hilfsenergie_Tarif ein
			simOutput.EnergieSolarkreisPumpe = GetOutputValue(tsolSimResults, "E-SK-Pumpe");
			
			// Erdreichtemperatur am Einspeiseort
			simOutput.TErdreichUmSonde = GetOutputValue(tsolSimResults, "T-Erdreich");
			// Erdkollekor-Temperatur
			simOutput.TErdkollektor = GetOutputValue(tsolSimResults, "T-Erdkollektor");
			
			// Temperaturen
			simOutput.TSoleInWp = 	GetOutputValue(tsolSimResults, "Temp. Sole-In");
			simOutput.TSoleOutWp = GetOutputValue(tsolSimResults, "Temp. Sole-Out");
			simOutput.TLuftInWp = GetOutputValue(tsolSimResults, "Temp. Luft-In");
			simOutput.TLuftOutWp = GetOutputValue(tsolSimResults, "Temp. Luft-Out");
			simOutput.TWasserInWp = GetOutputValue(tsolSimResults, "Temp. Quelle-In");
			simOutput.TWasserOutWp = GetOutputValue(tsolSimResults, "Brunnentemp.");

			// Solare Deckung
			simOutput.SolareDeckung = GetOutputValue(tsolSimResults, "Deckung-Gesamt");
			simOutput.SolareDeckungTWW = GetOutputValue(tsolSimResults, "Deckung-TWW");
			simOutput.SolareDeckungHzg = GetOutputValue(tsolSimResults, "Deckung-Hzg");

			// KPI
			simOutput.Nutzungsgrad = GetOutputValue(tsolSimResults, "Nutzungsgrad");
			simOutput.RohrverlusteInnen = GetOutputValue(tsolSimResults, "Rohrverluste-Innen");
			simOutput.RohrverlusteAussen = GetOutputValue(tsolSimResults, "Rohrverluste-Aussen");
			simOutput.VerlusteZirkulation = GetOutputValue(tsolSimResults, "Verluste-Zirkulation");
			simOutput.VerlusteErsterSpeicher = GetOutputValue(tsolSimResults, "Verluste-1.Speicher");
			simOutput.VerlusteZweiterSpeicher = GetOutputValue(tsolSimResults, "Verluste-2.Speicher");
			simOutput.VerlusteErsterSpeicherSolar = GetOutputValue(tsolSimResults, "Verluste-1.Speicher Solar");
			simOutput.VerlusteZweiterSpeicherSolar = GetOutputValue(tsolSimResults, "Verluste-2.Speicher Solar");
			
			
		}
		public static void MapWpAnlageSpecificSimulationResult(XmlSimulationResults tsolSimResults,
				TSolSimulationOutput simOutput,
				WpAnlageInfo wpAnlage)
		{
			// Without a collector, the solar energy is set to Empty and the remaining lookups are
			// skipped.
			if (!wpAnlage.HasCollector)
			{
				simOutput.EnergieGeliefertSolarsystem = OutputValue.Empty;
				return;
			}
			OutputValue eSK = GetOutputValue(tsolSimResults, ResultESolarkreisPumpe); // Solarkreis
			OutputValue ePump = GetOutputValue(tsolSimResults, ResultEStrmaschWq); // Quellenpumpen
			
			// wir benötigen die Energie aus dem Solarkreis für nachfolgende Vorschaltsysteme
			OutputValue energieGeliefertVonSolar = GetOutputValue(tsolSimResults, "Energie UAnlage");
			// "Energie UAnlage" takes precedence. Only when that label is absent or empty is the
			// value built from the solar circuit pump and source pump results with the OutputValue
			// + operator. For example, a file with "E-SK-Pumpe" and "E-StrMasch Wq" but no
			// "Energie UAnlage" gets their sum.
			if (!energieGeliefertVonSolar.IsEmpty)
			{
				simOutput.EnergieGeliefertSolarsystem = energieGeliefertVonSolar;
			}
			else
			{
				simOutput.EnergieGeliefertSolarsystem = eSK + ePump;
			}
		}

		#endregion

		#region local methods to read tsol simulation result format

		#region map main info values from xml sim result to simulation output
		/// <summary>
		/// Each parameter is a plain double read from the main-info section and converted with the
		/// unit passed alongside it. A missing label leaves 0, which cannot be told apart from a
		/// real zero value.
		/// </summary>
		public static void MapMainInfoValues(XmlSimulationResults tsolSimResults, MainInfo systemParameter)
		{ 
			// Orstdaten
			systemParameter.Laengengrad = GetAndConvertToSiUnit(tsolSimResults, "Laengengrad",
				QuareTix.Common.UnitConversion.Unit.Radiant);
			systemParameter.Breitengrad = GetAndConvertToSiUnit(tsolSimResults, "Breitengrad",
				QuareTix.Common.UnitConversion.Unit.Radiant);

			systemParameter.TWWJahresbedarf = GetAndConvertToSiUnit(tsolSimResults, "E-TWWynom",
				QuareTix.Common.UnitConversion.Unit.Joule); // in J;

			// Ergebnisse aus TWW und RLT-Berechnung
			systemParameter.KaltwasserFebruar = GetAndConvertToSiUnit(
				tsolSimResults, "Kaltwassertemp. Feb.",
				QuareTix.Common.UnitConversion.Unit.Celsius);
			systemParameter.KaltwasserAugust = GetAndConvertToSiUnit(
				tsolSimResults, "Kaltwassertemp. August",
				QuareTix.Common.UnitConversion.Unit.Celsius);
			systemParameter.ZirkulationVolumenstrom = GetAndConvertToSiUnit(tsolSimResults,
				"Zirkulationsvolumenstrom",
				QuareTix.Common.UnitConversion.Unit.KubikmeterProSekunde);
			systemParameter.ZirkulationVerluste = GetAndConvertToSiUnit(tsolSimResults,
				"Zirkulationsverluste", // Energie
				QuareTix.Common.UnitConversion.Unit.Joule);
			// Heizlast
			systemParameter.Heizlast = GetAndConvertToSiUnit(tsolSimResults,
				"Berechneter P-Heiz",
				QuareTix.Common.UnitConversion.Unit.Watt);
			systemParameter.ErzeugerabgabeJahressumme = GetAndConvertToSiUnit(tsolSimResults, 
				"E-EA-Abgabe", // Energie
				QuareTix.Common.UnitConversion.Unit.Joule);
			systemParameter.EinstrahlungKollektorflaeche = GetAndConvertToSiUnit(
				tsolSimResults, "Einstrahlung auf Kollektorflaeche",
				QuareTix.Common.UnitConversion.Unit.Wattstunden);
			systemParameter.VolllaststundenSolarkreispumpe = GetAndConvertToSiUnit(
				tsolSimResults, // keine SI-Einheit vorhanden!
				"Volllaststd. Solarkreispumpe", 
				QuareTix.Common.UnitConversion.Unit.Minute);

			systemParameter.DeckungGes = GetAndConvertToSiUnit(tsolSimResults,
				"Deckung-Gesamt",
				QuareTix.Common.UnitConversion.Unit.Dimensionslos);
			systemParameter.DeckungWW = GetAndConvertToSiUnit(tsolSimResults,
				"Deckung-TWW",
				QuareTix.Common.UnitConversion.Unit.Dimensionslos);
			systemParameter.DeckungHzg = GetAndConvertToSiUnit(tsolSimResults,
				"Deckung-Hzg",
				QuareTix.Common.UnitConversion.Unit.Dimensionslos);
			systemParameter.ThetaScInMin = GetAndConvertToSiUnit(tsolSimResults,
				"Theta-SC-In-Min",
				QuareTix.Common.UnitConversion.Unit.Celsius);
			systemParameter.PMaxWpQuelle = GetAndConvertToSiUnit(tsolSimResults,
				"Max. Leistung WP-Quelle",
				QuareTix.Common.UnitConversion.Unit.Watt);
		}
		/// <summary>
		/// Returns 0 rather than throwing for an unknown key; otherwise it calls the main-info
		/// value's ToSIvalue with the given unit.
		/// </summary>
		private static double GetAndConvertToSiUnit(XmlSimulationResults tsolSimResults, string varKey, 
			QuareTix.Common.UnitConversion.Unit siUnit)
		{
			if (!tsolSimResults.HasMainInfoVariable(varKey))
			{
				return 0;
			}
			return tsolSimResults.GetMainInfoValue(varKey).ToSIvalue(siUnit);
		}

		#endregion

		#region ouput value getter and siconverter
		/// <summary>
		/// The existence check comes first, so an absent label gives OutputValue.Empty and never
		/// reaches GetResultVariable.
		/// </summary>
		private static OutputValue GetOutputValue(XmlSimulationResults tsolSimResults, string varKey)
		{
			if (!tsolSimResults.HasResultVariable(varKey))
			{
				return OutputValue.Empty;
			}
			XmlSimulationResultVariable resVar = tsolSimResults.GetResultVariable(varKey);
			// TransformUnit runs before GetYearlyValue and GetWeeklyValues, so both the yearly
			// figure and the weekly series are read after the unit transformation.
			resVar.TransformUnit();
			return new OutputValue()
			{
				YearlyValue = resVar.GetYearlyValue(),
				WeeklyValues = resVar.GetWeeklyValues()
			};
		}
		#endregion

		#endregion
	}
}
