/*
 * Writes climate summary tables to text files. CCM_OutMon and VipEnergyOutMon write
 * semicolon-separated monthly tables. VipEnergyMonSave writes a tab-separated monthly table under
 * a header block and then passes the file path to onlyXstationSv. VipEnergyoutput writes an hourly
 * tab-separated climate file. Every method reads its values from the shared globaldefinitions
 * arrays, which must be filled before the call. On failure, a method rethrows a new Exception that
 * carries only the original message.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ClimateModel;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Writes a semicolon-separated monthly table to monsavename and follows it with a
        /// translated legend. The columns are temperature, humidity, beam and diffuse radiation,
        /// long-wave in and out, cloud cover, wind direction, wind speed and precipitation. shf
        /// selects which global radiation arrays feed the two radiation columns and which radiation
        /// legend lines are printed. Radiation values pass through MathHelpers.UniGX together with
        /// the month index, stramonindex and the month's day count from DaysPM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void CCM_OutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
        {
            // Declared outside the try so the catch block can close the same file number.
            short fnr = default;

            try
            {
                // FreeFile returns an unused VB file number; the checked cast throws
                // OverflowException rather than wrapping if the value exceeded the short range.
                fnr = checked((short)FileSystem.FreeFile());
                FileSystem.FileOpen(fnr, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                // Called before any header is printed, with the same flags the rows use; the
                // column headers below read ColumnPrefix and the suffix fields.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                // The first header cell is monname[13], followed by the ten column names; the ";"
                // items between values act as field separators, as in the data rows. The units row
                // comes next with an empty first cell.
                FileSystem.PrintLine((int)fnr, globaldefinitions.monname[13], ";", "Ta", ";", "RH", ";", ColumnPrefix + "Bh" + HorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizontalTag3, ";", "Lin", ";", "Lup", ";", "N", ";", "DD", ";", "FF", ";", "RR");
                FileSystem.PrintLine((int)fnr, "", ";", "[C]", ";", "[%]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[octas]", ";", "[grad]", ";", "[m/s]", ";", "[mm]");

                // monX runs from 0 through 12, so thirteen rows are written, one for each monname
                // entry 0..12; every per-month array read below needs at least 13 elements.
                short monX = 0;
                do
                {
                    // With shf, beam is ghhmonth minus dhhmonth and diffuse is dhhmonth; otherwise
                    // beam is ghi minus DhMonth and diffuse is DhMonth. Example: global 120 and
                    // diffuse 45 give beam 75 before UniGX converts it. Temperature, humidity,
                    // cloud cover and wind speed use KoTrm with 1, while direction and rain are
                    // rounded to whole numbers by the "0" format.
                    if (shf)
                        FileSystem.PrintLine((int)fnr, globaldefinitions.monname[(int)monX], ";", mn_output_calc.KoTrm(globaldefinitions.tti[(int)monX], 1), ";", mn_output_calc.KoTrm(globaldefinitions.rhi[(int)monX], 1), ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[(int)monX] - globaldefinitions.dhhmonth[(int)monX], monX, stramonindex, checked((short)mn_output_calc.DaysPM(monX))), ";", MathHelpers.UniGX(globaldefinitions.dhhmonth[(int)monX], monX, stramonindex, checked((short)mn_output_calc.DaysPM(monX))), ";", MathHelpers.UniGX(globaldefinitions.irdmon[(int)monX], monX, stramonindex, checked((short)mn_output_calc.DaysPM(monX))), ";", MathHelpers.UniGX(globaldefinitions.irumon[(int)monX], monX, stramonindex, checked((short)mn_output_calc.DaysPM(monX))), ";", mn_output_calc.KoTrm(globaldefinitions.bgi[(int)monX], 1), ";", Strings.Format(globaldefinitions.ddi[(int)monX], "0"), ";", mn_output_calc.KoTrm(globaldefinitions.ffi[(int)monX], 1), ";", Strings.Format(globaldefinitions.rri[(int)monX], "0"));
                    else
                        FileSystem.PrintLine((int)fnr, globaldefinitions.monname[(int)monX], ";", mn_output_calc.KoTrm(globaldefinitions.tti[(int)monX], 1), ";", mn_output_calc.KoTrm(globaldefinitions.rhi[(int)monX], 1), ";", MathHelpers.UniGX(globaldefinitions.ghi[(int)monX] - globaldefinitions.DhMonth[(int)monX], monX, stramonindex, checked((short)mn_output_calc.DaysPM(monX))), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[(int)monX], monX, stramonindex, checked((short)mn_output_calc.DaysPM(monX))), ";", MathHelpers.UniGX(globaldefinitions.irdmon[(int)monX], monX, stramonindex, checked((short)mn_output_calc.DaysPM(monX))), ";", MathHelpers.UniGX(globaldefinitions.irumon[(int)monX], monX, stramonindex, checked((short)mn_output_calc.DaysPM(monX))), ";", mn_output_calc.KoTrm(globaldefinitions.bgi[(int)monX], 1), ";", Strings.Format(globaldefinitions.ddi[(int)monX], "0"), ";", mn_output_calc.KoTrm(globaldefinitions.ffi[(int)monX], 1), ";", Strings.Format(globaldefinitions.rri[(int)monX], "0"));

                    // checked makes the short increment throw on overflow instead of wrapping; the
                    // loop stops at 13, long before that limit.
                    checked { ++monX; }
                }
                while (monX <= 12);

                // A blank line separates the table from the legend.
                FileSystem.PrintLine(fnr);
                FileSystem.PrintLine((int)fnr, Sprache_output.translateX("Leg_Legende"));
                // Every legend text is fetched by key through translateX, so the legend follows
                // the active language while the column codes stay fixed.
                string H_Dh = Sprache_output.translateX("Leg_H_Dh");
                string H_Dhhor = Sprache_output.translateX("Leg_H_Dhhor");
                string H_Bh = Sprache_output.translateX("Leg_H_Bh");
                string H_Bhhor = Sprache_output.translateX("Leg_H_Bhhor");
                string wr = Sprache_output.translateX("chk_WindR");
                string wg = Sprache_output.translateX("chk_Windg");
                string rh = Sprache_output.translateX("chk_RH");
                string eh = Sprache_output.translateX("chk_BEW");
                string tl = Sprache_output.translateX("chk_Lufttemp");
                string Lin = Sprache_output.translateX("Leg_H_Lin");
                string Lup = Sprache_output.translateX("Leg_H_Lup");
                string RR = Sprache_output.translateX("param_RR");
                FileSystem.PrintLine((int)fnr, "N:", ";", eh);
                FileSystem.PrintLine((int)fnr, "RR:", ";", RR);
                FileSystem.PrintLine((int)fnr, "FF:", ";", wg);
                FileSystem.PrintLine((int)fnr, "DD:", ";", wr);
                FileSystem.PrintLine((int)fnr, "Rh:", ";", rh);
                FileSystem.PrintLine((int)fnr, "Ta:", ";", tl);

                // Uses the same shf choice as the rows, so the Bhhor/Dhhor descriptions appear
                // only when the shf branch fed the radiation columns.
                if (shf)
                {
                    FileSystem.PrintLine((int)fnr, ColumnPrefix + "Bhhor:", ";", H_Bhhor);
                    FileSystem.PrintLine((int)fnr, ColumnPrefix + "Dhhor:", ";", H_Dhhor);
                }
                else
                {
                    FileSystem.PrintLine((int)fnr, ColumnPrefix + "Bh:", ";", H_Bh);
                    FileSystem.PrintLine((int)fnr, ColumnPrefix + "Dh:", ";", H_Dh);
                }

                FileSystem.PrintLine((int)fnr, "Lup:", ";", Lup);
                FileSystem.PrintLine((int)fnr, "Lin:", ";", Lin);
                // Reached only on success; the catch block closes the file on failure.
                FileSystem.FileClose(fnr);
            }
            catch (Exception ex)
            {
                // Records the error for VB's Err object, closes the file number and throws a new
                // Exception holding only the message, so the original exception type and stack
                // trace are not carried over.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                string Message = ex2.Message;
                FileSystem.FileClose(fnr);
                throw new Exception(Message);
            }
        }

        /// <summary>
        /// Writes an hourly tab-separated climate file. It starts with a header of site name,
        /// period label, coordinates and leap-year flag, then a field description, then one row per
        /// hour for every day of the twelve months. shf selects Gkh instead of Gh for the solar
        /// radiation column.
        /// </summary>
        public static void VipEnergyoutput(string savename, bool shf)
        {
            // This period label is used by the Descriptionid and Year lines. It stays "1996-2015"
            // when no branch below replaces it, for example with imp_gh false, yearx 2050 and
            // scenX 4.
            string str = "1996-2015";

            try
            {
                // Precedence: when imp_gh is set, the label is the single year. Otherwise a scenX
                // of 1 to 3 with yearx of 2020 or later gives the year formatted with "0".
                // Otherwise Period_Adaption 0 gives "1961-90" and any other value gives
                // "2000-2019".
                if (globaldefinitions.imp_gh)
                {
                    str = Conversions.ToString(globaldefinitions.yearx);
                }
                else if (globaldefinitions.yearx >= 2020 & globaldefinitions.scenX > 0)
                {
                    if (globaldefinitions.scenX == 1)
                    {
                        str = Strings.Format(globaldefinitions.yearx, "0");
                    }

                    if (globaldefinitions.scenX == 2)
                    {
                        str = Strings.Format(globaldefinitions.yearx, "0");
                    }

                    if (globaldefinitions.scenX == 3)
                    {
                        str = Strings.Format(globaldefinitions.yearx, "0");
                    }
                }
                else if (globaldefinitions.Period_Adaption == 0)
                {
                    str = "1961-90";
                }
                else
                {
                    str = "2000-2019";
                }

                // FileMode.Create truncates an existing file of the same name; the stream is
                // opened for writing with FileShare.Write.
                var fileStream = new FileStream(savename, FileMode.Create, FileAccess.Write, FileShare.Write);
                var streamWriter = new StreamWriter(fileStream);

                // nr counts written rows and becomes the HoY column, starting at 1; for example,
                // 365 days of 24 rows each end at 8760, which fits in a short.
                short nr = 0;
                string datsep = "\t";
                string sshort;
                // InStr is 1-based and returns 0 when " (" is absent. Example: "Alpha (B)" gives
                // 6, and Left with 5 keeps "Alpha"; a name without " (" is used whole.
                short id = (short)Strings.InStr(globaldefinitions.SName, " (", CompareMethod.Binary);
                if (id > 0)
                {
                    sshort = Strings.Left(globaldefinitions.SName, id - 1);
                }
                else
                {
                    sshort = globaldefinitions.SName;
                }

                streamWriter.WriteLine("VIP-Climate file rev 4.0");
                streamWriter.WriteLine("Meteonorm");
                streamWriter.WriteLine("Company :(name)");
                streamWriter.WriteLine("Created :(by)");
                streamWriter.WriteLine("Description :" + sshort);
                streamWriter.WriteLine("Descriptionid :" + sshort + " " + str);
                streamWriter.WriteLine("Year :" + str);
                streamWriter.WriteLine("Latitude :" + Strings.Format(globaldefinitions.latitude, "0.00"));
                streamWriter.WriteLine("Longitude :" + Strings.Format(globaldefinitions.longitude, "0.00"));
                // Leap flag rule: yearx divisible by 4 and not equal to 2100. Example: 2024 gives
                // Yes, while 2023 and 2100 give No.
                if (globaldefinitions.yearx % 4 == 0 & globaldefinitions.yearx != 2100)
                {
                    streamWriter.WriteLine("Leapyear :Yes");
                }
                else
                {
                    streamWriter.WriteLine("Leapyear :No");
                }
                streamWriter.WriteLine("");
                streamWriter.WriteLine("");
                streamWriter.WriteLine("");
                streamWriter.WriteLine("Desription data fields");
                streamWriter.WriteLine("HoY = Hour of year");
                streamWriter.WriteLine("DoY = Day of year");
                streamWriter.WriteLine("Date = Day of month");
                streamWriter.WriteLine("HoD = Hour of day");
                streamWriter.WriteLine("T  = Temperature oC");
                streamWriter.WriteLine("RH = Rel humidity %");
                streamWriter.WriteLine("WS = Windspeed m/s");
                streamWriter.WriteLine("SR = Solar radiation W/m2");
                streamWriter.WriteLine("WD = Winddirection degrees from North to East");
                streamWriter.WriteLine("");

                // The column header line uses the same tab separator (datsep) as the data rows, so
                // columns line up by position.
                string content = "HoY" + datsep + "DoY" + datsep + "Date" + datsep + "HoD" + datsep + "T" + datsep + "RH" + datsep + "WS" + datsep + "SR" + datsep + "WD";
                streamWriter.WriteLine(content);

                // mon runs from 0 to 11; DaysPM(mon) gives that month's day count, and i runs over
                // those days.
                short mon = 0;
                do
                {
                    checked
                    {
                        int loopTo = mn_output_calc.DaysPM((object)mon) - 1;
                        for (int i = 0; i <= loopTo; i++)
                        {
                            // The 0-based day of year is the day index plus tnr[mon+1, sy[mon+1]],
                            // where tnr takes a 1-based month. The result is stored in the shared
                            // global dofy, which keeps its last value after return. sm holds DoY
                            // (dofy+1) and Date (i+1). Example: if that table entry is 31 for mon
                            // 1, the 3rd day gives dofy 33, DoY 34 and Date 3.
                            globaldefinitions.dofy = (short)(i + globaldefinitions.tnr[mon + 1, (int)globaldefinitions.sy[mon + 1]]);
                            string sm = (globaldefinitions.dofy + 1 + "" + datsep + (i + 1) + datsep);
                            // std is the 0-based hour, 0..23, used to index ta, rh, ff, Gkh/Gh and
                            // dd; the HoD column prints std+1, so hours run from 1 to 24.
                            int std = 0;
                            do
                            {
                                // Inside the checked block, the short cast throws on overflow
                                // instead of wrapping.
                                nr = (short)(nr + 1);
                                // Temperature goes through KoTrm with 1, while humidity, wind
                                // speed, radiation and direction are rounded with "0". The two
                                // branches differ only in the radiation source: Gkh with shf, Gh
                                // without.
                                if (shf)
                                    content = nr + datsep + sm + (std + 1) + datsep + mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, (int)std], 1) + datsep + Strings.Format(globaldefinitions.rh[globaldefinitions.dofy, (int)std], "0") + datsep + Strings.Format(globaldefinitions.ff[globaldefinitions.dofy, (int)std], "0") + datsep + Strings.Format(globaldefinitions.Gkh[globaldefinitions.dofy, (int)std], "0") + datsep + Strings.Format(globaldefinitions.dd[globaldefinitions.dofy, (int)std], "0");
                                else
                                    content = nr + datsep + sm + (std + 1) + datsep + mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, (int)std], 1) + datsep + Strings.Format(globaldefinitions.rh[globaldefinitions.dofy, (int)std], "0") + datsep + Strings.Format(globaldefinitions.ff[globaldefinitions.dofy, (int)std], "0") + datsep + Strings.Format(globaldefinitions.Gh[globaldefinitions.dofy, (int)std], "0") + datsep + Strings.Format(globaldefinitions.dd[globaldefinitions.dofy, (int)std], "0");
                                streamWriter.WriteLine(content);
                                std = (int)(std + 1);
                            }
                            while (std <= 23);
                        }
                    }

                    // The increment is explicitly unchecked; the counter only reaches 12.
                    mon = (short)(unchecked(mon + 1));
                }
                while (mon <= 11);

                // Flush and then Close write out the buffered text and release the file once all
                // rows are written.
                streamWriter.Flush();
                streamWriter.Close();
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                Exception ex = ex2;
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Writes a tab-separated monthly table to monsavename, preceded by output from
        /// SetHorMaxComm and followed by a legend with aligned labels and unit lines. It then hands
        /// the file path to onlyXstationSv. The table rows themselves use only stramonindex,
        /// tempindex, windindex and shf, plus the globals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void VipEnergyMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short ghimp, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, long diffuse_model, short windindex)
        {
            short monX;
            short fnr = default;

            string datsep = "\t";
            try
            {
                fnr = checked((short)FileSystem.FreeFile());
                FileSystem.FileOpen(fnr, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                // Called first with the open file number, ahead of every table line written here.
                // Imported radiation and temperature flags are passed as -1 for true and 0 for
                // false, taken from globaldefinitions.imp_gh and imp_ta. diffuse_model is narrowed
                // to short with a checked cast that throws if the value is out of range.
                SetHorMaxComm(fnr, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, (globaldefinitions.imp_gh ? (short)-1 : (short)0), (globaldefinitions.imp_ta ? (short)-1 : (short)0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, checked((short)diffuse_model), styp, period_adaption, period_adaptionR);
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                // Fields are joined with tabs into one string; the radiation column name uses
                // HorizontalSuffix when shf is set and AltHorizontalSuffix otherwise.
                if (shf)
                {
                    FileSystem.PrintLine((int)fnr, globaldefinitions.monname[13] + datsep + "Ta" + datsep + "Rh" + datsep + "FF" + datsep + ColumnPrefix + "Gh" + HorizontalSuffix + datsep + "DD");
                }
                else
                {
                    FileSystem.PrintLine((int)fnr, globaldefinitions.monname[13] + datsep + "Ta" + datsep + "Rh" + datsep + "FF" + datsep + ColumnPrefix + "Gh" + AltHorizontalSuffix + datsep + "DD");
                }

                FileSystem.PrintLine((int)fnr);

                // Thirteen rows are written, for indices 0 to 12; an extra blank line after row 11
                // sets the last row apart from the twelve before it.
                monX = 0;
                do
                {
                    // Temperature goes through UniTX with tempindex, wind speed through UniFX with
                    // windindex, and radiation through UniGX with ghhmonth under shf and ghi
                    // otherwise. Humidity and direction are rounded with "0".
                    if (shf)
                    {
                        FileSystem.PrintLine((int)fnr, globaldefinitions.monname[(int)monX] + datsep + MathHelpers.UniTX(globaldefinitions.tti[(int)monX], tempindex) + datsep + Strings.Format(globaldefinitions.rhi[(int)monX], "0") + datsep + MathHelpers.UniFX(globaldefinitions.ffi[(int)monX], windindex) + datsep + MathHelpers.UniGX(globaldefinitions.ghhmonth[(int)monX], monX, stramonindex, (short)mn_output_calc.DaysPM(monX)) + datsep + Strings.Format(globaldefinitions.ddi[(int)monX], "0"));
                    }
                    else
                    {
                        FileSystem.PrintLine((int)fnr, globaldefinitions.monname[(int)monX] + datsep + MathHelpers.UniTX(globaldefinitions.tti[(int)monX], tempindex) + datsep + Strings.Format(globaldefinitions.rhi[(int)monX], "0") + datsep + MathHelpers.UniFX(globaldefinitions.ffi[(int)monX], windindex) + datsep + MathHelpers.UniGX(globaldefinitions.ghi[(int)monX], monX, stramonindex, (short)mn_output_calc.DaysPM(monX)) + datsep + Strings.Format(globaldefinitions.ddi[(int)monX], "0"));
                    }

                    if (monX == 11)
                    {
                        FileSystem.PrintLine((int)fnr);
                    }

                    monX = (short)(unchecked(monX + 1));
                }
                while (monX <= 12);

                FileSystem.PrintLine((int)fnr);
                // The heading uses translate, while the label texts below use translateX.
                FileSystem.PrintLine((int)fnr, Sprache_output.translate("Leg_Legende"));
                FileSystem.PrintLine((int)fnr);

                string tl = Sprache_output.translateX("chk_Lufttemp");
                string rh = Sprache_output.translateX("chk_RH");
                string wg = Sprache_output.translateX("chk_Windg");
                string H_Ghhor = Sprache_output.translateX("Leg_H_Ghhor");
                string H_Gh = Sprache_output.translateX("Leg_H_Gh");
                string wr = Sprache_output.translateX("chk_WindR");
                // TAB(10) moves output to print column 10, so every description starts at the same
                // column whatever the label length.
                FileSystem.PrintLine((int)fnr, FileSystem.TAB(0), "Ta" + HorizontalSuffix + ":", FileSystem.TAB(10), tl);
                FileSystem.PrintLine((int)fnr, FileSystem.TAB(0), "Rh" + HorizontalSuffix + ":", FileSystem.TAB(10), rh);
                FileSystem.PrintLine((int)fnr, FileSystem.TAB(0), "FF" + HorizontalSuffix + ":", FileSystem.TAB(10), wg);

                if (shf)
                {
                    FileSystem.PrintLine((int)fnr, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(10), H_Ghhor);
                }
                else
                {
                    FileSystem.PrintLine((int)fnr, FileSystem.TAB(0), ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", FileSystem.TAB(10), H_Gh);
                }

                FileSystem.PrintLine((int)fnr, FileSystem.TAB(0), "DD" + HorizontalSuffix + ":", FileSystem.TAB(10), wr);
                FileSystem.PrintLine((int)fnr);

                // Unit notes for radiation, temperature and wind follow the legend, each with its
                // unit appended to the translated text.
                FileSystem.PrintLine((int)fnr, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
                FileSystem.PrintLine((int)fnr, Sprache_output.translate("Temperaturin") + "  [°C]");
                FileSystem.PrintLine((int)fnr, Sprache_output.translate("Windgeschwin") + "  [m/s]");
                FileSystem.FileClose(fnr);
                // The file is closed before onlyXstationSv receives the same path, so all table
                // lines have been written out first. The imported flags are again passed as -1 or
                // 0.
                onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, (globaldefinitions.imp_gh ? (short)-1 : (short)0), (globaldefinitions.imp_ta ? (short)-1 : (short)0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
            }
            catch (Exception ex)
            {
                // Closes the file number and rethrows with the message only; an exception from
                // onlyXstationSv also lands here after the file was already closed.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                string Message = ex2.Message;
                FileSystem.FileClose(fnr);
                throw new Exception(Message);
            }
        }

        /// <summary>
        /// Writes a semicolon-separated monthly table of temperature, humidity, wind speed, global
        /// radiation and wind direction, with a units row and a translated legend. The header and
        /// units rows are the same in both shf branches. shf changes only the radiation array in
        /// the rows (ghhmonth or ghi) and the radiation legend line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void VipEnergyOutMon(float flneigdeg, string sname, short stramonindex, short tempindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename, short windindex)
        {
            short fnr = default;

            try
            {
                fnr = checked((short)FileSystem.FreeFile());
                FileSystem.FileOpen(fnr, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                // Called before the header, with the same flags the rows use; the header reads
                // ColumnPrefix and AltHorizontalSuffix.
                SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);

                if (shf)
                {
                    FileSystem.PrintLine((int)fnr, globaldefinitions.monname[13], ";", "Ta", ";", "Rh", ";", "FF", ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", "DD");
                    FileSystem.PrintLine((int)fnr, "", ";", "[C]", ";", "[%]", ";", "[m/s]", ";", "[kWh/m2]", ";", "[Grad]");
                }
                else
                {
                    FileSystem.PrintLine((int)fnr, globaldefinitions.monname[13], ";", "Ta", ";", "Rh", ";", "FF", ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", "DD");
                    FileSystem.PrintLine((int)fnr, "", ";", "[C]", ";", "[%]", ";", "[m/s]", ";", "[kWh/m2]", ";", "[Grad]");
                }

                // A blank line, a "-" line and another blank line sit between the units row and
                // the first data row.
                FileSystem.PrintLine(fnr);
                FileSystem.PrintLine((int)fnr, "-");
                FileSystem.PrintLine(fnr);

                // Thirteen rows are written, for indices 0 to 12, with no extra gap before the
                // last row, unlike VipEnergyMonSave.
                short monX = 0;
                do
                {
                    // Uses the same conversions as VipEnergyMonSave (UniTX, UniFX, UniGX and the
                    // "0" format), but with ";" separator items instead of tabs.
                    if (shf)
                    {
                        FileSystem.PrintLine((int)fnr, globaldefinitions.monname[(int)monX], ";", MathHelpers.UniTX(globaldefinitions.tti[(int)monX], tempindex), ";", Strings.Format(globaldefinitions.rhi[(int)monX], "0"), ";", MathHelpers.UniFX(globaldefinitions.ffi[(int)monX], windindex), ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[(int)monX], monX, stramonindex, (short)mn_output_calc.DaysPM(monX)), ";", Strings.Format(globaldefinitions.ddi[(int)monX], "0"));
                    }
                    else
                    {
                        FileSystem.PrintLine((int)fnr, globaldefinitions.monname[(int)monX], ";", MathHelpers.UniTX(globaldefinitions.tti[(int)monX], tempindex), ";", Strings.Format(globaldefinitions.rhi[(int)monX], "0"), ";", MathHelpers.UniFX(globaldefinitions.ffi[(int)monX], windindex), ";", MathHelpers.UniGX(globaldefinitions.ghi[(int)monX], monX, stramonindex, (short)mn_output_calc.DaysPM((object)monX)), ";", Strings.Format(globaldefinitions.ddi[(int)monX], "0"));
                    }

                    monX = (short)(unchecked(monX + 1));
                }
                while (monX <= 12);
                FileSystem.PrintLine((int)fnr);
                string H_Ghhor;
                string H_Gh;
                FileSystem.PrintLine((int)fnr, Sprache_output.translateX("Leg_Legende"));
                string tl = Sprache_output.translateX("chk_Lufttemp");
                string rh = Sprache_output.translateX("chk_RH");
                string wg = Sprache_output.translateX("chk_Windg");

                H_Ghhor = Sprache_output.translateX("Leg_H_Ghhor");
                H_Gh = Sprache_output.translateX("Leg_H_Gh");
                string wr = Sprache_output.translateX("chk_WindR");
                FileSystem.PrintLine((int)fnr, "Ta:", ";", tl);
                FileSystem.PrintLine((int)fnr, "Rh:", ";", rh);
                FileSystem.PrintLine((int)fnr, "FF:", ";", wg);

                // The radiation legend label uses HorizontalSuffix under shf, while the header row
                // used AltHorizontalSuffix in both branches.
                if (shf)
                {
                    FileSystem.PrintLine((int)fnr, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", H_Ghhor);
                }
                else
                {
                    FileSystem.PrintLine((int)fnr, ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", ";", H_Gh);
                }

                FileSystem.PrintLine((int)fnr, "DD:", ";", wr);
                // Reached only on success; the catch block closes the file number and rethrows
                // with the message only.
                FileSystem.FileClose(fnr);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                string Message = ex2.Message;
                FileSystem.FileClose(fnr);
                throw new Exception(Message);
            }
        }
    }
}
