/*
 * Writes monthly and hourly radiation and air-temperature tables from the shared globaldefinitions
 * arrays to text files through Visual Basic file numbers. Two monthly writers produce
 * semicolon-separated tables with a units row, while the other two produce tab-separated tables
 * that start with a comment block from SetHorMaxComm and finish with a call to onlyXstationSv on
 * the same path. PVSOutput instead writes one hourly value per line for every day of every month.
 * Each monthly writer calls SetBeginEndSign before any header text is built from ColumnPrefix,
 * HorizontalSuffix and AltHorizontalSuffix. Every method opens its file, writes, and closes it; on
 * any error it closes the file and rethrows the message alone.
 */
using System;
using System.Runtime.CompilerServices;
using ClimateModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace mn7_output;

internal static partial class OutPut3
{
	/// <summary>
	/// Writes a semicolon-separated monthly table. The columns depend first on flneigdeg and then
	/// on shf: with flneigdeg above zero the table has ghi, gkmonth and tti; otherwise it has ghi
	/// and ghhmonth when shf is set, or only ghi; tti is always the last column. A legend follows
	/// the table, and the file is closed before the method returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
	public static void MatrixOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename, short tempindex, float flneigdeg)
	{
		// Resets the class's shared hourIndex field at the start of each monthly export.
		hourIndex = 0;
		short fileNumber = 0;
		try
		{
			// FreeFile supplies the next unused VB file number; the checked cast to short throws
			// OverflowException if that number does not fit.
			fileNumber = checked((short)FileSystem.FreeFile());
			FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output);
			// Runs before any header string is composed, so the prefix and suffix fields read
			// below are used only after it has been called with the same flags.
			SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
			// A tilt of zero or below gives the horizontal-only layout; any positive tilt switches
			// the second radiation column to gkmonth.
			if (flneigdeg <= 0.0)
			{
				if (shf)
				{
					// monname[13] is used as the label of the first column, while the data rows
					// below use indices 0 through 12.
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", "Ta");
					// Units row: an empty first cell, then kWh/m2 under each radiation column and
					// C under temperature, matching the three-column header above.
					FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]");
				}
				else
				{
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", "Ta");
					FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[C]");
				}
			}
			else
			{
				if (shf)
				{
					// The header is the same whichever value shf has; in the tilted case shf only
					// changes which legend text is printed for the Gk column.
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Gk" + HorizontalSuffix, ";", "Ta");
				}
				else
				{
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Gk" + HorizontalSuffix, ";", "Ta");
				}
				FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]");
			}
			// The do-while runs with month = 0 through 12 inclusive, so thirteen data rows are
			// written under the header and units rows.
			short month = 0;
			do
			{
				// The tilt test comes before shf, so a positive flneigdeg always produces the
				// gkmonth column, whatever shf is.
				if (flneigdeg > 0.0)
				{
					// Each radiation value goes through UniGX with the month index, stramonindex
					// and that month's day count from DaysPM; the checked cast throws if the count
					// exceeds the short range.
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, checked((short)mn_output_calc.DaysPM(month))), ";", MathHelpers.UniGX(globaldefinitions.gkmonth[month], month, stramonindex, checked((short)mn_output_calc.DaysPM(month))), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
				}
				else if (shf)
				{
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, checked((short)mn_output_calc.DaysPM(month))), ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, checked((short)mn_output_calc.DaysPM(month))), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
				}
				else
				{
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, checked((short)mn_output_calc.DaysPM(month))), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
				}
				// Increments the 16-bit counter; it never gets near overflow because the loop ends
				// after 12.
				month = checked((short)unchecked(month + 1));
			}
			while (month <= 12);
			// An empty line separates the data rows from the legend block.
			FileSystem.PrintLine(fileNumber);
			FileSystem.PrintLine(fileNumber, Sprache_output.translateX("Leg_Legende"));
			string airTempLegend = Sprache_output.translateX("chk_Lufttemp");
			string ghHorLegend = Sprache_output.translateX("Leg_H_Ghhor");
			string ghLegend = Sprache_output.translateX("Leg_H_Gh");
			string gkHorLegend = Sprache_output.translateX("Leg_H_Gkhor");
			string gkLegend = Sprache_output.translateX("Leg_H_Gk");
			// The legend line for the first radiation column is written in every layout, before
			// the layout-dependent lines below.
			FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", ";", ghLegend);
			// Mirrors the header choice: no second legend line for an untilted table without shf,
			// a Gh line for an untilted table with shf, and a Gk line for any tilted table, with
			// shf choosing between the two Gk texts.
			if (flneigdeg <= 0.0)
			{
				if (shf)
				{
					FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", ghHorLegend);
				}
			}
			else if (shf)
			{
				FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gk" + HorizontalSuffix + ":", ";", gkHorLegend);
			}
			else
			{
				FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gk" + HorizontalSuffix + ":", ";", gkLegend);
			}
			FileSystem.PrintLine(fileNumber, "Ta:", ";", airTempLegend);
			// The file is closed here on success; the catch block closes it on failure.
			FileSystem.FileClose(fileNumber);
		}
		catch (Exception ex)
		{
			// Records the error in the VB project data, closes the file so the number is released,
			// and throws a new Exception with only the original message, so the caller sees
			// neither the original type nor the stack trace.
			ProjectData.SetProjectError(ex);
			Exception error = ex;
			string message = error.Message;
			FileSystem.FileClose(fileNumber);
			throw new Exception(message);
		}
	}

	/// <summary>
	/// Tab-separated version of the monthly table. It starts with the SetHorMaxComm block, adds a
	/// blank line before the last row, writes an aligned legend and the units as text lines, closes
	/// the file, and then hands the file name to onlyXstationSv.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
	public static void MatrixMonsave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
	{
		short fileNumber = 0;
		// A tab is placed between columns; each row is built as one string and printed in a single
		// PrintLine call.
		string sep = "\t";
		hourIndex = 0;
		try
		{
			fileNumber = checked((short)FileSystem.FreeFile());
			FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output);
			// The comment block is written first, through the open file number, so it sits above
			// the table; imp_ta is passed as -1 for true and 0 for false.
			SetHorMaxComm(fileNumber, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(globaldefinitions.imp_ta ? (-1) : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
			SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
			if (flneigdeg <= 0.0)
			{
				if (shf)
				{
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13] + sep + ColumnPrefix + "Gh" + AltHorizontalSuffix + sep + ColumnPrefix + "Gh" + HorizontalSuffix + sep + "Ta");
				}
				else
				{
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13] + sep + ColumnPrefix + "Gh" + HorizontalSuffix + sep + "Ta");
				}
			}
			else
			{
				// The checked block has no effect here: this branch contains only string
				// concatenation and no arithmetic.
				checked
				{
					if (shf)
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13] + sep + ColumnPrefix + "Gh" + AltHorizontalSuffix + sep + ColumnPrefix + "Gk" + HorizontalSuffix + sep + "Ta");
					}
					else
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13] + sep + ColumnPrefix + "Gh" + AltHorizontalSuffix + sep + ColumnPrefix + "Gk" + HorizontalSuffix + sep + "Ta");
					}
				}
			}
			// This format has no units row under the header, only a blank line; units are stated
			// as text at the end of the file.
			FileSystem.PrintLine(fileNumber);
			short month = 0;
			do
			{
				checked
				{
					// As in MatrixOutMon, a positive tilt takes precedence over shf when the
					// second radiation column is chosen.
					if (flneigdeg > 0.0)
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month] + sep + MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + MathHelpers.UniGX(globaldefinitions.gkmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
					}
					else if (shf)
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month] + sep + MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
					}
					else
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month] + sep + MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
					}
					// After the row with index 11 an empty line is printed, so the row with index
					// 12 stands apart from the twelve rows above it.
					if (month == 11)
					{
						FileSystem.PrintLine(fileNumber);
					}
					month = (short)unchecked(month + 1);
				}
			}
			while (month <= 12);
			// PrintMonSaveSeparator writes whatever separates the table from the legend title.
			PrintMonSaveSeparator(fileNumber);
			FileSystem.PrintLine(fileNumber, Sprache_output.translateX("Leg_Legende"));
			FileSystem.PrintLine(fileNumber);
			string airTempLegend = Sprache_output.translateX("chk_Lufttemp");
			string ghHorLegend = Sprache_output.translateX("Leg_H_Ghhor");
			string ghLegend = Sprache_output.translateX("Leg_H_Gh");
			string gkHorLegend = Sprache_output.translateX("Leg_H_Gkhor");
			string gkLegend = Sprache_output.translateX("Leg_H_Gk");
			// TAB(0) starts the label at the first column and TAB(12) moves the print position to
			// column 12, so the legend texts line up.
			FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", FileSystem.TAB(12), ghLegend);
			if (flneigdeg <= 0.0)
			{
				if (shf)
				{
					FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), ghHorLegend);
				}
			}
			else if (shf)
			{
				FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Gk" + HorizontalSuffix + ":", FileSystem.TAB(12), gkHorLegend);
			}
			else
			{
				FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Gk" + HorizontalSuffix + ":", FileSystem.TAB(12), gkLegend);
			}
			FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), airTempLegend);
			FileSystem.PrintLine(fileNumber);
			// The units are written as translated text lines, in place of the units row that the
			// semicolon format uses.
			FileSystem.PrintLine(fileNumber, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
			FileSystem.PrintLine(fileNumber, Sprache_output.translate("Temperaturin") + "  [°C]");
			FileSystem.FileClose(fileNumber);
			// Called only after FileClose and given the path rather than the file number, so it
			// works on the finished file; the arguments come from this method's parameters, with
			// imp_ta again turned into -1 or 0.
			onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(globaldefinitions.imp_ta ? (-1) : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			Exception error = ex;
			string message = error.Message;
			FileSystem.FileClose(fileNumber);
			throw new Exception(message);
		}
	}

	/// <summary>
	/// Writes hourly radiation values for every day of every month, one value per line after a
	/// Header block. shf chooses Gkh over Gh. For example, a month that DaysPM reports as 31 days
	/// produces 31 × 24 = 744 lines.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
	public static void PVSOutput(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, ClimateModel.mnd_class1.ParameterSet paramx, short strahlindex)
	{
		string value = default(string);
		short fileNumber = 0;
		try
		{
			fileNumber = checked((short)FileSystem.FreeFile());
			FileSystem.FileOpen(fileNumber, hoursavename, OpenMode.Output);
			// Header receives the file number converted to a string, and shf converted to -1 or 0.
			Header(Conversions.ToString(fileNumber), formattyp, sname, (short)(shf ? (-1) : 0), flneigdeg, useranz, flazideg, paramx, strahlindex);
			checked
			{
				short month;
				// The two branches differ only in the source array: Gkh when shf is set, Gh
				// otherwise.
				if (shf)
				{
					month = 0;
					do
					{
						// DaysPM(month) - 1 is the last zero-based day of the month; months run
						// from 0 through 11.
						int lastDay = mn_output_calc.DaysPM(month) - 1;
						for (int day = 0; day <= lastDay; day++)
						{
							// Converts the day in the month to a row of the hourly arrays: day
							// plus the tnr entry for 1-based month month + 1, in the column picked
							// by sy[month + 1]. The result is stored in the shared global dofy,
							// which other code can read.
							globaldefinitions.dofy = (short)(day + globaldefinitions.tnr[month + 1, globaldefinitions.sy[month + 1]]);
							int hour = 0;
							do
							{
								// The "0" format rounds the value to a whole number with no
								// decimals.
								value = Strings.Format((object)globaldefinitions.Gkh[globaldefinitions.dofy, hour], "0");
								// Left-pads the value to three characters: 7 becomes "  7" and 45
								// becomes " 45". A one-character value is already three long after
								// the first pad, so the second test no longer matches, and
								// three-digit values are left as they are.
								if (Strings.Len(value) == 1)
								{
									value = "  " + value;
								}
								if (Strings.Len(value) == 2)
								{
									value = " " + value;
								}
								// TAB(3) places each value at print column 3, one value per line.
								FileSystem.PrintLine(fileNumber, FileSystem.TAB(3), value);
								hour++;
							}
							while (hour <= 23);
						}
						// The outer loop stops after index 11, so the value at index 12 is never
						// used here.
						month = (short)unchecked(month + 1);
					}
					while (month <= 11);
				}
				else
				{
					month = 0;
					do
					{
						int lastDay = mn_output_calc.DaysPM(month) - 1;
						for (int day = 0; day <= lastDay; day++)
						{
							// Same day-of-year calculation as in the shf branch, stored in the
							// same global dofy.
							globaldefinitions.dofy = (short)(day + globaldefinitions.tnr[month + 1, globaldefinitions.sy[month + 1]]);
							int hour = 0;
							do
							{
								value = Strings.Format((object)globaldefinitions.Gh[globaldefinitions.dofy, hour], "0");
								if (Strings.Len(value) == 1)
								{
									value = "  " + value;
								}
								if (Strings.Len(value) == 2)
								{
									value = " " + value;
								}
								FileSystem.PrintLine(fileNumber, FileSystem.TAB(3), value);
								hour++;
							}
							while (hour <= 23);
						}
						month = (short)unchecked(month + 1);
					}
					while (month <= 11);
				}
				// The file is closed only after all months have been written; an error part way
				// through goes to the catch block, which closes it.
				FileSystem.FileClose(fileNumber);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			Exception error = ex;
			string message = error.Message;
			FileSystem.FileClose(fileNumber);
			throw new Exception(message);
		}
	}

	/// <summary>
	/// Semicolon-separated monthly table with fixed columns, Gh and Ta. shf chooses ghhmonth over
	/// ghi as the radiation source. Temperatures come from KoTrm with 1 as the second argument
	/// rather than UniTX, and rows 0 through 12 are written without a break.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
	public static void PvsOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
	{
		short fileNumber = 0;
		try
		{
			fileNumber = checked((short)FileSystem.FreeFile());
			FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output);
			SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
			// The header is the same in both branches; the label is Gh plus HorizontalSuffix even
			// when shf takes the data from ghhmonth.
			FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", "Ta");
			FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[C]");
			short month;
			if (shf)
			{
				month = 0;
				do
				{
					// KoTrm is called with 1 as its second argument and does not use a temperature
					// index parameter, unlike the Matrix writers.
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, checked((short)mn_output_calc.DaysPM(month))), ";", mn_output_calc.KoTrm(globaldefinitions.tti[month], 1));
					month = checked((short)unchecked(month + 1));
				}
				while (month <= 12);
			}
			else
			{
				month = 0;
				do
				{
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, checked((short)mn_output_calc.DaysPM(month))), ";", mn_output_calc.KoTrm(globaldefinitions.tti[month], 1));
					month = checked((short)unchecked(month + 1));
				}
				while (month <= 12);
			}
			FileSystem.PrintLine(fileNumber);
			FileSystem.PrintLine(fileNumber, Sprache_output.translateX("Leg_Legende"));
			string ghLegend = Sprache_output.translateX("Leg_H_Gh");
			string ghHorLegend = Sprache_output.translateX("Leg_H_Ghhor");
			string airTempLegend = Sprache_output.translateX("chk_Lufttemp");
			// The temperature legend comes before the radiation legend here, the reverse of
			// MatrixOutMon.
			FileSystem.PrintLine(fileNumber, "Ta:", ";", airTempLegend);
			if (shf)
			{
				FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", ghHorLegend);
			}
			else
			{
				FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", ghLegend);
			}
			FileSystem.FileClose(fileNumber);
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			Exception error = ex;
			string message = error.Message;
			FileSystem.FileClose(fileNumber);
			throw new Exception(message);
		}
	}

	/// <summary>
	/// Tab-separated counterpart of PvsOutMon. It writes the SetHorMaxComm block and rows 0 through
	/// 11, then the row with index 12 after a blank line, followed by an aligned legend and units
	/// text. It closes the file and then calls onlyXstationSv on the path.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
	public static void PvsMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
	{
		short fileNumber = 0;
		string sep = "\t";
		try
		{
			fileNumber = checked((short)FileSystem.FreeFile());
			FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output);
			// Writes the comment block ahead of the table, with imp_ta passed as -1 for true and 0
			// for false.
			SetHorMaxComm(fileNumber, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(globaldefinitions.imp_ta ? (-1) : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
			SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
			FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13] + sep + ColumnPrefix + "Gh" + HorizontalSuffix + sep + "Ta");
			FileSystem.PrintLine(fileNumber);
			short month;
			// Unlike the other monthly writers, this loop stops at index 11; index 12 is written
			// on its own after the blank line below.
			if (shf)
			{
				month = 0;
				do
				{
					FileSystem.PrintLine(fileNumber, checked(globaldefinitions.monname[month] + sep + MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + mn_output_calc.KoTrm(globaldefinitions.tti[month], 1)));
					month = checked((short)unchecked(month + 1));
				}
				while (month <= 11);
			}
			else
			{
				month = 0;
				do
				{
					FileSystem.PrintLine(fileNumber, checked(globaldefinitions.monname[month] + sep + MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + mn_output_calc.KoTrm(globaldefinitions.tti[month], 1)));
					month = checked((short)unchecked(month + 1));
				}
				while (month <= 11);
			}
			FileSystem.PrintLine(fileNumber);
			// Index 12 is written on its own line, with the same shf choice between ghhmonth and
			// ghi as in the loop.
			month = 12;
			if (shf)
			{
				FileSystem.PrintLine(fileNumber, checked(globaldefinitions.monname[month] + sep + MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + mn_output_calc.KoTrm(globaldefinitions.tti[month], 1)));
			}
			else
			{
				FileSystem.PrintLine(fileNumber, checked(globaldefinitions.monname[month] + sep + MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + sep + mn_output_calc.KoTrm(globaldefinitions.tti[month], 1)));
			}
			FileSystem.PrintLine(fileNumber);
			FileSystem.PrintLine(fileNumber);
			// The legend title is read with translate here, whereas the other three monthly
			// writers use translateX.
			FileSystem.PrintLine(fileNumber, Sprache_output.translate("Leg_Legende"));
			string ghLegend = Sprache_output.translateX("Leg_H_Gh");
			string ghHorLegend = Sprache_output.translateX("Leg_H_Ghhor");
			string airTempLegend = Sprache_output.translateX("chk_Lufttemp");
			FileSystem.PrintLine(fileNumber);
			// TAB(12) lines the legend texts up at column 12, as in MatrixMonsave.
			FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), airTempLegend);
			if (shf)
			{
				FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), ghHorLegend);
			}
			else
			{
				FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), ghLegend);
			}
			FileSystem.PrintLine(fileNumber);
			FileSystem.PrintLine(fileNumber, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
			FileSystem.PrintLine(fileNumber, Sprache_output.translate("Temperaturin") + "  [°C]");
			FileSystem.FileClose(fileNumber);
			// Runs after the file is closed and receives the path rather than the file number, so
			// it sees the finished table.
			onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(globaldefinitions.imp_ta ? (-1) : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
		}
		catch (Exception ex)
		{
			// Closes the file number and rethrows only the message as a new Exception, as in the
			// other writers.
			ProjectData.SetProjectError(ex);
			Exception error = ex;
			string message = error.Message;
			FileSystem.FileClose(fileNumber);
			throw new Exception(message);
		}
	}
}
