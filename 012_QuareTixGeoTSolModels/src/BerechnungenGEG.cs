/*
 * Rates how far a heat-pump system meets the GEG rules named in the header comment, using the
 * model's yearly simulation output and a performance factor given at construction. Each share
 * divides a delivered energy by GesamtWaermebedarf, the total of hot water, heating and losses.
 * Heat pump and boiler are weighted by 2, so that covering 50 percent of demand gives 1.0; solar
 * is weighted by 1/0.15, so that covering 15 percent gives 1.0. ErfuellungsgradGesamt adds the
 * shares without a cap. The minimum factor depends on the heat source and on whether hot water
 * comes from heat pump or solar.
 */
using System;
using System.Linq;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;

/*
 * Berechnungen gemäß GEG
 * 
 */

namespace QuareTix.GeoTSol.Models
{
    public class BerechnungenGEG
    {
        private readonly Model _model;
        private readonly double _jazVDI4650;

        public static double MinGebaeudeflaeche = 50.0;

        public BerechnungenGEG(Model model, double JAZ_VDI4650)
        {
            this._model = model;
            this._jazVDI4650 = JAZ_VDI4650;
        }

        /// <summary>
        /// The factor is compared at two decimals against the source-dependent minimum below.
        /// </summary>
        public bool JAZausreichend { get { return Math.Round(_jazVDI4650 * 100) >= Math.Round(AnforderungMinJAZ * 100); } }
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
        public double SpezWaermebedarf {
            get {
                // A heated area of zero gives infinity or NaN, since this is a double division.
                return GesamtWaermebedarf() / _model.HeizungInfo.Werte.BeheizteNutzflaeche;
            }
        }
        public double AuslegungstemperaturHeizung
        {
            get
            {
                double htTemp = _model.HeizungInfo.Werte.AnteilHT > 0 ? _model.HeizungInfo.Werte.TVorlaufHT : 0;
                double ntTemp = _model.HeizungInfo.Werte.AnteilNT > 0 ? _model.HeizungInfo.Werte.TVorlaufNT : 0;
                return Math.Max(htTemp, ntTemp);
            }
        }
        public bool WarmwasserMitWPoderSolar {
            get { 
                return _model.WpAnlageInfo.WarmwasserMitWPoderSolar;
            }
        }
        public double AnforderungMinJAZ {
            get {
                // Air needs 3.5, and the three ground and water sources need 4.0. Each limit drops
                // by 0.2 when hot water is made by heat pump or solar; any other source throws.
                switch (_model.WaermequelleInfo.QuellenTyp)
                {
                    case WaermequellenTyp.Luft: 
                        return (!WarmwasserMitWPoderSolar) ? 3.5 : 3.3;
                    case WaermequellenTyp.Erdwaermesonden: 
                        return (!WarmwasserMitWPoderSolar) ? 4.0 : 3.8;
                    case WaermequellenTyp.Erdwaermekollektoren:
                        return (!WarmwasserMitWPoderSolar) ? 4.0 : 3.8;
                    case WaermequellenTyp.Grundwasser:
                        return (!WarmwasserMitWPoderSolar) ? 4.0 : 3.8;
                    default:
                        throw new Exception("QuareTix.GeoTSol.Model.BerechnungenGEG.AnforderungMinJAZ - unknown Wärmequelle");
                }
            }
        }
        private double GesamtWaermebedarf() {
            return _model.TSolSimulationOutput.EnergieTWW.YearlyValue +
                _model.TSolSimulationOutput.EnergieHKHT.YearlyValue +
                _model.TSolSimulationOutput.EnergieHKNT.YearlyValue +
                _model.TSolSimulationOutput.VerlusteErsterSpeicher.YearlyValue +
                _model.TSolSimulationOutput.VerlusteZweiterSpeicher.YearlyValue +
                _model.TSolSimulationOutput.VerlusteZirkulation.YearlyValue;
        }
        public double ErfuellungsgradWP {
            get {
                // Demand of 0.001 or less returns 0 and avoids dividing by zero.
                if (GesamtWaermebedarf() > 0.001) { 
                    if (_model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.Monovalent)
                    {
                        // Monovalent operation counts as full coverage, twice the 50 percent
                        // share.
                        return 2.0; // zwei mal 50% anteil durch monovalenten Betrieb
                    }
                    else
                    {
                        // For example, 6000 delivered out of 10000 demand gives 2 * 0.6 = 1.2.
                        return 2.0 * _model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue / GesamtWaermebedarf();
                    }                
                }
                return 0;
            }
        }
        public double ErfuellungsgradKessel
        {
            get
            {
                // The boiler counts only in bivalent systems whose boiler is flagged as a
                // renewable heat source.
                if ((GesamtWaermebedarf() > 0.001) && _model.WpAnlageInfo.IsBivalent && _model.GesetzeInfo.Werte.KesselIstErneuerbarerWaermeerzeuger)
                {
                        return 2.0 * _model.TSolSimulationOutput.EnergieKessel.YearlyValue / GesamtWaermebedarf();
                }
                return 0;
            }
        }

        public double ErfuellungsgradSolar { get {
            // The null check has to come first, because SolareFlaecheAusreichend reads
            // KollektorInfo through SolareFlaeche.
            if(_model.KollektorInfo == null)
            {
                return 0.0;
            }
            else if ((GesamtWaermebedarf() > 0.001) && _model.KollektorInfo.Werte.HatSolarKeymark && SolareFlaecheAusreichend) {
                // For example, 1500 solar out of 10000 demand gives 0.15 / 0.15 = 1.0. This needs
                // a Solar Keymark and enough collector area.
                return (1.0 / 0.15) * _model.TSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue / GesamtWaermebedarf();
            }
            return 0.0;
        }}

        public double ErfuellungsgradGesamt { get {
            return ErfuellungsgradWP + ErfuellungsgradSolar + ErfuellungsgradKessel;
        }}

        public double NotwendigeSolareFlaeche { get {
            // Minimum collector area per heated area: 0.03 with more than two dwellings, else
            // 0.04.
            return _model.HeizungInfo.Werte.MehrAlsZweiWohnungen ? 0.03 : 0.04;
        }}

        public double SolareFlaeche { get {
            // Gross area times collector count per heated area: 2.5 * 4 / 200 = 0.05.
            return _model.KollektorInfo.Werte.Bruttoflaeche * _model.KollektorkreisInfo.Werte.Anzahl / _model.HeizungInfo.Werte.BeheizteNutzflaeche;
        }}

        public bool SolareFlaecheAusreichend { get {
            // The test is strict, so an area exactly at the minimum fails.
            return SolareFlaeche > NotwendigeSolareFlaeche;
        }}
    }
}
