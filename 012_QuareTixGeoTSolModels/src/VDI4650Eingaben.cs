/*
 * Reads a Model once, in the constructor, and copies what the calculation needs into public
 * fields. These are flags for hot water, solar and intermediate circuit, electrical powers,
 * temperatures converted with UnitConvert.ToUserValue, and the hot-water and heating shares of the
 * simulated yearly energy. COP values are picked according to the heat-pump medium. All fields are
 * value copies, so later changes to the model do not reach an existing instance.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol.Models
{
    public class VDI4650Eingaben
    {
        public VDI4650Eingaben(Model model)
        {
            _model = model;
            MitTWW = model.TrinkWarmwasserInfo != null;
            MitSolaranlage = model.WpAnlageInfo.HasCollector;
            Waermequelle = model.WaermequelleInfo.QuellenTyp;
            Betriebsweise = model.WpAnlageInfo.Werte.Betriebsweise;
            // True only for a brine heat pump (Sole) whose heat source is groundwater. Any other
            // medium/source pair gives false.
            MitZwischenkreis = model.WaermepumpeInfo.Medium == WpMedienTyp.Sole && Waermequelle == WaermequellenTyp.Grundwasser;
            P_WP_el = model.WaermepumpeInfo.WpWerte.ElektrischeNennleistung;
            P_P_el = model.WaermequelleInfo.GesamtleistungQuellenpumpen(model.WaermepumpeInfo);
            TWWSpeicherMitWT = MitTWW && model.Speicher.HasTrinkwasserSpeicher;
            Heizgrenztemperatur = model.HeizungInfo.Werte.GetValidHeizgrenztemperaturCelsius();
            Normaussentemperatur = model.HeizungInfo.Werte.GetValidVdiNormaussentemperaturCelsius();

            // Hot-water share of the yearly energy from simulation output. For example, TWW 2000,
            // HKHT 6000 and HKNT 2000 give 2000 / 10000 = 0.2, so AnteilHzg is 0.8. If all three
            // yearly values are 0, the double division yields NaN and AnteilHzg becomes NaN too.
            AnteilTWW = model.TSolSimulationOutput.EnergieTWW.YearlyValue /
                (model.TSolSimulationOutput.EnergieTWW.YearlyValue +
                model.TSolSimulationOutput.EnergieHKHT.YearlyValue +
                model.TSolSimulationOutput.EnergieHKNT.YearlyValue
                );
            AnteilHzg = 1.0 - AnteilTWW;

            // A heat pump without an inverter counts as fixed-speed.
            FixedSpeed = !model.WaermepumpeInfo.WpWerte.HatInverter;

            DeltaThetaBetrieb = model.HeizungInfo.Werte.MaxDeltaT;
            MaxVorlaufTemperatur = UnitConvert.ToUserValue(model.HeizungInfo.Werte.MaxVorlaufTemperatur, Unit.Celsius);
            AbschalttemperaturWP = UnitConvert.ToUserValue(model.WpAnlageInfo.AbschalttemperaturWP, Unit.Celsius);
            LeistungsanteilBeiNormaussentemperatur = UnitConvert.ToUserValue(model.WpAnlageInfo.Werte.WpLeistungsanteilBeiNormaussentemp, Unit.Prozent);

            // ThetaWW is only filled when hot water exists. Without it, it keeps the default 0.
            if (MitTWW)
            {
                ThetaWW = UnitConvert.ToUserValue(model.TrinkWarmwasserInfo.Werte.T_soll, Unit.Celsius);
            }

            SolareDeckungTWW = model.TSolSimulationOutput.MainInfo.DeckungWW;
            SolareDeckungHzg = model.TSolSimulationOutput.MainInfo.DeckungHzg;

            // An air heat pump (Luft) gets three COPs read at test points (-10, 35), (0, 35) and
            // (10, 35). Sole and Wasser instead get COP_N and Theta_ScIn_Min. Whichever fields a
            // branch does not set stay 0, and the default branch leaves all of them at 0.
            switch (model.WaermepumpeInfo.Medium)
            {
                case WpMedienTyp.Luft:
                    COP_N1 = model.WaermepumpeInfo.WpWerte.GetPruefpunkt(-10, 35.0).COP;
                    COP_N2 = model.WaermepumpeInfo.WpWerte.GetPruefpunkt(0, 35.0).COP;
                    COP_N3 = model.WaermepumpeInfo.WpWerte.GetPruefpunkt(10, 35.0).COP;
                    break;
                case WpMedienTyp.Sole:
                case WpMedienTyp.Wasser:
                    COP_N = model.WaermepumpeInfo.WpWerte.COP_Nennleistungspunkt;
                    Theta_ScIn_Min = UnitConvert.ToUserValue(model.TSolSimulationOutput.MainInfo.ThetaScInMin, Unit.Celsius);
                    break;
                default:
                    break;
            }

        }

        public bool MitTWW;
        public bool MitSolaranlage;
        public bool MitZwischenkreis;
        public WaermequellenTyp Waermequelle;
        public WpBetriebsweise Betriebsweise;
        public double AnteilTWW;
        public double AnteilHzg;
        public double SolareDeckungTWW;
        public double SolareDeckungHzg;
        public double ThetaWW;
        public double Theta_ScIn_Min;
        /// <summary>
        /// Fixed at 5. The constructor never overwrites it, unlike DeltaThetaBetrieb.
        /// </summary>
        public double DeltaThetaPruefung = 5;
        public double DeltaThetaBetrieb;
        public double P_WP_el;
        public double P_P_el;
        public bool TWWSpeicherMitWT;
        public bool FixedSpeed;
        public int Heizgrenztemperatur;
        public int Normaussentemperatur;
        public double MaxVorlaufTemperatur;
        public double AbschalttemperaturWP;
        public double LeistungsanteilBeiNormaussentemperatur;

        public double COP_N;
        public double COP_N1;
        public double COP_N2;
        public double COP_N3;

        private Model _model;
    }
}
