/*
 * Writes monthly summary text files in two layouts, read from the monthly arrays in
 * globaldefinitions: IDAICE_MonSave writes one table and TMY3MonSave writes two. Each method gets
 * a VB file number, writes the common header through PrintMonSaveHeader, SetHorMaxComm and
 * SetBeginEndSign, then writes tab-delimited tables of 13 rows, a translated legend and unit
 * lines. The shf flag chooses which radiation arrays and legend texts are used. The file is closed
 * before onlyXstationSv is called with the same file name. Any exception closes the file number
 * and is rethrown as a plain Exception that keeps only the message.
 */
using System;
using ClimateModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Of its many parameters, only some are read here: most pass straight on to SetHorMaxComm
        /// and onlyXstationSv, and shf also picks the radiation columns and legend. The import flag
        /// for air temperature is taken from globaldefinitions.imp_ta, not from taimp.
        /// </summary>
        public static void IDAICE_MonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            string tmp;
            string delim = "\t";
            short filnummsv = 0;
            try
            {
                // FreeFile returns the next unused VB file number. The checked cast throws
                // OverflowException if that number does not fit in a short, and the catch block
                // handles that like any other failure.
                filnummsv = checked((short)FileSystem.FreeFile());
                // OpenMode.Output creates the file or overwrites an existing one, so each call
                // writes the summary from scratch.
                FileSystem.FileOpen(filnummsv, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                // The header, the settings comment and the begin/end markers go out in this order,
                // ahead of any table, so each must follow the call before it.
                PrintMonSaveHeader(filnummsv);
                // The boolean imp_ta is passed as a short, -1 for true and 0 for false, in the
                // Visual Basic style for True.
                SetHorMaxComm(filnummsv, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(globaldefinitions.imp_ta ? -1 : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                // Element 13 of monname is the heading of the name column, while elements 0 to 12
                // label the rows. Bn and Dh get ColumnPrefix and HorizontalSuffix so their
                // headings match the legend lines written later.
                tmp = globaldefinitions.monname[13] + delim + "Ta" + delim + "Rh" + delim + "FFE" + delim + "FFN" + delim + ColumnPrefix + "Bn" + HorizontalSuffix + delim + ColumnPrefix + "Dh" + HorizontalSuffix;
                FileSystem.PrintLine(filnummsv, tmp);
                FileSystem.PrintLine(filnummsv);
                // With shf set, the last two columns come from BmhMonth and dhhmonth; otherwise
                // from BmMonth and DhMonth. The other columns are the same in both branches.
                if (shf)
                {
                    // The loop runs over indices 0 to 12, 13 rows in all.
                    for (short i = 0, loopTo = checked((short)12); i <= loopTo; i++)
                    {
                        // A blank line is written just before row 12, which sets that row apart
                        // from rows 0 to 11.
                        if (i == 12)
                        {
                            FileSystem.PrintLine(filnummsv);
                        }

                        // The second argument to KoTrm is 1 for Ta, FFE and FFN and 0 for Rh and
                        // the radiation columns, so each column is formatted its own way.
                        tmp = globaldefinitions.monname[i] + delim + mn_output_calc.KoTrm(globaldefinitions.tti[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.rhi[i], 0) + delim + mn_output_calc.KoTrm(globaldefinitions.ffei[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.ffni[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.BmhMonth[i], 0) + delim + mn_output_calc.KoTrm(globaldefinitions.dhhmonth[i], 0);
                        FileSystem.PrintLine(filnummsv, tmp);
                    }
                }
                else
                {
                    for (short i = 0, loopTo1 = checked((short)12); i <= loopTo1; i++)
                    {
                        if (i == 12)
                        {
                            FileSystem.PrintLine(filnummsv);
                        }

                        // Same as the shf branch except that the radiation columns read BmMonth
                        // and DhMonth.
                        tmp = globaldefinitions.monname[i] + delim + mn_output_calc.KoTrm(globaldefinitions.tti[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.rhi[i], 0) + delim + mn_output_calc.KoTrm(globaldefinitions.ffei[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.ffni[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.BmMonth[i], 0) + delim + mn_output_calc.KoTrm(globaldefinitions.DhMonth[i], 0);
                        FileSystem.PrintLine(filnummsv, tmp);
                    }
                }

                // Three blank lines separate the table from the legend.
                FileSystem.PrintLine(filnummsv);
                FileSystem.PrintLine(filnummsv);
                FileSystem.PrintLine(filnummsv);
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Leg_Legende"));
                // Legend texts are looked up with translateX and the section titles with
                // translate. All texts are read before any legend line is printed.
                string H_DhhorX = Sprache_output.translateX("Leg_H_Dhhor");
                string H_DhX = Sprache_output.translateX("Leg_H_Dh");
                string H_BnhorX = Sprache_output.translateX("Leg_H_Bnhor");
                string H_BnX = Sprache_output.translateX("Leg_H_Bn");
                string FFEX = Sprache_output.translateX("param_FFE");
                string FFNX = Sprache_output.translateX("param_FFN");
                string TaX = Sprache_output.translateX("chk_Lufttemp");
                string RHX = Sprache_output.translateX("chk_RH");
                FileSystem.PrintLine(filnummsv);
                // TAB(n) moves the print position to column n, so labels start at 1 and their
                // texts at 8. A second label/text pair on the same line starts at 40 and 48.
                FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "Ta:", FileSystem.TAB(8), TaX, FileSystem.TAB(40), "RH:", FileSystem.TAB(48), RHX);
                FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "FFE:", FileSystem.TAB(8), FFEX, FileSystem.TAB(40), "FFN:", FileSystem.TAB(48), FFNX);
                // The radiation legend follows the same shf choice as the table, so the horizontal
                // descriptions go with the BmhMonth/dhhmonth columns. Its labels reuse
                // ColumnPrefix and HorizontalSuffix to match the header.
                if (shf)
                {
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), ColumnPrefix + "Bn" + HorizontalSuffix + ":", FileSystem.TAB(12), H_BnhorX);
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), ColumnPrefix + "Dh" + HorizontalSuffix + ":", FileSystem.TAB(12), H_DhhorX);
                }
                else
                {
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), ColumnPrefix + "Bn" + HorizontalSuffix + ":", FileSystem.TAB(12), H_BnX);
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), ColumnPrefix + "Dh" + HorizontalSuffix + ":", FileSystem.TAB(12), H_DhX);
                }

                FileSystem.PrintLine(filnummsv);
                // The unit lines state radiation in W/m², unlike TMY3MonSave, which states kWh/m².
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Strahlungin") + "  [W/m²]");
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                // The file is closed here, before onlyXstationSv, which gets the file name
                // (monsavename) rather than the file number.
                FileSystem.FileClose(filnummsv);
                // The leading 1 and the last argument, stramonindex, are passed along with the
                // quality and settings values. This call runs only when everything above has
                // succeeded.
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(globaldefinitions.imp_ta ? -1 : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception in the Visual Basic Err object before the
                // rethrow.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                string text = ex2.Message;
                // Closing the file number here means a failure partway through does not leave the
                // file open. It also runs when the failure comes from onlyXstationSv, after the
                // normal close.
                FileSystem.FileClose(filnummsv);
                // Only the message is kept: the new Exception has no inner exception, and its type
                // and stack trace come from here.
                throw new Exception(text);
            }
        }

        /// <summary>
        /// Same structure as IDAICE_MonSave, but it writes two tables: radiation, luminance and N
        /// first, then temperature, humidity, pressure, wind, snow, rain, aod and albedo.
        /// </summary>
        public static void TMY3MonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            string delim = "\t";
            string line;
            short filnummsv = 0;
            try
            {
                filnummsv = checked((short)FileSystem.FreeFile());
                FileSystem.FileOpen(filnummsv, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                PrintMonSaveHeader(filnummsv);
                SetHorMaxComm(filnummsv, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(globaldefinitions.imp_ta ? -1 : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                FileSystem.PrintLine(filnummsv);
                // The Dh heading uses HorizontalTag3 where Gh and Bn use HorizontalSuffix. Lg, Ld
                // and N carry no prefix.
                line = globaldefinitions.monname[13] + delim + ColumnPrefix + "Gh" + HorizontalSuffix + delim + ColumnPrefix + "Bn" + HorizontalSuffix + delim + ColumnPrefix + "Dh" + HorizontalTag3 + delim + "Lg" + delim + "Ld" + delim + "N";
                FileSystem.PrintLine(filnummsv, line);
                FileSystem.PrintLine(filnummsv);
                // As in IDAICE_MonSave, rows 0 to 12 are written and row 12 is set off by a blank
                // line.
                for (short i = 0, loopTo = checked((short)12); i <= loopTo; i++)
                {
                    if (i == 12)
                    {
                        FileSystem.PrintLine(filnummsv);
                    }

                    if (shf)
                    {
                        // UniGX gets each monthly radiation value with its month index,
                        // stramonindex and the day count from DaysPM. The checked cast throws if
                        // DaysPM returns more than a short can hold. Lg, Ld and N are rounded to
                        // whole numbers by the "0" format.
                        line = globaldefinitions.monname[i] + delim + MathHelpers.UniGX(globaldefinitions.ghhmonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(i))) + delim + MathHelpers.UniGX(globaldefinitions.BmhMonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(i))) + delim + MathHelpers.UniGX(globaldefinitions.dhhmonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(i))) + delim + Strings.Format(globaldefinitions.ghlumm[i], "0") + delim + Strings.Format(globaldefinitions.dhlumm[i], "0") + delim + Strings.Format(globaldefinitions.bgi[i], "0");
                        FileSystem.PrintLine(filnummsv, line);
                    }
                    else
                    {
                        // Without shf, global radiation comes from ghi instead of ghhmonth, and Bn
                        // and Dh from BmMonth and DhMonth. The luminance and N columns are the
                        // same in both branches.
                        line = globaldefinitions.monname[i] + delim + MathHelpers.UniGX(globaldefinitions.ghi[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(i))) + delim + MathHelpers.UniGX(globaldefinitions.BmMonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(i))) + delim + MathHelpers.UniGX(globaldefinitions.DhMonth[i], i, stramonindex, checked((short)mn_output_calc.DaysPM(i))) + delim + Strings.Format(globaldefinitions.ghlumm[i], "0") + delim + Strings.Format(globaldefinitions.dhlumm[i], "0") + delim + Strings.Format(globaldefinitions.bgi[i], "0");
                        FileSystem.PrintLine(filnummsv, line);
                    }
                }

                // The second table does not depend on shf, so its columns are the same for both
                // settings.
                PrintSeparator(filnummsv);
                line = globaldefinitions.monname[13] + delim + "Ta" + delim + "Td" + delim + "RH" + delim + "p" + delim + "DD" + delim + "FF" + delim + "Snd" + delim + "RR" + delim + "aod" + delim + "albedo";
                FileSystem.PrintLine(filnummsv, line);
                FileSystem.PrintLine(filnummsv);
                for (short i = 0, loopTo1 = checked((short)12); i <= loopTo1; i++)
                {
                    if (i == 12)
                    {
                        FileSystem.PrintLine(filnummsv);
                    }

                    // RH, p and DD are rounded to integers by Strings.Format. The other columns go
                    // through KoTrm with arguments 1, 1, 1, 1, 0, 3 and 2, from Ta through albedo.
                    line = globaldefinitions.monname[i] + delim + mn_output_calc.KoTrm(globaldefinitions.tti[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.tdi[i], 1) + delim + Strings.Format(globaldefinitions.rhi[i], "0") + delim + Strings.Format(globaldefinitions.ppi[i], "0") + delim + Strings.Format(globaldefinitions.ddi[i], "0") + delim + mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.snowmon[i], 1) + delim + mn_output_calc.KoTrm(globaldefinitions.rri[i], 0) + delim + mn_output_calc.KoTrm(globaldefinitions.aotdbi[i], 3) + delim + mn_output_calc.KoTrm(globaldefinitions.rho[i], 2);
                    FileSystem.PrintLine(filnummsv, line);
                }

                // This separator comes from PrintMonSaveSeparator, while the one between the
                // tables comes from PrintSeparator.
                PrintMonSaveSeparator(filnummsv);
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Leg_Legende"));
                string H_GhX = Sprache_output.translateX("Leg_H_Gh");
                string H_GhhorX = Sprache_output.translateX("Leg_H_Ghhor");
                string H_DhX = Sprache_output.translateX("Leg_H_Dh");
                string H_DhhorX = Sprache_output.translateX("Leg_H_Dhhor");
                string H_BnX = Sprache_output.translateX("Leg_H_Bn");
                string H_BnhorX = Sprache_output.translateX("Leg_H_Bnhor");
                string WindRX = Sprache_output.translateX("chk_WindR");
                string WindgX = Sprache_output.translateX("chk_Windg");
                string TaupTempX = Sprache_output.translateX("chk_TaupTemp");
                string RHX = Sprache_output.translateX("chk_RH");
                string BEWX = Sprache_output.translateX("chk_BEW");
                string LuftDrX = Sprache_output.translateX("chk_LuftDr");
                string TaX = Sprache_output.translateX("chk_Lufttemp");
                string GHLumX = Sprache_output.translateX("chk_GHlum");
                string DHLumX = Sprache_output.translateX("chk_DHlum");
                string RRX = Sprache_output.translateX("param_RR");
                // The radiation legend labels here are fixed strings and do not use ColumnPrefix;
                // only their descriptions switch with shf.
                if (shf)
                {
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "H_Ghhor:", FileSystem.TAB(12), H_GhhorX);
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "H_Bhhor:", FileSystem.TAB(12), H_BnhorX);
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "H_Dhhor:", FileSystem.TAB(12), H_DhhorX);
                }
                else
                {
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "H_Gh:", FileSystem.TAB(12), H_GhX);
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "H_Bn:", FileSystem.TAB(12), H_BnX);
                    FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "H_Dh:", FileSystem.TAB(12), H_DhX);
                }

                // Legend entries go in pairs on one line where both fit: left label at 1 with its
                // text at 12, right label at 40 with its text at 48.
                FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "N:", FileSystem.TAB(12), BEWX);
                FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "Lg:", FileSystem.TAB(12), GHLumX, FileSystem.TAB(40), "Ld:", FileSystem.TAB(48), DHLumX);
                FileSystem.PrintLine(filnummsv);
                FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "Ta:", FileSystem.TAB(12), TaX, FileSystem.TAB(40), "RH:", FileSystem.TAB(48), RHX);
                FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "Td:", FileSystem.TAB(12), TaupTempX, FileSystem.TAB(40), "DD:", FileSystem.TAB(48), WindRX);
                FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "FF:", FileSystem.TAB(12), WindgX, FileSystem.TAB(40), "p:", FileSystem.TAB(48), LuftDrX);
                // The snow-depth text is looked up by the key "Snow depth" both here and in the
                // unit line below.
                FileSystem.PrintLine(filnummsv, FileSystem.TAB(1), "Snd:", FileSystem.TAB(12), Sprache_output.translateX("Snow depth"), FileSystem.TAB(40), "RR:", FileSystem.TAB(48), RRX);
                FileSystem.PrintLine(filnummsv);
                // Radiation is stated in kWh/m² here, unlike the W/m² of IDAICE_MonSave.
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Druckin") + "  [hPa]");
                FileSystem.PrintLine(filnummsv, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                FileSystem.PrintLine(filnummsv, Sprache_output.translateX("Snow depth") + " in [mm]");
                // As in IDAICE_MonSave, the file is closed before onlyXstationSv is called with
                // its name.
                FileSystem.FileClose(filnummsv);
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(globaldefinitions.imp_ta ? -1 : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                // Same handling as in IDAICE_MonSave: the file number is closed, and only the
                // message goes into the new Exception.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                string text = ex2.Message;
                FileSystem.FileClose(filnummsv);
                throw new Exception(text);
            }
        }
    }
}
