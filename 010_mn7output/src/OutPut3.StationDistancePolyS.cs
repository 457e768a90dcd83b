/*
 * Computes a distance between a station and the site, and writes one station's data as an hourly
 * series, a semicolon-separated monthly table and a tab-separated monthly report. The three output
 * methods read shared arrays in globaldefinitions, so these must be filled before any of them is
 * called. shf picks which radiation arrays fill the Gh and Dh columns (Gkh/Dkh or
 * ghhmonth/dhhmonth when true; Gh/dh or ghi/DhMonth when false). Each writer takes a VB file
 * number from FreeFile and writes through FileSystem. On any error it closes that number and
 * rethrows a new Exception that carries only the original message.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DORLATRA.Shared.DataLayer;
using ClimateModel;
using System;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace mn7_output
{
	internal static partial class OutPut3
	{
		/// <summary>
		/// Looks up the station row whose wmonr equals NearestStation and returns its distance in
		/// kilometres from the site position in globaldefinitions.latrad and lonrad. Both points
		/// become unit vectors, the straight-line chord between them becomes a central angle, and
		/// that angle is scaled by 6378. Any failure, such as a query or conversion error, returns
		/// -999 instead of throwing.
		/// </summary>
		public static float dist_wmo_site(string NearestStation)
		{
			float result;
			try
			{
				// Doubling single quotes keeps an apostrophe in the id from ending the SQL
				// literal. A null id becomes an empty string, which matches no normal station.
				string query = "SELECT * FROM dorlatra0xt_stations WHERE wmonr = '" + (NearestStation ?? "").Replace("'", "''") + "'";
				string maxdist = null;
				float lat = default(float);
				float lon = default(float);
				SQLiteDataReader reader = dbHelper.GetReader(query);
				// If several rows match, the last one wins. If none match, lat and lon stay 0, so
				// the distance is measured from 0° latitude, 0° longitude.
				while (reader.Read())
				{
					maxdist = Conversions.ToString(reader["snamedb"]);
					lat = Conversions.ToSingle(reader["lat"]);
					lon = Conversions.ToSingle(reader["lon"]);
				}
				// Station coordinates are read in degrees and multiplied by 0.01745329 (π/180) to
				// get radians. The site values are already in radians and are used as they are.
				float sinLon = (float)Math.Sin((double)lon * 0.01745329);
				float cosLon = (float)Math.Cos((double)lon * 0.01745329);
				float sinSiteLon = (float)Math.Sin((double)globaldefinitions.lonrad);
				float cosSiteLon = (float)Math.Cos((double)globaldefinitions.lonrad);
				float sinLat = (float)Math.Sin((double)lat * 0.01745329);
				float cosLat = (float)Math.Cos((double)lat * 0.01745329);
				float sinSiteLat = (float)Math.Sin((double)globaldefinitions.latrad);
				float cosSiteLat = (float)Math.Cos((double)globaldefinitions.latrad);
				// The three differences are the x, y and z components between the unit vectors
				// (cosLat·sinLon, cosLat·cosLon, sinLat) of station and site. The chord length
				// therefore lies between 0 and 2.
				float chord = (float)Math.Sqrt(Math.Pow((double)(cosLat * sinLon - cosSiteLat * sinSiteLon), 2.0) + Math.Pow((double)(cosLat * cosLon - cosSiteLat * cosSiteLon), 2.0) + Math.Pow((double)(sinLat - sinSiteLat), 2.0));
				// A chord c on the unit sphere matches the central angle 2·asin(c/2). Because c/2
				// stays within 0..1, asin is always defined here.
				float angle = (float)(2.0 * Math.Asin((double)(chord / 2f)));
				if ((double)angle < 0.0)
				{
					angle = -angle;
				}
				// Any angle above π/2 has π/2 subtracted from it, so a result of 2.0 rad becomes
				// about 0.429 rad before it is scaled.
				if ((double)angle > 1.5707963267948966)
				{
					angle = (float)((double)angle - 1.5707963267948966);
				}
				// Math.Sqrt(Math.Pow(x, 2)) equals |x|. For example, a station 1° north of the
				// site on the same meridian gives an angle of 0.01745 rad, and 0.01745 × 6378 ≈
				// 111.3 km. Identical points give 0.
				result = (float)Math.Sqrt(Math.Pow((double)(angle * 6378f), 2.0));
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				// -999 is the sentinel returned on failure, so callers must test for it before
				// using the value as a distance.
				result = -999f;
				ProjectData.ClearProjectError();
			}
			return result;
		}
		
		/// <summary>
		/// Writes one line per hour of the year: the time in seconds, then Gh, Dh, Ta, IRd, FF and
		/// RH separated by ";". Header is written first with the same file number. Rows run through
		/// months 0..11, mn_output_calc.DaysPM days per month and hours 0..23 in order. For each
		/// day the method sets the shared globaldefinitions.dofy and uses it as the row index into
		/// the two-dimensional hourly arrays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void PolySOutput(string hoursavename, bool shf, short formattyp, string sname, float flneigdeg, float flazideg, short useranz, mnd_class1.ParameterSet paramx, short strahlindex)
		{
			string line = null;
			short filenr = 0;
			string separater = ";";
			checked
			{
				try
				{
					filenr = (short)FileSystem.FreeFile();
					FileSystem.FileOpen(filenr, hoursavename, OpenMode.Output);
					// shf is passed as a short, -1 for true and 0 for false, following the VB
					// convention for True.
					Header(Conversions.ToString((int)filenr), formattyp, sname, (short)(-(shf ? 1 : 0)), flneigdeg, useranz, flazideg, paramx, strahlindex);
					// hourIndex is a shared field reset here so that the timestamps restart at 0.
					// It counts every hour written, and because the code runs in a checked
					// context, a value above 32767 would throw.
					hourIndex = 0;
					if (shf)
					{
						int month = 0;
						do
						{
							int lastDay = mn_output_calc.DaysPM(month) - 1;
							for (int day = 0; day <= lastDay; day++)
							{
								// The day of the year is the zero-based day within the month plus
								// the month's start value from tnr. That start value is looked up
								// by month+1 and by the entry of sy for month+1. The result is
								// kept in globaldefinitions.dofy for later use.
								globaldefinitions.dofy = (short)(day + globaldefinitions.tnr[month + 1, (int)globaldefinitions.sy[month + 1]]);
								int hour = 0;
								do
								{
									hourIndex = (short)(hourIndex + 1);
									// The first column is (hourIndex − 1) × 3600, giving 0 for the
									// first row and 3600 for the second. After 8760 rows (365
									// days) the last value is 31532400. Radiation is rounded to
									// whole numbers, and the other four values go through KoTrm
									// with 1.
									line = Conversions.ToString((hourIndex - 1) * 3600) + separater + Strings.Format(globaldefinitions.Gkh[(int)globaldefinitions.dofy, hour], "0") + separater + Strings.Format(globaldefinitions.Dkh[(int)globaldefinitions.dofy, hour], "0") + separater + mn_output_calc.KoTrm(globaldefinitions.ta[(int)globaldefinitions.dofy, hour], 1) + separater + mn_output_calc.KoTrm(globaldefinitions.ird[(int)globaldefinitions.dofy, hour], 1) + separater + mn_output_calc.KoTrm(globaldefinitions.ff[(int)globaldefinitions.dofy, hour], 1) + separater + mn_output_calc.KoTrm(globaldefinitions.rh[(int)globaldefinitions.dofy, hour], 1);
									FileSystem.PrintLine((int)filenr, line);
									hour++;
								}
								while (hour <= 23);
							}
							month++;
						}
						while (month <= 11);
					}
					else
					{
						int month = 0;
						do
						{
							int lastDay = mn_output_calc.DaysPM(month) - 1;
							for (int day = 0; day <= lastDay; day++)
							{
								globaldefinitions.dofy = (short)(day + globaldefinitions.tnr[month + 1, (int)globaldefinitions.sy[month + 1]]);
								int hour = 0;
								do
								{
									hourIndex = (short)(hourIndex + 1);
									// Same row layout as the shf branch, but global and diffuse
									// radiation come from Gh and dh instead of Gkh and Dkh.
									line = Conversions.ToString((hourIndex - 1) * 3600) + separater + Strings.Format(globaldefinitions.Gh[(int)globaldefinitions.dofy, hour], "0") + separater + Strings.Format(globaldefinitions.dh[(int)globaldefinitions.dofy, hour], "0") + separater + mn_output_calc.KoTrm(globaldefinitions.ta[(int)globaldefinitions.dofy, hour], 1) + separater + mn_output_calc.KoTrm(globaldefinitions.ird[(int)globaldefinitions.dofy, hour], 1) + separater + mn_output_calc.KoTrm(globaldefinitions.ff[(int)globaldefinitions.dofy, hour], 1) + separater + mn_output_calc.KoTrm(globaldefinitions.rh[(int)globaldefinitions.dofy, hour], 1);
									FileSystem.PrintLine((int)filenr, line);
									hour++;
								}
								while (hour <= 23);
							}
							month++;
						}
						while (month <= 11);
					}
					FileSystem.FileClose((int)filenr);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					string message = ex.Message;
					// The file number is closed here as well, so a failed write does not leave the
					// output file open before the exception is raised again.
					FileSystem.FileClose((int)filenr);
					throw new Exception(message);
				}
			}
		}
		
		/// <summary>
		/// Writes a semicolon-separated monthly table: a header row, a units row, rows 0 through 12
		/// of the monthly arrays, and then a translated legend. SetBeginEndSign runs with the same
		/// flags before the header, which is built from ColumnPrefix, HorizontalSuffix and
		/// HorizontalTag3. The header's first cell is monname[13].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void PolySOutMon(string sname, short stramonindex, short tempindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
		{
			short filenr = 0;
			checked
			{
				try
				{
					filenr = (short)FileSystem.FreeFile();
					FileSystem.FileOpen(filenr, monsavename, OpenMode.Output);
					SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
					FileSystem.PrintLine(filenr, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizontalTag3, ";", "Ta", ";", "Lin", ";", "FF", ";", "RH");
					FileSystem.PrintLine(filenr, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]", ";", "[kWh/m2]", ";", "[m/s]", ";", "[%]");
					int month;
					if (shf)
					{
						month = 0;
						// The loop condition month <= 12 produces 13 rows, from index 0 through
						// index 12. Each row is labelled with monname[month].
						do
						{
							FileSystem.PrintLine(filenr, new object[13]
							{
								globaldefinitions.monname[month],
								";",
								MathHelpers.UniGX(globaldefinitions.ghhmonth[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)),
								";",
								MathHelpers.UniGX(globaldefinitions.dhhmonth[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)),
								";",
								mn_output_calc.KoTrm(globaldefinitions.tti[month], 1),
								";",
								MathHelpers.UniGX(globaldefinitions.irdmon[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)),
								";",
								mn_output_calc.KoTrm(globaldefinitions.ffi[month], 1),
								";",
								Strings.Format(globaldefinitions.rhi[month], "0")
							});
							month = (short)unchecked(month + 1);
						}
						while (month <= 12);
					}
					else
					{
						month = 0;
						do
						{
							FileSystem.PrintLine(filenr, new object[13]
							{
								globaldefinitions.monname[month],
								";",
								MathHelpers.UniGX(globaldefinitions.ghi[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)),
								";",
								MathHelpers.UniGX(globaldefinitions.DhMonth[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)),
								";",
								mn_output_calc.KoTrm(globaldefinitions.tti[month], 1),
								";",
								MathHelpers.UniGX(globaldefinitions.irdmon[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)),
								";",
								mn_output_calc.KoTrm(globaldefinitions.ffi[month], 1),
								";",
								Strings.Format(globaldefinitions.rhi[month], "0")
							});
							month = (short)unchecked(month + 1);
						}
						while (month <= 12);
					}
					// A blank line separates the data from the legend. Legend texts come from
					// Sprache_output.translateX by key, and the Gh and Dh descriptions change with
					// shf to match the columns written above.
					FileSystem.PrintLine(filenr);
					FileSystem.PrintLine(filenr, Sprache_output.translateX("Leg_Legende"));
					string ghLegend = Sprache_output.translateX("Leg_G_Gh");
					string ghHorLegend = Sprache_output.translateX("Leg_G_Ghhor");
					string dhLegend = Sprache_output.translateX("Leg_G_Dh");
					string dhHorLegend = Sprache_output.translateX("Leg_G_Dhhor");
					string taLegend = Sprache_output.translateX("chk_Lufttemp");
					string ffLegend = Sprache_output.translateX("chk_Windg");
					string rhLegend = Sprache_output.translateX("chk_RH");
					string irdLegend = Sprache_output.translateX("chk_IRh");
					FileSystem.PrintLine(filenr, "Ta:", ";", taLegend);
					FileSystem.PrintLine(filenr, "FF:", ";", ffLegend);
					if (shf)
					{
						FileSystem.PrintLine(filenr, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", ghHorLegend);
						FileSystem.PrintLine(filenr, ColumnPrefix + "Dh" + HorizontalTag3 + ":", ";", dhHorLegend);
					}
					else
					{
						FileSystem.PrintLine(filenr, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", ghLegend);
						FileSystem.PrintLine(filenr, ColumnPrefix + "Dh" + HorizontalTag3 + ":", ";", dhLegend);
					}
					FileSystem.PrintLine(filenr, "IRd:", ";", irdLegend);
					FileSystem.PrintLine(filenr, "RH:", ";", rhLegend);
					FileSystem.FileClose(filenr);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					string message = ex.Message;
					FileSystem.FileClose(filenr);
					throw new Exception(message);
				}
			}
		}
		
		/// <summary>
		/// Writes a tab-separated monthly report. SetHorMaxComm first receives the open file number
		/// together with the run settings. Then come a header, twelve month rows, a separate row
		/// for index 12, a separator line, a legend and the units. After the file is closed, its
		/// name is handed to onlyXstationSv along with the station flags and quality figures.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void PolySMonSave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
		{
			short fileNumber = 0;
			checked
			{
				string separator = "\t";
				try
				{
					fileNumber = (short)FileSystem.FreeFile();
					FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output);
					// imp_ta is taken from globaldefinitions rather than from a parameter and is
					// passed as -1 or 0, like the other VB-style boolean shorts.
					SetHorMaxComm(fileNumber, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(-(globaldefinitions.imp_ta ? 1 : 0)), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
					SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
					FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13] + separator + ColumnPrefix + "Gh" + HorizontalSuffix + separator + ColumnPrefix + "Dh" + HorizontalTag3 + separator + "Ta" + separator + "Lin" + separator + "FF" + separator + "RH");
					FileSystem.PrintLine(fileNumber);
					if (shf)
					{
						int month = 0;
						do
						{
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month] + separator + MathHelpers.UniGX(globaldefinitions.ghhmonth[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + MathHelpers.UniGX(globaldefinitions.dhhmonth[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + mn_output_calc.KoTrm(globaldefinitions.tti[month], 1) + separator + MathHelpers.UniGX(globaldefinitions.irdmon[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + mn_output_calc.KoTrm(globaldefinitions.ffi[month], 1) + separator + Strings.Format(globaldefinitions.rhi[month], "0"));
							// This loop ends at month <= 11, unlike PolySOutMon, so index 12 is
							// written on its own after a blank line.
							month = (short)unchecked(month + 1);
						}
						while (month <= 11);
						// When shf is set, stramonindex is changed to 4 after the month rows. The
						// index-12 row below and the later onlyXstationSv call therefore receive
						// 4, not the caller's value.
						stramonindex = 4;
					}
					else
					{
						int month = 0;
						do
						{
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month] + separator + MathHelpers.UniGX(globaldefinitions.ghi[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + MathHelpers.UniGX(globaldefinitions.DhMonth[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + mn_output_calc.KoTrm(globaldefinitions.tti[month], 1) + separator + MathHelpers.UniGX(globaldefinitions.irdmon[month], (short)month, stramonindex, (short)mn_output_calc.DaysPM(month)) + separator + mn_output_calc.KoTrm(globaldefinitions.ffi[month], 1) + separator + Strings.Format(globaldefinitions.rhi[month], "0"));
							month = (short)unchecked(month + 1);
						}
						while (month <= 11);
					}
					FileSystem.PrintLine(fileNumber);
					// Index 12 of monname and of the monthly arrays is printed as its own row,
					// using the same column layout as the month rows.
					short yearRow = 12;
					if (shf)
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[yearRow] + separator + MathHelpers.UniGX(globaldefinitions.ghhmonth[yearRow], yearRow, stramonindex, (short)mn_output_calc.DaysPM(yearRow)) + separator + MathHelpers.UniGX(globaldefinitions.dhhmonth[yearRow], yearRow, stramonindex, (short)mn_output_calc.DaysPM(yearRow)) + separator + mn_output_calc.KoTrm(globaldefinitions.tti[yearRow], 1) + separator + MathHelpers.UniGX(globaldefinitions.irdmon[yearRow], yearRow, stramonindex, (short)mn_output_calc.DaysPM(yearRow)) + separator + mn_output_calc.KoTrm(globaldefinitions.ffi[yearRow], 1) + separator + Strings.Format(globaldefinitions.rhi[yearRow], "0"));
					}
					else
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[yearRow] + separator + MathHelpers.UniGX(globaldefinitions.ghi[yearRow], yearRow, stramonindex, (short)mn_output_calc.DaysPM(yearRow)) + separator + MathHelpers.UniGX(globaldefinitions.DhMonth[yearRow], yearRow, stramonindex, (short)mn_output_calc.DaysPM(yearRow)) + separator + mn_output_calc.KoTrm(globaldefinitions.tti[yearRow], 1) + separator + MathHelpers.UniGX(globaldefinitions.irdmon[yearRow], yearRow, stramonindex, (short)mn_output_calc.DaysPM(yearRow)) + separator + mn_output_calc.KoTrm(globaldefinitions.ffi[yearRow], 1) + separator + Strings.Format(globaldefinitions.rhi[yearRow], "0"));
					}
					PrintMonSaveSeparator(fileNumber);
					FileSystem.PrintLine(fileNumber, Sprache_output.translate("Leg_Legende"));
					string ghLegend = Sprache_output.translateX("Leg_H_Gh");
					string ghHorLegend = Sprache_output.translateX("Leg_H_Ghhor");
					string dhLegend = Sprache_output.translateX("Leg_H_Dh");
					string dhHorLegend = Sprache_output.translateX("Leg_H_Dhhor");
					string taLegend = Sprache_output.translateX("chk_Lufttemp");
					string ffLegend = Sprache_output.translateX("chk_Windg");
					string rhLegend = Sprache_output.translateX("chk_RH");
					string irdLegend = Sprache_output.translateX("chk_IRh");
					FileSystem.PrintLine(fileNumber);
					// FileSystem.TAB(0) and TAB(12) place each legend key at column 0 and its text
					// at column 12, so the descriptions line up.
					FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), taLegend);
					FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), "FF:", FileSystem.TAB(12), ffLegend);
					if (shf)
					{
						FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), ghHorLegend);
						FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(12), dhHorLegend);
					}
					else
					{
						FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Gh" + HorizontalSuffix + ":", FileSystem.TAB(12), ghLegend);
						FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), ColumnPrefix + "Dh" + HorizontalTag3 + ":", FileSystem.TAB(12), dhLegend);
					}
					FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), "IRd:", FileSystem.TAB(12), irdLegend);
					FileSystem.PrintLine(fileNumber, FileSystem.TAB(0), "RH:", FileSystem.TAB(12), rhLegend);
					FileSystem.PrintLine(fileNumber);
					// The closing lines state the units as kWh/m² for radiation, °C for
					// temperature and m/s for wind speed.
					FileSystem.PrintLine(fileNumber, Sprache_output.translate("Strahlungin") + "  [kWh/m²]");
					FileSystem.PrintLine(fileNumber, Sprache_output.translate("Temperaturin") + "  [°C]");
					FileSystem.PrintLine(fileNumber, Sprache_output.translate("Windgeschwin") + "  [m/s]");
					// The file is closed before onlyXstationSv is called, so all the rows written
					// above are complete on disk when that method receives the file name.
					FileSystem.FileClose(fileNumber);
					onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(-(globaldefinitions.imp_ta ? 1 : 0)), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					string message = ex.Message;
					FileSystem.FileClose(fileNumber);
					throw new Exception(message);
				}
			}
		}
	}
}
