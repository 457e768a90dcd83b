/*
 * Writes two monthly summary files for a station from the shared arrays in globaldefinitions.
 * TRYMonsave writes a tab-separated table of cloud, wind, precipitation and pressure, a second
 * table of temperature, humidity and radiation, and a translated legend. It then passes the closed
 * file's name to onlyXstationSv. LESOOutMon writes a semicolon-separated table of temperature,
 * wind and five irradiation series. Under one condition it first overwrites tti, ghi and MonGkHel
 * from the sia_dry table. Each method opens its file on a FreeFile handle and closes it on success
 * and on failure.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using DORLATRA.Shared.DataLayer;
using ClimateModel;

namespace mn7_output
{
    internal static partial class OutPut3
    {

        /// <summary>
        /// The method takes many flags and settings but mostly forwards them to SetHorMaxComm and
        /// onlyXstationSv. The table values themselves come from globaldefinitions, so those arrays
        /// must be filled before this is called.
        /// </summary>
        public static void TRYMonsave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag,
            short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg,
            short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra,
            short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip,
            float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf,
            short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            // Every column in both tables is separated by this tab.
            string aa = "\t";
            short NFile = 0;

            try
            {
                // The checked cast throws if the free handle number does not fit in a short, and
                // the catch block then tries to close that handle.
                NFile = checked((short)FileSystem.FreeFile());
                FileSystem.FileOpen(NFile, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);

                // The imported-temperature flag is passed as a VB-style short, so true becomes -1
                // and false becomes 0; the same conversion is repeated for onlyXstationSv below.
                SetHorMaxComm(NFile, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(globaldefinitions.imp_ta ? -1 : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
                // Runs after the file header is written and before any column headings or values
                // are printed.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                // monname[13] heads the month-name column and is never used as a data row, since
                // the loops below stop at index 12.
                FileSystem.PrintLine(NFile, globaldefinitions.monname[13] + aa + "N" + aa + "DD" + aa + "FF" + aa + "FFv" + aa + "RR" + aa + "p");
                FileSystem.PrintLine(NFile);

                // Indices 0 to 11 give twelve rows and index 12 gives a thirteenth row, so each
                // table has 13 lines.
                short j = 0;
                do
                {
                    // A blank line sets row 12 apart from the twelve rows above it.
                    if (j == 12)
                    {
                        FileSystem.PrintLine(NFile);
                    }

                    // FFv is FF scaled by 0.97, so an ffi of 3.0 gives 2.91 before KoTrm formats
                    // it with the same second argument of 1 as FF. N, DD, RR and p are formatted
                    // with "0" and so have no decimals.
                    FileSystem.PrintLine(NFile, globaldefinitions.monname[j] + aa + Strings.Format(globaldefinitions.bgi[j], "0") + aa + Strings.Format(globaldefinitions.ddi[j], "0") + aa + mn_output_calc.KoTrm(globaldefinitions.ffi[j], 1) + aa + mn_output_calc.KoTrm((float)(0.97 * globaldefinitions.ffi[j]), 1) + aa + Strings.Format(globaldefinitions.rri[j], "0") + aa + Strings.Format(globaldefinitions.ppi[j], "0"));

                    j = (short)unchecked(j + 1);
                }
                while (j <= 12);

                PrintSeparator(NFile);
                // Column headings for the Bh and Dh columns are built from the ColumnPrefix,
                // HorizontalSuffix and HorizontalTag3 members.
                FileSystem.PrintLine(NFile, globaldefinitions.monname[13] + aa + "Ta" + aa + "Rh" + aa + ColumnPrefix + "Bh" + HorizontalSuffix + aa + ColumnPrefix + "Dh" + HorizontalTag3 + aa + "Lg" + aa + "Lup" + aa + "Lin");
                FileSystem.PrintLine(NFile);

                j = 0;
                do
                {
                    if (j == 12)
                    {
                        FileSystem.PrintLine(NFile);
                    }

                    // shf decides which diffuse series fills the Dh column: dhhmonth when it is
                    // set, DhMonth otherwise. Every other column is the same in both branches.
                    if (shf)
                    {
                        // UniGX receives the month index, stramonindex and the day count from
                        // DaysPM, so how these radiation values are scaled depends on all three.
                        FileSystem.PrintLine(NFile, globaldefinitions.monname[j] + aa + mn_output_calc.KoTrm(globaldefinitions.tti[j], 1) + aa + mn_output_calc.KoTrm(globaldefinitions.rhi[j], 1) + aa + MathHelpers.UniGX(globaldefinitions.bkmonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)) + aa + MathHelpers.UniGX(globaldefinitions.dhhmonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)) + aa + Strings.Format(globaldefinitions.ghlumm[j], "0") + aa + MathHelpers.UniGX(globaldefinitions.irdmon[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)) + aa + MathHelpers.UniGX(globaldefinitions.irumon[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)));
                    }
                    else
                    {
                        FileSystem.PrintLine(NFile, globaldefinitions.monname[j] + aa + mn_output_calc.KoTrm(globaldefinitions.tti[j], 1) + aa + mn_output_calc.KoTrm(globaldefinitions.rhi[j], 1) + aa + MathHelpers.UniGX(globaldefinitions.bkmonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)) + aa + MathHelpers.UniGX(globaldefinitions.DhMonth[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)) + aa + Strings.Format(globaldefinitions.ghlumm[j], "0") + aa + MathHelpers.UniGX(globaldefinitions.irdmon[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)) + aa + MathHelpers.UniGX(globaldefinitions.irumon[j], j, stramonindex, (short)mn_output_calc.DaysPM(j)));
                    }

                    j = (short)unchecked(j + 1);
                }
                while (j <= 12);

                // The legend strings below are fetched one by one and then laid out in fixed TAB
                // columns.
                PrintMonSaveSeparator(NFile);
                FileSystem.PrintLine(NFile, Sprache_output.translate("Leg_Legende"));
                string s21 = Sprache_output.translateX("Leg_H_Gh");
                string s22 = Sprache_output.translateX("Leg_H_Ghhor");
                string s4 = Sprache_output.translateX("Leg_H_Dh");
                string s3 = Sprache_output.translateX("Leg_H_Dhhor");
                string s5 = Sprache_output.translateX("Leg_H_Bh");
                string s42 = Sprache_output.translateX("Leg_H_Bhhor");
                string ws12 = Sprache_output.translateX("chk_WindR");
                string ws5 = Sprache_output.translateX("chk_Windg");
                string taup = Sprache_output.translateX("chk_TaupTemp");
                string rhl = Sprache_output.translateX("chk_RH");
                string bd = Sprache_output.translateX("chk_BEW");
                string dr = Sprache_output.translateX("chk_LuftDr");
                string taa = Sprache_output.translateX("chk_Lufttemp");
                string gl_l = Sprache_output.translateX("chk_GHlum");
                string lin_l = Sprache_output.translateX("Leg_H_Lin");
                string lio_l = Sprache_output.translateX("Leg_H_Lup");
                string er = Sprache_output.translateX("param_RR");


                // TAB(12) and TAB(48) align each description, and TAB(40) starts a second short
                // label on the same line.
                FileSystem.PrintLine(NFile, FileSystem.TAB(0), "N:", FileSystem.TAB(12), bd, FileSystem.TAB(40), "DD:", FileSystem.TAB(48), ws12);
                FileSystem.PrintLine(NFile, FileSystem.TAB(0), "FF:", FileSystem.TAB(12), ws5 + " ( ,v: vector)");
                FileSystem.PrintLine(NFile, FileSystem.TAB(0), "RR:", FileSystem.TAB(12), er, FileSystem.TAB(40), "p:", FileSystem.TAB(48), dr);
                FileSystem.PrintLine(NFile, FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), taa, FileSystem.TAB(40), "Rh:", FileSystem.TAB(48), rhl);
                // The legend follows the same shf choice as the Dh column, so the labels match the
                // series that was printed.
                if (shf)
                {
                    FileSystem.PrintLine(NFile, FileSystem.TAB(0), "H_Bhhor:", FileSystem.TAB(12), s42);
                    FileSystem.PrintLine(NFile, FileSystem.TAB(0), "H_Dhhor:", FileSystem.TAB(12), s3);
                }
                else
                {
                    FileSystem.PrintLine(NFile, FileSystem.TAB(0), "H_Bh:", FileSystem.TAB(12), s5);
                    FileSystem.PrintLine(NFile, FileSystem.TAB(0), "H_Dh:", FileSystem.TAB(12), s4);
                }

                FileSystem.PrintLine(NFile, FileSystem.TAB(0), "Lg:", FileSystem.TAB(12), gl_l);
                FileSystem.PrintLine(NFile, FileSystem.TAB(0), "Lup:", FileSystem.TAB(12), lio_l);
                FileSystem.PrintLine(NFile, FileSystem.TAB(0), "Lin:", FileSystem.TAB(12), lin_l);
                FileSystem.PrintLine(NFile);
                FileSystem.PrintLine(NFile, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine(NFile, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine(NFile, Sprache_output.translate("Druckin") + "  [hPa]");
                FileSystem.PrintLine(NFile, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                FileSystem.PrintLine(NFile, Sprache_output.translate("Niederschlin") + "  [mm]");
                FileSystem.PrintLine(NFile, Sprache_output.translate("luxin") + "  [lux]");
                // The file is closed before onlyXstationSv is called with its name, so that call
                // runs on the finished file.
                FileSystem.FileClose(NFile);
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(globaldefinitions.imp_ta ? -1 : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                // Only the message is kept: the rethrown exception is a plain Exception, so the
                // original exception type and stack trace do not reach the caller.
                var ProjectError = ex;
                string ProjectError2 = ex.Message;
                FileSystem.FileClose(NFile);
                throw new Exception(ProjectError2);
            }
        }

        /// <summary>
        /// Writes a semicolon-separated monthly table to monsavename. taminsia is passed by value,
        /// so a value read from the database only changes the "Ta Min" line in this file.
        /// </summary>
        public static void LESOOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename, short styp, string skuerzel, short fix_albedo, float taminsia)
        {
            short i;
            short vQ = 0;

            try
            {
                vQ = checked((short)FileSystem.FreeFile());
                FileSystem.FileOpen(vQ, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);

                // With the non-short-circuit & all three tests are always evaluated. The sia_dry
                // values are loaded only for styp 1, a short name ending in "DN" (binary compare)
                // and a fix_albedo of -999.
                if (styp == 1 & Operators.CompareString(Strings.Right(skuerzel, 2), "DN", false) == 0 & fix_albedo == -999)
                {
                    try
                    {
                        var sqlStatement = "SELECT * FROM sia_dry";
                        DataTable dt = dbHelper.GetDataTable(sqlStatement, "data");

                        // Single quotes in the short name are doubled so that the name stays a
                        // single string literal inside the DataTable filter expression.
                        string filterExpression = "Kuerzel = '" + skuerzel.Replace("'", "''") + "'";
                        string sortExpression = "Kuerzel DESC";
                        DataRow[] dtr = dt.Select(filterExpression, sortExpression, DataViewRowState.CurrentRows);

                        // If no row matches, the globals keep whatever values they already had,
                        // and the table is written from them.
                        if (dtr.Length > 0)
                        {
                            // Slot 12 of each of the five MonGkHel series is cleared because it
                            // collects the sum of the monthly values in the loop.
                            globaldefinitions.MonGkHel[0, 12] = 0f;
                            globaldefinitions.MonGkHel[1, 12] = 0f;
                            globaldefinitions.MonGkHel[2, 12] = 0f;
                            globaldefinitions.MonGkHel[3, 12] = 0f;
                            globaldefinitions.MonGkHel[4, 12] = 0f;
                            i = 0;
                            do
                            {
                                // The row holds consecutive blocks spaced 13 columns apart from
                                // offset 2. For i = 0 these are columns 2, 15, 28, 41, 54 and 67:
                                // tti, then the block that fills both ghi and MonGkHel row 0, then
                                // MonGkHel rows 1 to 4.
                                globaldefinitions.tti[i] = Conversions.ToSingle(dtr[0][2 + i]);
                                globaldefinitions.ghi[i] = Conversions.ToSingle(dtr[0][2 + i + 13]);
                                globaldefinitions.MonGkHel[0, i] = Conversions.ToSingle(dtr[0][2 + i + 13]);
                                globaldefinitions.MonGkHel[1, i] = Conversions.ToSingle(dtr[0][2 + i + 26]);
                                globaldefinitions.MonGkHel[2, i] = Conversions.ToSingle(dtr[0][2 + i + 39]);
                                globaldefinitions.MonGkHel[3, i] = Conversions.ToSingle(dtr[0][2 + i + 52]);
                                globaldefinitions.MonGkHel[4, i] = Conversions.ToSingle(dtr[0][2 + i + 65]);
                                globaldefinitions.MonGkHel[0, 12] += globaldefinitions.MonGkHel[0, i];
                                globaldefinitions.MonGkHel[1, 12] += globaldefinitions.MonGkHel[1, i];
                                globaldefinitions.MonGkHel[2, 12] += globaldefinitions.MonGkHel[2, i];
                                globaldefinitions.MonGkHel[3, 12] += globaldefinitions.MonGkHel[3, i];
                                globaldefinitions.MonGkHel[4, 12] += globaldefinitions.MonGkHel[4, i];

                                i = (short)unchecked(i + 1);
                            }
                            while (i <= 11);

                            // Dividing the sums by 12 turns slot 12 into the plain average of the
                            // twelve monthly values. For example, monthly values that sum to 600
                            // give 50.
                            globaldefinitions.MonGkHel[0, 12] /= 12f;
                            globaldefinitions.MonGkHel[1, 12] /= 12f;
                            globaldefinitions.MonGkHel[2, 12] /= 12f;
                            globaldefinitions.MonGkHel[3, 12] /= 12f;
                            globaldefinitions.MonGkHel[4, 12] /= 12f;
                            // The column is looked up by its name "ttmink" rather than by
                            // position.
                            taminsia = Conversions.ToSingle(dtr[0]["ttmink"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        var ProjectError = ex;
                        // Any failure while reading the database or converting a value is
                        // swallowed here. Values already copied before the failure stay in the
                        // globals, and the file is still written.
                        ProjectData.ClearProjectError();
                    }
                }

                // The first heading line names the columns and the second line gives their units.
                FileSystem.PrintLine(vQ, globaldefinitions.monname[13], ";", "Ta", ";", "Rh", ";", "FF", ";", ColumnPrefix + "H_GH" + HorizontalSuffix, ";", ColumnPrefix + "H_GHS" + HorizontalSuffix, ";", ColumnPrefix + "H_GHE" + HorizontalSuffix, ";", ColumnPrefix + "H_GHW" + HorizontalSuffix, ";", ColumnPrefix + "H_GHN" + HorizontalSuffix, ";", "HGT20/12");
                FileSystem.PrintLine(vQ, "", ";", "[C]", ";", "[%]", ";", "[m/s]", ";", "[MJ/s]", ";", "[MJ/m2]", ";", "[MJ/m2]", ";", "[MJ/m2]", ";", "[MJ/m2]", ";", "[C]");
                i = 0;
                do
                {
                    // The radiation columns print MonGkHel rows in the order 0, 2, 1, 3, 4 under
                    // H_GH, H_GHS, H_GHE, H_GHW and H_GHN. Each value is converted by UnitMJm2m1
                    // using the month index and its DaysPM day count. Row 12 is written in the
                    // same way as the months.
                    FileSystem.PrintLine(vQ, globaldefinitions.monname[i], ";", mn_output_calc.KoTrm(globaldefinitions.tti[i], 1), ";", Strings.Format(globaldefinitions.rhi[i], "0"), ";", mn_output_calc.KoTrm(globaldefinitions.ffi[i], 1), ";", Strings.Format(MathHelpers.UnitMJm2m1(globaldefinitions.MonGkHel[0, i], i, (short)mn_output_calc.DaysPM(i)), "0"), ";", Strings.Format(MathHelpers.UnitMJm2m1(globaldefinitions.MonGkHel[2, i], i, (short)mn_output_calc.DaysPM(i)), "0"), ";", Strings.Format(MathHelpers.UnitMJm2m1(globaldefinitions.MonGkHel[1, i], i, (short)mn_output_calc.DaysPM(i)), "0"), ";", Strings.Format(MathHelpers.UnitMJm2m1(globaldefinitions.MonGkHel[3, i], i, (short)mn_output_calc.DaysPM(i)), "0"), ";", Strings.Format(MathHelpers.UnitMJm2m1(globaldefinitions.MonGkHel[4, i], i, (short)mn_output_calc.DaysPM(i)), "0"), ";", Conversions.ToString(globaldefinitions.DJ12[i]));
                    i = (short)unchecked(i + 1);
                }
                while (i <= 12);

                FileSystem.PrintLine(vQ);
                FileSystem.PrintLine(vQ, Sprache_output.translateX("Leg_Legende"));
                string gh = Sprache_output.translateX("Leg_G_Gh");
                string gh2 = Sprache_output.translateX("Leg_G_Ghhor");
                string taa = Sprache_output.translateX("chk_Lufttemp");
                string wind = Sprache_output.translateX("chk_Windg");
                FileSystem.PrintLine(vQ, "Ta:", ";", taa);
                FileSystem.PrintLine(vQ, "FF:", ";", wind);
                // The Gh legend text follows shf; only the description changes, not the label.
                if (shf)
                {
                    FileSystem.PrintLine(vQ, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", gh2);
                }
                else
                {
                    FileSystem.PrintLine(vQ, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", gh);
                }

                FileSystem.PrintLine(vQ);
                // KoTrm is given the same second argument 1 as the temperature column, whether
                // taminsia came from the caller or from the ttmink column.
                FileSystem.PrintLine(vQ, "Ta Min" + mn_output_calc.KoTrm(taminsia, 1));
                FileSystem.FileClose(vQ);
            }
            catch (Exception ex)
            {
                // As in TRYMonsave, the handle is closed and only the original message is rethrown
                // inside a new plain Exception.
                var ProjectError = ex;
                string ProjectError2 = ex.Message;
                FileSystem.FileClose(vQ);
                throw new Exception(ProjectError2);
            }
        }
    }
}
