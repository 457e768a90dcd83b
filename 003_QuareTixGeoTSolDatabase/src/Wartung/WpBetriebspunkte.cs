/*
 * Builds a dense table of heat pump operating points, one cell for every integer source inlet and
 * sink outlet temperature in °C. The table spans both the given points and the operating limits.
 * Each constructor turns its input (ready points, Keymark test points, or FbPruefpunkt items with
 * min, nominal and max values) into WpBetriebspunkt objects and passes them to Init. Init sizes
 * the grid, places the points and fills all remaining cells. Filling runs first along rows of
 * equal source temperature and then along columns of equal sink temperature: it interpolates
 * between known neighbours and extrapolates beyond them with the Carnot factor. Get,
 * GetBetriebspunkte and GetMax read the finished table.
 */
using QuareTix.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol.Database.Wartung
{
    public class WpBetriebspunkte
    {
        /// <summary>
        /// Lowest source temperature in the table: the smaller of the lowest point and the
        /// operating-limit minimum. The other three bounds follow the same rule.
        /// </summary>
        public int T_InQuelleCelsius_min { get; private set; }

        public int T_InQuelleCelsius_max { get; private set; }

        public int T_OutSenkeCelsius_min { get; private set; }

        public int T_OutSenkeCelsius_max { get; private set; }

        /// <summary>
        /// Inclusive count, so source temperatures from -20 to 35 give 56 table rows.
        /// </summary>
        public int AnzahlQuellenTemperaturen => T_InQuelleCelsius_max - T_InQuelleCelsius_min + 1;

        public int AnzahlSenkenTemperaturen => T_OutSenkeCelsius_max - T_OutSenkeCelsius_min + 1;

        /// <summary>
        /// Indexed as [source minus T_InQuelleCelsius_min, sink minus T_OutSenkeCelsius_min]. After
        /// Init every cell holds a point.
        /// </summary>
        private WpBetriebspunkt[,] _punkte;

        public WpBetriebspunkte(List<WpBetriebspunkt> punkte, WpEinsatzgrenzen einsatzgrenzen)
        {
            Init(punkte, einsatzgrenzen);
        }

        public WpBetriebspunkte(List<KeymarkTestpoint> testpoints, WpEinsatzgrenzen einsatzgrenzen)
        {
            var punkte = new List<WpBetriebspunkt>();
            foreach (var item in testpoints)
            {
                // Each test point's full-load values become the nominal point with load 1.0. The
                // minimum and maximum points are scaled from it with STANDARD_CD and with
                // MIN_LEISTUNG and MAX_LEISTUNG.
                var untergrenze = new WpLeistungspunkt { P_Antrieb = item.P_Antrieb_Volllast, P_Heizen = item.P_Heizen_Volllast, Auslastung = 1.0 };
                punkte.Add(new WpBetriebspunkt(
                      item.T_InQuelle
                    , item.T_OutSenke
                    , untergrenze.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MIN_LEISTUNG)
                    , untergrenze
                    , untergrenze.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MAX_LEISTUNG)
                ));
            }
            Init(punkte, einsatzgrenzen);
        }

        public WpBetriebspunkte(List<FbPruefpunkt> pruefpunkte, WpEinsatzgrenzen einsatzgrenzen)
        {
            var punkte = new List<WpBetriebspunkt>();
            foreach (var item in pruefpunkte)
            {
                punkte.Add(new WpBetriebspunkt(
                      item.T_InQuelleCelsius
                    , item.T_OutSenkeCelsius
                    , item.Min
                    , item.Nenn
                    , item.Max
                ));
            }
            Init(punkte, einsatzgrenzen);
        }

        /// <remarks>
        /// 1. Tq_min/_max, Ts_min/_max setzen
        /// 2. Table anlegen
        /// 3. Punkte rein
        /// 4. Interpolieren
        /// </remarks>
        private void Init(List<WpBetriebspunkt> punkte, WpEinsatzgrenzen einsatzgrenzen)
        {
            // An empty point list makes Min throw InvalidOperationException. The operating limits
            // can widen the range beyond the points but never narrow it.
            T_InQuelleCelsius_min = Math.Min(punkte.Min(p => p.T_InQuelleCelsius), einsatzgrenzen.T_InQuelleCelsius_min);
            T_InQuelleCelsius_max = Math.Max(punkte.Max(p => p.T_InQuelleCelsius), einsatzgrenzen.T_InQuelleCelsius_max);

            T_OutSenkeCelsius_min = Math.Min(punkte.Min(p => p.T_OutSenkeCelsius), einsatzgrenzen.T_OutSenkeCelsius_min);
            T_OutSenkeCelsius_max = Math.Max(punkte.Max(p => p.T_OutSenkeCelsius), einsatzgrenzen.T_OutSenkeCelsius_max);

            _punkte = new WpBetriebspunkt[AnzahlQuellenTemperaturen, AnzahlSenkenTemperaturen];

            // Given points go in before interpolation and are never replaced, since every fill
            // pass writes only cells that are still empty. Two points with the same temperature
            // pair leave the later one in the cell.
            foreach (var item in punkte) SetBetriebspunkt(item);

            InterpolateTable();
        }

        /// <summary>
        /// Moves point p to another temperature pair. Heating power and load stay, and drive power
        /// becomes P_Heizen divided by p's efficiency factor times the Carnot value at the target
        /// pair. Items 1 to 3 of WpEffizienz belong to min, nominal and max. For example, heating
        /// 10, factor 0.5 and Carnot value 8 give drive power 10 / (0.5 × 8) = 2.5.
        /// </summary>
        private void SetBetriebspunkt(WpBetriebspunkt p, int T_InQuelleCelsius, int T_OutSenkeCelsius)
        {
            var Min = new WpLeistungspunkt
            {
                Auslastung = p.Min.Auslastung,
                P_Heizen = p.Min.P_Heizen,
                P_Antrieb = p.Min.P_Heizen / (p.WpEffizienz().Item1 * MathHelper.Carnot(T_InQuelleCelsius, T_OutSenkeCelsius))
            };
            var Nenn = new WpLeistungspunkt
            {
                Auslastung = p.Nenn.Auslastung,
                P_Heizen = p.Nenn.P_Heizen,
                P_Antrieb = p.Nenn.P_Heizen / (p.WpEffizienz().Item2 * MathHelper.Carnot(T_InQuelleCelsius, T_OutSenkeCelsius))
            };
            var Max = new WpLeistungspunkt
            {
                Auslastung = p.Max.Auslastung,
                P_Heizen = p.Max.P_Heizen,
                P_Antrieb = p.Max.P_Heizen / (p.WpEffizienz().Item3 * MathHelper.Carnot(T_InQuelleCelsius, T_OutSenkeCelsius))
            };
            var interpoliert = new WpBetriebspunkt(T_InQuelleCelsius, T_OutSenkeCelsius, Min, Nenn, Max);
            SetBetriebspunkt(interpoliert);
        }

        /// <summary>
        /// No range check here: Init sizes the grid from all points, and the fill passes only pass
        /// temperatures inside the range.
        /// </summary>
        private void SetBetriebspunkt(WpBetriebspunkt p)
        {
            var q = p.T_InQuelleCelsius - T_InQuelleCelsius_min;
            var s = p.T_OutSenkeCelsius - T_OutSenkeCelsius_min;
            _punkte[q, s] = p;
        }

        /// <summary>
        /// Rows with two or more points are filled first. After the conditional single-point pass,
        /// the column pass fills every remaining cell, including rows that started with no point at
        /// all.
        /// </summary>
        private void InterpolateTable()
        {
            for (int T_QuelleCelsius = T_InQuelleCelsius_min; T_QuelleCelsius <= T_InQuelleCelsius_max; T_QuelleCelsius++)
            {
                // True even for a single point; such rows are skipped inside the call because the
                // minimum count passed here is 2.
                if (HatBetriebspunkteFuerTQuelle(T_QuelleCelsius))
                {
                    InterpolateBySameQuellentemperatur(T_QuelleCelsius, 2);
                }
            }
            // Without a row of two points a sink column stays empty; the rows are then
            // extrapolated from their single point.
            if (Enumerable.Range(T_OutSenkeCelsius_min, AnzahlSenkenTemperaturen).Any(s => Enumerable.Range(T_InQuelleCelsius_min, AnzahlQuellenTemperaturen).All(q => !IsCalculated(q, s))))
            {
                for (int T_QuelleCelsius = T_InQuelleCelsius_min; T_QuelleCelsius <= T_InQuelleCelsius_max; T_QuelleCelsius++)
                {
                    InterpolateBySameQuellentemperatur(T_QuelleCelsius, 1);
                }
            }
            // Every sink column now holds at least one point: either no column was empty, or the
            // single-point pass filled whole rows. So the column pass always has a neighbour to
            // work from.
            for (int T_SenkeCelsius = T_OutSenkeCelsius_min; T_SenkeCelsius <= T_OutSenkeCelsius_max; T_SenkeCelsius++)
            {
                InterpolateBySameSenkentemperatur(T_SenkeCelsius);
            }
        }

        /// <summary>
        /// Known points are collected once, in ascending sink order, before any cell is written, so
        /// cells filled during the walk never serve as neighbours. Take known sinks 35 and 55 in a
        /// range of 30 to 60: cells 30 to 34 are extrapolated from the 35 point, 36 to 54 come from
        /// InterpolierenTSenke between 35 and 55, and 56 to 60 are extrapolated from the 55 point.
        /// </summary>
        private void InterpolateBySameQuellentemperatur(int T_QuelleCelsius, int mindestAnzahl)
        {
            var liste = new List<WpBetriebspunkt>();
            for (int T_SenkeCelsius = T_OutSenkeCelsius_min; T_SenkeCelsius <= T_OutSenkeCelsius_max; T_SenkeCelsius++)
            {
                if (IsCalculated(T_QuelleCelsius, T_SenkeCelsius))
                {
                    liste.Add(Get(T_QuelleCelsius, T_SenkeCelsius));
                }
            }

            // With fewer points than asked for nothing is filled here; the column pass fills it
            // later. With a single point the whole row is extrapolated from it via the Carnot factor.
            if (liste.Count < mindestAnzahl) return;

            int idx = 0;
            for (int T_SenkeCelsius = T_OutSenkeCelsius_min; T_SenkeCelsius <= T_OutSenkeCelsius_max; T_SenkeCelsius++)
            {
                // 1. Temperatur vorhanden?
                if (idx < liste.Count && T_SenkeCelsius == liste[idx].T_OutSenkeCelsius)
                {
                    // idx counts the known points passed so far, so liste[idx - 1] is the lower
                    // neighbour of the current temperature and liste[idx] the upper one.
                    idx++;
                }
                else if (T_SenkeCelsius < liste.First().T_OutSenkeCelsius)
                {
                    SetBetriebspunkt(liste[0], T_QuelleCelsius, T_SenkeCelsius);
                }
                else if (T_SenkeCelsius > liste.Last().T_OutSenkeCelsius)
                {
                    // Past the last known point idx equals liste.Count, so idx - 1 picks that last
                    // point.
                    SetBetriebspunkt(liste[idx - 1], T_QuelleCelsius, T_SenkeCelsius);
                }
                else
                {
                    var prev = liste[idx - 1];
                    var next = liste[idx];
                    SetBetriebspunkt(WpBetriebspunkt.InterpolierenTSenke(prev, next, T_SenkeCelsius));
                }
            }
        }

        /// <summary>
        /// Walks from the highest to the lowest source temperature, so liste is in descending
        /// order. First is the warmest known point, Last is the coldest, and prev is the warmer
        /// neighbour passed to InterpolierenTQuelle.
        /// </summary>
        private void InterpolateBySameSenkentemperatur(int T_SenkeCelsius)
        {
            var liste = new List<WpBetriebspunkt>();
            for (int T_QuelleCelsius = T_InQuelleCelsius_max; T_QuelleCelsius >= T_InQuelleCelsius_min; T_QuelleCelsius--)
            {
                if (IsCalculated(T_QuelleCelsius, T_SenkeCelsius))
                {
                    liste.Add(Get(T_QuelleCelsius, T_SenkeCelsius));
                }
            }

            int idx = 0;
            for (int T_QuelleCelsius = T_InQuelleCelsius_max; T_QuelleCelsius >= T_InQuelleCelsius_min; T_QuelleCelsius--)
            {
                // 1. Temperatur vorhanden?
                if (idx < liste.Count && T_QuelleCelsius == liste[idx].T_InQuelleCelsius)
                {
                    idx++;
                }
                else if (T_QuelleCelsius < liste.Last().T_InQuelleCelsius)
                {
                    // Below the coldest known point idx equals liste.Count, so liste[idx - 1] is
                    // that coldest point, extrapolated with the Carnot factor.
                    SetBetriebspunkt(liste[idx - 1], T_QuelleCelsius, T_SenkeCelsius);
                }
                else if (T_QuelleCelsius > liste.First().T_InQuelleCelsius)
                {
                    SetBetriebspunkt(liste[0], T_QuelleCelsius, T_SenkeCelsius);
                }
                else
                {
                    var prev = liste[idx - 1];
                    var next = liste[idx];
                    SetBetriebspunkt(WpBetriebspunkt.InterpolierenTQuelle(prev, next, T_QuelleCelsius));
                }
            }
        }

        private bool IsCalculated(int T_InQuelleCelsius, int T_OutSenkeCelsius)
        {
            return Get(T_InQuelleCelsius, T_OutSenkeCelsius) != null;
        }

        /// <remarks>
        /// Wenn auch nur 1 Senkentemperatur vorhanden ist
        /// </remarks>
        private bool HatBetriebspunkteFuerTQuelle(int T_InQuelleCelsius)
        {
            for (int T_OutSenkeCelsius = T_OutSenkeCelsius_min; T_OutSenkeCelsius <= T_OutSenkeCelsius_max; T_OutSenkeCelsius++)
            {
                if (IsCalculated(T_InQuelleCelsius, T_OutSenkeCelsius))
                {
                    return true;
                }
            }
            return false;
        }

        public List<WpBetriebspunkt> GetBetriebspunkte(int T_OutSenke)
        {
            var result = new List<WpBetriebspunkt>();
            // Out-of-range sink temperatures are clamped to the nearest edge column. The list
            // holds one point per source temperature, coldest first.
            var index = T_OutSenke - T_OutSenkeCelsius_min;
            index = Math.Max(0, Math.Min(index, AnzahlSenkenTemperaturen - 1));
            for (int i = 0; i < _punkte.GetLength(0); i++)
            {
                result.Add(_punkte[i, index]);
            }
            return result;
        }

        public WpBetriebspunkt Get(string name)
        {
            // Accepts names such as B0/W35 or A-7/W35: the letters A, W and B are removed and the
            // rest is split at the slash. Anything that does not give exactly two integers returns
            // null.
            var t = name.Replace("A", string.Empty).Replace("W", string.Empty).Replace("B", string.Empty).Split('/');
            if (t.Length != 2) return null;

            int q, s;
            bool qOk = int.TryParse(t[0], out q);
            bool sOk = int.TryParse(t[1], out s);
            if (!(qOk && sOk)) return null;

            return Get(q, s);
        }

        public WpBetriebspunkt Get(int T_InQuelleCelsius, int T_OutSenkeCelsius)
        {
            var q = T_InQuelleCelsius - T_InQuelleCelsius_min;
            var s = T_OutSenkeCelsius - T_OutSenkeCelsius_min;
            // Temperatures outside the table are clamped to the edge, so asking for source -25
            // when the table starts at -20 returns the -20 point instead of throwing.
            q = Math.Max(0, Math.Min(q, AnzahlQuellenTemperaturen - 1));
            s = Math.Max(0, Math.Min(s, AnzahlSenkenTemperaturen - 1));
            return _punkte[q, s];
        }

        public double GetMax(Func<WpBetriebspunkt, double> selector)
        {
            // Applies the selector to every cell of the grid and returns the largest result.
            return _punkte.Cast<WpBetriebspunkt>().Select(b => selector(b)).Max();
        }
    }
}
