/*
 * Writes monthly radiation, temperature and UV results from the shared
 * ClimateModel.globaldefinitions arrays to text files, and writes an hourly
 * temperature-by-irradiance count grid. SpectralOutMon and SpectralMonsave walk the same indices 0
 * to 12 and the same columns. The first writes semicolon-separated lines; the second writes
 * tab-separated text framed by PrintMonSaveHeader, SetHorMaxComm and PrintMonSaveSeparator,
 * followed by an onlyXstationSv call. Both call SetBeginEndSign before printing any header or
 * legend text that reads ColumnPrefix and the suffix fields, then force the radiation unit index
 * to 4. Matrixoutput sets the shared dofy while it reads the hourly ta, Gh and Gkh arrays. Each
 * method resets hourIndex, takes a file number from FreeFile and closes that file on both the
 * normal path and the error path.
 */
using System;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;

namespace mn7_output
{
    static partial class OutPut3
    {
        /// <summary>
        /// Writes the monthly table as semicolon-separated lines to monsavename: a header row, a
        /// unit row, one row for each index 0 to 12, a blank line and a translated legend. A
        /// positive flneigdeg switches the last two columns and the last legend entry from the
        /// 'diff' variant to the 'incl' variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void SpectralOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename, short tempindex, float flneigdeg)
        {
            // Resets the shared hourIndex field; nothing later in this method reads it.
            hourIndex = 0;
            short z = default;
            try
            {
                // FreeFile returns the next unused VB file number; the checked cast to short
                // throws OverflowException if that number does not fit.
                z = checked((short)Microsoft.VisualBasic.FileSystem.FreeFile());
                // OpenMode.Output creates the file or truncates an existing one.
                FileSystem.FileOpen(z, monsavename, OpenMode.Output);
                // Called with the caller's stramonindex and flags before the header and legend
                // lines that read ColumnPrefix, AltHorizontalSuffix and HorizonSuffix2 are
                // printed.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                // From here on the unit index is 4, so every UniGX call below receives 4 whatever
                // the caller passed; only SetBeginEndSign sees the passed value.
                stramonindex = 4;
                // Zero or negative flneigdeg selects the 'diff' header and any positive value
                // selects 'incl'. The same test is repeated for the rows and the legend, so all
                // three stay in step.
                if (flneigdeg <= 0f)
                {
                    // monname[13] fills the first header cell above the row names, and the ';'
                    // items are written between the column names.
                    FileSystem.PrintLine(z, ClimateModel.globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizonSuffix2, ";", "Ta", ";", "UVAc", ";", "UVBc", ";", "UVEc", ";", "UVA", ";", "UVB", ";", "UVE", ";", "UV-Index", ";", "UVA diff", ";", "UVB diff");
                }
                else
                {
                    FileSystem.PrintLine(z, ClimateModel.globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizonSuffix2, ";", "Ta", ";", "UVAc", ";", "UVBc", ";", "UVEc", ";", "UVA", ";", "UVB", ";", "UVE", ";", "UV-Index", ";", "UVA incl", ";", "UVB incl");
                }
                // Unit row: its first cell is empty, below the row-name column. Radiation is in
                // kWh/m2, temperature in C, the UV sums in mWh/m2, and the UV index has no unit.
                FileSystem.PrintLine(z, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]", ";", "[mWh/m2]", ";", "[mWh/m2]", ";", "[mWh/m2]", ";", "[mWh/m2]", ";", "[mWh/m2]", ";", "[mWh/m2]", ";", "[-]", ";", "[mWh/m2]", ";", "[mWh/m2]");
                // Thirteen rows, indices 0 to 12. Each row reads the same index from every array
                // and from DaysPM(m).
                for (short m = 0; m <= 12; m++)
                {
                    if (flneigdeg <= 0f)
                    {
                        // Radiation goes through UniGX with unit index 4 and the month's day
                        // count, temperature goes through UniTX with tempindex, and the UV sums go
                        // through UnitWh rounded to whole numbers by the "0" format. The UV index
                        // is Guvemm times 40, rounded; for example, 0.1 gives "4".
                        FileSystem.PrintLine(z, ClimateModel.globaldefinitions.monname[m], ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[m], (short)m, stramonindex, (short)mn_output_calc.DaysPM(m)), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[m], (short)m, stramonindex, (short)mn_output_calc.DaysPM(m)), ";", ClimateModel.MathHelpers.UniTX(ClimateModel.globaldefinitions.tti[m], tempindex), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvam[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvem[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.Guvam[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvem[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(40f * ClimateModel.globaldefinitions.Guvemm[m], "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.duvam[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.duvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0"));
                    }
                    else
                    {
                        // Same columns as the branch above except the last two, which read Guvim
                        // and guvibm instead of duvam and duvbm.
                        FileSystem.PrintLine(z, ClimateModel.globaldefinitions.monname[m], ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[m], (short)m, stramonindex, (short)mn_output_calc.DaysPM(m)), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[m], (short)m, stramonindex, (short)mn_output_calc.DaysPM(m)), ";", ClimateModel.MathHelpers.UniTX(ClimateModel.globaldefinitions.tti[m], tempindex), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvam[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvem[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.Guvam[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvem[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(40f * ClimateModel.globaldefinitions.Guvemm[m], "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.Guvim[m], m, (short)mn_output_calc.DaysPM(m)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvibm[m], m, (short)mn_output_calc.DaysPM(m)), "0"));
                    }
                }
                // Blank line between the data block and the legend.
                FileSystem.PrintLine(z);
                FileSystem.PrintLine(z, Sprache_output.translateX("Leg_Legende"));
                // Legende raussuchen
                string legX;
                string Hx;
                string Ta;
                string UVAc;
                string UVBc;
                string UVEc;
                string UVA;
                string UVB;
                string UVE;
                string UVI;
                string UVAd;
                // Each legend text is looked up by key through translateX, so the file carries
                // whatever text that lookup returns.
                Ta = Sprache_output.translateX("chk_Lufttemp");
                Hx = Sprache_output.translateX("Leg_H_Gh");
                legX = Sprache_output.translateX("Leg_H_Dh");
                UVAc = Sprache_output.translateX("Leg_H_UVAc");
                UVBc = Sprache_output.translateX("Leg_H_UVBc");
                UVEc = Sprache_output.translateX("Leg_H_UVEc");
                UVA = Sprache_output.translateX("Leg_H_UVAa");
                UVB = Sprache_output.translateX("Leg_H_UVBa");
                UVE = Sprache_output.translateX("Leg_H_UVEa");
                UVI = Sprache_output.translateX("Leg_UVInd");
                // Only the last legend entry depends on flneigdeg: key 'Leg_H_UVAd' when it is
                // zero or negative, 'Leg_H_UVAi' otherwise. The second diff/incl column gets no
                // legend line.
                if (flneigdeg <= 0f)
                {
                    UVAd = Sprache_output.translateX("Leg_H_UVAd");
                }
                else
                {
                    UVAd = Sprache_output.translateX("Leg_H_UVAi");
                }
                // Ende Legende raussuchen
                FileSystem.PrintLine(z, ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", ";", Hx);
                FileSystem.PrintLine(z, ColumnPrefix + "Dh" + HorizonSuffix2 + ":", ";", legX);
                FileSystem.PrintLine(z, "Ta:", ";", Ta);
                FileSystem.PrintLine(z, "UVAc:", ";", UVAc);
                FileSystem.PrintLine(z, "UVBc:", ";", UVBc);
                FileSystem.PrintLine(z, "UVEc:", ";", UVEc);
                FileSystem.PrintLine(z, "UVA:", ";", UVA);
                FileSystem.PrintLine(z, "UVB:", ";", UVB);
                FileSystem.PrintLine(z, "UVE:", ";", UVE);
                FileSystem.PrintLine(z, "UV Index:", ";", UVI);
                // The label matches the column header chosen at the start for this flneigdeg.
                if (flneigdeg <= 0f)
                {
                    FileSystem.PrintLine(z, "UVA diff:", ";", UVAd);
                }
                else
                {
                    FileSystem.PrintLine(z, "UVA incl:", ";", UVAd);
                }
                // Closing on the normal path releases the file number before returning.
                FileSystem.FileClose(z);
            }
            catch (Exception e)
            {
                // On any failure the file is closed and a plain Exception carrying only the caught
                // exception's message is thrown, so callers see neither the caught type nor its
                // stack trace.
                var ex = e;
                string errorText = ex.Message;
                FileSystem.FileClose(z);
                throw (new Exception(errorText));
            }
        }
        //*
        // --------------------------------------
        // D E R   M O N A T S O U T P U T
        // der aufgerufene eigentliche output
        //*
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void SpectralMonsave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            // Writes the same monthly table as SpectralOutMon, tab-separated, to monsavename: a
            // header block, the settings text from SetHorMaxComm, the column header, a blank line,
            // rows 0 to 11, a blank line, row 12, a separator, the legend and the unit notes. Here
            // flneigdeg is a short compared with 0, and many parameters only pass through to
            // SetHorMaxComm or onlyXstationSv.
            short z = default, m;
            // Field separator for the header and data rows. Each of those rows is built as one
            // concatenated string, not as the multi-argument lines of SpectralOutMon.
            string ll = "\t";
            hourIndex = 0;
            try
            {
                z = checked((short)Microsoft.VisualBasic.FileSystem.FreeFile());
                FileSystem.FileOpen(z, monsavename, OpenMode.Output);
                // The header block is written first, then the settings text, both into file z
                // ahead of the table.
                PrintMonSaveHeader(z);
                // imp_ta is passed as -1 when true and 0 when false, the VB integer convention for
                // True and False, because the receiving parameter is a short.
                SetHorMaxComm(z, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(ClimateModel.globaldefinitions.imp_ta ? -1 : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                // As in SpectralOutMon, only SetBeginEndSign sees the passed stramonindex; UniGX
                // and onlyXstationSv get 4.
                stramonindex = 4;
                if (flneigdeg <= 0)
                {
                    FileSystem.PrintLine(z, ClimateModel.globaldefinitions.monname[13] + ll + ColumnPrefix + "Gh" + AltHorizontalSuffix + ll + ColumnPrefix + "Dh" + HorizonSuffix2 + ll + "Ta" + ll + "UVAc" + ll + "UVBc" + ll + "UVEc" + ll + "UVA" + ll + "UVB" + ll + "UVE" + ll + "UV-Index" + ll + "UVA diff" + ll + "UVB diff");
                }
                else
                {
                    FileSystem.PrintLine(z, ClimateModel.globaldefinitions.monname[13] + ll + ColumnPrefix + "Gh" + AltHorizontalSuffix + ll + ColumnPrefix + "Dh" + HorizonSuffix2 + ll + "Ta" + ll + "UVAc" + ll + "UVBc" + ll + "UVEc" + ll + "UVA" + ll + "UVB" + ll + "UVE" + ll + "UV-Index" + ll + "UVA incl" + ll + "UVB incl");
                }
                // Blank line between the column header and the first data row.
                FileSystem.PrintLine(z);
                for (m = 0; m <= 12; m++)
                {
                    if (flneigdeg <= 0)
                    {
                        // Same column values as in SpectralOutMon, joined by tabs into one string.
                        FileSystem.PrintLine(z, ClimateModel.globaldefinitions.monname[m] + ll + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)) + ll + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)) + ll + ClimateModel.MathHelpers.UniTX(ClimateModel.globaldefinitions.tti[m], tempindex) + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvam[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvem[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.Guvam[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvem[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(40f * ClimateModel.globaldefinitions.Guvemm[m], "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.duvam[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.duvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0"));
                    }
                    else
                    {
                        FileSystem.PrintLine(z, ClimateModel.globaldefinitions.monname[m] + ll + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)) + ll + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[m], m, stramonindex, (short)mn_output_calc.DaysPM(m)) + ll + ClimateModel.MathHelpers.UniTX(ClimateModel.globaldefinitions.tti[m], tempindex) + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvam[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.gcuvem[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.Guvam[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvbm[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvem[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(40f * ClimateModel.globaldefinitions.Guvemm[m], "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.Guvim[m], m, (short)mn_output_calc.DaysPM(m)), "0") + ll + Strings.Format(ClimateModel.MathHelpers.UnitWh(ClimateModel.globaldefinitions.guvibm[m], m, (short)mn_output_calc.DaysPM(m)), "0"));
                    }
                    // A blank line after index 11 sets row 12 apart from rows 0 to 11.
                    if (m == 11)
                    {
                        FileSystem.PrintLine(z);
                    }
                }
                // Separator, legend title and a blank line come before the legend entries.
                PrintMonSaveSeparator(z);
                FileSystem.PrintLine(z, Sprache_output.translateX("Leg_Legende"));
                FileSystem.PrintLine(z);
                // Legende raussuchen
                string legX;
                string legDh;
                string Ta;
                string UVAc;
                string UVBc;
                string UVEc;
                string UVA;
                string UVB;
                string UVE;
                string UVI;
                string UVAd;
                Ta = Sprache_output.translateX("chk_Lufttemp");
                // legX and legDh hold the Gh and Dh legend texts, looked up with the same keys
                // SpectralOutMon uses.
                legX = Sprache_output.translateX("Leg_H_Gh");
                legDh = Sprache_output.translateX("Leg_H_Dh");
                UVAc = Sprache_output.translateX("Leg_H_UVAc");
                UVBc = Sprache_output.translateX("Leg_H_UVBc");
                UVEc = Sprache_output.translateX("Leg_H_UVEc");
                UVA = Sprache_output.translateX("Leg_H_UVAa");
                UVB = Sprache_output.translateX("Leg_H_UVBa");
                UVE = Sprache_output.translateX("Leg_H_UVEa");
                UVI = Sprache_output.translateX("Leg_UVInd");
                if (flneigdeg <= 0)
                {
                    UVAd = Sprache_output.translateX("Leg_H_UVAd");
                }
                else
                {
                    UVAd = Sprache_output.translateX("Leg_H_UVAi");
                }
                // Ende Legende raussuchen
                FileSystem.PrintLine(z, FileSystem.TAB(0), ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", FileSystem.TAB(12), legX);
                FileSystem.PrintLine(z, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizonSuffix2 + ":", FileSystem.TAB(12), legDh);
                FileSystem.PrintLine(z, FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), Ta);
                FileSystem.PrintLine(z, FileSystem.TAB(0), "UVAc:", FileSystem.TAB(12), UVAc);
                FileSystem.PrintLine(z, FileSystem.TAB(0), "UVBc:", FileSystem.TAB(12), UVBc);
                FileSystem.PrintLine(z, FileSystem.TAB(0), "UVEc:", FileSystem.TAB(12), UVEc);
                FileSystem.PrintLine(z, FileSystem.TAB(0), "UVA:", FileSystem.TAB(12), UVA);
                FileSystem.PrintLine(z, FileSystem.TAB(0), "UVB:", FileSystem.TAB(12), UVB);
                FileSystem.PrintLine(z, FileSystem.TAB(0), "UVE:", FileSystem.TAB(12), UVE);
                FileSystem.PrintLine(z, FileSystem.TAB(0), "UV Index:", FileSystem.TAB(12), UVI);
                if (flneigdeg <= 0)
                {
                    FileSystem.PrintLine(z, FileSystem.TAB(0), "UVA diff:", FileSystem.TAB(12), UVAd);
                }
                else
                {
                    FileSystem.PrintLine(z, FileSystem.TAB(0), "UVA incl:", FileSystem.TAB(12), UVAd);
                }
                FileSystem.PrintLine(z);
                // Unit notes end the file. The radiation and temperature captions come from
                // translate rather than translateX.
                FileSystem.PrintLine(z, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine(z, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(z, "UV in [mWh/m²] ");
                // The file is closed before onlyXstationSv is handed the same path.
                FileSystem.FileClose(z);
                // The first argument is the literal 1, and the stramonindex passed here is 4, not
                // the caller's value.
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(ClimateModel.globaldefinitions.imp_ta ? -1 : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception e)
            {
                // Same error path as SpectralOutMon: close the file and rethrow only the message.
                var ex = e;
                string errorText = ex.Message;
                FileSystem.FileClose(z);
                throw (new Exception(errorText));
            }
        }
        //*
        // --------------------------------------
        // De Matrix Output
        //*
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void Matrixoutput(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, ClimateModel.mnd_class1.ParameterSet paramx, short strahlindex) // Name des Ausgabefiles
        {
            // Counts every hour of the 12 months into a grid of temperature rows by irradiance
            // columns. It then writes the grid transposed as tab-separated text: a header line of
            // temperature labels -20 to 44, then one line for each irradiance class 50 to 1300,
            // with every count multiplied by 60. The counting runs before the try block and before
            // any file is opened.
            string hs;
            short m, n, mm, dzahl;
            // minta is the top of the temperature range (45) and x the bottom (-20), so tlrow = 45
            // - (-20) + 1 = 66 rows, indices 0 to 65.
            short minta = 45;
            short x = -20;
            short yy = default;
            short tlrow = checked((short)(minta - x + 1));
            // Grid of boxed counts, 67 by 128. Only rows 0 to 65 and columns 0 to 126 are zeroed,
            // and only those are ever indexed, because m and n are clamped to those ranges.
            object[,] numy = new object[checked(tlrow + 1), 128];
            short g;
            // Every used cell starts as boxed 0, so the late-bound AddObject below adds to a
            // number rather than to null.
            var loopTo = checked((short)(tlrow - 1));
            for (m = 0; m <= loopTo; m = checked((short)(m + 1)))
            {
                g = 0;
                do
                {
                    numy[m, g] = 0;
                    g = checked((short)(g + 1));
                }
                while (g <= 126);
            }
            // mm runs over months 0 to 11, and tnr and sy are indexed with mm + 1.
            mm = 0;
            do
            {
                // Months 
                dzahl = checked((short)mn_output_calc.DaysPM(mm));
                // The shared dofy is set to the day within the month plus tnr[mm + 1, sy[mm + 1]];
                // ta, Gh and Gkh are then read at [dofy, h] for hours 0 to 23.
                for (short dd = 0; dd <= dzahl - 1; dd++)
                {
                    // Days 
                    ClimateModel.globaldefinitions.dofy = checked((short)(dd + ClimateModel.globaldefinitions.tnr[mm + 1, ClimateModel.globaldefinitions.sy[mm + 1]]));
                    // Temperature row: Int(Round(ta, 1) + 0.501 + 20 + 1) rounds to the nearest
                    // degree and offsets by 21. For example, ta 10.0 gives Int(31.501) = 31, ta
                    // 9.4 gives Int(30.901) = 30, and ta -20 gives 1; row m is later labelled m -
                    // 21.
                    for (short h = 0, loopTo1 = checked((short)(24 - 1)); h <= loopTo1; h = checked((short)(h + 1)))
                    {
                        // Hours
                        m = checked((short)Conversion.Int(Math.Round(ClimateModel.globaldefinitions.ta[ClimateModel.globaldefinitions.dofy, h], 1) + 0.501 - x + 1d));
                        // Temperatures below about -20.5 land in row 0, which is never printed.
                        // Those from about 44.5 up are clamped into row 65, labelled 44.
                        if (m < 0)
                        {
                            m = 0;
                        }
                        if (m > checked(tlrow - 1))
                        {
                            m = checked((short)(tlrow - 1));
                        }
                        // Hours whose rounded Gh is below 45 go to column 0, which is never
                        // printed. This threshold always tests Gh, even when Gkh supplies the
                        // value below.
                        if (Math.Round(ClimateModel.globaldefinitions.Gh[ClimateModel.globaldefinitions.dofy, h]) >= 45d)
                        {
                            // ghmin
                            if (flneigdeg <= 0f)
                            {
                                // Gkh is binned only when flneigdeg is zero or negative and shf is
                                // set; every other case bins Gh.
                                if (shf)
                                {
                                    // Column: (Round(G) + 5.01 - 40) / 10, truncated by the cast.
                                    // For example, G 45 gives 1.001 → 1 (label 50), G 94 gives
                                    // 5.901 → 5 (label 90), and G 95 gives 6.001 → 6 (label 100).
                                    // A Gkh below 45 can give a negative value, which is clamped
                                    // to 0 below.
                                    n = checked((short)((Math.Round(ClimateModel.globaldefinitions.Gkh[ClimateModel.globaldefinitions.dofy, h]) + 5.01 - 40d) / 10d));
                                }
                                else
                                {
                                    n = checked((short)((Math.Round(ClimateModel.globaldefinitions.Gh[ClimateModel.globaldefinitions.dofy, h]) + 5.01 - 40d) / 10d));
                                }
                            }
                            else
                            {
                                n = checked((short)((Math.Round(ClimateModel.globaldefinitions.Gh[ClimateModel.globaldefinitions.dofy, h]) + 5.01 - 40d) / 10d));
                            }
                        }
                        else
                        {
                            n = 0;
                        }
                        // Irradiance from a rounded 1295 up is held in column 126, labelled 1300.
                        if (n > 126)
                        {
                            n = 126;
                        }
                        if (n < 0)
                        {
                            n = 0;
                        }
                        // Late-bound object addition increments the boxed count in the cell.
                        numy[m, n] = Microsoft.VisualBasic.CompilerServices.Operators.AddObject(numy[m, n], 1);
                    } // Hours
                } // Days
                mm = checked((short)(mm + 1));
            } // Months
            while (mm <= 11);
            try
            {
                yy = checked((short)Microsoft.VisualBasic.FileSystem.FreeFile());
                FileSystem.FileOpen((int)yy, hoursavename, OpenMode.Output);
                hourIndex = 0;
                string eex = "\t";
                hs = "Ta Min = " + mn_output_calc.KoTrm(x, 1) + " Ta Max = " + mn_output_calc.KoTrm(minta, 1);
                // The header line starts empty, so after the tabs its first cell sits above the
                // irradiance labels of the lines below.
                hs = "";
                short loopTo2 = checked((short)(tlrow - 1));
                // Header cells for rows 1 to 65, labelled m + x - 1, which gives -20 to 44; row 0
                // is left out.
                for (m = 1; m <= loopTo2; m = checked((short)(m + 1)))
                {
                    hs = hs + eex + Strings.Format(checked((short)((short)(m + x) - 1)), "0");
                }

                FileSystem.PrintLine(yy, hs);
                // One output line for each irradiance column n = 1 to 126, labelled n * 10 + 40,
                // which gives 50 to 1300; column 0 is left out.
                n = 1;
                do
                {
                    hs = Strings.Format(checked((short)(n * 10 + 40)), "0");
                    short loopTo3 = checked((short)(tlrow - 1));
                    for (m = 1; m <= loopTo3; m = checked((short)(m + 1)))
                    {
                        // Each cell is the count for temperature row m in this irradiance column,
                        // multiplied by 60 through late-bound arithmetic and printed as a whole
                        // number; for example, 3 hours give 180.
                        hs = hs + eex + Strings.Format(Microsoft.VisualBasic.CompilerServices.Operators.MultiplyObject(numy[m, n], 60), "0");
                    }
                    FileSystem.PrintLine(yy, hs);
                    n = checked((short)(n + 1));
                }
                while (n <= 126);
                // Closing on the normal path releases the file number before returning.
                FileSystem.FileClose(yy);
            }
            catch (Exception e)
            {
                // Any failure while writing closes the file and rethrows a plain Exception holding
                // only the caught exception's message.
                var ex0 = e;
                string errorText = ex0.Message;
                FileSystem.FileClose(yy);
                throw (new Exception(errorText));
            }
        }
    }
}
