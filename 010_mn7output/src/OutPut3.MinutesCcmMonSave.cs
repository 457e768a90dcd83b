using System;
using System.IO;
using System.Runtime.CompilerServices;
using ClimateModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static ClimateModel.globaldefinitions;

namespace mn7_output
{
    internal static partial class OutPut3
	{
		public static void output_60minu(string minusavename, string sname, ClimateModel.mnd_class1.MinuteData minudat, ClimateModel.mnd_class1.HourlyData hordat)
		{
			// Every local here sums or labels one output row; the sums are declared outside the
			// loops, so they carry across minutes and are cleared only after each hour's row is
			// written.
			short d;
			string o42;
			short mn1;
			short hh1;
			short dd2 = 0;
			short dd1 = 0;
			short mo1 = 0;
			var sgm = 0f;
			var sdm = 0f;
			var degmin = 0f;
			var hour = 0f;
            var rm = 0f;
            var dm = 0f;
            var gkm = 0f;
            var bnm = 0f;
            var dkm = 0f;
            var gcsm = 0f;
            var pvm = 0f;
            var tam = 0f;
            try
			{
				float tdhour, tdmin, tdm, ffhour, ffmin, ffm;

				// FileMode.Create truncates any existing file at minusavename.
				FileStream fs_evnames = new FileStream(minusavename, FileMode.Create, FileAccess.Write, FileShare.Write);
				StreamWriter evsw_names = new StreamWriter(fs_evnames);

				// Trennz is a shared field; it is set here so the header row below is
				// tab-separated, while the data rows use literal tabs.
				Trennz = "\t";

				o42 = sname;
				evsw_names.WriteLine(o42);
				o42 = mn_output_calc.KoTrm(latitude, 3) + " [deg N], " + mn_output_calc.KoTrm(longitude, 3) + " [deg E], " + Strings.Format(altitude, "0") + " [m], " + Strings.Format(IZZone, "0") + " [timezone h], " + Strings.Format(IZRM, "0") + " [time ref. min]";
				evsw_names.WriteLine(o42);
				// Header columns are in the same order as the values joined into o42 for each data
				// row further down.
				o42 = "m" + Trennz + "dm" + Trennz + "dy" + Trennz + "h" + Trennz + "mi" + Trennz + "G_Gh" + HorizontalSuffix + Trennz + "hs" + Trennz + "G_Gex" + Trennz + "G_Gh_hr" + Trennz + "G_Dh" + HorizontalSuffix + Trennz + "G_Gk" + HorizontalSuffix + Trennz + "G_Dk" + HorizontalSuffix + Trennz + "G_Bn" + HorizontalSuffix + Trennz + "Ta" + Trennz + "FF" + Trennz + "G_Gcs" + Trennz + "Td" + Trennz + "PVprod";
				evsw_names.WriteLine(o42);

				// First pass: copy global irradiance, dew point and wind from hordat.fd rows 0, 1
				// and 2 into the shared Gh, td and ff arrays for the whole year. It must finish
				// before the second pass, because that pass reads the next and previous hours,
				// which can fall on the neighbouring day.
				d = 0;
				do
				{
					dpm = (short)mn_output_calc.DaysPM(d);
					int loopTo = dpm - 1;
					for (int dd = 0; dd <= loopTo; dd++)
					{
						// dofy is the day index: dd plus the month's offset from tnr. Hourly data
						// is flat at dofy * 24 + hh, so dofy 1, hour 2 reads element 26.
						dofy = (short)(dd + tnr[d + 1, sy[d + 1]]);
						sgm = Sonne.I0(dofy);
						int loopTo1 = 23;
						for (int hh = 0; hh <= loopTo1; hh++)
						{
							Gh[dofy, hh] = (float)hordat.fd[0, dofy * 24 + hh];
							td[dofy, hh] = (float)hordat.fd[1, dofy * 24 + hh];
							ff[dofy, hh] = (float)hordat.fd[2, dofy * 24 + hh];
						}
					}
					d = (short)(d + 1);
				}
				while (d <= 11);

				// Second pass: walk every minute of the year, average each hour's 60 minutes and
				// write one row per hour.
				d = 0;
				do
				{
					dpm = (short)mn_output_calc.DaysPM(d);
					int loopTo2 = dpm - 1;
					for (int dd = 0; dd <= loopTo2; dd++)
					{
						dofy = (short)(dd + tnr[d + 1, sy[d + 1]]);
						sgm = Sonne.I0(dofy);


						int loopTo3 = 23;
						for (int hh = 0; hh <= loopTo3; hh++)
						{
							// tdhour and ffhour are the next hour's values. At hour 23 they come
							// from hour 0 of the next day, and on day 365 they stay at the current
							// hour because no later day is read.
							if (hh < 23)
							{
                                tdhour = td[dofy, hh + 1];
                                ffhour = ff[dofy, hh + 1];
							}
							else if (dofy < 365)
							{
                                tdhour = td[dofy + 1, 0];
                                ffhour = ff[dofy + 1, 0];
							}
							else
							{
                                tdhour = td[dofy, hh];
                                ffhour = ff[dofy, hh];
							}

							// tdmin and ffmin are the previous hour's values, taken from hour 23
							// of the previous day at hour 0, and from the current hour on day 0.
							if (hh > 0)
							{
                                tdmin = td[dofy, hh - 1];
                                ffmin = ff[dofy, hh - 1];
							}
							else if (dofy > 0)
							{
                                tdmin = td[dofy - 1, 23];
                                ffmin = ff[dofy - 1, 23];
							}
							else
							{
                                tdmin = td[dofy, hh];
                                ffmin = ff[dofy, hh];
							}

							for (int mn = 0; mn <= 59; mn++)
							{
                                // Minute data is flat at ((dofy * 24) + hh) * 60 + mn. For dofy 1,
                                // hh 2, mn 3 that is 26 * 60 + 3 = 1563. Rows 0 to 6 of minudat.fd
                                // are global, diffuse, the two Gk/Dk series, the Gcs series, PV
                                // output and air temperature, in the order of the output columns.
                                var V_G_Ghm = (float)minudat.fd[0, (((dofy * 24) + hh) * 60 + mn)];

								var V_G_DhM = (float)minudat.fd[1, (((dofy * 24) + hh) * 60 + mn)];

								var V_G_Gkm = (float)minudat.fd[2, (((dofy * 24) + hh) * 60 + mn)];

								var V_G_Dkm = (float)minudat.fd[3, (((dofy * 24) + hh) * 60 + mn)];

								var V_G_conIm = (float)minudat.fd[4, (((dofy * 24) + hh) * 60 + mn)];

								var V_PVm = (float)minudat.fd[5, (((dofy * 24) + hh) * 60 + mn)];

								var V_Taim = (float)minudat.fd[6, (((dofy * 24) + hh) * 60 + mn)];

								// The solar elevation is taken at the minute's fractional hour, hh
								// + mn / 60.0. It is used in radians for the sine and converted to
								// degrees with 57.29577951 for the hs column.
								hs = (float)Sonne.get_hs(latitude, longitude, altitude, IZZone, IZRM, yearx, dofy, hh + mn / 60.0, false);

								// Clamping sinhs to 0 below the horizon makes the G_Gex term zero
								// at night and keeps the beam division below from using a negative
								// sine.
								if (hs < 0f)
								{
									sinhs = 0f;
								}
								else
								{
									sinhs = (float)Math.Sin(hs);
								}


								// Beam normal is (global minus diffuse) divided by sin(hs). It is
								// set to 0 unless both global and sinhs are positive, so a sun at
								// the horizon never gives a division by zero. Example: Gh 500, Dh
								// 200, sinhs 0.5 gives 600.
								if (V_G_Ghm > 0f & sinhs > 0f)
								{
									sdm = (V_G_Ghm - V_G_DhM) / sinhs;
								}
								else
								{
									sdm = 0f;
								}

								// degmin adds the day's Sonne.I0 value scaled by sinhs, giving the
								// G_Gex column once it is averaged.
								degmin = degmin + (sgm * sinhs);
								hour = (float)(hour + hs * 57.29577951);
								rm = rm + V_G_Ghm;
								dm = dm + V_G_DhM;
								gkm = gkm + V_G_Gkm;
								dkm = dkm + V_G_Dkm;
								bnm = bnm + sdm;
								gcsm = gcsm + V_G_conIm;
								pvm = pvm + V_PVm;
								tam = tam + V_Taim;

								// (mn + 1) % 60 == 0 holds only at mn 59, so each hour gives
								// exactly one row, holding the arithmetic means of its 60 minute
								// sums.
								if ((mn + 1) % 60 == 0)
								{
									degmin = degmin / 60f;
									hour = hour / 60f;
									rm = rm / 60f;
									dm = dm / 60f;
									gkm = gkm / 60f;
									dkm = dkm / 60f;
									bnm = bnm / 60f;
									gcsm = gcsm / 60f;
									pvm = pvm / 60f;
									tam = tam / 60f;

									// Row labels name the end of the hour, hh + 1, and the minute
									// column is always 0. dd1, dd2 and mo1 keep their values from
									// earlier rows and change only when an hour ends at 24.
									mn1 = 0;
									hh1 = (short)(hh + 1);
									// At midnight the label rolls to hour 0 of the next day. Past
									// the month's last day it rolls to day 0 of the next month, so
									// 31 January hour 23 is labelled month 2, day 1, hour 0.
									if (hh1 == 24)
									{
										dd1 = (short)(dofy + 1);
										dd2 = (short)(dd + 1);
										hh1 = 0;

										if (dd2 > dpm - 1)
										{
											dd2 = 0;
											mo1 = (short)(d + 1);
											// After December there is no next month, so the last
											// row keeps the current month and day and is labelled
											// hour 24.
											if (mo1 > 11)
											{
												mn1 = 0;
												mo1 = d;
												hh1 = 24;
												dd2 = (short)dd;
												dd1 = dofy;
											}
										}
									}

									// Dew point and wind are interpolated linearly around the
									// hour's value, which is taken as the value at minute 30. Here
									// mn is 59, so the first branch applies: td 10 and next-hour
									// td 12 give 10 + 29/60 * 2 ≈ 10.97.
									if (mn >= 30)
									{
										tdm = (float)((mn - 30) / 60.0 * (tdhour - td[dofy, hh]) + td[dofy, hh]);
										ffm = (float)((mn - 30) / 60.0 * (ffhour - ff[dofy, hh]) + ff[dofy, hh]);
									}
									else
									{
										tdm = (float)((mn - 30) / 60.0 * (td[dofy, hh] - tdmin) + td[dofy, hh]);
										ffm = (float)((mn - 30) / 60.0 * (ff[dofy, hh] - ffmin) + ff[dofy, hh]);
									}

									// Dew point is capped at the hour's mean air temperature, so
									// Td never exceeds Ta in the output.
									if (tdm > tam)
									{
										tdm = tam;
									}

									o42 = Strings.Format(mo1 + 1, "0") + "\t" + Strings.Format(dd2 + 1, "0") + "\t" + Strings.Format(dd1 + 1, "0") + "\t" + Strings.Format(hh1, "0") + "\t" + Strings.Format(mn1, "0") + "\t" + Strings.Format(rm, "0") + "\t" + mn_output_calc.KoTrm(hour, 1) + "\t" + Strings.Format(degmin, "0") + "\t" + Strings.Format(Gh[dofy, hh], "0") + "\t" + Strings.Format(dm, "0") + "\t" + Strings.Format(gkm, "0") + "\t" + Strings.Format(dkm, "0") + "\t" + Strings.Format(bnm, "0") + "\t" + mn_output_calc.KoTrm(tam, 1) + "\t" + mn_output_calc.KoTrm(ffm, 1) + "\t" + Strings.Format(gcsm, "0") + "\t" + mn_output_calc.KoTrm(tdm, 1) + "\t" + Strings.Format(pvm, "0");

									evsw_names.WriteLine(o42);

									// Clearing the sums here starts the next hour's averages from
									// zero.
									degmin = 0f;
									hour = 0f;
									rm = 0f;
									dm = 0f;
									gkm = 0f;
									dkm = 0f;
									bnm = 0f;
									gcsm = 0f;
									pvm = 0f;
									tam = 0f;
								}
							}
						}
					}
					d = (short)(d + 1);
				}
				while (d <= 11);
				evsw_names.Flush();
				evsw_names.Close();
            }
			catch (Exception ex)
			{
				// The error is re-thrown as a plain Exception that carries only the message, so
				// the original exception type and stack trace are not passed on.
				ProjectData.SetProjectError(ex);
				var ex3 = ex;
				throw new Exception(ex3.Message);
			}
		}

