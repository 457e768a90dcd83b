/*
 * Writes a monthly summary file at monsavename. A header and parameter comments come from
 * PrintMonSaveHeader and SetHorMaxComm. Two tab-separated tables follow: first radiation, light
 * and cloud values, then temperature, dew point, humidity, pressure and wind. A translated legend
 * and unit lines close the file. The same path then goes to onlyXstationSv. The table values come
 * from arrays that are not parameters, indexed 0 to 12, and the shf flag chooses which radiation
 * arrays and legend labels are used.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static ClimateModel.globaldefinitions;
using static ClimateModel.MathHelpers;
using static mn7_output.mn_output_calc;

namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Most parameters go unchanged to SetHorMaxComm and onlyXstationSv. The table code reads
        /// only stramonindex and shf, plus the shhf, shhif and ghmaxf flags passed to
        /// SetBeginEndSign. Any exception closes the file number and is rethrown as a new Exception
        /// with the same message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void ESPMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
        {
            string d = "";
            string m = "";
            string o;
            string s;

            // Column separator for every table row, so each row is a tab-delimited line.
            o = "\t";

            // Declared outside the try block so the catch block can pass it to FileClose.
            short svFileNo = 0;

            try
            {
                // FreeFile returns the next unused Visual Basic file number. The checked cast
                // throws if it would not fit in a short.
                svFileNo = checked((short)Microsoft.VisualBasic.FileSystem.FreeFile());
                // OpenMode.Output creates the file or truncates an existing one, so each call
                // rewrites the whole file.
                Microsoft.VisualBasic.FileSystem.FileOpen(svFileNo, monsavename, Microsoft.VisualBasic.OpenMode.Output, Microsoft.VisualBasic.OpenAccess.Default, Microsoft.VisualBasic.OpenShare.Default, -1);
                // Writes go out sequentially, so the header must be printed before the parameter
                // comments and tables.
                PrintMonSaveHeader(svFileNo);

                // imp_ta is a bool converted to the Visual Basic convention: true gives -(1) = -1,
                // false gives 0.
                SetHorMaxComm(svFileNo, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(-(imp_ta ? 1 : 0)), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);

                // Takes no file number and runs before any UniGX call formats the radiation rows.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo);
                // monname[13] labels the first heading column. The three radiation headings are
                // built from ColumnPrefix plus a suffix or tag.
                s = monname[13] + o + ColumnPrefix + "Gh" + HorizontalSuffix + o + ColumnPrefix + "Bn" + HorizontalSuffix + o + ColumnPrefix + "Dh" + HorizontalTag3 + o + "Lg" + o + "Ld" + o + "N";
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, s);
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo);
                // z runs from 0 to 12 inclusive, giving 13 rows per table.
                short z = 0;
                do
                {
                    // A blank line sets row 12 apart from rows 0 to 11.
                    if (z == 12)
                    {
                        Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo);
                    }
                    // The only difference between the branches is which three arrays feed the Gh,
                    // Bn and Dh columns. The Lg, Ld and N columns are the same in both.
                    if (shf)
                    {
                        // UniGX gets the value, the month index, stramonindex and DaysPM(z) cast
                        // to short. Lg, Ld and N are formatted with "0", which rounds to a whole
                        // number: 12.6 prints as "13".
                        s = monname[(int)z] + o + UniGX(ghhmonth[(int)z], z, stramonindex, (short)DaysPM(z)) + o + UniGX(BmhMonth[(int)z], z, stramonindex, (short)DaysPM(z)) + o + UniGX(dhhmonth[(int)z], z, stramonindex, (short)DaysPM(z)) + o + Strings.Format(ghlumm[(int)z], "0") + o + Strings.Format(dhlumm[(int)z], "0") + o + Strings.Format(bgi[(int)z], "0");
                        Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, s);
                    }
                    else
                    {
                        s = monname[(int)z] + o + UniGX(ghi[(int)z], z, stramonindex, (short)DaysPM(z)) + o + UniGX(BmMonth[(int)z], z, stramonindex, (short)DaysPM(z)) + o + UniGX(DhMonth[(int)z], z, stramonindex, (short)DaysPM(z)) + o + Strings.Format(ghlumm[(int)z], "0") + o + Strings.Format(dhlumm[(int)z], "0") + o + Strings.Format(bgi[(int)z], "0");
                        Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, s);
                    }
                    // checked makes an overflow throw instead of wrapping. z never gets past 13
                    // here.
                    checked { z++; }
                }
                while (z <= 12);

                PrintSeparator(svFileNo);

                // The second table uses the same first-column label and the same 13-row layout as
                // the first.
                s = monname[13] + o + "Ta" + o + "Td" + o + "RH" + o + "p" + o + "DD" + o + "FF";
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, s);
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo);
                z = 0;
                do
                {
                    if (z == 12)
                    {
                        Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo);
                    }
                    // Ta, Td and FF go through KoTrm with argument 1. RH, p and DD are rounded to
                    // whole numbers.
                    s = monname[(int)z] + o + KoTrm(tti[(int)z], 1) + o + KoTrm(tdi[(int)z], 1) + o + Strings.Format(rhi[(int)z], "0") + o + Strings.Format(ppi[(int)z], "0") + o + Strings.Format(ddi[(int)z], "0") + o + KoTrm(ffi[(int)z], 1);
                    Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, s);
                    checked { z++; }
                }
                while (z <= 12);

                PrintMonSaveSeparator(svFileNo);

                // The legend texts are looked up with translateX, so their wording depends on the
                // output language.
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Sprache_output.translateX("Leg_Legende"));

                string ls1 = Sprache_output.translateX("Leg_H_Gh");
                string ls2 = Sprache_output.translateX("Leg_H_Ghhor");
                string ls3 = Sprache_output.translateX("Leg_H_Dh");
                string ls4 = Sprache_output.translateX("Leg_H_Dhhor");
                string ls5;
                string ls6 = Sprache_output.translateX("Leg_H_Bn");
                string ls7 = Sprache_output.translateX("Leg_H_Bnhor");
                string ls9 = Sprache_output.translateX("chk_WindR");
                string ls10 = Sprache_output.translateX("chk_Windg");
                string ls11 = Sprache_output.translateX("chk_TaupTemp");
                string ls12 = Sprache_output.translateX("chk_RH");
                string ls13 = Sprache_output.translateX("chk_BEW");
                string ls14 = Sprache_output.translateX("chk_LuftDr");
                ls5 = Sprache_output.translateX("chk_Lufttemp");
                d = Sprache_output.translateX("chk_GHlum");
                // The legend labels follow the same shf choice as the radiation columns, so they
                // match the table written above.
                if (shf)
                {
                    Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "H_Ghhor:", Microsoft.VisualBasic.FileSystem.TAB(12), ls2);
                    Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "H_Bhhor:", Microsoft.VisualBasic.FileSystem.TAB(12), ls7);
                    Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "H_Dhhor:", Microsoft.VisualBasic.FileSystem.TAB(12), ls4);
                }
                else
                {
                    Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "H_Gh:", Microsoft.VisualBasic.FileSystem.TAB(12), ls1);
                    Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "H_Bn:", Microsoft.VisualBasic.FileSystem.TAB(12), ls6);
                    Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "H_Dh:", Microsoft.VisualBasic.FileSystem.TAB(12), ls3);
                }
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "N:", Microsoft.VisualBasic.FileSystem.TAB(12), ls13);
                // TAB(n) moves printing to column n. Each legend line starts at column 1 with its
                // text at column 12, and any second entry starts at column 40 with its text at
                // column 48.
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "Lg:", Microsoft.VisualBasic.FileSystem.TAB(12), d, Microsoft.VisualBasic.FileSystem.TAB(40), "Ld:", Microsoft.VisualBasic.FileSystem.TAB(48), m);

                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo);

                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "Ta:", Microsoft.VisualBasic.FileSystem.TAB(12), ls5, Microsoft.VisualBasic.FileSystem.TAB(40), "RH:", Microsoft.VisualBasic.FileSystem.TAB(48), ls12);

                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "Td:", Microsoft.VisualBasic.FileSystem.TAB(12), ls11, Microsoft.VisualBasic.FileSystem.TAB(40), "DD:", Microsoft.VisualBasic.FileSystem.TAB(48), ls9);

                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Microsoft.VisualBasic.FileSystem.TAB(1), "FF:", Microsoft.VisualBasic.FileSystem.TAB(12), ls10, Microsoft.VisualBasic.FileSystem.TAB(40), "p:", Microsoft.VisualBasic.FileSystem.TAB(48), ls14);

                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo);
                // (char)0x00B2 is the superscript two, so the unit reads kWh/m². These unit lines
                // use translate rather than translateX.
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Sprache_output.translate("Strahlungin") + "  [kWh/m" + (char)0x00B2 + "]");
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Sprache_output.translate("Temperaturin") + "  [°C]");
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Sprache_output.translate("Druckin") + "  [hPa]");
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                Microsoft.VisualBasic.FileSystem.PrintLine(svFileNo, Sprache_output.translate("luxin") + "  [lux]");

                // Closing flushes the written lines to the file before the path is passed to
                // onlyXstationSv.
                Microsoft.VisualBasic.FileSystem.FileClose(new int[1] { svFileNo });

                // The first argument is the constant 1. imp_ta is converted to -1 or 0 the same
                // way as in the SetHorMaxComm call.
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(-(imp_ta ? 1 : 0)), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                {
                    // Records the exception in the Visual Basic Err object.
                    ProjectData.SetProjectError(ex);
                    // The new exception carries only the message, so the original exception type
                    // and stack trace are not passed to the caller.
                    Exception ex2 = new Exception(ex.Message);
                    // Releases the file number before rethrowing. If the failure happened before
                    // FreeFile returned, svFileNo is still 0.
                    Microsoft.VisualBasic.FileSystem.FileClose(new int[1] { svFileNo });
                    throw ex2;
                }
            }
        }

    }
}
