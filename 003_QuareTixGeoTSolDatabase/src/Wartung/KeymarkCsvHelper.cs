/*
 * Imports Keymark heat pump data for one manufacturer from a folder. A Hersteller.txt file in that
 * folder gives the manufacturer name on its first line and the Keymark date on its second, and
 * each *.csv file holds product rows. ReadManufacturer builds a KeymarkHeatpumpList from the text
 * file and links it to a database company. ReadCsvFilesForManufacturer then parses each CSV with
 * TextFieldParser, groups the rows by model ID and adds one KeymarkHeatpump per model to the same
 * list, with errors and duplicates shown through the import status. The folder properties fix
 * where source, archive and added-product files live.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static QuareTix.GeoTSol.Database.FbWaermepumpe;
using static QuareTix.GeoTSol.Database.Wartung.KeymarkHeatpump;

namespace QuareTix.GeoTSol.Database.Wartung
{
    public static class KeymarkCsvHelper
    {
        /// <summary>
        /// Fixed name of the per-folder text file that both ReadManufacturerName and
        /// ReadKeymarkDate open.
        /// </summary>
        public const string MANUFACTURER_NAME_FILE = "Hersteller.txt";

        public static string BaseFolder => @"T:\Datenbanken\Waermepumpen\Keymark";

        public static string CsvFolder => Path.Combine(BaseFolder, "csv");

        /// <summary>
        /// Evaluated on each access from the current date in an underscored year, month, day
        /// pattern, so a run spanning midnight yields a different folder.
        /// </summary>
        public static string ArchiveTodayFolder => Path.Combine(BaseFolder, "csv_archiv", DateTime.Now.ToString("yyyy_MM_dd"));
        public static string NewHeatPumpsAddedFolder => Path.Combine(BaseFolder, "added_keymark_products");

        public static void ReadCsvFilesForManufacturer(KeymarkHeatpumpList liste)
        {
            // A list without Keymark products reads no files, and the list is left as it was.
            if (!liste.HasKeymarkProducts)
            {
                return;
            }

            // Only the folder's top level is searched. All files feed the same list, so the
            // duplicate check in ReadCsvFile also compares against products from earlier files,
            // and the first one seen keeps status Ok.
            var files = Directory.GetFiles(liste.FolderFullPath, "*.csv").ToList();

            foreach (var file in files)
            {
                ReadCsvFile(file, liste);
            }
        }

        public static void UpdateCompanyInfo(KeymarkHeatpumpList info, IDatabase database)
        {
            // Cleared first, so when neither the name nor an alternate name matches, a company set
            // by an earlier call does not survive.
            info.Company = null;

            // Match By Name
            if (database.CompanyExists(info.Herstellername))
            {
                info.Company = database.GetCompanyByName(info.Herstellername);
            }
            else
            {
                // Guid.Empty is taken as the no-match result of the alternate-name lookup, which
                // leaves Company null.
                var id = database.GetCompanyIdByAlternateName(info.Herstellername);
                if (!id.Equals(Guid.Empty))
                {
                    info.Company = database.GetCompany(id);
                }
            }
        }

        public static KeymarkHeatpumpList ReadManufacturer(string folder, IDatabase database)
        {
            // Both readers open the same text file: the name needs its first line and the date its
            // second, otherwise the indexing there throws.
            var info = new KeymarkHeatpumpList
            {
                FolderFullPath = folder,
                Herstellername = ReadManufacturerName(folder),
                KeymarkDate = ReadKeymarkDate(folder)
            };

            UpdateCompanyInfo(info, database);


            return info;
        }

        /// <summary>
        /// Extrahiert alle Wärmepumpen aus einer CSV Datei
        /// </summary>
        private static void ReadCsvFile(string csvFile, KeymarkHeatpumpList waermepumpen)
        {
            var lines = new List<KeymarkCsvRow>();

            // Parse file
            try
            {
                // Comma-delimited with whitespace kept, so a quoted field with embedded commas or
                // line breaks arrives as one value; trimming is done later per value in
                // KeymarkCsvRow.
                using (TextFieldParser parser = new TextFieldParser(csvFile))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");
                    parser.TrimWhiteSpace = false;

                    // skip header
                    parser.ReadFields();
                    
                    while (!parser.EndOfData)
                    {
                        // Read before ReadFields advances the parser, so the row keeps the line
                        // number it was read from, for error messages.
                        int rowNumber = (int)parser.LineNumber;
                        string[] values = parser.ReadFields();

                        lines.Add(new KeymarkCsvRow(values, rowNumber));
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while parsing discards all rows already read from this file. A
                // single heat pump with error status, carrying the file path and message, is
                // recorded instead, and the caller still reads the remaining files.
                var item = new KeymarkHeatpump();
                item.SetImportStatus(KeymarkImportStatus.WithError, "Fehler beim Einlesen: " + csvFile + Environment.NewLine + "    " + e.Message);
                waermepumpen.Add(item);
                return;
            }

            // process parsed file
            foreach (var modelId in lines.Select(z => z.ModelId).Distinct().ToList())
            {
                // The collection initializer appends the file's first VES refrigerant row and
                // first VES type row to every model's rows, wherever they stand in the file.
                // Either may be null when the file has no such row.
                var rows = new KeymarkCsvRowList(lines.Where(z => z.ModelId == modelId))
                {
                    lines.FirstOrDefault(z => z.Parameter == KeymarkParameter.VES_Refrigerant),
                    lines.FirstOrDefault(z => z.Parameter == KeymarkParameter.VES_Type)
                };

                // skip VES products
                if (rows[0].Parameter == KeymarkParameter.VES_Type)
                {
                    // Models whose own first row is a VES type row are left out of the list
                    // entirely, with no status.
                    continue;
                }

                // Extract wp from rows
                var wp = new KeymarkHeatpump();
                // InitFromCsv sets the import status. Only an error status is acted on here; any
                // other outcome is overwritten below with Ok or Ignored.
                wp.InitFromCsv(rows);
                wp.Herstellername = waermepumpen.Herstellername;
                wp.CsvFileFullPath = csvFile;

                // abort on errors
                if (wp.ImportStatus == KeymarkImportStatus.WithError)
                {
                    // An error stops the rest of the file: the failed product is added, and the
                    // remaining models of this file are not read.
                    waermepumpen.Add(wp);
                    return;
                }

                // skip duplicates
                if (waermepumpen.Any(w => w.Name.Equals(wp.Name) && w.Herstellername.Equals(wp.Herstellername) && w.ProductClass == wp.ProductClass))
                {
                    // A duplicate has the same name, manufacturer name and product class as an
                    // entry already in the list, including entries from earlier files. It is still
                    // added, only marked as ignored.
                    wp.SetImportStatus(KeymarkImportStatus.Ignored, "Duplikat");
                }
                else
                {
                    wp.SetImportStatus(KeymarkImportStatus.Ok, string.Empty);
                }

                waermepumpen.Add(wp);
            }
        }

        public static DateTime ReadKeymarkDate(string folder)
        {
            var lines = File.ReadAllLines(Path.Combine(folder, MANUFACTURER_NAME_FILE), Encoding.UTF8);
            // The second line is parsed with invariant culture and RoundtripKind, so an ISO 8601
            // value ending in Z or an offset keeps its kind. An unparsable value throws
            // FormatException.
            var keymark = DateTime.Parse(lines[1].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return keymark;
        }

        public static string ReadManufacturerName(string folder)
        {
            var lines = File.ReadAllLines(Path.Combine(folder, MANUFACTURER_NAME_FILE), Encoding.UTF8);
            var name = lines[0].Trim().Replace("&amp;", "&");               // fix html encoding
            name = Regex.Replace(name, @"\p{C}+", string.Empty);            // remove non-printable utf8 characters (non visible)
            // \p{C} covers control, format, private-use, surrogate and unassigned characters, so
            // for example a zero-width space or byte-order mark inside the name is dropped.
            return name;
        }
    }
}
