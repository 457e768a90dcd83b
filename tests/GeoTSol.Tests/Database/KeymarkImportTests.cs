/*
 * Runs the Keymark import end to end against the shared fixture database. The test writes a maker
 * folder holding a name file and a CSV, reads it into a manufacturer list, compares it with the
 * stored products, converts the one model into a heat pump and saves it. It then reads the product
 * back through the program's static data module. The test opens its own FbDatabase on the fixture
 * file and disconnects it in finally, even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Database.Wartung;
using Xunit;

namespace GeoTSol.Tests.Database
{
    [Collection("Database")]
    public class KeymarkImportTests
    {
        private readonly DatabaseFixture _db;

        public KeymarkImportTests(DatabaseFixture db)
        {
            _db = db;
        }

        /// <summary>
        /// Keymark export rows: model, parameter, value, temperature (4 = W35, 5 = W55), climate (3 = average).
        /// </summary>
        private static string KeymarkCsv()
        {
            var csv = new StringBuilder("model,parameter,value,temperature,climate\n");
            // Rows under model VES carry the type and refrigerant; rows under M1 carry title,
            // application and power supply with empty temperature and climate.
            csv.Append("VES,ves_type,Brine/Water,,\nVES,ves_refrigerant,R410A,,\n");
            csv.Append("M1,title,Terra SW 10 K,,\nM1,application,1,,\nM1,powersupply,3,,\n");
            // Both temperature levels get the same four single rows and six pairs. In each pair
            // the second code is the first plus one with three digits (008 gives 009). For i =
            // 0..5 the first value runs 10, 10.1 … 10.5 and the second runs cop + 0.4·i: 4.5 … 6.5
            // at temperature 4, and 3.0 … 5.0 at 5.
            foreach (var (temp, cop) in new[] { (4, 4.5), (5, 3.0) })
            {
                // Invariant culture keeps a decimal comma from splitting a CSV field, e.g. 10.1 is
                // never written as 10,1.
                void Row(string parameter, double value) => csv.Append($"M1,{parameter},{value.ToString(System.Globalization.CultureInfo.InvariantCulture)},{temp},3\n");
                Row("en14825_002", 10);
                Row("en14825_004", -7);
                Row("en14825_005", -10);
                Row("en14825_022", 55);
                var i = 0;
                foreach (var code in new[] { "008", "010", "012", "014", "016", "018" })
                {
                    Row("en14825_" + code, 10 + 0.1 * i);
                    Row("en14825_" + (int.Parse(code) + 1).ToString("000"), cop + 0.4 * i);
                    i++;
                }
            }
            return csv.ToString();
        }

        [Fact]
        public void ImportsAKeymarkHeatPumpOfAKnownMaker()
        {
            var folder = Path.Combine(_db.Folder, "keymark", "nordwaerme");
            Directory.CreateDirectory(folder);
            // The name file's spelling differs from the company name asserted below, so the maker
            // is taken from the database rather than copied from the file.
            File.WriteAllText(Path.Combine(folder, KeymarkCsvHelper.MANUFACTURER_NAME_FILE), "Nordwaerme\n2024-05-01\n", Encoding.UTF8);
            File.WriteAllText(Path.Combine(folder, "keymark.csv"), KeymarkCsv(), Encoding.UTF8);

            var database = new FbDatabase();
            database.Connect(string.Empty, _db.DatabaseFile);
            try
            {
                var list = KeymarkCsvHelper.ReadManufacturer(folder, database);
                KeymarkCsvHelper.ReadCsvFilesForManufacturer(list);
                // After the comparison, exactly one product entry must be flagged as found in
                // Keymark, and that entry must also be flagged as absent from the database.
                KeymarkImportHelper.CompareProducts(list, null, database);

                Assert.Equal("Nordwärme GmbH", list.Company.Name);
                var keymark = list.Single();
                Assert.True(keymark.ImportOk, keymark.ImportMessages.ToString());
                Assert.Equal(FbProductClass.SoleWasserWaermepumpe, keymark.ProductClass);
                var vergleich = list.Produkte.Single(p => p.FoundInKeymark);
                Assert.True(vergleich.NotFoundInDatabase);

                var wp = KeymarkImportHelper.ConvertKeymarkToFb(keymark, list.Company);
                // Init runs before UpdateProduct. The stored product is then read through the
                // static data module rather than through database, so the write must be visible on
                // the program's shared connection.
                wp.Init();
                database.UpdateProduct(wp);

                var stored = FbDataModule.GetProduct<FbWaermepumpe>(wp.ID);
                Assert.Equal("Terra SW 10 K", stored.Name);
                Assert.Equal("R410A", stored.Kaeltemittel);
                Assert.Equal(wp.Pruefpunkte.Count, stored.Pruefpunkte.Count);
                // The product list reports the maker through the company's stored name, not the
                // name from the Keymark folder.
                Assert.Contains(FbDataModule.GetProducts(FbProductClass.SoleWasserWaermepumpe), p => p.ID == wp.ID && p.Hersteller == "Nordwärme GmbH");
            }
            finally
            {
                database.Disconnect();
            }
        }
    }
}
