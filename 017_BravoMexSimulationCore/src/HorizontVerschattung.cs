using System;
using System.Collections.Generic;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Berechnet die Verschattung einer Angegebenen Aufstellungsfläche mit gegebenen Horizontverschattungspunkten.
    /// Berechnungen nach der Himmelskomponente des Isotropen Verschattungsmodells aus Quaschning (2016).
    /// </summary>
    public class HorizontVerschattung : Component
    {
        #region Definition of private enums, classes and variables 

        private class HorizontPunkt
        {
            public double differenzFlaechenTauberoethe;
            public double azimut;
            /// <summary>
            /// Berechnet den Azimut des Horizontpunktes unter Berücksichtigung der benötigten Aufstellungsfläche auf einem Flachdach
            /// </summary>
            public double faecherAzimut
            {
                // The shading edge is the higher of the horizon elevation and the side angle, so a
                // point also shades when the panel plane rises above the horizon.
                get { return Math.Max(hoehenWinkel, seitenWinkel); }
            }
            public double hoehenWinkel;
            public double seitenWinkel;
        }

        private List<HorizontPunkt> horizontPunkte;
        private double idealFaecherFlaeche;
        private double jQuertersDesHimmels;

        #endregion
        #region Definition of parameters and variables

        /// <summary>
        /// Fester Aufstellungswinkel einer PV-Fläche in rad
        /// </summary>
        public Parameter<double> festerAufstellWinkel;
        /// <summary>
        /// Fester Ausrichtungswinkel der PV-Fläche in rad
        /// </summary>
        public Parameter<double> festerAusrichtungsWinkel;
        /// <summary>
        /// Array der Höhenwinkel des Horizonts in rad
        /// </summary>
        public ParameterArray<double> HoehenWinkel;
        /// <summary>
        /// Array der Azimutwinkel des Horizonts in rad. Muss mit 0 beginnen!
        /// </summary>
        public ParameterArray<double> HorizontWinkel;

        /// <summary>
        /// Azimuth of the sun
        /// </summary>
        public Port<double> azimutSonneIn;
        /// <summary>
        /// Diffuse radiation in W/m^2
        /// </summary>
        public AveragePort einstrahlungAnisotropIn;
        /// <summary>
        /// Diffuse radiation in W/m^2
        /// </summary>
        public AveragePort einstrahlungAnisotropOut;
        /// <summary>
        /// Einstrahlung netto am Ausgang [W/m^2]
        /// </summary>
        public AveragePort einstrahlungBruttoOut;
        /// <summary>
        /// Global radiation in W/m^2
        /// </summary>
        public AveragePort einstrahlungIsotropIn;
        /// <summary>
        /// Global radiation in W/m^2
        /// </summary>
        public AveragePort einstrahlungIsotropOut;
        /// <summary>
        /// Elevation of the sun
        /// </summary>
        public Port<double> hoehenWinkelSonneIn;
        /// <summary>
        /// Radiation energy in J/m^2
        /// </summary>
        public SumPort strahlungsEnergieBruttoOut;
        #endregion

        #region Constructor
        public HorizontVerschattung(string name, SimulationInfo info) : base(name, info)
        {
            HorizontWinkel = new ParameterArray<double>(this, nameof(HorizontWinkel), Contexts.Angle);
            HoehenWinkel = new ParameterArray<double>(this, nameof(HoehenWinkel), Contexts.Angle);
            festerAusrichtungsWinkel = new Parameter<double>(this, nameof(festerAusrichtungsWinkel), Contexts.Angle);
            festerAufstellWinkel = new Parameter<double>(this, nameof(festerAufstellWinkel), Contexts.Angle);

            azimutSonneIn = new Port<double>(this, nameof(azimutSonneIn), info, Contexts.Angle, PortClassification.Input);
            hoehenWinkelSonneIn = new Port<double>(this, nameof(hoehenWinkelSonneIn), info, Contexts.Angle, PortClassification.Input);
            einstrahlungIsotropIn = new AveragePort(this, nameof(einstrahlungIsotropIn), info, Contexts.Radiation, PortClassification.Input);
            einstrahlungAnisotropIn = new AveragePort(this, nameof(einstrahlungAnisotropIn), info, Contexts.Radiation, PortClassification.Input);
            einstrahlungIsotropOut = new AveragePort(this, nameof(einstrahlungIsotropOut), info, Contexts.Radiation, PortClassification.Output);
            einstrahlungAnisotropOut = new AveragePort(this, nameof(einstrahlungAnisotropOut), info, Contexts.Radiation, PortClassification.Output);
            einstrahlungBruttoOut = new AveragePort(this, nameof(einstrahlungBruttoOut), info, Contexts.Radiation, PortClassification.Output);
            strahlungsEnergieBruttoOut = new SumPort(this, nameof(strahlungsEnergieBruttoOut), info, Contexts.RadiationEnergy, PortClassification.Output);
        }
        #endregion

        #region Methods of component

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            if (!azimutSonneIn.NewValueAvailable || !hoehenWinkelSonneIn.NewValueAvailable || !einstrahlungAnisotropIn.NewValueAvailable || !einstrahlungIsotropIn.NewValueAvailable)
                return SimulationStatus.Waiting;

            // This relies on points sorted by ascending azimut starting at 0. The sun azimuth is
            // wrapped into [0, 2pi), so a morning (negative) azimuth also finds its point.
            double azimutSonne = azimutSonneIn.NewValue % Constants.DoublePI;
            if (azimutSonne < 0) azimutSonne += Constants.DoublePI;
            bool schatten = horizontPunkte.Last(p => p.azimut <= azimutSonne).faecherAzimut > hoehenWinkelSonneIn.NewValue;
            double nettoEinstrahlung = einstrahlungAnisotropIn.NewValue;
            // Direct radiation is cut off completely when shaded and passed through unchanged
            // otherwise.
            einstrahlungAnisotropOut.NewValue = schatten ? 0 : nettoEinstrahlung;
            // Diffuse radiation is scaled by the tilt factor times the mean unshaded share of the
            // sky.
            einstrahlungIsotropOut.NewValue = jQuertersDesHimmels * idealFaecherFlaeche * einstrahlungIsotropIn.NewValue;

            einstrahlungBruttoOut.NewValue = einstrahlungAnisotropOut.NewValue + einstrahlungIsotropOut.NewValue;
            // For example, 500 W/m^2 over a 3600 s step gives 1.8e6 J/m^2.
            strahlungsEnergieBruttoOut.NewValue = einstrahlungBruttoOut.NewValue * info.StepSize;

            return SimulationStatus.Success;
        }

        public override void Initialise()
        {
            base.Initialise();

            // The capacity is only a hint. The point count follows HorizontWinkel, and
            // HoehenWinkel must be at least as long or indexing throws.
            horizontPunkte = new List<HorizontPunkt>(360);

            for (int i = 0; i < HorizontWinkel.Value.Length; i++)
            {
                horizontPunkte.Add(new HorizontPunkt() { azimut = HorizontWinkel.Value[i], hoehenWinkel = HoehenWinkel.Value[i] });
            }

            // Side angles must be set before the next loop, because faecherAzimut reads them.
            foreach (HorizontPunkt p in horizontPunkte)
                berechneSeitenWinkel(p);

            // 1 - sin(edge) is the unshaded share for a point. An edge of 0 gives 1, 30 degrees
            // gives 0.5, and pi/2 gives 0.
            foreach (HorizontPunkt p in horizontPunkte)
                p.differenzFlaechenTauberoethe = 1 - Math.Sin(p.faecherAzimut);

            // Average over an empty point list throws InvalidOperationException.
            idealFaecherFlaeche = horizontPunkte.Average(p => p.differenzFlaechenTauberoethe);
            // A tilt of 0 gives 1 and pi/2 gives 2. A tilt of pi divides by zero.
            jQuertersDesHimmels = (Math.PI / (Math.PI - festerAufstellWinkel.Value));
            var horizonteingabe = horizontPunkte.Select(horizonPoint => horizonPoint.seitenWinkel.ToString()).ToList();
        }

        #endregion

        #region Other methods of component

        /// <summary>
        /// Berechnet den Seitenwinkel des übergebenen Punktes, also welchen Winkel die PV-Ebene der Hauptverschattungsrichtung hat.
        /// Gibt zurück und speichert die Werte im Punkt.
        /// </summary>
        /// <param name="horizontPunkt">Zu berechnender Punkt im Horizont</param>
        private void berechneSeitenWinkel(HorizontPunkt horizontPunkt)
        {
            // Below pi/2 the tangent is finite. At or above it, the side angle is set to +pi/2 or
            // -pi/2 by the sign of the cosine.
            if (festerAufstellWinkel.Value < Math.PI / 2)
            {
                // cos(x + pi) = -cos(x), which is positive for points more than 90 degrees away
                // from the facing direction. For example, a tilt of 30 degrees and a point
                // directly behind gives tan 30 deg = 0.577, so the side angle is 30 degrees.
                double sz1 = Math.Tan(festerAufstellWinkel.Value) * (Math.Cos(horizontPunkt.azimut - festerAusrichtungsWinkel.Value + Math.PI));
                horizontPunkt.seitenWinkel = Math.Atan(sz1);
            }
            else if (Math.Cos(horizontPunkt.azimut - festerAusrichtungsWinkel.Value + Math.PI) > 0) //Winkel größer 90
                horizontPunkt.seitenWinkel = Math.PI / 2;
            else
                horizontPunkt.seitenWinkel = Math.PI / -2;
        }
        #endregion

    }
}
