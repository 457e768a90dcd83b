// Stand-in for the bridge of the climate engine (mnd_70.LegacyAccess) between the settings and
// results of DllAccess and the engine's globals. It is compiled into DllAccess (it takes the
// DllAccess types), and SaveOutput hands the globals to the output writers of mn7output (OutPut3)
// and of mn_mid (Chain_algorithms.load_result_sub for the user-defined format).
//
// The output format numbers (Formats.xml, which would name them, is not in the tree):
//   1 Standard (monthly; hourly as columns of the user-defined kind, StandardHourlyColumns,
//   since no hourly Standard writer is in the tree), 2 PVsyst (monthly, hourly), 3 TMY2 (monthly, hourly),
//   4 TMY3 (monthly), 5 user-defined (hourly, from the .muf file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ClimateModel;
using DllAccess;
using DllAccess.Calculations.Helpers;
using mn7_output;

namespace mnd_70
{
    public static class LegacyAccess
    {
        public const int StandardFormat = 1, PvsystFormat = 2, Tmy2Format = 3, Tmy3Format = 4, UserFormat = 5;

        /// <summary>Month, day, hour, Gh, Dh, Bn, Gk, Ta, Td, RH, FF, DD, p (numbers of Chain_algorithms.UserParameterNames).</summary>
        public static readonly int[] StandardHourlyColumns = {16, 17, 18, 1, 2, 3, 4, 6, 7, 8, 9, 10, 11};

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
            result.GhMinute = new short[days, 1440];
            result.TaMinute = new float[days, 1440];
            for (var d = 0; d < days; d++)
            for (var h = 0; h < 24; h++)
            {
                double shapeSum = 0;
                var shape = new double[60];
                for (var m = 0; m < 60; m++)
                {
                    Sonne.Position(globaldefinitions.latitude, globaldefinitions.longitude, globaldefinitions.IZZone, d, h + (m + 0.5) / 60, out var elevation, out _);
                    shape[m] = Math.Max(0, Math.Sin(elevation));
                    shapeSum += shape[m];
                }
                var next = h < 23 ? globaldefinitions.ta[d, h + 1] : d + 1 < days ? globaldefinitions.ta[d + 1, 0] : globaldefinitions.ta[d, h];
                var previous = h > 0 ? globaldefinitions.ta[d, h - 1] : d > 0 ? globaldefinitions.ta[d - 1, 23] : globaldefinitions.ta[d, h];
                for (var m = 0; m < 60; m++)
                {
                    var gh = shapeSum > 0 ? globaldefinitions.Gh[d, h] * 60 * shape[m] / shapeSum : 0;
                    result.GhMinute[d, h * 60 + m] = (short) Math.Round(gh);
                    var t = (m + 0.5) / 60 - 0.5; // -0.5 .. 0.5 around the middle of the hour
                    result.TaMinute[d, h * 60 + m] = (float) (globaldefinitions.ta[d, h] + (t < 0 ? (globaldefinitions.ta[d, h] - previous) * t : (next - globaldefinitions.ta[d, h]) * t));
                }
            }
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
        }

        /// <summary>
        /// Writes the result held in the globals to CalculationSettings.OutputFileName in the
        /// format and time step of the settings.
        /// </summary>
        public static void SaveOutput(DLLResult result)
        {
            var settings = result.CalculationSettings;
            var file = settings.OutputFileName;
            var hourly = settings.OutputDataTime == OutputDataTimeFormatCodes.Hour;
            globaldefinitions.hoursavename = globaldefinitions.monsavename = file;
            globaldefinitions.hourly_output = hourly;
            Array.Clear(globaldefinitions.ParamX, 0, globaldefinitions.ParamX.Length);
            if (settings.OutputFormat == StandardFormat && hourly)
            {
                StandardHourlyColumns.CopyTo(globaldefinitions.ParamX, 0);
                globaldefinitions.Trennz = "\t";
                globaldefinitions.chkKopfzeilen = 1;
            }
            Sprache_output.Monatsname_X();
            // units and columns of the format (and for format 5 the user file and its table)
            mn_mid.Chain_algorithms.load_result_sub();
            var name = globaldefinitions.SName;
            var tilt = globaldefinitions.FlNeigDeg;
            var azimuth = globaldefinitions.FlAziDeg;
            var parameters = new mnd_class1.ParameterSet {fd = globaldefinitions.ParamX};
            switch (settings.OutputFormat)
            {
                case StandardFormat when !hourly:
                    OutPut3.StandardOutMon(tilt, name, globaldefinitions.StraMonIndex, globaldefinitions.TempIndex, globaldefinitions.SHF, globaldefinitions.SHHF, globaldefinitions.SHHIF, globaldefinitions.GhMaxF, file);
                    break;
                case PvsystFormat when hourly:
                    OutPut3.PVSYSTOutput(file, globaldefinitions.SHF, globaldefinitions.Formattyp, name, tilt, azimuth, globaldefinitions.useranz, parameters, globaldefinitions.StrahlIndex);
                    break;
                case PvsystFormat:
                    MonSave(OutPut3.PvSystMonSave, file);
                    break;
                case Tmy2Format when hourly:
                    OutPut3.TMY2Output(file, globaldefinitions.SHF, globaldefinitions.Formattyp, name, tilt, azimuth, globaldefinitions.useranz, parameters, globaldefinitions.StrahlIndex, globaldefinitions.STyp, globaldefinitions.SIndex, globaldefinitions.SKuerzel);
                    break;
                case Tmy2Format:
                    OutPut3.TMY2OutMon(globaldefinitions.StraMonIndex, globaldefinitions.SHF, globaldefinitions.SHHF, globaldefinitions.SHHIF, globaldefinitions.GhMaxF, file);
                    break;
                case Tmy3Format when !hourly:
                    MonSave(OutPut3.TMY3MonSave, file);
                    break;
                case StandardFormat:
                case UserFormat when hourly:
                    break; // written by load_result_sub (Calculate2)
                default:
                    throw new NotSupportedException($"Output format {settings.OutputFormat} has no writer for {settings.OutputDataTime}");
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
