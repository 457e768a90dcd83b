/*
 * Calculates Bern's climate and writes it through the engine's output writers, then reads the
 * files back: the standard, TMY3 and TMY2 layouts, a user-defined .muf format, several monthly
 * writers called directly by reflection, and the line count of every time step that each format in
 * Formats.xml offers. Save chains Calculate, setting the output file name, Output and reading the
 * lines. Table cuts the monthly table out of such a file. Because the writers read
 * globaldefinitions, the constructor points datadir and userdir at this test's own folders before
 * anything is written.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using DllAccess;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using mnd_70;
using Xunit;

namespace Meteonorm.Tests.Climate
{
    [Collection("ClimateEngine")]
    public class OutputFormatTests : ClimateTestBase
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own Root and the
        /// globals are set again to match it.
        /// </summary>
        public OutputFormatTests()
        {
            // the writers open (not read) the location databases when first used
            File.WriteAllBytes(Path.Combine(Root, "data", "meteonorm8_small.sqlite"), new byte[0]);
            File.WriteAllBytes(Path.Combine(Root, "user", "stnuser2013.sqlite"), new byte[0]);
            ClimateModel.globaldefinitions.datadir = Path.Combine(Root, "data");
            ClimateModel.globaldefinitions.userdir = Path.Combine(Root, "user");
        }

        /// <summary>
        /// The output file name lives on the result's settings, so it can only be set after
        /// Calculate has returned that result.
        /// </summary>
        private string[] Save(int format, OutputDataTimeFormatCodes time, string name)
        {
            var result = DLLAccess.Calculate(Bern(format, time));
            result.CalculationSettings.OutputFileName = Path.Combine(Root, "out", name);
            DLLAccess.Output(result);
            return File.ReadAllLines(result.CalculationSettings.OutputFileName);
        }

        private static readonly string[] Months = {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};

        /// <summary>The rows after the header line that starts with "Month", up to the first empty line.</summary>
        private static string[] Table(string[] lines, out string header)
        {
            // First throws if no line starts with "Month". The rows skip blank lines and lines
            // starting with ";" or "[" that sit between the header and the data.
            header = lines.First(l => l.StartsWith("Month"));
            return lines.SkipWhile(l => !l.StartsWith("Month")).Skip(1).SkipWhile(l => l.Trim().Length == 0 || l.TrimStart().StartsWith(";") || l.TrimStart().StartsWith("["))
                .TakeWhile(l => l.Trim().Length > 0).ToArray();
        }

        [Fact]
        public void SavesStandardTmy3AndTmy2Files()
        {
            // standard: monthly sums in kWh/m², the given temperatures
            var rows = Table(Save(LegacyAccess.StandardFormat, OutputDataTimeFormatCodes.Month, "bern-mon.txt"), out var header);
            // The standard table separates columns with ";" and pads its cells, hence the Trim.
            Assert.Equal(new[] {"Month", "H_Gh", "H_Dh", "H_Gk", "H_Dk", "H_Bn", "Ta"}, header.Split(';').Select(c => c.Trim()));
            // Twelve month rows and then a Year row.
            Assert.Equal(Months.Concat(new[] {"Year"}), rows.Select(r => r.Split(';')[0].Trim()));
            Assert.Equal("-0.5", rows[0].Split(';')[6].Trim());
            var hourly = Save(LegacyAccess.StandardFormat, OutputDataTimeFormatCodes.Hour, "bern-hour.txt");
            Assert.Equal("m\tdm\th\tGh\tDh\tBn\tGk\tTa\tTd\tRH\tFF\tDD\tp", hourly[1]);
            Assert.Equal(2 + 8760, hourly.Length);

            // TMY3: monthly sums in kWh/m², as its legend says, site block above the table
            var tmy3 = Save(LegacyAccess.Tmy3Format, OutputDataTimeFormatCodes.Month, "bern-tmy3.txt");
            // Contains on a line array compares whole elements, so one line must be exactly
            // "Bern".
            Assert.Contains("Bern", tmy3);
            rows = Table(tmy3, out header);
            Assert.Equal(new[] {"Month", "H_Gh", "H_Bn", "H_Dh", "Lg", "Ld", "N"}, header.Split('\t'));
            Assert.Equal(Months, rows.Select(r => r.Split('\t')[0]));
            // 40 W/m² over 744 hours is 29 760 Wh/m², or 29.76 kWh/m², which is written rounded as
            // 30.
            Assert.Equal("30", rows[0].Split('\t')[1]); // 40 W/m² through 744 hours

            // TMY2: one header line and one line per hour
            var tmy2 = Save(LegacyAccess.Tmy2Format, OutputDataTimeFormatCodes.Hour, "bern.tm2");
            Assert.Contains("BERN", tmy2[0].ToUpperInvariant());
            // One header line plus 8760 hourly lines.
            Assert.Equal(1 + 8760, tmy2.Length);
        }
        [Fact]
        public void UserDefinedFormatFollowsItsFile()
        {
            // the .muf file as the program writes it: one row per parameter (its mufindex) holding its column, then separator, units and header flag
            var all = CustomFormatsImporter.ReadParametersFromDisk(Directories.Resource(@"Settings\OutputParameters.xml"));
            var format = new CustomOutputformat { Filename = Path.Combine(Root, "user", "mine.muf"), Hyphen = Hyphen.semicolon, UnitTemperature = UnitTemperature.farenheit, Headers = Headers.withHeaders };
            // Single throws if an abbreviation is missing or appears twice in the parameter list.
            format.Initialize(new[] {"m", "dm", "h", "G_Gh", "G_Dh", "FF", "RH", "p", "Ta"}.Select(a => all.Single(p => p.Abbreviation == a)));
            // Save receives the full parameter list so that every parameter gets its row in the
            // file.
            format.Save(all);
            var settings = Bern(LegacyAccess.UserFormat, OutputDataTimeFormatCodes.Hour);
            settings.CustomOutputFormatFile = format.Filename;
            var result = DLLAccess.Calculate(settings);
            result.CalculationSettings.OutputFileName = Path.Combine(Root, "out", "bern-user.txt");
            DLLAccess.Output(result);

            var lines = File.ReadAllLines(result.CalculationSettings.OutputFileName);
            // The hourly header lists Gh and Dh where the format was built from G_Gh and G_Dh.
            Assert.Equal(new[] {"Bern", "m;dm;h;Gh;Dh;FF;RH;p;Ta"}, lines.Take(2));
            Assert.Equal(2 + 8760, lines.Length);
            // The first hour is month 1, day 1, hour 1, with zero radiation at night.
            Assert.Equal("1;1;1;0.0;0.0", string.Join(";", lines[2].Split(';').Take(5)));
            // the temperature in °F
            Assert.Equal((result.TaHourly[0, 0] * 9f / 5f + 32f).ToString("0.0", CultureInfo.InvariantCulture), lines[2].Split(';')[8]);

            // its monthly file: the standard table in the file's unit (W/m²)
            result.CalculationSettings.OutputDataTime = OutputDataTimeFormatCodes.Month;
            // The same OutputFileName is reused, so the monthly file replaces the hourly one.
            DLLAccess.Output(result);
            var rows = Table(File.ReadAllLines(result.CalculationSettings.OutputFileName), out var header);
            Assert.Equal("G_Gh", header.Split(';')[1].Trim());
            // Here January's 40 W/m² is written as given, unlike the kWh/m² sums of the standard
            // table.
            Assert.Equal("40", rows[0].Split(';')[1].Trim());

            // a time step that the format has no writer for is refused
            result.CalculationSettings.OutputFormat = LegacyAccess.PvsystFormat;
            result.CalculationSettings.OutputDataTime = OutputDataTimeFormatCodes.Day;
            // PVsyst is combined with a Day step here.
            Assert.Throws<System.NotSupportedException>(() => DLLAccess.Output(result));
        }

        /// <summary>Calls the OutPut3 writer of that name with the given arguments (the others zero or empty) and reads the file.</summary>
        private static string[] Write(string writer, string file, params (string Name, object Value)[] given)
        {
            // GetMethod(string) finds the public method by name, and Invoke with a null target
            // calls it as a static method.
            var method = System.Type.GetType("mn7_output.OutPut3, mn7output").GetMethod(writer);
            // An argument named monsavename gets the file path. Other arguments take the value
            // given under their name; FirstOrDefault yields a tuple with a null Value when none is
            // given. Null then falls back to "" for strings or a new instance of the type, which
            // is the default such as 0 or false for value types.
            method.Invoke(null, method.GetParameters().Select(p => p.Name == "monsavename" ? file : given.FirstOrDefault(g => g.Name == p.Name).Value
                ?? (p.ParameterType == typeof(string) ? "" : System.Activator.CreateInstance(p.ParameterType))).ToArray());
            return File.ReadAllLines(file);
        }

        [Fact]
        public void HorizonMonthlyTablesAndTheWorstCaseTemperatureFileAreWritten()
        {
            // This Save fills the globals with Bern's results before the writers are called
            // directly.
            Save(LegacyAccess.StandardFormat, OutputDataTimeFormatCodes.Month, "bern-mon.txt");
            // The three distinct values 30, 10 and 20 let each written column be traced to the
            // global it came from.
            ClimateModel.globaldefinitions.ghhmonth[0] = 30;
            ClimateModel.globaldefinitions.dhhmonth[0] = 10;
            ClimateModel.globaldefinitions.DhMonth[0] = 20;
            // with the horizon flag the beam and diffuse columns both come from the horizon sums
            var ccm = Write("CCM_OutMon", Path.Combine(Root, "out", "ccm.csv"), ("shf", true));
            // Columns 3 and 4 of the January row, separated by ";".
            Assert.Equal(new[] {"20", "10"}, ccm.First(l => l.StartsWith("Jan")).Split(';').Skip(3).Take(2).Select(c => c.Trim()));
            var ccmSave = Write("CCM_Monsave", Path.Combine(Root, "out", "ccm.txt"), ("shf", true));
            // The same two columns in the tab-separated file.
            Assert.Equal(new[] {"20", "10"}, ccmSave.First(l => l.StartsWith("Jan")).Split('\t').Skip(3).Take(2));
            var dynbil = Write("DYNBILOutMon", Path.Combine(Root, "out", "dynbil.csv"), ("shf", true));
            // Column 7 shows the dhhmonth value of 10.
            Assert.Equal("10", dynbil.First(l => l.StartsWith("Jan")).Split(';')[7].Trim());

            // worst-case temperatures: montemp.prn under its label
            ClimateModel.globaldefinitions.Ta_year = 1;
            // Ta_year is a global shared by later tests in the collection, so the finally block
            // restores it even when an assertion fails.
            try
            {
                // Ta_extr is passed as a short because Invoke does not widen an int to a short
                // parameter.
                var montemp = Write("phppOutMon3l", ClimateModel.globaldefinitions.outputdir + "montemp.prn", ("Ta_extr", (short) 3));
                Assert.Equal("Worst case", montemp[1].Trim());
                Assert.StartsWith("Jan", montemp[4]);
            }
            finally
            {
                ClimateModel.globaldefinitions.Ta_year = 0;
            }
        }

        [Fact]
        public void EveryTimeStepOfTheFormatsFileIsWrittenAsThatStep()
        {
            var formats = Meteonorm.Models.Importers.SystemFormatsImporter.ImportSystemFormatsFromXML(Meteonorm.Models.Directories.Resource(@"Settings\Formats.xml"), out _);
            // One calculation serves every format, since only the output settings change between
            // writes.
            var result = DLLAccess.Calculate(Bern());
            // HasMinutesOutput gates both the 15-minute and the 1-minute step. The counts are 365
            // × 96 = 35040, 365 × 144 = 52560 and 365 × 1440 = 525600.
            foreach (var format in formats)
            foreach (var (offered, time, steps) in new[]
            {
                (format.HasMonthOutput, OutputDataTimeFormatCodes.Month, 12), (format.HasDayOutput, OutputDataTimeFormatCodes.Day, 365),
                (format.HasHourOutput, OutputDataTimeFormatCodes.Hour, 8760), (format.HasMinutesOutput, OutputDataTimeFormatCodes.FifteenMinutes, 35040),
                (format.HasTenMinutesOutput, OutputDataTimeFormatCodes.TenMinutes, 52560), (format.HasMinutesOutput, OutputDataTimeFormatCodes.Minutes, 525600),
            })
            {
                if (!offered)
                    continue;
                result.CalculationSettings.OutputFormat = format.ID;
                result.CalculationSettings.OutputDataTime = time;
                // The name combines format ID and time step, so no file overwrites another.
                result.CalculationSettings.OutputFileName = Path.Combine(Root, "out", $"bern-{format.ID}-{time}.{format.Extension}");
                DLLAccess.Output(result);
                var lines = File.ReadAllLines(result.CalculationSettings.OutputFileName);
                // At least one line per step, with fewer than 100 extra lines allowed for headers.
                Assert.True(lines.Length >= steps && lines.Length < steps + 100, $"{format.Name} {time}: {lines.Length} lines");
                if (format.ID == LegacyAccess.StandardFormat && time == OutputDataTimeFormatCodes.Day)
                    Assert.Equal(40, lines.Skip(2).Take(31).Average(l => double.Parse(l.Split('\t')[2], System.Globalization.CultureInfo.InvariantCulture)), 0);
            }
        }
    }
}
