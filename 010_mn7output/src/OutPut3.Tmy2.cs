/*
 * Builds two climate output files from the shared arrays in ClimateModel.globaldefinitions.
 * TMY2MonSave writes a tab-separated monthly summary: two 13-row tables, a translated legend and a
 * units list. It then closes the file and hands the same file name to onlyXstationSv. TMY2Output
 * writes an hourly file: one station header line, then one fixed-width line per hour of the 12
 * months, each value followed by a short flag string. It writes globaldefinitions.dofy and hs as
 * it goes and runs the turbidity routines once per month before reading that month's hours. In
 * both methods shf chooses which set of radiation arrays is written.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Uses VB FileSystem file numbers. The order of steps is: header and comment block
        /// (PrintMonSaveHeader, SetHorMaxComm, SetBeginEndSign), radiation table, meteorological
        /// table, legend, units, close, then onlyXstationSv. Many parameters are only passed
        /// through to SetHorMaxComm and onlyXstationSv. On any exception the file number is closed
        /// and a new Exception is thrown. That new exception carries only the message text, not the
        /// original exception type or stack trace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        public static void TMY2MonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            string tab = "\t";
            string line;
            // Starts at 0 so the catch block has a value to pass to FileClose if the failure comes
            // before FreeFile returns.
            short fileNumber = 0;
            try
            {
                // The checked cast throws OverflowException instead of wrapping if the free file
                // number does not fit in a short.
                fileNumber = checked((short)FileSystem.FreeFile());
                // OpenMode.Output creates the file or truncates an existing one, so a previous
                // summary with this name is replaced.
                FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                PrintMonSaveHeader(fileNumber);
                // The boolean imp_ta is passed as a VB-style short, -1 for true and 0 for false;
                // onlyXstationSv below receives it the same way.
                SetHorMaxComm(fileNumber, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(ClimateModel.globaldefinitions.imp_ta ? -1 : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                FileSystem.PrintLine(fileNumber);

                // Radiation and illuminance per month, the annual value after a blank line
                line = ClimateModel.globaldefinitions.monname[13] + tab + ColumnPrefix + "Gh" + HorizontalSuffix + tab + ColumnPrefix + "Bn" + HorizontalSuffix + tab + ColumnPrefix + "Dh" + HorizontalTag3 + tab + "Lg" + tab + "Ld" + tab + "N";
                // monname[13] labels the first column. Indices 0 to 12 are the data rows, so index
                // 13 is one past them.
                FileSystem.PrintLine(fileNumber, line);
                FileSystem.PrintLine(fileNumber);
                // Runs 13 times: indices 0–11 are the months and index 12 is the annual row.
                for (short month = 0; month <= 12; month++)
                {
                    // The extra empty line is written only before index 12, which sets the annual
                    // row apart from the months.
                    if (month == 12)
                        FileSystem.PrintLine(fileNumber);

                    // The day count is passed to UniGX with each radiation value. The checked cast
                    // throws rather than wraps on overflow.
                    short days = checked((short)mn_output_calc.DaysPM(month));
                    // With shf set, the ghhmonth/BmhMonth/dhhmonth arrays are written instead of
                    // ghi/BmMonth/DhMonth. The illuminance columns and bgi are the same in both
                    // branches, and the header row above is identical either way.
                    if (shf)
                    {
                        line = ClimateModel.globaldefinitions.monname[month]
                            + tab + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghhmonth[month], month, stramonindex, days)
                            + tab + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmhMonth[month], month, stramonindex, days)
                            + tab + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[month], month, stramonindex, days)
                            + tab + Strings.Format(ClimateModel.globaldefinitions.ghlumm[month], "0")
                            + tab + Strings.Format(ClimateModel.globaldefinitions.dhlumm[month], "0")
                            + tab + Strings.Format(ClimateModel.globaldefinitions.bgi[month], "0");
                    }
                    else
                    {
                        line = ClimateModel.globaldefinitions.monname[month]
                            + tab + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[month], month, stramonindex, days)
                            + tab + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmMonth[month], month, stramonindex, days)
                            + tab + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[month], month, stramonindex, days)
                            + tab + Strings.Format(ClimateModel.globaldefinitions.ghlumm[month], "0")
                            + tab + Strings.Format(ClimateModel.globaldefinitions.dhlumm[month], "0")
                            + tab + Strings.Format(ClimateModel.globaldefinitions.bgi[month], "0");
                    }
                    FileSystem.PrintLine(fileNumber, line);
                }
                // The radiation table ends with PrintSeparator, while the meteorological table
                // below ends with PrintMonSaveSeparator.
                PrintSeparator(fileNumber);

                // Meteorological values per month
                line = ClimateModel.globaldefinitions.monname[13] + tab + "Ta" + tab + "Td" + tab + "RH" + tab + "p" + tab + "DD" + tab + "FF" + tab + "Snd";
                FileSystem.PrintLine(fileNumber, line);
                FileSystem.PrintLine(fileNumber);
                for (short month = 0; month <= 12; month++)
                {
                    if (month == 12)
                        FileSystem.PrintLine(fileNumber);

                    // Temperatures, wind speed and snow go through KoTrm with 1 as the second
                    // argument. Humidity, pressure and wind direction are rounded to whole numbers
                    // by the "0" format.
                    line = ClimateModel.globaldefinitions.monname[month]
                        + tab + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[month], 1)
                        + tab + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[month], 1)
                        + tab + Strings.Format(ClimateModel.globaldefinitions.rhi[month], "0")
                        + tab + Strings.Format(ClimateModel.globaldefinitions.ppi[month], "0")
                        + tab + Strings.Format(ClimateModel.globaldefinitions.ddi[month], "0")
                        + tab + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[month], 1)
                        + tab + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.snowmon[month], 1);
                    FileSystem.PrintLine(fileNumber, line);
                }
                PrintMonSaveSeparator(fileNumber);

                // Legend
                FileSystem.PrintLine(fileNumber, Sprache_output.translate("Leg_Legende"));
                string ghLegend = Sprache_output.translateX("Leg_H_Gh");
                string ghHorLegend = Sprache_output.translateX("Leg_H_Ghhor");
                string dhLegend = Sprache_output.translateX("Leg_H_Dh");
                string dhHorLegend = Sprache_output.translateX("Leg_H_Dhhor");
                string bnLegend = Sprache_output.translateX("Leg_H_Bn");
                string bnHorLegend = Sprache_output.translateX("Leg_H_Bnhor");
                string windDirectionLegend = Sprache_output.translateX("chk_WindR");
                string windSpeedLegend = Sprache_output.translateX("chk_Windg");
                string dewPointLegend = Sprache_output.translateX("chk_TaupTemp");
                string humidityLegend = Sprache_output.translateX("chk_RH");
                string cloudLegend = Sprache_output.translateX("chk_BEW");
                string pressureLegend = Sprache_output.translateX("chk_LuftDr");
                string airTempLegend = Sprache_output.translateX("chk_Lufttemp");
                string ghLumLegend = Sprache_output.translateX("chk_GHlum");
                string dhLumLegend = Sprache_output.translateX("chk_DHlum");

                // Same shf test as the table, so the three radiation legend lines describe the
                // arrays that were actually written.
                if (shf)
                {
                    // TAB(1) and TAB(12) put each label in column 1 and its text in column 12.
                    // Lines with a second pair use columns 40 and 48.
                    FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "H_Ghhor:", FileSystem.TAB(12), ghHorLegend);
                    FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "H_Bhhor:", FileSystem.TAB(12), bnHorLegend);
                    FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "H_Dhhor:", FileSystem.TAB(12), dhHorLegend);
                }
                else
                {
                    FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "H_Gh:", FileSystem.TAB(12), ghLegend);
                    FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "H_Bn:", FileSystem.TAB(12), bnLegend);
                    FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "H_Dh:", FileSystem.TAB(12), dhLegend);
                }
                FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "N:", FileSystem.TAB(12), cloudLegend);
                FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "Lg:", FileSystem.TAB(12), ghLumLegend, FileSystem.TAB(40), "Ld:", FileSystem.TAB(48), dhLumLegend);
                FileSystem.PrintLine(fileNumber);
                FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "Ta:", FileSystem.TAB(12), airTempLegend, FileSystem.TAB(40), "RH:", FileSystem.TAB(48), humidityLegend);
                FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "Td:", FileSystem.TAB(12), dewPointLegend, FileSystem.TAB(40), "DD:", FileSystem.TAB(48), windDirectionLegend);
                FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "FF:", FileSystem.TAB(12), windSpeedLegend, FileSystem.TAB(40), "p:", FileSystem.TAB(48), pressureLegend);
                // The snow depth text is looked up with translateX using an English key, both here
                // and in the units list.
                FileSystem.PrintLine(fileNumber, FileSystem.TAB(1), "Snd:", FileSystem.TAB(12), Sprache_output.translateX("Snow depth"));
                FileSystem.PrintLine(fileNumber);

                // Units
                FileSystem.PrintLine(fileNumber, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine(fileNumber, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(fileNumber, Sprache_output.translate("Druckin") + "  [hPa]");
                FileSystem.PrintLine(fileNumber, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                FileSystem.PrintLine(fileNumber, Sprache_output.translateX("Snow depth") + " in [mm]");
                FileSystem.PrintLine(fileNumber, Sprache_output.translate("luxin") + "  [lux]");
                // The summary file is closed before onlyXstationSv is called with the same file
                // name.
                FileSystem.FileClose(fileNumber);

                // Receives 1 as its first argument, plus the quality and period parameters that
                // the summary itself does not use.
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(ClimateModel.globaldefinitions.imp_ta ? -1 : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                // Only the message text is kept. The file number is then closed before the new
                // exception leaves the method.
                string message = ex.Message;
                FileSystem.FileClose(fileNumber);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Writes one header line, then loops month → day → hour and writes one line per hour. Each
        /// month first calls aot_scs and TLxx_scs. Each day sets the global dofy, and each hour
        /// sets the global hs; both keep their last values after return. Each line joins date,
        /// extraterrestrial, radiation, illuminance, meteorological and wind/precipitation/snow
        /// blocks.
        /// </summary>
        public static void TMY2Output(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, ClimateModel.mnd_class1.ParameterSet paramx, short strahlindex, short styp, string SIndex, string SKuerzel)
        {
            string stationCode;
            if (styp == 1 || styp == 4 || styp == 5 || styp == 6 || styp == 7)
            {
                if (styp == 1 & Conversions.ToDouble(SIndex) > 270d)
                    stationCode = Strings.Left(SKuerzel, 5);
                else
                    stationCode = " 999";
            }
            else
            {
                // Worked values: SIndex "12345" gives " 12345" (length 6), which is kept. "123456"
                // gives " 123456" (length 7), which becomes " 00000". A station code is therefore
                // never longer than 6 characters, which keeps the 7 - stationCode.Length padding
                // below non-negative.
                stationCode = " " + Strings.Left(SIndex, 7);
                if (stationCode.Length > 6)
                    stationCode = " 00000";
            }

            // FileMode.Create overwrites an existing file. The using blocks dispose the writer and
            // stream whether or not an exception is thrown.
            using (var fs = new FileStream(hoursavename, FileMode.Create, FileAccess.Write, FileShare.Write))
            using (var sw = new StreamWriter(fs))
            {
                try
                {
                    // A name whose third-to-last character is a space is split into a
                    // two-character suffix and the preceding part. For example, "Name XY" gives
                    // suffix "XY" and name "Name". In that branch sname must be at least 3
                    // characters long, or Substring throws.
                    string suffix = Strings.Right(sname, 3);
                    string stationName;
                    if (Strings.Left(suffix, 1) == " ")
                    {
                        suffix = Strings.Right(suffix, 2);
                        stationName = sname.Substring(0, sname.Length - 3);
                    }
                    else
                    {
                        // Without that space pattern the whole name is kept and the suffix field
                        // is written as padding only.
                        stationName = sname;
                        suffix = "";
                    }

                    stationName = ClimateModel.MathHelpers.clear_specialsigns(stationName);
                    // Cut to 21 characters; the name field below is padded to 23, so at least two
                    // spaces always follow the name.
                    if (stationName.Length > 21)
                        stationName = stationName.Substring(0, 21);

                    string lonHemisphere, latHemisphere;
                    // The tests are strictly greater than zero, so latitude 0 is written as S and
                    // longitude 0 as W.
                    if (ClimateModel.globaldefinitions.latitude > 0f) latHemisphere = "N"; else latHemisphere = "S";
                    if (ClimateModel.globaldefinitions.longitude > 0f) lonHemisphere = "E"; else lonHemisphere = "W";

                    string lonDegrees = ((int)Math.Abs(ClimateModel.globaldefinitions.longitude)).ToString();
                    // Only the whole-degree part of the absolute longitude is used; it goes
                    // through LnTrm with 3, and latitude uses 2.
                    lonDegrees = ClimateModel.MathHelpers.LnTrm(lonDegrees, 3);

                    // The fractional degree times 100 times 0.6 is the fraction times 60, rounded
                    // to whole minutes. Example: 8.55 gives 0.55 → 55 × 0.6 = 33. A fraction close
                    // to 1, such as 8.999, gives 59.94, which rounds to 60.
                    string lonMinutes = ((int)Math.Round(100f * (Math.Abs(ClimateModel.globaldefinitions.longitude) - (int)Math.Abs(ClimateModel.globaldefinitions.longitude)) * 0.6)).ToString();
                    // A one-digit minute value gets a leading space, e.g. 8.05 → 3 → " 3", so the
                    // field is always two characters.
                    if (lonMinutes.Length == 1) lonMinutes = " " + lonMinutes;

                    string latDegrees = ((int)Math.Abs(ClimateModel.globaldefinitions.latitude)).ToString();
                    latDegrees = ClimateModel.MathHelpers.LnTrm(latDegrees, 2);

                    string latMinutes = ((int)Math.Round(100f * (Math.Abs(ClimateModel.globaldefinitions.latitude) - (int)Math.Abs(ClimateModel.globaldefinitions.latitude)) * 0.6)).ToString();
                    if (latMinutes.Length == 1) latMinutes = " " + latMinutes;

                    // Altitude is truncated toward zero before LnTrm with 4.
                    string altitudeText = ((int)ClimateModel.globaldefinitions.altitude).ToString();
                    altitudeText = ClimateModel.MathHelpers.LnTrm(altitudeText, 4);

                    string coordinates = latHemisphere + " " + latDegrees + " " + latMinutes + " " + lonHemisphere + " " + lonDegrees + " " + lonMinutes + "  " + altitudeText;
                    string timeZone = Strings.Format(ClimateModel.globaldefinitions.IZZone, "0");

                    string line;
                    // Both layouts pad the station code to 7 and the name to 23. A 3-character
                    // zone gets a 3-wide suffix field, the zone and one space. A shorter zone gets
                    // a 4-wide suffix field and the zone padded to 3. For zones up to 3
                    // characters, the coordinates therefore start at the same column: 7 + 23 + 7 =
                    // 37. TrimEnd drops trailing spaces.
                    if (timeZone.Length == 3)
                        line = (stationCode + new string(' ', (7 - stationCode.Length)) + stationName + new string(' ', Math.Max(0, 23 - stationName.Length)) + suffix + new string(' ', Math.Max(0, 3 - suffix.Length)) + timeZone + " " + coordinates).TrimEnd();
                    else
                        line = (stationCode + new string(' ', (7 - stationCode.Length)) + stationName + new string(' ', Math.Max(0, 23 - stationName.Length)) + suffix + new string(' ', Math.Max(0, 4 - suffix.Length)) + timeZone + new string(' ', Math.Max(0, 3 - timeZone.Length)) + coordinates).TrimEnd();

                    sw.WriteLine(line);

                    // These two-character strings are appended after values: metFlag after the
                    // meteorological, wind, precipitation, aerosol and snow fields, and
                    // radiationFlag after the three radiation fields and after missing cloud
                    // values.
                    string metFlag = "E7";
                    string radiationFlag = "?4";

                    // Only the 12 months are written, with no annual row. The turbidity calls come
                    // before the month's days; aot_daily, read hourly below, is indexed by dofy.
                    for (short month = 0; month <= 11; month++)
                    {
                        ClimateModel.Turbidity.aot_scs(ClimateModel.globaldefinitions.datadir, month, ClimateModel.globaldefinitions.latitude, ClimateModel.globaldefinitions.longitude, (double)ClimateModel.globaldefinitions.altitude);
                        ClimateModel.Turbidity.TLxx_scs(ClimateModel.globaldefinitions.datadir, month, ClimateModel.globaldefinitions.latitude, ClimateModel.globaldefinitions.longitude, (double)ClimateModel.globaldefinitions.altitude);

                        int days = mn_output_calc.DaysPM(month);
                        for (int day = 0; day <= days - 1; day++)
                        {
                            // The day of the year is the 0-based day plus the tnr entry for the
                            // 1-based month and the sy value of that month. It is stored globally
                            // and also passed to get_hs and I0.
                            ClimateModel.globaldefinitions.dofy = checked((short)(day + ClimateModel.globaldefinitions.tnr[month + 1, (int)ClimateModel.globaldefinitions.sy[month + 1]]));

                            for (int hour = 0; hour <= 23; hour++)
                            {
                                // hs is the solar height for this hour. Later code converts it
                                // with 57.29577951 (180/π) to compare against 1 degree, and takes
                                // its sine, so it is used here as an angle in radians.
                                ClimateModel.globaldefinitions.hs = ClimateModel.Sonne.get_hs(ClimateModel.globaldefinitions.latitude, ClimateModel.globaldefinitions.longitude, ClimateModel.globaldefinitions.altitude, ClimateModel.globaldefinitions.IZZone, ClimateModel.globaldefinitions.IZRM, ClimateModel.globaldefinitions.yearx, ClimateModel.globaldefinitions.dofy, hour, true);

                                // Temperature and dew point are scaled by 10 before formatting;
                                // wind speed below is also ×10, aerosol ×1000, snow ÷10 and
                                // illuminance ÷100.
                                string taText = ClimateModel.MathHelpers.Tmy2Format(10f * ClimateModel.globaldefinitions.ta[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();
                                string rhText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.rh[(int)ClimateModel.globaldefinitions.dofy, hour], 3).ToString();
                                string tdText = ClimateModel.MathHelpers.Tmy2Format(10f * ClimateModel.globaldefinitions.td[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();
                                string ddText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.dd[(int)ClimateModel.globaldefinitions.dofy, hour], 3).ToString();
                                string pressureText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.prs[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();

                                string totalCloud, opaqueCloud, opaqueCover, metBlock;
                                // Values below -990 mark a missing cloud cover. Both cloud fields
                                // are then written as "99", followed by radiationFlag instead of
                                // metFlag.
                                if (ClimateModel.globaldefinitions.bew[(int)ClimateModel.globaldefinitions.dofy, hour] < -990f)
                                {
                                    totalCloud = "99";
                                    opaqueCloud = "99";
                                    metBlock = totalCloud + radiationFlag + opaqueCloud + radiationFlag + taText + metFlag + tdText + metFlag + rhText + metFlag + pressureText + metFlag;
                                }
                                else
                                {
                                    // Cloud cover is scaled by 1.25, e.g. 8 → 10.
                                    totalCloud = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.bew[(int)ClimateModel.globaldefinitions.dofy, hour] * 1.25, 2).ToString();

                                    // Opaque cover comes from one of three linear fits chosen by
                                    // humidity: above 80, above 5 up to 80, or 5 and below.
                                    // Example: cover 8 at RH 90 gives 8 × 0.965 − 0.187 = 7.533,
                                    // written as 7.533 × 1.25 ≈ 9.42.
                                    if (ClimateModel.globaldefinitions.rh[(int)ClimateModel.globaldefinitions.dofy, hour] > 80f)
                                        opaqueCover = Conversions.ToString(ClimateModel.globaldefinitions.bew[(int)ClimateModel.globaldefinitions.dofy, hour] * 0.965d - 0.187d);
                                    else if (ClimateModel.globaldefinitions.rh[(int)ClimateModel.globaldefinitions.dofy, hour] > 5f)
                                        opaqueCover = Conversions.ToString(ClimateModel.globaldefinitions.bew[(int)ClimateModel.globaldefinitions.dofy, hour] * 0.858d + 0.012d);
                                    else
                                        opaqueCover = Conversions.ToString(ClimateModel.globaldefinitions.bew[(int)ClimateModel.globaldefinitions.dofy, hour] * 0.8995d - 0.061d);

                                    // Negative fits are clamped to 0, e.g. cover 0 at RH 90 gives
                                    // −0.187 → 0.
                                    if (Conversions.ToDouble(opaqueCover) < 0d)
                                        opaqueCover = (0).ToString();

                                    opaqueCloud = ClimateModel.MathHelpers.Tmy2Format(Conversions.ToDouble(opaqueCover) * 1.25d, 2).ToString();
                                    metBlock = totalCloud + metFlag + opaqueCloud + metFlag + taText + metFlag + tdText + metFlag + rhText + metFlag + pressureText + metFlag;
                                }

                                string precipText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.precw[(int)ClimateModel.globaldefinitions.dofy, hour], 3).ToString();
                                string windText = ClimateModel.MathHelpers.Tmy2Format(10f * ClimateModel.globaldefinitions.ff[(int)ClimateModel.globaldefinitions.dofy, hour], 3).ToString();
                                string aotText = ClimateModel.MathHelpers.Tmy2Format(1000f * ClimateModel.globaldefinitions.aot_daily[(int)ClimateModel.globaldefinitions.dofy], 3).ToString();

                                string snowText;
                                // A snow value below -990 is written as the fixed "999?0" followed
                                // by dsls; otherwise the snow value ÷10 is written with metFlag
                                // and then dsls.
                                if (ClimateModel.globaldefinitions.snta[(int)ClimateModel.globaldefinitions.dofy, hour] < -990f)
                                    snowText = "999?0" + ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.dsls[(int)ClimateModel.globaldefinitions.dofy, hour], 2).ToString();
                                else
                                    snowText = (ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.snta[(int)ClimateModel.globaldefinitions.dofy, hour] / 10f, 3) + metFlag + ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.dsls[(int)ClimateModel.globaldefinitions.dofy, hour], 2)).ToString();

                                // The literal between wind speed and precipitation is written
                                // unchanged on every line.
                                string windBlock = ddText + metFlag + windText + metFlag + "9999?099999?09999999999" + precipText + metFlag + aotText + metFlag + snowText + metFlag;

                                // Month, day and hour are written 1-based with two digits, so
                                // hours run 01 to 24.
                                string monthText = (month + 1).ToString();
                                if (monthText.Length == 1) monthText = "0" + monthText;

                                string dayText = (day + 1).ToString();
                                if (dayText.Length == 1) dayText = "0" + dayText;

                                string hourText = (hour + 1).ToString();
                                if (hourText.Length == 1) hourText = "0" + hourText;

                                // The year comes from GetCurrentYear for each month, so months may
                                // carry different years. Only its last two digits are written.
                                string dateBlock = " " + Strings.Right(ClimateModel.globaldefinitions.GetCurrentYear(month + 1).ToString(), 2) + monthText + dayText + hourText;

                                string globalText, beamText, diffuseText;
                                // With shf set, the Gkh/BMh/Dkh arrays replace Gh/Bm/dh for the
                                // three radiation fields.
                                if (shf)
                                {
                                    globalText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.Gkh[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();
                                    beamText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.BMh[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();
                                    diffuseText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.Dkh[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();
                                }
                                else
                                {
                                    globalText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.Gh[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();
                                    beamText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.Bm[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();
                                    diffuseText = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.dh[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString();
                                }

                                string extraterrestrial, beamLumText;
                                // When the sun is up, g0h for the hour and I0 for the day are each
                                // formatted with 4 and joined into one 8-character field. At night
                                // that field is all zeros.
                                if (ClimateModel.globaldefinitions.hs > 0f)
                                {
                                    extraterrestrial = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.g0h[(int)ClimateModel.globaldefinitions.dofy, hour], 4).ToString()
                                        + ClimateModel.MathHelpers.Tmy2Format(ClimateModel.Sonne.I0(ClimateModel.globaldefinitions.dofy), 4);

                                    if (ClimateModel.globaldefinitions.ghlum[(int)ClimateModel.globaldefinitions.dofy, hour] > ClimateModel.globaldefinitions.dhlum[(int)ClimateModel.globaldefinitions.dofy, hour])
                                    {
                                        // Beam illuminance is the global-minus-diffuse difference
                                        // divided by sin(hs) × 100. Example: 50000 and 20000 at hs
                                        // = 0.5 rad give 30000 / 47.94 ≈ 626.
                                        float beamLum = (float)((double)(ClimateModel.globaldefinitions.ghlum[(int)ClimateModel.globaldefinitions.dofy, hour] - ClimateModel.globaldefinitions.dhlum[(int)ClimateModel.globaldefinitions.dofy, hour])
                                            / (Math.Sin(ClimateModel.globaldefinitions.hs) * 100d));

                                        // A missing-value marker in either illuminance input gives
                                        // "9999". A value over 1300 with the sun below 1° is
                                        // written as "0000".
                                        if (ClimateModel.globaldefinitions.ghlum[(int)ClimateModel.globaldefinitions.dofy, hour] < -990f
                                            || ClimateModel.globaldefinitions.dhlum[(int)ClimateModel.globaldefinitions.dofy, hour] < -990f)
                                            beamLumText = "9999";
                                        else if (beamLum > 1300f && ClimateModel.globaldefinitions.hs * 57.29577951d < 1d)
                                            beamLumText = "0000";
                                        else
                                            beamLumText = ClimateModel.MathHelpers.Tmy2Format(beamLum, 4).ToString();
                                    }
                                    else
                                    {
                                        // When diffuse is not below global, beam illuminance is
                                        // written as zero.
                                        beamLumText = "0000";
                                    }
                                }
                                else
                                {
                                    extraterrestrial = "00000000";
                                    beamLumText = "0000";
                                }
                                // Each radiation value is followed by radiationFlag.
                                string radiationBlock = globalText + radiationFlag + beamText + radiationFlag + diffuseText + radiationFlag;
                                // Illuminance values are written ÷100 with the "I4" string after
                                // each; the trailing literal is fixed.
                                string luminanceBlock = ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.ghlum[(int)ClimateModel.globaldefinitions.dofy, hour] / 100f, 4)
                                    + "I4" + beamLumText + "I4"
                                    + ClimateModel.MathHelpers.Tmy2Format(ClimateModel.globaldefinitions.dhlum[(int)ClimateModel.globaldefinitions.dofy, hour] / 100f, 4) + "I49999?0";

                                // The field order here determines the column positions in the
                                // output line.
                                line = dateBlock + extraterrestrial + radiationBlock + luminanceBlock + metBlock + windBlock;
                                sw.WriteLine(line);
                            }
                        }
                    }

                    // Flushes all lines before the using blocks dispose the writer and stream.
                    sw.Flush();
                }
                catch (Exception)
                {
                    // A bare throw rethrows the caller's exception with its original type and
                    // stack trace; the using blocks still close the file.
                    throw;
                }
            }
        }
    }
}
