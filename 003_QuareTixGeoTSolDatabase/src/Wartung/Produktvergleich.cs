using System;
using System.Linq;

namespace QuareTix.GeoTSol.Database.Wartung
{
	/// <summary>
	/// Informationen zum Vergleich der Produkte aus der Keymark-Datei mit den Produkten, die aus der Datenbank geladen wurden.
	/// </summary>
	public class Produktvergleich
	{
		/// <summary>
		/// Vergleichsstatus des Produktes: Nicht in Datenbank, nur in Datenbank, Produkt ist unverändert, ...
		/// </summary>
		public ProduktvergleichStatus Status
		{
			get
			{
				// Checked first: a matched stored model from a data sheet gets its own status even
				// without differences. Differences is set only when a stored model exists, so
				// DatenbankWp is not null here.
				if (Differences != null && DatenbankWp.Datasource == FbDatasource.Datenblatt)
				{
					return ProduktvergleichStatus.KeymarkUndDatenblatt;
				}

				// Differences is null whenever one side is missing, so these checks only cover
				// pairs matched by name.
				if (Differences != null && Differences.Any() == false)
				{
					return ProduktvergleichStatus.Identisch;
				}

				if (Differences != null && Differences.Any())
				{
					return ProduktvergleichStatus.KeymarkGeaendert;
				}

				// A certified model with an error or ignored status is never matched, so it
				// reaches these checks with no stored model.
				if (FoundInKeymark && KeymarkWp.ImportStatus == KeymarkImportStatus.WithError)
				{
					return ProduktvergleichStatus.CsvFehler;
				}

				if (FoundInKeymark && KeymarkWp.ImportStatus == KeymarkImportStatus.Ignored)
				{
					return ProduktvergleichStatus.Ignoriert;
				}

				if (FoundInKeymark && KeymarkWp.ImportOk && NotFoundInDatabase)
				{
					return ProduktvergleichStatus.Neu;
				}

				if (NotFoundInKeymark && FoundInDatabase)
				{
					return ProduktvergleichStatus.NurInDatenbank;
				}

				// Reached when both sides are null, or for a certified model that is neither
				// faulty, ignored nor OK.
				throw new ArgumentOutOfRangeException();
			}
		}



		public bool NotFoundInDatabase => DatenbankWp == null;
		public bool NotFoundInKeymark => KeymarkWp == null;
		public bool FoundInDatabase => DatenbankWp != null;
		public bool FoundInKeymark => KeymarkWp != null;
		/// <summary>
		/// Calls Status, which throws for combinations it does not cover.
		/// </summary>
		public bool OldWithKeymark => Status == ProduktvergleichStatus.NurInDatenbank && DatenbankWp.Datasource == FbDatasource.Keymark;
		public bool OldWithoutKeymark => Status == ProduktvergleichStatus.NurInDatenbank && !(DatenbankWp.Datasource == FbDatasource.Keymark);


		/// <summary>
		/// Daten aus der Keymark-Datei
		/// </summary>
		public KeymarkHeatpump KeymarkWp { get; }

		/// <summary>
		/// Keymark-Daten in Form einer Datenbankwärmepumpe
		/// </summary>
		public FbWaermepumpe KeymarkFb { get; set; }

		/// <summary>
		/// Daten aus der Wärmepumpen-Datenbank, falls für die Marke und den Namen ein Treffer projektweit festgestellt wurde.
		/// </summary>
		public FbWaermepumpe DatenbankWp { get; private set; }

		/// <summary>
		/// Nicht <c>null</c>, wenn beide Wärmepumpen vorhanden sind, sonst wird <c>null</c> zurückgegeben.
		/// </summary>
		public KeymarkPropertyDifferenceList Differences { get; private set; }



		/// <summary>
		/// Vergleichsinfo
		/// </summary>
		public Produktvergleich(KeymarkHeatpump keymarkWp, FbWaermepumpe datenbankWp, FbWaermepumpe keymarkFb = null)
		{
			KeymarkWp = keymarkWp;
			DatenbankWp = datenbankWp;
			KeymarkFb = keymarkFb;

			// Differenzen feststellen
			Differences = GetDifferences(KeymarkFb, DatenbankWp);
		}

		/// <summary>
		/// Vergleich nach Anlegen in Datenbank aktualisieren
		/// </summary>
		/// <param name="datenbankWp"></param>
		public void UpdateDatenbankWp(FbWaermepumpe datenbankWp)
		{
			DatenbankWp = datenbankWp;
			// Called once the product is created in the database, so the new record is compared
			// right away.
			Differences = GetDifferences(KeymarkFb, DatenbankWp);
		}

