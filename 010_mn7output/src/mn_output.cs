/*
 * Writes monthly climate summaries to text files, using indices 0 through 12 of the shared
 * globaldefinitions arrays. TRY2OutMon writes semicolon-separated rows, and TRY2Monsave writes a
 * tab-separated table framed by an opening block, a legend and a unit list. Both open a file by VB
 * file number and call SetBeginEndSign before building the header from the OutPut3 column-name
 * fields. Both let shf choose the diffuse column and the legend labels. Row and header labels come
 * from globaldefinitions.monname, which Sprache_output.Monatsname_X fills from the translation
 * manager; translateX gives variants of translated text with accents and the degree sign stripped.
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
		/// Produces a name line, a unit line, thirteen data rows and a legend, with ";" items
		/// between the values; opening in Output mode replaces any existing file at monsavename.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void TRY2OutMon(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
		{
			short fileNumber = 0;
			try
			{
				// FreeFile supplies an unused VB file number, which every later PrintLine and both
				// FileClose calls use.
				fileNumber = (short)FileSystem.FreeFile();
				FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				// Called with the four flags before the header line, which reads
				// OutPut3.ColumnPrefix, HorizontalSuffix and HorizontalTag3.
				SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				// monname[13] heads the label column, and the two radiation column names are
				// assembled from the OutPut3 prefix and suffix fields.
				FileSystem.PrintLine(fileNumber, new object[] { globaldefinitions.monname[13], ";", "N", ";", "DD", ";", "FF", ";", "p", ";", "Ta", ";", "Rh", ";", OutPut3.ColumnPrefix + "Bh" + OutPut3.HorizontalSuffix, ";", OutPut3.ColumnPrefix + "Dh" + OutPut3.HorizontalTag3, ";", "Lup", ";", "Lin" });
				// The first cell is left empty so each unit sits under its column name.
				FileSystem.PrintLine(fileNumber, new object[] { "", ";", "[octas]", ";", "[deg]", ";", "[m/s]", ";", "[hPa]", ";", "[C]", ";", "[%]", ";", "[W/m2]", ";", "[W/m2]", ";", "[W/m2]", ";", "[W/m2]" });
				// Indices 0 through 12 give thirteen rows; Monatsname_X fills monname[12] from a
				// separate label (lbl_Col1F) rather than the numbered month keys.
				short month = 0;
				do
				{
					// shf only switches the diffuse column between dhhmonth and DhMonth; bkmonth
					// is written in both branches.
					if (shf)
					{
						// Strings.Format with "0" rounds to a whole number, so 1012.6 becomes
						// "1013"; FF, Ta and Rh go through KoTrm with 1 as the second argument
						// instead.
						FileSystem.PrintLine(fileNumber, new object[] { globaldefinitions.monname[month], ";", Strings.Format(globaldefinitions.bgi[month], "0"), ";", Strings.Format(globaldefinitions.ddi[month], "0"), ";", mn_output_calc.KoTrm(globaldefinitions.ffi[month], 1), ";", Strings.Format(globaldefinitions.ppi[month], "0"), ";", mn_output_calc.KoTrm(globaldefinitions.tti[month], 1), ";", mn_output_calc.KoTrm(globaldefinitions.rhi[month], 1), ";", Strings.Format(globaldefinitions.bkmonth[month], "0"), ";", Strings.Format(globaldefinitions.dhhmonth[month], "0"), ";", Strings.Format(globaldefinitions.irdmon[month], "0"), ";", Strings.Format(globaldefinitions.irumon[month], "0") });
					}
					else
					{
						FileSystem.PrintLine(fileNumber, new object[] { globaldefinitions.monname[month], ";", Strings.Format(globaldefinitions.bgi[month], "0"), ";", Strings.Format(globaldefinitions.ddi[month], "0"), ";", mn_output_calc.KoTrm(globaldefinitions.ffi[month], 1), ";", Strings.Format(globaldefinitions.ppi[month], "0"), ";", mn_output_calc.KoTrm(globaldefinitions.tti[month], 1), ";", mn_output_calc.KoTrm(globaldefinitions.rhi[month], 1), ";", Strings.Format(globaldefinitions.bkmonth[month], "0"), ";", Strings.Format(globaldefinitions.DhMonth[month], "0"), ";", Strings.Format(globaldefinitions.irdmon[month], "0"), ";", Strings.Format(globaldefinitions.irumon[month], "0") });
					}
					month = (short)unchecked(month + 1);
				}
				while (month <= 12);
				// A blank line separates the table from the legend.
				FileSystem.PrintLine(fileNumber, Array.Empty<object>());
				// Here the legend heading goes through translateX; TRY2Monsave uses translate for
				// the same label.
				FileSystem.PrintLine(fileNumber, new object[] { Sprache_output.translateX("Leg_Legende") });
				string text = Sprache_output.translateX("Leg_G_Gh");
				string text2 = Sprache_output.translateX("Leg_G_Ghhor");
				string text3 = Sprache_output.translateX("Leg_G_Dh");
				string text4 = Sprache_output.translateX("Leg_G_Dhhor");
				string text5 = Sprache_output.translateX("Leg_G_Bh");
				string text6 = Sprache_output.translateX("Leg_G_Bhhor");
				string text7 = Sprache_output.translateX("chk_WindR");
				string text8 = Sprache_output.translateX("chk_Windg");
				string text9 = Sprache_output.translateX("chk_TaupTemp");
				string text10 = Sprache_output.translateX("chk_RH");
				string text11 = Sprache_output.translateX("chk_BEW");
				string text12 = Sprache_output.translateX("chk_LuftDr");
				string text13 = Sprache_output.translateX("chk_Lufttemp");
				string text14 = Sprache_output.translateX("Leg_G_Lin");
				string text15 = Sprache_output.translateX("Leg_G_Lup");
				string text16 = Sprache_output.translateX("param_RR");
				// Each legend line pairs a column code with its translated description, separated
				// by ";" like the table.
				FileSystem.PrintLine(fileNumber, new object[] { "N:", ";", text11 });
				FileSystem.PrintLine(fileNumber, new object[] { "DD:", ";", text7 });
				FileSystem.PrintLine(fileNumber, new object[] { "FF:", ";", text8 + " ( ,v: vector)" });
				FileSystem.PrintLine(fileNumber, new object[] { "p:", ";", text12 });
				FileSystem.PrintLine(fileNumber, new object[] { "Ta:", ";", text13 });
				FileSystem.PrintLine(fileNumber, new object[] { "Rh:", ";", text10 });
				// The radiation entries follow the same shf choice as the data rows:
				// G_Bhhor/G_Dhhor when shf is set, otherwise G_Bh/G_Dh.
				if (shf)
				{
					FileSystem.PrintLine(fileNumber, new object[] { "G_Bhhor:", ";", text6 });
					FileSystem.PrintLine(fileNumber, new object[] { "G_Dhhor:", ";", text4 });
				}
				else
				{
					FileSystem.PrintLine(fileNumber, new object[] { "G_Bh:", ";", text5 });
					FileSystem.PrintLine(fileNumber, new object[] { "G_Dh:", ";", text3 });
				}
				FileSystem.PrintLine(fileNumber, new object[] { "Lup:", ";", text14 });
				FileSystem.PrintLine(fileNumber, new object[] { "Lin:", ";", text15 });
				// This is the success path; on failure the catch block closes the file instead.
				FileSystem.FileClose(new int[] { fileNumber });
			}
			catch (Exception ex)
			{
				// Records the error in the VB runtime's error state and closes the file so its
				// number is released. It then throws a plain Exception carrying only the original
				// message, so callers cannot catch it by the original exception type.
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string text17 = ex2.Message;
				FileSystem.FileClose(new int[] { fileNumber });
				throw new Exception(text17);
			}
		}

		/// <summary>
		/// Writes the tab-separated version: an opening block from SetHorMaxComm, a header,
		/// thirteen rows, a separator, the legend and the units, then hands the file name to
		/// onlyXstationSv. Many parameters are only passed on to those two calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void TRY2Monsave(string monsavename, long drynr, short stramonindex, short tempindex, string sname, short NStatghFlag, short NStatTaFlag, short NStatTdFlag, short NStatRRFlag, short NStatFFFlag, short NStatSdFlag, short NStatRdFlag, short flneigdeg, short flazideg, short nr_cold_days, short nr_hot_days, short phpp_means_hot, short phpp_means_cold, string Prn_Strahlungsregion, short ta_extra, short gh_extra, short randomseed, short phpp_runs, short imp_gh, short taimp, string sindex, float bn_quality, float gh_quality_Ip, float gh_qualityM, float gh_variability, float gk_quality, float tt_quality_Ip, float gh_trendM, bool shf, bool shhf, bool shhif, bool ghmaxf, short fix_albedo, short formattyp, short styp, short period_adaption, short period_adaptionR, short gen_variante, short tempvariante, short diffuse_model)
		{
			// The tab character separates every column of the header and of each data row.
			string tab = "\t";
			short fileNumber = 0;
			try
			{
				fileNumber = (short)FileSystem.FreeFile();
				FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				// Receives the open file number first, so its output comes before the table;
				// globaldefinitions.imp_ta is passed as a VB-style short, -1 for true and 0 for
				// false.
				SetHorMaxComm(fileNumber, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, globaldefinitions.imp_ta ? ((short)(-1)) : ((short)0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
				SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
				// There is no unit line under this header; units are listed at the end of the file
				// instead.
				FileSystem.PrintLine(fileNumber, new object[] { globaldefinitions.monname[13] + tab + "N" + tab + "DD" + tab + "FF" + tab + "p" + tab + "Ta" + tab + "Rh" + tab + OutPut3.ColumnPrefix + "Bh" + OutPut3.HorizontalSuffix + tab + OutPut3.ColumnPrefix + "Dh" + OutPut3.HorizontalTag3 + tab + "Lup" + tab + "Lin" });
				// A blank line follows the header before the first row.
				FileSystem.PrintLine(fileNumber, Array.Empty<object>());
				short month = 0;
				do
				{
					// Row 12 is preceded by an extra blank line, which sets it apart from rows 0
					// to 11.
					if (month == 12)
					{
						FileSystem.PrintLine(fileNumber, Array.Empty<object>());
					}
					if (shf)
					{
						// Uses the same fields and formats as TRY2OutMon, joined into one
						// tab-separated string per row.
						FileSystem.PrintLine(fileNumber, new object[] { globaldefinitions.monname[month] + tab + Strings.Format(globaldefinitions.bgi[month], "0") + tab + Strings.Format(globaldefinitions.ddi[month], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[month], 1) + tab + Strings.Format(globaldefinitions.ppi[month], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.tti[month], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.rhi[month], 1) + tab + Strings.Format(globaldefinitions.bkmonth[month], "0") + tab + Strings.Format(globaldefinitions.dhhmonth[month], "0") + tab + Strings.Format(globaldefinitions.irdmon[month], "0") + tab + Strings.Format(globaldefinitions.irumon[month], "0") });
					}
					else
					{
						FileSystem.PrintLine(fileNumber, new object[] { globaldefinitions.monname[month] + tab + Strings.Format(globaldefinitions.bgi[month], "0") + tab + Strings.Format(globaldefinitions.ddi[month], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.ffi[month], 1) + tab + Strings.Format(globaldefinitions.ppi[month], "0") + tab + mn_output_calc.KoTrm(globaldefinitions.tti[month], 1) + tab + mn_output_calc.KoTrm(globaldefinitions.rhi[month], 1) + tab + Strings.Format(globaldefinitions.bkmonth[month], "0") + tab + Strings.Format(globaldefinitions.DhMonth[month], "0") + tab + Strings.Format(globaldefinitions.irdmon[month], "0") + tab + Strings.Format(globaldefinitions.irumon[month], "0") });
					}
					month = (short)unchecked(month + 1);
				}
				while (month <= 12);
				// The table ends with a line of "=" framed by blank lines.
				PrintMonSaveSeparator(fileNumber);
				// The legend heading uses translate and keeps its accented characters, while the
				// entries below use translateX.
				FileSystem.PrintLine(fileNumber, new object[] { Sprache_output.translate("Leg_Legende") });
				string text2 = Sprache_output.translateX("Leg_G_Gh");
				string text3 = Sprache_output.translateX("Leg_G_Ghhor");
				string text4 = Sprache_output.translateX("Leg_G_Dh");
				string text5 = Sprache_output.translateX("Leg_G_Dhhor");
				string text6 = Sprache_output.translateX("Leg_G_Bh");
				string text7 = Sprache_output.translateX("Leg_G_Bhhor");
				string text8 = Sprache_output.translateX("chk_WindR");
				string text9 = Sprache_output.translateX("chk_Windg");
				string text10 = Sprache_output.translateX("chk_TaupTemp");
				string text11 = Sprache_output.translateX("chk_RH");
				string text12 = Sprache_output.translateX("chk_BEW");
				string text13 = Sprache_output.translateX("chk_LuftDr");
				string text14 = Sprache_output.translateX("chk_Lufttemp");
				string text15 = Sprache_output.translateX("Leg_G_Lin");
				string text16 = Sprache_output.translateX("Leg_G_Lup");
				// TAB(n) moves output to column n, so two entries share a line: labels at 0 and
				// 40, their texts at 12 and 48. A tab longer than 27 characters pushes the second
				// entry along.
				FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "N:", FileSystem.TAB(12), text12, FileSystem.TAB(40), "DD:", FileSystem.TAB(48), text8 });
				FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "FF:", FileSystem.TAB(12), text9 + " ( ,v: vector)" });
				FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "p:", FileSystem.TAB(12), text13 });
				// A blank line splits the legend into two groups.
				FileSystem.PrintLine(fileNumber, Array.Empty<object>());
				FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "Ta:", FileSystem.TAB(12), text14, FileSystem.TAB(40), "Rh:", FileSystem.TAB(48), text11 });
				// The same shf choice as the data rows decides which radiation entries are
				// described.
				if (shf)
				{
					FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "G_Bhhor:", FileSystem.TAB(12), text7 });
					FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "G_Dhhor:", FileSystem.TAB(12), text5 });
				}
				else
				{
					FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "G_Bh:", FileSystem.TAB(12), text6 });
					FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "G_Dh:", FileSystem.TAB(12), text4 });
				}
				FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "Lup:", FileSystem.TAB(12), text15 });
				FileSystem.PrintLine(fileNumber, new object[] { FileSystem.TAB(0), "Lin:", FileSystem.TAB(12), text16 });
				FileSystem.PrintLine(fileNumber, Array.Empty<object>());
				// Each unit line gives a translated quantity name followed by its unit; these use
				// translate, so the ² and ° symbols stay in the file.
				FileSystem.PrintLine(fileNumber, new object[] { Sprache_output.translate("Strahlungin") + "  [W/m²]" });
				FileSystem.PrintLine(fileNumber, new object[] { Sprache_output.translate("Temperaturin") + "  [°C]" });
				FileSystem.PrintLine(fileNumber, new object[] { Sprache_output.translate("Druckin") + "  [hPa]" });
				FileSystem.PrintLine(fileNumber, new object[] { Sprache_output.translate("Windgeschwin") + "  [m/s]" });
				FileSystem.PrintLine(fileNumber, new object[] { Sprache_output.translate("Niederschlin") + "  [mm]" });
				// The file is closed before onlyXstationSv runs; that call receives the path
				// rather than the file number, with 1 as its first argument and stramonindex as
				// its last.
				FileSystem.FileClose(new int[] { fileNumber });
				onlyXstationSv(1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, globaldefinitions.imp_ta ? ((short)(-1)) : ((short)0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);
			}
			catch (Exception ex)
			{
				// As in TRY2OutMon, the error is recorded, the file number is closed and a
				// message-only Exception is thrown.
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string text17 = ex2.Message;
				FileSystem.FileClose(new int[] { fileNumber });
				throw new Exception(text17);
			}
		}

		/// <summary>
		/// Writes a translated heading between two blank lines to a file number that is already
		/// open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private static void PrintMonSaveHeader(short fnum)
		{
			FileSystem.PrintLine((int)fnum, Array.Empty<object>());
			FileSystem.PrintLine((int)fnum, new object[] { Sprache_output.translate("prn_Auswertungstd") });
			FileSystem.PrintLine((int)fnum, Array.Empty<object>());
		}

		/// <summary>
		/// Writes a line of "=" characters between two blank lines; TRY2Monsave uses it after the
		/// data table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private static void PrintMonSaveSeparator(short fnum)
		{
			FileSystem.PrintLine((int)fnum, Array.Empty<object>());
			FileSystem.PrintLine((int)fnum, new object[] { "================================================================================" });
			FileSystem.PrintLine((int)fnum, Array.Empty<object>());
		}

		/// <summary>
		/// Writes a line of "-" characters, framed by blank lines in the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private static void PrintSeparator(short fnum)
		{
			FileSystem.PrintLine((int)fnum, Array.Empty<object>());
			FileSystem.PrintLine((int)fnum, new object[] { "-------------------------------------------------------------------------------" });
			FileSystem.PrintLine((int)fnum, Array.Empty<object>());
		}

		/// <summary>
		/// Its instance methods pack a float and its position into an IndexedValue&lt;float,
		/// int&gt;, test the value and read back the index. Their shapes match the three static
		/// Func fields below, which start as null; Instance is the only field initialised here.
		/// </summary>
		[Serializable]
		internal sealed class PairHelpers
		{
			internal IndexedValue<float, int> CreatePair(float v, int idx)
			{
				return new IndexedValue<float, int>(v, idx);
			}

			/// <summary>
			/// NaN counts as non-zero because NaN != 0f is true, while -0f compares equal to 0f and
			/// counts as zero.
			/// </summary>
			internal bool IsNonZero(IndexedValue<float, int> o)
			{
				return o.value != 0f;
			}

			internal int GetIndex(IndexedValue<float, int> o)
			{
				return o.index;
			}

			public static readonly OutPut3.PairHelpers Instance = new OutPut3.PairHelpers();

			public static Func<float, int, IndexedValue<float, int>> CreatePairFunc;

			public static Func<IndexedValue<float, int>, bool> IsNonZeroPredicate;

			public static Func<IndexedValue<float, int>, int> IndexSelector;
		}
	}
	internal sealed class Sprache_output
	{
		/// <summary>
		/// Every lookup goes through the shared TranslationManager instance, keyed by the given
		/// label.
		/// </summary>
		public static string translate(string label)
		{
			return DORLATRA.Shared.Translation.TranslationManager.Instance.TranslateFromVbLabel(label);
		}

		/// <summary>
		/// Replaces the degree sign with a space and the listed lowercase accented letters with
		/// plain ones, so "Temperatur in °C" becomes "Temperatur in  C". Capital accented letters
		/// and ß pass through unchanged, and a null result from translate makes the first Replace
		/// throw.
		/// </summary>
		public static string translateX(string label)
		{
			return translate(label).Replace("°", " ").Replace("ä", "a").Replace("ö", "o").Replace("ü", "u").Replace("à", "a").Replace("é", "e").Replace("è", "e").Replace("ò", "o").Replace("ó", "o");
		}

		/// <summary>
		/// Fills monname indices 0 to 13, so the array needs at least 14 slots; the output methods
		/// read index 13 as the header and 0 to 12 as row labels.
		/// </summary>
		public static void Monatsname_X()
		{
			globaldefinitions.monname[13] = Sprache_output.translate("lbl_Col1H");
			short num = 0;
			do
			{
				// Builds the keys "lbl_Col1_0" through "lbl_Col1_11" from the loop counter.
				globaldefinitions.monname[(int)num] = Sprache_output.translate("lbl_Col1_" + Conversions.ToString((int)num));
				num = (short)unchecked(num + 1);
			}
			while (num <= 11);
			// Index 12 takes its own label after the loop, outside the numbered keys.
			globaldefinitions.monname[12] = Sprache_output.translate("lbl_Col1F");
		}
	}
}
