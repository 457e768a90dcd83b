/*
 * Writes the model's monthly and hourly results from the shared ClimateModel.globaldefinitions
 * arrays into text files. Each method opens its own file, writes it from top to bottom and closes
 * it. DYNBILOutMon and DYNBILMonSave write the same 13-row monthly table: indices 0–11 are months
 * and 12 is the annual row. DYNBILOutMon passes ";" as separate items, while DYNBILMonSave joins
 * tab-separated strings and adds a SetHorMaxComm block before the table and an onlyXstationSv call
 * after it. solar_ripp_output writes hourly rows and pads the file to a fixed line count, and
 * solar_ripp_outmon writes a shorter monthly table led by a global radiation column. The three
 * VB-handle methods close the handle on failure, and all four rethrow a plain Exception that
 * carries only the original message.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace mn7_output
{
	internal static partial class OutPut3
	{
		/// <summary>
		/// Writes a names row, a unit row, 12 month rows, the annual row at index 12 and then a
		/// legend. The first column is headed by monname[13]. Every radiation cell passes through
		/// UniGX with its month index, stramonindex and that month's DaysPM count, so stramonindex
		/// affects every radiation value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void DYNBILOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename, float tzone)
		{
			// Declared outside the try so the catch can close the same handle.
			short h = 0;
			try
			{
				// FreeFile returns an int, and this checked cast throws OverflowException instead
				// of wrapping if the number ever leaves the short range.
				h = checked((short)FileSystem.FreeFile());
				// OpenMode.Output creates the file or truncates an existing one, so earlier
				// contents at monsavename are lost.
				FileSystem.FileOpen(h, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default);
				// Runs before the two header rows, which build their column names from
				// ColumnPrefix, HorizontalTag3 and HorizontalSuffix.
				SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				// The column order here (Ta, RH, Ts, FF, DD, Lin, Dh, DirX, DirY, DirZ) must match
				// the unit row below and the value order in every data row.
				Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[13], ";", "Ta", ";", "RH", ";", "Ts", ";", "FF", ";", "DD", ";", ColumnPrefix + "Lin", ";", ColumnPrefix + "Dh" + HorizontalTag3, ";", ColumnPrefix + "DirX" + HorizontalSuffix, ";", ColumnPrefix + "DirY" + HorizontalSuffix, ";", ColumnPrefix + "DirZ" + HorizontalSuffix);
				Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[13], ";", "[C]", ";", "[%]", ";", "[C]", ";", "[m/s]", ";", "[grad]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]");
				// shf only changes which diffuse array is printed: dhhmonth instead of DhMonth.
				if (shf)
				{
					short num = 0;
					// num runs from 0 through 12 inclusive, giving 13 rows. Every array read here
					// therefore needs at least 13 entries, and monname needs 14 because index 13
					// heads the table.
					do
					{
						if (num < 12)
						{
							// RH and DD go through Format "0", which rounds to whole numbers,
							// while Ta, Ts and FF go through KoTrm with 1. The DaysPM result is
							// cast to short under checked, so a value outside the short range
							// would throw.
							Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[num], ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)num], 1), ";", Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.rhi[(int)num], "0"), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tsi[(int)num], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)num], 1), ";", Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.ddi[(int)num], "0"), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.irdmon[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirx[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_diry[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirz[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))));
						}
						else
						{
							// The annual row differs from the month rows in one way. DD is
							// written with two decimals ("0.00").
							Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[num], ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)num], 1), ";", Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.rhi[(int)num], "0"), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tsi[(int)num], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)num], 1), ";", Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.ddi[(int)num], "0.00"), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.irdmon[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirx[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_diry[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirz[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))));
						}
						num = checked((short)((int)num + 1));
					}
					while (num <= 12);
				}
				else
				{
					short num = 0;
					do
					{
						if (num < 12)
						{
							Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[num], ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)num], 1), ";", Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.rhi[(int)num], "0"), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tsi[(int)num], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)num], 1), ";", Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.ddi[(int)num], "0"), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.irdmon[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirx[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_diry[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirz[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))));
						}
						else
						{
							// Unlike the shf branch, the annual row here keeps DD at "0", so with
							// shf off no row has DD decimals and both sides of num < 12 print the
							// same layout.
							Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[num], ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)num], 1), ";", Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.rhi[(int)num], "0"), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tsi[(int)num], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)num], 1), ";", Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.ddi[(int)num], "0"), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.irdmon[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirx[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_diry[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirz[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))));
						}
						num = checked((short)((int)num + 1));
					}
					while (num <= 12);
				}
				// The legend follows the table after one blank line. All label text is looked up
				// by key through Sprache_output when the file is written.
				checked
				{
					Microsoft.VisualBasic.FileSystem.PrintLine(h);
					Microsoft.VisualBasic.FileSystem.PrintLine(h, Sprache_output.translateX("Leg_Legende"));
					string txt = Sprache_output.translateX("Leg_H_Dh");
					string txt2 = Sprache_output.translateX("Leg_H_Dhhor");
					// txt3 and txt4 use the same key, so the Dirxyz legend line reads the same
					// whether shf is on or off. Only the Dh line switches, between Leg_H_Dhhor and
					// Leg_H_Dh.
					string txt3 = Sprache_output.translateX("dirxyz");
					string txt4 = Sprache_output.translateX("dirxyz");
					string txt5 = Sprache_output.translateX("chk_Lufttemp");
					string txt6 = Sprache_output.translateX("chk_Windg");
					string txt7 = Sprache_output.translateX("chk_RH");
					string txt8 = Sprache_output.translateX("chk_WindR");
					string txt9 = Sprache_output.translateX("chk_Ts");
					string txt10 = Sprache_output.translateX("Leg_H_Ldn");
					// The legend lists Ta, FF, DD, RH, Ts and Lin in that order, which is not the
					// column order of the table.
					Microsoft.VisualBasic.FileSystem.PrintLine(h, "Ta:", ";", txt5);
					Microsoft.VisualBasic.FileSystem.PrintLine(h, "FF:", ";", txt6);
					Microsoft.VisualBasic.FileSystem.PrintLine(h, "DD:", ";", txt8);
					Microsoft.VisualBasic.FileSystem.PrintLine(h, "RH:", ";", txt7);
					Microsoft.VisualBasic.FileSystem.PrintLine(h, "Ts:", ";", txt9);
					Microsoft.VisualBasic.FileSystem.PrintLine(h, ColumnPrefix + "Lin:", ";", txt10);
					if (shf)
					{
						Microsoft.VisualBasic.FileSystem.PrintLine(h, ColumnPrefix + "Dh" + HorizontalTag3 + ":", ";", txt2);
						Microsoft.VisualBasic.FileSystem.PrintLine(h, ColumnPrefix + "Dirxyz" + HorizontalTag3 + ":", ";", txt4);
					}
					else
					{
						Microsoft.VisualBasic.FileSystem.PrintLine(h, ColumnPrefix + "Dh" + HorizontalTag3 + ":", ";", txt);
						Microsoft.VisualBasic.FileSystem.PrintLine(h, ColumnPrefix + "Dirxyz" + HorizontalTag3 + ":", ";", txt3);
					}
					Microsoft.VisualBasic.FileSystem.PrintLine(h);
					// These unit notes use ASCII [C] and [kWh/m2], matching the unit row.
					// DYNBILMonSave writes the same notes with ° and ².
					Microsoft.VisualBasic.FileSystem.PrintLine(h, Sprache_output.translate("Strahlungin") + "  [kWh/m2]");
					Microsoft.VisualBasic.FileSystem.PrintLine(h, Sprache_output.translate("Temperaturin") + "  [C]");
					Microsoft.VisualBasic.FileSystem.PrintLine(h, Sprache_output.translate("Windgeschwin") + "  [m/s]");
					// A successful run closes the handle here, and the catch repeats FileClose for
					// the failure path.
					Microsoft.VisualBasic.FileSystem.FileClose(h);
				}
			}
			catch (Exception ex)
			{
				// SetProjectError records the exception for VB's Err object. The new Exception
				// carries only the message, so callers do not receive the original type, stack
				// trace or inner exception.
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string message = ex2.Message;
				Microsoft.VisualBasic.FileSystem.FileClose(h);
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Writes the same 13-row monthly table as DYNBILOutMon, but each row is one tab-joined
		/// string. The table is preceded by whatever SetHorMaxComm writes and followed by
		/// PrintMonSaveSeparator, a legend and unit notes. onlyXstationSv receives the path after
		/// the file is closed, so it runs only when no earlier step threw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void DYNBILMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model, float tzone)
		{
			short h = 0;
			try
			{
				// s is the field separator. Each row is concatenated into one string, so tab
				// placement does not depend on how PrintLine lays out separate items.
				string s = "\t";
				h = checked((short)FileSystem.FreeFile());
				FileSystem.FileOpen(h, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default);
				// This call receives the open handle before the column names, so any lines it
				// writes land at the top of the file. imp_ta is passed as -1 for true and 0 for
				// false, which is VB's Boolean encoding.
				SetHorMaxComm(h, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, checked((short)(ClimateModel.globaldefinitions.imp_ta ? (-1) : 0)), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
				SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				// Unlike DYNBILOutMon, this table has no unit row. A blank line follows the names
				// instead.
				Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[13] + s + "Ta" + s + "RH" + s + "Ts" + s + "FF" + s + "DD" + s + ColumnPrefix + "Lin" + s + ColumnPrefix + "Dh" + HorizontalTag3 + s + ColumnPrefix + "DirX" + HorizontalSuffix + s + ColumnPrefix + "DirY" + HorizontalSuffix + s + ColumnPrefix + "DirZ" + HorizontalSuffix);
				Microsoft.VisualBasic.FileSystem.PrintLine(h);
				if (shf)
				{
					short num = 0;
					// When num reaches 12, a blank line is written first, then the annual row, and
					// then the loop breaks. Exactly 13 rows are written, with a gap before the
					// annual one.
					while (true)
					{
						if (num == 12)
						{
							Microsoft.VisualBasic.FileSystem.PrintLine(h);
						}
						// With shf on, the month rows and the annual row take diffuse from
						// dhhmonth.
						Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[num] + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)num], 1) + s + Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.rhi[(int)num], "0") + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tsi[(int)num], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)num], 1) + s + Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.ddi[(int)num], "0") + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.irdmon[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))) + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.dhhmonth[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))) + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirx[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))) + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_diry[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))) + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirz[(int)num], num, stramonindex, checked((short)mn_output_calc.DaysPM(num))));
						if (num == 12)
						{
							break;
						}
						num = checked((short)(num + 1));
					}
				}
				else
				{
					short num2 = 0;
					while (true)
					{
						if (num2 == 12)
						{
							Microsoft.VisualBasic.FileSystem.PrintLine(h);
						}
						// This matches the shf branch except that the diffuse column reads
						// DhMonth. DD uses "0" on every row, including the annual row, whereas
						// DYNBILOutMon's shf branch gives the annual DD two decimals.
						Microsoft.VisualBasic.FileSystem.PrintLine(h, ClimateModel.globaldefinitions.monname[num2] + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)num2], 1) + s + Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.rhi[(int)num2], "0") + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tsi[(int)num2], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)num2], 1) + s + Microsoft.VisualBasic.Strings.Format(ClimateModel.globaldefinitions.ddi[(int)num2], "0") + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.irdmon[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))) + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.DhMonth[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))) + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirx[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))) + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_diry[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))) + s + ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.bm_dirz[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))));
						if (num2 == 12)
						{
							break;
						}
						num2 = checked((short)(num2 + 1));
					}
				}
				// PrintMonSaveSeparator is given the same handle and runs between the data rows
				// and the legend title.
				PrintMonSaveSeparator(h);
				Microsoft.VisualBasic.FileSystem.PrintLine(h, Sprache_output.translateX("Leg_Legende"));
				string txt = Sprache_output.translateX("Leg_H_Dh");
				string txt2 = Sprache_output.translateX("Leg_H_Dhhor");
				string txt3 = Sprache_output.translateX("dirxyz");
				string txt4 = Sprache_output.translateX("dirxyz");
				string txt5 = Sprache_output.translateX("chk_Lufttemp");
				string txt6 = Sprache_output.translateX("chk_Windg");
				string txt7 = Sprache_output.translateX("chk_RH");
				string txt8 = Sprache_output.translateX("chk_WindR");
				string txt9 = Sprache_output.translateX("chk_Ts");
				string txt10 = Sprache_output.translateX("Leg_H_Ldn");
				Microsoft.VisualBasic.FileSystem.PrintLine(h);
				Microsoft.VisualBasic.FileSystem.PrintLine(h, "Ta:" + s + txt5);
				Microsoft.VisualBasic.FileSystem.PrintLine(h, "FF:" + s + txt6);
				Microsoft.VisualBasic.FileSystem.PrintLine(h, "DD:" + s + txt8);
				Microsoft.VisualBasic.FileSystem.PrintLine(h, "RH:" + s + txt7);
				Microsoft.VisualBasic.FileSystem.PrintLine(h, "Ts:" + s + txt9);
				Microsoft.VisualBasic.FileSystem.PrintLine(h, ColumnPrefix + "Lin:" + s + txt10);
				if (shf)
				{
					// These two lines use print columns instead of a tab. TAB(0) starts the label
					// at the start of the line and TAB(12) starts the text at column 12; if the
					// label already reaches past that column, VB printing continues at column 12
					// of the next line.
					Microsoft.VisualBasic.FileSystem.PrintLine(h, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(12), txt2);
					// The label here is "DirX,Y,Z" with HorizontalSuffix, matching the header's
					// DirX/DirY/DirZ names, whereas DYNBILOutMon's legend uses "Dirxyz" with
					// HorizontalTag3.
					Microsoft.VisualBasic.FileSystem.PrintLine(h, FileSystem.TAB(0), ColumnPrefix + "DirX,Y,Z" + HorizontalSuffix + ":", FileSystem.TAB(12), txt4);
				}
				else
				{
					Microsoft.VisualBasic.FileSystem.PrintLine(h, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(12), txt);
					Microsoft.VisualBasic.FileSystem.PrintLine(h, FileSystem.TAB(0), ColumnPrefix + "DirX,Y,Z" + HorizontalSuffix + ":", FileSystem.TAB(12), txt3);
				}
				Microsoft.VisualBasic.FileSystem.PrintLine(h);
				// [kWh/m²] and [°C] contain non-ASCII characters, so how they appear in the file
				// depends on the encoding FileOpen writes with.
				Microsoft.VisualBasic.FileSystem.PrintLine(h, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
				Microsoft.VisualBasic.FileSystem.PrintLine(h, Sprache_output.translate("Temperaturin") + "  [°C]");
				Microsoft.VisualBasic.FileSystem.PrintLine(h, Sprache_output.translate("Windgeschwin") + "  [m/s]");
				Microsoft.VisualBasic.FileSystem.FileClose(h);
				// This runs after FileClose and is passed the path, not the handle, with 1 as its
				// first argument and the same -1/0 conversion of imp_ta.
				onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, checked((short)(ClimateModel.globaldefinitions.imp_ta ? (-1) : 0)), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string message = ex2.Message;
				// Exceptions from SetHorMaxComm, PrintMonSaveSeparator or onlyXstationSv also end
				// up here and are rethrown as a message-only Exception.
				Microsoft.VisualBasic.FileSystem.FileClose(h);
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Writes one tab-separated line per hour to hoursavename: Gh, ta, rh, ff and ird for that
		/// day and hour, each passed through KoTrm with 1. It then repeats the last line until the
		/// file holds 9210 lines. The computed day index is stored in the shared dofy field and the
		/// running count in hourIndex, and both keep their last values after return.
		/// </summary>
		public static void solar_ripp_output(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, ClimateModel.mnd_class1.ParameterSet paramx, short strahlindex)
		{
			try
			{
				checked
				{
					// FileMode.Create replaces any existing file. The StreamWriter uses its
					// default UTF-8 encoding.
					FileStream stream = new FileStream(hoursavename, FileMode.Create, FileAccess.Write, FileShare.Write);
					StreamWriter sw = new StreamWriter(stream);
					// hourIndex counts the lines written by this call and later sets where padding
					// starts, so it must start at zero.
					hourIndex = 0;
					string s = "\t";
					// outputLine is only replaced inside the hour loop, and the padding loop
					// reuses whatever it holds last.
					string outputLine = "";
					short num2 = 0;
					do
					{
						// num3 is the last zero-based day of month num2; for example, a 31-day
						// month gives 30.
						int num3 = mn_output_calc.DaysPM(num2) - 1;
						for (int num4 = 0; num4 <= num3; num4++)
						{
							// The day row is the day within the month plus the tnr entry for
							// 1-based month num2 + 1 at column sy[num2 + 1]. It is stored in
							// globaldefinitions.dofy, and all five arrays are read at that row.
							// The checked short cast throws if the sum leaves the short range.
							ClimateModel.globaldefinitions.dofy = (short)(num4 + ClimateModel.globaldefinitions.tnr[num2 + 1, ClimateModel.globaldefinitions.sy[num2 + 1]]);
							int num5 = 0;
							do
							{
								// hourIndex is incremented before the write, so after the loops it
								// equals the number of hour lines written, for example 8760 when
								// the day counts sum to 365.
								hourIndex = (short)(hourIndex + 1);
								// & binds tighter than |, so this reads shf | (!shf & flneigdeg >
								// 0). Both branches build the same five columns, so the line does
								// not depend on shf or flneigdeg.
								if (shf | !shf & flneigdeg > 0f)
								{
									outputLine = mn_output_calc.KoTrm(ClimateModel.globaldefinitions.Gh[ClimateModel.globaldefinitions.dofy, num5], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ta[ClimateModel.globaldefinitions.dofy, num5], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.rh[ClimateModel.globaldefinitions.dofy, num5], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ff[ClimateModel.globaldefinitions.dofy, num5], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ird[ClimateModel.globaldefinitions.dofy, num5], 1);
								}
								else
								{
									outputLine = mn_output_calc.KoTrm(ClimateModel.globaldefinitions.Gh[ClimateModel.globaldefinitions.dofy, num5], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ta[ClimateModel.globaldefinitions.dofy, num5], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.rh[ClimateModel.globaldefinitions.dofy, num5], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ff[ClimateModel.globaldefinitions.dofy, num5], 1) + s + mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ird[ClimateModel.globaldefinitions.dofy, num5], 1);
								}
								sw.WriteLine(outputLine);
								num5++;
							}
							while (num5 <= 23);
						}
						num2 = (short)(num2 + 1);
					}
					while (num2 <= 11);
					// This pads the file to a fixed length. With hourIndex = 8760, num6 runs from
					// 8760 to 9209, adding 450 copies of the final hour's line for 9210 lines in
					// total; with 8784 it adds 426, again giving 9210.
					for (short num6 = hourIndex; num6 <= 9209; num6 = (short)(num6 + 1))
					{
						sw.WriteLine(outputLine);
					}
					// Close also closes the underlying FileStream.
					sw.Flush();
					sw.Close();
				}
			}
			catch (Exception ex)
			{
				// As in the other methods, only the message is rethrown.
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string message = ex2.Message;
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Writes a ";"-item monthly table of global radiation, Ta, Rh, FF and Lin for months 0–11
		/// and the annual row 12, followed by a legend. When shf is set, the radiation column uses
		/// ghhmonth with HorizontalSuffix; otherwise it uses ghi with AltHorizontalSuffix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void solar_ripp_outmon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
		{
			short num = 0;
			try
			{
				checked
				{
					num = (short)FileSystem.FreeFile();
					FileSystem.FileOpen(num, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default);
					// Runs before the header rows, which use ColumnPrefix, HorizontalSuffix and
					// AltHorizontalSuffix.
					SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
					if (shf)
					{
						Microsoft.VisualBasic.FileSystem.PrintLine(num, ClimateModel.globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", "Ta", ";", "Rh", ";", "FF", ";", "Lin");
						// The unit row leaves its first cell empty rather than repeating
						// monname[13].
						Microsoft.VisualBasic.FileSystem.PrintLine(num, "", ";", "[kWh/m2]", ";", "[C]", ";", "[%]", ";", "[m/s]", ";", "[kWh/m2]");
					}
					else
					{
						Microsoft.VisualBasic.FileSystem.PrintLine(num, ClimateModel.globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", "Ta", ";", "Rh", ";", "FF", ";", "Lin");
						Microsoft.VisualBasic.FileSystem.PrintLine(num, "", ";", "[kWh/m2]", ";", "[C]", ";", "[%]", ";", "[m/s]", ";", "[kWh/m2]");
					}
					Microsoft.VisualBasic.FileSystem.PrintLine(num);
					short num2 = 0;
					// A blank line follows row 11 so the annual row stands apart, and the loop
					// breaks right after row 12 is printed.
					while (true)
					{
						if (shf)
						{
							// Here rhi goes through KoTrm with 1, like Ta and FF, rather than
							// Format "0" as in the DYNBIL tables. The radiation values, ghhmonth
							// or ghi and irdmon, pass through UniGX with the month, stramonindex
							// and the DaysPM count.
							Microsoft.VisualBasic.FileSystem.PrintLine(num, ClimateModel.globaldefinitions.monname[num2], ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghhmonth[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)num2], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.rhi[(int)num2], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)num2], 1), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.irdmon[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))));
						}
						else
						{
							Microsoft.VisualBasic.FileSystem.PrintLine(num, ClimateModel.globaldefinitions.monname[num2], ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.ghi[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.tti[(int)num2], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.rhi[(int)num2], 1), ";", mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ffi[(int)num2], 1), ";", ClimateModel.MathHelpers.UniGX(ClimateModel.globaldefinitions.irdmon[(int)num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))));
						}
						if (num2 == 11)
						{
							Microsoft.VisualBasic.FileSystem.PrintLine(num);
						}
						if (num2 == 12)
						{
							break;
						}
						num2 = (short)(num2 + 1);
					}
					// After the data, a blank line, the legend title and another blank line come
					// before the legend entries.
					Microsoft.VisualBasic.FileSystem.PrintLine(num);
					Microsoft.VisualBasic.FileSystem.PrintLine(num, Sprache_output.translateX("Leg_Legende"));
					Microsoft.VisualBasic.FileSystem.PrintLine(num);
					string txt = Sprache_output.translateX("chk_Lufttemp");
					string txt2 = Sprache_output.translateX("Leg_H_Ghhor");
					string txt3 = Sprache_output.translateX("Leg_H_Gh");
					string txt4 = Sprache_output.translateX("chk_Windg");
					string txt5 = Sprache_output.translateX("chk_RH");
					string txt6 = Sprache_output.translateX("chk_IRh");
					if (shf)
					{
						// The Gh legend label and text follow the same shf choice as the header,
						// so the header and legend name the same column.
						Microsoft.VisualBasic.FileSystem.PrintLine(num, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", txt2);
					}
					else
					{
						Microsoft.VisualBasic.FileSystem.PrintLine(num, ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", ";", txt3);
					}
					Microsoft.VisualBasic.FileSystem.PrintLine(num, "Ta:", ";", txt);
					Microsoft.VisualBasic.FileSystem.PrintLine(num, "FF:", ";", txt4);
					Microsoft.VisualBasic.FileSystem.PrintLine(num, "Rh:", ";", txt5);
					// Lin is written without ColumnPrefix, as it is in this method's header.
					Microsoft.VisualBasic.FileSystem.PrintLine(num, "Lin:", ";", txt6);
					Microsoft.VisualBasic.FileSystem.FileClose(num);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string message = ex2.Message;
				// The handle is closed and only the message is passed on, as in the two DYNBIL
				// methods.
				Microsoft.VisualBasic.FileSystem.FileClose(num);
				throw new Exception(message);
			}
		}
	}
}
