// Stand-in for the bridge of the climate engine (mnd_70.LegacyAccess) between the settings and
// results of DllAccess and the engine's globals. It is compiled into DllAccess (it takes the
// DllAccess types), and SaveOutput hands the globals to the output writers of mn7output (OutPut3)
// and of mn_mid (Chain_algorithms.load_result_sub for the user-defined format).
//
// The output format numbers (as 008's Resources/Settings/Formats.xml lists them):
//   1 Standard (monthly; daily and hourly as columns of the user-defined kind, StandardHourlyColumns,
//   since no daily or hourly Standard writer is in the tree), 2 PVsyst (monthly, hourly), 3 TMY2
//   (monthly, hourly), 4 TMY3 (monthly; hourly written here, no writer is in the tree),
//   5 user-defined (monthly as the Standard table in the file's units, hourly from the .muf file),
//   98 minute values (monthly as Standard, hourly by output_60minu from the minute values,
//   daily, 15-, 10- and 1-minute steps as columns).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ClimateModel;
using DllAccess;
using DllAccess.Calculations.Helpers;
using mn7_output;

namespace mnd_70
{
    public static class LegacyAccess
    {
        public const int StandardFormat = 1, PvsystFormat = 2, Tmy2Format = 3, Tmy3Format = 4, UserFormat = 5, MinuteFormat = 98;

        /// <summary>Month, day, hour, Gh, Dh, Bn, Gk, Ta, Td, RH, FF, DD, p (their rows of the user-defined format, Chain_algorithms.UserParameterNames), in column order.</summary>
        public static readonly int[] StandardHourlyColumns = {1, 2, 4, 6, 7, 8, 9, 24, 25, 30, 33, 34, 35};

        public static void PutSettingsIntoGlobaldefinitions(CalculationSettings settings)
        {
            var dataDirectory = settings.DataDirectory ?? "";
            globaldefinitions.datadir = dataDirectory;
            globaldefinitions.userdir = settings.UserDirectory ?? globaldefinitions.userdir;
            globaldefinitions.outputdir = settings.OutputDirectory ?? globaldefinitions.outputdir;
            globaldefinitions.tempdir = settings.TemporaryDirectory ?? globaldefinitions.tempdir;
            globaldefinitions.SName = settings.LocationName ?? "";
            globaldefinitions.SKuerzel = settings.skuerzel ?? "";
            globaldefinitions.SIndex = settings.WMO.ToString();
            globaldefinitions.latitude = settings.Latitude;
            globaldefinitions.longitude = settings.Longitude;
            globaldefinitions.altitude = settings.Altitude ?? math.AltitudeX(dataDirectory + "\\", settings.Latitude, settings.Longitude, false);
            globaldefinitions.IZZone = settings.Timezone ?? InterPolation.calc_timezone(dataDirectory + "\\", settings.Latitude, settings.Longitude);
            globaldefinitions.IZRM = (short) settings.Timereference;
            globaldefinitions.FlNeigDeg = settings.Inclination;
            globaldefinitions.FlAziDeg = settings.Azimuth;
            globaldefinitions.Fix_Albedo = settings.AlbedoType == AlbedoType.Custom ? settings.Albedo : -999f;
            globaldefinitions.Formattyp = (short) settings.OutputFormat;
            globaldefinitions.userformatfile = settings.CustomOutputFormatFile ?? "";
            globaldefinitions.MeasurementPeriodGlobalRadiation = settings.MeasurementPeriodGlobalRadiation ?? "";
            globaldefinitions.MeasurementPeriodTemperature = settings.MeasurementPeriodTemperature ?? "";
            globaldefinitions.SHF = globaldefinitions.SHHF = settings.HorizonType != HorizonType.None;
            ReadHorizon(settings);
            globaldefinitions.RandomSeed = (short) settings.RandomSeed;
            globaldefinitions.lage = (short) settings.Situation;

            // measured values only when the user chose them (the program's own data otherwise)
            var useImport = settings.DataSource != DataSource.Meteonorm;
            var imported = useImport ? settings.MonthlyImportedData : null;
            globaldefinitions.yearx = imported != null && imported.Year > 0 ? imported.Year
                : settings.HourlyImportYear > 0 ? settings.HourlyImportYear : 2005;
            globaldefinitions.imp_gh = globaldefinitions.imp_ta = false;
            for (var m = 0; m < 12; m++)
            {
                var gh = Month(imported?.GlobalRadiation, m);
                var ta = Month(imported?.Temperature, m);
                globaldefinitions.gh_import[m] = gh ?? -999f;
                globaldefinitions.ta_import[m] = ta ?? -999f;
                globaldefinitions.td_import[m] = Month(imported?.DewpointTemperature, m) ?? -999f;
                globaldefinitions.ff_import[m] = Month(imported?.Windspeed, m) ?? -999f;
                globaldefinitions.dh_import[m] = Month(imported?.DiffuseRadiationHorizontal, m) ?? -999f;
                globaldefinitions.imp_gh |= gh.HasValue;
                globaldefinitions.imp_ta |= ta.HasValue;
                // the turbidity handed in (calculated, nearest AERONET site or the user's), else the engine's own
                globaldefinitions.tli[m] = settings.Turbidity != null && settings.Turbidity.Length > m && settings.Turbidity[m] > 0 ? settings.Turbidity[m] : 0f;
            }
            ReadHourlyImport(useImport ? settings.HourlyImportFilename : null, settings.HourlyImportMonth);
        }

