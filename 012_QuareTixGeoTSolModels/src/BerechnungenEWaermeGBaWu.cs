/*
 * Rates how far a heat-pump system meets the renewable-heat rules named in the header comment,
 * from the model's yearly simulation output and a seasonal performance factor handed in once. The
 * heat-pump share uses the energy credit above a factor of 3.0, set against 15 percent of total
 * demand. The solar share is the better of a yield ratio and a collector-area ratio.
 * ErfuellungsgradGesamt adds both, so 1.0 or more means the requirement is met.
 */
using System;
using System.Linq;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;

/*
 * Berechnungen gemäß EEWärmeG BW
 * 
 */

namespace QuareTix.GeoTSol.Models
{
    public class BerechnungenEWaermeGBaWu
    {
        private readonly Model _model;
        private readonly double _jazVDI4650;

        public static double MinGebaeudeflaeche = 50.0;
        public static double AnforderungMinJAZ = 3.5;

        public BerechnungenEWaermeGBaWu(Model model, double jazVDI4650)
        {
            this._model = model;
            this._jazVDI4650 = jazVDI4650;
        }

        /// <summary>
        /// The comparison is done at two decimals: 3.496 rounds to 350 and passes against 3.5.
        /// </summary>
        public bool JAZausreichend { get { return Math.Round(_jazVDI4650*100) >= Math.Round(AnforderungMinJAZ * 100); } }
        public string WaermequelleText
        {
            get
            {
                if (_model.WaermequelleInfo.QuellenTyp.IsErdreich())
                {
                    return Deklarationen.Properties.Resources.RS_Erdreich;
                }
                else
                {
                    return LocalizedWaermequellenTyp.Localized(_model.WaermequelleInfo.QuellenTyp);
                }
            }
        }
        public double AuslegungstemperaturHeizung
        {
            get
            {
                // A circuit's flow temperature counts only if that circuit has a positive share;
                // with neither it is 0.
                double htTemp = _model.HeizungInfo.Werte.AnteilHT > 0 ? _model.HeizungInfo.Werte.TVorlaufHT : 0;
                double ntTemp = _model.HeizungInfo.Werte.AnteilNT > 0 ? _model.HeizungInfo.Werte.TVorlaufNT : 0;
                return Math.Max(htTemp, ntTemp);
            }
        }
        public double GesamtEnergiebedarf() {
            // Sums yearly hot-water energy, both heating circuits and the losses of both stores
            // and of circulation.
            return _model.TSolSimulationOutput.EnergieTWW.YearlyValue +
                _model.TSolSimulationOutput.EnergieHKHT.YearlyValue +
                _model.TSolSimulationOutput.EnergieHKNT.YearlyValue +
                _model.TSolSimulationOutput.VerlusteErsterSpeicher.YearlyValue +
                _model.TSolSimulationOutput.VerlusteZweiterSpeicher.YearlyValue +
                _model.TSolSimulationOutput.VerlusteZirkulation.YearlyValue;
        }
        public double AnrechenbareEnergie { get {
            // The share of delivered heat-pump energy above a factor of 3: with JAZ 4 and 10000
            // delivered, (4 - 3) / 4 * 10000 = 2500. A factor at or below 3 is clamped to 0 on the
            // next line.
            double res = (_jazVDI4650 - 3.0)/_jazVDI4650 * _model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue;
            return res > 0.0 ? res : 0.0;
        } }
        public double ErfuellungsgradWP {
            get {
                if (!JAZausreichend) return 0;
                if(_model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.Monovalent)
                {
                    // This can still give 0: 3.496 passes the rounded check above but fails this
                    // unrounded one.
                    return _jazVDI4650 >= AnforderungMinJAZ ? 1.0 : 0.0;
                } else {
                    // The credit is measured against 15 percent of demand: 2500 / 10000 / 0.15 ≈
                    // 1.67. The result is not capped.
                    return AnrechenbareEnergie / GesamtEnergiebedarf() / 0.15;
                }
            }
        }
        public double ErfuellungsgradSolarNachFlaeche {
            get{
                var res = AktuelleSolareFlaeche() / BenoetigteSolareFlaeche();

                // Capped at 1, unlike the yield-based ratio.
                if (res > 1) res = 1;

                return res;
            }
        }

        public double ErfuellungsgradSolarNachErtrag { get{
            return _model.TSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue / GesamtEnergiebedarf();
        }}

        public double ErfuellungsgradSolar { get {
            // Without a collector the solar share is 0 and the KollektorInfo values are never
            // read.
            if (!_model.WpAnlageInfo.HasCollector)
                return 0.0;
            return Math.Max(ErfuellungsgradSolarNachErtrag, ErfuellungsgradSolarNachFlaeche);
        } }

        public double ErfuellungsgradGesamt { get { return ErfuellungsgradSolar + ErfuellungsgradWP; } }

        private double BenoetigteSolareFlaeche()
        {
            // Required collector area as a fraction of heated area: 0.06 or 0.07. Tube collectors
            // need 80 percent of that, so 0.06 becomes 0.048.
            double flachenanteil = _model.HeizungInfo.Werte.MehrAlsZweiWohnungen ? 0.06 : 0.07;
            if (_model.KollektorInfo.Werte.ProductClass == FbProductClass.Roehrenkollektor) flachenanteil *= 0.8;
            return flachenanteil;
        }
        private double AktuelleSolareFlaeche() {
            // Reference area times collector count, divided by heated area.
            return _model.KollektorInfo.Werte.Bezugsflaeche * _model.KollektorkreisInfo.Werte.Anzahl / _model.HeizungInfo.Werte.BeheizteNutzflaeche;
        }
    }
}
