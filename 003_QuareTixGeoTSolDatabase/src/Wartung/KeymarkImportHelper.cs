using QuareTix.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuareTix.GeoTSol.Database.Wartung
{
	public static class KeymarkImportHelper
	{
		/// <summary>
		/// Vergleicht die importierten Keymark-Produkte <paramref name="info"/> mit den Produkten in der Datenbank
		/// </summary>
		/// <param name="info"></param>
		/// <param name="progressCallback"></param>
		/// <param name="database"></param>
		public static void CompareProducts(KeymarkHeatpumpList info, Action<string> progressCallback, IDatabase database)
		{
			// Results are rebuilt from scratch on every call, so earlier comparisons never mix
			// with the new ones.
			info.Produkte.Clear();
			// Works on a copy so the loop does not depend on later changes to the list itself.
			var keymarkWaermepumpen = info.ToList();

			// 2. Schritt: Jetzt die Keymark-Produkte mit den Datenbank-Produkten gemäß Namen vergleichen
			// Liste der Produktnamen laden
			var prodsDatabase = new List<FbProduct>();
			// Without a matched company no stored products are loaded, so every certified model
			// ends up as new.
			if(info.Company != null)
			{
				prodsDatabase.AddRange(database.GetProductsHeadPropertiesOnly(FbProductGroup.Waermepumpen, info.Company.ID));
			}

			// Liste der nicht gefundenen Produkte
			var sonstigeDatenbankProdukte = new List<FbProduct>();
			// Starts as all stored products; each name match removes one, and what is left
			// afterwards exists only in the database.
			sonstigeDatenbankProdukte.AddRange(prodsDatabase);

			// 3. und 4. Schritt: Produktlisten vergleichen
			foreach(var keymarkWp in keymarkWaermepumpen)
			{
				if (info.Company != null)
				{
					progressCallback?.Invoke($"{info.Company.Name}: {keymarkWp.Name}");
				}
				else
				{
					progressCallback?.Invoke($"-------------------: {keymarkWp.Name}");
				}

				Produktvergleich vgl = null;
				// Rows that failed or were ignored are never matched by name and are listed as
				// comparisons without a stored model.
				if (keymarkWp.ImportOk)
				{
					foreach (var fbProduct in prodsDatabase)
					{
						// Only the stored name is trimmed, so a certified name with surrounding
						// spaces never matches.
						if (keymarkWp.Name.Equals(fbProduct.Name.Trim()))
						{
							// GENAU DIESES KEYMARK-PRODUKT (VOM NAMEN HER) GIBT ES AUCH IN DER DATENBANK!

							// Keymarkdaten in Keymark-FB-Wp konvertieren
							var dbWp = database.GetProduct<FbWaermepumpe>(fbProduct.ID);
							var keymarkFb = KeymarkImportHelper.ConvertKeymarkToFb(keymarkWp, info.Company);
							vgl = new Produktvergleich(keymarkWp, dbWp, keymarkFb);

							// Produkt aus der Liste entfernen
							sonstigeDatenbankProdukte.Remove(fbProduct);

							// The first stored product with the same name wins; further stored
							// products with that name stay in the only-in-database list.
							break;
						}
					}
				}

				if (vgl != null)
				{
					// Gefunden!
					info.Produkte.Add(vgl);
				} 
				else
				{
					// Nicht vorhanden -> Anlegen in Datenbank!
					info.Produkte.Add(new Produktvergleich(keymarkWp, null));
				}
			}

			// Produkte, die ausschließlich in der Datenbank vorhanden sind...
			progressCallback?.Invoke("Produkte, die nur in der Datenbank gefunden wurden...");
			foreach(var p in sonstigeDatenbankProdukte)
			{
				var dbWp = database.GetProduct<FbWaermepumpe>(p.ID);
				info.Produkte.Add(new Produktvergleich(null, dbWp));
			}
		}

		/// <summary>
		/// Konvertiert die Keymark-Wärmepumpe in eine Allplan-geeignete Wärmepumpe mit allen Einstellungen, welche man sinnvollerweise aus den Keymark-Daten entnehmen kann.<br></br>
		/// Die weiteren Daten müssen ggfs. aus den Keymark-Dateien oder ergänzend von Hand eingefügt werden.<br></br>
		/// Wichtig: Wichtig: beim zu verwendenden Hersteller ist KEINE ID (Guid) angegeben!!!
		/// </summary>
		/// <param name="keymark"></param>
		/// <param name="company"></param>
		/// <returns></returns>
		public static FbWaermepumpe ConvertKeymarkToFb(KeymarkHeatpump keymark, FbCompany company)
		{
			// The new model has an empty ID and an empty CreatedBy, so it is not yet tied to a
			// stored record; company must not be null here.
			var fbWp = new FbWaermepumpe
			{
				ID = Guid.Empty,
				CompanyID = company.ID,
				Name = keymark.Name,
				ProductClass = keymark.ProductClass,
				CreatedBy = string.Empty,
				CreatedAt = new DateTime(),
				UpdatedBy = Environment.UserName,
				UpdatedAt = DateTime.Now,
				Description = string.Empty,
				Visible = true,
				Kaeltemittel = keymark.Refrigerant,
				Stromversorgung = keymark.PowerSupply,
				HeizstabElLeistung = 0
			};

			fbWp.Einsatzgrenzen.Clear();
			var idx = 0;
			// The limit objects from the certified model are reused, not copied, and get the empty
			// ID and a new index from zero.
			foreach (var fbGrenze in keymark.OperationLimits)
			{
				fbGrenze.WaermepumpeID = fbWp.ID;
				fbGrenze.Idx = idx;
				fbWp.Einsatzgrenzen.Add(fbGrenze);
				idx++;
			}

			fbWp.Pruefpunkte.Clear();
			idx = 0;
			// Idx follows the certified order; the comparison later sorts by Idx and pairs points
			// by position.
			foreach (var keymarkTestpoint in keymark.TestPoints)
			{
				var testpoint = keymarkTestpoint.Convert();
				testpoint.WaermepumpeID = fbWp.ID;
				testpoint.Idx = idx;
				fbWp.Pruefpunkte.Add(testpoint);
				idx++;
			}

			// Runs after the test points are added, since the flow rates are derived from them.
			fbWp.CalculateVolumenstroeme();

			return fbWp;
		}
	}
}
