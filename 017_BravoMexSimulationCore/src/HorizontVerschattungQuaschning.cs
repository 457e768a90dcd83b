using System;
using System.Collections.Generic;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Berechnet die Verschattung einer angegebenen Aufstellungsfläche mit gegebenen Horizontverschattungspunkten.
    /// Berechnungen nach der Himmelskomponente des Isotropen Verschattungsmodells aus Quaschning (2016). S.311 ff
    /// </summary>
    public class HorizontVerschattungQuaschning : Component
    {
        #region Definition of private enums, classes and variables 

        private class HorizontPunkt
        {
            public double seitenVerschattung;
            public double azimut;
            /// <summary>
            /// Berechnet den Azimut des Horizontpunktes unter Berücksichtigung der benötigten Aufstellungsfläche auf einem schiefen Dach
            /// </summary>
            public double faecherAzimut
            {
                // The shading edge is the higher of the horizon elevation and the side angle of
                // the panel plane.
                get { return Math.Max(hoehenWinkel, seitenWinkel); }
            }
            public double hoehenWinkel;
            public double seitenWinkel;
        }

        private List<HorizontPunkt> horizontPunkte;
        private double idealFormFaktor;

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
        public AveragePort einstrahlungIsotropOut;       /// <summary>
        /// Elevation of the sun
        /// </summary>
        public Port<double> hoehenWinkelSonneIn;
        /// <summary>
        /// Radiation energy in J/m^2
        /// </summary>
        public SumPort strahlungsEnergieBruttoOut;
        #endregion

        #region Constructor
        public HorizontVerschattungQuaschning(string name, SimulationInfo info) : base(name, info)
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

            // The sun azimuth is wrapped into [0, 2pi) and the last horizon point whose azimuth
            // does not exceed it is used, so any point spacing is supported.
            double azimutSonne = azimutSonneIn.NewValue % Constants.DoublePI;
            if (azimutSonne < 0) azimutSonne += Constants.DoublePI;
            int idx = 0;
            while (idx + 1 < horizontPunkte.Count && horizontPunkte[idx + 1].azimut <= azimutSonne) idx++;
            bool schatten = horizontPunkte[idx].faecherAzimut > hoehenWinkelSonneIn.NewValue;
            double nettoEinstrahlungAnisotrop = einstrahlungAnisotropIn.NewValue;            
            einstrahlungAnisotropOut.NewValue = schatten ? 0 : nettoEinstrahlungAnisotrop;
            // Diffuse radiation keeps only the share not covered by the horizon area.
            einstrahlungIsotropOut.NewValue = (1.0 - idealFormFaktor) * einstrahlungIsotropIn.NewValue;

            var einstrahlung = einstrahlungAnisotropOut.NewValue + einstrahlungIsotropOut.NewValue;
            einstrahlungBruttoOut.NewValue = einstrahlung;
            strahlungsEnergieBruttoOut.NewValue = einstrahlung * info.StepSize;

            return SimulationStatus.Success;
        }

        public override void Initialise()
        {
            base.Initialise();

            // The capacity is only a hint. HoehenWinkel must be at least as long as HorizontWinkel
            // or indexing throws.
            horizontPunkte = new List<HorizontPunkt>(360);
            for (int i = 0; i < HorizontWinkel.Value.Length; i++)
            {
                horizontPunkte.Add(new HorizontPunkt() { azimut = HorizontWinkel.Value[i], hoehenWinkel = HoehenWinkel.Value[i] });
            }

            // Side angles must exist before the area loop, which reads them for both ends of each
            // interval.
            foreach (HorizontPunkt p in horizontPunkte)
                berechneSeitenWinkel(p);

            // idx always points at the neighbour following h.
            int idx = 1;
            foreach (var h in horizontPunkte)
            {
                HorizontPunkt hCur;
                // Each point's interval ends at the next point. The last interval closes with a 1
                // degree step back to the first elevation.
                if (idx < HorizontWinkel.Value.Length)
                {
                    hCur = horizontPunkte[idx];
                }
                else
                {
                    // letztes Intervall nochmals quer über den Anfang interpolieren
                    hCur = new HorizontPunkt() { azimut = h.azimut + 2 * Math.PI / 360, hoehenWinkel = horizontPunkte[0].hoehenWinkel };
                }

                // This is the sky area hidden by the horizon across the interval.
                h.seitenVerschattung = calculateSection(h.azimut, hCur.azimut, h.hoehenWinkel, hCur.hoehenWinkel);
                if (h.seitenVerschattung > 0)
                {
                    // The part already hidden by the panel plane is subtracted only where the side
                    // angle is positive at either end.
                    if (h.seitenWinkel > 0 || hCur.seitenWinkel > 0)
                    {
                        h.seitenVerschattung -= calculateSection(h.azimut, hCur.azimut, h.seitenWinkel, hCur.seitenWinkel);
                    }
                    
                }
                // Negative areas are clamped so that no point adds sky.
                if (h.seitenVerschattung < 0) h.seitenVerschattung = 0;
                idx++;
            }
            // The sum of the hidden areas of all intervals.
            double summe = horizontPunkte.Sum(p => p.seitenVerschattung);

            // The normaliser (pi/2)(1 + cos tilt) is pi for a flat panel and pi/2 at 90 degrees of
            // tilt.
            idealFormFaktor = summe / ((Math.PI / 2) * (1 + Math.Cos(festerAufstellWinkel.Value)));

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
            if (festerAufstellWinkel.Value < Math.PI / 2)
            {
                double sz1 = Math.Tan(festerAufstellWinkel.Value) * (Math.Cos(horizontPunkt.azimut - festerAusrichtungsWinkel.Value + Math.PI));
                horizontPunkt.seitenWinkel = Math.Atan(sz1);                
            }
            else if (Math.Cos(horizontPunkt.azimut - festerAusrichtungsWinkel.Value + Math.PI) > 0) //Winkel größer 90
                horizontPunkt.seitenWinkel = Math.PI / 2;
            else
                horizontPunkt.seitenWinkel = Math.PI / -2;
        }

        /// <summary>
        /// Berechnet die Teilfläche zwischen zwei benachbarten Horizontpunkten.
        /// </summary>
        /// <param name="alpha">Azimut des ersten Punktes</param>
        /// <param name="beta">Azimut des zweiten Punktes</param>
        /// <param name="gamma1">Winkel am ersten Punkt</param>
        /// <param name="gamma2">Winkel am zweiten Punkt</param>
        /// <returns>Teilfläche des Intervalls</returns>
        private double calculateSection(double alpha, double beta, double gamma1, double gamma2)
        {
           
            // Equal angles take this path because the general formula would divide by zero. The
            // result is 0.5 * width * sin^2.
            if (gamma1 == gamma2)
                return 0.5 * (beta - alpha) * Math.Pow(Math.Sin(gamma1), 2);
            // This is the general case for angles that change linearly across the interval.
            return 0.5 * (beta - alpha) * (0.5 + 0.25 * (Math.Sin(2 * gamma1) - Math.Sin(2 * gamma2)) / (gamma2 - gamma1));
        }

        #endregion
    }
}