		/// <summary>
		/// Writes the monthly summary file. It has a header from SetHorMaxComm, a radiation and
		/// temperature table, a cloud, wind and rain table, a translated legend with units, and
		/// then a call to onlyXstationSv with the same path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
		public static void CCM_Monsave(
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
            string d;
			string m;
			string o;
			short s = default;
            short v;
            var Trenn = "\t";
			try
			{

                // The file is written through the Visual Basic file-number API. s is the handle
                // that every PrintLine and FileClose below uses.
                s = (short)FileSystem.FreeFile ();

				FileSystem.FileOpen (s, monsavename, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);

				// imp_ta is the shared flag, not a parameter. It is passed in the Visual Basic
				// style, as -1 for true and 0 for false.
				SetHorMaxComm (s, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, (short)(((imp_ta != false)) ? -1 : 0), shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
				SetBeginEndSign (stramonindex, shf, shhf, shhif, ghmaxf);

				// monname[13] heads the first column. The remaining headers match the seven values
				// printed on each row.
				FileSystem.PrintLine (s, monname [13] + Trenn + "Ta" + Trenn + "RH" + Trenn + ColumnPrefix + "Bh" + HorizontalTag3 + Trenn + ColumnPrefix + "Dh" + HorizontalSuffix + Trenn + "Lin" + Trenn + "Lup");

				FileSystem.PrintLine (s, "");
				// The loop prints rows for indices 0 through 12, which makes 13 rows. The row at
				// index 12 is set apart by a blank line.
				v = 0;
                do
				{
                    if (v == 12)
					{
                        FileSystem.PrintLine (s, "");
                    }

                    // With shf set, beam comes from the horizon-based sums ghhmonth - dhhmonth
                    // and diffuse from dhhmonth. Otherwise they come from ghi - DhMonth and DhMonth.
                    if (shf != false)
					{
                        // Each radiation value passes through MathHelpers.UniGX along with the
                        // month index, stramonindex and that month's day count from DaysPM.
                        FileSystem.PrintLine (s, monname [v] + Trenn + mn_output_calc.KoTrm (tti [v], 1) + Trenn + mn_output_calc.KoTrm (rhi [v], 1) + Trenn + MathHelpers.UniGX (ghhmonth [v] - dhhmonth [v], v, stramonindex, (short)mn_output_calc.DaysPM (v)) + Trenn + MathHelpers.UniGX (dhhmonth [v], v, stramonindex, (short)mn_output_calc.DaysPM (v)) + Trenn + MathHelpers.UniGX (irdmon [v], v, stramonindex, (short)mn_output_calc.DaysPM (v)) + Trenn + MathHelpers.UniGX (irumon [v], v, stramonindex, (short)mn_output_calc.DaysPM (v)));
                    }
                    else
					{
                        FileSystem.PrintLine (s, monname [v] + Trenn + mn_output_calc.KoTrm (tti [v], 1) + Trenn + mn_output_calc.KoTrm (rhi [v], 1) + Trenn + MathHelpers.UniGX (ghi [v] - DhMonth [v], v, stramonindex, (short)mn_output_calc.DaysPM (v)) + Trenn + MathHelpers.UniGX (DhMonth [v], v, stramonindex, (short)mn_output_calc.DaysPM (v)) + Trenn + MathHelpers.UniGX (irdmon [v], v, stramonindex, (short)mn_output_calc.DaysPM (v)) + Trenn + MathHelpers.UniGX (irumon [v], v, stramonindex, (short)mn_output_calc.DaysPM (v)));
                    }

                    v = (short)Conversions.ToInteger((v + 1));
                }
                while (!(v > 12));

				PrintSeparator (s);

				// This second table uses the same layout of 13 rows with a blank line before index
				// 12, holding the bgi, ddi, ffi and rri values. Direction and rain are formatted
				// as whole numbers.
				FileSystem.PrintLine (s, monname [13] + Trenn + "N" + Trenn + "DD" + Trenn + "FF" + Trenn + "RR");

				FileSystem.PrintLine (s, "");
				v = 0;
                do
				{
                    if (v == 12)
					{
                        FileSystem.PrintLine (s, "");
                    }

                    FileSystem.PrintLine (s, monname [v] + Trenn + mn_output_calc.KoTrm (bgi [v], 1) + Trenn + Strings.Format (ddi [v], "0") + Trenn + mn_output_calc.KoTrm (ffi [v], 1) + Trenn + Strings.Format (rri [v], "0"));

                    v = (short)Conversions.ToInteger((v + 1));
                }
                while (!(v > 12));

				PrintMonSaveSeparator (s);

				// The legend texts are looked up by key through Sprache_output, so the file
				// follows the selected output language.
				o = Sprache_output.translate ("Leg_Legende");
				FileSystem.PrintLine (s, o);

				var e1 = Sprache_output.translateX ("Leg_H_Dh");
				d = Sprache_output.translateX ("Leg_H_Dhhor");
				m = Sprache_output.translateX ("Leg_H_Bh");
				var m1 = Sprache_output.translateX ("Leg_H_Bhhor");
				var n1 = Sprache_output.translateX ("chk_WindR");
				var g1 = Sprache_output.translateX ("chk_Windg");
				var h1 = Sprache_output.translateX ("chk_RH");
				var i1 = Sprache_output.translateX ("chk_BEW");
                var p1 = Sprache_output.translateX ("chk_Lufttemp");
                var q1 = Sprache_output.translateX ("Leg_H_Lin");
                var r1 = Sprache_output.translateX ("Leg_H_Lup");
				o = Sprache_output.translateX ("param_RR");
				// The TAB positions 0, 12, 40 and 48 place two label and text pairs on each legend
				// line.
				FileSystem.PrintLine (s, FileSystem.TAB (0), "N:", FileSystem.TAB (12), i1, FileSystem.TAB (40), "RR:", FileSystem.TAB (48), o);
				FileSystem.PrintLine (s, FileSystem.TAB (0), "FF:", FileSystem.TAB (12), g1, FileSystem.TAB (40), "DD:", FileSystem.TAB (48), n1);
				FileSystem.PrintLine (s, FileSystem.TAB (0), "Rh:", FileSystem.TAB (12), h1, FileSystem.TAB (40), "Ta:", FileSystem.TAB (48), p1);

				FileSystem.PrintLine (s, "");
				// The radiation legend follows the same shf switch as the first table, so the
				// labels match the columns that were actually printed.
				if (shf != false)
				{
					FileSystem.PrintLine (s, FileSystem.TAB (0), ColumnPrefix + "Bhhor:", FileSystem.TAB (12), m1);
					FileSystem.PrintLine (s, FileSystem.TAB (0), ColumnPrefix + "Dhhor:", FileSystem.TAB (12), d);
				}
				else
				{
					FileSystem.PrintLine (s, FileSystem.TAB (0), ColumnPrefix + "Bh:", FileSystem.TAB (12), m);
					FileSystem.PrintLine (s, FileSystem.TAB (0), ColumnPrefix + "H_Dh:", FileSystem.TAB (12), e1);
				}
				FileSystem.PrintLine (s, FileSystem.TAB (0), "Lup:", FileSystem.TAB (12), r1);
				FileSystem.PrintLine (s, FileSystem.TAB (0), "Lin:", FileSystem.TAB (12), q1);
				FileSystem.PrintLine (s, "");

				FileSystem.PrintLine (s, Sprache_output.translate ("Strahlungin") + "  [kWh/m²]");
				FileSystem.PrintLine (s, Sprache_output.translate ("Temperaturin") + "  [°C]");
				FileSystem.PrintLine (s, Sprache_output.translate ("Windgeschwin") + "  [m/s]");
				FileSystem.PrintLine (s, Sprache_output.translate ("Niederschlin") + "  [mm]");

                // The file is closed before onlyXstationSv runs, and the same path is handed to
                // that call.
                FileSystem.FileClose (new int[] { s });

                onlyXstationSv  (1, monsavename, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, imp_gh, (short)(((imp_ta != false)) ? -1 : 0), sindex, flneigdeg, flazideg, nr_cold_days, phpp_runs, phpp_means_cold, phpp_means_hot, nr_hot_days, bn_quality, gh_quality_Ip, gh_qualityM, gh_variability, gk_quality, tt_quality_Ip, gh_trendM, gh_extra, formattyp, styp, period_adaption, period_adaptionR, stramonindex);

            }
            catch (Exception ex)
			{
				ProjectData.SetProjectError (ex);
                var ex2 = ex;
                var smm = ex2.Message;
                // On failure, the file number is closed before the message is re-thrown as a new
                // Exception.
                FileSystem.FileClose (new int[] { s });
				throw new Exception (smm);
            }
        }
    }
}
