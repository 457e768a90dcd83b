using System;
using System.Linq;
using BravoMex.PV.Main;
using BravoMex.Simulation.Core;

namespace QuareTix.PV.Plantbuilder
{
    /// <summary>
    /// Builds the simulation plant of a grid-connected PV system from its project model, out of
    /// the simulation core's components:
    /// Meteo (MeteoBlock: sun position, split of the global irradiance into direct and diffuse)
    /// → Modulebene (MeteoBlockModule: irradiance on the module plane, shading) →
    /// "1" PV generator (irradiance × modules' STC power per 1000 W/m², less soiling, with the
    /// module temperature's effect) → "2" inverter (× European efficiency) → Netzanschluss
    /// (EinspeiseAbregler: feed-in limited to the inverters' maximal AC power) → "3" power fed
    /// into the grid (W).
    /// </summary>
    public class PVOnGridPlantBuilder
    {
        public const string Meteo = "Meteo";
        public const string ModulePlane = "Modulebene";
        public const string Generator = "1";
        public const string Inverter = "2";
        public const string GridTerminal = "Netzanschluss";
        public const string GridConnection = "3";
        /// <summary>Output port of "3": power fed into the grid, W.</summary>
        public const string PowerPort = "Produkt";
        /// <summary>Voltage at the grid terminal, V.</summary>
        public const double GridVoltage = 230.0;

        public PVOnGridPlantBuilder(string projectPath, string productDatabasePath)
        {
            ProjectPath = projectPath;
            ProductDatabasePath = productDatabasePath;
        }

        public string ProjectPath { get; }
        public string ProductDatabasePath { get; }
        public ProjectModel Model { get; set; }

