/*
 * Reads a tab-separated result file through one StreamReader in three phases. First a structure
 * block defines result groups and their data series. Then a header block's units row sets each
 * series' quantity, aggregation and source unit. Last, the data rows are converted to SI and
 * written into the series. Zeile classifies each line into the shared fields zeile and zeilentyp,
 * which the other methods read. Tab column i, counting from 2, belongs to the (i-2)th series
 * defined in the structure block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol.Simulation.Import.ErgRecDateien {
	public class ErgRecFileImporter {

		private List<ResultGruppe> gruppen;

		/// <summary>
		/// All series from the structure block, in definition order, so that index i-2 pairs each
		/// series with tab column i.
		/// </summary>
		List<Datenreihe> alle_datenreihen;

		private List<Unit> einheiten; 

		/// <summary>
		/// Type of the last line read; Zeile itself reads it so that each header row is accepted
		/// only right after the row before it.
		/// </summary>
		private ErgRecZeilenTyp zeilentyp;

		string zeile;

		/// <summary>
		/// While true, end of file throws in Zeile, which is also what stops EineZeleEntsprechend
		/// from looping forever.
		/// </summary>
		bool pflicht = false;

		StreamReader reader;

		Dictionary<string, TsolUnitConvert> units;


		public List<ResultGruppe> Import(string path) {
			gruppen = new List<ResultGruppe>();
			initUnits();

			using (reader = new StreamReader(path)) {
				// A truncated structure or header block throws; only during the data phase does
				// end of file simply end the loop.
				pflicht = true;
				ImportStruktur();
				ImportUeberschriften();
				pflicht = false;
				ImportDaten();
			}

			return gruppen;
		}

		private void initUnits() {
			// Keys are matched exactly and case-sensitively against the raw units row, so each
			// spelling, such as °C versus Grad C or kWh/m² versus kWh/m2, needs its own entry.
			units = new Dictionary<string, TsolUnitConvert> {
				{ "kWh", new TsolUnitConvert { Quantity = Quantity.ThermischeEnergie, Aggregation = DatenreiheAggregation.Kumuliert, TsolUnit = Unit.Kilowattstunde } },
				{ "°C", new TsolUnitConvert { Quantity = Quantity.Temperatur, Aggregation = DatenreiheAggregation.Gemittelt, TsolUnit = Unit.Celsius } },
				{ "l/m²", new TsolUnitConvert { Quantity = Quantity.Volumen, Aggregation = DatenreiheAggregation.Kumuliert, TsolUnit = Unit.Liter } },
				{ "kWh/m²", new TsolUnitConvert { Quantity = Quantity.EnergieFlaechenspezifisch, Aggregation = DatenreiheAggregation.Kumuliert, TsolUnit = Unit.KilowattstundenProQuadratmeter } },
				{ "m/s", new TsolUnitConvert { Quantity = Quantity.Geschwindigkeit, Aggregation = DatenreiheAggregation.Gemittelt, TsolUnit = Unit.MeterProSekunde } },
				{ "-", new TsolUnitConvert { Quantity = Quantity.Anteil, Aggregation = DatenreiheAggregation.Gemittelt, TsolUnit = Unit.Dimensionslos } },
				{ "%", new TsolUnitConvert { Quantity = Quantity.Anteil, Aggregation = DatenreiheAggregation.Gemittelt, TsolUnit = Unit.Prozent } },
				{ "Grad C", new TsolUnitConvert { Quantity = Quantity.Temperatur, Aggregation = DatenreiheAggregation.Gemittelt, TsolUnit = Unit.Celsius } },
				{ "kg/h", new TsolUnitConvert { Quantity = Quantity.Masse, Aggregation = DatenreiheAggregation.Kumuliert, TsolUnit = Unit.Kilogramm } },
				{ "kWh/m2", new TsolUnitConvert { Quantity = Quantity.EnergieFlaechenspezifisch, Aggregation = DatenreiheAggregation.Kumuliert, TsolUnit = Unit.KilowattstundenProQuadratmeter } },
				{ "dec. deg.", new TsolUnitConvert { Quantity = Quantity.Winkel, Aggregation = DatenreiheAggregation.Gemittelt, TsolUnit = Unit.Grad } },
				{ "m3/h", new TsolUnitConvert { Quantity = Quantity.Volumen, Aggregation = DatenreiheAggregation.Kumuliert, TsolUnit = Unit.Kubikmeter } },
				{ "dl", new TsolUnitConvert { Quantity = Quantity.Dimensionslos, Aggregation = DatenreiheAggregation.Kumuliert, TsolUnit = Unit.Dimensionslos } },
				{ "(W/m²)/(W/m²)", new TsolUnitConvert { Quantity = Quantity.Dimensionslos, Aggregation = DatenreiheAggregation.Gemittelt, TsolUnit = Unit.Dimensionslos } }
			};
		}

		private void ImportDaten() {

			// The 60*60 passed here is the same step used in every Log call below.
			foreach (var d in alle_datenreihen) {
				d.Prepare(2, 8760, 60 * 60);
			}

			while (true) {

				Zeile();

				if (zeilentyp == ErgRecZeilenTyp.Eof) {
					break;
				}

				// Blank lines are skipped and data lines fall through; any other line type aborts
				// the import.
				if (zeilentyp == ErgRecZeilenTyp.Leer) {
					continue;
				}
				else if (zeilentyp == ErgRecZeilenTyp.Daten) {

				}
				else {
					throw new Exception("");
				}

				var felder = zeile.Split('\t');


				// Columns 0 and 1 carry no values; a short row leaves the trailing series without
				// an entry for that row.
				for(int i=2; i<felder.Length; i++) {

					if (felder[i].Trim() == string.Empty) {
						// A blank cell is still logged, as NaN, so the series stays aligned with
						// the rows.
						alle_datenreihen[i-2].Log(double.NaN, 60*60);
						alle_datenreihen[i-2].Write();
					}
					else {

						double wert;

						// tsol wirft bei Leistung Anteilfaktor und Maximum durcheinander, hier korrigieren
						if (felder[i].StartsWith("L")) {
							// The cell has the form L<leistung>/<maximum>, so L3.5/7 yields 0.5
							// and a zero maximum yields NaN; the ratio then still goes through
							// ToSIvalue with the column's unit.
							var LeistungAnteilMaximum = felder[i].Substring(1).Split('/');

							var leistung = Convert.ToDouble(LeistungAnteilMaximum[0], CultureInfo.InvariantCulture);
							var maximum = Convert.ToDouble(LeistungAnteilMaximum[1], CultureInfo.InvariantCulture);

							wert = maximum == 0 ? double.NaN : leistung / maximum;
						}
						else {
							// InvariantCulture expects a dot as decimal separator; an unparsable
							// cell throws out of Import.
							wert = Convert.ToDouble(felder[i], CultureInfo.InvariantCulture);
						}

						var sivalue = wert.ToSIvalue(einheiten[i-2]);

						alle_datenreihen[i-2].Log(sivalue, 60*60);
						alle_datenreihen[i-2].Write();
					}
				}

				

			}
		}

		private void ImportUeberschriften() {

			EineZeleEntsprechend(ErgRecZeilenTyp.UeberschriftLangnamen);
			EineZeleEntsprechend(ErgRecZeilenTyp.UeberschriftKurznamen);
			EineZeleEntsprechend(ErgRecZeilenTyp.UeberschriftEinheiten);

			// The units row must be split here, before the next EineZeleEntsprechend overwrites
			// zeile.
			var felder = zeile.Split('\t');

			EineZeleEntsprechend(ErgRecZeilenTyp.UeberschriftGroessen);

			einheiten = new List<Unit>();

			for (int i = 2; i < felder.Count(); i++) {

				var d = alle_datenreihen[i-2];
				var einheit = felder[i];

				try {
					// A unit string missing from the table raises KeyNotFoundException, which is
					// rewrapped with the series Id.
					var t = units[einheit];
					d.Quantity = t.Quantity;
					d.Aggregation = t.Aggregation;
					einheiten.Add(t.TsolUnit);
				}
				catch (Exception ex) {
					throw new Exception($"Fehler beim Import der ErgRec-Datei: Unbekannter Einheitenstring für Datenreihe {d.Id}.", ex);
				}

			}

		}

		// Ärgerlich: In ErgRec1.txt sind Windgeschwindigkeit und LuftdichteBC als "m/s" angegeben, in ErgRec2.txt dagegen als "m/s". m und ' sehen so ähnlich aus,
		// dass sichs nicht lohnt, den Encoding-Mirgrationsaufwand der gesamten Projekte für diese zwei Datenreihen aufzufangen.
		// Außerdem ärgerlich: Ein Teil der Einheiten ist ISO-8859-1 encodiert: ℃, m³
		private string DecodeAnsi1252(string s) {
			// Re-reads the string's bytes in the platform default encoding as UTF-8, then drops
			// every apostrophe. It is applied to group and series names only, never to unit
			// strings.
			var bytes = System.Text.Encoding.Default.GetBytes(s);
			return System.Text.Encoding.UTF8.GetString(bytes).Replace("'", "");
		}

		private void ImportStruktur() {

			EineZeleEntsprechend(ErgRecZeilenTyp.StrukturAnfang);

			alle_datenreihen = new List<Datenreihe>();

			string dat_gruppenname = null;

			ResultGruppe grpup = null;

			while (true) {

				Zeile();

				switch (zeilentyp) {
					case ErgRecZeilenTyp.DefinitionGruppe:
						// The first group line is always named Allgemein, whatever its text; later
						// ones are decoded, so Temperaturebene 2 becomes t2.
						dat_gruppenname = dat_gruppenname == null ? "Allgemein" : DecodeAnsi1252(zeile).Replace("Temperaturebene ", "t");

						// An empty name creates no group, so the series that follow join the
						// previous group.
						if (string.IsNullOrEmpty(dat_gruppenname)) {
							break;
						}

						grpup = new ResultGruppe($"{dat_gruppenname}");

						gruppen.Add(grpup);										
						break;

					case ErgRecZeilenTyp.DefinitionDatenreihe:

						// This can only fire before the first group line, because that line always
						// sets the name to Allgemein.
						if (string.IsNullOrEmpty(dat_gruppenname)) {
							throw new Exception("Datenreihe vor Gruppe angegeben");
						}

						var r = new Result(DecodeAnsi1252(zeile));

						alle_datenreihen.Add(r.Daten);
						grpup.AddResult(r);
						break;

					case ErgRecZeilenTyp.StrukturEnde:
						return;

					// Blank lines and data rows inside the structure block also land here and
					// abort the import.
					default:
						throw new Exception("Ungültiges Element bei Strukturdatei");
				}
						

				
			}

		}

		/// <summary>
		/// Discards lines until one of the requested type appears.
		/// </summary>
		private void EineZeleEntsprechend(ErgRecZeilenTyp typ) {

			while (true) {
				Zeile();

				if (zeilentyp == typ) {
					break;
				}
			}
		}

		/// <summary>
		/// Marker and header rows are compared untrimmed; every other row is trimmed before it is
		/// classified.
		/// </summary>
		private void Zeile() {
			zeile = reader.ReadLine();

			if (zeile == null) {
				zeilentyp = ErgRecZeilenTyp.Eof;
				zeile = string.Empty;

				if (pflicht) {
					throw new Exception("Unerwartetes Dateiende.");
				}

				return;
			}

			if (zeile == "DELETD-COMMENT") {
				zeilentyp = ErgRecZeilenTyp.StrukturAnfang;
				return;
			}

			if (zeile == "END TITLE") {
				zeilentyp = ErgRecZeilenTyp.StrukturEnde;
				return;
			}

			if (zeile.StartsWith("T?dstd")) {
				zeilentyp = ErgRecZeilenTyp.UeberschriftLangnamen;
				return;
			}

			if (zeilentyp == ErgRecZeilenTyp.UeberschriftLangnamen && zeile.StartsWith("NO;DateTime")) {
				zeilentyp = ErgRecZeilenTyp.UeberschriftKurznamen;
				return;
			}

			if (zeilentyp == ErgRecZeilenTyp.UeberschriftKurznamen && zeile.StartsWith(";;s")) {
				zeilentyp = ErgRecZeilenTyp.UeberschriftEinheiten;
				return;
			}

			if (zeilentyp == ErgRecZeilenTyp.UeberschriftEinheiten && zeile.StartsWith(";;;")) {
				zeilentyp = ErgRecZeilenTyp.UeberschriftGroessen;
				return;
			}

			zeile = zeile.Trim();

			if (zeile == string.Empty) {
				zeilentyp = ErgRecZeilenTyp.Leer;
				return;
			}

			if (zeile[0] == '"') {
				// Drops the first and last characters, the surrounding quotes.
				zeile = zeile.Substring(1, zeile.Length - 2);
				zeilentyp = ErgRecZeilenTyp.DefinitionGruppe;
				return;
			}

			if (zeile[0] == ':') {
				zeile = zeile.Substring(1, zeile.Length - 1);
				zeilentyp = ErgRecZeilenTyp.DefinitionDatenreihe;
				return;
			}

			if (!string.IsNullOrEmpty(zeile)) {
				zeilentyp = ErgRecZeilenTyp.Daten;
				return;
			}

			zeilentyp = ErgRecZeilenTyp.Leer;
		}
	}

	public class TsolUnitConvert {
		public Unit TsolUnit;
		public Quantity Quantity;
		public DatenreiheAggregation Aggregation;
	}
}
