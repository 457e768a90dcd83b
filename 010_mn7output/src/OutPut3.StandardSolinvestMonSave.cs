/*
 * Writes a climate station's monthly radiation and temperature table to a text file in one of two
 * layouts, with each format built by its own method. StandardMonSave separates columns with tabs,
 * while SolinvestMonSave separates them with semicolons. Each method follows the same sequence:
 * open the file, write the header comment block, call SetBeginEndSign, write a column header row,
 * write twelve rows for indices 0 to 11, then a blank line and a separate row for index 12, then a
 * translated legend. After the file is closed, both methods call onlyXstationSv with the same
 * path. The values come from the shared arrays in globaldefinitions, so they must be filled before
 * either method is called.
 */
using System;
using System.Runtime.CompilerServices;
using ClimateModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace mn7_output
{
	internal static partial class OutPut3
	{
		/// <summary>
		/// Writes the tab-separated table. The columns are chosen by two tests: flneigdeg &lt;= 0
		/// (no tilt) against a positive tilt, and shf. That gives four layouts. With flneigdeg 0
		/// and shf false, each row has five fields: month, Gh, Dh, Bn and Ta. With a positive
		/// flneigdeg and shf true, each row has seven fields: month, Gh, Dh, Gk, Dk,
		/// horizon-suffixed Bn and Ta. Any failure closes the file and is rethrown as a plain
		/// Exception that carries only the message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public static void StandardMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, long diffuse_model)
		{
			// The file number starts at 0 so that the catch block has a value to close even if
			// FreeFile itself fails.
			short num = 0;
			string text = "\t";
			try
			{
				// FreeFile returns an int. The checked cast to short throws OverflowException if
				// that int is above 32767, and the catch block then handles it.
				num = checked((short)FileSystem.FreeFile());
				// OpenMode.Output creates the file, or truncates an existing file, so every call
				// writes a complete table from scratch.
				FileSystem.FileOpen(num, monsavename, OpenMode.Output);
				// The imp_gh flag is passed straight from the parameter. The temperature-import
				// flag comes from the global imp_ta and is converted to -1 or 0 (the Visual Basic
				// convention for True and False). The checked cast of diffuse_model throws
				// OverflowException for values outside the short range.
				SetHorMaxComm(num, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(globaldefinitions.imp_ta ? (-1) : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, checked((short)diffuse_model), styp, period_adaption, period_adaptionR);
				// SetBeginEndSign runs after the header and before the first value is formatted.
				// It receives the same stramonindex and display flags that the value rows depend
				// on.
				SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				// A tilt of zero or less uses horizontal columns only. A positive tilt replaces
				// the second Gh/Dh pair with tilted Gk/Dk columns.
				if (flneigdeg <= 0)
				{
					if (shf)
					{
						// The shf header has six fields, adding Gh, Dh and Bn columns with the
						// horizon suffix. These must match the six-field rows written by the shf
						// branch of the loop.
						FileSystem.PrintLine(num, globaldefinitions.monname[13] + text + ColumnPrefix + "Gh" + AltHorizontalSuffix + text + ColumnPrefix + "Dh" + HorizonSuffix2 + text + ColumnPrefix + "Gh" + HorizontalSuffix + text + ColumnPrefix + "Dh" + HorizontalTag3 + text + ColumnPrefix + "Bn" + HorizontalSuffix + text + "Ta");
					}
					else
					{
						// Without shf, there are four fields: Gh, Dh, Bn and Ta.
						FileSystem.PrintLine(num, globaldefinitions.monname[13] + text + ColumnPrefix + "Gh" + AltHorizontalSuffix + text + ColumnPrefix + "Dh" + HorizonSuffix2 + text + ColumnPrefix + "Bn" + AltHorizontalSuffix + text + "Ta");
					}
				}
				else
				{
					// This header is written for a positive flneigdeg whether shf is true or
					// false. In both cases, the rows below have seven fields.
					FileSystem.PrintLine(num, globaldefinitions.monname[13] + text + ColumnPrefix + "Gh" + AltHorizontalSuffix + text + ColumnPrefix + "Dh" + HorizonSuffix2 + text + ColumnPrefix + "Gk" + HorizontalSuffix + text + ColumnPrefix + "Dk" + HorizontalTag3 + text + ColumnPrefix + "Bn" + HorizontalSuffix + text + "Ta");
				}
				// The blank line separates the header from the month rows.
				FileSystem.PrintLine(num);
				// num2 is both the month index into every globaldefinitions array and the month
				// argument to UniGX and DaysPM.
				short num2 = 0;
				do
				{
					// The branch structure here must mirror the header branch above, so that every
					// row has the same field count as the header.
					if (flneigdeg <= 0)
					{
						if (shf)
						{
							// Each radiation value is formatted by UniGX, using its month index,
							// stramonindex and the day count that DaysPM returns for that index.
							// Temperature goes through UniTX with tempindex only. For example, for
							// num2 = 0, the row is monname[0], then tab-separated ghi[0],
							// DhMonth[0], ghhmonth[0], dhhmonth[0], BmhMonth[0] and tti[0].
							FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.ghhmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.dhhmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
						}
						else
						{
							// Here BmMonth is used instead of the horizon-suffixed BmhMonth, and
							// the ghh/dhh columns are left out.
							FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
						}
					}
					else if (shf)
					{
						// The tilted layout keeps the horizontal Gh and Dh columns first, followed
						// by gkmonth and DkMonth. Bn comes from BmhMonth when shf is set and from
						// BmMonth otherwise.
						FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.gkmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DkMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
					}
					else
					{
						FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.gkmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DkMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
					}
					// The do-while runs its body exactly twelve times, for num2 from 0 through 11.
					// The unchecked increment cannot overflow within that range.
					num2 = (short)unchecked(num2 + 1);
				}
				while (num2 <= 11);
				// The blank line sets the index-12 row apart from the twelve rows above it.
				FileSystem.PrintLine(num);
				// Index 12 is written outside the loop using the same four-way column choice.
				// DaysPM(12) is passed for its day count, just as in the loop.
				num2 = 12;
				if (flneigdeg <= 0)
				{
					if (shf)
					{
						FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.ghhmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.dhhmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
					}
					else
					{
						FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
					}
				}
				else if (shf)
				{
					FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.gkmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DkMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
				}
				else
				{
					FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.gkmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DkMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
				}
				// The legend follows after a blank line. Each entry is a column label and a
				// translated description.
				FileSystem.PrintLine(num);
				FileSystem.PrintLine(num, Sprache_output.translate("Leg_Legende"));
				FileSystem.PrintLine(num);
				// All legend strings are looked up before printing, although each branch below
				// uses only some of them.
				string text2 = Sprache_output.translate("chk_Lufttemp");
				string text3 = Sprache_output.translate("Leg_H_Ghhor");
				string text4 = Sprache_output.translate("Leg_H_Dhhor");
				string text5 = Sprache_output.translate("Leg_H_Gh");
				string text6 = Sprache_output.translate("Leg_H_Dh");
				string text7 = Sprache_output.translate("Leg_H_Bnhor");
				string text8 = Sprache_output.translate("Leg_H_Bn");
				string text9 = Sprache_output.translate("Leg_H_Gkhor");
				string text10 = Sprache_output.translate("Leg_H_Dkhor");
				string text11 = Sprache_output.translate("Leg_H_Gk");
				string text12 = Sprache_output.translate("Leg_H_Dk");
				// TAB(0) starts at the beginning of the line, and TAB(10) moves to column 10, so
				// the descriptions line up whatever the label's length.
				FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", FileSystem.TAB(10), text5);
				FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizonSuffix2 + ":", FileSystem.TAB(10), text6);
				// The legend repeats the header's four-way choice, so the labels describe the
				// columns actually written.
				if (flneigdeg <= 0)
				{
					if (shf)
					{
						FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(10), text3);
						FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(10), text4);
						FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Bn" + HorizontalSuffix + ":", FileSystem.TAB(10), text7);
					}
					else
					{
						FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Bn" + AltHorizontalSuffix + ":", FileSystem.TAB(10), text8);
					}
				}
				else if (shf)
				{
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Gk" + HorizontalSuffix + ":", FileSystem.TAB(10), text9);
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Dk" + HorizontalSuffix + ":", FileSystem.TAB(10), text10);
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Bn" + HorizontalSuffix + ":", FileSystem.TAB(10), text7);
				}
				else
				{
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Gk" + HorizontalSuffix + ":", FileSystem.TAB(10), text11);
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Dk" + HorizontalSuffix + ":", FileSystem.TAB(10), text12);
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Bn" + HorizontalSuffix + ":", FileSystem.TAB(10), text8);
				}
				// Ta is listed last in every layout, matching its place as the final column.
				FileSystem.PrintLine(num, FileSystem.TAB(0), "Ta:", FileSystem.TAB(10), text2);
				FileSystem.PrintLine(num);
				// The unit lines give radiation in kWh/m² and temperature in °C for the values
				// above.
				FileSystem.PrintLine(num, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
				FileSystem.PrintLine(num, Sprache_output.translate("Temperaturin") + "  [°C]");
				// The file is closed before onlyXstationSv runs, which receives the same path.
				FileSystem.FileClose(num);
				// The first argument is the literal 1. The gh and ta import flags are passed in
				// the same forms as in the header call.
				onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(globaldefinitions.imp_ta ? (-1) : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
			}
			catch (Exception projectError)
			{
				// SetProjectError records the exception in the Visual Basic Err state before the
				// file is closed.
				ProjectData.SetProjectError(projectError);
				Exception ex = projectError;
				string message = ex.Message;
				// Closing here releases the file number when an error occurs partway through
				// writing.
				FileSystem.FileClose(num);
				// Only the message is kept. The caller receives a plain Exception, without the
				// original type or stack trace.
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Writes the semicolon-separated table. Unlike StandardMonSave, it ignores flneigdeg and
		/// never writes Gk or Dk columns. When shf is true, each row has five fields: month, then
		/// the horizon-suffixed ghhmonth, dhhmonth and BmhMonth, then Ta. When shf is false, the
		/// five fields are month, ghi, DhMonth, BmMonth and Ta. It writes header comments twice:
		/// SetHorMaxComm1 before the table and SetHorMaxComm after the units.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public static void SolinvestMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short ghimp, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, long diffuse_model)
		{
			short num = 0;
			// A semicolon replaces the tab used by StandardMonSave as the field separator.
			string text = ";";
			try
			{
				num = checked((short)FileSystem.FreeFile());
				FileSystem.FileOpen(num, monsavename, OpenMode.Output);
				// Both import flags come from globaldefinitions and are converted to -1 or 0. The
				// gh and ta parameters are not used for this.
				SetHorMaxComm1(num, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, (short)(globaldefinitions.imp_gh ? (-1) : 0), (short)(globaldefinitions.imp_ta ? (-1) : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, checked((short)diffuse_model), styp, period_adaption, period_adaptionR);
				SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				// Only shf chooses the columns here. Each header has five fields, matching the
				// rows below.
				if (shf)
				{
					// With shf set, the horizon-suffixed Gh, Dh and Bn replace the plain ones
					// instead of being added to them.
					FileSystem.PrintLine(num, globaldefinitions.monname[13] + text + ColumnPrefix + "Gh" + HorizontalSuffix + text + ColumnPrefix + "Dh" + HorizontalTag3 + text + ColumnPrefix + "Bn" + HorizontalSuffix + text + "Ta");
				}
				else
				{
					FileSystem.PrintLine(num, globaldefinitions.monname[13] + text + ColumnPrefix + "Gh" + AltHorizontalSuffix + text + ColumnPrefix + "Dh" + HorizonSuffix2 + text + ColumnPrefix + "Bn" + AltHorizontalSuffix + text + "Ta");
				}
				FileSystem.PrintLine(num);
				short num2 = 0;
				do
				{
					// This is the same shf test as in the header, so the row fields stay aligned
					// with the header labels.
					if (shf)
					{
						// For example, for num2 = 3, the row is
						// monname[3];ghhmonth[3];dhhmonth[3];BmhMonth[3];tti[3], each value
						// formatted by UniGX or UniTX.
						FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghhmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.dhhmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
					}
					else
					{
						FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
					}
					// The loop covers indices 0 through 11, so it writes twelve rows.
					num2 = (short)unchecked(num2 + 1);
				}
				while (num2 <= 11);
				FileSystem.PrintLine(num);
				// Index 12 is written after the blank line, in the same five-field layout as the
				// monthly rows.
				num2 = 12;
				if (shf)
				{
					FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghhmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.dhhmonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
				}
				else
				{
					FileSystem.PrintLine(num, globaldefinitions.monname[num2] + text + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.DhMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniGX(globaldefinitions.BmMonth[num2], num2, stramonindex, (short)mn_output_calc.DaysPM(num2)) + text + MathHelpers.UniTX(globaldefinitions.tti[num2], tempindex));
				}
				FileSystem.PrintLine(num);
				FileSystem.PrintLine(num, Sprache_output.translate("Leg_Legende"));
				FileSystem.PrintLine(num);
				string text2 = Sprache_output.translate("chk_Lufttemp");
				string text3 = Sprache_output.translate("Leg_H_Ghhor");
				string text4 = Sprache_output.translate("Leg_H_Dhhor");
				string text5 = Sprache_output.translate("Leg_H_Gh");
				string text6 = Sprache_output.translate("Leg_H_Dh");
				string text7 = Sprache_output.translate("Leg_H_Bnhor");
				string text8 = Sprache_output.translate("Leg_H_Bn");
				// These two legend lines always list the Gh and Dh labels with the alternative
				// suffixes, whatever the value of shf.
				FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", FileSystem.TAB(10), text5);
				FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizonSuffix2 + ":", FileSystem.TAB(10), text6);
				// With shf set, three horizon-suffixed labels are added. Otherwise, only the Bn
				// label is added.
				if (shf)
				{
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(10), text3);
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(10), text4);
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Bn" + HorizontalSuffix + ":", FileSystem.TAB(10), text7);
				}
				else
				{
					FileSystem.PrintLine(num, FileSystem.TAB(0), ColumnPrefix + "Bn" + AltHorizontalSuffix + ":", FileSystem.TAB(10), text8);
				}
				FileSystem.PrintLine(num, FileSystem.TAB(0), "Ta:", FileSystem.TAB(10), text2);
				FileSystem.PrintLine(num);
				FileSystem.PrintLine(num, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
				FileSystem.PrintLine(num, Sprache_output.translate("Temperaturin") + "  [°C]");
				// This second header block is written after the units and before the file is
				// closed. It uses the same argument values as the opening SetHorMaxComm1 call.
				SetHorMaxComm(num, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, (short)(globaldefinitions.imp_gh ? (-1) : 0), (short)(globaldefinitions.imp_ta ? (-1) : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, checked((short)diffuse_model), styp, period_adaption, period_adaptionR);
				// The file must be closed here, before onlyXstationSv runs with the same path.
				FileSystem.FileClose(num);
				// The first argument is 1, and both import flags come from the globals, as in the
				// header calls.
				onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, (short)(globaldefinitions.imp_gh ? (-1) : 0), (short)(globaldefinitions.imp_ta ? (-1) : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
			}
			catch (Exception projectError)
			{
				ProjectData.SetProjectError(projectError);
				Exception ex = projectError;
				string message = ex.Message;
				// Closing here releases the file number on failure. As in StandardMonSave, the
				// error is rethrown with its message only.
				FileSystem.FileClose(num);
				throw new Exception(message);
			}
		}
	}
}