        private static float? Month(float?[] values, int month) => values != null && values.Length > month ? values[month] : null;

        /// <summary>
        /// The horizon handed in (HorizonFile: "auto" for the terrain's horizon, else a file of
        /// "azimuth elevation" lines as the horizon editor saves them, "-999" for none) as the
        /// elevation at each whole degree of azimuth, straight between the given points.
        /// </summary>
        private static void ReadHorizon(CalculationSettings settings)
        {
            Array.Clear(globaldefinitions.horizon, 0, globaldefinitions.horizon.Length);
            var points = new List<HorizonPoint>();
            if (settings.HorizonType == HorizonType.Automatic)
                points = Utilities.GetHorizon(globaldefinitions.latitude, globaldefinitions.longitude, globaldefinitions.altitude, globaldefinitions.datadir, 0);
            else if (settings.HorizonType == HorizonType.Custom && File.Exists(settings.HorizonFile))
                foreach (var line in File.ReadAllLines(settings.HorizonFile))
                {
                    var parts = Regex.Split(line.Trim(), @"[ ]+|\t|,|;");
                    if (parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                        points.Add(new HorizonPoint(x, y));
                }
            if (points.Count == 0)
                return;
            points = points.OrderBy(p => p.X).ToList();
            HorizonPoint first = points[0], last = points[points.Count - 1];
            for (var i = 0; i < 360; i++)
            {
                var azimuth = i - 180.0;
                var before = points.LastOrDefault(p => p.X <= azimuth);
                var after = points.FirstOrDefault(p => p.X >= azimuth);
                double x0 = before?.X ?? last.X - 360, y0 = before?.Y ?? last.Y, x1 = after?.X ?? first.X + 360, y1 = after?.Y ?? first.Y;
                globaldefinitions.horizon[i] = (float) (x1 > x0 ? y0 + (y1 - y0) * (azimuth - x0) / (x1 - x0) : y0);
            }
        }

        /// <summary>
        /// The hourly import file (as 008 stores it: a line of key=value pairs, a line of column
        /// names, then one line per hour from the first hour of the import month): its columns
        /// "Gh" (W/m²) and "Ta" (°C), separated by tabs or semicolons, replace the generated hours.
        /// </summary>
        private static void ReadHourlyImport(string file, int month)
        {
            globaldefinitions.imp_hourly = !string.IsNullOrEmpty(file) && File.Exists(file);
            for (var d = 0; d < 366; d++)
            for (var h = 0; h < 24; h++)
                globaldefinitions.gh_hourly_import[d, h] = globaldefinitions.ta_hourly_import[d, h] = -999f;
            if (!globaldefinitions.imp_hourly)
                return;
            var lines = File.ReadAllLines(file);
            var names = lines.Length > 1 ? lines[1].Split('\t', ';').Select(n => n.Trim().ToLowerInvariant()).ToList() : new List<string>();
            int gh = names.IndexOf("gh"), ta = names.IndexOf("ta");
            var hours = (DateTime.IsLeapYear(globaldefinitions.yearx) ? 366 : 365) * 24;
            var start = (new DateTime(globaldefinitions.yearx, Math.Max(1, month), 1).DayOfYear - 1) * 24;
            for (var i = 2; i < lines.Length && i - 2 < hours; i++)
            {
                var values = lines[i].Split('\t', ';');
                var hour = (start + i - 2) % hours;
                if (gh >= 0 && gh < values.Length && float.TryParse(values[gh], NumberStyles.Float, CultureInfo.InvariantCulture, out var g))
                    globaldefinitions.gh_hourly_import[hour / 24, hour % 24] = g;
                if (ta >= 0 && ta < values.Length && float.TryParse(values[ta], NumberStyles.Float, CultureInfo.InvariantCulture, out var t))
                    globaldefinitions.ta_hourly_import[hour / 24, hour % 24] = t;
            }
        }

        public static void StartCalculation()
        {
            Generator.Run();
        }

        public static void GetResultsFromGlobaldefinitions(DLLResult result)
        {
            var days = globaldefinitions.ndays;
            result.Year = globaldefinitions.yearx;
            result.CalculatedAltitude = globaldefinitions.altitude;
            result.CalculatedTimezone = globaldefinitions.IZZone;
            result.CalculatedInclination = globaldefinitions.FlNeigDeg;
            result.CalculatedAzimuth = globaldefinitions.FlAziDeg;
            result.GhImp = globaldefinitions.imp_gh;
            result.GlobalRadiationDataSource = globaldefinitions.imp_gh || globaldefinitions.imp_hourly ? DataSource.ImportedData : DataSource.Meteonorm;
            result.TemperatureDataSource = globaldefinitions.imp_ta || globaldefinitions.imp_hourly ? DataSource.ImportedData : DataSource.Meteonorm;
            result.skuerzel = globaldefinitions.SKuerzel;

            result.GhMonthly = Months(globaldefinitions.ghi);
            result.GhHorMonthly = Months(globaldefinitions.ghhmonth);
            result.DhMonthly = Months(globaldefinitions.DhMonth);
            result.DhHorMonthly = Months(globaldefinitions.dhhmonth);
            result.BnMonthly = Months(globaldefinitions.BmMonth);
            result.BnHorMonthly = Months(globaldefinitions.BmhMonth);
            result.GkMonthly = Months(globaldefinitions.gkmonth);
            result.GKHorMonthly = Months(globaldefinitions.gkhmonth);
            result.DkMonthly = Months(globaldefinitions.DkMonth);
            result.DkHorMonthly = Months(globaldefinitions.DkMonth);
            result.TaMonthly = Months(globaldefinitions.tti);
            result.TdMonthly = Months(globaldefinitions.tdi);
            result.RhMonthly = Months(globaldefinitions.rhi);
            result.FfMonthly = Months(globaldefinitions.ffi);
            result.DdMonthly = Months(globaldefinitions.ddi);
            result.PMonthly = Months(globaldefinitions.ppi);
            result.NMonthly = Months(globaldefinitions.bgi);
            result.LinMonthly = Months(globaldefinitions.irdmon);
            result.LupMonthly = Months(globaldefinitions.irumon);
            result.SdMonthly = Months(globaldefinitions.sdi);
            result.TlMonthly = Months(globaldefinitions.tli);
            result.G0hMonthly = Months(globaldefinitions.g0month);

            result.GhYearly = globaldefinitions.ghi[12];
            result.GhHorYearly = globaldefinitions.ghhmonth[12];
            result.DhYearly = globaldefinitions.DhMonth[12];
            result.DhhYearly = globaldefinitions.dhhmonth[12];
            result.BnYearly = globaldefinitions.BmMonth[12];
            result.BnhorYearly = globaldefinitions.BmhMonth[12];
            result.GkYearly = globaldefinitions.gkmonth[12];
            result.DkYearly = globaldefinitions.DkMonth[12];
            result.TaYearly = globaldefinitions.tti[12];
            result.TdYearly = globaldefinitions.tdi[12];
            result.RhYearly = globaldefinitions.rhi[12];
            result.FfYearly = globaldefinitions.ffi[12];
            result.PYearly = globaldefinitions.ppi[12];
            result.SdYearly = globaldefinitions.sdi[12];
            result.TlYearly = globaldefinitions.tli[12];
            result.G0hYearly = globaldefinitions.g0month[12];

            result.GhHourly = Hours(globaldefinitions.Gh, days);
            result.GhHorHourly = Hours(globaldefinitions.ghhor, days);
            result.DhHourly = Hours(globaldefinitions.dh, days);
            result.DhHorHourly = Hours(globaldefinitions.dh, days);
            result.BnHourly = Hours(globaldefinitions.Bm, days);
            result.BnHorHourly = Hours(globaldefinitions.BMh, days);
            result.GkHourly = Hours(globaldefinitions.Gkh, days);
            result.GkHorHourly = Hours(globaldefinitions.gkhor, days);
            result.DkHourly = Hours(globaldefinitions.Dkh, days);
            result.DkHorHourly = Hours(globaldefinitions.Dkh, days);
            result.G0Hourly = Hours(globaldefinitions.g0h, days);
            result.TaHourly = Hours(globaldefinitions.ta, days);
            result.TdHourly = Hours(globaldefinitions.td, days);
            result.RhHourly = Hours(globaldefinitions.rh, days);
            result.FfHourly = Hours(globaldefinitions.ff, days);
            result.DdHourly = Hours(globaldefinitions.dd, days);
            result.PHourly = Hours(globaldefinitions.prs, days);
            result.NHourly = Hours(globaldefinitions.bew, days);
            result.LinHourly = Hours(globaldefinitions.ird, days);
            result.LupHourly = Hours(globaldefinitions.iru, days);
            result.SdHourly = Hours(globaldefinitions.sd, days);
            result.SolarAzimuthHourly = Hours(globaldefinitions.sunazi, days);
            result.SolarInclinationHourly = Hours(globaldefinitions.sunelev, days);

            result.GhDaily = Days(globaldefinitions.ghd, days);
            result.TaDaily = Days(globaldefinitions.tad, days);
            // all 366 slots: 008 (SunriseSunset) counts the last slot as a day only where it holds a time
            result.SAUDaily = (float[,]) globaldefinitions.sau.Clone();

            if (result.CalculationSettings?.OutputDataTime >= OutputDataTimeFormatCodes.FifteenMinutes)
                MinuteValues(result, days);
        }

        /// <summary>
        /// Minute values: the hourly means joined by straight lines between the middles of the
        /// hours, each hour's minutes scaled back to its mean; radiation only while the sun is up.
        /// </summary>
        private static void MinuteValues(DLLResult result, int days)
        {
            var table = MinuteTable(days);
            result.GhMinute = new short[days, 1440];
            result.TaMinute = new float[days, 1440];
            for (var d = 0; d < days; d++)
            for (var i = 0; i < 1440; i++)
            {
                result.GhMinute[d, i] = (short) Math.Round(table[0, d * 1440 + i]);
                result.TaMinute[d, i] = table[6, d * 1440 + i];
            }
        }

        /// <summary>
        /// The minute values of the year, [row, minute of year]: rows 0 Gh, 1 Dh, 2 Bn, 3 Gk, 4 Dk
        /// shaped by the sine of the sun's elevation within each hour and scaled back to the hour's
        /// mean; 5 the clear-sky global radiation of the minute; 6 Ta, 7 Td, 8 RH, 9 FF, 11 p
        /// joined by straight lines between the middles of the hours; 10 DD held through the hour.
        /// </summary>
        private static float[,] MinuteTable(int days)
        {
            var hourly = new[] {globaldefinitions.Gh, globaldefinitions.dh, globaldefinitions.Bm, globaldefinitions.Gkh, globaldefinitions.Dkh, null,
                globaldefinitions.ta, globaldefinitions.td, globaldefinitions.rh, globaldefinitions.ff, globaldefinitions.dd, globaldefinitions.prs};
            var table = new float[hourly.Length, days * 1440];
            var year = globaldefinitions.yearx > 0 ? globaldefinitions.yearx : 2005;
            for (var d = 0; d < days; d++)
            {
                var linke = globaldefinitions.tli[new DateTime(year, 1, 1).AddDays(d).Month - 1];
                for (var h = 0; h < 24; h++)
                {
                    double shapeSum = 0;
                    var shape = new double[60];
                    for (var m = 0; m < 60; m++)
                    {
                        Sonne.Position(globaldefinitions.latitude, globaldefinitions.longitude, globaldefinitions.IZZone, d, h + (m + 0.5) / 60, out var elevation, out _);
                        shape[m] = Math.Max(0, Math.Sin(elevation));
                        shapeSum += shape[m];
                        table[5, (d * 24 + h) * 60 + m] = (float) Turbidity.ClearSkyGlobal(d, elevation, globaldefinitions.altitude, linke);
                    }
                    for (var r = 0; r < hourly.Length; r++)
                    {
                        var values = hourly[r];
                        if (values == null)
                            continue;
                        var next = h < 23 ? values[d, h + 1] : d + 1 < days ? values[d + 1, 0] : values[d, h];
                        var previous = h > 0 ? values[d, h - 1] : d > 0 ? values[d - 1, 23] : values[d, h];
                        for (var m = 0; m < 60; m++)
                        {
                            var t = (m + 0.5) / 60 - 0.5; // -0.5 .. 0.5 around the middle of the hour
                            table[r, (d * 24 + h) * 60 + m] = (float) (r < 5 ? (shapeSum > 0 ? values[d, h] * 60 * shape[m] / shapeSum : 0)
                                : r == 10 ? values[d, h]
                                : values[d, h] + (t < 0 ? (values[d, h] - previous) * t : (next - values[d, h]) * t));
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>The result back into the globals, so a stored result can be written again.</summary>
        public static void PutResultsIntoGlobaldefinitions(DLLResult result)
        {
            if (result.CalculationSettings != null)
                PutSettingsIntoGlobaldefinitions(result.CalculationSettings);
            var days = result.GhHourly?.GetLength(0) ?? 0;
            globaldefinitions.yearx = (int) result.Year;
            globaldefinitions.ndays = (short) days;
            globaldefinitions.altitude = result.CalculatedAltitude;
            globaldefinitions.IZZone = result.CalculatedTimezone;
            CopyMonths(result.GhMonthly, globaldefinitions.ghi, result.GhYearly);
            CopyMonths(result.GhHorMonthly, globaldefinitions.ghhmonth, result.GhHorYearly);
            CopyMonths(result.DhMonthly, globaldefinitions.DhMonth, result.DhYearly);
            CopyMonths(result.DhHorMonthly, globaldefinitions.dhhmonth, result.DhhYearly);
            CopyMonths(result.BnMonthly, globaldefinitions.BmMonth, result.BnYearly);
            CopyMonths(result.BnHorMonthly, globaldefinitions.BmhMonth, result.BnhorYearly);
            CopyMonths(result.GkMonthly, globaldefinitions.gkmonth, result.GkYearly);
            CopyMonths(result.DkMonthly, globaldefinitions.DkMonth, result.DkYearly);
            CopyMonths(result.TaMonthly, globaldefinitions.tti, result.TaYearly);
            CopyMonths(result.TdMonthly, globaldefinitions.tdi, result.TdYearly);
            CopyMonths(result.RhMonthly, globaldefinitions.rhi, result.RhYearly);
            CopyMonths(result.FfMonthly, globaldefinitions.ffi, result.FfYearly);
            CopyMonths(result.PMonthly, globaldefinitions.ppi, result.PYearly);
            CopyMonths(result.SdMonthly, globaldefinitions.sdi, result.SdYearly);
            CopyMonths(result.TlMonthly, globaldefinitions.tli, result.TlYearly);
            CopyHours(result.GhHourly, globaldefinitions.Gh);
            CopyHours(result.DhHourly, globaldefinitions.dh);
            CopyHours(result.BnHourly, globaldefinitions.Bm);
            CopyHours(result.BnHorHourly, globaldefinitions.BMh);
            CopyHours(result.GkHourly, globaldefinitions.Gkh);
            CopyHours(result.DkHourly, globaldefinitions.Dkh);
            CopyHours(result.G0Hourly, globaldefinitions.g0h);
            CopyHours(result.TaHourly, globaldefinitions.ta);
            CopyHours(result.TdHourly, globaldefinitions.td);
            CopyHours(result.RhHourly, globaldefinitions.rh);
            CopyHours(result.FfHourly, globaldefinitions.ff);
            CopyHours(result.DdHourly, globaldefinitions.dd);
            CopyHours(result.PHourly, globaldefinitions.prs);
            CopyHours(result.NHourly, globaldefinitions.bew);
            CopyHours(result.LinHourly, globaldefinitions.ird);
            CopyHours(result.LupHourly, globaldefinitions.iru);
            CopyHours(result.SdHourly, globaldefinitions.sd);
            CopyHours(result.SolarInclinationHourly, globaldefinitions.sunelev);
        }

        /// <summary>
        /// Writes the result held in the globals to CalculationSettings.OutputFileName in the
        /// format and time step of the settings.
        /// </summary>
        public static void SaveOutput(DLLResult result)
        {
            var settings = result.CalculationSettings;
            var file = settings.OutputFileName;
            var time = settings.OutputDataTime;
            var hourly = time == OutputDataTimeFormatCodes.Hour;
            var monthly = time == OutputDataTimeFormatCodes.Month;
            globaldefinitions.hoursavename = globaldefinitions.monsavename = file;
            globaldefinitions.hourly_output = hourly;
            Array.Clear(globaldefinitions.ParamX, 0, globaldefinitions.ParamX.Length);
            if (settings.OutputFormat == StandardFormat && hourly)
            {
                for (var c = 0; c < StandardHourlyColumns.Length; c++)
                    globaldefinitions.ParamX[StandardHourlyColumns[c]] = c + 1;
                globaldefinitions.Trennz = "\t";
                globaldefinitions.chkKopfzeilen = 1;
            }
            Sprache_output.Monatsname_X();
            // units and columns of the format (and for format 5 the user file and its table)
            mn_mid.Chain_algorithms.load_result_sub();
            // the monthly files of these formats label kWh/m² (their hourly files W/m²)
            if (monthly && (settings.OutputFormat == PvsystFormat || settings.OutputFormat == Tmy2Format || settings.OutputFormat == Tmy3Format))
                globaldefinitions.StraMonIndex = 4;
            var name = globaldefinitions.SName;
            var tilt = globaldefinitions.FlNeigDeg;
            var azimuth = globaldefinitions.FlAziDeg;
            var days = globaldefinitions.ndays;
            var parameters = new mnd_class1.ParameterSet {fd = globaldefinitions.ParamX};
            switch (settings.OutputFormat)
            {
                case StandardFormat when monthly:
                case UserFormat when monthly:
                case MinuteFormat when monthly:
                    OutPut3.StandardOutMon(tilt, name, globaldefinitions.StraMonIndex, globaldefinitions.TempIndex, globaldefinitions.SHF, globaldefinitions.SHHF, globaldefinitions.SHHIF, globaldefinitions.GhMaxF, file);
                    break;
                case StandardFormat when time == OutputDataTimeFormatCodes.Day:
                case MinuteFormat when !hourly:
                    WriteSteps(file, time == OutputDataTimeFormatCodes.Day ? 1440 : time == OutputDataTimeFormatCodes.FifteenMinutes ? 15 : time == OutputDataTimeFormatCodes.TenMinutes ? 10 : 1, days);
                    break;
                case MinuteFormat:
                    var minutes = MinuteTable(days);
                    var minuteData = new mnd_class1.MinuteData {fd = new float[7, days * 1440]};
                    var hourlyData = new mnd_class1.HourlyData {fd = new float[3, days * 24]};
                    // Gh, Dh, Gk, Dk, clear-sky Gh, PV output of 1 kWp (W: Gk, -0.4 %/K above 25 °C cells), Ta
                    int[] rows = {0, 1, 3, 4, 5, 3, 6};
                    for (var i = 0; i < days * 1440; i++)
                    for (var r = 0; r < rows.Length; r++)
                        minuteData.fd[r, i] = r == 5 ? minutes[3, i] * (1 - 0.004f * (minutes[6, i] + 0.03f * minutes[3, i] - 25)) : minutes[rows[r], i];
                    for (var i = 0; i < days * 24; i++)
                    {
                        hourlyData.fd[0, i] = globaldefinitions.Gh[i / 24, i % 24];
                        hourlyData.fd[1, i] = globaldefinitions.td[i / 24, i % 24];
                        hourlyData.fd[2, i] = globaldefinitions.ff[i / 24, i % 24];
                    }
                    OutPut3.output_60minu(file, name, minuteData, hourlyData);
                    break;
                case PvsystFormat when hourly:
                    OutPut3.PVSYSTOutput(file, globaldefinitions.SHF, globaldefinitions.Formattyp, name, tilt, azimuth, globaldefinitions.useranz, parameters, globaldefinitions.StrahlIndex);
                    break;
                case PvsystFormat when monthly:
                    MonSave(OutPut3.PvSystMonSave, file);
                    break;
                case Tmy2Format when hourly:
                    OutPut3.TMY2Output(file, globaldefinitions.SHF, globaldefinitions.Formattyp, name, tilt, azimuth, globaldefinitions.useranz, parameters, globaldefinitions.StrahlIndex, globaldefinitions.STyp, globaldefinitions.SIndex, globaldefinitions.SKuerzel);
                    break;
                case Tmy2Format when monthly:
                    OutPut3.TMY2OutMon(globaldefinitions.StraMonIndex, globaldefinitions.SHF, globaldefinitions.SHHF, globaldefinitions.SHHIF, globaldefinitions.GhMaxF, file);
                    break;
                case Tmy3Format when hourly:
                    Tmy3Hourly(file, days);
                    break;
                case Tmy3Format when monthly:
                    MonSave(OutPut3.TMY3MonSave, file);
                    break;
                case StandardFormat when hourly:
                case UserFormat when hourly:
                    break; // written by load_result_sub (Calculate2)
                default:
                    throw new NotSupportedException($"Output format {settings.OutputFormat} has no writer for {settings.OutputDataTime}");
            }
        }

        private static readonly string[] StepColumns = {"Gh", "Dh", "Bn", "Gk", "Ta", "Td", "RH", "FF", "DD", "p"};
        private static readonly int[] StepRows = {0, 1, 2, 3, 6, 7, 8, 9, 10, 11};

        /// <summary>
        /// Means of the minute values over steps of the given minutes (1440: days), as the columns of
        /// the Standard hourly table, tab separated: month, day, and for steps within the day the
        /// hour and minute at the end of the step (24:00 closes the day, as the hourly tables count);
        /// the wind direction is that of the mean wind vector.
        /// </summary>
        private static void WriteSteps(string file, int minutes, int days)
        {
            var table = MinuteTable(days);
            var year = globaldefinitions.yearx > 0 ? globaldefinitions.yearx : 2005;
            using (var writer = new StreamWriter(file, false, Encoding.UTF8))
            {
                writer.WriteLine(globaldefinitions.SName);
                writer.WriteLine((minutes < 1440 ? "m\tdm\th\tmi\t" : "m\tdm\t") + string.Join("\t", StepColumns));
                var line = new StringBuilder();
                for (var start = 0; start < days * 1440; start += minutes)
                {
                    var date = new DateTime(year, 1, 1).AddDays(start / 1440);
                    var end = start + minutes - start / 1440 * 1440;
                    line.Clear().Append(date.Month).Append('\t').Append(date.Day);
                    if (minutes < 1440)
                        line.Append('\t').Append(end / 60).Append('\t').Append(end % 60);
                    foreach (var row in StepRows)
                    {
                        double sum = 0, east = 0, north = 0;
                        for (var i = start; i < start + minutes; i++)
                        {
                            sum += table[row, i];
                            east += table[9, i] * Math.Sin(table[10, i] * Math.PI / 180);
                            north += table[9, i] * Math.Cos(table[10, i] * Math.PI / 180);
                        }
                        var value = row == 10 ? (Math.Atan2(east, north) * 180 / Math.PI + 360) % 360 : sum / minutes;
                        line.Append('\t').Append(value.ToString("0.0", CultureInfo.InvariantCulture));
                    }
                    writer.WriteLine(line.ToString());
                }
            }
        }

        /// <summary>
        /// The TMY3 file of the hours (NREL's layout: a site line, the 68 column names, one line per
        /// hour ending at its time): the values the engine computes, the fields it has none for
        /// left empty, sources and uncertainties empty.
        /// </summary>
        private static void Tmy3Hourly(string file, int days)
        {
            var year = globaldefinitions.yearx > 0 ? globaldefinitions.yearx : 2005;
            var invariant = CultureInfo.InvariantCulture;
            using (var writer = new StreamWriter(file, false, Encoding.ASCII))
            {
                writer.WriteLine(string.Format(invariant, "{0},\"{1}\",-,{2:0.0},{3:0.000},{4:0.000},{5:0}", globaldefinitions.SIndex, globaldefinitions.SName, globaldefinitions.IZZone, globaldefinitions.latitude, globaldefinitions.longitude, globaldefinitions.altitude));
                writer.WriteLine("Date (MM/DD/YYYY),Time (HH:MM),ETR (W/m^2),ETRN (W/m^2),GHI (W/m^2),GHI source,GHI uncert (%),DNI (W/m^2),DNI source,DNI uncert (%),DHI (W/m^2),DHI source,DHI uncert (%)," +
                    "GH illum (lx),GH illum source,Global illum uncert (%),DN illum (lx),DN illum source,DN illum uncert (%),DH illum (lx),DH illum source,DH illum uncert (%),Zenith lum (cd/m^2),Zenith lum source,Zenith lum uncert (%)," +
                    "TotCld (tenths),TotCld source,TotCld uncert (code),OpqCld (tenths),OpqCld source,OpqCld uncert (code),Dry-bulb (C),Dry-bulb source,Dry-bulb uncert (code),Dew-point (C),Dew-point source,Dew-point uncert (code)," +
                    "RHum (%),RHum source,RHum uncert (code),Pressure (mbar),Pressure source,Pressure uncert (code),Wdir (degrees),Wdir source,Wdir uncert (code),Wspd (m/s),Wspd source,Wspd uncert (code),Hvis (m),Hvis source,Hvis uncert (code)," +
                    "CeilHgt (m),CeilHgt source,CeilHgt uncert (code),Pwat (cm),Pwat source,Pwat uncert (code),AOD (unitless),AOD source,AOD uncert (code),Alb (unitless),Alb source,Alb uncert (code),Lprecip depth (mm),Lprecip quantity (hr),Lprecip source,Lprecip uncert (code)");
                var albedo = globaldefinitions.Fix_Albedo > -999f ? globaldefinitions.Fix_Albedo : 0.2f;
                for (var d = 0; d < days; d++)
                for (var h = 0; h < 24; h++)
                {
                    var date = new DateTime(year, 1, 1).AddDays(d);
                    var g0 = globaldefinitions.g0h[d, h];
                    var sinElevation = Math.Sin(globaldefinitions.sunelev[d, h]);
                    writer.WriteLine(string.Format(invariant, "{0:MM'/'dd'/'yyyy},{1:00}:00,{2:0},{3:0},{4:0},,,{5:0},,,{6:0},,,{7:0},,,,,,{8:0},,,,,,{9:0},,,,,,{10:0.0},,,{11:0.0},,,{12:0},,,{13:0},,,{14:0},,,{15:0.0},,,,,,,,,{16:0.0},,,{17:0.000},,,{18:0.00},,,,,,",
                        date, h + 1, g0, sinElevation > 0 ? g0 / sinElevation : 0, globaldefinitions.Gh[d, h], globaldefinitions.Bm[d, h], globaldefinitions.dh[d, h],
                        globaldefinitions.ghlum[d, h], globaldefinitions.dhlum[d, h], globaldefinitions.bew[d, h] * 10 / 8, globaldefinitions.ta[d, h], globaldefinitions.td[d, h],
                        globaldefinitions.rh[d, h], globaldefinitions.prs[d, h], globaldefinitions.dd[d, h], globaldefinitions.ff[d, h], globaldefinitions.precw[d, h] / 10, globaldefinitions.aot_daily[d], albedo));
                }
            }
        }

        private delegate void MonSaveWriter(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model);

        /// <summary>The monthly writers that take the whole set of site and model settings.</summary>
        private static void MonSave(MonSaveWriter writer, string file)
        {
            writer(file, 0, globaldefinitions.StraMonIndex, globaldefinitions.TempIndex, globaldefinitions.SName, 0, 0, 0, 0, 0, 0, 0,
                (short) globaldefinitions.FlNeigDeg, (short) globaldefinitions.FlAziDeg, 0, 0, 0, 0, "", globaldefinitions.Ta_extr, globaldefinitions.gh_extr,
                globaldefinitions.RandomSeed, globaldefinitions.phpp_runs, (short) (globaldefinitions.imp_gh ? -1 : 0), (short) (globaldefinitions.imp_ta ? -1 : 0),
                globaldefinitions.SIndex, 0, 0, 0, 0, 0, 0, 0, globaldefinitions.SHF, globaldefinitions.SHHF, globaldefinitions.SHHIF, globaldefinitions.GhMaxF,
                (short) globaldefinitions.Fix_Albedo, globaldefinitions.Formattyp, globaldefinitions.STyp, globaldefinitions.Period_Adaption, globaldefinitions.Period_AdaptionR,
                globaldefinitions.gen_variante, globaldefinitions.tempvariante, globaldefinitions.diffuse_model);
        }

        private static float[] Months(float[] values)
        {
            var result = new float[12];
            Array.Copy(values, result, 12);
            return result;
        }

        private static float[] Days(float[] values, int days)
        {
            var result = new float[days];
            Array.Copy(values, result, days);
            return result;
        }

        private static float[,] Hours(float[,] values, int days)
        {
            var result = new float[days, 24];
            Array.Copy(values, result, days * 24);
            return result;
        }

        private static void CopyMonths(float[] from, float[] to, float year)
        {
            if (from == null)
                return;
            Array.Copy(from, to, Math.Min(12, from.Length));
            to[12] = year;
        }

        private static void CopyHours(float[,] from, float[,] to)
        {
            if (from != null)
                Array.Copy(from, to, Math.Min(from.Length, to.Length));
        }
    }
}
