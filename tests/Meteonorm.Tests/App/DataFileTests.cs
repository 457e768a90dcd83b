/*
 * Covers the application's data files. These are monthly CSV values in and out, custom output
 * formats saved as .muf files and imported back, horizon files, the horicatcher config, and the
 * sunrise and sunset table built from daily times. Each file-based test prepares the user folder
 * and writes its input there. The class is in the UserFolder collection, so it never runs in
 * parallel with the other tests that touch that folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using Meteonorm.Windows;
using Xunit;

namespace Meteonorm.Tests.App
{
    [Collection(UserFolder.Collection)]
    public class DataFileTests
    {
        [Fact]
        public void MonthlyValuesCsv_ImportedWithDewPointFromHumidity_AndSavedAgain()
        {
            var folder = UserFolder.Prepare();
            var csv = Path.Combine(folder, "bern.csv");
            // Months are written from 12 down to 1 with Gh = 10 × month, so the importer must key
            // values by the month column and not by row order: month 3 reads 30.
            File.WriteAllLines(csv, new[] { "month;Gh;Ta;RH" }.Concat(Enumerable.Range(1, 12).Reverse().Select(m => $"{m};{10 * m};20;50")));

            var data = MonthlyDataImporter.ImportDataFromFile(csv);
            Assert.Equal(30f, data.GetValue(ImportedDataHeaders.gh, 3));
            // Magnus formula: 20 °C at 50 % gives a dew point of 9.3 °C
            Assert.Equal(9.26, data.GetValue(ImportedDataHeaders.td, 7).Value, 2);

            // a German user's values are stored and exported as they are read back: with a dot
            var saved = Path.Combine(folder, "saved.csv");
            var culture = Thread.CurrentThread.CurrentCulture;
            // Switches to German, where a comma is the decimal separator; finally restores the
            // previous culture so other tests keep theirs.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                data.SetValue(ImportedDataHeaders.gh, 1, 40.32258f);
                MonthlyDataImporter.SaveDataToFile(data, saved);
                Assert.Equal(data.GetValues(ImportedDataHeaders.gh), MonthlyDataImporter.ImportDataFromFile(saved).GetValues(ImportedDataHeaders.gh));
                // With 2 decimals, 40.32258 is written as 40.32, which is what reads back; the
                // full-precision save above round-trips exactly.
                MonthlyDataImporter.SaveDataToFile(data, saved, 2);
                Assert.Equal(40.32f, MonthlyDataImporter.ImportDataFromFile(saved).GetValue(ImportedDataHeaders.gh, 1));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            File.WriteAllLines(csv, new[] { "month;Gh", "13;5" });
            // Month 13 is out of range, so the import throws.
            Assert.Throws<Exception>(() => MonthlyDataImporter.ImportDataFromFile(csv));
        }

        [Fact]
        public void CustomFormat_WrittenAsMufAndReadBack()
        {
            var folder = UserFolder.Prepare();
            var all = CustomFormatsImporter.ReadParametersFromDisk(Directories.Resource(@"Settings\OutputParameters.xml"));
            var format = new CustomOutputformat { Name = "MyFormat", Hyphen = Hyphen.semicolon, UnitTemperature = UnitTemperature.farenheit, UnitMonthlyValues = UnitMonthlyValues.kWhm2monthly };
            // The format holds the initial parameters in their order, with RH appended at the end.
            format.Initialize(CustomFormatsImporter.ReturnInitialParametersInOrder(all).Concat(new[] { all.Single(p => p.Abbreviation == "RH") }));
            format.Save(all);

            // the engine reads 45 parameter lines and one line of separator and units
            var lines = File.ReadAllLines(format.Filename);
            Assert.Equal(46, lines.Length);
            // The last line carries the semicolon separator and the chosen units, with kWh/m2 for
            // monthly values and F for temperature.
            Assert.StartsWith("1,\";\",0,\"[hPa]\",0,\"[W/m2]\",4,\"[kWh/m2]\",2,\"[F]\"", lines[45]);

            var read = CustomFormatsImporter.ReadFormatsFromDisk(Directories.CustomFormatsDirectory).Single();
            read.Load(all);
            Assert.Equal(format.MyParameters.Select(p => p.Abbreviation), read.MyParameters.Select(p => p.Abbreviation));
            Assert.Equal((Hyphen.semicolon, UnitTemperature.farenheit, "MyFormat"), (read.Hyphen, read.UnitTemperature, read.Name));

            // imported from elsewhere: a format file is taken, a file that is no custom format refused (the window shows its message)
            var elsewhere = Path.Combine(folder, "theirs.muf");
            File.Copy(read.Filename, elsewhere);
            Assert.Equal(format.MyParameters, CustomFormatsImporter.ImportFormatFileFromDisk(elsewhere, all).MyParameters);
            File.WriteAllText(elsewhere, "name;latitude;longitude\nHut;46.1;7.9\n");
            // A file that is not a custom format yields null instead of an exception.
            Assert.Null(CustomFormatsImporter.ImportFormatFileFromDisk(elsewhere, all));

            File.WriteAllText(read.Filename, "1\n2,3\n");
            // A format file damaged after saving makes Load throw.
            Assert.Throws<Exception>(() => read.Load(all));
        }

        [Fact]
        public void HorizonFile_WithCommaAndBlankBetweenTheValues_IsRead()
        {
            var file = Path.Combine(UserFolder.Prepare(), "horizon.csv");
            // The separators vary: a comma with a blank, a semicolon with a blank, and a bare
            // comma; all three lines must read as X and Y pairs.
            File.WriteAllLines(file, new[] { "0, 5", "90; 12", "180,3" });

            var horizon = HorizonImporter.LoadFromDisk(file);

            Assert.Equal(new[] { (0.0, 5.0), (90.0, 12.0), (180.0, 3.0) }, horizon.Select(p => (p.X, p.Y)));
        }

        [Fact]
        public void HoricatcherConfig_EmptyFile_TakesANewEntry()
        {
            UserFolder.Prepare();
            File.WriteAllText(Directories.HoricatcherConfigFile, "");

            // On an empty config file the save adds a new entry, which getConfig then finds by the
            // image name.
            HoricatcherConfigHelper.saveConfig("roof.jpg", new HoricatcherConfig("roof.jpg", 100, 120, 90, "roof-dewarped.jpg", 5, default, 0, 0, null));

            Assert.Equal(90, HoricatcherConfigHelper.getConfig("roof.jpg").radius);
        }

        [Fact]
        public void SunriseSunsetTable_FromTheCalculatedDailyTimes()
        {
            var sau = new float[4, 366];
            for (var day = 0; day < 365; day++)
            {
                // Row 0 holds sunrise and row 1 sunset as decimal hours: 7.5 is 07:30 and 18.25 is
                // 18:15.
                sau[0, day] = 7.5f;
                sau[1, day] = 18.25f;
            }

            var days = SunriseSunset.CreateYearFromLegacy(sau, 2021, 1);

            Assert.Equal(365, days.Count);
            var row = new SauRow(days[40].Date, days[40].FirstSunrise, days[40].LastSunset);
            // Index 40, counted from 1 January, is 10 February, since January's 31 days take
            // indices 0 to 30.
            Assert.Equal(("2", "10"), (row.Month, row.Day));
            Assert.Equal(new DateTimeOffset(2021, 2, 10, 7, 30, 0, TimeSpan.FromHours(1)), row.SunriseDateTime);
            // Sunset at 18:15 in UTC+1 is 17:15 in UTC.
            Assert.Equal(new DateTime(2021, 2, 10, 17, 15, 0), row.SunsetDateTime.UtcDateTime);
        }
    }
}
