/*
 * Writes three text exports of climate results that other code has already stored in
 * globaldefinitions arrays. PvSystMonSave writes a tab-separated monthly table with header
 * comments and a legend, PVSYSTOutput writes an hourly series with four values per row, and
 * TMY2OutMon writes a semicolon-separated monthly table with thirteen variables. Each method takes
 * a free VB file number, writes with PrintLine, and closes the file. On any exception it closes
 * the file and rethrows a new Exception carrying only the message. The shf flag picks which set of
 * irradiance arrays is written and which legend text describes them, so data and legend always
 * change together.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ClimateModel;

namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Writes twelve month rows plus the index-12 row from the monthly arrays. Most of the many
        /// parameters are not used here; they are only passed on to SetHorMaxComm for the header
        /// and to onlyXstationSv after the file is closed.
        /// </summary>
        public static void PvSystMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            string  d;
            var m = "\t";
            // Declared outside the try block so the catch block can close whatever handle FreeFile
            // returned.
            short s = 0;

            try
            {
                s = (short)FileSystem.FreeFile();
                FileSystem.FileOpen(s, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default);

                PrintMonSaveHeader(s);
                // imp_ta is passed in the VB boolean convention: true becomes -1 and false becomes
                // 0. imp_gh, by contrast, is passed through as given.
                SetHorMaxComm(s, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(globaldefinitions.imp_ta ? -1 : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                // Called after the header comments and before any row that UniGX formats with the
                // same stramonindex, matching the order used in TMY2OutMon.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                // monname[13] labels the first column. Indices 0–11 are the month rows and 12 is
                // the extra row written separately below.
                d = globaldefinitions.monname[13] + m + ColumnPrefix + "Gh" + HorizontalSuffix + m + ColumnPrefix + "Dh" + HorizontalTag3 + m + "Ta" + m + "FF";
                FileSystem.PrintLine(s, d);
                FileSystem.PrintLine(s);

                if (shf)
                {
                    // Each row holds the month name, then Gh and Dh converted by UniGX from the
                    // month index, stramonindex and DaysPM for that month, then Ta and FF passed
                    // through KoTrm with 1. The legend below gives the units as kWh/m², °C and
                    // m/s.
                    for (short o = 0; o <= 11; o++)
                        FileSystem.PrintLine(s, globaldefinitions.monname[o] + m + MathHelpers.UniGX(globaldefinitions.ghhmonth[o], o, stramonindex, (short)mn_output_calc.DaysPM(o)) + m + MathHelpers.UniGX(globaldefinitions.dhhmonth[o], o, stramonindex, (short)mn_output_calc.DaysPM(o)) + m + mn_output_calc.KoTrm(globaldefinitions.tti[o], 1) + m + mn_output_calc.KoTrm(globaldefinitions.ffi[o], 1));
                }
                else
                {
                    for (short o = 0; o <= 11; o++)
                        FileSystem.PrintLine(s, globaldefinitions.monname[o] + m + MathHelpers.UniGX(globaldefinitions.ghi[o], o, stramonindex, (short)mn_output_calc.DaysPM(o)) + m + MathHelpers.UniGX(globaldefinitions.DhMonth[o], o, stramonindex, (short)mn_output_calc.DaysPM(o)) + m + mn_output_calc.KoTrm(globaldefinitions.tti[o], 1) + m + mn_output_calc.KoTrm(globaldefinitions.ffi[o], 1));
                }

                FileSystem.PrintLine(s);
                // The thirteenth entry (index 12) is printed after a blank line so it stands apart
                // from the twelve months. It uses the same array choice as the loop above.
                short o2 = 12;
                if (shf)
                {
                    FileSystem.PrintLine(s, globaldefinitions.monname[o2] + m + MathHelpers.UniGX(globaldefinitions.ghhmonth[o2], o2, stramonindex, (short)mn_output_calc.DaysPM(o2)) + m + MathHelpers.UniGX(globaldefinitions.dhhmonth[o2], o2, stramonindex, (short)mn_output_calc.DaysPM(o2)) + m + mn_output_calc.KoTrm(globaldefinitions.tti[o2], 1) + m + mn_output_calc.KoTrm(globaldefinitions.ffi[o2], 1));
                }
                else
                {
                    FileSystem.PrintLine(s, globaldefinitions.monname[o2] + m + MathHelpers.UniGX(globaldefinitions.ghi[o2], o2, stramonindex, (short)mn_output_calc.DaysPM(o2)) + m + MathHelpers.UniGX(globaldefinitions.DhMonth[o2], o2, stramonindex, (short)mn_output_calc.DaysPM(o2)) + m + mn_output_calc.KoTrm(globaldefinitions.tti[o2], 1) + m + mn_output_calc.KoTrm(globaldefinitions.ffi[o2], 1));
                }

                // The legend follows the data. Its first two entries must describe whichever
                // arrays shf selected above.
                PrintMonSaveSeparator(s);
                FileSystem.PrintLine(s, Sprache_output.translate("Leg_Legende"));
                string ghDescription = Sprache_output.translateX("Leg_H_Gh");
                string ghorDescription = Sprache_output.translateX("Leg_H_Ghhor");
                string dhDescription = Sprache_output.translateX("Leg_H_Dh");
                string taDescription;
                string ff_descr;
                string dhorDescription = Sprache_output.translateX("Leg_H_Dhhor");
                taDescription = Sprache_output.translateX("chk_Lufttemp");
                ff_descr = Sprache_output.translateX("chk_Windg");
                string rhDescription = Sprache_output.translateX("chk_RH");
                FileSystem.PrintLine(s);
                // This branch mirrors the data branch. If you change which arrays shf selects,
                // change these legend texts too, or the file will mislabel its columns.
                if (shf)
                {
                    // TAB(0) and TAB(10) put the label at column 0 and the description at column
                    // 10, so all legend lines line up.
                    FileSystem.PrintLine(s, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(10), ghorDescription);
                    FileSystem.PrintLine(s, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(10), dhorDescription);
                }
                else
                {
                    FileSystem.PrintLine(s, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(10), ghDescription);
                    FileSystem.PrintLine(s, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(10), dhDescription);
                }
                FileSystem.PrintLine(s, FileSystem.TAB(0), "Ta:", FileSystem.TAB(10), taDescription);
                FileSystem.PrintLine(s, FileSystem.TAB(0), "FF:", FileSystem.TAB(10), ff_descr);
                FileSystem.PrintLine(s);
                FileSystem.PrintLine(s, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine(s, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(s, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                FileSystem.PrintLine(s);
                // The file is closed before onlyXstationSv receives the same file name, so the
                // handle is released before that call.
                FileSystem.FileClose(s);
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(globaldefinitions.imp_ta ? -1 : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }

            catch (Exception ex)
            {
                // SetProjectError records the exception for the VB error state. The rethrown
                // Exception keeps only the message, so the original type, stack trace and inner
                // exception are lost to callers.
                ProjectData.SetProjectError(ex);
                var ex2 = ex;
                var message = ex2.Message;
                FileSystem.FileClose(s);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Writes one line per hour with no month or day labels: Gh, Dh, Ta and FF in that order,
        /// tab-separated, after the Header lines. Rows run month by month, day by day, hour 0 to
        /// 23. If the twelve DaysPM values total 365, that gives 8760 data rows.
        /// </summary>
        public static void PVSYSTOutput(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, mnd_class1.ParameterSet paramx, short strahlindex)
        {
            string d;
            string s = "\t";
            // m counts months 0–11 and o holds the file number. o starts at 0 so the catch block
            // can close it.
            short m, o = 0;
            try
            {
                o = (short)FileSystem.FreeFile();
                FileSystem.FileOpen(o, hoursavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default);

                // Header receives the file number as a string, and shf as -1 for true and 0 for
                // false.
                Header(Conversions.ToString(o), formattyp, sname, (short)(-(shf ? 1 : 0)), flneigdeg, useranz, flazideg, paramx, strahlindex);
                if (shf)
                {
                    m = 0;
                    do
                    {
                        var daysInMonth = mn_output_calc.DaysPM(m);
                        int day = 1;
                        do
                        {
                            var dayIndex = day - 1;
                            // The day-of-year row index is the month's start value tnr[m + 1, sy[m
                            // + 1]] plus the zero-based day. For example, with m = 0 and day = 1,
                            // dofy equals tnr[1, sy[1]]. dofy is a shared global, so after this
                            // method returns it holds the last day written.
                            globaldefinitions.dofy = (short)(dayIndex + globaldefinitions.tnr[checked(m + 1), globaldefinitions.sy[checked(m + 1)]]);
                            int hour = 0;
                            do
                            {
                                // Irradiance is rounded to whole numbers with format "0", while
                                // temperature and wind go through KoTrm with 1, the same
                                // formatting as the monthly files.
                                d = Strings.Format(globaldefinitions.Gkh[globaldefinitions.dofy, hour], "0") + s + Strings.Format(globaldefinitions.Dkh[globaldefinitions.dofy, hour], "0") + s + mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, hour], 1) + s + mn_output_calc.KoTrm(globaldefinitions.ff[globaldefinitions.dofy, hour], 1);
                                FileSystem.PrintLine(o, d);
                                hour++;
                            }
                            while (hour <= 23);
                            day++;
                        }
                        while (day <= daysInMonth);
                        m++;
                    }
                    while (m <= 11);

                }
                else
                {
                    m = 0;
                    do
                    {
                        var daysInMonth = mn_output_calc.DaysPM(m);
                        int day = 1;
                        do
                        {
                            var dayIndex = day - 1;
                            // Same index arithmetic as the shf branch. Only the source arrays
                            // differ: Gh and dh instead of Gkh and Dkh.
                            globaldefinitions.dofy = (short)(dayIndex + globaldefinitions.tnr[checked(m + 1), globaldefinitions.sy[checked(m + 1)]]);
                            int hour = 0;
                            do
                            {
                                d = Strings.Format(globaldefinitions.Gh[globaldefinitions.dofy, hour], "0") + s + Strings.Format(globaldefinitions.dh[globaldefinitions.dofy, hour], "0") + s + mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, hour], 1) + s + mn_output_calc.KoTrm(globaldefinitions.ff[globaldefinitions.dofy, hour], 1);
                                FileSystem.PrintLine(o, d);
                                hour++;
                            }
                            while (hour <= 23);
                            day++;
                        }
                        while (day <= daysInMonth);
                        m++;
                    }
                    while (m <= 11);
                }

                // Close happens only on success. The catch block below closes the file on failure.
                FileSystem.FileClose(o);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ex2 = ex;
                FileSystem.FileClose(o);
                throw new Exception(ex2.Message);
            }
        }

        /// <summary>
        /// Writes a semicolon-separated monthly table with a name row, a units row, thirteen data
        /// rows (indices 0–12) and a legend. It calls SetBeginEndSign itself, but unlike
        /// PvSystMonSave it writes no SetHorMaxComm header.
        /// </summary>
        public static void TMY2OutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
        {
            int d = 0;
            try
            {
                // d doubles as the file number here. It starts at 0 so the catch block can close
                // it even if opening failed.
                d = FileSystem.FreeFile();
                FileSystem.FileOpen(d, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default);

                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                FileSystem.PrintLine(d, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", ColumnPrefix + "Bn" + HorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizontalTag3, ";", "Lg", ";", "Ld", ";", "N", ";", "Ta", ";", "Td", ";", "RH", ";", "p", ";", "DD", ";", "FF", ";", "Snd");
                // The units row must keep the same column order as the name row above and the data
                // rows below.
                FileSystem.PrintLine(d, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[lux]", ";", "[lux]", ";", "[octas]", ";", "[C]", ";", "[C]", ";", "[%]", ";", "[hPa]", ";", "[deg]", ";", "[m/s]", ";", "[mm]");
                if (shf)
                {
                    short m = 0;
                    do
                    {
                        // Only the three irradiance columns go through UniGX. Luminance, bgi, RH,
                        // pressure and direction are rounded with "0", and Ta, Td, FF and snow go
                        // through KoTrm with 1. The separators mix ";" strings and ';' chars, and
                        // both print as a semicolon.
                        FileSystem.PrintLine(d, new object[] {
    globaldefinitions.monname[m],
    ";",
    MathHelpers.UniGX(globaldefinitions.ghhmonth[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)),
    ";",
    MathHelpers.UniGX(globaldefinitions.BmhMonth[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)),
    ';',
    MathHelpers.UniGX(globaldefinitions.dhhmonth[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)),
    ';',
    Strings.Format(globaldefinitions.ghlumm[m], "0"),
     ';',
    Strings.Format(globaldefinitions.dhlumm[m], "0"),
     ';',
    Strings.Format(globaldefinitions.bgi[m], "0"),
     ';',
    mn_output_calc.KoTrm(globaldefinitions.tti[m], 1),
     ';',
    mn_output_calc.KoTrm(globaldefinitions.tdi[m], 1),
     ';',
    Strings.Format(globaldefinitions.rhi[m], "0"),
     ';',
    Strings.Format(globaldefinitions.ppi[m], "0"),
     ';',
    Strings.Format(globaldefinitions.ddi[m], "0"),
     ';',
    mn_output_calc.KoTrm(globaldefinitions.ffi[m], 1),
     ';',
    mn_output_calc.KoTrm(globaldefinitions.snowmon[m], 1) });
                        m++;
                    }
                    while (m <= 12);

                }
                else
                {                   
                    // The else branch differs only in the three irradiance arrays: ghi, BmMonth
                    // and DhMonth instead of ghhmonth, BmhMonth and dhhmonth.
                    short m = 0;
                    do
                    {
                        FileSystem.PrintLine(d, new object[] {
    globaldefinitions.monname[m],
    ";",
    MathHelpers.UniGX(globaldefinitions.ghi[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)),
    ";",
    MathHelpers.UniGX(globaldefinitions.BmMonth[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)),
    ';',
    MathHelpers.UniGX(globaldefinitions.DhMonth[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)),
    ';',
    Strings.Format(globaldefinitions.ghlumm[m], "0"),
     ';',
    Strings.Format(globaldefinitions.dhlumm[m], "0"),
     ';',
    Strings.Format(globaldefinitions.bgi[m], "0"),
     ';',
    mn_output_calc.KoTrm(globaldefinitions.tti[m], 1),
     ';',
    mn_output_calc.KoTrm(globaldefinitions.tdi[m], 1),
     ';',
    Strings.Format(globaldefinitions.rhi[m], "0"),
     ';',
    Strings.Format(globaldefinitions.ppi[m], "0"),
     ';',
    Strings.Format(globaldefinitions.ddi[m], "0"),
     ';',
    mn_output_calc.KoTrm(globaldefinitions.ffi[m], 1),
     ';',
    mn_output_calc.KoTrm(globaldefinitions.snowmon[m], 1) });
                        m++;
                    }
                    while (m <= 12);
                }

                // A blank line separates the data from the legend. Legend descriptions come from
                // translateX, keyed by text ids.
                FileSystem.PrintLine(d);
                FileSystem.PrintLine(d, Sprache_output.translateX("Leg_Legende"));
                string ghDescription = Sprache_output.translateX("Leg_H_Gh");
                string ghorDescription = Sprache_output.translateX("Leg_H_Ghhor");
                string dhDescription = Sprache_output.translateX("Leg_H_Dh");
                string dhorDescription = Sprache_output.translateX("Leg_H_Dhhor");
                string bnDescription;
                string bnhorDescription = Sprache_output.translateX("Leg_H_Bnhor");
                string ff_descr = Sprache_output.translateX("chk_WindR");
                string ffDescription;
                string tdDescription = Sprache_output.translateX("chk_TaupTemp");
                string bewoelkungDescription, ld_descr, taDescription;
                bnDescription = Sprache_output.translateX("Leg_H_Bn");
                string rhDescription = Sprache_output.translateX("chk_RH");
                bewoelkungDescription = Sprache_output.translateX("chk_BEW");
                ffDescription = Sprache_output.translateX("chk_Windg");
                ld_descr = Sprache_output.translateX("chk_LuftDr");
                taDescription = Sprache_output.translateX("chk_Lufttemp");
                string lugh_descr = Sprache_output.translateX("chk_GHlum");
                // The legend labels here are fixed strings such as "H_Ghhor", not built from
                // ColumnPrefix and HorizontalSuffix like the column headers. Changing those
                // constants does not update these labels.
                if (shf)
                {
                    FileSystem.PrintLine(d, "H_Ghhor:", ";", ghorDescription);
                    FileSystem.PrintLine(d, "H_Bhhor:", ";", bnhorDescription);
                    FileSystem.PrintLine(d, "H_Dhhor:", ";", dhorDescription);
                }
                else
                {
                    FileSystem.PrintLine(d, "H_Gh:", ";", ghDescription);
                    FileSystem.PrintLine(d, "H_Bn:", ";", bnDescription);
                    FileSystem.PrintLine(d, "H_Dh:", ";", dhDescription);
                }
                FileSystem.PrintLine(d, "N:", ";", bewoelkungDescription);
                FileSystem.PrintLine(d, "Lg:", ";", lugh_descr);
                FileSystem.PrintLine(d, "Ta:", ";", taDescription);
                FileSystem.PrintLine(d, "RH:", ";", rhDescription);
                FileSystem.PrintLine(d, "Td:", ";", tdDescription);
                FileSystem.PrintLine(d, "DD:", ";", ff_descr);
                FileSystem.PrintLine(d, "FF:", ";", ffDescription);
                FileSystem.PrintLine(d, "p:", ";", ld_descr);
                FileSystem.PrintLine(d, "Snd", ";", Sprache_output.translateX("Snow depth"));
                FileSystem.FileClose(d);
            }

            catch (Exception ex)
            {
                // Same handling as the other two methods: close the handle, then rethrow a new
                // Exception carrying only the message.
                ProjectData.SetProjectError(ex);
                var ex2 = ex;
                var message = ex2.Message;
                FileSystem.FileClose(d);
                throw new Exception(message);
            }
        }
    }
}