        /// <summary>
        /// The plant runs one year in hourly steps until LoadSystem of the
        /// SimulationFrameworkManager sets other times.
        /// </summary>
        public Plant BuildPlant()
        {
            var meteo = Model.MeteoModel.Data;
            var area = Model.PvGeneratorModel.Data.ModuleAreaList[0].Data;
            var module = area.PvModuleModel.Data;
            var losses = area.PvModuleLossesModel.Data;
            var inverter = Model.AllInverterModel.Data.Verschaltungen.Inverters.First().Data.Inverter.Data.DbInverter;

            var plant = new PlantDescription();
            plant.Add(Meteo, nameof(MeteoBlock))
                .Set("Temperatur", meteo.Temperature)
                .Set("Strahlung", meteo.Irradiance)
                .Set("Latitude", meteo.Latitude)
                .Set("Longitude", meteo.Longitude)
                .Set("Timezone", meteo.Timezone)
                .Set("Height", meteo.Height)
                .Set("DiffuseModel", MeteoDiffuseModel.ModelReindl1990);

            // Tilt against the horizontal; orientation from compass degrees (180 = south) to the
            // sun model's azimuth (0 = south, west positive), both in radians.
            plant.Add("Modulneigung", nameof(KonstanteVorgabe)).Set("wert", area.ModulneigungDirekteEingabe.Value * Math.PI / 180);
            plant.Add("Modulausrichtung", nameof(KonstanteVorgabe)).Set("wert", (area.ModulausrichtungDirekteEingabe.Value - 180) * Math.PI / 180);
            // The incidence angle only feeds the reflection model, which is off here: the
            // transposition finds the incidence from the sun's and the module's angles.
            plant.Add("Einfallswinkel", nameof(KonstanteVorgabe)).Set("wert", 1.0);

            double shading = area.ShadingModel.Data.ShadingInPercent.Value / 100;
            plant.Add(ModulePlane, nameof(MeteoBlockModule))
                .Set("TranspositionModel", meteo.TranspositionModel == TranspositionModelType.Hay ? MeteoTranspositionModel.ModelHay : MeteoTranspositionModel.ModelIsotropic)
                .Set("ShadowModel", shading > 0 ? MeteoShadowModel.ModelPercentage : MeteoShadowModel.ModelNone)
                .Set("ShadowPercentage", shading)
                .Set("ReflexionModel", MeteoReflexionModel.ModelNone)
                .Set("BacksideIrradianceModel", MeteoBacksideIrradianceModel.ModelNone)
                .Set("Albedo", Enumerable.Repeat(losses.AlbedoYearlyValue.Value, 12));
            plant.Connect(Meteo, "ElevationSun", ModulePlane, "ElevationSunIn");
            plant.Connect(Meteo, "AzimuthSun", ModulePlane, "AzimuthSunIn");
            plant.Connect(Meteo, "IrradianceClearSky", ModulePlane, "IrradianceClearSkyIn");
            plant.Connect(Meteo, "IrradianceDiffuse", ModulePlane, "IrradianceDiffuseIn");
            plant.Connect(Meteo, "IrradianceDirect", ModulePlane, "IrradianceDirectIn");
            plant.Connect("Modulneigung", "wertOut", ModulePlane, "ElevationModuleIn");
            plant.Connect("Modulausrichtung", "wertOut", ModulePlane, "AzimuthModuleIn");
            plant.Connect("Einfallswinkel", "wertOut", ModulePlane, "CosineOfAngleOfIncidenceIn");

            // Generator "1": STC power of the modules scaled by the irradiance on the module plane
            // (per 1000 W/m²), less soiling, times the temperature factor
            // 1 + γ·(Ta + 0.03 K·m²/W·G − 25 °C) of the module's power coefficient γ (1/K).
            double generatorFactor = area.ModulanzahlDirekteEingabe.Value * module.SpecifiedOutputPower / 1000.0 * (1 - losses.SoilingYearlyValue.Value);
            double gamma = module.OutputpowerCoefficient;
            string planeIrradiance = "IrradianceGlobalTiltedAfterReflexionOut";
            plant.Add("Generatorfaktor", nameof(KonstanteVorgabe)).Set("wert", generatorFactor);
            plant.Add("Leistung STC-Bezug", nameof(Multiplikation));
            plant.Connect(ModulePlane, planeIrradiance, "Leistung STC-Bezug", "Faktor1");
            plant.Connect("Generatorfaktor", "wertOut", "Leistung STC-Bezug", "Faktor2");
            plant.Add("Temperaturkoeffizient", nameof(KonstanteVorgabe)).Set("wert", gamma);
            plant.Add("Temperaturanteil Luft", nameof(Multiplikation));
            plant.Connect(Meteo, "Temperature", "Temperaturanteil Luft", "Faktor1");
            plant.Connect("Temperaturkoeffizient", "wertOut", "Temperaturanteil Luft", "Faktor2");
            plant.Add("Erwaermungskoeffizient", nameof(KonstanteVorgabe)).Set("wert", gamma * 0.03);
            plant.Add("Temperaturanteil Strahlung", nameof(Multiplikation));
            plant.Connect(ModulePlane, planeIrradiance, "Temperaturanteil Strahlung", "Faktor1");
            plant.Connect("Erwaermungskoeffizient", "wertOut", "Temperaturanteil Strahlung", "Faktor2");
            plant.Add("Temperaturanteil", nameof(Addition));
            plant.Connect("Temperaturanteil Luft", "Produkt", "Temperaturanteil", "Summand 1");
            plant.Connect("Temperaturanteil Strahlung", "Produkt", "Temperaturanteil", "Summand 2");
            plant.Add("Temperaturfaktor STC", nameof(KonstanteVorgabe)).Set("wert", 1 - 25 * gamma);
            plant.Add("Temperaturfaktor", nameof(Addition));
            plant.Connect("Temperaturanteil", "Sum", "Temperaturfaktor", "Summand 1");
            plant.Connect("Temperaturfaktor STC", "wertOut", "Temperaturfaktor", "Summand 2");
            plant.Add(Generator, nameof(Multiplikation));
            plant.Connect("Leistung STC-Bezug", "Produkt", Generator, "Faktor1");
            plant.Connect("Temperaturfaktor", "Sum", Generator, "Faktor2");

            // Inverter "2": DC power times the European efficiency.
            plant.Add("Wirkungsgrad", nameof(KonstanteVorgabe)).Set("wert", inverter.EuropeanEfficiency);
            plant.Add(Inverter, nameof(Multiplikation));
            plant.Connect(Generator, "Produkt", Inverter, "Faktor1");
            plant.Connect("Wirkungsgrad", "wertOut", Inverter, "Faktor2");

            // Grid connection: the current at the grid terminal (AC power / grid voltage) is
            // limited by the inverters' maximal AC power; "3" is the power fed in, W.
            double maxAcPower = Model.AllInverterModel.Data.Verschaltungen.Inverters.Sum(wr => wr.Data.Inverter.Data.DbInverter.MaxAC_Power * wr.Data.Quantity);
            plant.Add("Netzspannung", nameof(KonstanteVorgabe)).Set("wert", GridVoltage);
            plant.Add("Netzstrom", nameof(Division));
            plant.Connect(Inverter, "Produkt", "Netzstrom", "Dividend");
            plant.Connect("Netzspannung", "wertOut", "Netzstrom", "Divisor");
            plant.Add(GridTerminal, nameof(EinspeiseAbregler)).Set("Max. Leistung AT", maxAcPower);
            plant.Connect("Netzstrom", "Quotient", GridTerminal, "Strom AT Netzklemme");
            plant.Connect("Netzspannung", "wertOut", GridTerminal, "Netzspannung");
            plant.Add(GridConnection, nameof(Multiplikation)).Log(PowerPort);
            plant.Connect(GridTerminal, "Strom AT Netzklemme 2", GridConnection, "Faktor1");
            plant.Connect("Netzspannung", "wertOut", GridConnection, "Faktor2");

            var year = new SimulationInfos((double)SimTimes.EineStunde, 0, (double)SimTimes.EineStunde, (double)SimTimes.Beginn0, (double)SimTimes.EinJahr, false);
            return new InterfaceConverter().Interface2SimulationPlant(plant, year);
        }
    }
}
