/*
 * Writes hourly and monthly climate tables from the shared arrays in globaldefinitions to text
 * files, each method in its own fixed column layout. Every method takes a free VB FileSystem
 * handle, opens its path for output, writes line by line and closes the handle. On any exception
 * it closes the handle and rethrows a plain Exception that carries only the message. The hourly
 * writers walk months 0 to 11, then the days given by DaysPM, then hours 0 to 23. Before each day
 * they set the shared global dofy from tnr and sy, and they read every array as [dofy, hour]. The
 * monthly writers call SetBeginEndSign before they build headers from ColumnPrefix and
 * HorizontalSuffix, and they write thirteen rows, indexes 0 to 12. The shf flag switches between
 * two sets of radiation arrays.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ClimateModel;
using System;
using System.Runtime.CompilerServices;
namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Writes one tab-separated row per hour of the year with nine columns from the global
        /// hourly arrays, after the block written by Header. With shf set, the first two columns
        /// come from Gkh and Dkh; otherwise they come from Gh and dh. The other seven columns are
        /// the same in both branches. A 31-day month adds 31 × 24 = 744 rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.NoOptimization)]
        public static void WACOutput(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, mnd_class1.ParameterSet paramx, short strahlindex)
        {
            // Declared before the try block so the catch block can close the same handle.
            short num2 = 0;
            try
            {
                string string2 = "\t";
                // FreeFile returns a file number not in use; every later write and close goes
                // through this number.
                num2 = (short)FileSystem.FreeFile();
                FileSystem.FileOpen((int)num2, hoursavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                // Header takes the file number as a string and gets shf as a short: true gives -1
                // and false gives 0, which is the VB boolean convention. It runs before the loops,
                // so its lines come before any data row.
                OutPut3.Header(Conversions.ToString((int)num2), formattyp, sname, (short)(checked(-unchecked(shf ? 1 : 0))), flneigdeg, useranz, flazideg, paramx, strahlindex);
                if (shf)
                {
                    short num5 = 0;
                    do
                    {
                        // num7 is the last zero-based day index of month num5. For a 30-day month
                        // the inner loop runs num8 = 0 to 29.
                        int num7 = mn_output_calc.DaysPM(num5) - 1;
                        int num8 = 0;
                        while (true)
                        {
                            int num9 = num8;
                            int num10 = num7;
                            if (num9 > num10)
                            {
                                break;
                            }
                            // Sets the shared global dofy, which every array read in this day's
                            // rows uses as its first index. The month offset comes from tnr at row
                            // num5 + 1, column sy[num5 + 1], so both lookups are one-based in the
                            // month. The checked cast throws OverflowException if the sum exceeds
                            // the short range.
                            globaldefinitions.dofy = checked((short)(num8 + (int)globaldefinitions.tnr[(int)(num5 + 1), (int)globaldefinitions.sy[(int)(num5 + 1)]]));
                            int num11 = 0;
                            do
                            {
                                // Columns are Gkh and Dkh with no decimals, bew / 8 with 3 passed
                                // to KoTrm, ta, rh / 100, ff, dd, ppt and ird. For example, bew =
                                // 4 gives 0.5, and rh = 75 gives 0.75 with 2 passed to KoTrm.
                                string text = Strings.Format(globaldefinitions.Gkh[(int)globaldefinitions.dofy, num11], "0") + string2 + Strings.Format(globaldefinitions.Dkh[(int)globaldefinitions.dofy, num11], "0") + string2 + mn_output_calc.KoTrm((float)(globaldefinitions.bew[(int)globaldefinitions.dofy, num11] / 8.0), 3) + string2 + mn_output_calc.KoTrm(globaldefinitions.ta[(int)globaldefinitions.dofy, num11], 1) + string2 + mn_output_calc.KoTrm(globaldefinitions.rh[(int)globaldefinitions.dofy, num11] / 100f, 2) + string2 + mn_output_calc.KoTrm(globaldefinitions.ff[(int)globaldefinitions.dofy, num11], 1) + string2 + Strings.Format(globaldefinitions.dd[(int)globaldefinitions.dofy, num11], "0") + string2 + mn_output_calc.KoTrm(globaldefinitions.ppt[(int)globaldefinitions.dofy, num11], 1) + string2 + mn_output_calc.KoTrm(globaldefinitions.ird[(int)globaldefinitions.dofy, num11], 1);
                                FileSystem.PrintLine((int)num2, text);
                                num11 = checked(num11 + 1);
                            }
                            while (num11 <= 23);
                            checked
                            {
                                num8++;
                            }
                        }
                        num5 = checked((short)unchecked(num5 + 1));
                    }
                    while (num5 <= 11);
                }
                else
                {
                    short num12 = 0;
                    do
                    {
                        int num13 = mn_output_calc.DaysPM(num12) - 1;
                        int num14 = 0;
                        while (true)
                        {
                            int num15 = num14;
                            int num16 = num13;
                            if (num15 > num16)
                            {
                                break;
                            }
                            globaldefinitions.dofy = checked((short)(num14 + (int)globaldefinitions.tnr[(int)(num12 + 1), (int)globaldefinitions.sy[(int)(num12 + 1)]]));
                            int num17 = 0;
                            do
                            {
                                string text2 = Strings.Format(globaldefinitions.Gh[(int)globaldefinitions.dofy, num17], "0") + string2 + Strings.Format(globaldefinitions.dh[(int)globaldefinitions.dofy, num17], "0") + string2 + mn_output_calc.KoTrm((float)(globaldefinitions.bew[(int)globaldefinitions.dofy, num17] / 8.0), 3) + string2 + mn_output_calc.KoTrm(globaldefinitions.ta[(int)globaldefinitions.dofy, num17], 1) + string2 + mn_output_calc.KoTrm(globaldefinitions.rh[(int)globaldefinitions.dofy, num17] / 100f, 2) + string2 + mn_output_calc.KoTrm(globaldefinitions.ff[(int)globaldefinitions.dofy, num17], 1) + string2 + Strings.Format(globaldefinitions.dd[(int)globaldefinitions.dofy, num17], "0") + string2 + mn_output_calc.KoTrm(globaldefinitions.ppt[(int)globaldefinitions.dofy, num17], 1) + string2 + mn_output_calc.KoTrm(globaldefinitions.ird[(int)globaldefinitions.dofy, num17], 1);
                                FileSystem.PrintLine((int)num2, text2);
                                num17 = checked(num17 + 1);
                            }
                            while (num17 <= 23);
                            checked
                            {
                                num14++;
                            }
                        }
                        num12 = checked((short)unchecked(num12 + 1));
                    }
                    while (num12 <= 11);
                }
                // Only the success path reaches this close; the catch block repeats it for the
                // failure path.
                FileSystem.FileClose(new int[]
                {
                    (int)num2
                });
            }
            catch (Exception ex)
            {
                // Sets the VB Err state to this exception before the handle is closed.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                FileSystem.FileClose(new int[]
                {
                    (int)num2
                });
                // The rethrow keeps only the message, so callers see a plain Exception without the
                // original type, inner exception or stack trace.
                throw new Exception(ex2.Message);
            }
        }
        /// <summary>
        /// Writes one row per hour with month, day and hour numbers followed by the air temperature
        /// from ta, after the Header block. Here shf only reaches Header, because the rows read ta
        /// in both cases. The four fields are joined without a separator, and any spacing depends
        /// on what MathHelpers.LnTrm does with its second argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.NoOptimization)]
        public static void PHLuft_output(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, mnd_class1.ParameterSet paramx, short strahlindex)
        {
            short num3 = 0;
            try
            {
                num3 = (short)FileSystem.FreeFile();
                FileSystem.FileOpen((int)num3, hoursavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                OutPut3.Header(Conversions.ToString((int)num3), formattyp, sname, (short)(checked(-unchecked(shf ? 1 : 0))), flneigdeg, useranz, flazideg, paramx, strahlindex);
                // num4 is the zero-based month. The loops have the same shape as in WACOutput, so
                // the row count per month is DaysPM × 24.
                short num4 = 0;
                do
                {
                    int num6 = mn_output_calc.DaysPM(num4) - 1;
                    int num7 = 0;
                    while (true)
                    {
                        int num8 = num7;
                        int num9 = num6;
                        if (num8 > num9)
                        {
                            break;
                        }
                        // Same day-of-year lookup as in WACOutput. It must run before the hour
                        // loop because ta is read through the global dofy.
                        globaldefinitions.dofy = checked((short)(num7 + (int)globaldefinitions.tnr[(int)(num4 + 1), (int)globaldefinitions.sy[(int)(num4 + 1)]]));
                        int num10 = 0;
                        do
                        {
                            // Month, day and hour are written one-based, so the first hour of 1
                            // January gives 1, 1, 1. LnTrm gets 3, 3, 3 and 6 as second arguments,
                            // and temperature is formatted by KoTrm with 1 before that.
                            string text = checked(MathHelpers.LnTrm(Conversions.ToString(num4 + 1), 3) + MathHelpers.LnTrm(Conversions.ToString(num7 + 1), 3) + MathHelpers.LnTrm(Conversions.ToString(num10 + 1), 3) + MathHelpers.LnTrm(mn_output_calc.KoTrm(globaldefinitions.ta[(int)globaldefinitions.dofy, num10], 1), 6));
                            FileSystem.PrintLine((int)num3, text);
                            num10 = checked(num10 + 1);
                        }
                        while (num10 <= 23);
                        checked
                        {
                            num7++;
                        }
                    }
                    num4 = checked((short)unchecked(num4 + 1));
                }
                while (num4 <= 11);
                FileSystem.FileClose(new int[]
                {
                    (int)num3
                });
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                FileSystem.FileClose(new int[]
                {
                    (int)num3
                });
                throw new Exception(ex2.Message);
            }
        }
        /// <summary>
        /// Writes a short monthly table of Gh and Ta as VB Print output with literal ";" items
        /// between the values, followed by a legend. With shf set, the radiation column reads
        /// ghhmonth and uses the Leg_H_Ghhor legend text; otherwise it reads ghi and uses Leg_H_Gh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.NoOptimization)]
        public static void PHLuft_OutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
        {
            short num3 = 0;
            try
            {
                num3 = (short)FileSystem.FreeFile();
                FileSystem.FileOpen((int)num3, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                // Runs before the header line below, which is the first place ColumnPrefix and
                // HorizontalSuffix are read.
                OutPut3.SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                // monname[13] heads the month column. The second line holds the unit labels under
                // the same column positions.
                FileSystem.PrintLine((int)num3, globaldefinitions.monname[13], ";", OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix, ";", "Ta", ";", ";");
                FileSystem.PrintLine((int)num3, "", ";", "[kWh/m2]", ";", "[C]", ";", ";");
                // Both branches run num4 from 0 to 12, which gives thirteen rows against twelve
                // months in the hourly writers. DaysPM is therefore also called with 12.
                if (shf)
                {
                    short num4 = 0;
                    do
                    {
                        // UniGX gets the monthly value, the month index, stramonindex and that
                        // index's DaysPM result. Temperature comes from tti, formatted by KoTrm
                        // with 1.
                        FileSystem.PrintLine((int)num3, globaldefinitions.monname[(int)num4], ";", checked(MathHelpers.UniGX(globaldefinitions.ghhmonth[(int)num4], num4, stramonindex, (short)mn_output_calc.DaysPM(num4))), ";", mn_output_calc.KoTrm(globaldefinitions.tti[(int)num4], 1), ";", ";");
                        num4 = checked((short)unchecked(num4 + 1));
                    }
                    while (num4 <= 12);
                }
                else
                {
                    short num5 = 0;
                    do
                    {
                        FileSystem.PrintLine((int)num3, globaldefinitions.monname[(int)num5], ";", checked(MathHelpers.UniGX(globaldefinitions.ghi[(int)num5], num5, stramonindex, (short)mn_output_calc.DaysPM(num5))), ";", mn_output_calc.KoTrm(globaldefinitions.tti[(int)num5], 1), ";", ";");
                        num5 = checked((short)unchecked(num5 + 1));
                    }
                    while (num5 <= 12);
                }
                // An empty object array writes a line break only, which leaves a blank line
                // between the table and the legend.
                FileSystem.PrintLine((int)num3, new object[0]);
                FileSystem.PrintLine((int)num3, Sprache_output.translateX("Leg_Legende"));
                string value = Sprache_output.translateX("Leg_H_Gh");
                string value2 = Sprache_output.translateX("Leg_H_Ghhor");
                string value3 = Sprache_output.translateX("chk_Lufttemp");
                FileSystem.PrintLine((int)num3, "Ta:", ";", value3);
                if (shf)
                {
                    FileSystem.PrintLine((int)num3, OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix + ":", ";", value2);
                }
                else
                {
                    FileSystem.PrintLine((int)num3, OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix + ":", ";", value);
                }
                FileSystem.FileClose(new int[]
                {
                    (int)num3
                });
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                // The message is kept before the handle is closed, then passed to the new
                // exception.
                string message = ex2.Message;
                FileSystem.FileClose(new int[]
                {
                    (int)num3
                });
                throw new Exception(message);
            }
        }
        /// <summary>
        /// Writes the tab-separated monthly save file: a header block, station settings through
        /// SetHorMaxComm, thirteen monthly rows of Gh and Ta, a legend and unit lines. After the
        /// file is closed it hands the same path to onlyXstationSv. The radiation column and its
        /// legend depend on shf, as in PHLuft_OutMon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.NoOptimization)]
        public static void PHLuft_MonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            string Text = "";
            string string2 = "\t";
            short num3 = 0;
            try
            {
                num3 = (short)FileSystem.FreeFile();
                FileSystem.FileOpen((int)num3, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                // The three OutPut3 calls run in this order, so the header comes before the
                // settings block. SetBeginEndSign runs last, just before ColumnPrefix and
                // HorizontalSuffix are read.
                OutPut3.PrintMonSaveHeader(num3);
                // globaldefinitions.imp_ta is passed as -1 for true and 0 for false, in the same
                // way shf is turned into a short elsewhere in this class.
                OutPut3.SetHorMaxComm(num3, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(checked(-unchecked(globaldefinitions.imp_ta ? 1 : 0))), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                OutPut3.SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                // Same column titles as PHLuft_OutMon, joined with tab characters instead of
                // separate Print items.
                Text = globaldefinitions.monname[13] + string2 + OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix + string2 + "Ta";
                FileSystem.PrintLine((int)num3, Text);
                FileSystem.PrintLine((int)num3);
                if (shf)
                {
                    short num4 = 0;
                    do
                    {
                        // Index 12 is the last row. The extra empty line sets it apart from rows 0
                        // to 11 in the saved file.
                        if ((int)num4 == 12)
                        {
                            FileSystem.PrintLine((int)num3);
                        }
                        Text = globaldefinitions.monname[(int)num4] + string2 + checked(MathHelpers.UniGX(globaldefinitions.ghhmonth[(int)num4], num4, stramonindex, (short)mn_output_calc.DaysPM(num4))) + string2 + mn_output_calc.KoTrm(globaldefinitions.tti[(int)num4], 1);
                        FileSystem.PrintLine((int)num3, Text);
                        num4 = checked((short)unchecked(num4 + 1));
                    }
                    while (num4 <= 12);
                }
                else
                {
                    short num5 = 0;
                    do
                    {
                        if ((int)num5 == 12)
                        {
                            FileSystem.PrintLine((int)num3);
                        }
                        Text = globaldefinitions.monname[(int)num5] + string2 + checked(MathHelpers.UniGX(globaldefinitions.ghi[(int)num5], num5, stramonindex, (short)mn_output_calc.DaysPM(num5))) + string2 + mn_output_calc.KoTrm(globaldefinitions.tti[(int)num5], 1);
                        FileSystem.PrintLine((int)num3, Text);
                        num5 = checked((short)unchecked(num5 + 1));
                    }
                    while (num5 <= 12);
                }
                // The legend heading goes through translate, while the legend texts below go
                // through translateX.
                OutPut3.PrintMonSaveSeparator(num3);
                FileSystem.PrintLine((int)num3, Sprache_output.translate("Leg_Legende"));
                string value = Sprache_output.translateX("Leg_H_Gh");
                string value2 = Sprache_output.translateX("Leg_H_Ghhor");
                string value3 = Sprache_output.translateX("chk_Lufttemp");
                FileSystem.PrintLine((int)num3);
                // TAB(0) and TAB(10) place the label at column 0 and the text at column 10, so the
                // legend lines line up regardless of the label's length.
                FileSystem.PrintLine((int)num3, FileSystem.TAB(0), "Ta:", FileSystem.TAB(10), value3);
                if (shf)
                {
                    FileSystem.PrintLine((int)num3, FileSystem.TAB(0), OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix + ":", FileSystem.TAB(10), value2);
                }
                else
                {
                    FileSystem.PrintLine((int)num3, FileSystem.TAB(0), OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix + ":", FileSystem.TAB(10), value);
                }
                FileSystem.PrintLine((int)num3);
                FileSystem.PrintLine((int)num3, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine((int)num3, Sprache_output.translate("Temperaturin") + "  [°C]");
                // The handle is closed before onlyXstationSv receives monsavename, so this method
                // no longer holds the file when that call works with it.
                FileSystem.FileClose(new int[]
                {
                    (int)num3
                });
                // Any exception from this call is caught below, and FileClose runs again on a
                // handle that is already closed.
                OutPut3.onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(checked(-unchecked(globaldefinitions.imp_ta ? 1 : 0))), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                string message = ex2.Message;
                FileSystem.FileClose(new int[]
                {
                    (int)num3
                });
                throw new Exception(message);
            }
        }
        /// <summary>
        /// Writes two files. The first is a parenthesised description file next to hoursavename
        /// with station name, coordinates, elevation and time zone. The second is the hourly file
        /// with a Header block and one row per hour built by IDAICE_output_PrintZeile. After the
        /// twelve months, it appends either one more row or one more day, depending on sy[2].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.NoOptimization)]
        public static void IDAICE_output(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, mnd_class1.ParameterSet paramx, short strahlindex)
        {
            string text2 = "\"";
            // Keeps the last (hoursavename length − outputdir length) characters, which drops a
            // leading outputdir. For example, outputdir "C:\out\" (7 characters) and
            // "C:\out\site.prn" (15 characters) give "site.prn". This runs outside the try block,
            // so a failure here is thrown before any file is opened.
            string right = Strings.Right(hoursavename, checked(hoursavename.Length - globaldefinitions.outputdir.Length));
            short num = 0;
            try
            {
                num = (short)FileSystem.FreeFile();
                // Replaces the last three characters of the path with "idm", so "site.prn" becomes
                // "site.idm". The path is expected to end in a three-character extension.
                FileSystem.FileOpen((int)num, Strings.Left(hoursavename, checked(hoursavename.Length - 3)) + "idm", OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                string text3 = ";IDA 4.0 Document";
                FileSystem.PrintLine((int)num, text3);
                text3 = "(DOCUMENT-HEADER :TYPE ICE-DB :D " + text2 + "This document contains descriptions to ICE weather files produced using METEONORM.";
                FileSystem.PrintLine((int)num, text3);
                text3 = "To use these description, save them to the ICE database." + text2 + ")";
                FileSystem.PrintLine((int)num, text3);
                text3 = "((CLIMATE-DEF :N " + text2 + sname + text2 + " :T CLIMATE-DEF :D " + text2 + "Generated by Meteonorm DLL" + My.MyProject.Application.Info.Version.ToString() + " (www.climate-data.example)" + text2 + ") ";
                FileSystem.PrintLine((int)num, text3);
                text3 = "(:PAR :N FILENAME :V " + text2 + right + text2 + ")";
                FileSystem.PrintLine((int)num, text3);
                text3 = "(:PAR :N COUNTRY :V " + text2 + "-" + text2 + ")";
                FileSystem.PrintLine((int)num, text3);
                text3 = "(:PAR :N STATION :V " + text2 + sname + text2 + ")";
                FileSystem.PrintLine((int)num, text3);
                // Latitude is written with 3 passed to KoTrm. Longitude and time zone below are
                // negated before formatting, so a stored longitude of 8.5 is written from -8.5.
                text3 = "(:PAR :N LATITUDE :V " + mn_output_calc.KoTrm(globaldefinitions.latitude, 3) + ")";
                FileSystem.PrintLine((int)num, text3);
                text3 = "(:PAR :N LONGITUDE :V " + mn_output_calc.KoTrm(-globaldefinitions.longitude, 3) + ")";
                FileSystem.PrintLine((int)num, text3);
                text3 = "(:PAR :N ELEVATION :V " + Strings.Format(globaldefinitions.altitude, "0") + ")";
                FileSystem.PrintLine((int)num, text3);
                // The closing parentheses end both the parameter list and the whole definition
                // started above.
                text3 = "(:PAR :N TIME_ZONE :V " + mn_output_calc.KoTrm(-globaldefinitions.IZZone, 2) + "))";
                FileSystem.PrintLine((int)num, text3);
                // The description file is closed before FreeFile is called again, so the hourly
                // file can reuse the file number.
                FileSystem.FileClose(new int[]
                {
                    (int)num
                });
                // num is overwritten here, so from this point the catch block closes the hourly
                // file's handle.
                num = (short)FileSystem.FreeFile();
                FileSystem.FileOpen((int)num, hoursavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                OutPut3.Header(Conversions.ToString((int)num), formattyp, sname, (short)(checked(-unchecked(shf ? 1 : 0))), flneigdeg, useranz, flazideg, paramx, strahlindex);
                // num2 counts written rows across the whole year and is incremented before each
                // row. The first row therefore gets 1, which PrintZeile turns into 0.5.
                short num2 = 0;
                short num3 = 0;
                do
                {
                    int num4 = mn_output_calc.DaysPM(num3) - 1;
                    int num5 = 0;
                    while (true)
                    {
                        int num6 = num5;
                        int num7 = num4;
                        if (num6 > num7)
                        {
                            break;
                        }
                        // Same day-of-year lookup as the other hourly writers. dofy keeps the
                        // year's last day after the loops end, and the code below relies on that.
                        globaldefinitions.dofy = checked((short)(num5 + (int)globaldefinitions.tnr[(int)(num3 + 1), (int)globaldefinitions.sy[(int)(num3 + 1)]]));
                        int num8 = 0;
                        do
                        {
                            num2 = checked((short)(num2 + 1));
                            FileSystem.PrintLine((int)num, OutPut3.IDAICE_output_PrintZeile(globaldefinitions.dofy, checked((short)num8), num2, shf));
                            num8 = checked(num8 + 1);
                        }
                        while (num8 <= 23);
                        checked
                        {
                            num5++;
                        }
                    }
                    num3 = checked((short)unchecked(num3 + 1));
                }
                while (num3 <= 11);
                // sy[2] is the lookup column used for month index 1. When it equals 1, one extra
                // row repeats hour 23 of the last day; otherwise all 24 hours of the last day are
                // written again. With 8760 rows before this point, the last time stamp becomes
                // 8760.5 or 8783.5, within the checked short range of num2.
                if ((int)globaldefinitions.sy[2] == 1)
                {
                    num2 = checked((short)(num2 + 1));
                    FileSystem.PrintLine((int)num, OutPut3.IDAICE_output_PrintZeile(globaldefinitions.dofy, 23, num2, shf));
                }
                else
                {
                    int num9 = 0;
                    do
                    {
                        num2 = checked((short)(num2 + 1));
                        FileSystem.PrintLine((int)num, OutPut3.IDAICE_output_PrintZeile(globaldefinitions.dofy, checked((short)num9), num2, shf));
                        num9 = checked(num9 + 1);
                    }
                    while (num9 <= 23);
                }
                FileSystem.FileClose(new int[]
                {
                    (int)num
                });
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                FileSystem.FileClose(new int[]
                {
                    (int)num
                });
                throw new Exception(ex2.Message);
            }
        }
        /// <summary>
        /// Builds one tab-separated hourly row: time stamp hy − 0.5, ta, rh, negated FFE and FFN,
        /// then two radiation columns. For example, hy = 3 gives 2.5. Unlike WACOutput, rh is not
        /// divided by 100 here.
        /// </summary>
        private static string IDAICE_output_PrintZeile(short dofy, short hi, short hy, bool shf)
        {
            string result;
            if (shf)
            {
                // With shf set, the radiation columns come from BMh and Dkh.
                result = mn_output_calc.KoTrm((float)(hy + -0.5), 1) + "\t" + mn_output_calc.KoTrm(globaldefinitions.ta[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(globaldefinitions.rh[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(-globaldefinitions.FFE[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(-globaldefinitions.FFN[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(globaldefinitions.BMh[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(globaldefinitions.Dkh[(int)dofy, (int)hi], 1);
            }
            else
            {
                // Without shf, the radiation columns come from Bm and dh. The other columns match
                // the shf branch.
                result = mn_output_calc.KoTrm((float)(hy + -0.5), 1) + "\t" + mn_output_calc.KoTrm(globaldefinitions.ta[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(globaldefinitions.rh[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(-globaldefinitions.FFE[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(-globaldefinitions.FFN[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(globaldefinitions.Bm[(int)dofy, (int)hi], 1) + "\t" + mn_output_calc.KoTrm(globaldefinitions.dh[(int)dofy, (int)hi], 1);
            }
            return result;
        }
        /// <summary>
        /// Writes a thirteen-row monthly table of Ta, Rh, FFE, FFN, Bn and Dh with ";" items
        /// between the values, followed by a legend for each column. With shf set, radiation reads
        /// BmhMonth and dhhmonth; otherwise it reads BmMonth and DhMonth, with the matching legend
        /// texts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining|MethodImplOptions.NoOptimization)]
        public static void IDAICE_OutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
        {
            short num3 = 0;
            try
            {
                num3 = (short)FileSystem.FreeFile();
                FileSystem.FileOpen((int)num3, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                OutPut3.SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                // Runs after SetBeginEndSign, so the Bn and Dh titles use the prefix and suffix in
                // place at that point.
                FileSystem.PrintLine((int)num3, globaldefinitions.monname[13], ";", "Ta", ";", "Rh", ";", "FFE", ";", "FFN", ";", OutPut3.ColumnPrefix + "Bn" + OutPut3.HorizontalSuffix, ";", OutPut3.ColumnPrefix + "Dh" + OutPut3.HorizontalSuffix);
                FileSystem.PrintLine((int)num3, "", ";", "[C]", ";", "[%]", ";", "[m/s]", ";", "[m/s]", ";", "[W/m2]", ";", "[W/m2]");
                if (shf)
                {
                    short num4 = 0;
                    do
                    {
                        // FFE and FFN are written without negation here, unlike the hourly rows
                        // from IDAICE_output_PrintZeile. Rh and both radiation columns get 0 as
                        // KoTrm's second argument, while temperature and wind get 1.
                        FileSystem.PrintLine((int)num3, globaldefinitions.monname[(int)num4], ";", mn_output_calc.KoTrm(globaldefinitions.tti[(int)num4], 1), ";", mn_output_calc.KoTrm(globaldefinitions.rhi[(int)num4], 0), ";", mn_output_calc.KoTrm(globaldefinitions.ffei[(int)num4], 1), ";", mn_output_calc.KoTrm(globaldefinitions.ffni[(int)num4], 1), ";", mn_output_calc.KoTrm(globaldefinitions.BmhMonth[(int)num4], 0), ";", mn_output_calc.KoTrm(globaldefinitions.dhhmonth[(int)num4], 0));
                        num4 = checked((short)unchecked(num4 + 1));
                    }
                    while (num4 <= 12);
                }
                else
                {
                    short num5 = 0;
                    do
                    {
                        FileSystem.PrintLine((int)num3, globaldefinitions.monname[(int)num5], ";", mn_output_calc.KoTrm(globaldefinitions.tti[(int)num5], 1), ";", mn_output_calc.KoTrm(globaldefinitions.rhi[(int)num5], 0), ";", mn_output_calc.KoTrm(globaldefinitions.ffei[(int)num5], 1), ";", mn_output_calc.KoTrm(globaldefinitions.ffni[(int)num5], 1), ";", mn_output_calc.KoTrm(globaldefinitions.BmMonth[(int)num5], 0), ";", mn_output_calc.KoTrm(globaldefinitions.DhMonth[(int)num5], 0));
                        num5 = checked((short)unchecked(num5 + 1));
                    }
                    while (num5 <= 12);
                }
                FileSystem.PrintLine((int)num3, new object[0]);
                FileSystem.PrintLine((int)num3, Sprache_output.translateX("Leg_Legende"));
                string value = Sprache_output.translateX("Leg_H_Dhhor");
                string value2 = Sprache_output.translateX("Leg_H_Dh");
                string value3 = Sprache_output.translateX("Leg_H_Bnhor");
                string value4 = Sprache_output.translateX("Leg_H_Bn");
                string text = Sprache_output.translateX("param_FFE");
                string text2 = Sprache_output.translateX("param_FFN");
                string value5;
                value5 = Sprache_output.translateX("chk_Lufttemp");
                string value6 = Sprache_output.translateX("chk_RH");
                FileSystem.PrintLine((int)num3, "Ta:", ";", value5);
                FileSystem.PrintLine((int)num3, "RH:", ";", value6);
                FileSystem.PrintLine((int)num3, "FFE:", ";", text);
                FileSystem.PrintLine((int)num3, "FFN:", ";", text2);
                // The labels are the same in both branches; only the legend texts switch with shf,
                // to match the arrays chosen for the table.
                if (shf)
                {
                    FileSystem.PrintLine((int)num3, OutPut3.ColumnPrefix + "Bn" + OutPut3.HorizontalSuffix + ":", ";", value3);
                    FileSystem.PrintLine((int)num3, OutPut3.ColumnPrefix + "Dh" + OutPut3.HorizontalSuffix + ":", ";", value);
                }
                else
                {
                    FileSystem.PrintLine((int)num3, OutPut3.ColumnPrefix + "Bn" + OutPut3.HorizontalSuffix + ":", ";", value4);
                    FileSystem.PrintLine((int)num3, OutPut3.ColumnPrefix + "Dh" + OutPut3.HorizontalSuffix + ":", ";", value2);
                }
                FileSystem.FileClose(new int[]
                {
                    (int)num3
                });
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                // The message is kept before the handle is closed, so the rethrown exception
                // carries it even if closing the handle fails.
                string message = ex2.Message;
                FileSystem.FileClose(new int[]
                {
                    (int)num3
                });
                throw new Exception(message);
            }
        }
    }
}
