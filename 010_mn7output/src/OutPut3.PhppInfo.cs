/*
 * Appends a block of run settings to a file number that the caller has already opened for output.
 * The block starts with a blank line, then adds translated lines for horizon, maximum-radiation
 * and extreme-value options, random seed, fixed albedo and imported data. It continues with the
 * generation, diffuse and tilt models, and ends with the source period of radiation and of
 * temperature. All settings are read from globaldefinitions and labels come from Sprache_output.
 * One string, text, is reused to build several of these lines in turn.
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
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void AddInfo_phpp_monsave3(short fnum)
		{
			// PrintLine with only a file number writes an empty line, which separates this block
			// from whatever the caller wrote before.
			FileSystem.PrintLine((int)fnum);
			// The non-short-circuit operators on booleans give true when SHF is set, or when SHHF
			// is set without SHHIF. The next check repeats the same condition, so both lines
			// always appear together.
			if (globaldefinitions.SHF | (globaldefinitions.SHHF & !globaldefinitions.SHHIF))
			{
				FileSystem.PrintLine((int)fnum, Sprache_output.translate("Horizontbelastet"));
			}
			if (globaldefinitions.SHF | (globaldefinitions.SHHF & !globaldefinitions.SHHIF))
			{
				FileSystem.PrintLine((int)fnum, Sprache_output.translate("MitHori"));
			}
			if (globaldefinitions.GhMaxF)
			{
				FileSystem.PrintLine((int)fnum, Sprache_output.translate("GhMaxDaten"));
				FileSystem.PrintLine((int)fnum, Sprache_output.translate("MitGhmax"));
			}
			if (globaldefinitions.gh_extr > 0)
			{
				// gh_extr 1 writes low extreme and 3 writes two seasonal lines, low under
				// lbl_nov_apr and high under lbl_may_oct. Any other positive value writes high
				// extreme.
				if (globaldefinitions.gh_extr == 1)
				{
					FileSystem.PrintLine((int)fnum, "Gh = " + Sprache_output.translate("chk_lowEx"));
				}
				else if (globaldefinitions.gh_extr == 3)
				{
					FileSystem.PrintLine((int)fnum, "Gh (" + Sprache_output.translate("lbl_nov_apr") + ") = " + Sprache_output.translate("chk_lowEx"));
					FileSystem.PrintLine((int)fnum, "Gh (" + Sprache_output.translate("lbl_may_oct") + ") = " + Sprache_output.translate("chk_highEx"));
				}
				else
				{
					FileSystem.PrintLine((int)fnum, "Gh = " + Sprache_output.translate("chk_highEx"));
				}
			}
			// Same three-way mapping as for Gh, but these labels come from translateX rather than
			// translate.
			if (globaldefinitions.Ta_extr > 0)
			{
				if (globaldefinitions.Ta_extr == 1)
				{
					FileSystem.PrintLine((int)fnum, "Ta = " + Sprache_output.translateX("chk_lowEx"));
				}
				else if (globaldefinitions.Ta_extr == 3)
				{
					FileSystem.PrintLine((int)fnum, "Ta (" + Sprache_output.translateX("lbl_nov_apr") + ") = " + Sprache_output.translateX("chk_lowEx"));
					FileSystem.PrintLine((int)fnum, "Ta (" + Sprache_output.translateX("lbl_may_oct") + ") = " + Sprache_output.translateX("chk_highEx"));
				}
				else
				{
					FileSystem.PrintLine((int)fnum, "Ta = " + Sprache_output.translateX("chk_highEx"));
				}
			}
			if (globaldefinitions.RandomSeed > 1)
			{
				// With five runs the seed is shown as the range 1-5 instead of the stored value.
				// Seeds of 1 or less print nothing at all.
				if (globaldefinitions.phpp_runs == 5)
				{
					FileSystem.PrintLine((int)fnum, "Random Seed = 1-5");
				}
				else
				{
					FileSystem.PrintLine((int)fnum, "Random Seed = " + Conversions.ToString(globaldefinitions.RandomSeed));
				}
			}
			// Values at or below -999.0 suppress the line. Otherwise the albedo is shown with two
			// decimals, so 0.2 is written as 0.20.
			if ((double)globaldefinitions.Fix_Albedo > -999.0)
			{
				FileSystem.PrintLine((int)fnum, "Albedo = " + Strings.Format(globaldefinitions.Fix_Albedo, "0.00"));
			}
			if (globaldefinitions.imp_gh | globaldefinitions.imp_ta)
			{
				FileSystem.PrintLine((int)fnum, Sprache_output.translate("cmd_actual") + " = " + Sprache_output.translate("lbl_imported_data"));
			}
			// text collects radiation and temperature generation on one line, separated by a
			// semicolon. A gen_variante other than 1, 2, 3, 4, 7 or 11 leaves just the label and
			// equals sign.
			string text = Sprache_output.translate("lbl_rad_generation") + " = ";
			short gen_variante = globaldefinitions.gen_variante;
			if (gen_variante == 1)
			{
				text += Sprache_output.translate("lbl_default");
			}
			else if (gen_variante == 2)
			{
				text = text + Sprache_output.translate("lbl_minute") + " (TimeSeries)";
			}
			else if (gen_variante == 3)
			{
				text += "clear sky";
			}
			else if (gen_variante == 4)
			{
				text += Sprache_output.translate("variable months");
			}
			else if (gen_variante == 7)
			{
				text = text + Sprache_output.translate("lbl_minute") + " (Skartveit & Olseth)";
			}
			else if (gen_variante == 11)
			{
				text = text + Sprache_output.translate("lbl_minute") + " (Hofmann)";
			}
			text = text + "; " + Sprache_output.translate("lbl_temp_generation") + " = ";
			short tempvariante = globaldefinitions.tempvariante;
			// Only tempvariante 0 and 1 append a name after the temperature label.
			if (tempvariante == 0)
			{
				text += Sprache_output.translate("lbl_default");
			}
			else if (tempvariante == 1)
			{
				text += Sprache_output.translate("lbl_temp_extreme");
			}
			// The combined generation line is written before text is reused for the diffuse model.
			FileSystem.PrintLine((int)fnum, text);
			short diffuse_model = globaldefinitions.diffuse_model;
			// diffuse_model 0 is shown as the Perez default and 1 as BRL.
			if (diffuse_model == 0)
			{
				text = Sprache_output.translate("lbl_default") + " (Perez)";
			}
			else if (diffuse_model == (short)1)
			{
				text = "BRL";
			}
			FileSystem.PrintLine((int)fnum, Sprache_output.translate("lbl_diff_generation") + " = " + text);
			// The tilt model line is skipped for Formattyp 3, 4, 6 to 9, 12, 13, 15, 16, 19, 21,
			// 22, 90 and 101. Because & binds tighter than |, the range test groups as one term,
			// so Formattyp 5 prints the line and 7 does not.
			if (!(globaldefinitions.Formattyp == 3 | globaldefinitions.Formattyp == 4 | (globaldefinitions.Formattyp >= 6) & (globaldefinitions.Formattyp <= 9) | (globaldefinitions.Formattyp == 12) | (globaldefinitions.Formattyp == 13) | (globaldefinitions.Formattyp == 15) | (globaldefinitions.Formattyp == 16) | (globaldefinitions.Formattyp == 19) | (globaldefinitions.Formattyp == 21) | (globaldefinitions.Formattyp == 22) | (globaldefinitions.Formattyp == 90) | (globaldefinitions.Formattyp == 101)))
			{
				switch (globaldefinitions.Tilt_model)
				{
				case 0:
					text = Sprache_output.translate("lbl_default") + " (Perez)";
					break;
				case 1:
					text = "Hay";
					break;
				case 2:
					text = "Gueymard";
					break;
				case 3:
					text = "Skartveit & Olseth";
					break;
				}
				FileSystem.PrintLine((int)fnum, Sprache_output.translate("lbl_tilt_generation") + " = " + text);
			}
			// The radiation source is chosen by the first matching case. First comes imported data
			// with yearx, then a climate scenario when yearx is 2020 or later and scenX is
			// positive. Next is the measured period for STyp 1, 3 or 10, and last the old or new
			// reference period selected by Period_AdaptionR.
			if (globaldefinitions.imp_gh)
			{
				text = Sprache_output.translate("lbl_Strahlung") + ": " + Sprache_output.translate("lbl_imported_data") + " = " + Conversions.ToString(globaldefinitions.yearx);
			}
			else if ((globaldefinitions.yearx >= 2020) & (globaldefinitions.scenX > 0))
			{
				// scenX 1, 2 and 3 map to RCP 2.6, 4.5 and 8.5, and the year is printed with
				// format "0", for example 2050.
				if (globaldefinitions.scenX == 1)
				{
					text = Sprache_output.translate("lbl_Strahlung") + ": scenario RCP 2.6, year " + Strings.Format(globaldefinitions.yearx, "0");
				}
				if (globaldefinitions.scenX == 2)
				{
					text = Sprache_output.translate("lbl_Strahlung") + ": scenario RCP 4.5, year " + Strings.Format(globaldefinitions.yearx, "0");
				}
				if (globaldefinitions.scenX == 3)
				{
					text = Sprache_output.translate("lbl_Strahlung") + ": scenario RCP 8.5, year " + Strings.Format(globaldefinitions.yearx, "0");
				}
			}
			else if (globaldefinitions.STyp == 1 | globaldefinitions.STyp == 3 | globaldefinitions.STyp == 10)
			{
				text = Sprache_output.translate("lbl_Strahlung") + ": " + globaldefinitions.MeasurementPeriodGlobalRadiation;
			}
			else if (globaldefinitions.Period_AdaptionR == 0)
			{
				text = Sprache_output.translate("lbl_Strahlung") + ": " + Sprache_output.translate("lbl_period_old") + " = 1981-90";
			}
			else
			{
				text = Sprache_output.translate("lbl_Strahlung") + ": " + Sprache_output.translate("lbl_period_new") + " = 1996-2015";
			}
			FileSystem.PrintLine((int)fnum, text);
			// Mirrors the radiation block for temperature, using imp_ta,
			// MeasurementPeriodTemperature and Period_Adaption, with reference periods 1961-90 and
			// 2000-2019.
			if (globaldefinitions.imp_ta)
			{
				text = Sprache_output.translate("csLabel2") + ": " + Sprache_output.translate("lbl_imported_data") + " = " + Conversions.ToString(globaldefinitions.yearx);
			}
			else if ((globaldefinitions.yearx >= 2020) & (globaldefinitions.scenX > 0))
			{
				if (globaldefinitions.scenX == 1)
				{
					text = Sprache_output.translate("csLabel2") + ": scenario RCP 2.6, year " + Strings.Format(globaldefinitions.yearx, "0");
				}
				if (globaldefinitions.scenX == 2)
				{
					text = Sprache_output.translate("csLabel2") + ": scenario RCP 4.5, year " + Strings.Format(globaldefinitions.yearx, "0");
				}
				if (globaldefinitions.scenX == 3)
				{
					text = Sprache_output.translate("csLabel2") + ": scenario RCP 8.5, year " + Strings.Format(globaldefinitions.yearx, "0");
				}
			}
			else if (globaldefinitions.STyp == 1 | globaldefinitions.STyp == 3 | globaldefinitions.STyp == 10)
			{
				text = Sprache_output.translate("csLabel2") + ": " + globaldefinitions.MeasurementPeriodTemperature;
			}
			else if (globaldefinitions.Period_Adaption == 0)
			{
				text = Sprache_output.translate("csLabel2") + ": " + Sprache_output.translate("lbl_period_old") + " = 1961-90";
			}
			else
			{
				text = Sprache_output.translate("csLabel2") + ": " + Sprache_output.translate("lbl_period_new") + " = 2000-2019";
			}
			FileSystem.PrintLine((int)fnum, text);
		}
	}
}
