/*
 * Moves product records between the data module and a ZIP archive holding one data.xml file. Each
 * record carries common product fields plus class-specific fields, such as test points and
 * operating limits, or areas, coefficients and IAM tables. Import extracts the archive to a fresh
 * temp folder, walks the children of the prods element and dispatches each one by element name to
 * a per-class importer. These importers share helpers that fill the common fields, create the
 * manufacturer if it is new, and store each record as soon as it is read. Export builds the
 * mirrored XML from a list of product IDs, dispatching on each product's stored class, then writes
 * and zips it. Element names, 1/0 booleans, invariant-culture numbers and the yyyy-MM-ddTHH:mm:ss
 * timestamp form are shared by both directions, so a change on one side must be matched on the
 * other.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.IO.Compression;
using QuareTix.GeoTSol;

namespace QuareTix.GeoTSol.Database
{
	public partial class FbImportExport
	{
		#region import

		/// <summary>
		/// Returns true only when the archive extracts, contains data.xml and every recognised
		/// product element is stored without an exception; any failure gives false. Products are
		/// stored one at a time, so records read before a failing element stay in the database.
		/// </summary>
		public static bool ImportFromTCOMP(string filename)
		{
			// Each call extracts into its own GUID-named folder under the program temp folder, so
			// files from other imports cannot collide with this one. This line and the next sit
			// outside the try, so a failure to create the folder propagates as an exception
			// instead of returning false.
			string tempDir = Path.Combine(Preferences.ProgramTempFolder, Guid.NewGuid().ToString());
			Directory.CreateDirectory(tempDir);
			string xmlFile = Path.Combine(tempDir, "data.xml");

			try
			{
				// Only data.xml at the archive root is read; any other extracted entries are
				// removed with the folder in the finally block.
				ZipFile.ExtractToDirectory(filename, tempDir);
				if (!File.Exists(xmlFile))
				{
					return false;
				}

				XmlDocument xmlDoc = new XmlDocument();
				// Load drops insignificant whitespace by default, so the tab indentation the
				// export writes does not appear as extra child nodes in the loops below.
				xmlDoc.Load(xmlFile);
				
				// Only the prods child of the root is read; the root's own name and the prodlist
				// version attribute written by the export are not checked. If prods is absent,
				// rootNode is null, the loop throws and the method returns false.
				XmlNode rootNode = xmlDoc.DocumentElement["prods"];
				foreach (XmlNode c in rootNode.ChildNodes)
				{
					// Dispatch is by exact, case-sensitive element name, and any unknown element
					// is skipped without error. KAbsorber, KAir and PVT lead to collector records,
					// and the WP names lead to heat-pump records.
					if (c.Name.Equals("KAbsorber"))
					{
						Importiere_Kollektor_Absorber(c);
					}
					else if (c.Name.Equals("KAir"))
					{
						Importiere_Kollektor_Luft(c);
					}
					else if (c.Name.Equals("PVT"))
					{
						Importiere_Kollektor_PVT(c);
					}
					else if (c.Name.Equals("WPKompakt"))
					{
						// WPKompakt goes through the air importer and is stored with the air
						// class, so a later export writes it as WPLuft.
						Importiere_WP_Kompakt(c);
					}
					else if (c.Name.Equals("WPSole"))
					{
						Importiere_WP_Sole(c);
					}
					else if (c.Name.Equals("WPWasser"))
					{
						Importiere_WP_Wasser(c);
					}
					else if (c.Name.Equals("WPLuft"))
					{
						Importiere_WP_Luft(c);
					}
				}
			}
			catch (Exception)
			{
				// Any exception from extraction, parsing, GUID or number conversion, or storage is
				// swallowed here; callers see only false, with no detail.
				return false;
			}
			finally
			{
				// This cleanup runs on success and on failure.
				File.Delete(xmlFile);
				// The recursive delete removes everything extracted from the archive, not just
				// data.xml.
				Directory.Delete(tempDir, true);
			}

			return true;
		}

		/// <summary>
		/// The common product fields come first, so WP.ID already holds the imported GUID when the
		/// shared heat-pump helper copies it into each test point and limit. The fan power follows,
		/// and then the record is stored.
		/// </summary>
		private static void Importiere_WP_Luft(XmlNode c)
		{
			var WP = new FbWaermepumpe()
			{
				ProductClass = FbProductClass.Luft
			};
			ImportiereAbstraktesProdukt(c, WP);
			ImportiereAbstrakteWaermepumpe(c, WP);
			WP.VentilatorElLeistung = WandelDoubleUm(c["LuftVentilatorelLeistung"]);
			FbDataModule.UpdateProduct(WP, false);
		}


		/// <summary>
		/// A compact unit carries the fields of an air/water heat pump.
		/// </summary>
		private static void Importiere_WP_Kompakt(XmlNode c)
		{
			Importiere_WP_Luft(c);
		}


		/// <summary>
		/// Same sequence as the air importer; only the class and the extra pump-power element
		/// differ.
		/// </summary>
		private static void Importiere_WP_Sole(XmlNode c)
		{
			var WP = new FbWaermepumpe()
			{
				ProductClass = FbProductClass.Sole
			};
			ImportiereAbstraktesProdukt(c, WP);
			ImportiereAbstrakteWaermepumpe(c, WP);
			WP.SolepumpeElLeistung = WandelDoubleUm(c["SolepumpeElLeistung"]);
			FbDataModule.UpdateProduct(WP, false);
		}


		/// <summary>
		/// Same sequence again, with the groundwater pump power as the class-specific field.
		/// </summary>
		private static void Importiere_WP_Wasser(XmlNode c)
		{
			var WP = new FbWaermepumpe()
			{
				ProductClass = FbProductClass.Wasser
			};
			ImportiereAbstraktesProdukt(c, WP);
			ImportiereAbstrakteWaermepumpe(c, WP);
			WP.GrundwasserpumpeElLeistung = WandelDoubleUm(c["GrundwasserpumpeElLeistung"]);
			FbDataModule.UpdateProduct(WP, false);
		}


		/// <summary>
		/// Fills the fields shared by all heat-pump classes. It must run after
		/// ImportiereAbstraktesProdukt, because each test point and operating limit takes
		/// WaermepumpeID from WP.ID. Entries are added to the existing lists, which are not cleared
		/// first.
		/// </summary>
		private static void ImportiereAbstrakteWaermepumpe(XmlNode c, FbWaermepumpe WP)
		{
			WP.VpQuelleMax  = WandelDoubleUm(c["VpQuelleMax"]);
			WP.VpQuelleMin  = WandelDoubleUm(c["VpQuelleMin"]);
			WP.VpQuelleNenn = WandelDoubleUm(c["VpQuelleNenn"]);
			WP.VpSenkeMax = WandelDoubleUm(c["VpSenkeMax"]);
			WP.VpSenkeMin = WandelDoubleUm(c["VpSenkeMin"]);
			WP.VpSenkeNenn  = WandelDoubleUm(c["VpSenkeNenn"]);
			WP.HeizstabElLeistung = WandelDoubleUm(c["HeizstabElLeistung"]);
			// HatInverter is read from this long element name, and the export writes the same
			// name, so both places must change together.
			WP.HatInverter = WandelBoolUm(c["ISWVersiegelteFlaechengleiche_WPreichtBisBivalenztemp"]);
			WP.FromBafaListe = WandelBoolUm(c["BafaListePublic"]);
			// A missing or empty date gives DateTime.MinValue.
			WP.BafaListeDatum = EncodeDateTimeFromTSql(c["GueltigBisDatumBafaPublic"]);

			// SelectSingleNode returns null when Pruefpunkte is absent, and the foreach then
			// throws, so a heat pump without this element fails the whole import; an empty element
			// simply adds no points.
			var items = c.SelectSingleNode("Pruefpunkte");
			// Every child counts as a test point whatever its name; the export writes them as item
			// elements. Missing fields inside a point fall back to 0, false or empty text through
			// the Wandel helpers.
			foreach (XmlNode node in items.ChildNodes)
			{
				WP.Pruefpunkte.Add(new FbPruefpunkt()
				{
					Antriebsleistung = WandelDoubleUm(node["PPAntrieb"]),
					Heizleistung = WandelDoubleUm(node["PPLeistungHeizung"]),
					Idx = WandelIntUm(node["IndexID"]),
					Name = WandelStringUm(node["PPBezeichnung"]),
					Nennleistungspunkt = WandelBoolUm(node["IstNennleistungspunkt"]),
					T_InQuelle = WandelDoubleUm(node["PPT_Quelle"]),
					T_OutSenke = WandelDoubleUm(node["PPT_Senke"]),
					WaermepumpeID = WP.ID
				});
			}

			items = c.SelectSingleNode("Einsatzgrenzen");
			// Enumerating the node itself visits its child nodes, just as ChildNodes does above,
			// and the same null rule applies when Einsatzgrenzen is absent.
			foreach (XmlNode node in items)
			{
				WP.Einsatzgrenzen.Add(new FbEinsatzgrenze()
				{
					Idx = WandelIntUm(node["EGIndexID"]),
					Name = WandelStringUm(node["EGBezeichnung"]),
					T_GrenzQuelle = WandelDoubleUm(node["EGT_Quelle"]),
					T_GrenzSenke = WandelDoubleUm(node["EGT_Senke"]),
					WaermepumpeID = WP.ID
				});
			}
		}

		/// <summary>
		/// Copies the fields shared by the three collector classes. Most go through the tolerant
		/// Wandel helpers, where an absent element gives 0 or false.
		/// </summary>
		private static void ImportiereAbstrakterKollektor(XmlNode c, FbKollektor d)
		{
			// HatSolarKeymark is stored under the element name HatDINCertco in both directions.
			d.HatSolarKeymark = WandelBoolUm(c["HatDINCertco"]);
			d.HatTestreport = WandelBoolUm(c["HatTestreport"]);
			d.IstBezugAufKollektoreintritt  = WandelBoolUm(c["IstBezugAufKollektoreintritt"]);
			d.Bruttoflaeche = WandelDoubleUm(c["Bruttoflaeche"]);
			d.Bezugsflaeche = WandelDoubleUm(c["Bezugsflaeche"]);
			// Unlike its neighbours, this reads a nested element directly, so a missing
			// Bezugsflaechenart or BezugsflaechenartID throws and fails the import. Empty text
			// also throws in Convert.ToInt32.
			d.BezugsflaechenartID = Convert.ToInt32(c["Bezugsflaechenart"]["BezugsflaechenartID"].InnerText);
			d.Laenge  = WandelDoubleUm(c["Laenge"]);
			d.Breite = WandelDoubleUm(c["Breite"]);
			d.Hoehe  = WandelDoubleUm(c["Hoehe"]);
			d.Gewicht = WandelDoubleUm(c["Gewicht"]);
			d.Kollektorvolumen = WandelDoubleUm(c["Kollektorvolumen"]);
			d.SpezWaermekapazitaet  = WandelDoubleUm(c["KALWaermekapazitaet"]);
			d.HatZweiKennlinien = WandelBoolUm(c["KALZwei_StagnoOK"]);
			d.Umschalttemperatur  = WandelDoubleUm(c["KALZweitemperatur"]);
			d.Wirkungsgrad  = WandelDoubleUm(c["WirkungsgradEta0Brutto"]);
			// Property and element names do not line up one to one; for example, Wirkungsgrad_b
			// comes from KALb1_Flk_max and Koeff_b1 from KALb51. The exporters use the same pairs.
			d.Koeff_a1  = WandelDoubleUm(c["KALa1_Flk_max"]);
			d.Koeff_a2  = WandelDoubleUm(c["KALa2_Flk_max"]);
			d.Wirkungsgrad_b = WandelDoubleUm(c["KALb1_Flk_max"]);
			d.Koeff_b1 = WandelDoubleUm(c["KALb51"]);
			d.Koeff_b2 = WandelDoubleUm(c["KALb52"]);
			d.HatDrainback  = WandelBoolUm(c["KALZwei_Drainback"]);
			d.IAM_Diffus = WandelDoubleUm(c["KALIAM_diff"]);
			d.Stillstandstemperatur  = WandelDoubleUm(c["KALStillstSF"]);
		}


		/// <summary>
		/// Air and PVT collectors are read the same way: common product fields, then collector
		/// fields, then the single KALIAM50 value.
		/// </summary>
		private static void Importiere_Kollektor_Luft(XmlNode c)
		{
			var KOL = new FbKollektor()
			{
				ProductClass = FbProductClass.Air
			};
			ImportiereAbstraktesProdukt(c, KOL);

			ImportiereAbstrakterKollektor(c, KOL);

			KOL.IAM_50 = WandelDoubleUm(c["KALIAM50"]);
			FbDataModule.UpdateProduct(KOL, false);
		}

		private static void Importiere_Kollektor_PVT(XmlNode c)
		{
			var KOL = new FbKollektor()
			{
				ProductClass = FbProductClass.PVT
			};
			ImportiereAbstraktesProdukt(c, KOL);

			ImportiereAbstrakterKollektor(c, KOL);
			
			KOL.IAM_50 = WandelDoubleUm(c["KALIAM50"]);
			FbDataModule.UpdateProduct(KOL, false);
		}


		/// <summary>
		/// The absorber class reads no KALIAM50, but it reads a tube count and two 19-entry IAM
		/// tables.
		/// </summary>
		private static void Importiere_Kollektor_Absorber(XmlNode c)
		{
			var KOL = new FbKollektor()
			{
				ProductClass = FbProductClass.Abs
			};
			ImportiereAbstraktesProdukt(c, KOL);

			ImportiereAbstrakterKollektor(c, KOL);
			
			// Math.Round uses banker's rounding by default: 2.4 gives 2, 2.5 gives 2 and 3.5 gives
			// 4.
			KOL.AnzahlRoehren = Math.Round(WandelDoubleUm(c["KALAnzahlRoehren"]));
			
			// k runs from 0 to 18, reading KALIAM_L0 to KALIAM_L18 and KALIAM_Q0 to KALIAM_Q18;
			// any absent element stores 0 at that index. The export loop uses the same bound.
			for (int k = 0; k < 19; k++)
			{
				KOL.IAML[k] = WandelDoubleUm(c["KALIAM_L" + k.ToString()]);
				KOL.IAMQ[k] = WandelDoubleUm(c["KALIAM_Q" + k.ToString()]);
			}
			FbDataModule.UpdateProduct(KOL, false);
		}

		/// <summary>
		/// An absent element gives an empty string, so callers never receive null.
		/// </summary>
		private static string WandelStringUm(XmlNode c)
		{
			if (c != null)
				return c.InnerText;
			return string.Empty;
		}

		/// <summary>
		/// Only the exact text "1" is true; "0", "true", empty text or an absent element all give
		/// false. This matches ConvertBoolToXml on export.
		/// </summary>
		private static bool WandelBoolUm(XmlNode c)
		{
			return ((c != null) && (c.InnerText == "1"));
		}

		/// <summary>
		/// An absent or empty element gives 0, so a missing value cannot be told from a real zero.
		/// Parsing uses the invariant culture, so "12.5" reads as 12.5 whatever the system locale,
		/// matching the export's invariant formatting.
		/// </summary>
		private static double WandelDoubleUm(XmlNode c)
		{
			if (c == null) return 0;
			if (c.InnerText == "") return 0;
			return Convert.ToDouble(c.InnerText,System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Same absent/empty rule as WandelDoubleUm; non-numeric text throws FormatException. No
		/// explicit culture is passed here.
		/// </summary>
		private static int WandelIntUm(XmlNode c)
		{
			if (c == null) return 0;
			if (c.InnerText == "") return 0;
			return Convert.ToInt32(c.InnerText);
		}

		/// <summary>
		/// Parses text of the exact form yyyy-MM-ddTHH:mm:ss by cutting at separator positions
		/// rather than with a format parser. An absent or empty element gives DateTime.MinValue.
		/// </summary>
		public static DateTime EncodeDateTimeFromTSql(XmlNode node)
		{
			if (node == null) return DateTime.MinValue;
			if (node.InnerText == "") return DateTime.MinValue;

			string dateTime = node.InnerText;
			// For that form, ttel is 10, the hyphens in the date part sit at 4 and 7, and the
			// colons in the time part at 2 and 5; these indices cut out the six numbers. Text
			// without a T makes Substring throw, and a fractional or zone suffix after the seconds
			// makes the seconds conversion throw.
			int ttel = dateTime.IndexOf('T');
			string datepart = dateTime.Substring(0, ttel);
			int ps1 = datepart.IndexOf('-');
			int ps2 = datepart.IndexOf('-', ps1 + 1);
			int year = Convert.ToInt32(datepart.Substring(0, ps1));
			int month = Convert.ToInt32(datepart.Substring(ps1 + 1, ps2 - ps1 - 1));
			int day = Convert.ToInt32(datepart.Substring(ps2 + 1));

			string timepart = dateTime.Substring(ttel + 1);
			ps1 = timepart.IndexOf(':');
			ps2 = timepart.IndexOf(':', ps1 + 1);
			int hour = Convert.ToInt32(timepart.Substring(0, ps1));
			int min = Convert.ToInt32(timepart.Substring(ps1 + 1, ps2 - ps1 - 1));
			int sec = Convert.ToInt32(timepart.Substring(ps2 + 1));

			// Parts out of range, such as a month of 13, throw here. The resulting DateTime has an
			// unspecified Kind.
			DateTime new_d = new DateTime(year, month, day, hour, min, sec);

			return new_d;
		}


		/// <summary>
		/// Writes the form that EncodeDateTimeFromTSql reads back. Fractions of a second are
		/// dropped, so a round trip truncates to whole seconds. DateTime.MinValue, which the import
		/// uses for a missing date, survives the round trip.
		/// </summary>
		public static string DecodeTSqlFromDateTime(DateTime date)
		{
			string s = date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "T" + date.ToString("HH:mm:ss", CultureInfo.InvariantCulture);

			return s;
		}

		/// <summary>
		/// Fills the fields common to every product. The GUID element is required: empty or
		/// malformed text makes the Guid constructor throw. Imported products are always marked
		/// user defined, and CreatedAt copies the UpdatedAt timestamp.
		/// </summary>
		private static void ImportiereAbstraktesProdukt(XmlNode c, FbProduct d)
		{
			d.ID = new Guid(WandelStringUm(c["GUID"]));
			d.Name = WandelStringUm(c["Bezeichnung"]);
			d.UserDefined = true;
			d.Visible = WandelBoolUm(c["IstProdukttypAnzeigen"]);
			d.PictureFilename = WandelStringUm(c["BildDateiname"]);
			d.UpdatedAt = EncodeDateTimeFromTSql(c["UpdateTimestamp"]);
			d.UpdatedBy = "Import";
			d.CreatedAt = d.UpdatedAt;
			d.CreatedBy = "Import";

			// The manufacturer is stored before CompanyID is set, so the product can reference it.
			// A missing Herstellerfirma element throws here.
			ImportiereFirma(c["Herstellerfirma"]);
			d.CompanyID = new Guid(c["Herstellerfirma"]["HerstellerfirmaID"].InnerText);
		}

		/// <summary>
		/// Creates the manufacturer only if its ID is not yet known; an existing company keeps its
		/// stored name and flags, whatever the file says. Its child elements are read directly, so
		/// any absent one throws.
		/// </summary>
		private static void ImportiereFirma(XmlNode c)
		{
			if (FbDataModule.CompanyIdExists(new Guid(c["HerstellerfirmaID"].InnerText)))
				return;
			
			FbCompany d = new FbCompany()
			{
				ID = new Guid(c["HerstellerfirmaID"].InnerText),
				Name = c["Bezeichnung"].InnerText,
				UserDefined = (c["Benutzerdefiniert"].InnerText == "1"),
				UpdatedAt = EncodeDateTimeFromTSql(c["UpdateTimestamp"]),
				UpdatedBy = "Import",
				CreatedAt = EncodeDateTimeFromTSql(c["UpdateTimestamp"]),
				CreatedBy = "Import"
			};

			FbDataModule.UpdateCompany(d);
		}

		#endregion import

		#region export

		/// <summary>
		/// Builds the whole document in memory first. It returns false before touching the disk if
		/// a product ID is unknown or a class exporter throws. Only after every product succeeds
		/// are data.xml and the archive written.
		/// </summary>
		public static bool ExportToTCOMP(IEnumerable<Guid> productIDs, string filename)
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlDeclaration xmldecl;
			xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
			xmlDoc.AppendChild(xmlDoc.CreateElement("tcomp"));
			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
			// The tcomp root holds prodlist, which carries only the version attribute, and prods,
			// which receives one element per product; the import reads only prods.
			XmlNode xmlprodlist = xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("prodlist"));
			XmlAttribute attr = xmlDoc.CreateAttribute("version");
			attr.InnerText = Preferences.ProgramVersionNumericForInternetUpdate;
			xmlprodlist.Attributes.Append(attr);

			XmlNode prods = xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("prods"));

			foreach (var productGuid in productIDs)
			{
				FbProduct prod = FbDataModule.GetProduct(productGuid);
				// An unknown ID stops the export at once, and nothing is written for IDs already
				// processed.
				if (prod == null)
				{
					return false;
				}
				try
				{
					// The stored product class picks both the element name and the field set. Any
					// class not listed reaches the default throw, which the catch turns into
					// false.
					switch (prod.ProductClass)
					{
						case FbProductClass.Abs:
							Exportiere_Kollektor_Absorber(prods, productGuid);
							break;
						case FbProductClass.Air:
							Exportiere_Kollektor_Luft(prods, productGuid);
							break;
						case FbProductClass.Luft:
							Exportiere_WP_Luft(prods, productGuid);
							break;
						case FbProductClass.PVT:
							Exportiere_Kollektor_PVT(prods, productGuid);
							break;
						case FbProductClass.Sole:
							Exportiere_WP_Sole(prods, productGuid);
							break;
						case FbProductClass.Wasser:
							Exportiere_WP_Wasser(prods, productGuid);
							break;
						default:
							throw new NotImplementedException("Produktklasse " + prod.ProductClass.ToString() + " nicht unterstützt");
					}
				}
				catch (Exception) 
				{
					return false;
				}
			}

			// data.xml is written in the same folder as the target archive; any file of that name
			// there is overwritten and later deleted.
			string xmlName = Path.Combine(Path.GetDirectoryName(filename), "data.xml");
			XmlWriterSettings settings = new XmlWriterSettings();
			// The tab indentation only affects layout; the import ignores it because XmlDocument
			// drops that whitespace on load.
			settings.IndentChars = "\t";
			settings.Indent = true;
			settings.OmitXmlDeclaration = false;
			using (XmlWriter writer = System.Xml.XmlWriter.Create(xmlName, settings))
			{
				xmlDoc.Save(writer);
			}

			// File.Delete does nothing when the target is absent. Deleting first is needed because
			// ZipArchiveMode.Create opens the file for new creation and fails if it already
			// exists.
			File.Delete(filename);
			using (ZipArchive archive = System.IO.Compression.ZipFile.Open(filename, ZipArchiveMode.Create))
			{
				// The entry must be named data.xml at the archive root, because ImportFromTCOMP
				// looks for exactly that path.
				archive.CreateEntryFromFile(xmlName, "data.xml");
			}
			File.Delete(xmlName);

			return true;
		}


		/// <summary>
		/// Mirrors Importiere_WP_Luft: common product fields, then heat-pump fields, then the fan
		/// power, all under a WPLuft element appended to prods.
		/// </summary>
		private static void Exportiere_WP_Luft(XmlNode prodlist, Guid ProductId)
		{
			XmlNode item = prodlist.AppendChild(prodlist.OwnerDocument.CreateElement("WPLuft"));
			FbWaermepumpe WP = FbDataModule.GetProduct<FbWaermepumpe>(ProductId);
			ExportiereAbstraktesProdukt(WP, item);
			ExportiereAbstrakteWaermepumpe(WP, item);
			item.AppendChild(item.OwnerDocument.CreateElement("LuftVentilatorelLeistung")).InnerText = WP.VentilatorElLeistung.ToString("0.00", CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// Same layout under WPWasser, with the groundwater pump power last.
		/// </summary>
		private static void Exportiere_WP_Wasser(XmlNode prodlist, Guid ProductId)
		{
			XmlNode item = prodlist.AppendChild(prodlist.OwnerDocument.CreateElement("WPWasser"));
			FbWaermepumpe WP = FbDataModule.GetProduct<FbWaermepumpe>(ProductId);
			ExportiereAbstraktesProdukt(WP, item);
			ExportiereAbstrakteWaermepumpe(WP, item);
			item.AppendChild(item.OwnerDocument.CreateElement("GrundwasserpumpeElLeistung")).InnerText = WP.GrundwasserpumpeElLeistung.ToString("0.00", CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// Same layout under WPSole, with the brine pump power last.
		/// </summary>
		private static void Exportiere_WP_Sole(XmlNode prodlist, Guid ProductId)
		{
			XmlNode item = prodlist.AppendChild(prodlist.OwnerDocument.CreateElement("WPSole"));
			FbWaermepumpe WP = FbDataModule.GetProduct<FbWaermepumpe>(ProductId);
			ExportiereAbstraktesProdukt(WP, item);
			ExportiereAbstrakteWaermepumpe(WP, item);
			item.AppendChild(item.OwnerDocument.CreateElement("SolepumpeElLeistung")).InnerText = WP.SolepumpeElLeistung.ToString("0.00", CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// Writes the shared heat-pump fields under the element names
		/// ImportiereAbstrakteWaermepumpe reads. The "0.00" format keeps two decimals, so 1.234
		/// comes back as 1.23 after a round trip.
		/// </summary>
		private static void ExportiereAbstrakteWaermepumpe(FbWaermepumpe WP, XmlNode item)
		{
			item.AppendChild(item.OwnerDocument.CreateElement("VpQuelleMax")).InnerText = WP.VpQuelleMax.ToString("0.00", CultureInfo.InvariantCulture); 
			item.AppendChild(item.OwnerDocument.CreateElement("VpQuelleMin")).InnerText = WP.VpQuelleMin.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("VpQuelleNenn")).InnerText = WP.VpQuelleNenn.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("VpSenkeMax")).InnerText = WP.VpSenkeMax.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("VpSenkeMin")).InnerText = WP.VpSenkeMin.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("VpSenkeNenn")).InnerText = WP.VpSenkeNenn.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("HeizstabElLeistung")).InnerText = WP.HeizstabElLeistung.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("ISWVersiegelteFlaechengleiche_WPreichtBisBivalenztemp")).InnerText = ConvertBoolToXml(WP.HatInverter);
			item.AppendChild(item.OwnerDocument.CreateElement("BafaListePublic")).InnerText = ConvertBoolToXml(WP.FromBafaListe);
			item.AppendChild(item.OwnerDocument.CreateElement("GueltigBisDatumBafaPublic")).InnerText = DecodeTSqlFromDateTime(WP.BafaListeDatum);
			
			// Both containers are written even when their lists are empty, because the import
			// throws when either element is missing.
			XmlNode pruefpunkte = item.AppendChild(item.OwnerDocument.CreateElement("Pruefpunkte"));
			foreach (var ep in WP.Pruefpunkte)
			{
				XmlNode pkt = pruefpunkte.AppendChild(item.OwnerDocument.CreateElement("item"));
				pkt.AppendChild(item.OwnerDocument.CreateElement("PPAntrieb")).InnerText = ep.Antriebsleistung.ToString("0.00", CultureInfo.InvariantCulture);
				pkt.AppendChild(item.OwnerDocument.CreateElement("PPLeistungHeizung")).InnerText = ep.Heizleistung.ToString("0.00", CultureInfo.InvariantCulture);
				// The index is written with ToString() and read back with WandelIntUm.
				pkt.AppendChild(item.OwnerDocument.CreateElement("IndexID")).InnerText = ep.Idx.ToString();
				pkt.AppendChild(item.OwnerDocument.CreateElement("PPBezeichnung")).InnerText = ep.Name;
				pkt.AppendChild(item.OwnerDocument.CreateElement("IstNennleistungspunkt")).InnerText = ConvertBoolToXml(ep.Nennleistungspunkt);
				pkt.AppendChild(item.OwnerDocument.CreateElement("PPT_Quelle")).InnerText = ep.T_InQuelle.ToString("0.00", CultureInfo.InvariantCulture);
				pkt.AppendChild(item.OwnerDocument.CreateElement("PPT_Senke")).InnerText = ep.T_OutSenke.ToString("0.00", CultureInfo.InvariantCulture);
			}

			XmlNode gleichheitsnachweise = item.AppendChild(item.OwnerDocument.CreateElement("Einsatzgrenzen"));
			foreach (var ee in WP.Einsatzgrenzen)
			{
				XmlNode eg = gleichheitsnachweise.AppendChild(item.OwnerDocument.CreateElement("item"));
				eg.AppendChild(item.OwnerDocument.CreateElement("EGIndexID")).InnerText = ee.Idx.ToString();
				eg.AppendChild(item.OwnerDocument.CreateElement("EGBezeichnung")).InnerText = ee.Name; ;
				eg.AppendChild(item.OwnerDocument.CreateElement("EGT_Quelle")).InnerText = ee.T_GrenzQuelle.ToString("0.00", CultureInfo.InvariantCulture);
				eg.AppendChild(item.OwnerDocument.CreateElement("EGT_Senke")).InnerText = ee.T_GrenzSenke.ToString("0.00", CultureInfo.InvariantCulture);
			}
		}


		/// <summary>
		/// PVT and air collectors write the same field list, including KALIAM50; only the element
		/// name differs.
		/// </summary>
		private static void Exportiere_Kollektor_PVT(XmlNode prodlist, Guid ProductId)
		{
			XmlNode item = prodlist.AppendChild(prodlist.OwnerDocument.CreateElement("PVT"));
			FbKollektor KOL = FbDataModule.GetProduct<FbKollektor>(ProductId);
			ExportiereAbstraktesProdukt(KOL, item);
			item.AppendChild(item.OwnerDocument.CreateElement("HatDINCertco")).InnerText = ConvertBoolToXml(KOL.HatSolarKeymark);
			item.AppendChild(item.OwnerDocument.CreateElement("HatTestreport")).InnerText = ConvertBoolToXml(KOL.HatTestreport); 
			item.AppendChild(item.OwnerDocument.CreateElement("IstBezugAufKollektoreintritt")).InnerText = ConvertBoolToXml(KOL.IstBezugAufKollektoreintritt);
			item.AppendChild(item.OwnerDocument.CreateElement("Bruttoflaeche")).InnerText = KOL.Bruttoflaeche.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Bezugsflaeche")).InnerText = KOL.Bezugsflaeche.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Bezugsflaechenart")).AppendChild(item.OwnerDocument.CreateElement("BezugsflaechenartID")).InnerText = KOL.BezugsflaechenartID.ToString();
			item.AppendChild(item.OwnerDocument.CreateElement("Laenge")).InnerText = KOL.Laenge.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Breite")).InnerText = KOL.Breite.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Hoehe")).InnerText = KOL.Hoehe.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Gewicht")).InnerText = KOL.Gewicht.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Kollektorvolumen")).InnerText = KOL.Kollektorvolumen.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALWaermekapazitaet")).InnerText = KOL.SpezWaermekapazitaet.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZwei_StagnoOK")).InnerText = ConvertBoolToXml(KOL.HatZweiKennlinien);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZweitemperatur")).InnerText = KOL.Umschalttemperatur.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("WirkungsgradEta0Brutto")).InnerText = KOL.Wirkungsgrad.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALa1_Flk_max")).InnerText = KOL.Koeff_a1.ToString("0.00", CultureInfo.InvariantCulture);
			// a2 is written with four decimals while the other coefficients get two: 0.01234
			// becomes "0.0123", while an a1 of 3.456 becomes "3.46".
			item.AppendChild(item.OwnerDocument.CreateElement("KALa2_Flk_max")).InnerText = KOL.Koeff_a2.ToString("0.0000", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb1_Flk_max")).InnerText = KOL.Wirkungsgrad_b.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb51")).InnerText = KOL.Koeff_b1.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb52")).InnerText = KOL.Koeff_b2.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZwei_Drainback")).InnerText = ConvertBoolToXml(KOL.HatDrainback);
			item.AppendChild(item.OwnerDocument.CreateElement("KALIAM_diff")).InnerText = KOL.IAM_Diffus.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALIAM50")).InnerText = KOL.IAM_50.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALStillstSF")).InnerText = KOL.Stillstandstemperatur.ToString("0.00", CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// Unlike the other collector exporters, this one omits KALIAM50 and adds the tube count
		/// and both IAM tables, matching Importiere_Kollektor_Absorber.
		/// </summary>
		private static void Exportiere_Kollektor_Absorber(XmlNode prodlist, Guid ProductId)
		{
			XmlNode item = prodlist.AppendChild(prodlist.OwnerDocument.CreateElement("KAbsorber"));
			FbKollektor KOL = FbDataModule.GetProduct<FbKollektor>(ProductId);
			ExportiereAbstraktesProdukt(KOL, item);
			item.AppendChild(item.OwnerDocument.CreateElement("HatDINCertco")).InnerText = ConvertBoolToXml(KOL.HatSolarKeymark);
			item.AppendChild(item.OwnerDocument.CreateElement("HatTestreport")).InnerText = ConvertBoolToXml(KOL.HatTestreport);
			item.AppendChild(item.OwnerDocument.CreateElement("IstBezugAufKollektoreintritt")).InnerText = ConvertBoolToXml(KOL.IstBezugAufKollektoreintritt);
			item.AppendChild(item.OwnerDocument.CreateElement("Bruttoflaeche")).InnerText = KOL.Bruttoflaeche.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Bezugsflaeche")).InnerText = KOL.Bezugsflaeche.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Bezugsflaechenart")).AppendChild(item.OwnerDocument.CreateElement("BezugsflaechenartID")).InnerText = KOL.BezugsflaechenartID.ToString();
			item.AppendChild(item.OwnerDocument.CreateElement("Laenge")).InnerText = KOL.Laenge.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Breite")).InnerText = KOL.Breite.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Hoehe")).InnerText = KOL.Hoehe.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Gewicht")).InnerText = KOL.Gewicht.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Kollektorvolumen")).InnerText = KOL.Kollektorvolumen.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALWaermekapazitaet")).InnerText = KOL.SpezWaermekapazitaet.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZwei_StagnoOK")).InnerText = ConvertBoolToXml(KOL.HatZweiKennlinien);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZweitemperatur")).InnerText = KOL.Umschalttemperatur.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("WirkungsgradEta0Brutto")).InnerText = KOL.Wirkungsgrad.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALa1_Flk_max")).InnerText = KOL.Koeff_a1.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALa2_Flk_max")).InnerText = KOL.Koeff_a2.ToString("0.0000", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb1_Flk_max")).InnerText = KOL.Wirkungsgrad_b.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb51")).InnerText = KOL.Koeff_b1.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb52")).InnerText = KOL.Koeff_b2.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZwei_Drainback")).InnerText = ConvertBoolToXml(KOL.HatDrainback);
			item.AppendChild(item.OwnerDocument.CreateElement("KALIAM_diff")).InnerText = KOL.IAM_Diffus.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALStillstSF")).InnerText = KOL.Stillstandstemperatur.ToString("0.00", CultureInfo.InvariantCulture);
			// The tube count is written with two decimals, and the import rounds it back to a
			// whole number.
			item.AppendChild(item.OwnerDocument.CreateElement("KALAnzahlRoehren")).InnerText = KOL.AnzahlRoehren.ToString("0.00", CultureInfo.InvariantCulture);
			// Same 0 to 18 bound as the import. IAML and IAMQ must hold at least 19 entries, or
			// the indexing throws and ExportToTCOMP returns false.
			for (int k = 0; k < 19; k++)
			{
				item.AppendChild(item.OwnerDocument.CreateElement("KALIAM_L" + k.ToString())).InnerText = KOL.IAML[k].ToString("0.00", CultureInfo.InvariantCulture);
				item.AppendChild(item.OwnerDocument.CreateElement("KALIAM_Q" + k.ToString())).InnerText = KOL.IAMQ[k].ToString("0.00", CultureInfo.InvariantCulture);
			}
		}


		/// <summary>
		/// Inverse of WandelBoolUm: true becomes "1" and false becomes "0".
		/// </summary>
		private static string ConvertBoolToXml(bool b)
		{
			if (b)
				return "1";
			return "0";
		}


		/// <summary>
		/// Same field list as the PVT exporter, under the KAir element name.
		/// </summary>
		private static void Exportiere_Kollektor_Luft(XmlNode prodlist, Guid ProductId)
		{
			XmlNode item = prodlist.AppendChild(prodlist.OwnerDocument.CreateElement("KAir"));
			FbKollektor KOL = FbDataModule.GetProduct<FbKollektor>(ProductId);
			ExportiereAbstraktesProdukt(KOL, item);
			item.AppendChild(item.OwnerDocument.CreateElement("HatDINCertco")).InnerText = ConvertBoolToXml(KOL.HatSolarKeymark);
			item.AppendChild(item.OwnerDocument.CreateElement("HatTestreport")).InnerText = ConvertBoolToXml(KOL.HatTestreport);
			item.AppendChild(item.OwnerDocument.CreateElement("IstBezugAufKollektoreintritt")).InnerText = ConvertBoolToXml(KOL.IstBezugAufKollektoreintritt);
			item.AppendChild(item.OwnerDocument.CreateElement("Bruttoflaeche")).InnerText = KOL.Bruttoflaeche.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Bezugsflaeche")).InnerText = KOL.Bezugsflaeche.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Bezugsflaechenart")).AppendChild(item.OwnerDocument.CreateElement("BezugsflaechenartID")).InnerText = KOL.BezugsflaechenartID.ToString();
			item.AppendChild(item.OwnerDocument.CreateElement("Laenge")).InnerText = KOL.Laenge.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Breite")).InnerText = KOL.Breite.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Hoehe")).InnerText = KOL.Hoehe.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Gewicht")).InnerText = KOL.Gewicht.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("Kollektorvolumen")).InnerText = KOL.Kollektorvolumen.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALWaermekapazitaet")).InnerText = KOL.SpezWaermekapazitaet.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZwei_StagnoOK")).InnerText = ConvertBoolToXml(KOL.HatZweiKennlinien);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZweitemperatur")).InnerText = KOL.Umschalttemperatur.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("WirkungsgradEta0Brutto")).InnerText = KOL.Wirkungsgrad.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALa1_Flk_max")).InnerText = KOL.Koeff_a1.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALa2_Flk_max")).InnerText = KOL.Koeff_a2.ToString("0.0000", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb1_Flk_max")).InnerText = KOL.Wirkungsgrad_b.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb51")).InnerText = KOL.Koeff_b1.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALb52")).InnerText = KOL.Koeff_b2.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALZwei_Drainback")).InnerText = ConvertBoolToXml(KOL.HatDrainback);
			item.AppendChild(item.OwnerDocument.CreateElement("KALIAM_diff")).InnerText = KOL.IAM_Diffus.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALIAM50")).InnerText = KOL.IAM_50.ToString("0.00", CultureInfo.InvariantCulture);
			item.AppendChild(item.OwnerDocument.CreateElement("KALStillstSF")).InnerText = KOL.Stillstandstemperatur.ToString("0.00", CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// Writes the common product fields and a nested Herstellerfirma block carrying everything
		/// ImportiereFirma reads, so an archive can be imported into a database that does not yet
		/// know the manufacturer.
		/// </summary>
		private static void ExportiereAbstraktesProdukt(FbProduct d, XmlNode c)
		{
			c.AppendChild(c.OwnerDocument.CreateElement("GUID")).InnerText = d.ID.ToString();
			c.AppendChild(c.OwnerDocument.CreateElement("Bezeichnung")).InnerText = d.Name;
			// The product's Benutzerdefiniert is always written as "1"; the import does not read
			// it and marks imported products user defined on its own.
			c.AppendChild(c.OwnerDocument.CreateElement("Benutzerdefiniert")).InnerText = ConvertBoolToXml(true);
			// Read back by the import as the product's visibility; a product without it is hidden.
			c.AppendChild(c.OwnerDocument.CreateElement("IstProdukttypAnzeigen")).InnerText = ConvertBoolToXml(d.Visible);
			// An empty picture file name is assigned as null instead of empty text; on import, an
			// empty or absent element reads as an empty string again.
			c.AppendChild(c.OwnerDocument.CreateElement("BildDateiname")).InnerText = d.PictureFilename == string.Empty ? null : d.PictureFilename;
			c.AppendChild(c.OwnerDocument.CreateElement("UpdateTimestamp")).InnerText = DecodeTSqlFromDateTime(d.UpdatedAt);
			// If GetCompany returns null, the line that reads fc.ID throws, and ExportToTCOMP
			// returns false.
			FbCompany fc = FbDataModule.GetCompany(d.CompanyID);
			XmlNode fir = c.AppendChild(c.OwnerDocument.CreateElement("Herstellerfirma"));
			fir.AppendChild(c.OwnerDocument.CreateElement("HerstellerfirmaID")).InnerText = fc.ID.ToString();
			fir.AppendChild(c.OwnerDocument.CreateElement("Bezeichnung")).InnerText = fc.Name;
			// On import, this one company timestamp fills both the created and the updated time.
			fir.AppendChild(c.OwnerDocument.CreateElement("UpdateTimestamp")).InnerText = DecodeTSqlFromDateTime(fc.UpdatedAt);
			fir.AppendChild(c.OwnerDocument.CreateElement("Benutzerdefiniert")).InnerText = ConvertBoolToXml(fc.UserDefined);
		}

		#endregion export
	}
}
