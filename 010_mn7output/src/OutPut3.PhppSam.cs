/*
 * Writes monthly climate summaries to text files through Visual Basic file numbers. phppOutMon3l
 * writes a semicolon-separated table to montemp.prn in the output directory: temperatures, façade
 * and horizontal radiation, dew point, sky temperature and wind. SAMMonSave writes a tab-separated
 * report with header blocks, month rows and a legend, then passes the same path to onlyXstationSv.
 * SAMOutMon writes the same month columns as a semicolon-separated table. All three read
 * month-indexed global arrays where indices 0 to 11 are months and 12 is the year row, and call
 * SetBeginEndSign before printing labels built from ColumnPrefix, HorizontalSuffix or
 * HorizontalTag3.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Interaction = Microsoft.VisualBasic.Interaction;
using Information = Microsoft.VisualBasic.Information;
using System.Data.Odbc;
using System.Data.SQLite;

namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Writes montemp.prn in this order: an optional worst-case label, a name row and a unit
        /// row, twelve month rows taken from phpp_array, one row of twelve-month means, and a
        /// legend. Radiation columns go through UnitkWh with the month's day count and are rounded
        /// to whole numbers. Temperatures and wind go through KoTrm with one decimal. Each call
        /// creates the file anew, replacing any earlier one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void phppOutMon3l(
            short stramonindex,
            bool shf,
            bool shhf,
            bool shhif,
            bool ghmaxf,
            string monsavename,
            short tyear,
            short Ta_extr)
        {
            // Declared outside the try with a starting value of 0 so that the catch block can
            // close whatever number was obtained.
            short pFileNum = 0;
            // Integer overflow inside this block throws, and the catch turns it into a plain
            // Exception. The cast of FreeFile's result to short is checked, while the month
            // counter steps opt out with unchecked.
            checked
            {
                try
                {
                    // Filenummer abfragen
                    // get a free filenumber
                    pFileNum = (short)FileSystem.FreeFile();

                    // OpenMode.Output creates or truncates the file, and the name is fixed, so
                    // each call replaces the previous montemp.prn in outputdir.
                    FileSystem.FileOpen(pFileNum, ClimateModel.globaldefinitions.outputdir + "montemp.prn", OpenMode.Output);
                    // Runs before the legend, which builds its labels from ColumnPrefix and
                    // HorizontalSuffix. All three writers pass the same stramonindex and four
                    // flags here.
                    SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                    // The non-short-circuit & evaluates both sides. The worst-case label and its
                    // preceding empty line appear only when the global Ta_year is 1 and Ta_extr is
                    // 3.
                    if ((ClimateModel.globaldefinitions.Ta_year == 1) & (Ta_extr == 3))
                    {
                        FileSystem.PrintLine(pFileNum);
                        FileSystem.PrintLine(pFileNum, Sprache_output.translate("lbl_worstcase"));
                    }

                    // monname[13] heads the name column. Indices 0 to 11 name the months and 12
                    // names the mean row printed after the loop. Fields are separated by literal
                    // ";" items.
                    FileSystem.PrintLine(pFileNum, ClimateModel.globaldefinitions.monname[13], ";", "Ta", ";", "H_GvN", ";", "H_GvE", ";", "H_GvS", ";", "H_GvW", ";", "H_Gh", ";", "Td", ";", "Tsky", ";", "FF");
                    // The first field is empty so that each unit lines up under the column name
                    // printed on the previous line.
                    FileSystem.PrintLine(pFileNum, "", ";", "[C]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]", ";", "[C]", ";", "[m/s]");

                    // Anzeige der Monatssummen und Monatsmittel der eintsprechenden Monate
                    float DPTTa = 0.0f;
                    // These accumulators, together with DPTTa above, sum the twelve raw monthly
                    // values before any unit conversion. They are turned into means after the
                    // loop.
                    float DPTHGvN = 0.0f;
                    float DPTHGvE = 0.0f;
                    float DPTHGvS = 0.0f;
                    float DPTHGvW = 0.0f;
                    float DPTHGh = 0.0f;
                    float DPTTd = 0.0f;
                    float DPTTsky = 0.0f;
                    // monthi runs from 0 to 11. The do-while body always executes at least once,
                    // which is harmless here because the bounds are fixed.
                    short monthi = 0;
                    do
                    {
                        // One month row. phpp_array rows 1, 7 and 8 are printed through KoTrm with
                        // one decimal. Rows 2 to 6 go through UnitkWh with the month index and
                        // DaysPM, and Format "0" rounds them to whole kWh/m2. Wind comes from ffi,
                        // not phpp_array, and the third array index is always 1.
                        FileSystem.PrintLine(pFileNum, ClimateModel.globaldefinitions.monname[(int)monthi], ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.phpp_array[1, (int)monthi, 1], 1), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(ClimateModel.globaldefinitions.phpp_array[2, (int)monthi, 1], monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(ClimateModel.globaldefinitions.phpp_array[3, (int)monthi, 1], monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(ClimateModel.globaldefinitions.phpp_array[4, (int)monthi, 1], monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(ClimateModel.globaldefinitions.phpp_array[5, (int)monthi, 1], monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(ClimateModel.globaldefinitions.phpp_array[6, (int)monthi, 1], monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.phpp_array[7, (int)monthi, 1], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.phpp_array[8, (int)monthi, 1], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)monthi], 1));
                        // Each sum is computed in double and stored back as float. The same raw
                        // phpp_array values printed above are added, so the mean row averages
                        // unconverted values.
                        DPTTa = (float)((double)DPTTa + (double)ClimateModel.globaldefinitions.phpp_array[1, (int)monthi, 1]);
                        DPTHGvN = (float)((double)DPTHGvN + (double)ClimateModel.globaldefinitions.phpp_array[2, (int)monthi, 1]);
                        DPTHGvE = (float)((double)DPTHGvE + (double)ClimateModel.globaldefinitions.phpp_array[3, (int)monthi, 1]);
                        DPTHGvS = (float)((double)DPTHGvS + (double)ClimateModel.globaldefinitions.phpp_array[4, (int)monthi, 1]);
                        DPTHGvW = (float)((double)DPTHGvW + (double)ClimateModel.globaldefinitions.phpp_array[5, (int)monthi, 1]);
                        DPTHGh = (float)((double)DPTHGh + (double)ClimateModel.globaldefinitions.phpp_array[6, (int)monthi, 1]);
                        DPTTd = (float)((double)DPTTd + (double)ClimateModel.globaldefinitions.phpp_array[7, (int)monthi, 1]);
                        DPTTsky = (float)((double)DPTTsky + (double)ClimateModel.globaldefinitions.phpp_array[8, (int)monthi, 1]);
                        // unchecked keeps this step outside the surrounding checked context.
                        // monthi never goes past 12, so it cannot overflow.
                        monthi = (short)unchecked(monthi + 1);
                    }
                    while (monthi <= 11);
                    // Index 12 selects the mean row's name, the DaysPM value passed to UnitkWh,
                    // and ffi[12] for the wind column.
                    monthi = 12;
                    // A plain arithmetic mean of the twelve months, not weighted by days. For
                    // example, monthly Ta values summing to 114.0 give 9.5.
                    DPTTa = DPTTa / (float)12.0;
                    DPTHGvN = DPTHGvN / (float)12.0;
                    DPTHGvE = DPTHGvE / (float)12.0;
                    DPTHGvS = DPTHGvS / (float)12.0;
                    DPTHGvW = DPTHGvW / (float)12.0;
                    DPTHGh = DPTHGh / (float)12.0;
                    DPTTd = DPTTd / (float)12.0;
                    DPTTsky = DPTTsky / (float)12.0;

                    // The mean row formats the averaged raw values exactly like the month rows,
                    // with UnitkWh receiving month index 12 and DaysPM(12). FF is not averaged in
                    // this method; it prints ffi[12] as stored.
                    FileSystem.PrintLine(pFileNum, ClimateModel.globaldefinitions.monname[(int)monthi], ";", mn_output_calc.KoTrm(DPTTa, 1), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(DPTHGvN, monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(DPTHGvE, monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(DPTHGvS, monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(DPTHGvW, monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", Strings.Format(ClimateModel.MathHelpers.UnitkWh(DPTHGh, monthi, (short)mn_output_calc.DaysPM(monthi)), "0"), ";", mn_output_calc.KoTrm(DPTTd, 1), ";", mn_output_calc.KoTrm(DPTTsky, 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)monthi], 1));
                    FileSystem.PrintLine(pFileNum);
                    FileSystem.PrintLine(pFileNum, Sprache_output.translateX("Leg_Legende"));
                    // Language is cast to float and compared with 1.0. When they are equal the
                    // legend is a fixed block of German lines. Otherwise every description is
                    // looked up through Sprache_output.
                    if ((float)ClimateModel.globaldefinitions.Language == 1.0)
                    {
                        FileSystem.PrintLine(pFileNum, "Ta:;Aussenlufttemperatur in C, Monatsmittelwerte");
                        FileSystem.PrintLine(pFileNum, "H_GvE:;Globalstrahlung auf die Ostfassade, berechnet mit Albedo 0.175");
                        FileSystem.PrintLine(pFileNum, "H_GvS:;Globalstrahlung auf die Südfassade, berechnet mit Albedo 0.25");
                        FileSystem.PrintLine(pFileNum, "H_GvW:;Globalstrahlung auf die Westfassade, berechnet mit Albedo 0.175");
                        FileSystem.PrintLine(pFileNum, "H_GvN;Globalstrahlung auf die Nordfassade, berechnet mit Albedo 0.1");
                        FileSystem.PrintLine(pFileNum, "H_Gh:;Globalstrahlung auf die Horizontale");
                        FileSystem.PrintLine(pFileNum, "Td:;monatsmittlere Taupunkttemperatur");
                        FileSystem.PrintLine(pFileNum, "Tsky;monatsmittlere aequivalente Himmelstemperatur");
                        FileSystem.PrintLine(pFileNum, "FF;monatsmittlere Windgeschwindigkeit");
                    }
                    else
                    {
                        // The translated texts are fetched once and reused. strahlung_hor feeds
                        // the labels when shf is set, and strahlung feeds them otherwise.
                        string strahlung = Sprache_output.translateX("Leg_H_Gk");
                        string strahlung_hor = Sprache_output.translateX("Leg_G_Gkhor");
                        string tlabel = Sprache_output.translateX("chk_Lufttemp");
                        FileSystem.PrintLine(pFileNum, "Ta:", ";", tlabel);
                        // Each radiation label is ColumnPrefix + short name + HorizontalSuffix.
                        // The descriptions carry a fixed English façade and albedo suffix; only
                        // the base text depends on shf.
                        if (shf)
                        {
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", strahlung_hor);
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "GvE" + HorizontalSuffix + ":", ";", strahlung_hor + " on Eastern facade (albedo 0.175)");
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "GvS" + HorizontalSuffix + ":", ";", strahlung_hor + " on Southern facade (albedo 0.25)");
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "GvW" + HorizontalSuffix + ":", ";", strahlung_hor + " on Western facade (albedo 0.175)");
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "GvN" + HorizontalSuffix + ":", ";", strahlung_hor + " on Northern facade (albedo 0.1)");
                        }
                        else
                        {
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", strahlung);
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "GvE" + HorizontalSuffix + ":", ";", strahlung + " on Eastern facade (albedo 0.175)");
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "GvS" + HorizontalSuffix + ":", ";", strahlung + " on Southern facade (albedo 0.25)");
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "GvW" + HorizontalSuffix + ":", ";", strahlung + " on Western facade (albedo 0.175)");
                            FileSystem.PrintLine(pFileNum, ColumnPrefix + "GvN" + HorizontalSuffix + ":", ";", strahlung + " on Northern facade (albedo 0.1)");
                        }

                        // The Td, Tsky and FF legend lines are identical whichever radiation
                        // branch ran.
                        FileSystem.PrintLine(pFileNum, "Td:;" + Sprache_output.translateX("chk_TaupTemp"));
                        FileSystem.PrintLine(pFileNum, "Tsky;" + Sprache_output.translateX("csLabel2") + " sky");
                        FileSystem.PrintLine(pFileNum, "FF;" + Sprache_output.translateX("chk_Windg"));
                    }

                    // On success this is the only close, and the file is complete once it runs.
                    FileSystem.FileClose(pFileNum);
                }
                catch (Exception ex)
                {
                    // Records the exception in the Visual Basic error state before the file is
                    // closed.
                    ProjectData.SetProjectError(ex);
                    string message = ex.Message;
                    FileSystem.FileClose(pFileNum);
                    // Only the message is carried over, so callers receive a plain Exception
                    // without the original type, inner exception or stack trace.
                    throw new Exception(message);
                }
            }
        }

        /// <summary>
        /// Writes a tab-separated monthly report to monsavename in this order: PrintMonSaveHeader
        /// and SetHorMaxComm blocks, a column header, twelve month rows plus a year row, a legend,
        /// and a units block. After closing the file it calls onlyXstationSv with the same path.
        /// Most parameters are only forwarded to SetHorMaxComm or onlyXstationSv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void SAMMonSave(
            string monsavename,
            long drynr,
            short stramonindex,
            short tempindex,
            string sname,
            short NStatghFlag,
            short NStatTaFlag,
            short NStatTdFlag,
            short NStatRRFlag,
            short NStatFFFlag,
            short NStatSdFlag,
            short NStatRdFlag,
            short flneigdeg,
            short flazideg,
            short nr_cold_days,
            short nr_hot_days,
            short phpp_means_hot,
            short phpp_means_cold,
            string Prn_Strahlungsregion,
            short ta_extra,
            short gh_extra,
            short randomseed,
            short phpp_runs,
            short imp_gh,
            short taimp,
            string sindex,
            float bn_quality,
            float gh_quality_Ip,
            float gh_qualityM,
            float gh_variability,
            float gk_quality,
            float tt_quality_Ip,
            float gh_trendM,
            bool shf,
            bool shhf,
            bool shhif,
            bool ghmaxf,
            short fix_albedo,
            short formattyp,
            short styp,
            short period_adaption,
            short period_adaptionR,
            short gen_variante,
            short tempvariante,
            short diffuse_model)
        {
            short pFileNum = 0;
            // Each row is concatenated with this tab into uebzeile and printed as a single item,
            // unlike SAMOutMon, which passes separate ";" items.
            string sep = "\t";
            checked
            {
                string uebzeile;
                try
                {
                    // get a free filenumber
                    pFileNum = (short)FileSystem.FreeFile();
                    // Opening for output creates or truncates the file at the caller's path.
                    FileSystem.FileOpen(pFileNum, monsavename, OpenMode.Output);

                    // PrintMonSaveHeader and SetHorMaxComm both receive the open file number, so
                    // they must run after FileOpen and before the month table.
                    PrintMonSaveHeader(pFileNum);
                    // The global bool imp_ta is passed as -1 for true and 0 for false, following
                    // the Visual Basic True/False integer convention. The onlyXstationSv call
                    // below converts it the same way.
                    SetHorMaxComm(
                        pFileNum,
                        sname,
                        NStatghFlag,
                        NStatTaFlag,
                        NStatTdFlag,
                        NStatRRFlag,
                        NStatFFFlag,
                        NStatSdFlag,
                        NStatRdFlag,
                        flneigdeg,
                        flazideg,
                        nr_cold_days,
                        nr_hot_days,
                        phpp_means_hot,
                        Prn_Strahlungsregion,
                        ta_extra,
                        gh_extra,
                        randomseed,
                        phpp_runs,
                        imp_gh,
                        (ClimateModel.globaldefinitions.imp_ta ? (short)-1 : (short)0),
                        shf,
                        shhf,
                        shhif,
                        ghmaxf,
                        fix_albedo,
                        formattyp,
                        gen_variante,
                        tempvariante,
                        diffuse_model,
                        styp,
                        period_adaption,
                        period_adaptionR
                    );
                    // Runs after SetHorMaxComm and before the header row, which reads
                    // ColumnPrefix, HorizontalSuffix and HorizontalTag3.
                    SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                    FileSystem.PrintLine(pFileNum);
                    // There are eleven fields: month name, Gh, Bn, Dh, Ta, Td, RH, p, FF, DD and
                    // Snd. Gh and Bn take HorizontalSuffix while Dh takes HorizontalTag3. The row
                    // builders below must keep this order.
                    uebzeile = (ClimateModel.globaldefinitions.monname[13] + sep + ColumnPrefix + "Gh" + HorizontalSuffix + sep + ColumnPrefix + "Bn" + HorizontalSuffix + sep + ColumnPrefix + "Dh" + HorizontalTag3 + sep + "Ta" + sep + "Td" + sep + "RH" + sep + "p" + sep + "FF" + sep + "DD" + sep + "Snd");
                    FileSystem.PrintLine(pFileNum, uebzeile);
                    FileSystem.PrintLine(pFileNum);

                    // Anzeige der Monatssummen und Monatsmittel der eintsprechenden Monate
                    short monthi = 0;
                    // monthi runs from 0 to 12, giving thirteen rows: twelve months and then the
                    // year row at index 12.
                    do
                    {
                        // A blank line before index 12 sets the year row apart from the month
                        // rows.
                        if (monthi == (short)12)
                        {
                            FileSystem.PrintLine(pFileNum);
                        }

                        // dpm is a shared global field. It is written here and read as the last
                        // UniGX argument in the same iteration, and after the loop it keeps
                        // DaysPM(12).
                        ClimateModel.globaldefinitions.dpm = (short)mn_output_calc.DaysPM(monthi);
                        // When shf is set, the horizontal arrays ghhmonth, BmhMonth and dhhmonth
                        // are used; otherwise ghi, BmMonth and DhMonth. All other columns are the
                        // same in both branches.
                        if (shf)
                        {
                            // Fields follow the header order. Radiation goes through UniGX with
                            // the month, stramonindex and dpm. Ta, Td and FF use KoTrm with one
                            // decimal, and DD uses zero decimals. RH and p are rounded by Format
                            // "0". snowmon is divided by 10 to match the [cm] unit in the legend,
                            // so 250 becomes 25.
                            uebzeile = ClimateModel.globaldefinitions.monname[(int)monthi] + sep + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghhmonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm) + sep + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmhMonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm) + sep + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm) + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)monthi], 1) + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[(int)monthi], 1) + sep + Strings.Format(ClimateModel.globaldefinitions.rhi[(int)monthi], "0") + sep + Strings.Format(ClimateModel.globaldefinitions.ppi[(int)monthi], "0") + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)monthi], 1) + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ddi[(int)monthi], 0) + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.snowmon[(int)monthi] / (float)10.0, 1);
                            FileSystem.PrintLine(pFileNum, uebzeile);
                        }
                        else
                        {
                            // Same field order and formatting as the horizontal branch; only the
                            // three radiation arrays differ.
                            uebzeile = ClimateModel.globaldefinitions.monname[(int)monthi] + sep + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm) + sep + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmMonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm) + sep + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm) + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)monthi], 1) + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[(int)monthi], 1) + sep + Strings.Format(ClimateModel.globaldefinitions.rhi[(int)monthi], "0") + sep + Strings.Format(ClimateModel.globaldefinitions.ppi[(int)monthi], "0") + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)monthi], 1) + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ddi[(int)monthi], 0) + sep + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.snowmon[(int)monthi] / (float)10.0, 1);
                            FileSystem.PrintLine(pFileNum, uebzeile);
                        }

                        monthi = (short)unchecked(monthi + 1);
                    }
                    while (monthi <= 12);

                    // The separator ends the table before the legend heading.
                    PrintMonSaveSeparator(pFileNum);
                    FileSystem.PrintLine(pFileNum, Sprache_output.translate("Leg_Legende"));
                    // All legend descriptions are looked up once. Only three of the six radiation
                    // texts are used, chosen by shf.
                    string strahlung = Sprache_output.translateX("Leg_H_Gh");
                    string strahlung_hor = Sprache_output.translateX("Leg_H_Ghhor");
                    string strahlung_diff = Sprache_output.translateX("Leg_H_Dh");
                    string strahlung_diff_hor = Sprache_output.translateX("Leg_H_Dhhor");
                    string strahlung_dir = Sprache_output.translateX("Leg_H_Bn");
                    string strahlung_dir_hor = Sprache_output.translateX("Leg_H_Bnhor");
                    string windr = Sprache_output.translateX("chk_WindR");
                    string windg = Sprache_output.translateX("chk_Windg");
                    string taup = Sprache_output.translateX("chk_TaupTemp");
                    string rh = Sprache_output.translateX("chk_RH");
                    string luftdruck = Sprache_output.translateX("chk_LuftDr");
                    string t = Sprache_output.translateX("chk_Lufttemp");

                    // shf picks the "hor" label names and texts. Otherwise the plain Gh, Bn and Dh
                    // labels are printed.
                    if (shf)
                    {
                        // TAB(1) places the label at column 1 and TAB(12) places its description
                        // at column 12, so the legend reads as aligned columns in a plain text
                        // view.
                        FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "H_Ghhor:", (object)FileSystem.TAB(12), (object)strahlung_hor);
                        FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "H_Bhhor:", (object)FileSystem.TAB(12), (object)strahlung_dir_hor);
                        FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "H_Dhhor:", (object)FileSystem.TAB(12), (object)strahlung_diff_hor);
                    }
                    else
                    {
                        FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "H_Gh:", (object)FileSystem.TAB(12), (object)strahlung);
                        FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "H_Bn:", (object)FileSystem.TAB(12), (object)strahlung_dir);
                        FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "H_Dh:", (object)FileSystem.TAB(12), (object)strahlung_diff);
                    }

                    // A second entry starts at TAB(40) and TAB(48), putting two legend pairs on
                    // one line. If the first description already runs past column 40, TAB moves
                    // the second pair to the next line.
                    FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "Ta:", (object)FileSystem.TAB(12), (object)t, (object)FileSystem.TAB(40), "RH:", (object)FileSystem.TAB(48), (object)rh);
                    FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "Td:", (object)FileSystem.TAB(12), (object)taup, (object)FileSystem.TAB(40), "DD:", (object)FileSystem.TAB(48), (object)windr);
                    FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "FF:", (object)FileSystem.TAB(12), (object)windg, (object)FileSystem.TAB(40), "p:", (object)FileSystem.TAB(48), (object)luftdruck);
                    FileSystem.PrintLine(pFileNum, (object)FileSystem.TAB(1), "Snd:", (object)FileSystem.TAB(12), Sprache_output.translateX("Snow depth"));

                    FileSystem.PrintLine(pFileNum);
                    // The units block states the units for radiation, temperature, pressure, wind
                    // and snow depth, matching the conversions in the rows above.
                    FileSystem.PrintLine(pFileNum, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                    FileSystem.PrintLine(pFileNum, Sprache_output.translate("Temperaturin") + "  [°C]");
                    FileSystem.PrintLine(pFileNum, Sprache_output.translate("Druckin") + "  [hPa]");
                    FileSystem.PrintLine(pFileNum, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                    FileSystem.PrintLine(pFileNum, Sprache_output.translateX("Snow depth") + " in [cm]");
                    // The file is closed before onlyXstationSv runs, so the report is complete and
                    // the file number is free when that call receives monsavename.
                    FileSystem.FileClose(pFileNum);
                    // The first argument is fixed at 1. The argument order differs from
                    // SetHorMaxComm, and the quality and trend values are passed only here.
                    onlyXstationSv(
                        (short)1,
                        monsavename,
                        NStatghFlag,
                        NStatTaFlag,
                        NStatTdFlag,
                        NStatRRFlag,
                        NStatFFFlag,
                        NStatSdFlag,
                        NStatRdFlag,
                        imp_gh,
                        (ClimateModel.globaldefinitions.imp_ta ? (short)-1 : (short)0),
                        sindex,
                        flneigdeg,
                        flazideg,
                        nr_cold_days,
                        phpp_runs,
                        phpp_means_cold,
                        phpp_means_hot,
                        nr_hot_days,
                        bn_quality,
                        gh_quality_Ip,
                        gh_qualityM,
                        gh_variability,
                        gk_quality,
                        tt_quality_Ip,
                        gh_trendM,
                        gh_extra,
                        formattyp,
                        styp,
                        period_adaption,
                        period_adaptionR,
                        stramonindex
                    );
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    string message = ex.Message;
                    // Closing here covers failures anywhere after FileOpen in the try block.
                    FileSystem.FileClose(pFileNum);
                    // As in the other writers, only the message is carried over, so the original
                    // exception type and stack trace are lost to the caller.
                    throw new Exception(message);
                }
            }
        }

        /// <summary>
        /// Writes a semicolon-separated monthly table to monsavename: a name row, a unit row,
        /// thirteen data rows (months plus year), and a legend with one entry per line. It uses the
        /// same source arrays and column order as SAMMonSave but has no header blocks and makes no
        /// further call after closing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void SAMOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
        {
            short pFileNum = 0;
            checked
            {
                try
                {
                    // get a free filenumber
                    pFileNum = (short)FileSystem.FreeFile();
                    // Opening for output creates or truncates the file at the caller's path.
                    FileSystem.FileOpen(pFileNum, monsavename, OpenMode.Output);

                    // Must come before the name row, which reads ColumnPrefix, HorizontalSuffix
                    // and HorizontalTag3.
                    SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
                    FileSystem.PrintLine(pFileNum, ClimateModel.globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", ColumnPrefix + "Bn" + HorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizontalTag3, ";", "Ta", ";", "Td", ";", "RH", ";", "p", ";", "FF", ";", "DD", ";", "Snd");
                    // The unit row lines up one unit per column: three radiation sums in kWh/m2,
                    // then C, C, %, hPa, m/s, deg and cm.
                    FileSystem.PrintLine(pFileNum, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]", ";", "[C]", ";", "[%]", ";", "[hPa]", ";", "[m/s]", ";", "[deg]", ";", (object)"[cm]");
                    // shf selects the horizontal radiation arrays. Each branch has its own loop
                    // over indices 0 to 12, and no blank line separates the year row.
                    if (shf)
                    {
                        short monthi = 0;
                        do
                        {
                            // As in SAMMonSave, the shared dpm field is set before UniGX reads it
                            // for the same month.
                            ClimateModel.globaldefinitions.dpm = (short)mn_output_calc.DaysPM(monthi);

                            // Unlike SAMMonSave, DD is rounded with Format "0" rather than KoTrm.
                            // snowmon is again divided by 10 for the [cm] column.
                            FileSystem.PrintLine(pFileNum, (object)ClimateModel.globaldefinitions.monname[(int)monthi], ";", (object)ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghhmonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm), ";", (object)ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmhMonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm), ";", (object)ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm), ";", (object)mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)monthi], 1), ";", (object)mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[(int)monthi], 1), ";", (object)Strings.Format(ClimateModel.globaldefinitions.rhi[(int)monthi], "0"), ";", (object)Strings.Format(ClimateModel.globaldefinitions.ppi[(int)monthi], "0"), ";", (object)mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)monthi], 1), ";", (object)Strings.Format(ClimateModel.globaldefinitions.ddi[(int)monthi], "0"), ";", (object)mn_output_calc.KoTrm(ClimateModel.globaldefinitions.snowmon[(int)monthi] / (float)10.0, 1));
                            monthi = (short)unchecked(monthi + 1);
                        }
                        while (monthi <= 12);
                    }
                    else
                    {
                        short monthi = 0;
                        do
                        {
                            ClimateModel.globaldefinitions.dpm = (short)mn_output_calc.DaysPM(monthi);

                            // Same formatting as the horizontal branch, but reading ghi, BmMonth
                            // and DhMonth.
                            FileSystem.PrintLine(pFileNum, (object)ClimateModel.globaldefinitions.monname[(int)monthi], ";", (object)ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm), ";", (object)ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.BmMonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm), ";", (object)ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[(int)monthi], monthi, stramonindex, ClimateModel.globaldefinitions.dpm), ";", (object)mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)monthi], 1), ";", (object)mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tdi[(int)monthi], 1), ";", (object)Strings.Format(ClimateModel.globaldefinitions.rhi[(int)monthi], "0"), ";", (object)Strings.Format(ClimateModel.globaldefinitions.ppi[(int)monthi], "0"), ";", (object)mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)monthi], 1), ";", (object)Strings.Format(ClimateModel.globaldefinitions.ddi[(int)monthi], "0"), ";", (object)mn_output_calc.KoTrm(ClimateModel.globaldefinitions.snowmon[(int)monthi] / (float)10.0, 1));
                            monthi = (short)unchecked(monthi + 1);
                        }
                        while (monthi <= 12);
                    }

                    // A blank line separates the data rows from the legend heading.
                    FileSystem.PrintLine(pFileNum);
                    FileSystem.PrintLine(pFileNum, (object)Sprache_output.translateX("Leg_Legende"));
                    string strahlung = Sprache_output.translateX("Leg_H_Gh");
                    string strahlung_hor = Sprache_output.translateX("Leg_H_Ghhor");
                    string strahlung_diff = Sprache_output.translateX("Leg_H_Dh");
                    string strahlung_diff_hor = Sprache_output.translateX("Leg_H_Dhhor");
                    string strahlung_dir = Sprache_output.translateX("Leg_H_Bn");
                    string strahlung_dir_hor = Sprache_output.translateX("Leg_H_Bnhor");
                    string windr = Sprache_output.translateX("chk_WindR");
                    string windg = Sprache_output.translateX("chk_Windg");
                    string taup = Sprache_output.translateX("chk_TaupTemp");
                    string rh = Sprache_output.translateX("chk_RH");
                    string luftdruck = Sprache_output.translateX("chk_LuftDr");
                    string t = Sprache_output.translateX("chk_Lufttemp");
                    // Each legend entry is a label and its description as two ";" separated
                    // fields. shf selects the "hor" variants for the three radiation lines.
                    if (shf)
                    {
                        FileSystem.PrintLine(pFileNum, "H_Ghhor:", ";", (object)strahlung_hor);
                        FileSystem.PrintLine(pFileNum, "H_Bhhor:", ";", (object)strahlung_dir_hor);
                        FileSystem.PrintLine(pFileNum, "H_Dhhor:", ";", (object)strahlung_diff_hor);
                    }
                    else
                    {
                        FileSystem.PrintLine(pFileNum, "H_Gh:", ";", (object)strahlung);
                        FileSystem.PrintLine(pFileNum, "H_Bn:", ";", (object)strahlung_dir);
                        FileSystem.PrintLine(pFileNum, "H_Dh:", ";", (object)strahlung_diff);
                    }

                    // Non-radiation entries each get their own line here, unlike the two-per-line
                    // layout in SAMMonSave.
                    FileSystem.PrintLine(pFileNum, (object)"Ta:", ";", (object)t);
                    FileSystem.PrintLine(pFileNum, (object)"RH:", ";", (object)rh);
                    FileSystem.PrintLine(pFileNum, "Td:", ";", (object)taup);
                    FileSystem.PrintLine(pFileNum, "DD:", ";", (object)windr);
                    FileSystem.PrintLine(pFileNum, (object)"FF:", ";", (object)windg);
                    FileSystem.PrintLine(pFileNum, (object)"p:", ";", (object)luftdruck);
                    FileSystem.PrintLine(pFileNum, (object)"Snd:", ";", (object)Sprache_output.translateX("Snow depth"));
                    // On success this is the only close.
                    FileSystem.FileClose(pFileNum);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    string message = ex.Message;
                    FileSystem.FileClose(pFileNum);
                    // Only the message is carried over; the original exception type and stack
                    // trace are not passed on.
                    throw new Exception(message);
                }
            }
        }
    }

}
