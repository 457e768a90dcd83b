/*
 * Computes a heat pump's annual performance factors from a VDI4650Eingaben input set. Calculate
 * resets every result, then derives a hot-water factor (only with MitTWW), a heating factor and
 * the heat pump's coverage share. It combines them into an overall factor and, with
 * MitSolaranlage, a solar-adjusted one. Each partial factor multiplies or divides COP inputs by
 * correction factors read from hard-coded tables, chosen by heat source, speed control,
 * intermediate circuit, operating mode and design outdoor temperature. Two-axis lookups share the
 * static bilinear Interpolation, while the one-axis lookups step or interpolate linearly.
 * Unsupported combinations throw Exception with a localized message.
 */
using System;
using System.Linq;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Berechnungen für die VDI 4650-Berechnung.
    /// </summary>
    public class VDI4650Berechnungen
    {
        /// <summary>
        /// Input set that every calculation step reads. The class only reads from it and, being
        /// readonly, never replaces it, so results reflect the input values at the moment Calculate
        /// runs.
        /// </summary>
        private readonly VDI4650Eingaben eingaben;

        /// <summary>
        /// Overall factor without solar. It combines heating and, with MitTWW, hot water weighted
        /// by AnteilTWW and DeckungsanteilAlpha. It stays 0 until Calculate has run.
        /// </summary>
        public double JAZ_gesamt { get; private set; }
        /// <summary>
        /// Hot-water factor. It stays 0 when MitTWW is false, because Calculate then skips
        /// TrinkwarmwasserJAZ.
        /// </summary>
        public double JAZ_WW { get; private set; }
        /// <summary>
        /// Heating factor, set by HeizungsJAZ on every Calculate call and used as a divisor in all
        /// overall formulas.
        /// </summary>
        public double JAZ_Hzg { get; private set; }
        /// <summary>
        /// Overall factor with solar coverage applied. It stays 0 unless MitSolaranlage is set.
        /// </summary>
        public double JAZ_gesamt_solar { get; private set; }
        /// <summary>
        /// Hot-water factor after solar coverage, 0 without MitSolaranlage. With MitSolaranlage but
        /// no MitTWW it is derived from a JAZ_WW of 0 and not used further.
        /// </summary>
        public double JAZ_WW_solar { get; private set; }
        /// <summary>
        /// Heating factor after applying SolareDeckungHzg. It stays 0 without MitSolaranlage.
        /// </summary>
        public double JAZ_Hzg_solar { get; private set; }
        /// <summary>
        /// The solar result stays 0 when no solar system is configured, so in that case this yields
        /// JAZ_gesamt (when it is positive). Otherwise it yields the larger of the two overall
        /// figures.
        /// </summary>
        public double JAZ_max => Math.Max(JAZ_gesamt, JAZ_gesamt_solar);
        /// <summary>
        /// Share of heat covered by the heat pump. It is 1 for monovalent and bivalent modes and
        /// otherwise comes from the coverage tables. In the overall formulas the remainder (1 -
        /// alpha) is counted with factor 1.
        /// </summary>
        public double DeckungsanteilAlpha { get; private set; }

        /// <summary>
        /// Only stores the input reference; no calculation happens until Calculate is called.
        /// </summary>
        public VDI4650Berechnungen(VDI4650Eingaben eingaben)
        {
            this.eingaben = eingaben;
        }

        /// <summary>
        /// Runs the whole calculation and writes all result properties. It can be called
        /// repeatedly, because every output is reset first and then recomputed from the current
        /// inputs. The partial factors must exist before the combining formulas divide by them,
        /// which fixes the order of the steps below.
        /// </summary>
        public void Calculate()
        {
            // JAZ-Wert liegt zwischen 1,0 und COP
            JAZ_gesamt = 0.0;
            // Resetting keeps values from an earlier run with solar or hot water enabled from
            // surviving a later run where those branches are skipped.
            JAZ_gesamt_solar = 0.0;
            JAZ_Hzg = 0.0;
            JAZ_Hzg_solar = 0.0;
            JAZ_WW = 0.0;
            JAZ_WW_solar = 0.0;
            DeckungsanteilAlpha = 0.0;

            // Nur wenn Warmwasser ebenfalls mit dem Heizsystem bereitgestellt wird
            if (eingaben.MitTWW)
                TrinkwarmwasserJAZ();
            // The heating factor is needed in every case. For air sources it comes from the
            // three-part COP weighting, otherwise from COP_N times correction factors.
            HeizungsJAZ();

            // Berechnung des Deckungsanteils der Wärmepumpenanlage
            DeckungsanteilAlpha = DeckungsAnteilWärmepumpe();
            // Trinkwarmwasseranteil am Wärmebedarf
            double anteilTWW = eingaben.AnteilTWW;

            // Harmonic weighting: each heat share is divided by its factor, and the uncovered
            // share (1 - alpha) counts as 1. Example: alpha 1, AnteilTWW 0.2, JAZ_Hzg 4 and JAZ_WW
            // 3 give 1 / (0.8/4 + 0.2/3) = 1 / 0.2667 = 3.75. Without hot water, alpha 0.9 and
            // JAZ_Hzg 4 give 1 / (0.225 + 0.1) = 3.08.
            if (eingaben.MitTWW)
                JAZ_gesamt = 1 / ((1 - anteilTWW) * DeckungsanteilAlpha / JAZ_Hzg + anteilTWW * DeckungsanteilAlpha / JAZ_WW + (1 - DeckungsanteilAlpha));
            else
                JAZ_gesamt = 1 / (DeckungsanteilAlpha / JAZ_Hzg + 1 - DeckungsanteilAlpha);

            // Berechnung unter Berücksichtigung der Solaranlage
            if (eingaben.MitSolaranlage)
            {
                // The solar share s lowers the denominator by s and adds back 0.02 times s times
                // the factor. Example: JAZ_WW 3 and s 0.5 give 3 / (0.5 + 0.03) = 5.66, while s 0
                // leaves the factor unchanged.
                JAZ_WW_solar = JAZ_WW / (1 - eingaben.SolareDeckungTWW + 0.02 * eingaben.SolareDeckungTWW * JAZ_WW);
                // Same adjustment for heating with SolareDeckungHzg. For example, JAZ_Hzg 4 with a
                // share of 0.2 gives 4 / (0.8 + 0.016) = 4.90.
                JAZ_Hzg_solar = JAZ_Hzg / (1 - eingaben.SolareDeckungHzg + 0.02 * eingaben.SolareDeckungHzg * JAZ_Hzg);

                // Same combining formulas as above with the solar-adjusted factors substituted, so
                // alpha and AnteilTWW weight both overall results alike.
                if (eingaben.MitTWW)
                    JAZ_gesamt_solar = 1 / ((1 - anteilTWW) * DeckungsanteilAlpha / JAZ_Hzg_solar + anteilTWW * DeckungsanteilAlpha / JAZ_WW_solar + (1 - DeckungsanteilAlpha));
                else
                    JAZ_gesamt_solar = 1 / (DeckungsanteilAlpha / JAZ_Hzg_solar + 1 - DeckungsanteilAlpha);
            }
        }

        /// <summary>
        /// Berechnet die Jahresarbeitszahl für die Erwärmung des Trinkwarmwassers.
        /// </summary>
        private void TrinkwarmwasserJAZ()
        {
            // Air sources use COP_N3 and leave out f4 and f5, since f4_aufstellungsart would throw
            // for air. Other sources multiply COP_N by f3, f2 and fuTWW, then multiply by f4 and
            // divide by f5.
            if (eingaben.Waermequelle == WaermequellenTyp.Luft)
                JAZ_WW = eingaben.COP_N3 * f3_h_wp_hdw() * f2_ww() * fuTWW();
            else
                JAZ_WW = eingaben.COP_N * f3_h_wp_hdw() * f2_ww() * fuTWW() * f4_aufstellungsart() / f5_wp_typ();
        }

        /// <summary>
        /// Aufstellungsart der Anlage
        /// 
        /// 70/35°C
        /// Bemerkung: bei reiner Speicher-WW-Bereitung muss der Speicher mindestens 65°C erreichen
        /// </summary>
        private double f4_aufstellungsart()
        {
            // Picks the one-axis table by source. Probes and collectors share f4_2S, and
            // groundwater chooses by MitZwischenkreis. Air and unknown types throw, so callers
            // must route air elsewhere.
            switch (eingaben.Waermequelle)
            {
                case WaermequellenTyp.Erdwaermesonden:
                case WaermequellenTyp.Erdwaermekollektoren:
                    return f4_2S();
                case WaermequellenTyp.Grundwasser:
                    if (eingaben.MitZwischenkreis)
                        return f4_2G();
                    else
                        return f4_2E();
                case WaermequellenTyp.Luft:
                default:
                    throw new Exception(Strings.fehler_kein_zulässiger_WP_Typ_für_Art_der_Wärmequelle);
            }
        }

        /// <summary>
        /// Step lookup over a descending temperature axis, without interpolation. The row is the
        /// first whose temperature is not above Theta_ScIn_Min, clamped to the first and last rows.
        /// The column is 0 with TWWSpeicherMitWT, else 1.
        /// </summary>
        private double f4_2S()
        {
            // Temperaturen
            double[] TtilS = new double[] { 5, 4, 3, 2, 1, 0, -1, -2, -3 };
            double[,] f4S = new double[,] { { 1.117, 1.104 },
                                            { 1.091, 1.082 },
                                            { 1.067, 1.06 },
                                            { 1.044, 1.039 },
                                            { 1.021, 1.019 },
                                            { 1, 1 },
                                            { 0.979, 0.981 },
                                            { 0.960, 0.964 },
                                            { 0.941, 0.946 } };

            // Auswahl der Zeile
            int index_tilS = 0;
            // Example: Theta_ScIn_Min 2.5 passes 5, 4 and 3 and stops at 2 (index 3), so with
            // TWWSpeicherMitWT the result is 1.044. Inputs above 5 keep row 0, and inputs below -3
            // end on the last row because the index test halts the loop there.
            while (eingaben.Theta_ScIn_Min < TtilS[index_tilS] && index_tilS < TtilS.Length - 1)
                index_tilS++;

            // Auswahl der Spalte
            int index_mitWT = eingaben.TWWSpeicherMitWT ? 0 : 1;

            // Wert zurückliefern
            return f4S[index_tilS, index_mitWT];
        }

        /// <summary>
        /// Same step lookup as f4_2S over the axis 9 down to 4. For example, Theta_ScIn_Min 7.5
        /// stops at 7 and returns 1 in either column.
        /// </summary>
        private double f4_2G()
        {
            // Temperaturen
            double[] TtilS = new double[] { 9, 8, 7, 6, 5, 4 };
            double[,] f4S = new double[,] { { 1.052, 1.045 },
                                            { 1.025, 1.022 },
                                            { 1, 1 },
                                            { 0.976, 0.979 },
                                            { 0.953, 0.958 },
                                            { 0.931, 0.939 } };

            // Auswahl der Zeile
            int index_tilS = 0;
            // The index test keeps the array access in range: the loop never advances past the
            // last row.
            while (eingaben.Theta_ScIn_Min < TtilS[index_tilS] && index_tilS < TtilS.Length - 1)
                index_tilS++;

            // Auswahl der Spalte
            int index_mitWT = eingaben.TWWSpeicherMitWT ? 0 : 1;

            // Wert zurückliefern
            return f4S[index_tilS, index_mitWT];
        }

        /// <summary>
        /// Same step lookup over the axis 12 down to 5. For example, 9 stops exactly at row 3 (9 is
        /// not below 9) and gives 0.974 with TWWSpeicherMitWT or 0.977 without.
        /// </summary>
        private double f4_2E()
        {
            // Temperaturen
            double[] TtilS = new double[] { 12, 11, 10, 9, 8, 7, 6, 5 };
            double[,] f4S = new double[,] { { 1.056, 1.049 },
                                            { 1.027, 1.024 },
                                            { 1, 1 },
                                            { 0.974, 0.977 },
                                            { 0.95, 0.956 },
                                            { 0.926, 0.935 },
                                            { 0.904, 0.915 },
                                            { 0.883, 0.896 } };


            // Auswahl der Zeile
            int index_tilS = 0;
            while (eingaben.Theta_ScIn_Min < TtilS[index_tilS] && index_tilS < TtilS.Length - 1)
                index_tilS++;

            // Auswahl der Spalte
            int index_mitWT = eingaben.TWWSpeicherMitWT ? 0 : 1;

            // Wert zurückliefern
            return f4S[index_tilS, index_mitWT];
        }

        /// <summary>
        /// Typ der Wärmepumpe
        /// 
        /// für VL=70, RL=35, NAT*, kühlergeführt
        /// *Normaußentemperatur
        /// 
        /// Bemerkung: andere Vorlauftemperaturen durch Extrapolation
        /// </summary>
        private double f5_wp_typ()
        {
            // One plus the ratio of P_P_el to P_WP_el, used as a divisor in both the hot-water and
            // heating factors for non-air sources. For example, 0.2 and 2 give 1.1, which lowers
            // the factor to about 91 percent.
            return 1 + eingaben.P_P_el / eingaben.P_WP_el;
        }

        /// <summary>
        /// Einfluss der angestrebten vom Normwert abweichenden Temperaturdifferenz im Prüfpunkt
        /// </summary>
        private double f3_h_wp_hdw()
        {
            // The row coordinate is fixed at 5 for air and 7 otherwise, and the column is the
            // test-point difference. Example: 7 with DeltaThetaPruefung 5 lands exactly on grid
            // point [4, 2] and returns 1.02.
            double VLNAT = eingaben.Waermequelle == WaermequellenTyp.Luft ? 5 : 7;
            return f3_h_wp_interpolation(VLNAT, eingaben.DeltaThetaPruefung);
        }

        /// <summary>
        /// Einfluss der Temperaturspreizung im Betrieb gegenüber der Temperaturdifferenz im Prüfpunkt
        /// </summary>
        private double f3_h_wp_betrieb()
        {
            // Uses the same table as f3_h_wp_hdw, but the row coordinate is the spread from
            // TempSpreiz. For Monovalent, MonoenergetischParallel and BivalentParallel that spread
            // is DeltaThetaBetrieb itself.
            return f3_h_wp_interpolation(TempSpreiz(), eingaben.DeltaThetaPruefung);
        }

        /// <summary>
        /// Hilfsfunktion zur Interpolation des Einflusses der angestrebten vom Normwert abweichenden Temperaturdifferenz im Prüfpunkt
        /// </summary>
        private double f3_h_wp_interpolation(double VLNAT, double DTPruef)
        {
            // Vorlauftemperaturen
            double[] VLt = new double[] { 3, 4, 5, 6, 7, 8, 9, 10 };
            // Temperaturdifferenzen
            double[] TDt = new double[] { 3, 4, 5, 6, 7, 8, 9, 10 };
            // COP-Faktoren
            double[,] COPt = new double[,] { { 1, 0.99, 0.98, 0.969, 0.959, 0.949, 0.939, 0.928 },
                                             { 1.01, 1, 0.99, 0.98, 0.969, 0.959, 0.949, 0.939 },
                                             { 1.02, 1.01, 1, 0.99, 0.98, 0.969, 0.959, 0.949 },
                                             { 1.031, 1.02, 1.01, 1, 0.99, 0.98, 0.969, 0.959 },
                                             { 1.041, 1.031, 1.02, 1.01, 1, 0.99, 0.98, 0.969 },
                                             { 1.051, 1.041, 1.031, 1.02, 1.01, 1, 0.99, 0.98 },
                                             { 1.061, 1.051, 1.041, 1.031, 1.02, 1.01, 1, 0.99 },
                                             { 1.072, 1.061, 1.051, 1.041, 1.031, 1.02, 1.01, 1 } };

            // Both axes ascend, so Interpolation searches upward, and values outside 3 to 10 are
            // extrapolated from the edge cell. The table is 1 on its diagonal, so equal row and
            // column coordinates give a factor of 1.
            return Interpolation(COPt, VLt, TDt, VLNAT, DTPruef);
        }

        /// <summary>
        /// Einfluss der Trinkwarmwasserbereitstellung auf die Jahresarbeitszahl
        /// 
        /// 70/35°C
        /// Bemerkung: oberer Bereich durch Extrapolation
        /// </summary>
        private double f2_ww()
        {
            // Same source dispatch as f4_aufstellungsart, except that air has its own table f2_3LL
            // instead of throwing.
            switch (eingaben.Waermequelle)
            {
                case WaermequellenTyp.Erdwaermesonden:
                case WaermequellenTyp.Erdwaermekollektoren:
                    return f2_2S();
                case WaermequellenTyp.Grundwasser:
                    if (eingaben.MitZwischenkreis)
                        return f2_2G();
                    else
                        return f2_2E();
                case WaermequellenTyp.Luft:
                    return f2_3LL();
                default:
                    throw new Exception(Strings.fehler_kein_zulässiger_WP_Typ_für_Art_der_Wärmequelle);
            }
        }

        /// <summary>
        /// Linear in ThetaWW over two segments: below 55 the 50 to 55 segment is used, otherwise 55
        /// to 60. Values outside 50 to 60 are extrapolated along the nearer segment. The column is
        /// 0 with TWWSpeicherMitWT, else 1.
        /// </summary>
        private double f2_3LL()
        {
            // Vorlauftemperaturen
            double[] VLww = new double[] { 50, 55, 60 };
            // f_2_ww
            double[,] f2ww = new double[,] { {1, 1},
                                             {0.905, 0.916},
                                             {0.828, 0.846} };
            // VL
            int VLindex = eingaben.ThetaWW < VLww[1] ? 1 : 2;
            // Speicher mit Warmwasserteil
            int mitWT = eingaben.TWWSpeicherMitWT ? 0 : 1;

            // Example: ThetaWW 52.5 with TWWSpeicherMitWT gives 1 + (0.905 - 1) / 5 * 2.5 =
            // 0.9525. ThetaWW 45 extrapolates to 1.095, above 1.
            return f2ww[VLindex - 1, mitWT] + (f2ww[VLindex, mitWT] - f2ww[VLindex - 1, mitWT]) / (VLww[VLindex] - VLww[VLindex - 1]) * (eingaben.ThetaWW - VLww[VLindex - 1]);
        }

        /// <summary>
        /// Same two-segment scheme as f2_3LL, with the values for probes and collectors.
        /// </summary>
        private double f2_2S()
        {
            // Vorlauftemperaturen
            double[] VLww = new double[] { 50, 55, 60 };
            // f_2_ww
            double[,] f2ww = new double[,] { {1, 1},
                                             {0.919, 0.927},
                                             {0.852, 0.867} };
            // VL
            int VLindex = eingaben.ThetaWW < VLww[1] ? 1 : 2;
            // Speicher mit Warmwasserteil
            int mitWT = eingaben.TWWSpeicherMitWT ? 0 : 1;

            // Example: ThetaWW 65 without TWWSpeicherMitWT uses the 55 to 60 segment and gives
            // 0.927 + (0.867 - 0.927) / 5 * 10 = 0.807.
            return f2ww[VLindex - 1, mitWT] + (f2ww[VLindex, mitWT] - f2ww[VLindex - 1, mitWT]) / (VLww[VLindex] - VLww[VLindex - 1]) * (eingaben.ThetaWW - VLww[VLindex - 1]);
        }

        /// <summary>
        /// Groundwater table used when MitZwischenkreis is set; same two-segment scheme.
        /// </summary>
        private double f2_2G()
        {

            // Vorlauftemperaturen
            double[] VLww = new double[] { 50, 55, 60 };
            // f_2_ww
            double[,] f2ww = new double[,] { {1, 1},
                                             {0.905, 0.916},
                                             {0.828, 0.847} };
            // VL
            int VLindex = eingaben.ThetaWW < VLww[1] ? 1 : 2;
            // Speicher mit Warmwasserteil
            int mitWT = eingaben.TWWSpeicherMitWT ? 0 : 1;

            // ThetaWW exactly 55 selects index 2 and returns row 1 unchanged, 0.905 or 0.916,
            // because the slope is multiplied by 0.
            return f2ww[VLindex - 1, mitWT] + (f2ww[VLindex, mitWT] - f2ww[VLindex - 1, mitWT]) / (VLww[VLindex] - VLww[VLindex - 1]) * (eingaben.ThetaWW - VLww[VLindex - 1]);
        }

        /// <summary>
        /// Groundwater table used without MitZwischenkreis; same two-segment scheme.
        /// </summary>
        private double f2_2E()
        {
            // Vorlauftemperaturen
            double[] VLww = new double[] { 50, 55, 60 };
            // f_2_ww
            double[,] f2ww = new double[,] { {1, 1},
                                             {0.905, 0.911},
                                             {0.814, 0.837} };
            // VL
            int VLindex = eingaben.ThetaWW < VLww[1] ? 1 : 2;
            // Speicher mit Warmwasserteil
            int mitWT = eingaben.TWWSpeicherMitWT ? 0 : 1;

            // Example: ThetaWW 60 with TWWSpeicherMitWT reaches the end of the second segment and
            // returns 0.814.
            return f2ww[VLindex - 1, mitWT] + (f2ww[VLindex, mitWT] - f2ww[VLindex - 1, mitWT]) / (VLww[VLindex] - VLww[VLindex - 1]) * (eingaben.ThetaWW - VLww[VLindex - 1]);
        }

        /// <summary>
        /// Nutzungsgrad des Trinkwarmwassers
        /// </summary>
        private double fuTWW()
        {
            // Constant factor per source and TWWSpeicherMitWT, with no interpolation. In every
            // branch the storage-with-exchanger case gets the larger of its two values.
            switch (eingaben.Waermequelle)
            {
                case WaermequellenTyp.Erdwaermesonden:
                case WaermequellenTyp.Erdwaermekollektoren:
                    return eingaben.TWWSpeicherMitWT ? 0.764 : 0.699;
                case WaermequellenTyp.Grundwasser:
                    if (eingaben.MitZwischenkreis)
                        return eingaben.TWWSpeicherMitWT ? 0.895 : 0.805;
                    else
                        return eingaben.TWWSpeicherMitWT ? 0.69 : 0.615;
                case WaermequellenTyp.Luft:
                    return eingaben.TWWSpeicherMitWT ? 0.716 : 0.644;
                default:
                    throw new Exception(Strings.fehler_kein_zulässiger_WP_Typ_für_Art_der_Wärmequelle);
            }
        }

        /// <summary>
        /// Einfluss der Unterquelle auf die Arbeitszahl
        /// </summary>
        private double Heizquellentemperatureinfluss()
        {
            // Chooses one of six f1 tables. Probes and collectors share one pair, and groundwater
            // uses the E2G tables without and the E3G tables with an intermediate circuit.
            // FixedSpeed selects the fixed or variable variant. Air falls through to the throw, so
            // only the non-air branch of HeizungsJAZ calls this.
            switch (eingaben.Waermequelle)
            {
                case WaermequellenTyp.Erdwaermesonden:
                case WaermequellenTyp.Erdwaermekollektoren:
                    //Interpolation bei fester Drehzahl
                    return eingaben.FixedSpeed
                        ? f1_E2S_fest()  //Interpolation bei fester Drehzahl
                        : f1_E2S_variabel(); // Interpolation bei variabler Drehzahl
                case WaermequellenTyp.Grundwasser:
                    // The else after the first inner if/else pair belongs to the FixedSpeed test,
                    // whatever the indentation suggests, so both variable-speed cases are also
                    // chosen by MitZwischenkreis.
                    if (eingaben.FixedSpeed)
                        if (!eingaben.MitZwischenkreis)
                            return f1_E2G_fest(); //Interpolation bei fester Drehzahl
                        else //mit Zwischenkreis
                            return f1_E3G_fest(); // Interpolation bei fester Drehzahl
                    else //variable Drehzahl
                        if (!eingaben.MitZwischenkreis)
                        return f1_E2G_variabel(); //Interpolation bei variabler Drehzahl
                    else
                        return f1_E3G_variabel(); // Interpolation bei veraribler Drehzahl
                default:
                    throw new Exception(Strings.fehler_kein_zulässiger_WP_Typ_für_Art_der_Wärmequelle);
            }
        }


        /// <summary>
        /// Interpolation bei variabler Drehzahl E.3 G nach Änderung 2013, im Prinzip wie Kollektoren
        /// </summary>
        private double f1_E3G_variabel()
        {
            // Temperaturen
            double[] TtilS = new double[] { 9, 8, 7, 6, 5, 4 };
            // Rows follow Theta_ScIn_Min on the descending axis above, and columns follow the flow
            // temperature returned by EWT(). Interpolation blends the four surrounding cells.
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };
            double[,] f_Q = new double[,] { {1.418, 1.354, 1.29, 1.226, 1.16, 1.095 },
                                            {1.397, 1.334, 1.27, 1.205, 1.14, 1.074 },
                                            {1.377, 1.313, 1.249, 1.185, 1.119, 1.053 },
                                            {1.357, 1.293, 1.229, 1.164, 1.099, 1.033 },
                                            {1.337, 1.273, 1.209, 1.144, 1.079, 1.012 },
                                            {1.317, 1.253, 1.189, 1.124, 1.059, 0.992 } };

            // Example: Theta_ScIn_Min 8.5 and EWT 32.5 sit midway in the cell spanning rows 0 to 1
            // and columns 0 to 1. The result is the mean of 1.418, 1.354, 1.397 and 1.334, about
            // 1.376.
            return Interpolation(f_Q, TtilS, THeiz, eingaben.Theta_ScIn_Min, EWT());
        }


        /// <summary>
        /// Interpolation bei variabler Drehzahl E.2 G nach Änderung 2013, im Prinzip wie Sonden
        /// </summary>
        private double f1_E2G_variabel()
        {
            // Temperaturen
            double[] TtilS = new double[] { 12, 11, 10, 9, 8, 7, 6, 5 };
            // Heizkreissystem
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };

            // Eight rows follow the descending axis 12 to 5 for Theta_ScIn_Min, and six columns
            // follow the flow temperature 30 to 55 from EWT().
            double[,] f_Q = new double[,] { {1.215, 1.154, 1.093, 1.031, 0.968, 0.905 },
                                            {1.201, 1.14, 1.079, 1.017, 0.954, 0.891 },
                                            {1.187, 1.126, 1.065, 1.003, 0.941, 0.877 },
                                            {1.174, 1.113, 1.051, 0.989, 0.927, 0.863 },
                                            {1.16, 1.099, 1.038, 0.976, 0.913, 0.849 },
                                            {1.146, 1.085, 1.024, 0.962, 0.899, 0.835 },
                                            {1.132, 1.072, 1.01, 0.948, 0.885, 0.821 },
                                            {1.119, 1.058, 0.996, 0.934, 0.871, 0.807 } };

            // A Theta_ScIn_Min above 12 or below 5, or an EWT outside 30 to 55, is extrapolated
            // from the edge cells rather than clamped.
            return Interpolation(f_Q, TtilS, THeiz, eingaben.Theta_ScIn_Min, EWT());
        }



        /// <summary>
        /// Interpolation bei fester Drehzahl E.3 G nach Änderung 2013, im Prinzip wie Kollektoren
        /// </summary>
        private double f1_E3G_fest()
        {
            //Temperaturen
            double[] TtilS = new double[] { 9, 8, 7, 6, 5, 4 };
            // Heizkreissystem
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };
            //COP-Faktoren
            double[,] f_Q = new double[,] { { 1.353, 1.296, 1.239, 1.181, 1.122, 1.063 },
                                            { 1.333, 1.276, 1.219, 1.161, 1.102, 1.043 },
                                            { 1.313, 1.256, 1.198, 1.140, 1.081, 1.022 },
                                            { 1.293, 1.236, 1.178, 1.120, 1.061, 1.002 },
                                            { 1.273, 1.216, 1.158, 1.100, 1.041, 0.981 },
                                            { 1.253, 1.196, 1.138, 1.080, 1.021, 0.961 } };

            // Same lookup as f1_E3G_variabel with the fixed-speed values. On the grid point 7 and
            // 40 it returns exactly 1.198.
            return Interpolation(f_Q, TtilS, THeiz, eingaben.Theta_ScIn_Min, EWT());
        }

        /// <summary>
        /// Interpolation bei fester Drehzahl E.2 G nach Änderung 2013, im Prinzip wie Sonden
        /// </summary>
        private double f1_E2G_fest()
        {
            // Temperaturen
            double[] TtilS = new double[] { 12, 11, 10, 9, 8, 7, 6, 5 };
            // Heizkreissystem
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };

            // Same axes as f1_E2G_variabel, holding the fixed-speed values.
            double[,] f_Q = new double[,] { { 1.166, 1.109, 1.052, 0.994, 0.936, 0.876 },
                                            { 1.153, 1.096, 1.038, 0.980, 0.922, 0.862 },
                                            { 1.139, 1.082, 1.025, 0.967, 0.908, 0.848 },
                                            { 1.125, 1.068, 1.011, 0.953, 0.894, 0.835 },
                                            { 1.111, 1.055, 0.997, 0.939, 0.880, 0.821 },
                                            { 1.098, 1.041, 0.984, 0.925, 0.867, 0.807 },
                                            { 1.084, 1.027, 0.970, 0.912, 0.853, 0.793 },
                                            { 1.070, 1.013, 0.956, 0.898, 0.839, 0.779 } };

            // Example: Theta_ScIn_Min 10 and EWT 35 hit row 2, column 1 exactly, so both fractions
            // are 1 and the result is 1.082.
            return Interpolation(f_Q, TtilS, THeiz, eingaben.Theta_ScIn_Min, EWT());
        }

        /// <summary>
        /// Interpolation bei fester Drehzahl für Erdwärmesonden und -kollektoren
        /// </summary>
        private double f1_E2S_fest()
        {
            //Temperaturen
            double[] TtilS = new double[] { 5, 4, 3, 2, 1, 0, -1, -2, -3 };
            // Heizkreissystem
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };
            //COP-Faktoren
            double[,] f_Q = new double[,] { { 1.273, 1.216, 1.158, 1.100, 1.041, 0.981 },
                                            { 1.253, 1.196, 1.138, 1.080, 1.021, 0.961 },
                                            { 1.233, 1.176, 1.118, 1.060, 1.001, 0.941 },
                                            { 1.214, 1.157, 1.099, 1.041, 0.982, 0.921 },
                                            { 1.195, 1.138, 1.080, 1.022, 0.962, 0.902 },
                                            { 1.177, 1.120, 1.062, 1.003, 0.944, 0.883 },
                                            { 1.159, 1.102, 1.044, 0.985, 0.925, 0.865 },
                                            { 1.142, 1.085, 1.027, 0.968, 0.908, 0.847 },
                                            { 1.127, 1.069, 1.011, 0.951, 0.892, 0.830 } };

            // Example: Theta_ScIn_Min 0.5 and EWT 37.5 give fractions 0.5 and 0.5 in the cell
            // spanning rows 4 to 5 and columns 1 to 2. The mean of 1.138, 1.120, 1.062 and 1.080
            // is 1.1.
            return Interpolation(f_Q, TtilS, THeiz, eingaben.Theta_ScIn_Min, EWT());
        }

        /// <summary>
        /// Interpolation bei variabler Drehzahl für Erdwärmesonden und -kollektoren
        /// </summary>
        private double f1_E2S_variabel()
        {
            //Temperaturen
            double[] TtilS = new double[] { 5, 4, 3, 2, 1, 0, -1, -2, -3 };
            // Heizkreissystem
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };
            //COP-Faktoren
            double[,] f_Q = new double[,] { { 1.337, 1.273, 1.209, 1.144, 1.079, 1.012 },
                                            { 1.317, 1.253, 1.189, 1.124, 1.059, 0.992 },
                                            { 1.298, 1.234, 1.169, 1.104, 1.039, 0.972 },
                                            { 1.278, 1.214, 1.150, 1.085, 1.019, 0.952 },
                                            { 1.259, 1.195, 1.131, 1.066, 1.000, 0.933 },
                                            { 1.241, 1.177, 1.112, 1.047, 0.981, 0.914 },
                                            { 1.223, 1.159, 1.094, 1.029, 0.963, 0.895 },
                                            { 1.206, 1.142, 1.077, 1.011, 0.945, 0.878 },
                                            { 1.190, 1.126, 1.061, 0.995, 0.928, 0.861 } };

            // Example: Theta_ScIn_Min 0 and EWT 50 land on grid point [5, 4] and return 0.981.
            return Interpolation(f_Q, TtilS, THeiz, eingaben.Theta_ScIn_Min, EWT());
        }


        /// <summary>
        /// Lineare Interpolation des benötigten COP-Faktors
        /// </summary>
        private double EWT()
        {
            // Temperaturen
            double[] TtilS = new double[] { 70, 55, 35 };
            // For Monovalent, MonoenergetischParallel and BivalentParallel the tables are bypassed
            // and MaxVorlaufTemperatur is returned. Other modes interpolate over
            // MaxVorlaufTemperatur (rows 70, 55, 35, descending) and AbschalttemperaturWP (columns
            // -10 to 2, ascending).
            double[] THeiz = new double[] { -10, -5, -2, 0, 2 };

            // Five tables for the design outdoor temperatures -8, -10, -12, -14 and -16. The odd
            // values in between use the cell-wise mean of the two neighbouring tables via
            // Mittelwert.
            double[,] COPvl = new double[,] { { 0, 65, 60, 57, 53 },
                                              { 0, 52, 48, 46, 43 },
                                              { 0, 34, 32, 31, 30 } };

            double[,] COP8 = new double[,] { { 70, 63, 58, 55, 51 },
                                             { 55, 50, 47, 44, 42 },
                                             { 35, 33, 31, 30, 29 } };

            double[,] COP9 = new double[,] { { 67, 60, 56, 53, 50 },
                                             { 53, 48, 45, 43, 41 },
                                             { 34, 32, 31, 30, 29 } };

            double[,] COP10 = new double[,] { { 65, 58, 54, 51, 48 },
                                              { 51, 47, 44, 42, 40 },
                                              { 33, 31, 30, 29, 28 } };

            double[,] COP11 = new double[,] { { 63, 57, 53, 50, 47 },
                                              { 50, 46, 43, 41, 39 },
                                              { 33, 31, 30, 29, 28 } };

            // Übergabe des ensprechenden Arrays
            if (new WpBetriebsweise[] { WpBetriebsweise.Monovalent, WpBetriebsweise.MonoenergetischParallel, WpBetriebsweise.BivalentParallel }.Contains(eingaben.Betriebsweise))
                return eingaben.MaxVorlaufTemperatur;
            else
            {
                // Normaussentemperatur
                double[,] EWTVarTmp;
                // Normaussentemperatur must be a whole value from -8 to -16, otherwise the method
                // throws. For example, -11 averages COP8 and COP9, so cell [1, 1] becomes (50 +
                // 48) / 2 = 49.
                switch (eingaben.Normaussentemperatur)
                {
                    case -8:
                        EWTVarTmp = COPvl;
                        break;

                    case -9:
                        EWTVarTmp = Mittelwert(COPvl, COP8);
                        break;

                    case -10:
                        EWTVarTmp = COP8;
                        break;

                    case -11:
                        EWTVarTmp = Mittelwert(COP8, COP9);
                        break;

                    case -12:
                        EWTVarTmp = COP9;
                        break;

                    case -13:
                        EWTVarTmp = Mittelwert(COP9, COP10);
                        break;

                    case -14:
                        EWTVarTmp = COP10;
                        break;
                    case -15:
                        EWTVarTmp = Mittelwert(COP10, COP11);
                        break;
                    case -16:
                        EWTVarTmp = COP11;
                        break;

                    default:
                        throw new Exception(Strings.fehler_keine_zulässige_Normaußentemperatur);
                }

                // Example: Normaussentemperatur -10, MaxVorlaufTemperatur 55 and
                // AbschalttemperaturWP -5 land on grid point [1, 1] of COP8 and return 50. A flow
                // temperature of 62.5 with -5 gives the mean of 63 and 50, which is 56.5.
                return Interpolation(EWTVarTmp, TtilS, THeiz, eingaben.MaxVorlaufTemperatur, eingaben.AbschalttemperaturWP);
            }
        }

        /// <summary>
        /// Lineare Interpolation der Temperaturspreizung
        /// </summary>
        private double TempSpreiz()
        {
            // Temperaturen
            double[] TtilS = new double[] { 15, 10, 7 };
            // For Monovalent, MonoenergetischParallel and BivalentParallel, DeltaThetaBetrieb is
            // returned as is. Other modes look it up in the table for Normaussentemperatur, using
            // DeltaThetaBetrieb itself as the row coordinate and AbschalttemperaturWP as the
            // column.
            double[] THeiz = new double[] { -10, -5, -2, 0, 2 };

            // Rows cover the spreads 15, 10 and 7 (descending), and columns cover the temperatures
            // -10 to 2. The five tables correspond to -8, -10, -12, -14 and -16, as in EWT.
            double[,] TSpvl = new double[,] { { 0, 13, 11.1, 9.8, 8.5 },
                                              { 0, 8.7, 7.4, 6.5, 5.7 },
                                              { 0, 6.1, 5.2, 4.6, 4 } };

            double[,] TSp8 = new double[,] { { 15, 12, 10.2, 9, 7.8 },
                                             { 10, 8, 6.8, 6, 5.2 },
                                             { 7, 5.6, 4.8, 4.2, 3.6 } };

            double[,] TSp9 = new double[,] { { 13.9, 11.1, 9.4, 8.3, 7.2 },
                                             { 9.3, 7.4, 6.3, 5.6, 4.8 },
                                             { 6.5, 5.2, 4.4, 3.9, 3.4 } };

            double[,] TSp10 = new double[,] { { 12.9, 10.3, 8.8, 7.8, 6.7 },
                                              { 8.6, 6.9, 5.9, 5.2, 4.5 },
                                              { 6, 4.8, 4.1, 3.6, 3.1 } };

            double[,] TSp11 = new double[,] { { 12.1, 9.7, 8.2, 7.3, 6.3 },
                                              { 8.1, 6.5, 5.5, 4.8, 4.2 },
                                              { 5.6, 4.5, 3.8, 3.4, 3 } };

            // Passender COP Wert
            if (new WpBetriebsweise[] { WpBetriebsweise.Monovalent, WpBetriebsweise.MonoenergetischParallel, WpBetriebsweise.BivalentParallel }.Contains(eingaben.Betriebsweise))
                return eingaben.DeltaThetaBetrieb;
            else
            {
                // Normaussentemperatur
                double[,] TempVarTmp;
                // Same mapping as in EWT: odd values average neighbouring tables, so -13 gives
                // (13.9 + 12.9) / 2 = 13.4 at [0, 0].
                switch (eingaben.Normaussentemperatur)
                {
                    case -8:
                        TempVarTmp = TSpvl;
                        break;
                    case -9:
                        TempVarTmp = Mittelwert(TSpvl, TSp8);
                        break;
                    case -10:
                        TempVarTmp = TSp8;
                        break;
                    case -11:
                        TempVarTmp = Mittelwert(TSp8, TSp9);
                        break;
                    case -12:
                        TempVarTmp = TSp9;
                        break;
                    case -13:
                        TempVarTmp = Mittelwert(TSp9, TSp10);
                        break;
                    case -14:
                        TempVarTmp = TSp10;
                        break;
                    case -15:
                        TempVarTmp = Mittelwert(TSp10, TSp11);
                        break;
                    case -16:
                        TempVarTmp = TSp11;
                        break;
                    default:
                        throw new Exception(Strings.fehler_keine_zulässige_Normaußentemperatur);
                }

                // Example: -12 selects TSp9, and DeltaThetaBetrieb 10 with AbschalttemperaturWP 0
                // lands on grid point [1, 3] and returns 5.6.
                return Interpolation(TempVarTmp, TtilS, THeiz, eingaben.DeltaThetaBetrieb, eingaben.AbschalttemperaturWP);
            }
        }

        /// <summary>
        /// Lineare Interpolation des Heizquellentemperatureinflusses
        /// </summary>
        private void E31EVIN(out double Z1, out double Z2, out double Z3)
        {
            // Temperaturen
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };

            // Faktoren
            double[,] f1 = new double[,] { { 0.012, 0.013, 0.014, 0.016, 0.017, 0.019 },
                                           { 0.033, 0.036, 0.039, 0.042, 0.047, 0.052 },
                                           { 0.055, 0.059, 0.064, 0.069, 0.076, 0.084 },
                                           { 0.126, 0.135, 0.145, 0.158, 0.172, 0.189 },
                                           { 0.191, 0.205, 0.220, 0.239, 0.261, 0.287 } };

            // Each table has five rows, one per design outdoor temperature as mapped in
            // Faktormatrix (-8, -10, -12, -14, -16). It has six columns for the flow temperatures
            // 30 to 55.
            double[,] f2 = new double[,] { { 0.625, 0.662, 0.703, 0.751, 0.805, 0.867 },
                                           { 0.613, 0.648, 0.688, 0.732, 0.783, 0.841 },
                                           { 0.658, 0.694, 0.735, 0.781, 0.832, 0.892 },
                                           { 0.648, 0.682, 0.721, 0.765, 0.814, 0.87 },
                                           { 0.622, 0.654, 0.690, 0.73, 0.775, 0.825 } };

            double[,] f3 = new double[,] { { 0.228, 0.240, 0.253, 0.267, 0.283, 0.301 },
                                           { 0.272, 0.285, 0.299, 0.314, 0.332, 0.351 },
                                           { 0.210, 0.219, 0.230, 0.242, 0.254, 0.269 },
                                           { 0.155, 0.162, 0.170, 0.178, 0.187, 0.197 },
                                           { 0.119, 0.124, 0.130, 0.136, 0.143, 0.150 } };

            // Einflussfaktoren
            int index_dtefS = 1;

            // Finds the flow-temperature segment for EWT(). The index starts at 1, advances while
            // EWT exceeds the upper bound and stops at 5, so temperatures below 30 or above 55
            // extrapolate from the first or last segment. EWT() is evaluated again on every loop
            // test and below.
            while (EWT() > THeiz[index_dtefS] && index_dtefS < THeiz.Length - 1)
                index_dtefS++;

            int sorg = index_dtefS - 1;
            // Fraction within the segment. For example, EWT 42 gives index 3, sorg 2 and (42 - 40)
            // / 5 = 0.4.
            double deltatef = ((EWT() - THeiz[sorg]) / (THeiz[index_dtefS] - THeiz[sorg]));
            // Faktormatrix picks the row for Normaussentemperatur and blends columns sorg and
            // index_dtefS of all three tables. With -10 and the fraction 0.4 the first value is
            // 0.6 * 0.039 + 0.4 * 0.042 = 0.0402.
            double[] ioutmatrix = Faktormatrix(sorg, index_dtefS, deltatef, f1, f2, f3);

            // The outputs keep table order f1, f2, f3. HeizungsJAZ binds the second and third of
            // them to its own Z3 and Z2.
            Z1 = ioutmatrix[0];
            Z2 = ioutmatrix[1];
            Z3 = ioutmatrix[2];
        }

        /// <summary>
        /// Lineare Interpolation des Heizquellentemperatureinfluss (ELW 15 bei variabler Quellenförderleistung)
        /// </summary>
        private void E31EVL(out double Z1, out double Z2, out double Z3)
        {
            // Temperaturen
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };
            // Faktoren
            double[,] f1 = new double[,] { { 0.010, 0.011, 0.012, 0.013, 0.014, 0.016 },
                                                  { 0.027, 0.029, 0.031, 0.034, 0.037, 0.042 },
                                                  { 0.046, 0.049, 0.053, 0.058, 0.063, 0.070 },
                                                  { 0.109, 0.117, 0.125, 0.136, 0.148, 0.163 },
                                                  { 0.167, 0.179, 0.193, 0.209, 0.228, 0.251 } };

            // Tables that HeizungsJAZ uses for Heizgrenztemperatur 12 with FixedSpeed; rows and
            // columns are arranged as in E31EVIN.
            double[,] f2 = new double[,] { { 0.553, 0.586, 0.622, 0.664, 0.711, 0.766 },
                                                  { 0.537, 0.567, 0.601, 0.640, 0.684, 0.735 },
                                                  { 0.595, 0.628, 0.665, 0.706, 0.752, 0.806 },
                                                  { 0.601, 0.633, 0.669, 0.709, 0.755, 0.806 },
                                                  { 0.589, 0.619, 0.653, 0.690, 0.732, 0.780 } };

            double[,] f3 = new double[,] { { 0.292, 0.307, 0.323, 0.341, 0.360, 0.383 },
                                                  { 0.344, 0.360, 0.377, 0.397, 0.418, 0.442 },
                                                  { 0.272, 0.284, 0.298, 0.313, 0.329, 0.347 },
                                                  { 0.211, 0.220, 0.230, 0.241, 0.253, 0.266 },
                                                  { 0.169, 0.176, 0.183, 0.192, 0.201, 0.212 } };

            // Einflussfaktoren
            int index_dtefS = 1;
            // Segment search, fraction and row blending work exactly as in E31EVIN.
            while (EWT() > THeiz[index_dtefS] && index_dtefS < THeiz.Length - 1)
                index_dtefS++;

            int sorg = index_dtefS - 1;
            double deltatef = ((EWT() - THeiz[sorg]) / (THeiz[index_dtefS] - THeiz[sorg]));
            double[] ioutmatrix = Faktormatrix(sorg, index_dtefS, deltatef, f1, f2, f3);

            Z1 = ioutmatrix[0];
            Z2 = ioutmatrix[1];
            Z3 = ioutmatrix[2];
        }


        /// <summary>
        /// Lineare Interpolation des Heizquellentemperatureinfluss (ELW 12 bei variabler Quellenförderleistung)
        /// </summary>
        private void E31EVK(out double Z1, out double Z2, out double Z3)
        {
            // Temperaturen
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };
            // Faktoren
            double[,] f1 = new double[,] { { 0.008, 0.008, 0.009, 0.010, 0.011, 0.012 },
                                                  { 0.020, 0.022, 0.024, 0.026, 0.029, 0.032 },
                                                  { 0.036, 0.039, 0.042, 0.046, 0.050, 0.055 },
                                                  { 0.090, 0.096, 0.104, 0.112, 0.123, 0.135 },
                                                  { 0.140, 0.150, 0.161, 0.175, 0.191, 0.210 } };

            // Tables that HeizungsJAZ uses for Heizgrenztemperatur 15 with FixedSpeed, in the same
            // layout.
            double[,] f2 = new double[,] { { 0.468, 0.496, 0.527, 0.562, 0.602, 0.648 },
                                                  { 0.450, 0.476, 0.504, 0.536, 0.573, 0.616 },
                                                  { 0.514, 0.542, 0.573, 0.609, 0.649, 0.694 },
                                                  { 0.537, 0.566, 0.598, 0.634, 0.674, 0.720 },
                                                  { 0.538, 0.566, 0.596, 0.630, 0.669, 0.712 } };

            double[,] f3 = new double[,] { { 0.370, 0.388, 0.407, 0.428, 0.451, 0.477 },
                                                  { 0.418, 0.437, 0.458, 0.480, 0.505, 0.532 },
                                                  { 0.346, 0.361, 0.377, 0.395, 0.415, 0.436 },
                                                  { 0.278, 0.290, 0.303, 0.317, 0.332, 0.349 },
                                                  { 0.232, 0.241, 0.252, 0.263, 0.275, 0.289 } };

            // Einflussfaktoren
            int index_dtefS = 1;
            // Same segment search as E31EVIN; for example, EWT 55 reaches the last segment with
            // fraction 1 and returns the column-5 values.
            while (EWT() > THeiz[index_dtefS] && index_dtefS < THeiz.Length - 1)
                index_dtefS++;

            int sorg = index_dtefS - 1;
            double deltatef = ((EWT() - THeiz[sorg]) / (THeiz[index_dtefS] - THeiz[sorg]));
            double[] ioutmatrix = Faktormatrix(sorg, index_dtefS, deltatef, f1, f2, f3);

            Z1 = ioutmatrix[0];
            Z2 = ioutmatrix[1];
            Z3 = ioutmatrix[2];
        }

        /// <summary>
        /// Lineare Interpolation des Heizquellentemperatureinfluss für bivalent-parallel bzw. monoenergetisch-parallele Anlagenbetrieb
        /// </summary>
        private void parE31EVIN(out double Z1, out double Z2, out double Z3)
        {
            // Temperaturen
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };
            // Faktoren
            double[,] f1 = new double[,] { { 0.012, 0.013, 0.014, 0.015, 0.017, 0.019 },
                                           { 0.033, 0.035, 0.038, 0.042, 0.046, 0.051 },
                                           { 0.054, 0.058, 0.063, 0.068, 0.074, 0.082 },
                                           { 0.124, 0.133, 0.143, 0.154, 0.167, 0.183 },
                                           { 0.188, 0.201, 0.216, 0.233, 0.253, 0.278 } };

            // Tables that HeizungsJAZ uses for Heizgrenztemperatur 10 when FixedSpeed is false;
            // layout as in E31EVIN.
            double[,] f2 = new double[,] { { 0.611, 0.645, 0.684, 0.727, 0.777, 0.834 },
                                           { 0.598, 0.630, 0.666, 0.706, 0.751, 0.803 },
                                           { 0.640, 0.673, 0.709, 0.749, 0.795, 0.846 },
                                           { 0.629, 0.659, 0.694, 0.731, 0.774, 0.821 },
                                           { 0.602, 0.630, 0.661, 0.694, 0.732, 0.774 } };

            double[,] f3 = new double[,] { { 0.219, 0.229, 0.240, 0.252, 0.265, 0.280 },
                                           { 0.260, 0.271, 0.283, 0.295, 0.309, 0.324 },
                                           { 0.200, 0.208, 0.217, 0.226, 0.236, 0.246 },
                                           { 0.148, 0.153, 0.159, 0.165, 0.172, 0.179 },
                                           { 0.113, 0.117, 0.121, 0.126, 0.131, 0.136 } };

            // Einflussfaktoren
            int index_dtefS = 1;
            // Same segment search and blending as E31EVIN.
            while (EWT() > THeiz[index_dtefS] && index_dtefS < THeiz.Length - 1)
                index_dtefS++;

            int sorg = index_dtefS - 1;
            double deltatef = ((EWT() - THeiz[sorg]) / (THeiz[index_dtefS] - THeiz[sorg]));
            double[] ioutmatrix = Faktormatrix(sorg, index_dtefS, deltatef, f1, f2, f3);

            Z1 = ioutmatrix[0];
            Z2 = ioutmatrix[1];
            Z3 = ioutmatrix[2];
        }

        /// <summary>
        /// Lineare Interpolation des Heizquellentemperatureinfluss für bivalent-parallel bzw. monoenergetisch-parallele Anlagenbetrieb (ELW 15 bei variabler Quellenförderleistung)
        /// </summary>
        private void parE31EVL(out double Z1, out double Z2, out double Z3)
        {
            // Temperaturen
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };

            // Faktoren
            double[,] f1 = new double[,] { { 0.010, 0.011, 0.012, 0.013, 0.014, 0.015 },
                                                  { 0.026, 0.028, 0.031, 0.034, 0.037, 0.041 },
                                                  { 0.045, 0.048, 0.052, 0.057, 0.062, 0.068 },
                                                  { 0.107, 0.115, 0.123, 0.133, 0.144, 0.158 },
                                                  { 0.164, 0.175, 0.188, 0.203, 0.221, 0.242 } };

            // Tables for Heizgrenztemperatur 12 when FixedSpeed is false.
            double[,] f2 = new double[,] { { 0.541, 0.571, 0.605, 0.643, 0.687, 0.736 },
                                                  { 0.523, 0.551, 0.582, 0.617, 0.657, 0.702 },
                                                  { 0.579, 0.608, 0.641, 0.677, 0.718, 0.764 },
                                                  { 0.583, 0.612, 0.643, 0.678, 0.717, 0.761 },
                                                  { 0.570, 0.596, 0.625, 0.657, 0.692, 0.731 } };

            double[,] f3 = new double[,] { { 0.280, 0.292, 0.305, 0.320, 0.336, 0.354 },
                                                  { 0.329, 0.342, 0.356, 0.371, 0.388, 0.406 },
                                                  { 0.259, 0.269, 0.280, 0.291, 0.303, 0.317 },
                                                  { 0.2, 0.207, 0.215, 0.223, 0.232, 0.242 },
                                                  { 0.160, 0.165, 0.171, 0.177, 0.183, 0.191 } };

            // Einflussfaktoren
            int index_dtefS = 1;
            while (EWT() > THeiz[index_dtefS] && index_dtefS < THeiz.Length - 1)
                index_dtefS++;

            int sorg = index_dtefS - 1;
            double deltatef = ((EWT() - THeiz[sorg]) / (THeiz[index_dtefS] - THeiz[sorg]));
            double[] ioutmatrix = Faktormatrix(sorg, index_dtefS, deltatef, f1, f2, f3);

            Z1 = ioutmatrix[0];
            Z2 = ioutmatrix[1];
            Z3 = ioutmatrix[2];
        }

        /// <summary>
        /// Lineare Interpolation des Heizquellentemperatureinfluss für bivalent-parallel bzw. monoenergetisch-parallele Anlagenbetrieb (ELW 12 bei variabler Quellenförderleistung)
        /// </summary>
        private void parE31EVK(out double Z1, out double Z2, out double Z3)
        {
            // Temperaturen
            double[] THeiz = new double[] { 30, 35, 40, 45, 50, 55 };
            // Faktoren
            double[,] f1 = new double[,] { { 0.008, 0.008, 0.009, 0.010, 0.011, 0.012 },
                                                  { 0.020, 0.022, 0.024, 0.026, 0.028, 0.031 },
                                                  { 0.036, 0.038, 0.041, 0.045, 0.049, 0.054 },
                                                  { 0.089, 0.095, 0.102, 0.110, 0.119, 0.131 },
                                                  { 0.138, 0.147, 0.158, 0.171, 0.185, 0.203 } };

            // Tables for Heizgrenztemperatur 15 when FixedSpeed is false.
            double[,] f2 = new double[,] { { 0.458, 0.483, 0.512, 0.544, 0.581, 0.623 },
                                                  { 0.439, 0.462, 0.488, 0.517, 0.550, 0.587 },
                                                  { 0.500, 0.525, 0.553, 0.584, 0.619, 0.658 },
                                                  { 0.521, 0.547, 0.575, 0.606, 0.640, 0.679 },
                                                  { 0.520, 0.544, 0.571, 0.600, 0.632, 0.668 } };

            double[,] f3 = new double[,] { { 0.353, 0.368, 0.383, 0.400, 0.419, 0.439 },
                                                  { 0.398, 0.413, 0.430, 0.447, 0.466, 0.487 },
                                                  { 0.328, 0.340, 0.352, 0.366, 0.380, 0.396 },
                                                  { 0.264, 0.272, 0.282, 0.292, 0.303, 0.315 },
                                                  { 0.219, 0.226, 0.233, 0.241, 0.249, 0.258 } };

            // Einflussfaktoren
            int index_dtefS = 1;
            // Same segment search and blending as E31EVIN.
            while (EWT() > THeiz[index_dtefS] && index_dtefS < THeiz.Length - 1)
                index_dtefS++;

            int sorg = index_dtefS - 1;
            double deltatef = ((EWT() - THeiz[sorg]) / (THeiz[index_dtefS] - THeiz[sorg]));
            double[] ioutmatrix = Faktormatrix(sorg, index_dtefS, deltatef, f1, f2, f3);

            Z1 = ioutmatrix[0];
            Z2 = ioutmatrix[1];
            Z3 = ioutmatrix[2];
        }

        /// <summary>
        /// Berechnet die Jahresarbeitszahl für die Heizung.
        /// </summary>
        private void HeizungsJAZ()
        {
            // Air sources weight three COP inputs by interpolated shares. Other sources multiply
            // COP_N by the source-temperature factor and the spread factor, then divide by f5.
            if (eingaben.Waermequelle == WaermequellenTyp.Luft)
            {
                double Z1, Z2, Z3;

                // Only 10, 12 and 15 are accepted; other values throw. FixedSpeed selects the E31
                // tables, otherwise the par tables. The outs are passed as Z1, Z3, Z2, so the
                // second table's value lands in Z3 and is divided by COP_N2, and the third lands
                // in Z2 and is divided by COP_N3.
                switch (eingaben.Heizgrenztemperatur)
                {
                    case 10:
                        if (eingaben.FixedSpeed)
                            E31EVIN(out Z1, out Z3, out Z2);
                        else
                            parE31EVIN(out Z1, out Z3, out Z2);
                        break;
                    case 12:
                        if (eingaben.FixedSpeed)
                            E31EVL(out Z1, out Z3, out Z2);
                        else
                            parE31EVL(out Z1, out Z3, out Z2);
                        break;
                    case 15:
                        if (eingaben.FixedSpeed)
                            E31EVK(out Z1, out Z3, out Z2);
                        else
                            parE31EVK(out Z1, out Z3, out Z2);
                        break;
                    default:
                        throw new Exception(Strings.fehler_keine_gültige_Heizgrenztemperatur);
                }

                // Weighted harmonic sum, with each share divided by its COP. Example: shares 0.04,
                // 0.70 and 0.26 with COP_N1 2, COP_N2 3, COP_N3 4 and a spread factor of 1 give 1
                // / (0.02 + 0.2333 + 0.065) = 3.14.
                JAZ_Hzg = f3_h_wp_betrieb() / (Z1 / eingaben.COP_N1 + Z3 / eingaben.COP_N2 + Z2 / eingaben.COP_N3);

            }
            else
                JAZ_Hzg = eingaben.COP_N * Heizquellentemperatureinfluss() * f3_h_wp_betrieb() / f5_wp_typ();
        }

        /// <summary>
        /// Deckungsanteil der Wärmepumpe für 1-WP-Anlagen
        /// </summary>
        private double DeckungsAn_WP_1()
        {
            // Leistungsanteil
            double[] Leist = new double[] { 100, 90, 80, 70, 60, 50, 40, 30, 20 };

            // Columns follow the descending share axis Leist from 100 down to 20. Row 0 is used
            // for Monovalent and row 1 for MonoenergetischParallel.
            double[,] alpha_bu = new double[,] { { 1, 0.97, 0.93, 0.88, 0.78, 0.64, 0.42, 0.24, 0.11 },
                                                 { 1, 1, 0.99, 0.98, 0.96, 0.92, 0.84, 0.71, 0.53 } };

            // Einflüsse
            // Normaussentemperaturen
            int NaussentInd;
            // Any other operating mode throws with the generic error message.
            switch (eingaben.Betriebsweise)
            {
                case WpBetriebsweise.Monovalent:
                    NaussentInd = 0;
                    break;

                case WpBetriebsweise.MonoenergetischParallel:
                    NaussentInd = 1;
                    break;
                default:
                    throw new Exception(Strings.fehler);
            }

            // Leistungsanteil
            int Index_Leist = 0;

            // Stops at the first entry strictly below LeistungsanteilBeiNormaussentemperatur, so
            // the value lies between Leist[Index_Leist - 1] and Leist[Index_Leist]. At index 8 the
            // loop breaks, so shares of 20 or less extrapolate along the 30 to 20 segment.
            while (eingaben.LeistungsanteilBeiNormaussentemperatur <= Leist[Index_Leist])
            {
                if (Index_Leist >= 8)
                    break;

                Index_Leist++;
            }

            // Zwischenhilfen
            double Werthilf = alpha_bu[NaussentInd, Index_Leist - 1];
            // Example: row 0 with a share of 75 stops at index 3 (70). It interpolates between
            // 0.93 at 80 and 0.88 at 70 and returns 0.93 + (-0.05 / -10) * (-5) = 0.905.
            double Werthilf1 = alpha_bu[NaussentInd, Index_Leist];

            // Rückgabe des Wertes
            return (Werthilf + (Werthilf1 - Werthilf) / (Leist[Index_Leist] - Leist[Index_Leist - 1]) * (eingaben.LeistungsanteilBeiNormaussentemperatur - Leist[Index_Leist - 1]));
        }

        /// <summary>
        /// Deckungsanteil der Wärmepumpe für bivalent-parallele oder monoenergetisch-parallele Anlagen
        /// </summary>
        private double DeckungsAn_WP_parallel()
        {
            // Leistungsanteil
            double[] Leist = new double[] { 100, 90, 80, 70, 60, 50, 40, 30, 20 };
            // Same layout as in DeckungsAn_WP_1, with the values for air sources.
            double[,] alpha_bu = new double[,] { { 1, 0.99, 0.97, 0.94, 0.91, 0.86, 0.76, 0.57, 0.33 },
                                                 { 1, 1, 1, 0.99, 0.98, 0.97, 0.93, 0.87, 0.72 } };
            // Einflüsse

            // Normaussentemperaturen
            int NaussentInd;
            switch (eingaben.Betriebsweise)
            {
                case WpBetriebsweise.Monovalent:
                    NaussentInd = 0;
                    break;

                case WpBetriebsweise.MonoenergetischParallel:
                    NaussentInd = 1;
                    break;
                default:
                    throw new Exception(Strings.fehler);
            }

            // Leistungsanteil
            int Index_Leist = 0;

            // Same search as in DeckungsAn_WP_1, including the break at index 8.
            while (eingaben.LeistungsanteilBeiNormaussentemperatur <= Leist[Index_Leist])
            {
                if (Index_Leist >= 8)
                    break;

                Index_Leist++;
            }

            // Zwischenhilfen
            double Werthilf = alpha_bu[NaussentInd, Index_Leist - 1];
            // Example: row 1 at a share of 45 stops at index 6. It returns 0.97 + (0.93 - 0.97) /
            // (40 - 50) * (45 - 50) = 0.95.
            double Werthilf1 = alpha_bu[NaussentInd, Index_Leist];

            // Rückgabe des Wertes
            return (Werthilf + (Werthilf1 - Werthilf) / (Leist[Index_Leist] - Leist[Index_Leist - 1]) * (eingaben.LeistungsanteilBeiNormaussentemperatur - Leist[Index_Leist - 1]));
        }

        /// <summary>
        /// Deckungsanteil aller Systeme
        /// </summary>
        private double DeckungsAnteilWärmepumpe()
        {
            double DeckungsanteilWP = 0;

            // Monovalent, and any mode for which IsBivalent() is true, gets full coverage 1. Other
            // modes send ground sources to DeckungsAn_WP_1 and air, or any unlisted source, to
            // DeckungsAn_WP_parallel. Both helpers accept only Monovalent and
            // MonoenergetischParallel.
            if (eingaben.Betriebsweise == WpBetriebsweise.Monovalent || eingaben.Betriebsweise.IsBivalent())
                DeckungsanteilWP = 1;
            else
                switch (eingaben.Waermequelle)
                {
                    case WaermequellenTyp.Erdwaermesonden:
                    case WaermequellenTyp.Grundwasser:
                    case WaermequellenTyp.Erdwaermekollektoren:
                        DeckungsanteilWP = DeckungsAn_WP_1();
                        break;

                    case WaermequellenTyp.Luft:
                    default:
                        DeckungsanteilWP = DeckungsAn_WP_parallel();
                        break;
                }
            return DeckungsanteilWP;
        }

        /// <summary>
        /// Fehlende Werte für die COP-Befechnung ermitteln
        /// </summary>
        private double[,] Mittelwert(double[,] COP1, double[,] COP2)
        {
            // The fixed 3 by 5 size matches the EWT and TempSpreiz tables. A new array is
            // returned, so the source tables are not modified. For example, 63 and 60 average to
            // 61.5.
            double[,] Temparray = new double[3, 5];

            for (int j = 0; j < 3; j++)
                for (int i = 0; i < 5; i++)
                    Temparray[j, i] = (COP1[j, i] + COP2[j, i]) / 2;

            return Temparray;
        }

        /// <summary>
        /// Hilfsfunktion zur Faktormatrix-Bildung
        /// </summary>
        private double[] Faktormatrix(int sorg, int index_dtefS, double deltatef, double[,] etav0, double[,] thetaheiz, double[,] etaeta)
        {
            // Zwischenhilfen
            int orgindex;
            // orgindex is the table row for Normaussentemperatur. orgindex2 is a second row to
            // average with for -9, -11, -13 and -15, and -1 when one row suffices.
            int orgindex2;

            // Auswahl der richtigen Normaussentemperatur
            switch (eingaben.Normaussentemperatur)
            {
                case -8:
                    orgindex = 0;
                    orgindex2 = -1;
                    break;
                case -9:
                    orgindex = 0;
                    orgindex2 = 1;
                    break;
                case -10:
                    orgindex = 1;
                    orgindex2 = -1;
                    break;
                case -11:
                    orgindex = 1;
                    orgindex2 = 2;
                    break;
                case -12:
                    orgindex = 2;
                    orgindex2 = -1;
                    break;
                case -13:
                    orgindex = 2;
                    orgindex2 = 3;
                    break;
                case -14:
                    orgindex = 3;
                    orgindex2 = -1;
                    break;
                case -15:
                    orgindex = 3;
                    orgindex2 = 4;
                    break;
                case -16:
                    orgindex = 4;
                    orgindex2 = -1;
                    break;
                default:
                    throw new Exception(Strings.fehler_keine_zulässige_Normaußentemperatur);
            }


            double Z1, Z2, Z3, Z4, Z5, Z6;

            // With a single row, the six corner values are read directly. Otherwise each corner is
            // the mean of the two rows; for example, -11 averages rows 1 and 2.
            if (orgindex2 < 0)
            {
                Z1 = etav0[orgindex, sorg];
                Z2 = etav0[orgindex, index_dtefS];
                Z3 = thetaheiz[orgindex, sorg];
                Z4 = thetaheiz[orgindex, index_dtefS];
                Z5 = etaeta[orgindex, sorg];
                Z6 = etaeta[orgindex, index_dtefS];
            }
            else
            {
                Z1 = (etav0[orgindex, sorg] + etav0[orgindex2, sorg]) / 2;
                Z2 = (etav0[orgindex, index_dtefS] + etav0[orgindex2, index_dtefS]) / 2;
                Z3 = (thetaheiz[orgindex, sorg] + thetaheiz[orgindex2, sorg]) / 2;
                Z4 = (thetaheiz[orgindex, index_dtefS] + thetaheiz[orgindex2, index_dtefS]) / 2;
                Z5 = (etaeta[orgindex, sorg] + etaeta[orgindex2, sorg]) / 2;
                Z6 = (etaeta[orgindex, index_dtefS] + etaeta[orgindex2, index_dtefS]) / 2;
            }

            // Result order matches the parameter order: etav0, thetaheiz, etaeta.
            double[] inmatrix = new double[3];

            // Linear blend between columns sorg and index_dtefS. A deltatef of 0 yields the sorg
            // column and 1 yields the next, while values outside 0 to 1 extrapolate.
            inmatrix[0] = (1 - deltatef) * Z1 + deltatef * Z2;
            inmatrix[1] = (1 - deltatef) * Z3 + deltatef * Z4;
            inmatrix[2] = (1 - deltatef) * Z5 + deltatef * Z6;
            return inmatrix;
        }

        /// <summary>
        /// Interpolationsroutine
        /// </summary>
        private static double Interpolation(double[,] etavar, double[] volt, double[] VHeiz, double VHeizSys, double vEWT)
        {
            // Intervallauswahl

            int Vorl_Index = 1;

            // Axis direction is taken from the first two entries only, so each axis has to be
            // strictly monotonic for the segment search to work.
            bool spezial2 = volt[0] < volt[1];

            // On an ascending axis this loop moves up while the value exceeds the segment's upper
            // end. On a descending axis the next loop moves while the value is below it. Both stop
            // at the last segment, and starting at 1 keeps the lower corner at index 0 or above.
            while (spezial2 && VHeizSys > volt[Vorl_Index] && Vorl_Index < volt.Length - 1)
                Vorl_Index++;
            while (!spezial2 && VHeizSys < volt[Vorl_Index] && Vorl_Index < volt.Length - 1)
                Vorl_Index++;

            int Heiz_Index = 1;

            // The column axis gets the same direction test and search as the row axis above.
            bool spezial3 = VHeiz[0] < VHeiz[1];

            while (spezial3 && vEWT > VHeiz[Heiz_Index] && Heiz_Index < VHeiz.Length - 1)
                Heiz_Index++;
            while (!spezial3 && vEWT < VHeiz[Heiz_Index] && Heiz_Index < VHeiz.Length - 1)
                Heiz_Index++;

            // The Vorl and Heiz indices mark the upper corners of the cell; the indices one below
            // them mark the lower corners.
            int Bernugeko = Heiz_Index - 1;
            int Vorlgeko = Vorl_Index - 1;
            // Row fraction: 0 on the lower grid line and 1 on the upper. It leaves the range 0 to
            // 1 when the value is outside the axis, which gives linear extrapolation from the edge
            // cell.
            double Qheiz = (VHeizSys - volt[Vorlgeko]) / (volt[Vorl_Index] - volt[Vorlgeko]);

            // The return blends the four cell corners bilinearly, and the weights always sum to 1.
            // With both fractions 0.5 the result is the mean of the corners; for example, 1.138,
            // 1.120, 1.062 and 1.080 give 1.1.
            double Qungvli = (vEWT - VHeiz[Bernugeko]) / (VHeiz[Heiz_Index] - VHeiz[Bernugeko]);

            // Bestimmung des COPvar-Werts
            return (1 - Qheiz) * (1 - Qungvli) * etavar[Vorlgeko, Bernugeko]
             + (Qheiz) * (1 - Qungvli) * etavar[Vorl_Index, Bernugeko]
             + (Qheiz) * (Qungvli) * etavar[Vorl_Index, Heiz_Index]
             + (1 - Qheiz) * (Qungvli) * etavar[Vorlgeko, Heiz_Index];
        }
    }
}