		/// <summary>
		/// Untersucht die relevanten fachlichen Parameter der beiden Wärmepumpen auf Unterschiede.
		/// </summary>
		/// <param name="wpKeymark"></param>
		/// <param name="wpDatabase"></param>
		/// <returns><c>null</c>, wenn eine der beiden Wärmepumpen <c>null</c> ist. Ansonsten mit einer Differenzenliste. Leere Liste wenn die fachlichen Parameter identisch sind.</returns>
		private KeymarkPropertyDifferenceList GetDifferences(FbWaermepumpe wpKeymark, FbWaermepumpe wpDatabase)
		{
			// Null means nothing can be compared; an empty list means the compared properties are
			// the same.
			if (wpKeymark == null || wpDatabase == null)
			{
				return null;
			}

			var differences = new KeymarkPropertyDifferenceList(wpKeymark, wpDatabase);

			differences
				.CheckProperty("Name")
				.CheckProperty("GrundwasserpumpeElLeistung")
				.CheckProperty("VentilatorElLeistung")
				.CheckProperty("SolepumpeElLeistung")
				.CheckProperty("Kaeltemittel")
				.CheckProperty("Stromversorgung")
				.CheckProperty("VpQuelleMax")
				.CheckProperty("VpQuelleMin")
				.CheckProperty("VpQuelleNenn")
				.CheckProperty("VpSenkeMax")
				.CheckProperty("VpSenkeMin")
				.CheckProperty("VpSenkeNenn")
				.CheckProperty("UserDefined");

			var einsatzgrenzenDatabase = wpDatabase.Einsatzgrenzen.OrderBy(p => p.Idx).ToList();
			var einsatzgrenzenKeymark = wpKeymark.Einsatzgrenzen.OrderBy(p => p.Idx).ToList();

			// With a different count the points cannot be paired, so only the two counts are
			// reported and no single corner.
			if (einsatzgrenzenDatabase.Count != einsatzgrenzenKeymark.Count)
			{
				differences.Add(new KeymarkPropertyDifference { PropertyName = "Anzahl Einsatzgrenzen", DatabaseValue = einsatzgrenzenDatabase.Count.ToString(), KeymarkValue = einsatzgrenzenKeymark.Count.ToString() });
			}
			else
			{
				for (var i = 0; i < einsatzgrenzenDatabase.Count; i++)
				{
					// The certified list is passed as the first object here, in the same order as
					// the list constructor.
					differences
						.CheckProperty("T_InQuelleCelsius", einsatzgrenzenKeymark[i], einsatzgrenzenDatabase[i], $"Einsatzgrenze[{i}]")
						.CheckProperty("T_OutSenkeCelsius", einsatzgrenzenKeymark[i], einsatzgrenzenDatabase[i], $"Einsatzgrenze[{i}]");
				}
			}

			var prueefpunkteDatabase = wpDatabase.Pruefpunkte.OrderBy(p => p.Idx).ToList();
			var prueefpunkteKeymark = wpKeymark.Pruefpunkte.OrderBy(p => p.Idx).ToList();

			// Points are paired by Idx order; a different count is reported as one entry without
			// any per-point detail.
			if (prueefpunkteDatabase.Count != prueefpunkteKeymark.Count)
			{
				differences.Add(new KeymarkPropertyDifference { PropertyName = "Anzahl Prüfpunkte", DatabaseValue = prueefpunkteDatabase.Count.ToString(), KeymarkValue = prueefpunkteKeymark.Count.ToString() });
			}
			else
			{
				for (var i = 0; i < prueefpunkteDatabase.Count; i++)
				{
					differences
						.CheckProperty("Typ", prueefpunkteKeymark[i], prueefpunkteDatabase[i], $"Prüfpunkt[{i}]")
						.CheckProperty("T_InQuelleCelsius", prueefpunkteKeymark[i], prueefpunkteDatabase[i], $"Prüfpunkt[{i}]")
						.CheckProperty("T_OutSenkeCelsius", prueefpunkteKeymark[i], prueefpunkteDatabase[i], $"Prüfpunkt[{i}]")
						.CheckProperty("P_Antrieb", prueefpunkteKeymark[i].Min, prueefpunkteDatabase[i].Min, $"Prüfpunkt[{i}].Min")
						.CheckProperty("P_Heizen", prueefpunkteKeymark[i].Min, prueefpunkteDatabase[i].Min, $"Prüfpunkt[{i}].Min")
						.CheckProperty("Auslastung", prueefpunkteKeymark[i].Min, prueefpunkteDatabase[i].Min, $"Prüfpunkt[{i}].Min")
						.CheckProperty("P_Antrieb", prueefpunkteKeymark[i].Max, prueefpunkteDatabase[i].Max, $"Prüfpunkt[{i}].Max")
						.CheckProperty("P_Heizen", prueefpunkteKeymark[i].Max, prueefpunkteDatabase[i].Max, $"Prüfpunkt[{i}].Max")
						.CheckProperty("Auslastung", prueefpunkteKeymark[i].Max, prueefpunkteDatabase[i].Max, $"Prüfpunkt[{i}].Max")
						.CheckProperty("P_Antrieb", prueefpunkteKeymark[i].Nenn, prueefpunkteDatabase[i].Nenn, $"Prüfpunkt[{i}].Nenn")
						.CheckProperty("P_Heizen", prueefpunkteKeymark[i].Nenn, prueefpunkteDatabase[i].Nenn, $"Prüfpunkt[{i}].Nenn")
						.CheckProperty("Auslastung", prueefpunkteKeymark[i].Nenn, prueefpunkteDatabase[i].Nenn, $"Prüfpunkt[{i}].Nenn")
						.CheckProperty("KlimaKategorie", prueefpunkteKeymark[i], prueefpunkteDatabase[i], $"Prüfpunkt[{i}]")
						.CheckProperty("TemperaturKategorie", prueefpunkteKeymark[i], prueefpunkteDatabase[i], $"Prüfpunkt[{i}]")
						.CheckProperty("AntriebsleistungOrigin", prueefpunkteKeymark[i], prueefpunkteDatabase[i], $"Prüfpunkt[{i}]")
						.CheckProperty("HeizleistungOrigin", prueefpunkteKeymark[i], prueefpunkteDatabase[i], $"Prüfpunkt[{i}]");
				}
			}

			return differences;
		}
	}
}
