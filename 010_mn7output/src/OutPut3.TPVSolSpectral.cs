/*
 * Writes a station's simulated climate data to text files: hourly tables of temperature,
 * radiation, wind and humidity, monthly summary tables in semicolon or tab layout, and an hourly
 * UV table. Each method gets a file number from FreeFile and opens the path for output, which
 * replaces any existing file. It then writes header rows and data rows from the shared
 * globaldefinitions arrays. The hourly writers walk months 0 to 11, each day of the month and 24
 * hours, mapping day and month to a row index through tnr and sy. The monthly writers read 13
 * entries per array. On any error the file is closed and a new Exception carrying only the
 * original message is thrown.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ClimateModel;

namespace mn7_output
{
	internal static partial class OutPut3
	{
		/// <summary>
		/// Writes a Header block, a Ta/Gh/FF/RH column line, then one tab-separated row per hour.
		/// shf reaches Header as -1 for true and 0 for false. It also makes the radiation column
		/// read Gkh instead of Gh, while the column title stays "Gh". If DaysPM sums to 365 over
		/// the twelve months, 365 × 24 = 8760 data rows are written. The shared
		/// globaldefinitions.dofy is left holding the row of the last day written, which any later
		/// reader of dofy will see.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void TPVSolOutput(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, mnd_class1.ParameterSet paramx, short strahlindex)
		{
			short num;
			short num2=default(short);
			string arg="\t";
			try
			{
				num2 = (short)FileSystem.FreeFile();
				FileSystem.FileOpen(num2, hoursavename, OpenMode.Output);
				// Header receives the file number as a string rather than as a short, so it writes
				// into the file opened above.
				mn7_output.OutPut3.Header(Conversions.ToString(num2), formattyp, sname, (short)(checked(shf ? (-1) : 0)), flneigdeg, useranz, flazideg, paramx, strahlindex);
				string text = "Ta" + arg + "Gh" + arg + "FF" + arg + "RH";
				FileSystem.PrintLine(num2, text);
				if (shf)
				{
					num = 0;
					do
					{
						int num3 = checked(mn_output_calc.DaysPM(num) - 1);
						for (int i = 0; i <= num3; i = checked(i + 1))
						{
							// dofy is the first index into the day-by-hour arrays. The value from
							// tnr, looked up by month number 1 to 12 and that month's sy entry, is
							// the row for i = 0, and i adds the day offset. For example, a tnr
							// value of 31 and i = 4 give row 35.
							globaldefinitions.dofy = (short)checked(i + globaldefinitions.tnr[num + 1, globaldefinitions.sy[num + 1]]);
							int j = 0;
							do
							{
								// Temperature, wind and humidity go through KoTrm with argument 1.
								// Radiation uses Strings.Format with "0", which rounds to a whole
								// number, so 412.6 becomes 413.
								text = checked(mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, j], 1) + arg + Strings.Format(globaldefinitions.Gkh[globaldefinitions.dofy, j], "0") + arg + mn_output_calc.KoTrm(globaldefinitions.ff[globaldefinitions.dofy, j], 1) + arg + mn_output_calc.KoTrm(globaldefinitions.rh[globaldefinitions.dofy, j], 1));
								FileSystem.PrintLine(num2, text);
								j = checked(j + 1);
							}
							while (j <= 23);
						}
						// The increment runs before the do-while test, so the month loop covers
						// exactly 0 through 11.
						num = (short)unchecked(num + 1);
					}
					while (num <= 11);
				}
				else
				{
					num = 0;
					do
					{
						int num4 = checked(mn_output_calc.DaysPM(num) - 1);
						for (int i = 0; i <= num4; i = checked(i + 1))
						{
							globaldefinitions.dofy = (short)checked(i + globaldefinitions.tnr[num + 1, globaldefinitions.sy[num + 1]]);
							int j = 0;
							do
							{
								// Same row layout as the shf branch, except that radiation comes
								// from Gh rather than Gkh.
								text = checked(mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, j], 1) + arg + Strings.Format(globaldefinitions.Gh[globaldefinitions.dofy, j], "0") + arg + mn_output_calc.KoTrm(globaldefinitions.ff[globaldefinitions.dofy, j], 1) + arg + mn_output_calc.KoTrm(globaldefinitions.rh[globaldefinitions.dofy, j], 1));
								FileSystem.PrintLine(num2, text);
								j = checked(j + 1);
							}
							while (j <= 23);
						}
						num = (short)unchecked(num + 1);
					}
					while (num <= 11);
				}
				// The file is closed here on success; the catch block closes the same number if
				// anything above throws.
				FileSystem.FileClose(num2);
			}
			catch (Exception ex)
			{
				// SetProjectError records the exception for the VB Err object. The rethrow below
				// keeps only the message, so callers get a plain Exception without the original
				// type or stack trace.
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string message = ex2.Message;
				FileSystem.FileClose(num2);
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Writes a monthly summary as PrintLine calls that pass each value and each ";" as
		/// separate arguments, followed by a translated legend. Rows 0 to 12 come from the 13-entry
		/// arrays tti, ffi and rhi, plus ghhmonth when shf is set or ghi otherwise. monname[13]
		/// labels the first column. shhf, shhif and ghmaxf are only passed on to SetBeginEndSign.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void TPVSolOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
		{
			short num=default(short);
			try
			{
				num = (short)FileSystem.FreeFile();
				FileSystem.FileOpen(num, monsavename, OpenMode.Output);
				// Runs before the header and legend lines below that read ColumnPrefix and
				// HorizontalSuffix.
				mn7_output.OutPut3.SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				FileSystem.PrintLine(num, globaldefinitions.monname[13], ";", "Ta", ";", mn7_output.OutPut3.ColumnPrefix + "Gh" + mn7_output.OutPut3.HorizontalSuffix, ";", "FF", ";", "RH");
				// A second header row carries the unit of each column in the same order as the
				// names above.
				FileSystem.PrintLine(num, "", ";", "[C]", ";", "[kWh/m2]", ";", "[m/s]", ";", "[%]");
				short num2;
				if (shf)
				{
					num2 = 0;
					do
					{
						// The radiation value goes to MathHelpers.UniGX along with the row index,
						// stramonindex and DaysPM for that row. Because num2 reaches 12, DaysPM is
						// also called with 12 here.
						FileSystem.PrintLine(num, globaldefinitions.monname[num2], ";", mn_output_calc.KoTrm(globaldefinitions.tti[num2], 1), ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))), ";", mn_output_calc.KoTrm(globaldefinitions.ffi[num2], 1), ";", mn_output_calc.KoTrm(globaldefinitions.rhi[num2], 1));
						num2 = (short)unchecked(num2 + 1);
					}
					while (num2 <= 12);
				}
				else
				{
					num2 = 0;
					do
					{
						FileSystem.PrintLine(num, globaldefinitions.monname[num2], ";", mn_output_calc.KoTrm(globaldefinitions.tti[num2], 1), ";", MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))), ";", mn_output_calc.KoTrm(globaldefinitions.ffi[num2], 1), ";", mn_output_calc.KoTrm(globaldefinitions.rhi[num2], 1));
						num2 = (short)unchecked(num2 + 1);
					}
					while (num2 <= 12);
				}
				FileSystem.PrintLine(num);
				// A blank line separates the table from the legend, whose labels are looked up
				// through translateX.
				FileSystem.PrintLine(num, Sprache_output.translateX("Leg_Legende"));
				string arg = Sprache_output.translateX("Leg_H_Gh");
				string arg2 = Sprache_output.translateX("Leg_H_Ghhor");
				string arg3 = Sprache_output.translateX("chk_Lufttemp");
				string arg4 = Sprache_output.translateX("chk_Windg");
				string arg5 = Sprache_output.translateX("chk_RH");
				FileSystem.PrintLine(num, "Ta:", ";", arg3);
				FileSystem.PrintLine(num, "FF:", ";", arg4);
				FileSystem.PrintLine(num, "RH:", ";", arg5);
				// The legend text for the radiation row follows shf, so it names the same array
				// chosen for the table above.
				if (shf)
				{
					FileSystem.PrintLine(num, mn7_output.OutPut3.ColumnPrefix + "Gh" + mn7_output.OutPut3.HorizontalSuffix + ":", ";", arg2);
				}
				else
				{
					FileSystem.PrintLine(num, mn7_output.OutPut3.ColumnPrefix + "Gh" + mn7_output.OutPut3.HorizontalSuffix + ":", ";", arg);
				}
				FileSystem.FileClose(num);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string message = ex2.Message;
				FileSystem.FileClose(num);
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Tab-separated version of the monthly summary. SetHorMaxComm first writes parameter
		/// comments into the open file. The table, a separator, the legend and the unit lines
		/// follow. After the file is closed, onlyXstationSv is called with the same path. Most
		/// parameters are only forwarded to those two helpers. globaldefinitions.imp_ta is
		/// converted to -1 or 0 for both of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void TPVSolMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
		{
			short num=default(short);
			short num2;
			string arg="\t";
			try
			{
				num = (short)FileSystem.FreeFile();
				FileSystem.FileOpen(num, monsavename, OpenMode.Output);
				// This must run first because it writes into file num before any table line.
				mn7_output.OutPut3.SetHorMaxComm(num, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(checked(globaldefinitions.imp_ta ? (-1) : 0)), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
				mn7_output.OutPut3.SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				FileSystem.PrintLine(num, globaldefinitions.monname[13] + arg + "Ta" + arg + mn7_output.OutPut3.ColumnPrefix + "Gh" + mn7_output.OutPut3.HorizontalSuffix + arg + "FF" + arg + "RH");
				FileSystem.PrintLine(num);
				if (shf)
				{
					num2 = 0;
					do
					{
						// A blank line precedes index 12, setting the thirteenth row apart from
						// rows 0 to 11.
						if (num2 == 12)
						{
							FileSystem.PrintLine(num);
						}
						FileSystem.PrintLine(num, globaldefinitions.monname[num2] + arg + mn_output_calc.KoTrm(globaldefinitions.tti[num2], 1) + arg + MathHelpers.UniGX(globaldefinitions.ghhmonth[num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))) + arg + mn_output_calc.KoTrm(globaldefinitions.ffi[num2], 1) + arg + mn_output_calc.KoTrm(globaldefinitions.rhi[num2], 1));
						num2 = (short)unchecked(num2 + 1);
					}
					while (num2 <= 12);
				}
				else
				{
					num2 = 0;
					do
					{
						if (num2 == 12)
						{
							FileSystem.PrintLine(num);
						}
						FileSystem.PrintLine(num, globaldefinitions.monname[num2] + arg + mn_output_calc.KoTrm(globaldefinitions.tti[num2], 1) + arg + MathHelpers.UniGX(globaldefinitions.ghi[num2], num2, stramonindex, checked((short)mn_output_calc.DaysPM(num2))) + arg + mn_output_calc.KoTrm(globaldefinitions.ffi[num2], 1) + arg + mn_output_calc.KoTrm(globaldefinitions.rhi[num2], 1));
						num2 = (short)unchecked(num2 + 1);
					}
					while (num2 <= 12);
				}
				// PrintMonSaveSeparator writes into the same file number between the table and the
				// legend.
				mn7_output.OutPut3.PrintMonSaveSeparator(num);
				FileSystem.PrintLine(num, Sprache_output.translate("Leg_Legende"));
				string arg2 = Sprache_output.translateX("Leg_H_Gh");
				string arg3 = Sprache_output.translateX("Leg_H_Ghhor");
				string arg4 = Sprache_output.translateX("chk_Lufttemp");
				string arg5 = Sprache_output.translateX("chk_Windg");
				string arg6 = Sprache_output.translateX("chk_RH");
				FileSystem.PrintLine(num);
				// TAB(0) and TAB(12) move the print position to fixed columns, so the labels and
				// their descriptions line up in two columns.
				FileSystem.PrintLine(num, FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), arg4);
				FileSystem.PrintLine(num, FileSystem.TAB(0), "FF:", FileSystem.TAB(12), arg5);
				FileSystem.PrintLine(num, FileSystem.TAB(0), "RH:", FileSystem.TAB(12), arg6);
				if (shf)
				{
					FileSystem.PrintLine(num, FileSystem.TAB(0), mn7_output.OutPut3.ColumnPrefix + "Gh" + mn7_output.OutPut3.HorizontalSuffix + ":", FileSystem.TAB(12), arg3);
				}
				else
				{
					FileSystem.PrintLine(num, FileSystem.TAB(0), mn7_output.OutPut3.ColumnPrefix + "Gh" + mn7_output.OutPut3.HorizontalSuffix + ":", FileSystem.TAB(12), arg2);
				}
				FileSystem.PrintLine(num);
				// The closing lines pair a translated caption with the unit used for radiation,
				// temperature and wind.
				FileSystem.PrintLine(num, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
				FileSystem.PrintLine(num, Sprache_output.translate("Temperaturin") + "  [°C]");
				FileSystem.PrintLine(num, Sprache_output.translate("Windgeschwin") + "  [m/s]");
				FileSystem.FileClose(num);
				// Called only after FileClose, so the file is no longer open under num when
				// onlyXstationSv runs. It receives 1 and the same path.
				mn7_output.OutPut3.onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(checked(globaldefinitions.imp_ta ? (-1) : 0)), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string message = ex2.Message;
				FileSystem.FileClose(num);
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Writes an hourly UV table. Each row holds month, day, hour of day and a running hour of
		/// the year, then global and diffuse radiation, temperature, six UV columns, two columns
		/// chosen by the tilt, and a UV-Index column. A second header row gives the units. The loop
		/// structure and the dofy mapping match TPVSolOutput.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void Spectraloutput(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, mnd_class1.ParameterSet paramx, short strahlindex)
		{
			string text;
			string arg="\t";
			string text2;
			short num=default(short);
			try
			{
				num = (short)FileSystem.FreeFile();
				FileSystem.FileOpen(num, hoursavename, OpenMode.Output);
				// hourIndex is a class-level counter, so it is reset here and incremented before
				// each row. The first data row gets 1, and a 365-day run ends at 8760, within the
				// range of a short.
				mn7_output.OutPut3.hourIndex = 0;
				text2 = "m" + arg + "d" + arg + "h" + arg + "hy";
				text = text2 + arg + "G_Gh" + arg + "G_Dh" + arg + "Ta" + arg + "UVAc" + arg + "UVBc" + arg + "UVEc" + arg + "UVA" + arg + "UVB" + arg + "UVE";
				// A tilt flneigdeg above 0 selects the "incl" columns, filled from guvi and guvib.
				// Zero or a negative tilt selects the "diff" columns from duva and duvb. The row
				// code below tests the same condition, so titles and data stay aligned.
				text = ((!(flneigdeg > 0f)) ? (text + arg + "UVA diff" + arg + "UVB diff") : (text + arg + "UVA incl" + arg + "UVB incl"));
				text += arg + "UV-Index";
				FileSystem.PrintLine(num, text);
				text2 = "[-]" + arg + "[-]" + arg + "[-]" + arg + "[-]";
				text = text2 + arg + "[W/m2]" + arg + "[W/m2]" + arg + "[C]" + arg + "[mW/m2]" + arg + "[mW/m2]" + arg + "[mW/m2]" + arg + "[mW/m2]" + arg + "[mW/m2]" + arg + "[mW/m2]";
				// Both branches give [mW/m2], so the unit row is the same whatever the tilt.
				text = ((!(flneigdeg > 0f)) ? (text + arg + "[mW/m2]" + arg + "[mW/m2]") : (text + arg + "[mW/m2]" + arg + "[mW/m2]"));
				text += arg + "[-]";
				FileSystem.PrintLine(num, text);
				short num2 = 0;
				do
				{
					int num3 = checked(mn_output_calc.DaysPM(num2) - 1);
					for (int i = 0; i <= num3; i = checked(i + 1))
					{
						globaldefinitions.dofy = (short)checked(i + globaldefinitions.tnr[num2 + 1, globaldefinitions.sy[num2 + 1]]);
						// Month and day are written 1-based: num2 = 0 and i = 0 produce "1", tab,
						// "1", tab.
						text2 = checked(Conversions.ToString((int)(short)checked(num2 + 1)) + arg + Conversions.ToString((int)(short)checked(i + 1)) + arg);
						int j = 0;
						do
						{
							mn7_output.OutPut3.hourIndex = (short)checked(mn7_output.OutPut3.hourIndex + 1);
							// Gh and dh are rounded to whole numbers. The A and B UV columns use
							// KoTrm with argument 2, and the E columns gcuve and guve use 3.
							text = checked(text2 + Conversions.ToString(j + 1) + arg + Conversions.ToString((int)mn7_output.OutPut3.hourIndex) + arg + Strings.Format(globaldefinitions.Gh[globaldefinitions.dofy, j], "0") + arg + Strings.Format(globaldefinitions.dh[globaldefinitions.dofy, j], "0") + arg + mn_output_calc.KoTrm(globaldefinitions.ta[globaldefinitions.dofy, j], 1) + arg + mn_output_calc.KoTrm(globaldefinitions.gcuva[globaldefinitions.dofy, j], 2) + arg + mn_output_calc.KoTrm(globaldefinitions.gcuvb[globaldefinitions.dofy, j], 2) + arg + mn_output_calc.KoTrm(globaldefinitions.gcuve[globaldefinitions.dofy, j], 3) + arg + mn_output_calc.KoTrm(globaldefinitions.Guva[globaldefinitions.dofy, j], 2) + arg + mn_output_calc.KoTrm(globaldefinitions.guvb[globaldefinitions.dofy, j], 2) + arg + mn_output_calc.KoTrm(globaldefinitions.guve[globaldefinitions.dofy, j], 3));
							text = ((!(flneigdeg > 0f)) ? (text + arg + mn_output_calc.KoTrm(globaldefinitions.duva[globaldefinitions.dofy, j], 2) + arg + mn_output_calc.KoTrm(globaldefinitions.duvb[globaldefinitions.dofy, j], 2)) : (text + arg + mn_output_calc.KoTrm(globaldefinitions.guvi[globaldefinitions.dofy, j], 2) + arg + mn_output_calc.KoTrm(globaldefinitions.guvib[globaldefinitions.dofy, j], 2)));
							// The UV-Index column is guve multiplied by 40 and then passed to
							// KoTrm with argument 1. For example, guve = 0.15 gives 6 before
							// formatting.
							text += arg + mn_output_calc.KoTrm(globaldefinitions.guve[globaldefinitions.dofy, j] * 40f, 1);
							FileSystem.PrintLine(num, text);
							j = checked(j + 1);
						}
						while (j <= 23);
					}
					num2 = (short)unchecked(num2 + 1);
				}
				while (num2 <= 11);
				FileSystem.FileClose(num);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string message = ex2.Message;
				FileSystem.FileClose(num);
				throw new Exception(message);
			}
		}
	}
}
