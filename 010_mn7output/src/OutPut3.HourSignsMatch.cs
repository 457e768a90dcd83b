/*
 * Writes the model's monthly and hourly climate results to text files in three layouts: a
 * semicolon-separated monthly table, a tab-separated monthly report with a header block and
 * legend, and a fixed-width hourly file. The shared fields ColumnPrefix, HorizontalSuffix,
 * AltHorizontalSuffix, HorizonSuffix2 and HorizontalTag3 hold the radiation column labels;
 * SetBeginEndSign_Hour derives them from the radiation flags, and the monthly writers read them
 * after calling SetBeginEndSign. In every writer the flag shf chooses which set of global
 * radiation arrays fills the columns. Each writer takes a free file number, writes everything, and
 * closes it; on any exception it closes the handle and throws a new Exception that carries only
 * the original message.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace mn7_output
{
    static partial class OutPut3
    {
        /// <summary>
        /// Derives the radiation column labels from the flags and stores them in shared static
        /// fields, so the result depends on call order: whichever writer runs afterwards reads the
        /// last values set. Nothing is returned.
        /// </summary>
        public static void SetBeginEndSign_Hour(bool shf, bool shhf, bool shhif, bool ghmaxf, short StrahlIndex)
        {
            // Because == binds tighter than &, the second operand reads shhf & (shhif == false) &
            // (ghmaxf == false), and & does not short-circuit. Example: shf false, shhf true,
            // shhif false, ghmaxf false gives "hor"; the same with ghmaxf true falls through to
            // "max".
            if (shf | (shhf & shhif == false & ghmaxf == false))
            {
                HorizontalSuffix = "hor";
            }
            else if (ghmaxf)
            {
                HorizontalSuffix = "max";
            }
            else
            {
                HorizontalSuffix = "";
            }

            // Same test as above without shf, so with shf true and shhf false the main suffix is
            // "hor" while this one is "" (or "max" when ghmaxf is set).
            if (shhf & shhif == false & ghmaxf == false)
            {
                AltHorizontalSuffix = "hor";
            }
            else if (ghmaxf)
            {
                AltHorizontalSuffix = "max";
            }
            else
            {
                AltHorizontalSuffix = "";
            }

            // The diffuse-radiation label swaps "max" for "min" and keeps "hor" or "" unchanged;
            // HorizontalTag3 below does the same for the main suffix and labels the Dh column in
            // the writers.
            HorizonSuffix2 = (AltHorizontalSuffix == "max") ? "min" : AltHorizontalSuffix;
            HorizontalTag3 = (HorizontalSuffix == "max") ? "min" : HorizontalSuffix;

            // Only StrahlIndex 1 or 4 selects "H_"; any other value, including 0 or negatives,
            // selects "G_".
            if (!((StrahlIndex == 1) | (StrahlIndex == 4)))
            {
                ColumnPrefix = "G_";
            }
            else
            {
                ColumnPrefix = "H_";
            }
        }

        /// <summary>
        /// Writes a semicolon-separated monthly table: a header row, a units row, 13 data rows for
        /// indices 0 to 12, then a legend that pairs each column label with translated text.
        /// </summary>
        public static void MatchOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
        {
            // Declared outside the try so the catch block can close handle i; if FreeFile itself
            // fails, i is still 0.
            short i = default, j = default;
            try
            {
                i = (short)FileSystem.FreeFile();
                FileSystem.FileOpen(i, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);

                // Called before any header text is written, because the header and legend below
                // read ColumnPrefix, HorizontalSuffix and HorizontalTag3.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                // The ";" items act as the column separators; monname[13] fills the first header
                // cell, one index beyond the data rows.
                FileSystem.PrintLine(i, ClimateModel.globaldefinitions.monname[13], ";", "Ta", ";", "Td", ";", ColumnPrefix + "Gh" + HorizontalSuffix, 
                                     ";", ColumnPrefix + "Dh" + HorizontalTag3, ";", ColumnPrefix + "Bn" + HorizontalSuffix, ";", "N", ";", "FF");
                FileSystem.PrintLine(i, "", ";", "[C]", ";", "[C]", ";", "[kWh/m2]", ";", "[kWh/m2]", 
                                     ";", "[kWh/m2]", ";", "[octas]", ";", "[kt]");

                // Index 12 is written in the same loop as indices 0 to 11, giving 13 rows with no
                // break between them.
                for (j = 0; j <= 12; j++)
                {
                    {
                        // With shf set, the radiation columns come from ghhmonth, dhhmonth and
                        // BmhMonth; otherwise from ghi, DhMonth and BmMonth. Temperature, cloud
                        // and wind columns are the same in both branches.
                        if (shf == true)
                        {
                            // UniGX receives the monthly value together with the month index,
                            // stramonindex and the day count from DaysPM(j). Temperatures and
                            // cloud values are rounded to whole numbers by the "0" format, and
                            // wind goes through Unitkn before rounding, matching the [kt] unit
                            // row.
                            FileSystem.PrintLine(i, ClimateModel.globaldefinitions.monname[j], ";", Strings.Format(ClimateModel.globaldefinitions.tti[j], "0"), 
                                                 ";", Strings.Format(ClimateModel.globaldefinitions.tdi[j], "0"), ";", 
                                                 ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghhmonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)), 
                                                 ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)), 
                                                 ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmhMonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)), 
                                                 ";", Strings.Format(ClimateModel.globaldefinitions.bgi[j], "0"), ";", 
                                                 Strings.Format(ClimateModel.MathHelpers.Unitkn(ClimateModel.globaldefinitions.ffi[j]), "0"));
                        }
                        else
                        {
                            FileSystem.PrintLine(i, ClimateModel.globaldefinitions.monname[j], ";", Strings.Format(ClimateModel.globaldefinitions.tti[j], "0"), 
                                                 ";", Strings.Format(ClimateModel.globaldefinitions.tdi[j], "0"), ";", 
                                                 ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)), 
                                                 ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)), 
                                                 ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmMonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)), 
                                                 ";", Strings.Format(ClimateModel.globaldefinitions.bgi[j], "0"), ";", 
                                                 Strings.Format(ClimateModel.MathHelpers.Unitkn(ClimateModel.globaldefinitions.ffi[j]), "0"));
                        }
                    }
                }

                // A blank line separates the data rows from the legend.
                FileSystem.PrintLine(i);
                FileSystem.PrintLine(i, Sprache_output.translateX("Leg_Legende"));

                // All legend strings are looked up by key, so their text follows the current
                // language; both plain and horizontal variants are fetched, though only one set is
                // printed.
                string gh = Sprache_output.translateX("Leg_H_Gh");
                string ghhor = Sprache_output.translateX("Leg_H_Ghhor");
                string dh = Sprache_output.translateX("Leg_H_Dh");
                string dhhor = Sprache_output.translateX("Leg_H_Dhhor");
                string bn = Sprache_output.translateX("Leg_H_Bn");
                string bnhor = Sprache_output.translateX("Leg_H_Bnhor");
                string ta = Sprache_output.translateX("chk_Lufttemp");
                string td = Sprache_output.translateX("chk_TaupTemp");
                string N = Sprache_output.translateX("chk_BEW");
                string ff = Sprache_output.translateX("chk_Windg");

                FileSystem.PrintLine(i, "Ta:", ";", ta);
                FileSystem.PrintLine(i, "Td:", ";", td);
                FileSystem.PrintLine(i, "N:", ";", N);
                FileSystem.PrintLine(i, "FF:", ";", ff);

                // The legend rows must use the same label expressions as the header so that each
                // label matches its column; shf picks the horizontal legend texts to go with the
                // horizontal arrays.
                if (shf == true)
                {
                    FileSystem.PrintLine(i, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", ghhor);
                    FileSystem.PrintLine(i, ColumnPrefix + "Dh" + HorizontalTag3 + ":", ";", dhhor);
                    FileSystem.PrintLine(i, ColumnPrefix + "Bn" + HorizontalSuffix + ":", ";", bnhor);
                }
                else
                {
                    FileSystem.PrintLine(i, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", gh);
                    FileSystem.PrintLine(i, ColumnPrefix + "Dh" + HorizontalTag3 + ":", ";", dh);
                    FileSystem.PrintLine(i, ColumnPrefix + "Bn" + HorizontalSuffix + ":", ";", bn);
                }

                // This close appears only on the success path; the catch block handles closing
                // when an exception occurs.
                FileSystem.FileClose(i);
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception; the original exception type
                // and stack trace are not passed on.
                string msg = ex.Message;
                FileSystem.FileClose(i);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Writes a tab-separated monthly report: a comment block from SetHorMaxComm, a header,
        /// months 0 to 11, a blank line, row 12 on its own, a separator, a column-aligned legend
        /// and unit notes. Afterwards it passes the same file name and many of its quality and flag
        /// arguments to onlyXstationSv.
        /// </summary>
        public static void MatchMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, 
                                      short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, 
                                      short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, 
                                      short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, 
                                      short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, 
                                      string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, 
                                      float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, 
                                      bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, 
                                      short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            short x = default, i = default;
            string gh, ghhor, dh, dhhor, bn, bnhor, ta, td, N, ff;
            // Column separator for the header and data rows; the legend further down uses TAB
            // positions instead.
            string tb = "\t";

            try
            {
                x = (short)FileSystem.FreeFile();
                FileSystem.FileOpen(x, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);

                // Converts the global imp_ta boolean to a short following the VB convention: True
                // gives -1, False gives 0. The same value is passed to both SetHorMaxComm and
                // onlyXstationSv.
                short taImportFlag = ClimateModel.globaldefinitions.imp_ta ? (short)-1 : (short)0;

                // The comment block is written first, so it appears in the file ahead of the
                // column header.
                SetHorMaxComm(x, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, 
                             flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, 
                             randomseed, phpp_runs, imp_gh, taImportFlag, shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, 
                             tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);

                // Must run before the header line, which builds its radiation labels from the
                // fields read after this call.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                // Header cells are joined with tabs into one string; the empty PrintLine that
                // follows leaves a blank line before the data.
                FileSystem.PrintLine(x, ClimateModel.globaldefinitions.monname[13] + tb + "Ta" + tb + "Td" + tb + ColumnPrefix + "Gh" + HorizontalSuffix + tb + 
                                   ColumnPrefix + "Dh" + HorizontalTag3 + tb + ColumnPrefix + "Bn" + HorizontalSuffix + tb + "N" + tb + "FF");
                FileSystem.PrintLine(x);

                // Unlike MatchOutMon, only indices 0 to 11 are written here; index 12 is written
                // separately after a blank line.
                for (i = 0; i <= 11; i++)
                {
                    if (shf == true)
                    {
                        // Temperatures go through KoTrm(..., 1) instead of the "0" format used in
                        // MatchOutMon; the radiation, cloud and wind columns are formatted in the
                        // same way as in MatchOutMon.
                        FileSystem.PrintLine(x, ClimateModel.globaldefinitions.monname[i] + tb + 
                                           mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[i], 1) + tb + 
                                           mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[i], 1) + tb + 
                                           ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghhmonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                           ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                           ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmhMonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                           Strings.Format(ClimateModel.globaldefinitions.bgi[i], "0") + tb + 
                                           Strings.Format(ClimateModel.MathHelpers.Unitkn(ClimateModel.globaldefinitions.ffi[i]), "0"));
                    }
                    else
                    {
                        FileSystem.PrintLine(x, ClimateModel.globaldefinitions.monname[i] + tb + 
                                           mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[i], 1) + tb + 
                                           mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[i], 1) + tb + 
                                           ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                           ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                           ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmMonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                           Strings.Format(ClimateModel.globaldefinitions.bgi[i], "0") + tb +
                                           Strings.Format(ClimateModel.MathHelpers.Unitkn(ClimateModel.globaldefinitions.ffi[i]), "0"));
                    }
                }

                FileSystem.PrintLine(x);

                // Index 12 is written with the same column rules as the loop, chosen by shf in the
                // same way.
                i = 12;
                if (shf == true)
                {
                    FileSystem.PrintLine(x, ClimateModel.globaldefinitions.monname[i] + tb + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[i], 1) + 
                                       tb + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[i], 1) + tb + 
                                       ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghhmonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                       ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                       ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmhMonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                       Strings.Format(ClimateModel.globaldefinitions.bgi[i], "0") + tb + 
                                       Strings.Format(ClimateModel.MathHelpers.Unitkn(ClimateModel.globaldefinitions.ffi[i]), "0"));
                }
                else
                {
                    FileSystem.PrintLine(x, ClimateModel.globaldefinitions.monname[i] + tb + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[i], 1) + 
                                       tb + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[i], 1) + tb + 
                                       ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                       ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                       ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmMonth[i], i, stramonindex, (short)mn_output_calc.DaysPM(i)) + tb + 
                                       Strings.Format(ClimateModel.globaldefinitions.bgi[i], "0") + tb + 
                                       Strings.Format(ClimateModel.MathHelpers.Unitkn(ClimateModel.globaldefinitions.ffi[i]), "0"));
                }

                // Closes the data section before the translated legend heading.
                PrintMonSaveSeparator(x);
                FileSystem.PrintLine(x, Sprache_output.translateX("Leg_Legende"));

                gh = Sprache_output.translateX("Leg_H_Gh");
                ghhor = Sprache_output.translateX("Leg_H_Ghhor");
                dh = Sprache_output.translateX("Leg_H_Dh");
                dhhor = Sprache_output.translateX("Leg_H_Dhhor");
                bn = Sprache_output.translateX("Leg_H_Bn");
                bnhor = Sprache_output.translateX("Leg_H_Bnhor");
                ta = Sprache_output.translateX("chk_Lufttemp");
                td = Sprache_output.translateX("chk_TaupTemp");
                N = Sprache_output.translateX("chk_BEW");
                ff = Sprache_output.translateX("chk_Windg");

                // TAB(n) moves printing to column n, so two label and text pairs share one line,
                // starting at columns 0 and 40 with their texts at 12 and 48.
                FileSystem.PrintLine(x, FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), ta, FileSystem.TAB(40), "Td:", FileSystem.TAB(48), td);
                FileSystem.PrintLine(x, FileSystem.TAB(0), "N:", FileSystem.TAB(12), N, FileSystem.TAB(40), "FF:", FileSystem.TAB(48), ff);

                // Label expressions repeat the header exactly so the legend names the same
                // columns; shf selects the horizontal legend texts.
                if (shf == true)
                {
                    FileSystem.PrintLine(x, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), ghhor);
                    FileSystem.PrintLine(x, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(12), dhhor);
                    FileSystem.PrintLine(x, FileSystem.TAB(0), ColumnPrefix + "Bn" + HorizontalSuffix + ":", FileSystem.TAB(12), bnhor);
                }
                else
                {
                    FileSystem.PrintLine(x, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), gh);
                    FileSystem.PrintLine(x, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(12), dh);
                    FileSystem.PrintLine(x, FileSystem.TAB(0), ColumnPrefix + "Bn" + HorizontalSuffix + ":", FileSystem.TAB(12), bn);
                }

                FileSystem.PrintLine(x);
                // Unit notes use translate rather than translateX, and the unit strings are
                // appended after the translated text.
                FileSystem.PrintLine(x, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine(x, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(x, Sprache_output.translate("Windgeschwin") + "  [kt]");

                // The report file is closed before onlyXstationSv receives the same path.
                FileSystem.FileClose(x);

                // The first argument is the literal 1; the other arguments are passed straight
                // through from this method's parameters, along with taImportFlag.
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, 
                              NStatRdFlag, imp_gh, taImportFlag, sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, 
                              phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, 
                              tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                // Closes handle x and rethrows with the message only. If the failure comes from
                // onlyXstationSv, x has already been closed once.
                string msg = ex.Message;
                FileSystem.FileClose(x);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Writes the hourly results as fixed-width lines: for each month 0 to 11 and each day of
        /// that month, six lines, each holding four consecutive hours, so 24 hours per day.
        /// </summary>
        public static void MatchOutput(string hoursavename, bool shf)
        {
            short x, i, FileNo = default, j;
            string ablauf_std, ausgabe, exp;
            // Holds the four formatted hour blocks of one output line; each is overwritten for
            // every line.
            string[] stunde = new string[4];

            try
            {
                FileNo = (short)FileSystem.FreeFile();
                FileSystem.FileOpen(FileNo, hoursavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);

                // Only months 0 to 11 are written; no summary row is produced here.
                for (j = 0; j <= 11; j++)
                {
                    {
                        int loopTo = mn_output_calc.DaysPM(j) - 1;
                        for (i = 0; i <= loopTo; i++)
                        {
                            // Sets the shared global dofy, which is the row index for every hourly
                            // array below, from the tnr table at month j+1 and the column sy[j+1],
                            // offset by the day i. The value stays in the global after the method
                            // returns.
                            ClimateModel.globaldefinitions.dofy = (short)(i + ClimateModel.globaldefinitions.tnr[j + 1, ClimateModel.globaldefinitions.sy[j + 1]]);
                            // Six lines of four hours each cover hours 0 to 23 of the day.
                            for (x = 0; x <= 5; x++)
                            {
                                // The line key is built from month and day as j*50+i+1 and fitted
                                // to width 3 by LnTrmLeft; exp adds the line number x (0 to 5),
                                // which is always one digit. Example: j=2, i=4, x=3 gives
                                // 2*50+4+1=105, so the key is "1053".
                                string dofy = ClimateModel.MathHelpers.LnTrmLeft((j * 50 + i + 1).ToString(), 3);
                                exp = Strings.Left(x.ToString(), 1);
                                ablauf_std = dofy + exp;

                                for (int k = 0; k < 4; k++)
                                {
                                    // Sets the shared global hi to the hour: x*4+k, for example
                                    // x=3, k=2 gives hour 14. After the loops it is left at 23.
                                    ClimateModel.globaldefinitions.hi = (short)(x * 4 + k);
                                    // Air temperature is scaled by 10, rounded and fitted to width
                                    // 4; for example 12.3 becomes "123" before LnTrmLeft.
                                    string ta = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(10f * ClimateModel.globaldefinitions.ta[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi], "0"), 4);
                                    // Dew point is shifted by +50 before scaling so that usual
                                    // negative values become positive in a width of 3; for example
                                    // -5.2 gives 44.8*10 = 448.
                                    string td = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(10f * (ClimateModel.globaldefinitions.td[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi] + 50f), "0"), 3);
                                    string N = Strings.Format(ClimateModel.globaldefinitions.bew[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi], "0");
                                    // Wind goes through Unitkn, is rounded and fitted to width 2.
                                    // The cloud value N on the line above is only rounded and is
                                    // not fitted to a fixed width.
                                    string ff = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(ClimateModel.MathHelpers.Unitkn(ClimateModel.globaldefinitions.ff[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi]), "0"), 2);

                                    string gk, dh, bm;
                                    // With shf set, the radiation fields come from Gkh, Dkh and
                                    // BMh; otherwise from Gh, dh and Bm. Each is rounded and
                                    // fitted to width 3.
                                    if (shf == true)
                                    {
                                        gk = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(ClimateModel.globaldefinitions.Gkh[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi], "0"), 3);
                                        dh = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(ClimateModel.globaldefinitions.Dkh[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi], "0"), 3);
                                        bm = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(ClimateModel.globaldefinitions.BMh[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi], "0"), 3);
                                    }
                                    else
                                    {
                                        gk = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(ClimateModel.globaldefinitions.Gh[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi], "0"), 3);
                                        dh = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(ClimateModel.globaldefinitions.dh[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi], "0"), 3);
                                        bm = ClimateModel.MathHelpers.LnTrmLeft(Strings.Format(ClimateModel.globaldefinitions.Bm[ClimateModel.globaldefinitions.dofy, ClimateModel.globaldefinitions.hi], "0"), 3);
                                    }

                                    // Fixed field order within an hour block: ta, td, global,
                                    // diffuse, beam, N, ff. A reader of this file depends on that
                                    // order and on the widths.
                                    stunde[k] = ta + td + gk + dh + bm + N + ff;
                                }

                                // One output line is the key followed by the four hour blocks
                                // joined with no separators.
                                ausgabe = ablauf_std + stunde[0] + stunde[1] + stunde[2] + stunde[3];
                                FileSystem.PrintLine(FileNo, ausgabe);
                            }
                        }
                    }
                }

                FileSystem.FileClose(FileNo);
            }
            catch (Exception ex)
            {
                // The handle is closed before rethrowing; only the message text is carried into
                // the new exception.
                string msg = ex.Message;
                FileSystem.FileClose(FileNo);
                throw new Exception(msg);
            }
        }
    }
}
