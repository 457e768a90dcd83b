using System;
using QuareTix.Common;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Database.Wartung
{
    /// <summary>
    /// Repräsentiert eine Wärmepumpe mit stufenloser Regelung. Das bedeutet, daß es
    /// an jedem Betriebspunkt möglich ist, die Wärmepumpe mit einer geringeren Heizleistung
    /// zu betreiben. Es wird von einer linearen Abhängigkeit ausgegangen.
    /// </summary>
    public class WpBetriebspunkt
    {
        /// <summary>
        /// Quellentemperatur in Grad C
        /// </summary>
        public int T_InQuelleCelsius { get; }

        /// <summary>
        /// Senkentemperatur in Grad C
        /// </summary>
        public int T_OutSenkeCelsius { get; }

        /// <summary>
        /// Min, Nenn and Max are the heating output and drive power at the lowest, rated and
        /// highest modulation for this temperature pair.
        /// </summary>
        public WpLeistungspunkt Min { get; }

        public WpLeistungspunkt Nenn { get; }

        public WpLeistungspunkt Max { get; }

        public WpBetriebspunkt(int T_QuelleCelsius, int T_SenkeCelsius, WpLeistungspunkt min, WpLeistungspunkt nenn, WpLeistungspunkt max)
        {
            // Calculate divides by Nenn.P_Heizen and interpolates around load 1, so the rated
            // point must sit at exactly 1.0.
            if (nenn.Auslastung != 1.0)
                throw new ArgumentException("Für die Nennleistung muss die Auslastung gleich 1 sein.");
            T_InQuelleCelsius = T_QuelleCelsius;
            T_OutSenkeCelsius = T_SenkeCelsius;
            Min = min;
            Nenn = nenn;
            Max = max;
        }

        public WpLeistungspunkt Calculate(double P_HeizenSoll)
        {
            // Below minimum output the unit can't modulate further down and counts as off. Above
            // maximum it stays capped at Max.
            if (P_HeizenSoll < Min.P_Heizen)
                return WpLeistungspunkt.Null;

            if (P_HeizenSoll > Max.P_Heizen)
                return Max;

            // Interpolieren throws if this load falls outside [Min.Auslastung, Max.Auslastung].
            // Min and Max Auslastung must therefore agree with their P_Heizen relative to Nenn.
            double auslastung = P_HeizenSoll / Nenn.P_Heizen;
            if (auslastung < 1.0)
                return WpLeistungspunkt.Interpolieren(Min, Nenn, auslastung);
            else
                return WpLeistungspunkt.Interpolieren(Nenn, Max, auslastung);
        }

        /// <summary>
        /// Erzeugt einen Betriebspunkt für eine konstante Temperaturdifferenz (Spreizung) anhand
        /// von Stützpunkten bei anderer Temperaturdifferenz.
        /// </summary>
        /// <param name="p1">Stützpunkt 1</param>
        /// <param name="p2">Stützpunkt 2</param>
        /// <param name="T_SenkeCelsius"></param>
        /// <returns></returns>
        public static WpBetriebspunkt InterpolierenTSenke(WpBetriebspunkt p1, WpBetriebspunkt p2, int T_SenkeCelsius)
        {
            if (p1.T_InQuelleCelsius != p2.T_InQuelleCelsius)
                throw new ArgumentException("Quellentemperaturen müssen gleich sein.");

            // Equal sink temperatures in p1 and p2 make the denominator zero. r outside 0..1
            // extrapolates.
            double r = ((double)T_SenkeCelsius - p1.T_OutSenkeCelsius) / (p2.T_OutSenkeCelsius - p1.T_OutSenkeCelsius);
            // The efficiency relative to Carnot is interpolated instead of COP, then multiplied by
            // the Carnot factor at the target temperatures. COP then follows the temperature lift.
            double t = MathHelper.Carnot(p1.T_InQuelleCelsius, T_SenkeCelsius) * MathHelper.Interpolate_0_1(p1.WpEffizienz().Nenn, p2.WpEffizienz().Nenn, r);
            double pa = MathHelper.Interpolate_0_1(p1.Nenn.P_Antrieb, p2.Nenn.P_Antrieb, r);
            double ph = pa * t;
            WpLeistungspunkt pnenn = new WpLeistungspunkt
            {
                Auslastung = 1.0,
                P_Antrieb = pa,
                P_Heizen = ph
            };

            double tmin = MathHelper.Carnot(p1.T_InQuelleCelsius, T_SenkeCelsius) * MathHelper.Interpolate_0_1(p1.WpEffizienz().Min, p2.WpEffizienz().Min, r);
            double pamin = MathHelper.Interpolate_0_1(p1.Min.P_Antrieb, p2.Min.P_Antrieb, r);
            double phmin = pamin * tmin;
            WpLeistungspunkt pmin = new WpLeistungspunkt
            {
                Auslastung = phmin / ph,
                P_Antrieb = pamin,
                P_Heizen = phmin
            };

            double tmax = MathHelper.Carnot(p1.T_InQuelleCelsius, T_SenkeCelsius) * MathHelper.Interpolate_0_1(p1.WpEffizienz().Max, p2.WpEffizienz().Max, r);
            double pamax = MathHelper.Interpolate_0_1(p1.Max.P_Antrieb, p2.Max.P_Antrieb, r);
            double phmax = pamax * tmax;
            WpLeistungspunkt pmax = new WpLeistungspunkt
            {
                Auslastung = phmax / ph,
                P_Antrieb = pamax,
                P_Heizen = phmax
            };

            return new WpBetriebspunkt(p1.T_InQuelleCelsius, T_SenkeCelsius, pmin, pnenn, pmax);
        }

        /// <summary>
        /// Erzeugt einen Betriebspunkt für eine Quellentemperatur anhand von
        /// Stützpunkten bei anderen Quellentemperaturen.
        /// </summary>
        /// <param name="p1">Stützpunkt 1</param>
        /// <param name="p2">Stützpunkt 2</param>
        /// <param name="T_QuelleCelsius"></param>
        /// <returns></returns>
        public static WpBetriebspunkt InterpolierenTQuelle(WpBetriebspunkt p1, WpBetriebspunkt p2, int T_QuelleCelsius)
        {
            if (p1.T_OutSenkeCelsius != p2.T_OutSenkeCelsius)
                throw new ArgumentException("Senkentemperaturen müssen gleich sein.");

            // Equal source temperatures in p1 and p2 make the denominator zero.
            double r = ((double)T_QuelleCelsius - p1.T_InQuelleCelsius) / (p2.T_InQuelleCelsius - p1.T_InQuelleCelsius);
            double pa = MathHelper.Interpolate_0_1(p1.Nenn.P_Antrieb, p2.Nenn.P_Antrieb, r);
            double t = MathHelper.Carnot(T_QuelleCelsius, p1.T_OutSenkeCelsius) * MathHelper.Interpolate_0_1(p1.WpEffizienz().Nenn, p2.WpEffizienz().Nenn, r);
            double ph = pa * t;
            WpLeistungspunkt pnenn = new WpLeistungspunkt
            {
                Auslastung = 1.0,
                P_Antrieb = pa,
                P_Heizen = ph
            };

            double pamin = MathHelper.Interpolate_0_1(p1.Min.P_Antrieb, p2.Min.P_Antrieb, r);
            double tmin = MathHelper.Carnot(T_QuelleCelsius, p1.T_OutSenkeCelsius) * MathHelper.Interpolate_0_1(p1.WpEffizienz().Min, p2.WpEffizienz().Min, r);
            double phmin = pamin * tmin;
            WpLeistungspunkt pmin = new WpLeistungspunkt
            {
                Auslastung = phmin / ph,
                P_Antrieb = pamin,
                P_Heizen = phmin
            };

            double pamax = MathHelper.Interpolate_0_1(p1.Max.P_Antrieb, p2.Max.P_Antrieb, r);
            double tmax = MathHelper.Carnot(T_QuelleCelsius, p1.T_OutSenkeCelsius) * MathHelper.Interpolate_0_1(p1.WpEffizienz().Max, p2.WpEffizienz().Max, r);
            double phmax = pamax * tmax;
            WpLeistungspunkt pmax = new WpLeistungspunkt
            {
                Auslastung = phmax / ph,
                P_Antrieb = pamax,
                P_Heizen = phmax
            };

            return new WpBetriebspunkt(T_QuelleCelsius, p1.T_OutSenkeCelsius, pmin, pnenn, pmax);
        }

        /// <summary>
        /// Each COP divided by the Carnot factor of this temperature pair, that is, efficiency
        /// relative to the ideal cycle, for use in interpolation.
        /// </summary>
        public (double Min, double Nenn, double Max) WpEffizienz()
        {
            // 2025April: Diese Methode ist ziemlicher Quatsch. Aber passt im Moment zur Berechnung.
            // Wird benötigt, um den Durchschnitt aus Min/Nenn/Max zu bilden und für Interpolation.
            // Theoretisch müsste man bei der Interpolation die Wärmeenergieübetragung verwenden.
            // Bei der Berechnung des Carnotfaktors ist die Quellentemperatur aber immer die niedrigere,
            // d.h. der für das Leistungsdiagramm relevante Carnotfaktor würde sich aus der zweiten Quelle ergeben.
            double c = MathHelper.Carnot(T_InQuelleCelsius, T_OutSenkeCelsius);
            return (Min.COP / c, Nenn.COP / c, Max.COP / c);
        }
    }
}
