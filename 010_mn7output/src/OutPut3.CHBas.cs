/*
 * Writes two tab-separated text reports from the shared arrays in globaldefinitions: an hourly
 * file with one line per hour of twelve months, and a monthly summary with annual rows, a
 * radiation block, a translated legend and unit lines. Each method gets a file number from
 * FreeFile, opens the file for output, writes with PrintLine and closes it, and on an exception
 * closes the file before the error reaches the caller. The hourly writer stores its current day
 * index in the global dofy as it runs, so that field holds the last day written afterwards. The
 * monthly writer must call PrintMonSaveHeader, SetHorMaxComm and SetBeginEndSign before any table
 * row, and calls onlyXstationSv with the file name only after closing. In both methods the shf
 * flag picks which radiation and Sd arrays fill the columns.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ClimateModel;
namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Writes one tab-separated line per hour for the whole year: 12 months, each with DaysPM
        /// days of 24 hours. Columns are the station value, two-digit year, day of year, hour, then
        /// the weather values. Any exception is caught, the file is closed and the exception is
        /// passed on to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void CHBasOutput(string HourSaveName, short styp, long sindex, long drynr, bool shf, bool shfgt5)
        {
            // First column of every hourly line. It is sindex when styp is 1, 2, 3 or 10 and the
            // constant 100 for any other styp. For example, styp 2 with sindex 7 prints 7, and
            // styp 5 prints 100 whatever sindex is.
            long pp;
            short fileno2 = default;
            short i;
            int j;
            string iHourSave;
            string tab = "\t";
            // The non-short-circuit | evaluates all four comparisons; they have no side effects,
            // so the result is the same as with ||.
            if (styp == 1 | styp == 2 | styp == 3 | styp == 10)
            {
                pp = sindex;
            }
            else
            {
                pp = 100L;
            }

            try
            {
                // FreeFile returns a file number that is not in use. The checked cast to short
                // throws OverflowException if that number does not fit, and the catch below
                // handles it.
                fileno2 = checked((short)FileSystem.FreeFile());
                FileSystem.FileOpen(fileno2, HourSaveName, OpenMode.Output);

                // Year
                i = 0;
                do
                {
                    // DaysPM takes an object, so the month index is boxed. k runs from 0 to
                    // DaysPM(i) - 1, giving one pass per day; a month for which DaysPM returns 0
                    // writes no lines. If the twelve months add up to 365 days, the file gets 365
                    // × 24 = 8760 lines.
                    int loopTo = checked(mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)) - 1);
                    for (int k = 0; k <= loopTo; k = checked(k + 1))
                    {
                        // dofy is a zero-based row index into all the [day, hour] arrays read
                        // below: k plus the offset that tnr holds for month i + 1 in column sy[i +
                        // 1]. If tnr gives 31 for a month, its first day uses row 31 and is
                        // printed as day 32. The checked cast throws if the sum exceeds the short
                        // range.
                        globaldefinitions.dofy = checked((short)(k + globaldefinitions.tnr[i + 1, globaldefinitions.sy[i + 1]])); // day of year
                        j = 0;
                        // j is the zero-based hour, 0 to 23. The do-while always runs 24 times per
                        // day.
                        do
                        {
                            if (shf)
                            {
                                // The three line builders differ only in the global-radiation and
                                // Sd columns. With shf, !shfgt5, styp 1 and drynr below 23, this
                                // one uses Gkh and sd. The next one, shf in any other case, uses
                                // Gkh and sdhor, and the one without shf uses Gh and sd. The &
                                // operators evaluate every operand.
                                if (!shfgt5 & styp == 1 & drynr < 23L)
                                {
                                    // Column order: pp, year, day (dofy + 1), hour (j + 1, so 1 to
                                    // 24), FFE, FFN, ta, rh, prs, ppt, radiation, Sd, ff, td,
                                    // tatf, bew. Conversion.Str puts a leading space before
                                    // non-negative numbers, and Right(…, 2) keeps the last two
                                    // characters, so " 2023" becomes "23". KoTrm values get
                                    // argument 1, Format "0" rounds to whole numbers, and bew is
                                    // concatenated unformatted.
                                    iHourSave = pp.ToString() + tab + Strings.Right(Conversion.Str(globaldefinitions.GetCurrentYear(i + 1)), 2) + tab + (globaldefinitions.dofy + 1).ToString() + tab + (j + 1).ToString() + tab + mn_output_calc.KoTrm(globaldefinitions.FFE[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.FFN[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.rh[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.prs[globaldefinitions.dofy, j], 1) + tab + Strings.Format(globaldefinitions.ppt[globaldefinitions.dofy, j], "0") + tab + Strings.Format(globaldefinitions.Gkh[globaldefinitions.dofy, j], "0") + tab + Strings.Format(globaldefinitions.sd[globaldefinitions.dofy, j], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ff[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.td[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tatf[globaldefinitions.dofy, j], 1) + tab + globaldefinitions.bew[globaldefinitions.dofy, j];
                                }
                                else
                                {
                                    // Same columns as above, except that Sd comes from sdhor
                                    // instead of sd.
                                    iHourSave = pp.ToString() + tab + Strings.Right(Conversion.Str(globaldefinitions.GetCurrentYear(i + 1)), 2) + tab + (globaldefinitions.dofy + 1).ToString() + tab + (j + 1).ToString() + tab + mn_output_calc.KoTrm(globaldefinitions.FFE[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.FFN[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.rh[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.prs[globaldefinitions.dofy, j], 1) + tab + Strings.Format(globaldefinitions.ppt[globaldefinitions.dofy, j], "0") + tab + Strings.Format(globaldefinitions.Gkh[globaldefinitions.dofy, j], "0") + tab + Strings.Format(globaldefinitions.sdhor[globaldefinitions.dofy, j], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ff[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.td[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tatf[globaldefinitions.dofy, j], 1) + tab + globaldefinitions.bew[globaldefinitions.dofy, j];
                                }
                            }
                            else
                            {
                                // Without shf, the radiation column comes from Gh instead of Gkh;
                                // Sd again comes from sd.
                                iHourSave = pp.ToString() + tab + Strings.Right(Conversion.Str(globaldefinitions.GetCurrentYear(i + 1)), 2) + tab + (globaldefinitions.dofy + 1).ToString() + tab + (j + 1).ToString() + tab + mn_output_calc.KoTrm(globaldefinitions.FFE[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.FFN[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.rh[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.prs[globaldefinitions.dofy, j], 1) + tab + Strings.Format(globaldefinitions.ppt[globaldefinitions.dofy, j], "0") + tab + Strings.Format(globaldefinitions.Gh[globaldefinitions.dofy, j], "0") + tab + Strings.Format(globaldefinitions.sd[globaldefinitions.dofy, j], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ff[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.td[globaldefinitions.dofy, j], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tatf[globaldefinitions.dofy, j], 1) + tab + globaldefinitions.bew[globaldefinitions.dofy, j];
                            }

                            // PrintLine writes the string followed by a line break to the open
                            // file number.
                            FileSystem.PrintLine(fileno2, iHourSave);
                            j = checked(j + 1);
                        }
                        while (j <= 23);
                    }
                    // Advances the month index. The loop stops after month 11, so exactly twelve
                    // months are written.
                    i = checked((short)unchecked((int)(short)(i + 1)));
                }
                while (i <= 11);

                FileSystem.FileClose(fileno2);
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception for the VB Err object, and
                // ClearProjectError resets it before the bare throw. The bare throw re-raises the
                // original exception with its type and stack trace unchanged.
                ProjectData.SetProjectError(ex);
                var ex2 = ex;
                FileSystem.FileClose(fileno2);
                ProjectData.ClearProjectError();
                throw;
            }
        }

        /// <summary>
        /// Writes the monthly summary file. First come the header and comment blocks from helper
        /// methods, then a table of FFE, FFN, Ta, RH, p and RR for months 0 to 11 plus the annual
        /// row, a separator, and a table of Gh, Sd, FF, Td, Tp and N with its annual row. After
        /// that come a separator, a translated legend and unit lines; then the file is closed and
        /// onlyXstationSv is called with its name. monname index 0 to 11 labels the months, 12
        /// labels the annual row and 13 is the first header cell. Most parameters are only passed
        /// through to SetHorMaxComm and onlyXstationSv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void CHBasMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            string s;
            short fileno = default, i;
            string osub;
            string omod;
            string standort2;
            string heikalt;
            string heikneu;
            string stempgrenze;
            string wtempgrenze;
            string ghname;
            string sxname1;
            string sxname2;
            string sxname3;
            string sxname4;
            string sxname5;
            string tab = "\t";
            try
            {
                fileno = checked((short)FileSystem.FreeFile());
                FileSystem.FileOpen(fileno, monsavename, OpenMode.Output);
                // The header, the SetHorMaxComm block and SetBeginEndSign run before the first
                // table, so their output and settings come first. SetHorMaxComm and
                // PrintMonSaveHeader receive the file number and write into the same file.
                PrintMonSaveHeader(fileno);
                // The global imp_ta is converted with Conversions.ToInteger and then cast to short
                // under checked. A value that cannot be converted or is outside the short range
                // throws here, and the catch closes the file.
                SetHorMaxComm(fileno, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, checked((short)Conversions.ToInteger(globaldefinitions.imp_ta)), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                // Header of the first table. The header is followed by a blank line, then the
                // twelve month rows.
                s = globaldefinitions.monname[13] + tab + "FFE" + tab + "FFN" + tab + "Ta" + tab + "RH" + tab + "p" + tab + "RR";
                FileSystem.PrintLine(fileno, s);
                FileSystem.PrintLine(fileno);

                // means
                i = 0;
                do
                {
                    // Wind components, temperature and precipitation go through KoTrm with
                    // argument 1, while rhi and ppi are formatted with "0" as whole numbers.
                    s = globaldefinitions.monname[i] + tab + mn_output_calc.KoTrm(globaldefinitions.ffei[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.ffni[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tti[i], 1) + tab + Strings.Format(globaldefinitions.rhi[i], "0") + tab + Strings.Format(globaldefinitions.ppi[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.rri[i], 1);
                    FileSystem.PrintLine(fileno, s);
                    i = checked((short)unchecked((int)(short)(i + 1)));
                }
                while (i <= 11);
                // A blank line separates the month rows from the annual row, which reads index 12
                // of the same arrays.
                FileSystem.PrintLine(fileno);

                // annual values
                s = globaldefinitions.monname[12] + tab + mn_output_calc.KoTrm(globaldefinitions.ffei[12], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.ffni[12], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tti[12], 1) + tab + Strings.Format(globaldefinitions.rhi[12], "0") + tab + Strings.Format(globaldefinitions.ppi[12], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.rri[12], 1);
                FileSystem.PrintLine(fileno, s);
                // PrintSeparator ends the first table. The radiation table then starts with its
                // own header.
                PrintSeparator(fileno);

                // Radiation
                if (shf)
                {
                    // With shf the Gh and Sd headers carry HorizontalSuffix, matching the ghhmonth
                    // and sdich values printed in the rows.
                    s = globaldefinitions.monname[13] + tab + ColumnPrefix + "Gh" + HorizontalSuffix + tab + "Sd" + HorizontalSuffix + tab + "FF" + tab + "Td" + tab + "Tp" + tab + "N";
                }
                else
                {
                    // Without shf the headers carry AltHorizontalSuffix instead.
                    s = globaldefinitions.monname[13] + tab + ColumnPrefix + "Gh" + AltHorizontalSuffix + tab + "Sd" + AltHorizontalSuffix + tab + "FF" + tab + "Td" + tab + "Tp" + tab + "N";
                }

                FileSystem.PrintLine(fileno, s);
                FileSystem.PrintLine(fileno);
                i = 0;
                do
                {
                    // Under this test and under the else branches, shf rows are the same: ghhmonth
                    // and sdich. Only rows without shf differ: Sd comes from sdi when styp is 1
                    // and drynr is below 23, and from sdic otherwise. The & evaluates both
                    // operands.
                    if (styp == 1 & drynr < 23L)
                    {
                        if (shf)
                        {
                            // The Gh cell is produced by UniGX from the monthly value, the month
                            // index, stramonindex and that month's DaysPM. All other numeric cells
                            // use KoTrm with 1 or Format "0".
                            s = globaldefinitions.monname[i] + tab + MathHelpers.UniGX(globaldefinitions.ghhmonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)))) + tab + Strings.Format(globaldefinitions.sdich[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tpsi[i], 1) + tab + Strings.Format(globaldefinitions.bgi[i], "0");
                        }
                        else
                        {
                            s = globaldefinitions.monname[i] + tab + MathHelpers.UniGX(globaldefinitions.ghi[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)))) + tab + Strings.Format(globaldefinitions.sdi[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tpsi[i], 1) + tab + Strings.Format(globaldefinitions.bgi[i], "0");
                        }
                    }
                    else if (shf)
                    {
                        s = globaldefinitions.monname[i] + tab + MathHelpers.UniGX(globaldefinitions.ghhmonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)))) + tab + Strings.Format(globaldefinitions.sdich[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tpsi[i], 1) + tab + Strings.Format(globaldefinitions.bgi[i], "0");
                    }
                    else
                    {
                        // styp other than 1, or drynr of 23 or more, without shf: Sd comes from
                        // sdic.
                        s = globaldefinitions.monname[i] + tab + MathHelpers.UniGX(globaldefinitions.ghi[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)))) + tab + Strings.Format(globaldefinitions.sdic[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tpsi[i], 1) + tab + Strings.Format(globaldefinitions.bgi[i], "0");
                    }

                    FileSystem.PrintLine(fileno, s);
                    i = checked((short)unchecked((int)(short)(i + 1)));
                }
                while (i <= 11);
                // A blank line, then exactly one annual row from the branches below.
                FileSystem.PrintLine(fileno);

                // annual
                i = checked((short)12);
                // The annual row applies different rules from the monthly rows. With styp 1 it
                // takes sdich with shf and sdi without, and it does not test drynr. Otherwise it
                // takes sdich with shf and sdic without.
                if (styp == 1)
                {
                    if (shf)
                    {
                        // For the annual row, UniGX and DaysPM receive index 12, the same index
                        // used for monname and the value arrays.
                        s = globaldefinitions.monname[i] + tab + MathHelpers.UniGX(globaldefinitions.ghhmonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)))) + tab + Strings.Format(globaldefinitions.sdich[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tpsi[i], 1) + tab + Strings.Format(globaldefinitions.bgi[i], "0");
                        FileSystem.PrintLine(fileno, s);
                    }
                    else
                    {
                        s = globaldefinitions.monname[i] + tab + MathHelpers.UniGX(globaldefinitions.ghi[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)))) + tab + Strings.Format(globaldefinitions.sdi[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tpsi[i], 1) + tab + Strings.Format(globaldefinitions.bgi[i], "0");
                        FileSystem.PrintLine(fileno, s);
                    }
                }

                else if (shf)
                {
                    s = globaldefinitions.monname[i] + tab + MathHelpers.UniGX(globaldefinitions.ghhmonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)))) + tab + Strings.Format(globaldefinitions.sdich[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tpsi[i], 1) + tab + Strings.Format(globaldefinitions.bgi[i], "0");
                    FileSystem.PrintLine(fileno, s);
                }
                else
                {
                    s = globaldefinitions.monname[i] + tab + MathHelpers.UniGX(globaldefinitions.ghi[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(i)))) + tab + Strings.Format(globaldefinitions.sdic[i], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.tpsi[i], 1) + tab + Strings.Format(globaldefinitions.bgi[i], "0");
                    FileSystem.PrintLine(fileno, s);
                }

                // PrintMonSaveSeparator ends the radiation table before the legend. It is a
                // different helper from PrintSeparator used after the first table.
                PrintMonSaveSeparator(fileno);
                FileSystem.PrintLine(fileno, Sprache_output.translate("Leg_Legende"));
                FileSystem.PrintLine(fileno);
                // Legend texts are fetched with translateX, while the legend heading and the unit
                // lines use translate. The locals hold the descriptions for FFE, FFN, Ta, RH, p,
                // RR, Gh with shf, Gh without shf, Sd, FF, Td, Tp and N, in that order.
                osub = Sprache_output.translateX("param_FFE");
                omod = Sprache_output.translateX("param_FFN");
                standort2 = Sprache_output.translateX("chk_Lufttemp");
                heikalt = Sprache_output.translateX("chk_RH");
                heikneu = Sprache_output.translateX("chk_LuftDr");
                stempgrenze = Sprache_output.translateX("param_RR");
                wtempgrenze = Sprache_output.translateX("Leg_H_Ghhor");
                ghname = Sprache_output.translateX("Leg_H_Gh");
                sxname1 = Sprache_output.translateX("param_Sd");
                sxname2 = Sprache_output.translateX("chk_Windg");
                sxname3 = Sprache_output.translateX("chk_TaupTemp");
                sxname4 = Sprache_output.translateX("chk_FeuchtTemp");
                sxname5 = Sprache_output.translateX("chk_BEW");
                // TAB(n) moves the print position to column n. Each line holds two label-and-text
                // pairs: labels at columns 1 and 40, texts at 8 and 48.
                FileSystem.PrintLine(fileno, FileSystem.TAB(1), "FFE:", FileSystem.TAB(8), osub, FileSystem.TAB(40), "FFN:", FileSystem.TAB(48), omod);
                FileSystem.PrintLine(fileno, FileSystem.TAB(1), "Ta:", FileSystem.TAB(8), standort2, FileSystem.TAB(40), "RH:", FileSystem.TAB(48), heikalt);
                FileSystem.PrintLine(fileno, FileSystem.TAB(1), "p:", FileSystem.TAB(8), heikneu, FileSystem.TAB(40), "RR:", FileSystem.TAB(48), stempgrenze);
                // The Gh legend line has a longer label, so its text starts at column 12. The
                // description is Leg_H_Ghhor with shf and Leg_H_Gh without.
                if (shf)
                {
                    FileSystem.PrintLine(fileno, FileSystem.TAB(1), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), wtempgrenze);
                }
                else
                {
                    FileSystem.PrintLine(fileno, FileSystem.TAB(1), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), ghname);
                }

                FileSystem.PrintLine(fileno, FileSystem.TAB(1), "Sd:", FileSystem.TAB(8), sxname1, FileSystem.TAB(40), "FF:", FileSystem.TAB(48), sxname2);
                FileSystem.PrintLine(fileno, FileSystem.TAB(1), "Td:", FileSystem.TAB(8), sxname3, FileSystem.TAB(40), "Tp:", FileSystem.TAB(48), sxname4);
                // N is the only legend line with a single pair.
                FileSystem.PrintLine(fileno, FileSystem.TAB(1), "N:", FileSystem.TAB(8), sxname5);
                FileSystem.PrintLine(fileno);
                // Unit lines follow a blank line: radiation in kWh/m², temperature in °C, pressure
                // in hPa and wind speed in m/s.
                FileSystem.PrintLine(fileno, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine(fileno, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(fileno, Sprache_output.translate("Druckin") + "  [hPa]");
                FileSystem.PrintLine(fileno, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                FileSystem.FileClose(fileno);
                // Runs only after FileClose, so this call works from the file name and not from an
                // open file number. It receives the constant 1 first, then the station flags,
                // quality values and type settings passed into this method.
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, checked((short)Conversions.ToInteger(globaldefinitions.imp_ta)), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ex2 = ex;
                string Message = ex2.Message;
                FileSystem.FileClose(fileno);
                // The caller gets a new plain Exception that carries only the message text. The
                // original exception type, inner exception and stack trace are not passed on, and
                // unlike CHBasOutput the project error is not cleared before throwing.
                throw new Exception(Message);
            }
        }
    }
}
