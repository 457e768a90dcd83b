/*
 * Writes three text files from the shared arrays in globaldefinitions. CHBasOutMon writes a
 * semicolon-separated monthly table with a units row and a translated legend. TRNSYSOutput writes
 * one fixed-column line per hour for every day of the twelve months. TRNSYSMonSave writes a
 * tab-separated monthly beam/diffuse table between header and legend blocks, then calls
 * onlyXstationSv with the same path. Each method overwrites its target through a free VB file
 * number and closes it on success or failure. The shf flag chooses which set of radiation arrays
 * is read, and month indexes 0 to 12 give thirteen rows in both monthly tables.
 */
using ClimateModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;

namespace mn7_output
{
	internal static partial class OutPut3
	{
		/// <summary>
		/// Builds the monthly table in three parts: a label row and a units row, thirteen data rows
		/// for month indexes 0 to 12, and a legend pairing each column code with translated text.
		/// The styp/drynr test in the loop only changes output when shf is false, where it picks
		/// the sunshine column from sdi or sdic.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void CHBasOutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename, short styp, long drynr)
		{
			// Declared outside the try so the catch block can close whatever number was assigned.
			short fileNumber = 0;
			try
			{
				// The checked cast to short throws if the number from FreeFile does not fit.
				fileNumber = checked((short)FileSystem.FreeFile());
				// OpenMode.Output creates the file or truncates an existing one.
				FileSystem.FileOpen((int)fileNumber, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				// Runs with the same flags before any line is written; the header labels below
				// read ColumnPrefix and the suffix fields of OutPut3.
				OutPut3.SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				// The two label rows differ only in the Gh and Sd labels, which take
				// HorizontalSuffix when shf is set and AltHorizontalSuffix otherwise.
				if (shf)
				{
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						globaldefinitions.monname[13],
						";",
						"FFE",
						";",
						"FFN",
						";",
						"Ta",
						";",
						"RH",
						";",
						"p",
						";",
						"RR",
						";",
						OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix,
						";",
						"Sd" + OutPut3.HorizontalSuffix,
						";",
						"FF",
						";",
						"Td",
						";",
						"Tp",
						";",
						"N"
					});
				}
				else
				{
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						globaldefinitions.monname[13],
						";",
						"FFE",
						";",
						"FFN",
						";",
						"Ta",
						";",
						"RH",
						";",
						"p",
						";",
						"RR",
						";",
						OutPut3.ColumnPrefix + "Gh" + OutPut3.AltHorizontalSuffix,
						";",
						"Sd" + OutPut3.AltHorizontalSuffix,
						";",
						"FF",
						";",
						"Td",
						";",
						"Tp",
						";",
						"N"
					});
				}
				// Units row with thirteen cells like a data row; the empty first cell sits under
				// the month-name column so each unit lines up with its label.
				FileSystem.PrintLine((int)fileNumber, new object[]
				{
					"",
					";",
					"[m/s]",
					";",
					"[m/s]",
					";",
					"[C]",
					";",
					"[%]",
					";",
					"[hPa]",
					";",
					"[mm]",
					";",
					"[kWh/m2]",
					";",
					"[h]",
					";",
					"[m/s]",
					";",
					"[C]",
					";",
					"[C]",
					";",
					"[octas]"
				});
				// Checked arithmetic makes the month increment and the short casts of DaysPM throw
				// on overflow instead of wrapping.
				checked
				{
					// The loop runs for month = 0 through 12 and writes thirteen rows before it
					// exits.
					short month = 0;
					for (; ; )
					{
						// Example: with shf false, styp 1 and drynr 22 give the sdi sunshine
						// column, while drynr 23 or any other styp gives sdic. With shf true both
						// paths write the same row from ghhmonth and sdich.
						if ((int)styp == 1 && drynr < 23L)
						{
							if (shf)
							{
								// shf row: global radiation from ghhmonth and sunshine from sdich.
								// UniGX gets the monthly value with the month, stramonindex and
								// the DaysPM day count, and KoTrm formats the other values to one
								// decimal.
								FileSystem.PrintLine((int)fileNumber, new object[]
								{
									globaldefinitions.monname[(int)month],
									";",
									mn_output_calc.KoTrm(globaldefinitions.ffei[(int)month], 1),
									";",
									mn_output_calc.KoTrm(globaldefinitions.ffni[(int)month], 1),
									";",
									mn_output_calc.KoTrm(globaldefinitions.tti[(int)month], 1),
									";",
									Strings.Format(globaldefinitions.rhi[(int)month], "0"),
									";",
									Strings.Format(globaldefinitions.ppi[(int)month], "0"),
									";",
									mn_output_calc.KoTrm(globaldefinitions.rri[(int)month], 1),
									";",
									MathHelpers.UniGX(globaldefinitions.ghhmonth[(int)month], month, stramonindex, (short)mn_output_calc.DaysPM(month)),
									";",
									Strings.Format(globaldefinitions.sdich[(int)month], "0"),
									";",
									mn_output_calc.KoTrm(globaldefinitions.ffi[(int)month], 1),
									";",
									mn_output_calc.KoTrm(globaldefinitions.tdi[(int)month], 1),
									";",
									mn_output_calc.KoTrm(globaldefinitions.tpsi[(int)month], 1),
									";",
									Strings.Format(globaldefinitions.bgi[(int)month], "0")
								});
							}
							else
							{
								// Non-shf row for the styp 1, drynr below 23 case: radiation from
								// ghi and sunshine from sdi.
								FileSystem.PrintLine((int)fileNumber, new object[]
								{
									globaldefinitions.monname[(int)month],
									";",
									mn_output_calc.KoTrm(globaldefinitions.ffei[(int)month], 1),
									";",
									mn_output_calc.KoTrm(globaldefinitions.ffni[(int)month], 1),
									";",
									mn_output_calc.KoTrm(globaldefinitions.tti[(int)month], 1),
									";",
									Strings.Format(globaldefinitions.rhi[(int)month], "0"),
									";",
									Strings.Format(globaldefinitions.ppi[(int)month], "0"),
									";",
									mn_output_calc.KoTrm(globaldefinitions.rri[(int)month], 1),
									";",
									MathHelpers.UniGX(globaldefinitions.ghi[(int)month], month, stramonindex, (short)mn_output_calc.DaysPM(month)),
									";",
									Strings.Format(globaldefinitions.sdi[(int)month], "0"),
									";",
									mn_output_calc.KoTrm(globaldefinitions.ffi[(int)month], 1),
									";",
									mn_output_calc.KoTrm(globaldefinitions.tdi[(int)month], 1),
									";",
									mn_output_calc.KoTrm(globaldefinitions.tpsi[(int)month], 1),
									";",
									Strings.Format(globaldefinitions.bgi[(int)month], "0")
								});
							}
						}
						else if (shf)
						{
							// Same content as the shf row in the first branch, so shf output does
							// not depend on styp or drynr.
							FileSystem.PrintLine((int)fileNumber, new object[]
							{
								globaldefinitions.monname[(int)month],
								";",
								mn_output_calc.KoTrm(globaldefinitions.ffei[(int)month], 1),
								";",
								mn_output_calc.KoTrm(globaldefinitions.ffni[(int)month], 1),
								";",
								mn_output_calc.KoTrm(globaldefinitions.tti[(int)month], 1),
								";",
								Strings.Format(globaldefinitions.rhi[(int)month], "0"),
								";",
								Strings.Format(globaldefinitions.ppi[(int)month], "0"),
								";",
								mn_output_calc.KoTrm(globaldefinitions.rri[(int)month], 1),
								";",
								MathHelpers.UniGX(globaldefinitions.ghhmonth[(int)month], month, stramonindex, (short)mn_output_calc.DaysPM(month)),
								";",
								Strings.Format(globaldefinitions.sdich[(int)month], "0"),
								";",
								mn_output_calc.KoTrm(globaldefinitions.ffi[(int)month], 1),
								";",
								mn_output_calc.KoTrm(globaldefinitions.tdi[(int)month], 1),
								";",
								mn_output_calc.KoTrm(globaldefinitions.tpsi[(int)month], 1),
								";",
								Strings.Format(globaldefinitions.bgi[(int)month], "0")
							});
						}
						else
						{
							// Non-shf row for every other styp/drynr case; it matches the earlier
							// non-shf row except for sunshine from sdic.
							FileSystem.PrintLine((int)fileNumber, new object[]
							{
								globaldefinitions.monname[(int)month],
								";",
								mn_output_calc.KoTrm(globaldefinitions.ffei[(int)month], 1),
								";",
								mn_output_calc.KoTrm(globaldefinitions.ffni[(int)month], 1),
								";",
								mn_output_calc.KoTrm(globaldefinitions.tti[(int)month], 1),
								";",
								Strings.Format(globaldefinitions.rhi[(int)month], "0"),
								";",
								Strings.Format(globaldefinitions.ppi[(int)month], "0"),
								";",
								mn_output_calc.KoTrm(globaldefinitions.rri[(int)month], 1),
								";",
								MathHelpers.UniGX(globaldefinitions.ghi[(int)month], month, stramonindex, (short)mn_output_calc.DaysPM(month)),
								";",
								Strings.Format(globaldefinitions.sdic[(int)month], "0"),
								";",
								mn_output_calc.KoTrm(globaldefinitions.ffi[(int)month], 1),
								";",
								mn_output_calc.KoTrm(globaldefinitions.tdi[(int)month], 1),
								";",
								mn_output_calc.KoTrm(globaldefinitions.tpsi[(int)month], 1),
								";",
								Strings.Format(globaldefinitions.bgi[(int)month], "0")
							});
						}
						// The increment happens after the row is written, so index 12 is still
						// printed before the test ends the loop.
						month = (short)(month + 1);
						if (month > 12)
						{
							break;
						}
					}
					// An empty argument list writes an empty line, which separates the table from
					// the legend.
					FileSystem.PrintLine((int)fileNumber, new object[0]);
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						Sprache_output.translateX("Leg_Legende")
					});
					// All legend texts are looked up through translateX first and then written in
					// column order.
					string ffeText = Sprache_output.translateX("param_FFE");
					string ffnText = Sprache_output.translateX("param_FFN");
					string taText = Sprache_output.translateX("chk_Lufttemp");
					string rhText = Sprache_output.translateX("chk_RH");
					string pText = Sprache_output.translateX("chk_LuftDr");
					string rrText = Sprache_output.translateX("param_RR");
					string ghHorText = Sprache_output.translateX("Leg_H_Ghhor");
					string ghText = Sprache_output.translateX("Leg_H_Gh");
					string sdText = Sprache_output.translateX("param_Sd");
					string ffText = Sprache_output.translateX("chk_Windg");
					string tdText = Sprache_output.translateX("chk_TaupTemp");
					string tpText = Sprache_output.translateX("chk_FeuchtTemp");
					string nText = Sprache_output.translateX("chk_BEW");
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"FFE:",
						";",
						ffeText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"FFN:",
						";",
						ffnText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"Ta:",
						";",
						taText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"RH:",
						";",
						rhText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"p:",
						";",
						pText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"RR:",
						";",
						rrText
					});
					// Both branches print the label with HorizontalSuffix; only the translated
					// text changes, ghHorText for shf and ghText otherwise.
					if (shf)
					{
						FileSystem.PrintLine((int)fileNumber, new object[]
						{
							OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix + ":",
							";",
							ghHorText
						});
					}
					else
					{
						FileSystem.PrintLine((int)fileNumber, new object[]
						{
							OutPut3.ColumnPrefix + "Gh" + OutPut3.HorizontalSuffix + ":",
							";",
							ghText
						});
					}
					// This legend label is plain "Sd:" with no suffix, although the column label
					// above carries one.
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"Sd:",
						";",
						sdText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"FF:",
						";",
						ffText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"Td:",
						";",
						tdText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"Tp:",
						";",
						tpText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						"N:",
						";",
						nText
					});
					// Closes the file on the normal path; the catch block closes it on failure.
					FileSystem.FileClose(new int[]
					{
						(int)fileNumber
					});
				}
			}
			catch (Exception ex)
			{
				// Records the exception for VB's Err object and closes the file. The rethrown
				// Exception carries only the message, so the original exception type and stack
				// trace are lost to callers.
				ProjectData.SetProjectError(ex);
				string message = ex.Message;
				FileSystem.FileClose(new int[]
				{
					(int)fileNumber
				});
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Writes the hourly file: two header lines, then one line per hour (1 to 24) for each day
		/// of months 1 to 12, with day, month and hour, beam as global minus diffuse, diffuse, Ta,
		/// FF and RH. The row count is 24 times the sum of DaysPM over months 0 to 11.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void TRNSYSOutput(string hoursavename, bool shf)
		{
			// Declared outside the try so the catch block can close it.
			short fileNumber = 0;
			try
			{
				fileNumber = checked((short)FileSystem.FreeFile());
				FileSystem.FileOpen((int)fileNumber, hoursavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				// Column titles and units are literal strings; their spacing has to match the TAB
				// positions and LnTrm widths used for the data lines.
				FileSystem.PrintLine((int)fileNumber, new object[]
				{
					" D  M  H    Bh     Dh    Ta    FF    RH"
				});
				FileSystem.PrintLine((int)fileNumber, new object[]
				{
					" -  -  -   W/m2   W/m2   °C    m/s    %"
				});
				short month;
				// shf reads the Gkh/Dkh hourly arrays for radiation and the other branch reads
				// Gh/dh; temperature, wind and humidity come from the same arrays in both.
				if (shf)
				{
					for (month = 0; month <= 11; month = checked((short)(month + 1)))
					{
						// DaysPM takes the 0-based month. For example, DaysPM 31 gives lastDay 30,
						// so day runs 0 to 30 and is printed as 1 to 31.
						int lastDay = checked(mn_output_calc.DaysPM(month) - 1);
						for (int day = 0; day <= lastDay; day = checked(day + 1))
						{
							// Writes the shared field globaldefinitions.dofy, which keeps the last
							// day's value after the method returns. It is the day offset plus tnr
							// indexed by the 1-based month and sy of that month, e.g. month 0, day
							// 4 gives 4 + tnr[1, sy[1]].
							globaldefinitions.dofy = checked((short)(day + globaldefinitions.tnr[(int)(month + 1), (int)globaldefinitions.sy[(int)(month + 1)]]));
							int hour = 0;
							// Hour runs 0 to 23 as an array index and is printed as hour + 1.
							do
							{
								// Day, month and hour are printed 1-based, each passed through
								// LnTrm with width 2 and separated by single spaces.
								string dateText = string.Concat(new string[]
								{
									MathHelpers.LnTrm(Conversions.ToString(checked(day + 1)), 2),
									" ",
									MathHelpers.LnTrm(Conversions.ToString(checked(month + 1)), 2),
									" ",
									MathHelpers.LnTrm(Conversions.ToString(checked(hour + 1)), 2)
								});
								// The first radiation value is Gkh minus Dkh for the same day and
								// hour, formatted to one decimal; the second is Dkh. Each is
								// passed to LnTrm with width 6.
								string radiationText = string.Concat(new string[]
								{
									MathHelpers.LnTrm(Strings.Format(globaldefinitions.Gkh[(int)globaldefinitions.dofy, hour] - globaldefinitions.Dkh[(int)globaldefinitions.dofy, hour], "0.0"), 6),
									" ",
									MathHelpers.LnTrm(Strings.Format(globaldefinitions.Dkh[(int)globaldefinitions.dofy, hour], "0.0"), 6)
								});
								// Ta uses format "0.0" width 5, FF "0.00" width 6 and RH "0" width
								// 3.
								string weatherText = MathHelpers.LnTrm(Strings.Format(globaldefinitions.ta[(int)globaldefinitions.dofy, hour], "0.0"), 5) + " " + MathHelpers.LnTrm(Strings.Format(globaldefinitions.ff[(int)globaldefinitions.dofy, hour], "0.00"), 6) + " " + MathHelpers.LnTrm(Strings.Format(globaldefinitions.rh[(int)globaldefinitions.dofy, hour], "0"), 3);
								// TAB(10) and TAB(24) start the radiation and weather groups at
								// fixed print columns, so the date text has to stay within those
								// columns.
								FileSystem.PrintLine((int)fileNumber, new object[]
								{
									FileSystem.TAB(0),
									dateText,
									FileSystem.TAB(10),
									radiationText,
									FileSystem.TAB(24),
									weatherText
								});
								hour = checked(hour + 1);
							}
							while (hour <= 23);
						}
					}
				}
				else
				{
					// Same loop as the shf branch, but beam is Gh minus dh and diffuse is dh.
					for (month = 0; month <= 11; month = checked((short)(month + 1)))
					{
						int lastDay = checked(mn_output_calc.DaysPM(month) - 1);
						for (int day = 0; day <= lastDay; day = checked(day + 1))
						{
							globaldefinitions.dofy = checked((short)(day + globaldefinitions.tnr[(int)(month + 1), (int)globaldefinitions.sy[(int)(month + 1)]]));
							int hour = 0;
							do
							{
								string dateText = string.Concat(new string[]
								{
									MathHelpers.LnTrm(Conversions.ToString(checked(day + 1)), 2),
									" ",
									MathHelpers.LnTrm(Conversions.ToString(checked(month + 1)), 2),
									" ",
									MathHelpers.LnTrm(Conversions.ToString(checked(hour + 1)), 2)
								});
								string radiationText = string.Concat(new string[]
								{
									MathHelpers.LnTrm(Strings.Format(globaldefinitions.Gh[(int)globaldefinitions.dofy, hour] - globaldefinitions.dh[(int)globaldefinitions.dofy, hour], "0.0"), 6),
									" ",
									MathHelpers.LnTrm(Strings.Format(globaldefinitions.dh[(int)globaldefinitions.dofy, hour], "0.0"), 6)
								});
								string weatherText = MathHelpers.LnTrm(Strings.Format(globaldefinitions.ta[(int)globaldefinitions.dofy, hour], "0.0"), 5) + " " + MathHelpers.LnTrm(Strings.Format(globaldefinitions.ff[(int)globaldefinitions.dofy, hour], "0.00"), 6) + " " + MathHelpers.LnTrm(Strings.Format(globaldefinitions.rh[(int)globaldefinitions.dofy, hour], "0"), 3);
								FileSystem.PrintLine((int)fileNumber, new object[]
								{
									FileSystem.TAB(0),
									dateText,
									FileSystem.TAB(10),
									radiationText,
									FileSystem.TAB(24),
									weatherText
								});
								hour = checked(hour + 1);
							}
							while (hour <= 23);
						}
					}
				}
				// Closes the file only after all twelve months have been written.
				FileSystem.FileClose(new int[]
				{
					(int)fileNumber
				});
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				string message = ex.Message;
				FileSystem.FileClose(new int[]
				{
					(int)fileNumber
				});
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Writes the tab-separated monthly file. The order is header block, label line, thirteen
		/// rows, separator, legend and units, then closing the file and calling onlyXstationSv.
		/// Most parameters are only passed on to SetHorMaxComm and onlyXstationSv.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void TRNSYSMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
		{
			short fileNumber = 0;
			try
			{
				// A tab separates the label line and every data row.
				string separator = "\t";
				fileNumber = checked((short)FileSystem.FreeFile());
				FileSystem.FileOpen((int)fileNumber, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				// PrintMonSaveHeader and SetHorMaxComm write their blocks first. SetBeginEndSign
				// then runs before the label line that reads ColumnPrefix, HorizontalSuffix and
				// HorizontalTag3.
				OutPut3.PrintMonSaveHeader(fileNumber);
				// The imp_ta flag goes in as a short: -1 when true and 0 when false.
				OutPut3.SetHorMaxComm(fileNumber, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(-(globaldefinitions.imp_ta ? 1 : 0)), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
				OutPut3.SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				// The Bh label takes HorizontalSuffix and the Dh label takes HorizontalTag3.
				string header = globaldefinitions.monname[13] + separator + OutPut3.ColumnPrefix + "Bh" + OutPut3.HorizontalSuffix + separator + OutPut3.ColumnPrefix + "Dh" + OutPut3.HorizontalTag3 + separator + "Ta" + separator + "FF" + separator + "RH";
				FileSystem.PrintLine((int)fileNumber, new object[]
				{
					header
				});
				// A blank line follows the label line, before the first data row.
				FileSystem.PrintLine((int)fileNumber, new object[0]);
				checked
				{
					// shf rows give beam as ghhmonth minus dhhmonth and diffuse as dhhmonth. The
					// other branch uses ghi minus DhMonth and DhMonth, and both pass through UniGX
					// with the month, stramonindex and DaysPM.
					if (shf)
					{
						short month = 0;
						do
						{
							// An empty line is written just before index 12, so the thirteenth row
							// stands apart from the twelve rows before it.
							if ((int)month == 12)
							{
								FileSystem.PrintLine((int)fileNumber, new object[0]);
							}
							string line = globaldefinitions.monname[(int)month] + separator + MathHelpers.UniGX(globaldefinitions.ghhmonth[(int)month] - globaldefinitions.dhhmonth[(int)month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + MathHelpers.UniGX(globaldefinitions.dhhmonth[(int)month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + mn_output_calc.KoTrm(globaldefinitions.tti[(int)month], 1) + separator + mn_output_calc.KoTrm(globaldefinitions.ffi[(int)month], 1) + separator + Strings.Format(globaldefinitions.rhi[(int)month], "0");
							FileSystem.PrintLine((int)fileNumber, new object[]
							{
								line
							});
							// The increment is checked, and the while test stops after index 12 is
							// written.
							month = (short)(month + 1);
						}
						while (month <= 12);
					}
					else
					{
						short month = 0;
						do
						{
							// Same blank line before index 12 as in the shf branch.
							if ((int)month == 12)
							{
								FileSystem.PrintLine((int)fileNumber, new object[0]);
							}
							string line = globaldefinitions.monname[(int)month] + separator + MathHelpers.UniGX(globaldefinitions.ghi[(int)month] - globaldefinitions.DhMonth[(int)month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + MathHelpers.UniGX(globaldefinitions.DhMonth[(int)month], month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + mn_output_calc.KoTrm(globaldefinitions.tti[(int)month], 1) + separator + mn_output_calc.KoTrm(globaldefinitions.ffi[(int)month], 1) + separator + Strings.Format(globaldefinitions.rhi[(int)month], "0");
							FileSystem.PrintLine((int)fileNumber, new object[]
							{
								line
							});
							month = (short)(month + 1);
						}
						while (month <= 12);
					}
					// PrintMonSaveSeparator ends the table before the legend.
					OutPut3.PrintMonSaveSeparator(fileNumber);
					// The legend title and the unit lines below use translate, while the column
					// texts use translateX.
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						Sprache_output.translate("Leg_Legende")
					});
					string taText = Sprache_output.translateX("chk_Lufttemp");
					string ffText = Sprache_output.translateX("chk_Windg");
					string bhText = Sprache_output.translateX("Leg_H_Bh");
					string bhHorText = Sprache_output.translateX("Leg_H_Bhhor");
					string rhText = Sprache_output.translateX("chk_RH");
					string dhHorText = Sprache_output.translateX("Leg_H_Dhhor");
					string dhText = Sprache_output.translateX("Leg_H_Dh");
					// Legend layout uses print columns: code at column 1 and text at column 8. FF
					// and RH share one line, with RH at columns 40 and 48.
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						FileSystem.TAB(1),
						"Ta:",
						FileSystem.TAB(8),
						taText
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						FileSystem.TAB(1),
						"FF:",
						FileSystem.TAB(8),
						ffText,
						FileSystem.TAB(40),
						"RH:",
						FileSystem.TAB(48),
						rhText
					});
					// With shf, the legend shows Bh and Dh with the horizontal texts. Otherwise
					// the first label is built with "Bn" and paired with bhText.
					if (shf)
					{
						FileSystem.PrintLine((int)fileNumber, new object[]
						{
							FileSystem.TAB(1),
							OutPut3.ColumnPrefix + "Bh" + OutPut3.HorizontalSuffix + ":",
							FileSystem.TAB(12),
							bhHorText
						});
						FileSystem.PrintLine((int)fileNumber, new object[]
						{
							FileSystem.TAB(1),
							OutPut3.ColumnPrefix + "Dh" + OutPut3.HorizontalSuffix + ":",
							FileSystem.TAB(12),
							dhHorText
						});
					}
					else
					{
						FileSystem.PrintLine((int)fileNumber, new object[]
						{
							FileSystem.TAB(1),
							OutPut3.ColumnPrefix + "Bn" + OutPut3.HorizontalSuffix + ":",
							FileSystem.TAB(12),
							bhText
						});
						FileSystem.PrintLine((int)fileNumber, new object[]
						{
							FileSystem.TAB(1),
							OutPut3.ColumnPrefix + "Dh" + OutPut3.HorizontalSuffix + ":",
							FileSystem.TAB(12),
							dhText
						});
					}
					// A blank line precedes three unit lines, one each for radiation, temperature
					// and wind.
					FileSystem.PrintLine((int)fileNumber, new object[0]);
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						Sprache_output.translate("Strahlungin") + "  [kWh/m²]"
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						Sprache_output.translate("Temperaturin") + "  [°C]"
					});
					FileSystem.PrintLine((int)fileNumber, new object[]
					{
						Sprache_output.translate("Windgeschwin") + "  [m/s]"
					});
					// Closing here flushes the file and frees the number before onlyXstationSv
					// receives the same path.
					FileSystem.FileClose(new int[]
					{
						(int)fileNumber
					});
					// onlyXstationSv gets the literal 1, the saved path and most of the flags and
					// quality values. Its exceptions are handled by the same catch block.
					OutPut3.onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(-(globaldefinitions.imp_ta ? 1 : 0)), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
				}
			}
			catch (Exception ex)
			{
				// Same handling as the other methods: close the number and rethrow a new Exception
				// with only the message.
				ProjectData.SetProjectError(ex);
				string message = ex.Message;
				FileSystem.FileClose(new int[]
				{
					(int)fileNumber
				});
				throw new Exception(message);
			}
		}
	}
}
