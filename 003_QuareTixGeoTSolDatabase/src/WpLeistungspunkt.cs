/*
 * Models one output point of a heat pump as drive power, heating power and load fraction, with COP
 * and source power derived from them. Values are set once through init accessors. Skalieren and
 * Interpolieren build new points rather than changing existing ones, and Equals compares the three
 * values within MathHelper.AreClose tolerance.
 */
using System;
using QuareTix.Common;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Database
{
    /// <summary>
    /// Keymark-Leistungspunkt nur mit Leistungsangaben.
    /// </summary>
    public class WpLeistungspunkt : IModelCopyable<WpLeistungspunkt>
    {
        /// <summary>
        /// Leistungsaufnahme des Antriebs
        /// </summary>
        public double P_Antrieb { get; init; }

        /// <summary>
        /// Heizleistung
        /// </summary>
        public double P_Heizen { get; init; }

        /// <summary>
        /// Auslastung
        /// </summary>
        public double Auslastung { get; init; }

        /// <summary>
        /// Gibt an, ob die Leistungsparameter im erwarteten Bereich sind.
        /// Zum jetzigen Zeitpunkt ist das nur der COP.
        /// </summary>
        public bool IsValid => COP >= 1.0;

        /// <summary>
        /// COP
        /// </summary>
        public double COP
        {
            get
            {
                // A drive power of zero or less yields COP 0, which also makes IsValid false.
                if (P_Antrieb > 0.0)
                    return P_Heizen / P_Antrieb;
                return 0.0;
            }
        }

        /// <summary>
        /// Leistungsaufnahme Wärmequelle
        /// </summary>
        public double P_Quelle => P_Heizen - P_Antrieb;

        public static WpLeistungspunkt Null
        {
            get
            {
                // Each call builds a new all-zero instance; WpBetriebspunkt.Calculate returns it
                // when demand lies below the minimum.
                return new WpLeistungspunkt
                {
                    P_Antrieb = 0.0,
                    P_Heizen = 0.0,
                    Auslastung = 0.0
                };
            }
        }

        public WpLeistungspunkt Skalieren(double Cd, double auslastungNeu)
        {
            // dq is the new load shifted by the current load's distance from 1, so for a nominal
            // point with Auslastung 1 it equals auslastungNeu. Example: COP 4, P_Heizen 10, Cd 0.9
            // and new load 0.5 give dq 0.5, C = 2 / 0.55 ≈ 3.64, heating 5 and drive power 1.375.
            double dq = auslastungNeu - (Auslastung - 1);
            double C = COP * dq / (Cd * dq + (1 - Cd));

            double P_Heiz_skaliert = P_Heizen * dq;
            double P_Antrieb_skaliert = P_Heiz_skaliert / C;

            return new WpLeistungspunkt
            {
                P_Antrieb = P_Antrieb_skaliert,
                P_Heizen = P_Heiz_skaliert,
                Auslastung = auslastungNeu
            };
        }

        /// <summary>
        /// Interpoliert zwischen zwei Leistungspunkten für die angegebene Auslastung.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="auslastung"></param>
        /// <returns>Interpolierter Leistungspunkt</returns>
        public static WpLeistungspunkt Interpolieren(WpLeistungspunkt p1, WpLeistungspunkt p2, double auslastung)
        {
            // p1 must have the lower load, and the requested load must lie between both, ends
            // included; otherwise ArgumentException is thrown. Example: loads 0.5 and 1.0 with
            // heating 5 and 10, at load 0.75, give r 0.5 and heating 7.5.
            if (p1.Auslastung > p2.Auslastung)
                throw new ArgumentException("p1.Auslastung muss kleiner sein als p2.Auslastung");
            if (auslastung < p1.Auslastung || auslastung > p2.Auslastung)
                throw new ArgumentException("Auslastung nicht im Bereich zwischen p1 und p2.");

            // If p1 and p2 have the same Auslastung, the values of p1 are used.
            double r = p2.Auslastung == p1.Auslastung ? 0.0 : (auslastung - p1.Auslastung) / (p2.Auslastung - p1.Auslastung);

            return new WpLeistungspunkt
            {
                P_Antrieb = p1.P_Antrieb * (1 - r) + p2.P_Antrieb * r,
                P_Heizen = p1.P_Heizen * (1 - r) + p2.P_Heizen * r,
                Auslastung = auslastung
            };
        }

        public WpLeistungspunkt Copy()
        {
            // A shallow clone is a full copy here because all three fields are doubles.
            return (WpLeistungspunkt)this.MemberwiseClone();
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
                return false;
            if (obj is not WpLeistungspunkt)
                return false;

            WpLeistungspunkt o = (WpLeistungspunkt)obj;

            return MathHelper.AreClose(P_Heizen, o.P_Heizen)
                && MathHelper.AreClose(P_Antrieb, o.P_Antrieb)
                && MathHelper.AreClose(Auslastung, o.Auslastung);
        }

        public override int GetHashCode()
        {
            // Combines the exact double hashes with a multiply-add step, in the field order that
            // Equals uses.
            int hashCode = 84372616;
            hashCode = hashCode * -1521134295 + P_Heizen.GetHashCode();
            hashCode = hashCode * -1521134295 + P_Antrieb.GetHashCode();
            hashCode = hashCode * -1521134295 + Auslastung.GetHashCode();
            return hashCode;
        }
    }
}
