/*
 * Writes a tab-separated monthly summary file from the shared arrays in globaldefinitions and then
 * hands the same path to onlyXstationSv. A VB file handle is opened, a header block comes from
 * SetHorMaxComm, and SetBeginEndSign runs before any column heading is built from ColumnPrefix and
 * the two suffix members. Two tables follow, each with a heading and thirteen rows for indexes 0
 * to 12, and then a translated legend and a units block. The file is closed before the follow-up
 * call. On any failure the handle is closed and a new Exception carrying only the original message
 * is thrown.
 */
using System;
using System.Runtime.CompilerServices;
using ClimateModel;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace mn7_output
{
    /// <summary>
    ///     Writes monsave result files
    ///     to save locations and settings for analysis
    /// </summary>
    internal static partial class OutPut3
    {
        /// <summary>
        ///     The save  monthly averages results
        /// </summary>
        /// <param name="monsavename">The monsavename.</param>
        /// <param name="drynr">The drynr.</param>
        /// <param name="stramonindex">The stramonindex.</param>
        /// <param name="tempindex">The tempindex.</param>
        /// <param name="sname">The sname.</param>
        /// <param name="NStatghFlag">if set to <c>true</c> [n stat GH flag].</param>
        /// <param name="NStatTaFlag">if set to <c>true</c> [n stat Ta flag].</param>
        /// <param name="NStatTdFlag">if set to <c>true</c> [n stat Td flag].</param>
        /// <param name="NStatRRFlag">if set to <c>true</c> [n stat RR flag].</param>
        /// <param name="NStatFFFlag">if set to <c>true</c> [n stat FF flag].</param>
        /// <param name="NStatSdFlag">if set to <c>true</c> [n stat sd flag].</param>
        /// <param name="NStatRdFlag">if set to <c>true</c> [n stat rd flag].</param>
        /// <param name="flneigdeg">The flneigdeg.</param>
        /// <param name="flazideg">The flazideg.</param>
        /// <param name="nr_cold_days">The nr_cold_days.</param>
        /// <param name="nr_hot_days">The nr_hot_days.</param>
        /// <param name="phpp_means_hot">The phpp_means_hot.</param>
        /// <param name="phpp_means_cold">The phpp_means_cold.</param>
        /// <param name="Prn_Strahlungsregion">The prn_ strahlungsregion.</param>
        /// <param name="ta_extra">The ta_extra.</param>
        /// <param name="gh_extra">The gh_extra.</param>
        /// <param name="randomseed">The randomseed.</param>
        /// <param name="phpp_runs">The phpp_runs.</param>
        /// <param name="imp_gh">The imp_gh.</param>
        /// <param name="taimp">The taimp.</param>
        /// <param name="sindex">The sindex.</param>
        /// <param name="bn_quality">The bn_quality.</param>
        /// <param name="gh_quality_Ip">The gh_quality_ip.</param>
        /// <param name="gh_qualityM">The gh_quality m.</param>
        /// <param name="gh_variability">The gh_variability.</param>
        /// <param name="gk_quality">The gk_quality.</param>
        /// <param name="tt_quality_Ip">The tt_quality_ip.</param>
        /// <param name="gh_trendM">The gh_trend m.</param>
        /// <param name="shf">if set to <c>true</c> [shf].</param>
        /// <param name="shhf">if set to <c>true</c> [shhf].</param>
        /// <param name="shhif">if set to <c>true</c> [shhif].</param>
        /// <param name="ghmaxf">if set to <c>true</c> [ghmaxf].</param>
        /// <param name="fix_albedo">The fix_albedo.</param>
        /// <param name="formattyp">The formattyp.</param>
        /// <param name="styp">The styp.</param>
        /// <param name="period_adaption">The period_adaption.</param>
        /// <param name="period_adaptionR">The period_adaptionR.</param>
        /// <param name="gen_variante">The gen_variante.</param>
        /// <param name="tempvariante">The tempvariante.</param>
        /// <param name="diffuse_model">The diffuse_model.</param>
        /// <param name="shfgt5">if set to <c>true</c> [shfgt5].</param>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void output_test_monsave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model, bool shfgt5)
        {
            // Starts at 0 so the catch block has a handle value to pass to FileClose, even when
            // the failure happens before FreeFile returns.
            short fileout = 0;
            short m;
            // Every table cell is joined with this tab, so each row is one tab-delimited line.
            string Tab             = "\t";
            try
            {
                // FreeFile supplies the next unused VB file number; the checked cast throws
                // OverflowException rather than wrapping if that number does not fit in a short.
                fileout = checked((short) FileSystem.FreeFile());
                // OpenMode.Output creates the file or truncates an existing one, so each call
                // rewrites monsavename from scratch.
                FileSystem.FileOpen(fileout, monsavename, OpenMode.Output);
                // The global imp_ta boolean is passed in VB style, as -1 for true and 0 for false;
                // for example, imp_ta true gives -1.
                SetHorMaxComm(fileout, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short) (globaldefinitions.imp_ta ? -1 : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                // Runs before the headings below are assembled, which read ColumnPrefix,
                // HorizontalSuffix and AltHorizontalSuffix; keep this call ahead of the first
                // PrintLine that uses them.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                // shf picks both the heading suffix and the source arrays for the Gh and Dh
                // columns: ghhmonth and dhhmonth when true, ghi and DhMonth when false.
                if (shf)
                {
                    // Heading row starts with monname[13] and lists ten data columns in the same
                    // order as the row strings written in the loop below.
                    FileSystem.PrintLine(fileout, globaldefinitions.monname[13] + Tab + "Ta" + Tab + ColumnPrefix + "Gh" + HorizontalSuffix + Tab + "Td" + Tab + "RH" + Tab + ColumnPrefix + "Dh" + HorizontalSuffix + Tab + "FF" + Tab + "DD" + Tab + "Lin" + Tab + "PP");
                }
                else
                {
                    FileSystem.PrintLine(fileout, globaldefinitions.monname[13] + Tab + "Ta" + Tab + ColumnPrefix + "Gh" + AltHorizontalSuffix + Tab + "Td" + Tab + "RH" + Tab + ColumnPrefix + "Dh" + AltHorizontalSuffix + Tab + "FF" + Tab + "DD" + Tab + "Lin" + Tab + "PP");
                }

                // An empty argument array makes PrintLine write a blank line between the heading
                // and the data rows.
                FileSystem.PrintLine(fileout, new object[0]);
                // m runs from 0 to 12 inclusive, giving thirteen rows indexed straight into the
                // globaldefinitions arrays, which therefore need at least 13 elements (monname
                // needs 14).
                m = 0;
                do
                {
                    // Index 12 gets a blank line above it, setting that thirteenth row apart from
                    // the twelve before it.
                    if (m == 12)
                        FileSystem.PrintLine(fileout, new object[0]);
                    // Radiation values (Gh, Dh, Lin) go through MathHelpers.UnitkWh with the month
                    // index and that month's day count from DaysPM, and are printed with one
                    // decimal. Ta, Td, RH and FF go through KoTrm with argument 1, while DD and PP
                    // are printed with format "0" and no decimals. The two branches differ only in
                    // the Gh and Dh arrays.
                    if (shf)
                        FileSystem.PrintLine(fileout, globaldefinitions.monname[(int) m] + Tab + mn_output_calc.KoTrm(globaldefinitions.tti[(int) m], 1) + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.ghhmonth[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + mn_output_calc.KoTrm(globaldefinitions.tdi[(int) m], 1) + Tab + mn_output_calc.KoTrm(globaldefinitions.rhi[(int) m], 1) + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.dhhmonth[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + mn_output_calc.KoTrm(globaldefinitions.ffi[(int) m], 1) + Tab + Strings.Format(globaldefinitions.ddi[(int) m], "0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.irdmon[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + Strings.Format(globaldefinitions.ppi[(int) m], "0"));
                    else
                        FileSystem.PrintLine(fileout, globaldefinitions.monname[(int) m] + Tab + mn_output_calc.KoTrm(globaldefinitions.tti[(int) m], 1) + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.ghi[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + mn_output_calc.KoTrm(globaldefinitions.tdi[(int) m], 1) + Tab + mn_output_calc.KoTrm(globaldefinitions.rhi[(int) m], 1) + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.DhMonth[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + mn_output_calc.KoTrm(globaldefinitions.ffi[(int) m], 1) + Tab + Strings.Format(globaldefinitions.ddi[(int) m], "0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.irdmon[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + Strings.Format(globaldefinitions.ppi[(int) m], "0"));
                    // The checked increment throws on overflow, but m never goes past 13 here,
                    // because the loop exits once m exceeds 12.
                    checked
                    {
                        ++m;
                    }
                }
                while (m <= 12);
                // PrintSeparator marks the end of the first table before the second heading.
                PrintSeparator(fileout);
                // The second heading's suffix follows shf, but the row variant written below is
                // chosen by shfgt5, styp and drynr, so the heading and the rows are selected by
                // different flags.
                if (shf)
                    FileSystem.PrintLine(fileout, globaldefinitions.monname[13] + Tab + "Sd" + HorizontalSuffix + Tab + "N" + Tab + "TL" + Tab + "Bn" + HorizontalSuffix + Tab + ColumnPrefix + "Ghmax" + Tab + ColumnPrefix + "Gex" + Tab + "PAR" + HorizontalSuffix + Tab + "Snd" + Tab + "RR");
                else
                    FileSystem.PrintLine(fileout, globaldefinitions.monname[13] + Tab + "Sd" + AltHorizontalSuffix + Tab + "N" + Tab + "TL" + Tab + "Bn" + AltHorizontalSuffix + Tab + ColumnPrefix + "Ghmax" + Tab + ColumnPrefix + "Gex" + Tab + "PAR" + AltHorizontalSuffix + Tab + "Snd" + Tab + "RR");
                // Blank line between the second heading and its rows, as in the first table.
                FileSystem.PrintLine(fileout, new object[0]);
                m = 0;
                do
                {
                    // Same blank line before index 12 as in the first table.
                    if (m == 12)
                        FileSystem.PrintLine(fileout, new object[0]);
                    // Three row variants differ only in the Sd and Bn sources: shfgt5 uses sdich
                    // and BmhMonth; otherwise styp 1 with drynr below 23 uses sdi and BmMonth;
                    // everything else uses sdic and BmMonth. For example, with shfgt5 false and
                    // styp 1, drynr 22 selects sdi and drynr 23 selects sdic. Ghmax (gcsi) and Gex
                    // are printed with no decimals, while Bn and PAR keep one.
                    if (shfgt5)
                        FileSystem.PrintLine(fileout, globaldefinitions.monname[(int) m] + Tab + Strings.Format(globaldefinitions.sdich[(int) m], "0") + Tab + Strings.Format(globaldefinitions.bgi[(int) m], "0") + Tab + mn_output_calc.KoTrm(globaldefinitions.tli[(int) m], 1) + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.BmhMonth[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.gcsi[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.ghex[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.ghparm[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + mn_output_calc.KoTrm(globaldefinitions.snowmon[(int) m], 1) + Tab + Strings.Format(globaldefinitions.rri[(int) m], "0"));
                    else if (unchecked(styp == 1 & drynr < 23L))
                        FileSystem.PrintLine(fileout, globaldefinitions.monname[(int) m] + Tab + Strings.Format(globaldefinitions.sdi[(int) m], "0") + Tab + Strings.Format(globaldefinitions.bgi[(int) m], "0") + Tab + mn_output_calc.KoTrm(globaldefinitions.tli[(int) m], 1) + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.BmMonth[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.gcsi[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.ghex[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.ghparm[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + mn_output_calc.KoTrm(globaldefinitions.snowmon[(int) m], 1) + Tab + Strings.Format(globaldefinitions.rri[(int) m], "0"));
                    else
                        FileSystem.PrintLine(fileout, globaldefinitions.monname[(int) m] + Tab + Strings.Format(globaldefinitions.sdic[(int) m], "0") + Tab + Strings.Format(globaldefinitions.bgi[(int) m], "0") + Tab + mn_output_calc.KoTrm(globaldefinitions.tli[(int) m], 1) + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.BmMonth[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.gcsi[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.ghex[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0") + Tab + Strings.Format(MathHelpers.UnitkWh(globaldefinitions.ghparm[(int) m], m, checked((short) mn_output_calc.DaysPM(RuntimeHelpers.GetObjectValue(m)))), "0.0") + Tab + mn_output_calc.KoTrm(globaldefinitions.snowmon[(int) m], 1) + Tab + Strings.Format(globaldefinitions.rri[(int) m], "0"));
                    // Same bounded, checked increment as the first loop.
                    checked
                    {
                        ++m;
                    }
                }
                while (m <= 12);
                // PrintMonSaveSeparator closes the second table before the legend starts.
                PrintMonSaveSeparator(fileout);
                // The legend title and every label below are looked up by key through
                // Sprache_output, so the text follows the current language setting.
                FileSystem.PrintLine(fileout, Sprache_output.translateX("Leg_Legende"));
                FileSystem.PrintLine(fileout, new object[0]);
                // Labels are fetched once into locals and reused; sunshineLabel, for example,
                // appears in both the SD and SD astr. lines.
                string airTempLabel = Sprache_output.translateX("chk_Lufttemp");
                string precipitationLabel = Sprache_output.translateX("param_RR");
                string sunshineLabel = Sprache_output.translateX("param_Sd");
                string windSpeedLabel = Sprache_output.translateX("chk_Windg");
                string humidityLabel = Sprache_output.translateX("chk_RH");
                string rainDaysLabel = Sprache_output.translateX("chk_RD");
                string lowExtremeLabel = Sprache_output.translateX("chk_lowEx");
                string highExtremeLabel = Sprache_output.translateX("chk_highEx");
                string minTempLabel = Sprache_output.translateX("param_MinTa");
                string maxTempLabel = Sprache_output.translate("param_MaxTa");
                string astronomicalLabel = Sprache_output.translateX("Astronom");
                string windDirectionLabel = Sprache_output.translateX("chk_WindR");
                // FileSystem.TAB moves to fixed print columns: each code sits at column 0 with its
                // label at column 12, and a second pair sits at columns 40 and 48, giving a
                // two-column legend layout.
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), airTempLabel, FileSystem.TAB(40), "RH:", FileSystem.TAB(48), humidityLabel);
                // The extreme-temperature labels get a literal " (approx.)" appended after
                // translation.
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "Ta min:", FileSystem.TAB(12), lowExtremeLabel + " (approx.)", FileSystem.TAB(40), "Ta max:", FileSystem.TAB(48), highExtremeLabel + " (approx.)");
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "Ta dmin:", FileSystem.TAB(12), minTempLabel, FileSystem.TAB(40), "Ta dmax:", FileSystem.TAB(48), maxTempLabel);
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "SD:", FileSystem.TAB(12), sunshineLabel, FileSystem.TAB(40), "RR:", FileSystem.TAB(48), precipitationLabel);
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "RD:", FileSystem.TAB(12), rainDaysLabel, FileSystem.TAB(40), "FF:", FileSystem.TAB(48), windSpeedLabel);
                // This line holds only one pair; its label joins the sunshine and astronomical
                // texts with ", ".
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "SD astr.:", FileSystem.TAB(12), sunshineLabel + ", " + astronomicalLabel);
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "DD:", FileSystem.TAB(12), windDirectionLabel);
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "Snd:", FileSystem.TAB(12), Sprache_output.translateX("Snow depth"));
                // The radiation labels are fetched just before their three legend lines, which use
                // only the left-hand pair of columns.
                string ghLabel = Sprache_output.translateX("Leg_H_Gh");
                string dhLabel = Sprache_output.translateX("Leg_H_Dh");
                string parLabel = Sprache_output.translateX("leg_par");
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "H_Gh:", FileSystem.TAB(12), ghLabel);
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "PAR:", FileSystem.TAB(12), parLabel);
                FileSystem.PrintLine(fileout, FileSystem.TAB(0), "H_Dh:", FileSystem.TAB(12), dhLabel);
                // Blank line separating the legend entries from the units block.
                FileSystem.PrintLine(fileout, new object[0]);
                // Unit markers such as [°C] and [kWh/m²] are literal text appended after the
                // translated phrase; only the phrase is localised.
                FileSystem.PrintLine(fileout, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(fileout, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                FileSystem.PrintLine(fileout, Sprache_output.translate("SunShineDin"));
                FileSystem.PrintLine(fileout, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine(fileout, Sprache_output.translateX("Snow depth") + " in [mm]");
                // The handle is closed, and its buffered output written out, before onlyXstationSv
                // receives the same path.
                FileSystem.FileClose(fileout);
                // The call passes mode 1, the file path and most of the same settings again, with
                // imp_ta again converted to -1 or 0. It runs only when every write above
                // succeeded, because any exception jumps to the catch block first.
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short) (globaldefinitions.imp_ta ? -1 : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception for the VB Err object before the handle is
                // closed.
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                string message = exception.Message;
                // Closes the handle so a failed write does not leave the file number open.
                FileSystem.FileClose(fileout);
                // The new Exception keeps only the message text, so callers see neither the
                // original exception type nor its stack trace.
                throw new Exception(message);
            }
        }
    }
}
