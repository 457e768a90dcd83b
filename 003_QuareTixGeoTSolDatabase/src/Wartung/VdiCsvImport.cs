/*
 * Reads heat-pump test data from a fixed folder tree in which each subfolder is one Hersteller
 * holding semicolon-separated CSV files, one per product. GetHersteller and GetProdukte list the
 * names that GetWaermepumpe joins back into a file path. GetWaermepumpe turns selected rows into
 * test points of a single performance-data block and returns a KeymarkHeatpump in every case,
 * recording failure in its import status instead of throwing.
 */
using System.Collections.Generic;
using System.IO;
using QuareTix.Common;
using QuareTix.Drawing;
using QuareTix.GeoTSol.Deklarationen;
using Microsoft.VisualBasic.FileIO;

namespace QuareTix.GeoTSol.Database.Wartung
{
    /// <summary>
    /// Importiert Keymark-Daten aus CSV-Dateien mit einem vorgegebenen Format.
    /// </summary>
    public static class VdiCsvImport
    {
        const string BASE_FOLDER = @"T:\Datenbanken\Waermepumpen\Keymark\vdi";

        /// <summary>
        /// Returns only the last path part of each subfolder, which is the name that GetProdukte
        /// and GetWaermepumpe expect as hersteller.
        /// </summary>
        public static List<string> GetHersteller()
        {
            List<string> strList = [];
            foreach (string folder in Directory.GetDirectories(BASE_FOLDER))
            {
                strList.Add(Path.GetFileName(folder));
            }
            return strList;
        }

        public static List<string> GetProdukte(string hersteller)
        {
            List<string> strList = [];
            foreach (string file in Directory.GetFiles(Path.Combine(BASE_FOLDER, hersteller)))
            {
                // The extension check is case-sensitive, so a file ending in .CSV is not listed.
                if (Path.GetExtension(file).Equals(".csv"))
                    strList.Add(Path.GetFileName(file));
            }
            return strList;
        }

        public static KeymarkHeatpump GetWaermepumpe(string hersteller, string produkt)
        {
            string filename = Path.Combine(BASE_FOLDER, hersteller, produkt);

            KeymarkPerformanceData kpd = new(FbKlimaKategorie.Undefined, FbTemperaturKategorie.Undefined);
            KeymarkHeatpump kwp = new KeymarkHeatpump();

            // Header überspringen, dann kommen die Daten
            // Achtung: locale-Problem bei Double mit . und ,
            try
            {
                using (TextFieldParser parser = new(filename))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(";");
                    parser.HasFieldsEnclosedInQuotes = false;
                    parser.TrimWhiteSpace = false;

                    parser.ReadFields(); // 1. Zeile überlesen
                    parser.ReadFields(); // 2. Zeile überlesen
                    parser.ReadFields(); // 3. Zeile überlesen
                    parser.ReadFields(); // 4. Zeile überlesen
                    parser.ReadFields(); // 5. Zeile überlesen

                    while (!parser.EndOfData)
                    {
                        string[]? fldStr = parser.ReadFields();
                        // Only rows whose seventh field parses to 100 become test points. Fields 1
                        // to 4 hold source temperature, sink temperature, drive power and heating
                        // power, and the first field is not read.
                        if (int.Parse(fldStr![6]) == 100)
                        {
                            int T_Quelle = int.Parse(fldStr[1]);
                            int T_Senke = int.Parse(fldStr[2]);
                            double P_Antrieb = double.Parse(fldStr[3]);
                            double P_Heizen = double.Parse(fldStr[4]);
                            KeymarkTestpoint ktp = new(FbProductClass.NichtDefiniert, FbKlimaKategorie.Undefined, FbTemperaturKategorie.Undefined, T_Quelle, T_Senke, FbPruefpunktTyp.DIN14825_Bivalent);

                            ktp.SetOriginalDaten(P_Antrieb, P_Heizen, true);
                            kpd.TestPoints.Add(ktp);
                        }
                    }
                }
                kwp.SetImportStatus(KeymarkImportStatus.Ok, string.Empty);
            }
            catch
            {
                // Any exception ends up here, such as a missing file, a short row or an unparsable
                // number. Test points added before the failure stay in kpd.
                kwp.SetImportStatus(KeymarkImportStatus.WithError, "Falsches Format.");
            }

            // Runs on success and on failure, so the heat pump receives the one block built here,
            // possibly empty, before UpdatePerformanceData runs.
            kwp.PerformanceData.Add(kpd);
            kwp.UpdatePerformanceData();

            return kwp;
        }
    }
}
